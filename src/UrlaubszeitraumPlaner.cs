/*
 * Walks every calendar day from von to bis inclusive and asks the caller's delegate for that day's
 * facts. Each day gets exactly one status and a note, and the results are wrapped in a
 * UrlaubszeitraumPlan.
 */
using System;
using System.Collections.Generic;

namespace Arbeitszeiterfassung.Urlaubsplanung
{
    /// <summary>
    /// Klassifiziert Urlaubstage anhand von Wochenplan, Feiertagen und
    /// bereits vorhandenen Tageszeilen.
    /// </summary>
    public sealed class UrlaubszeitraumPlaner
    {
        public UrlaubszeitraumPlan Planen(
            DateTime von,
            DateTime bis,
            Func<DateTime, UrlaubsTagKontext> kontextFuerTag)
        {
            if (kontextFuerTag == null)
            {
                throw new ArgumentNullException(nameof(kontextFuerTag));
            }

            // Time parts are dropped first, so von 10:30 and bis 08:00 on the same date give one
            // day instead of an error.
            von = von.Date;
            bis = bis.Date;

            if (bis < von)
            {
                throw new ArgumentException(
                    "Das Bis-Datum darf nicht vor dem Von-Datum liegen.",
                    nameof(bis));
            }

            var tage = new List<UrlaubsTagErgebnis>();

            // The loop is inclusive: the 1st to the 3rd yields three days, and von equal to bis
            // yields one.
            for (var datum = von; datum <= bis; datum = datum.AddDays(1))
            {
                // A missing context aborts the whole run, so no partial plan is returned.
                var kontext = kontextFuerTag(datum)
                    ?? throw new InvalidOperationException(
                        $"Für den {datum:dd.MM.yyyy} konnte kein Tageskontext ermittelt werden.");

                tage.Add(BewerteTag(datum, kontext));
            }

            return new UrlaubszeitraumPlan(tage);
        }

        /// <summary>
        /// Checks run in a fixed priority and the first match wins: non-working day, holiday,
        /// conflict, already booked, then vacation. A holiday that also has a conflict note is
        /// therefore reported as a holiday.
        /// </summary>
        private static UrlaubsTagErgebnis BewerteTag(DateTime datum, UrlaubsTagKontext kontext)
        {
            var ergebnis = new UrlaubsTagErgebnis
            {
                Datum = datum.Date,
                SollStunden = Math.Max(0m, kontext.SollStunden)
            };

            if (ergebnis.SollStunden <= 0m)
            {
                ergebnis.Status = UrlaubsTagStatus.KeinArbeitstag;
                ergebnis.Hinweis = "Laut Wochenplan kein Arbeitstag";
                return ergebnis;
            }

            if (kontext.IstFeiertag)
            {
                ergebnis.Status = UrlaubsTagStatus.Feiertag;
                // A blank holiday name falls back to the generic text.
                ergebnis.Hinweis = string.IsNullOrWhiteSpace(kontext.Feiertagsname)
                    ? "Feiertag"
                    : kontext.Feiertagsname.Trim();
                return ergebnis;
            }

            if (!string.IsNullOrWhiteSpace(kontext.Konfliktbeschreibung))
            {
                ergebnis.Status = UrlaubsTagStatus.Konflikt;
                ergebnis.Hinweis = kontext.Konfliktbeschreibung.Trim();
                return ergebnis;
            }

            if (kontext.UrlaubBereitsErfasst)
            {
                ergebnis.Status = UrlaubsTagStatus.BereitsAlsUrlaubErfasst;
                ergebnis.Hinweis = "Urlaub ist bereits erfasst";
                return ergebnis;
            }

            ergebnis.Status = UrlaubsTagStatus.Urlaub;
            ergebnis.Hinweis = "Als Urlaub zu erfassen";
            return ergebnis;
        }
    }
}
