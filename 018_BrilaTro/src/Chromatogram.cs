/*
 * Represents one detector trace of a sample: its points, its peaks, its retention-index
 * calibration and its noise settings, with Tsv-marked properties as the persisted fields. Point
 * data lives in a static cache shared by all instances, keyed by PointCacheIndex. After loading,
 * ReReference resolves SampleIndex and registers the chromatogram on its sample; ReIndex writes
 * the sample's index back. Peak creation, manual integration and splitting all go through NewPeak,
 * which wires each peak into the batch peak list, RI calculation, correlation and lineup.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using MoreLinq.Extensions;
using BrilaTro.Grid;
using BrilaTro.Logging;
using BrilaTro.TextFile;

namespace BrilaTro
{
    public class Chromatogram : Item
    {
        private Sample _sample;
        private string _description;
        private ChromatogramType _chromatogramType;

        [TsvAttribute()]
        public int SampleIndex { get; set; } = -1;

        /// <summary>
        /// Next free key for the point cache; shared by all chromatograms and reset only by
        /// ClearPointCache.
        /// </summary>
        private static long _pointsCacheIndexIncrement;

        [TsvAttribute()]
        public long PointCacheIndex { get; set; } = -1;

        private RiCalPoints _riCalPoints;

        /// <summary>
        /// Holds every chromatogram's points by key; entries replaced through ChromatogramPoints
        /// stay here under their old key until ClearPointCache runs.
        /// </summary>
        private static readonly ConcurrentDictionary<long, ChromatogramPoints> _pointsCache =
            new ConcurrentDictionary<long, ChromatogramPoints>();

        public static void ClearPointCache()
        {
            // Keys restart at 0 after this, so PointCacheIndex values handed out earlier no longer
            // refer to the points they were given for.
            _pointsCache.Clear();
            _pointsCacheIndexIncrement = 0;
        }

        public Chromatogram()
        {
            Peaks = new List<Peak>();
        }

        /// <summary>
        /// Casts the list to ChromatogramList, so any other IItemList throws InvalidCastException,
        /// then adds itself to it.
        /// </summary>
        public Chromatogram(IItemList list) : this()
        {
            List = (ChromatogramList) list;
            list.Add(this);
        }

        public List<Peak> Peaks { get; set; }

        public Sample Sample
        {
            get => _sample;
            set
            {
                // The setters in this class return early on an equal value, so OnModified fires
                // only on a real change.
                if (_sample == value)
                {
                    return;
                }

                _sample = value;
                OnModified();
            }
        }

        [TsvAttribute()]
        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value))
                {
                    return;
                }

                _description = value;
                OnModified();
            }
        }

        [TsvAttribute()]
        public ChromatogramType ChromatogramType
        {
            get => _chromatogramType;
            set
            {
                if (_chromatogramType == value)
                {
                    return;
                }

                _chromatogramType = value;
                OnModified();
            }
        }

        [TsvAttribute(true)]
        public string Base64
        {
            // Null when no points are cached under this chromatogram's key.
            get => ChromatogramPoints?.Base64;
            set
            {
                // Assigning the same text is ignored; any other text builds new points, which
                // takes a fresh cache key.
                if (string.Equals(Base64, value))
                {
                    return;
                }

                ChromatogramPoints = new ChromatogramPoints(value);
                OnModified();
            }
        }

        [TsvAttribute()]
        public double? ChromNoise
        {
            // Reports no noise while the ranges string is null or whitespace, even if a value is
            // stored, so the ranges gate the value.
            get => string.IsNullOrWhiteSpace(_chromNoiseRangesString) ? null : _chromNoise;
            set
            {
                if (_chromNoise == null && value == null)
                {
                    return;
                }

                // Values closer than 1e-8 count as unchanged, e.g. 2.0 then 2.000000001 fires
                // nothing; a null after a non-null value falls through and clears it.
                if (_chromNoise != null && value.HasValue && Math.Abs(_chromNoise.Value - value.Value) < 0.00000001)
                {
                    return;
                }

                _chromNoise = value;
                OnModified();
            }
        }

        private string _chromNoiseRangesString;
        private string _chromNoiseRangesDisplayString;

        private double? _chromNoise;

        [TsvAttribute()]
        public string ChromNoiseRangesString
        {
            get => _chromNoiseRangesString;
            set
            {
                if (string.Equals(_chromNoiseRangesString, value))
                {
                    return;
                }

                _chromNoiseRangesString = value;
                OnModified();
            }
        }

        [TsvAttribute()]
        public string ChromNoiseRangesDisplayString
        {
            get => _chromNoiseRangesDisplayString;
            set
            {
                if (string.Equals(_chromNoiseRangesDisplayString, value))
                {
                    return;
                }

                _chromNoiseRangesDisplayString = value;
                OnModified();
            }
        }

        public ChromatogramPoints ChromatogramPoints
        {
            // Returns null when the key is missing, as with the initial -1.
            get => _pointsCache.TryGetValue(PointCacheIndex, out var points) ? points : null;
            set
            {
                // Each assignment takes a new key rather than overwriting, so the previous entry
                // stays in the cache.
                PointCacheIndex = _pointsCacheIndexIncrement++;
                _pointsCache[PointCacheIndex] = value;
            }
        }

        public override void ReReference()
        {
            // Needs SampleIndex from loading or ReIndex; registers this chromatogram as its
            // sample's trace of this type, replacing whatever was in that slot.
            Sample = Batch.SampleList[SampleIndex];
            Sample.Chromatograms[ChromatogramType] = this;
        }

        public override void SetDependentsSaveFlag()
        {
            SaveFlag = true;
            Peaks.ForEach(p => p.SetDependentsSaveFlag());
        }

        public override void ReIndex()
        {
            SampleIndex = Sample.PrimaryIndex;
        }

        protected override void OnDelete()
        {
            // Peaks are removed while Sample and the type are still set; then the sample slot is
            // cleared and the chromatogram leaves the batch list.
            Batch.PeakList.RemovePeaks(Peaks.ToArray());
            Sample.Chromatograms[ChromatogramType] = null;
            Batch.ChromatogramList.Remove(this);
        }

        public bool RiCalValid => RiCalPoints?.IsValid ?? false;

        public RiCalPoints RiCalPoints
        {
            get => _riCalPoints;
            set
            {
                if (_riCalPoints == value)
                {
                    return;
                }

                _riCalPoints = value;
                OnModified();
            }
        }

        public void GetAndApplyRiCal()
        {
            // Reads calibration from the sample's data file, takes the points for this detector
            // type, then recomputes every peak's RI; the order matters because CalculateRi reads
            // RiCalPoints.
            Sample.RiCal.ReadFromDataFile(Sample.DataFile);
            RiCalPoints = Sample.RiCal.GetCalPoints(ChromatogramType);
            CalculateRi();
        }

        public void CalculateRi()
        {
            foreach (var peak in Peaks)
            {
                CalculateRi(peak);
            }
        }

        private void CalculateRi(Peak peak)
        {
            // No calibration gives -1, and any result of 1 or below is stored as -1, e.g. 0.7
            // becomes -1 while 1250.3 is kept.
            var ri = RiCalPoints?.GetRiFromRt(peak.Rt) ?? -1;
            peak.Ri = ri <= 1 ? -1 : ri;
        }

        public double GetTicEquivalentFidRt(double rt)
        {
            // Maps an FID time to the TIC time with the same RI: FID time to RI through this
            // calibration, then RI to time through the TIC's. The setting being off, a non-FID
            // type, no TIC or any invalid calibration returns the time unchanged.
            if (!AppSettings.Instance.User.ChromatogramDisplayFidAlign)
            {
                return rt;
            }

            if (ChromatogramType != ChromatogramType.FID)
            {
                return rt;
            }

            if (!RiCalValid)
            {
                return rt;
            }

            if (Sample.Tic == null)
            {
                return rt;
            }

            if (!Sample.Tic.RiCalValid)
            {
                return rt;
            }

            return Sample.Tic.RiCalPoints.GetRtFromRi(RiCalPoints.GetRiFromRt(rt));
        }

        public double GetFidEquivalentTicRt(double rt)
        {
            if (!AppSettings.Instance.User.ChromatogramDisplayFidAlign)
            {
                return rt;
            }

            if (ChromatogramType != ChromatogramType.FID)
            {
                return rt;
            }

            if (!RiCalValid)
            {
                return rt;
            }

            if (Sample.Tic == null)
            {
                return rt;
            }

            if (!Sample.Tic.RiCalValid)
            {
                return rt;
            }

            // Reverse path of GetTicEquivalentFidRt: TIC time to RI through the TIC calibration,
            // then RI to this FID's time.
            return RiCalPoints.GetRtFromRi(Sample.Tic.RiCalPoints.GetRiFromRt(rt));
        }

        public Peak NewPeak()
        {
            var peak = Batch.PeakList.NewPeak();
            peak.Chromatogram = this;
            // Ri is computed here before the caller sets Rt; ManualIntegrate recomputes it once Rt
            // is known.
            CalculateRi(peak);

            Sample.NewCorrelate(peak);
            Batch.NewLineup(peak);

            Peaks.Add(peak);
            return peak;
        }

        private Color? _color;

        public Color Color
        {
            get
            {
                if (_color != null)
                {
                    return _color.Value;
                }

                // Defaults to LimeGreen; the result is cached on first use.
                _color = Color.LimeGreen;

                // Looks up the enum member by name and takes the colour name from its
                // GridEnumColorAttribute when present.
                var memberInfo = ChromatogramType.GetType().GetMember(ChromatogramType.ToString()).FirstOrDefault();
                var colorAttribute = memberInfo?.GetCustomAttribute<GridEnumColorAttribute>(false);
                if (colorAttribute != null)
                {
                    _color = Color.FromName(colorAttribute.ColorName);
                }

                return _color.Value;
            }
        }

        public static ColumnPhaseType[] ColumnPhases => Enum.GetValues(typeof(ColumnPhaseType)).Cast<ColumnPhaseType>().ToArray();

        public static ChromatogramType[] ChromatogramTypes => Enum.GetValues(typeof(ChromatogramType)).Cast<ChromatogramType>().ToArray();

        /// <summary>
        /// Joins the sample's full file name and Description with a colon; a null Sample throws
        /// NullReferenceException.
        /// </summary>
        public string Key => Sample.FullFileName + ":" + Description;

        public void RereferencePreviousAndNext()
        {
            // Links neighbours in Rt order; the first peak's Previous and the last peak's Next are
            // not assigned, and zero or one peak links nothing.
            var peakList = Peaks.OrderBy(p => p.Rt).ToList();
            for (var i = 1; i < peakList.Count; i++)
            {
                peakList[i - 1].NextOnChromatogram = peakList[i];
                peakList[i].PreviousOnChromatogram = peakList[i - 1];
            }
        }

        public Peak ManualIntegrate(double eX1, double eY1, double eX2, double eY2)
        {
            // Convert inputs to start/end
            // start < end
            double x1 = eX1;
            double x2 = eX2;
            double y1 = eY1;
            double y2 = eY2;
            // The ends are swapped as pairs so each y stays with its x.
            if (eX1 > eX2)
            {
                x1 = eX2;
                x2 = eX1;
                y1 = eY2;
                y2 = eY1;
            }

            // Get indicies of x1 and x2
            var startIndex = ChromatogramPoints.NearestIndexBy(x1);
            var endIndex = ChromatogramPoints.NearestIndexBy(x2);

            // Get slice
            var chromPoints = ChromatogramPoints.DataPoints.Slice(startIndex, endIndex - startIndex + 1).ToArray();

            // Get trapezoid area from slice
            double area = 0;
            // Trapezoid rule over the raw signal; with a single point the area stays 0.
            for (var i = 1; i < chromPoints.Length; i++)
            {
                var dx = chromPoints[i].X - chromPoints[i - 1].X;
                var dy = (chromPoints[i].Y + chromPoints[i - 1].Y) / 2;
                area = area + (dx * dy);
            }

            // Get first and last data points
            var firstPoint = chromPoints[0];
            var lastPoint = chromPoints[chromPoints.Length - 1];
            var dataX1 = firstPoint.X;
            var dataX2 = lastPoint.X;

            // Get exact arbi from m and c
            var m = (y2 - y1) / (x2 - x1);
            double arbi1 = y1 + m * (dataX1 - x1);
            double arbi2 = y2 - m * (x2 - dataX2);
            var c = (dataX2 - dataX1) * (arbi1 + arbi2) / 2;

            // Subtract exact arbi from adjusted slice area
            var adjustedArea = (area - c) * 60;

            // Get peaks overlapping new peak and delete them
            var overlappingPeaks = Peaks.Where(p => p.StartX < (dataX2 - 0.00000001) && p.EndX > (dataX1 + 0.00000001)).ToArray();
            Batch.PeakList.RemovePeaks(overlappingPeaks);

            // Fill in peak properties from original peaks
            var maxPoint = chromPoints.OrderByDescending(p => p.Y).First();

            var peak = NewPeak();
            peak.StartX = dataX1;
            peak.EndX = dataX2;

            peak.StartBl = arbi1;
            peak.EndBl = arbi2;

            peak.StartY = firstPoint.Y;
            peak.EndY = lastPoint.Y;
            peak.Area = adjustedArea;
            // Width is stored as half the snapped span.
            peak.Width = (dataX2 - dataX1) / 2;
            peak.Height = maxPoint.Y - (y1 + (y2 - y1) / (x2 - x1) * (maxPoint.X - x1));
            peak.Rt = maxPoint.X;
            // Ri recomputed now that Rt is known; -1 when there is no calibration.
            peak.Ri = RiCalPoints?.GetRiFromRt(peak.Rt) ?? -1;

            Batch.NewLineup(peak);

            return peak;
        }

        public Peak[] SplitPeak(double time)
        {
            // Takes the peak whose Rt is closest to the time, then requires the time strictly
            // inside that peak's bounds; otherwise null.
            var peak = Peaks.OrderBy(p => Math.Abs(p.Rt - time)).FirstOrDefault();
            if (peak == null)
            {
                return null;
            }

            if (time <= peak.StartX || time >= peak.EndX)
            {
                return null;
            }

            // Baseline at the split time by linear interpolation, e.g. StartX 1, EndX 3, StartBl
            // 10, EndBl 30 and time 2 give 20.
            var middleBaselineY = peak.StartBl + (peak.EndBl - peak.StartBl) / (peak.EndX - peak.StartX) * (time - peak.StartX);
            // The first call deletes the original peak as overlapping; the second leaves the first
            // half alone because the two only touch at the split.
            var peak1 = ManualIntegrate(peak.StartX, peak.StartBl, time, middleBaselineY);
            var peak2 = ManualIntegrate(time, middleBaselineY, peak.EndX, peak.EndBl);

            return new[] {peak1, peak2};
        }

        public bool HasData()
        {
            // False when no points are cached.
            return ChromatogramPoints?.HasData() ?? false;
        }
    }
}
