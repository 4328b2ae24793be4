/*
 * Holds the per-day results of one planning run and offers one filtered view for each status. The
 * views read from the stored list, so each day appears in exactly one of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Arbeitszeiterfassung.Urlaubsplanung
{
    /// <summary>
    /// Ergebnis einer Urlaubsplanung für den gewählten Zeitraum.
    /// </summary>
    public sealed class UrlaubszeitraumPlan
    {
        public UrlaubszeitraumPlan(IReadOnlyList<UrlaubsTagErgebnis> tage)
        {
            // A null list is rejected here; the given list reference is stored as is.
            Tage = tage ?? throw new ArgumentNullException(nameof(tage));
        }

        public IReadOnlyList<UrlaubsTagErgebnis> Tage { get; }

        /// <summary>
        /// Each view filters Tage again on every access and returns a new list in the same day
        /// order, so repeated reads each cost a full pass.
        /// </summary>
        public IReadOnlyList<UrlaubsTagErgebnis> Urlaubstage =>
            Tage.Where(x => x.Status == UrlaubsTagStatus.Urlaub).ToList();

        public IReadOnlyList<UrlaubsTagErgebnis> Feiertage =>
            Tage.Where(x => x.Status == UrlaubsTagStatus.Feiertag).ToList();

        public IReadOnlyList<UrlaubsTagErgebnis> FreieTage =>
            Tage.Where(x => x.Status == UrlaubsTagStatus.KeinArbeitstag).ToList();

        public IReadOnlyList<UrlaubsTagErgebnis> BereitsErfassteUrlaubstage =>
            Tage.Where(x => x.Status == UrlaubsTagStatus.BereitsAlsUrlaubErfasst).ToList();

        public IReadOnlyList<UrlaubsTagErgebnis> Konflikte =>
            Tage.Where(x => x.Status == UrlaubsTagStatus.Konflikt).ToList();
    }
}
