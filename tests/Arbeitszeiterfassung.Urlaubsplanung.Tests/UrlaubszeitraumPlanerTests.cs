/*
 * Calls the planner the way a caller does, through a helper that hands out one prepared day
 * context per day. The tests check the verdict for each day and the five lists that group the
 * days. One test gives each day a single fact. One shows which fact wins when several meet on the
 * same day. One covers rejected input and a day without a context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Arbeitszeiterfassung.Urlaubsplanung.Tests
{
    /// <summary>
    /// Prüft den Planer so, wie ein Aufrufer ihn nutzt.
    /// </summary>
    public class UrlaubszeitraumPlanerTests
    {
        /// <summary>
        /// The helper's callback indexes its contexts by whole days counted from this midnight.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2026, 5, 4);

        /// <summary>
        /// Plant ab Start 18:00 bis zum letzten Tag 08:00, je Tag ein Kontext.
        /// </summary>
        private static UrlaubszeitraumPlan Planen(params UrlaubsTagKontext[] kontexte)
        {
            // With n contexts, von is day 0 at 18:00 and bis is day n-1 at 08:00, yet every day
            // from first to last is planned. (datum - Start).Days picks the context for each date,
            // so 6 May gives index 2.
            return new UrlaubszeitraumPlaner().Planen(
                Start.AddHours(18),
                Start.AddDays(kontexte.Length - 1).AddHours(8),
                datum => kontexte[(datum - Start).Days]);
        }

        /// <summary>
        /// Status, Sollstunden und Hinweis je Tag in der Reihenfolge des Plans.
        /// </summary>
        private static List<(UrlaubsTagStatus, decimal, string)> Bewertungen(UrlaubszeitraumPlan plan)
        {
            // Tuples compare by value, so one Assert.Equal checks all three facts of every day in
            // order.
            return plan.Tage.Select(t => (t.Status, t.SollStunden, t.Hinweis)).ToList();
        }

        [Fact]
        public void Planen_BewertetJedenTagUndFuelltDieFuenfListen()
        {
            var plan = Planen(
                new UrlaubsTagKontext { SollStunden = 8m },
                new UrlaubsTagKontext { SollStunden = 0m },
                new UrlaubsTagKontext { SollStunden = 8m, IstFeiertag = true, Feiertagsname = "Maifeiertag" },
                new UrlaubsTagKontext { SollStunden = 7.5m, UrlaubBereitsErfasst = true },
                new UrlaubsTagKontext { SollStunden = 8m, Konfliktbeschreibung = "Zeitbuchung vorhanden" },
                new UrlaubsTagKontext { SollStunden = 6m });

            // The plan has six days at midnight even though von and bis carry times of day.
            Assert.Equal(Enumerable.Range(0, 6).Select(i => Start.AddDays(i)), plan.Tage.Select(t => t.Datum));
            // Expected results: a plain working day becomes Urlaub and keeps its hours, and zero
            // hours gives KeinArbeitstag. A holiday shows its name as the hint, and a conflict
            // shows its description.
            Assert.Equal(
                new List<(UrlaubsTagStatus, decimal, string)>
                {
                    (UrlaubsTagStatus.Urlaub, 8m, "Als Urlaub zu erfassen"),
                    (UrlaubsTagStatus.KeinArbeitstag, 0m, "Laut Wochenplan kein Arbeitstag"),
                    (UrlaubsTagStatus.Feiertag, 8m, "Maifeiertag"),
                    (UrlaubsTagStatus.BereitsAlsUrlaubErfasst, 7.5m, "Urlaub ist bereits erfasst"),
                    (UrlaubsTagStatus.Konflikt, 8m, "Zeitbuchung vorhanden"),
                    (UrlaubsTagStatus.Urlaub, 6m, "Als Urlaub zu erfassen")
                },
                Bewertungen(plan));

            var t = plan.Tage;
            // Each list holds the matching entries of Tage in plan order, so days 0 and 5 both
            // land in Urlaubstage.
            Assert.Equal(new[] { t[0], t[5] }, plan.Urlaubstage);
            Assert.Equal(new[] { t[1] }, plan.FreieTage);
            Assert.Equal(new[] { t[2] }, plan.Feiertage);
            Assert.Equal(new[] { t[3] }, plan.BereitsErfassteUrlaubstage);
            Assert.Equal(new[] { t[4] }, plan.Konflikte);
        }

        [Fact]
        public void Planen_EntscheidetTreffenMehrereFaktenZusammenNachDerPruefreihenfolge()
        {
            // Order of precedence: zero or negative hours first, then holiday, then conflict, then
            // leave already recorded.
            var plan = Planen(
                new UrlaubsTagKontext { SollStunden = -2m, IstFeiertag = true, Konfliktbeschreibung = "Dienstreise" },
                new UrlaubsTagKontext
                {
                    SollStunden = 8m,
                    IstFeiertag = true,
                    Feiertagsname = " Neujahr ",
                    Konfliktbeschreibung = "Dienstreise",
                    UrlaubBereitsErfasst = true
                },
                new UrlaubsTagKontext { SollStunden = 8m, IstFeiertag = true, Feiertagsname = "  " },
                new UrlaubsTagKontext { SollStunden = 8m, Konfliktbeschreibung = " Dienstreise ", UrlaubBereitsErfasst = true },
                new UrlaubsTagKontext { SollStunden = 8m, Konfliktbeschreibung = "   ", UrlaubBereitsErfasst = true });

            // The -2 hours come out as 0. Names and descriptions are trimmed. A blank holiday name
            // becomes "Feiertag", and a blank conflict description does not count as a conflict.
            Assert.Equal(
                new List<(UrlaubsTagStatus, decimal, string)>
                {
                    (UrlaubsTagStatus.KeinArbeitstag, 0m, "Laut Wochenplan kein Arbeitstag"),
                    (UrlaubsTagStatus.Feiertag, 8m, "Neujahr"),
                    (UrlaubsTagStatus.Feiertag, 8m, "Feiertag"),
                    (UrlaubsTagStatus.Konflikt, 8m, "Dienstreise"),
                    (UrlaubsTagStatus.BereitsAlsUrlaubErfasst, 8m, "Urlaub ist bereits erfasst")
                },
                Bewertungen(plan));
        }

        [Fact]
        public void Planen_LehntUngueltigeEingabenAbUndBrichtOhneTageskontextAb()
        {
            var planer = new UrlaubszeitraumPlaner();
            Assert.Throws<ArgumentNullException>(() => planer.Planen(Start, Start, null));

            // A bis earlier than von is rejected, and the exception names the parameter bis.
            var bisVorVon = Assert.Throws<ArgumentException>(
                () => planer.Planen(Start.AddDays(1), Start.AddHours(23), datum => new UrlaubsTagKontext()));
            Assert.Equal("bis", bisVorVon.ParamName);

            var gefragt = new List<DateTime>();
            // The callback returns null for the second day. The planner then throws with that date
            // as dd.MM.yyyy in the message and asks for no later day, so gefragt holds only two
            // dates.
            var fehlt = Assert.Throws<InvalidOperationException>(() => planer.Planen(Start, Start.AddDays(2), datum =>
            {
                gefragt.Add(datum);
                return datum == Start ? new UrlaubsTagKontext { SollStunden = 8m } : null;
            }));
            Assert.Contains("05.05.2026", fehlt.Message);
            Assert.Equal(new[] { Start, Start.AddDays(1) }, gefragt);
        }
    }
}
