/*
 * Groups peaks from several chromatograms into one lineup, keeps per-phase averages of their
 * retention times and indices, and exposes the accepted peak's data as grid, export and report
 * columns. CalculatePeakTotals fills the nine cached averages, AverageAmount and AcceptedPeak;
 * RetentionIndex, RetentionTime and the dominant-phase helpers only read those caches, so they
 * return stale or zero values until it has run. For persistence, ReIndex turns AcceptedPeak into
 * AcceptedPeakIndex before saving and ReReference turns the index back into a Batch.PeakList entry
 * after loading. Setters such as Name, Cas and Formula write the value to every peak in the
 * lineup, while their getters read only the accepted peak.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using BrilaTro.Extensions;
using BrilaTro.Grid;

namespace BrilaTro {

    #region Definitions
    /// <summary>
    /// Peaks added through the Peaks list are not linked back here automatically; Merge is the only
    /// method in this class that also sets each peak's Lineup.
    /// </summary>
    public class Lineup : Item {

        #region Constructors

        /// <summary>
        /// Creates an empty Peaks list so the count columns, ForEach setters and
        /// CalculatePeakTotals can run without null checks even before any peak is added.
        /// </summary>
        public Lineup() {
            this.Peaks = new List<Peak>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so Peaks exists before list.Add(this)
        /// exposes the lineup; the cast throws InvalidCastException if the list is not a
        /// LineupList.
        /// </summary>
        public Lineup(IItemList list) : this() {
            this.List = (LineupList)list;
            list.Add(this);
        }

        #endregion

        #region Properties (serialized)

        /// <summary>
        /// Position of the accepted peak in Batch.PeakList; -1 means none. It is only meaningful
        /// right after ReIndex or before ReReference.
        /// </summary>
        [Tsv]
        public int AcceptedPeakIndex { get; set; } = -1;

        #endregion

        #region Properties (unserialized)

        public List<Peak> Peaks { get; set; }
        /// <summary>
        /// Live reference that is not serialized; it is set either by ReReference from the index or
        /// by CalculatePeakTotals as the peak with the highest Match.
        /// </summary>
        public Peak AcceptedPeak;

        #endregion

        #region Methods

        /// <summary>
        /// Clears only this lineup's list and removes it from the batch; the peaks themselves are
        /// not deleted and their Lineup references are not changed here.
        /// </summary>
        protected override void OnDelete() {
            this.Peaks.Clear();
            this.Batch.LineupList.Remove(this);
        }
        #endregion

        /// <summary>
        /// Nine cached averages, one per column phase for RI, FID RT and TIC RT; 0 means no peak of
        /// that kind was found in the last CalculatePeakTotals.
        /// </summary>
        private double _riSemiPolar = 0;
        private double _rtFidSemiPolar = 0;
        private double _rtTicSemiPolar = 0;
        private double _riPolar = 0;
        private double _rtFidPolar = 0;
        private double _rtTicPolar = 0;
        private double _riNonPolar = 0;
        private double _rtFidNonPolar = 0;
        private double _rtTicNonPolar = 0;
        private bool _isFidWithMs = false;
        private bool _isManual = false;
        /// <summary>
        /// Thirteen-entry palette; Color wraps ColorIndex into it with a modulo, so lineups 13
        /// apart share a colour.
        /// </summary>
        private static readonly Color[] DistinctColors = new Color[] {
            Color.Green,
            Color.Orange,
            Color.Lime,
            Color.Purple,
            Color.Gray,
            Color.Brown,
            Color.Magenta,
            Color.Teal,
            Color.Yellow,
            Color.Pink,
            Color.Cyan,
            Color.Olive,
            Color.Coral
        };

        /// <summary>
        /// Null means no peak qualified for averaging in the last CalculatePeakTotals.
        /// </summary>
        private double? _averageAmount = null;
        /// <summary>
        /// Only ever set to true, by SetRequireLineup; nothing in this class clears or persists it.
        /// </summary>
        public bool RequireLineup = false;
        /// <summary>
        /// -1 means no explicit colour, and the ColorIndex getter then falls back to PrimaryIndex.
        /// </summary>
        private int _colorIndex = -1;

        [Tsv]
        public bool IsManual {
            get { return _isManual; }
            set {
                // Returning early on an unchanged value keeps OnModified from firing for no-op
                // assignments, which repeated recalculation would otherwise cause.
                if (_isManual == value) return;
                _isManual = value;
                OnModified();
            }
        }

        [Tsv]
        public int ColorIndex {
            // Any negative stored value falls back to PrimaryIndex. For example, an unset lineup
            // with PrimaryIndex 15 reports 15, and Color then picks entry 15 % 13 = 2, Lime.
            get { return _colorIndex >= 0 ? _colorIndex : PrimaryIndex; }
            set {
                if (_colorIndex == value) return;
                _colorIndex = value;
                OnModified();
            }
        }

        [Tsv]
        public bool IsFidWithMs {
            get { return _isFidWithMs; }
            set {
                if (_isFidWithMs == value) return;
                _isFidWithMs = value;
                OnModified();
            }
        }
        #region Objects

        [Report]
        public int ReportIndex { get; set; } = -1;

        #endregion

        #region Persistence

        public override void ReReference() {
            // Needs Batch.PeakList loaded in the same order that ReIndex saw, because the index is
            // used as a plain list position; an index beyond the list throws.
            this.AcceptedPeak = this.AcceptedPeakIndex < 0 ? null : this.Batch.PeakList[this.AcceptedPeakIndex];
        }

        /// <summary>
        /// Has no dependents to flag, because the peaks are saved through the batch's own peak
        /// list.
        /// </summary>
        public override void SetDependentsSaveFlag() {
        }

        public override void ReIndex() {
            // Must run before serialization so the saved index matches the current AcceptedPeak; a
            // missing accepted peak is stored as -1.
            this.AcceptedPeakIndex = this.AcceptedPeak?.PrimaryIndex ?? -1;
        }
        #endregion

        #region Grid columns

        [GridColumn("Lineup"), GridToolTip("Lineup index"), GridReadOnly]
        [Export]
        public int LineupPrimaryIndex => this.PrimaryIndex;

        /// <summary>
        /// The format's empty negative and zero sections leave a cell blank when no peak of that
        /// phase and type existed, because CalculatePeakTotals stores 0 in that case.
        /// </summary>
        [GridColumn("RT NP"), GridToolTip("Average non polar retention time"), GridFormat("0.000;\"\";\"\""), GridReadOnly]
        [Tsv]
        [Export, Report]
        public double RtTicNonPolar {
            get {
                return _rtTicNonPolar;
            }
            set {
                // A 1e-8 tolerance treats floating-point noise from re-averaging the same peaks as
                // no change, so recalculation does not mark the lineup modified.
                if (Math.Abs(_rtTicNonPolar - value) < 1e-8) return;
                _rtTicNonPolar = value;
                OnModified();
            }
        }

        [GridColumn("FRT NP"), GridToolTip("Average non polar FID retention time"), GridFormat("0.000;\"\";\"\""), GridReadOnly]
        [Tsv]
        [Export, Report]
        public double RtFidNonPolar {
            get {
                return _rtFidNonPolar;
            }
            set {
                if (Math.Abs(_rtFidNonPolar - value) < 1e-8) return;
                _rtFidNonPolar = value;
                OnModified();
            }
        }

        /// <summary>
        /// The "0" format rounds the averaged index to a whole number for display only; the full
        /// double is still stored and saved.
        /// </summary>
        [GridColumn("RI NP"), GridToolTip("Average non polar retention index"), GridFormat("0;\"\";\"\""), GridReadOnly]
        [Tsv]
        [Export, Report]
        public double RiNonPolar {
            get {
                return _riNonPolar;
            }
            set {
                if (Math.Abs(_riNonPolar - value) < 1e-8) return;
                _riNonPolar = value;
                OnModified();
            }
        }

        [GridColumn("RT P"), GridToolTip("Average polar retention time"), GridFormat("0.000;\"\";\"\""), GridReadOnly]
        [Tsv]
        [Export, Report]
        public double RtTicPolar {
            get {
                return _rtTicPolar;
            }
            set {
                if (Math.Abs(_rtTicPolar - value) < 1e-8) return;
                _rtTicPolar = value;
                OnModified();
            }
        }

        [GridColumn("FRT P"), GridToolTip("Average polar FID retention time"), GridFormat("0.000;\"\";\"\""), GridReadOnly]
        [Tsv]
        [Export, Report]
        public double RtFidPolar {
            get {
                return _rtFidPolar;
            }
            set {
                if (Math.Abs(_rtFidPolar - value) < 1e-8) return;
                _rtFidPolar = value;
                OnModified();
            }
        }

        [GridColumn("RI P"), GridToolTip("Average polar retention index"), GridFormat("0;\"\";\"\""), GridReadOnly]
        [Tsv]
        [Export, Report]
        public double RiPolar {
            get {
                return _riPolar;
            }
            set {
                if (Math.Abs(_riPolar - value) < 1e-8) return;
                _riPolar = value;
                OnModified();
            }
        }

        [GridColumn("RT SP"), GridToolTip("Average semi polar retention time"), GridFormat("0.000;\"\";\"\""), GridReadOnly]
        [Tsv]
        [Export, Report]
        public double RtTicSemiPolar {
            get {
                return _rtTicSemiPolar;
            }
            set {
                if (Math.Abs(_rtTicSemiPolar - value) < 1e-8) return;
                _rtTicSemiPolar = value;
                OnModified();
            }
        }

        [GridColumn("FRT SP"), GridToolTip("Average semi polar FID retention time"), GridFormat("0.000;\"\";\"\""), GridReadOnly]
        [Tsv]
        [Export, Report]
        public double RtFidSemiPolar {
            get {
                return _rtFidSemiPolar;
            }
            set {
                if (Math.Abs(_rtFidSemiPolar - value) < 1e-8) return;
                _rtFidSemiPolar = value;
                OnModified();
            }
        }

        [GridColumn("RI SP"), GridToolTip("Average semi polar retention index"), GridFormat("0;\"\";\"\""), GridReadOnly]
        [Tsv]
        [Export, Report]
        public double RiSemiPolar {
            get {
                return _riSemiPolar;
            }
            set {
                if (Math.Abs(_riSemiPolar - value) < 1e-8) return;
                _riSemiPolar = value;
                OnModified();
            }
        }

        [GridColumn("Avg Amt"), GridToolTip("Average Amount"), GridFormat("0.000"), GridReadOnly]
        [Tsv]
        [Export, Report]
        public double? AverageAmount {
            get {
                return _averageAmount;
            }
            set {
                // Treats two nulls, or two values within 1e-8, as equal; a change between null and
                // a number always counts as a modification.
                if (!_averageAmount.HasValue && !value.HasValue ||
                    _averageAmount.HasValue && value.HasValue && Math.Abs(_averageAmount.Value - value.Value) < 1e-8) {
                    return;
                }
                _averageAmount = value;
                OnModified();
            }
        }

        [GridColumn("TIC Count"), GridToolTip("Number of peaks in TIC"), GridFormat("0;\"\";\"\""), GridReadOnly]
        [Export, Report]
        public int PeakTicCount => this.Peaks.Count(p => p.ChromatogramType == ChromatogramType.TIC);

        [GridColumn("FID Count"), GridToolTip("Number of peaks in FID"), GridFormat("0;\"\";\"\""), GridReadOnly]
        [Export, Report]
        public int PeakFidCount => this.Peaks.Count(p => p.ChromatogramType == ChromatogramType.FID);

        [GridColumn("A Compound"), GridToolTip("Accepted compound name"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft)]
        [Export, Report]
        public string Name {
            // The getter shows only the accepted peak's name, while the setter renames every peak.
            // The setter still updates all peaks when there is no accepted peak, even though the
            // getter then returns null.
            get { return this.AcceptedPeak?.Name; }
            set {
                this.Peaks.ForEach(
                    p => {
                        p.Name = value;
                    }
                );
            }
        }

        [GridColumn("A Group"), GridToolTip("Accepted compound group"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft)]
        [Export, Report]
        public string Group {
            get { return this.AcceptedPeak?.Group; }
            set {
                this.Peaks.ForEach(
                    p => {
                        p.Group = value;
                    }
                );
            }
        }

        [GridColumn("A L1"), GridToolTip("Accepted Level 1"), GridFormat("0.000;\"\";\"\""), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft)]
        [Export, Report]
        public double AcceptedLevel1 => this.AcceptedPeak?.AmountLevel1 ?? -1;

        [GridColumn("A L2"), GridToolTip("Accepted Level 2"), GridFormat("0.000;\"\";\"\""), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft)]
        [Export, Report]
        public double AcceptedLevel2 => this.AcceptedPeak?.AmountLevel2 ?? -1;

        [GridColumn("A Library"), GridToolTip("Accepted library filename"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft)]
        [Export, Report]
        public string LibraryWithoutExtension => Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(this.AcceptedPeak?.LibraryFileName ?? ""));

        [GridColumn("A LRI"), GridToolTip("Accepted library retention index"), GridFormat("0;#;#"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft)]
        [Export, Report]
        public int LibRi => this.AcceptedPeak?.LibRi ?? -1;

        [GridColumn("A RT"), GridToolTip("Accepted RT"), GridFormat("0.000;\"\";\"\""), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft)]
        [Export, Report]
        public double AcceptedRt => this.AcceptedPeak?.Rt ?? -1;

        [GridColumn("A RI"), GridToolTip("Accepted RI"), GridFormat("0;#;#"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft)]
        [Export, Report]
        public double AcceptedRi => this.AcceptedPeak?.Ri ?? -1;

        [GridColumn("A CAS"), GridToolTip("Accepted CAS"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight)]
        [Export, Report]
        public string Cas {
            get { return this.AcceptedPeak?.Cas; }
            set {
                this.Peaks.ForEach(
                    p => {
                        p.Cas = value;
                    }
                );
            }
        }

        [GridColumn("A Comment"), GridToolTip("Accepted Comment"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight)]
        [Export, Report]
        public string Comment {
            get { return this.AcceptedPeak?.Comment; }
            set {
                this.Peaks.ForEach(
                    p => {
                        p.Comment = value;
                    }
                );
            }
        }

        [GridColumn("Multiplied"), GridToolTip("Deconvolution peak count with mass (EIC) multiplier applied"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter), GridFormat("0;\"\";\"\"")]
        [Export, Report]
        public int Multiplied => this.Peaks.Select(p => p.Multiplier ?? 1.0).Count(i => Math.Abs(i - 1) > 1e-8);

        [GridColumn("Reviewed"), GridToolTip("ReviewStatus"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter)]
        [Export, Report]
        public string ReviewStatus {
            get {
                // More than one distinct status gives "[mixed]". A single status is shown through
                // string interpolation, and an empty lineup shows the formatted default value of
                // ReviewStatus.
                ReviewStatus[] vals = this.Peaks.Select(p => p.ReviewStatus).Distinct().ToArray();
                return vals.Length > 1 ? "[mixed]" : $"{vals.FirstOrDefault()}";
            }
        }

        [GridColumn("Report"), GridToolTip("Report calculation"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter)]
        [Export, Report]
        public string ReportCalculation {
            get {
                // Uses the same distinct-value rule as ReviewStatus, applied to each peak's
                // ReportCalculation.
                ReportCalculation[] vals = this.Peaks.Select(p => p.ReportCalculation).Distinct().ToArray();
                return vals.Length > 1 ? "[mixed]" : $"{vals.FirstOrDefault()}";
            }
        }

        [GridColumn("A Formula"), GridToolTip("Accepted Chemical formula"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft)]
        [Export, Report]
        public string Formula {
            get {
                return this.AcceptedPeak?.Formula;
            }
            set {
                this.Peaks.ForEach(
                    p => {
                        p.Formula = value;
                    }
                );
            }
        }

        [GridColumn("A MW"), GridToolTip("Accepted Molecular weight"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight), GridFormat("0.0;\"\";\"\"")]
        [Export, Report]
        public double? Mw {
            get {
                return this.AcceptedPeak?.Mw;
            }
            set {
                this.Peaks.ForEach(
                    p => {
                        // Null is stored on every peak as -1, while the getter returns whatever Mw
                        // the accepted peak holds.
                        p.Mw = value ?? -1;
                    }
                );
            }
        }

        [GridColumn("Curve"), GridToolTip("Curve or area"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight), GridFormat("0.0;\"\";\"\"")]
        public double? CurveOfArea => this.Peaks.FirstOrDefault(p => p.ChromatogramType == ChromatogramType.TIC)?.MultipliedArea;

        [GridColumn("Dup"), GridToolTip("Duplicate name or CAS"), GridReadOnly, GridFormat("0;#;#")]
        [Export, Report]
        public int FirstDuplicateNameOrCas { get; set; }

        [GridColumn("Names"), GridToolTip("NameCount"), GridReadOnly, GridFormat("0;#;#")]
        [Export, Report]
        public int NameCount { get; set; }


        #endregion

        #region Colors

        /// <summary>
        /// Example: a ColorIndex of 27 gives 27 % 13 = 1, Orange.
        /// </summary>
        public Color Color => DistinctColors[this.ColorIndex % DistinctColors.Length];

        #endregion


        #region Retention
        /// <summary>
        /// Recomputes all caches from the current Peaks. For example, non-polar FID peaks at RT
        /// 10.0 and 10.2 plus one TIC peak at 10.4, with RIs 1000, 1010 and 1020, give
        /// RtFidNonPolar 10.1, RtTicNonPolar 10.4 and RiNonPolar 1010.
        /// </summary>
        public void CalculatePeakTotals() {
            foreach (ColumnPhaseType phase in Chromatogram.ColumnPhases) {
                List<Peak> fidPeaks = this.Peaks.Where(p => p.ChromatogramType == ChromatogramType.FID && p.Chromatogram.Sample.ColumnPhase == phase).ToList();
                List<Peak> ticPeaks = this.Peaks.Where(p => p.ChromatogramType == ChromatogramType.TIC && p.Chromatogram.Sample.ColumnPhase == phase).ToList();
                // RI is averaged across FID and TIC peaks together. Union removes repeated entries
                // under Peak's equality, so a peak listed twice counts once here but twice in the
                // RT averages.
                List<Peak> allPeaks = fidPeaks.Union(ticPeaks).ToList();
                // Phases in ColumnPhases other than the three cases are skipped, and phases
                // missing from ColumnPhases keep their previous cached values.
                switch (phase) {
                    case ColumnPhaseType.NonPolar:

                        // The count check is needed because Enumerable.Average throws on an empty
                        // sequence; 0 is stored instead, and the grid shows it as blank.
                        this.RiNonPolar = allPeaks.Count == 0 ? 0 : allPeaks.Average(p => p.Ri);
                        this.RtTicNonPolar = ticPeaks.Count == 0 ? 0 : ticPeaks.Average(p => p.Rt);
                        this.RtFidNonPolar = fidPeaks.Count == 0 ? 0 : fidPeaks.Average(p => p.Rt);
                        break;
                    case ColumnPhaseType.SemiPolar:
                        this.RiSemiPolar = allPeaks.Count == 0 ? 0 : allPeaks.Average(p => p.Ri);
                        this.RtTicSemiPolar = ticPeaks.Count == 0 ? 0 : ticPeaks.Average(p => p.Rt);
                        this.RtFidSemiPolar = fidPeaks.Count == 0 ? 0 : fidPeaks.Average(p => p.Rt);
                        break;
                    case ColumnPhaseType.Polar:
                        this.RiPolar = allPeaks.Count == 0 ? 0 : allPeaks.Average(p => p.Ri);
                        this.RtTicPolar = ticPeaks.Count == 0 ? 0 : ticPeaks.Average(p => p.Rt);
                        this.RtFidPolar = fidPeaks.Count == 0 ? 0 : fidPeaks.Average(p => p.Rt);
                        break;
                }
            }

            Peak[] pa = this.Peaks.ToArray();
            // The highest Match wins, and ties go to the earlier peak because OrderByDescending is
            // stable. An empty lineup gets null, and the result replaces any peak restored by
            // ReReference.
            this.AcceptedPeak = pa.OrderByDescending(p => p.Match).FirstOrDefault();
            // Only peaks with a positive ReportCalculation whose sample is displayed count toward
            // AverageAmount.
            List<Peak> viewable = pa.Where(p => p.ReportCalculation > 0 && p.Chromatogram.Sample.Display).ToList();
            // Sum skips null amounts, but the divisor counts every viewable peak, so amounts 2,
            // null and 4 give 6 / 3 = 2.
            this.AverageAmount = viewable.Count < 1 ? null : (viewable.Sum(p => p.Amount) / viewable.Count);
        }

        /// <summary>
        /// Returns the cached value, which is 0 for a phase that had no peaks, and -1 only for a
        /// phase outside the three handled ones.
        /// </summary>
        public double RetentionIndex(ColumnPhaseType phase) {
            switch (phase) {
                case ColumnPhaseType.NonPolar:
                    return this.RiNonPolar;
                case ColumnPhaseType.SemiPolar:
                    return this.RiSemiPolar;
                case ColumnPhaseType.Polar:
                    return this.RiPolar;
            }
            return -1;
        }

        /// <summary>
        /// Returns -1 for any chromatogram type other than FID or TIC, and for any phase outside
        /// the three handled ones.
        /// </summary>
        public double RetentionTime(ColumnPhaseType phase, ChromatogramType chromatogramType) {
            switch (chromatogramType) {
                case ChromatogramType.FID:
                    switch (phase) {
                        case ColumnPhaseType.NonPolar:
                            return this.RtFidNonPolar;
                        case ColumnPhaseType.SemiPolar:
                            return this.RtFidSemiPolar;
                        case ColumnPhaseType.Polar:
                            return this.RtFidPolar;
                    }
                    break;
                case ChromatogramType.TIC:
                    switch (phase) {
                        case ColumnPhaseType.NonPolar:
                            return this.RtTicNonPolar;
                        case ColumnPhaseType.SemiPolar:
                            return this.RtTicSemiPolar;
                        case ColumnPhaseType.Polar:
                            return this.RtTicPolar;
                    }
                    break;
            }
            return -1;
        }

        /// <summary>
        /// Appends the other lineup's peaks and points each of them here before other.Delete()
        /// runs. The averages and accepted peak are not refreshed, so call CalculatePeakTotals
        /// afterwards.
        /// </summary>
        public void Merge(Lineup other) {
            this.Peaks.AddRange(other.Peaks);
            other.Peaks.ForEach(p => p.Lineup = this);
            other.Delete();
        }

        public void SetRequireLineup() {
            this.RequireLineup = true;
        }

        /// <summary>
        /// Picks the phase shared by the most peaks, with ties going to the group met first. An
        /// empty lineup defaults to NonPolar, which then reads cached values of 0.
        /// </summary>
        private ColumnPhaseType DominantPhase() =>
            this.Peaks.GroupBy(p => p.Chromatogram.Sample.ColumnPhase).OrderByDescending(g => g.Count()).FirstOrDefault()?.Key ?? ColumnPhaseType.NonPolar;

        /// <summary>
        /// Uses the same rule as DominantPhase, counting peaks by chromatogram type, and defaults
        /// to TIC when there are no peaks.
        /// </summary>
        private ChromatogramType DominantChromatogramType =>
            this.Peaks.GroupBy(p => p.ChromatogramType).OrderByDescending(g => g.Count()).FirstOrDefault()?.Key ?? ChromatogramType.TIC;

        public double RetentionIndexDominantPhase() {
            return RetentionIndex(DominantPhase());
        }

        public double RetentionTimeDominantPhase(ChromatogramType chromatogramType) {
            return RetentionTime(DominantPhase(), chromatogramType);
        }

        /// <summary>
        /// Recomputes both groupings on every read, so it costs two passes over Peaks each time.
        /// </summary>
        public double RetentionTimeDominantPhaseChromatogramType => RetentionTime(DominantPhase(), DominantChromatogramType);

        #endregion

        #region Sample Groups

        /// <summary>
        /// For each non-blank sample group in the batch, this takes the lineup's reported peaks
        /// from that group, treats null amounts as 0 and stores the average and RSD on each of
        /// those peaks. Groups without matching peaks leave earlier values untouched. Peaks from
        /// blank-group samples are grouped but never matched.
        /// </summary>
        public void CalculateSampleGroupAverageAmount() {
            var sampleGroups = this.Batch.SampleList.Where(s => !string.IsNullOrWhiteSpace(s.SampleGroup)).GroupBy(s => s.SampleGroup).ToList();
            var peakLibraryGroups =
                this.Peaks
                    .Where(p => p.ReportCalculation > 0)
                    .GroupBy(p => p.Chromatogram.Sample.SampleGroup)
                    .ToList();
            foreach (var samples in sampleGroups) {
                var peakLibraryGroup = peakLibraryGroups.FirstOrDefault(p => p.Key == samples.Key);

                if (peakLibraryGroup != null) {
                    var amounts = peakLibraryGroup.Select(p => p.Amount ?? 0).ToList();
                    double standardDeviation = amounts.StandardDeviationPopulation();
                    double average = amounts.Average();
                    // RSD is the spread divided by the mean, times 100, so a spread of 1 around a
                    // mean of 3 gives 33.33. If every amount is 0, the division 0/0 gives NaN.
                    double relative = (standardDeviation / average) * 100.0;
                    foreach (var peakLibrary in peakLibraryGroup) {
                        peakLibrary.SampleGroupAverageAmount = average;
                        peakLibrary.SampleGroupAverageAmountRsdPercent = relative;
                    }
                }
            }
        }
        #endregion

        #region Sample Lineups
        /// <summary>
        /// Peaks without a chromatogram, sample or sample name are skipped and keep their old
        /// value. Averaging nullable amounts ignores nulls, so 2, null and 6 give 4, and a sample
        /// whose amounts are all null gets null.
        /// </summary>
        public void CalculateSampleLineupAmountAverage() {
            var sampleLineupGroup = Peaks.Where(p => p.Chromatogram?.Sample?.SampleName != null).GroupBy(p => p.Chromatogram.Sample.SampleName);
            //Calculate the average amount for each sample lineup and store in each associated peak
            foreach (var sample in sampleLineupGroup) {
                //each sample group is a sample lineup with one level.
                //calculate the average amount of that sample lineup level
                var amountAverage = sample.Average(p => p.Amount);
                //save off the average amount to each peak of the current sample lineup
                foreach (Peak p in sample) {
                    p.SampleLineupAmountAverage = amountAverage;
                }

            }
        }
        #endregion
    }

    #endregion
}
