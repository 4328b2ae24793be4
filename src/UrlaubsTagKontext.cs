using System;

namespace Arbeitszeiterfassung.Urlaubsplanung
{
    /// <summary>
    /// Beschreibt alle Informationen, die die Fachlogik für einen einzelnen
    /// Kalendertag benötigt. Die Datenzugriffe bleiben in der UI- oder Data-
    /// Schicht und setzen die bereits ermittelten Fakten hier ein.
    /// </summary>
    public sealed class UrlaubsTagKontext
    {
        public DateTime Datum { get; set; }
        /// <summary>
        /// Zero or negative target hours mark a non-working day, and this check wins over holiday,
        /// conflict and already booked vacation.
        /// </summary>
        public decimal SollStunden { get; set; }
        public bool IstFeiertag { get; set; }
        public string Feiertagsname { get; set; } = string.Empty;
        public bool UrlaubBereitsErfasst { get; set; }
        public string Konfliktbeschreibung { get; set; } = string.Empty;
    }
}
