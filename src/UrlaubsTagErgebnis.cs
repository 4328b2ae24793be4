using System;

namespace Arbeitszeiterfassung.Urlaubsplanung
{
    /// <summary>
    /// Ergebnis der fachlichen Tagesbewertung innerhalb einer Urlaubsspanne.
    /// </summary>
    public enum UrlaubsTagStatus
    {
        /// <summary>
        /// Each day gets exactly one status; when several facts apply, the planner's check order
        /// decides which one.
        /// </summary>
        Urlaub = 0,
        KeinArbeitstag = 1,
        Feiertag = 2,
        BereitsAlsUrlaubErfasst = 3,
        Konflikt = 4
    }

    /// <summary>
    /// Bewertet einen einzelnen Tag, der innerhalb einer Urlaubsspanne liegt.
    /// </summary>
    public sealed class UrlaubsTagErgebnis
    {
        public DateTime Datum { get; set; }
        public decimal SollStunden { get; set; }
        public UrlaubsTagStatus Status { get; set; }
        public string Hinweis { get; set; } = string.Empty;
    }
}
