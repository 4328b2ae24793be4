/*
 * Parses two dates from the command line and asks the planner to plan that range. A callback
 * builds the facts for each day: Saturday and Sunday get 0 target hours and every other day gets
 * 8. Holidays are looked up by day and month only, so the same holidays apply in every year. Each
 * planned day is printed on its own line, followed by the counts of the five lists. An
 * ArgumentException from the planner goes to standard error and ends the program with exit code 1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Arbeitszeiterfassung.Urlaubsplanung.Beispiel
{
    /// <summary>
    /// Spielt den Aufrufer: liefert die Fakten je Tag aus einem einfachen Wochenplan
    /// (Montag bis Freitag 8 Stunden) und festen Feiertagen und gibt den Plan aus.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Keys are day and month as dd.MM. with a trailing dot, the same format KontextFuerTag
        /// builds, so a date in any year matches.
        /// </summary>
        private static readonly Dictionary<string, string> Feiertage = new Dictionary<string, string>
        {
            ["01.01."] = "Neujahr",
            ["01.05."] = "Tag der Arbeit",
            ["03.10."] = "Tag der Deutschen Einheit",
            ["25.12."] = "1. Weihnachtstag",
            ["26.12."] = "2. Weihnachtstag"
        };

        /// <summary>
        /// Erwartet Von und Bis als yyyy-MM-dd.
        /// </summary>
        public static int Main(string[] args)
        {
            // Only ArgumentException is caught below, so a wrongly formatted date or a missing
            // argument ends the program with an unhandled exception.
            var von = DateTime.ParseExact(args[0], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            var bis = DateTime.ParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            UrlaubszeitraumPlan plan;
            try
            {
                plan = new UrlaubszeitraumPlaner().Planen(von, bis, KontextFuerTag);
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }

            foreach (var tag in plan.Tage)
            {
                Console.WriteLine($"{tag.Datum:dd.MM.yyyy}  {tag.Status,-23}  {tag.SollStunden,2} h  {tag.Hinweis}");
            }

            Console.WriteLine(
                $"Urlaubstage: {plan.Urlaubstage.Count}, Feiertage: {plan.Feiertage.Count}, " +
                $"freie Tage: {plan.FreieTage.Count}, bereits erfasst: {plan.BereitsErfassteUrlaubstage.Count}, " +
                $"Konflikte: {plan.Konflikte.Count}");
            return 0;
        }

        private static UrlaubsTagKontext KontextFuerTag(DateTime datum)
        {
            // When the key is absent, TryGetValue leaves feiertag null, which gives IstFeiertag
            // false and an empty name. Example: 2026-10-03 gives the key 03.10. and the name for
            // that day.
            Feiertage.TryGetValue(datum.ToString("dd.MM.", CultureInfo.InvariantCulture), out var feiertag);
            return new UrlaubsTagKontext
            {
                Datum = datum,
                SollStunden = datum.DayOfWeek == DayOfWeek.Saturday || datum.DayOfWeek == DayOfWeek.Sunday ? 0m : 8m,
                IstFeiertag = feiertag != null,
                Feiertagsname = feiertag ?? string.Empty
            };
        }
    }
}
