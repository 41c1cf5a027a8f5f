/*
 * Models a peak in the m/z by retention-time plane as an array of Signal3D points, each carrying
 * m/z, RT, height, scan index and saturated/overlapping flags. Derived values such as the m/z and
 * RT centroids, widths, height, volume and scan indices are computed lazily from the signals and
 * cached in fields where zero or a negative value means "not yet computed". Constructors that take
 * signals, Merge and TrimInRT reset those caches through Initialize or ResetSignals. Most shape
 * measures (dip filling, solidness, area gap, trim lines, EIC correlation and shape quality) work
 * on LocalEIC, a per-scan height profile over ScanBounds. Split and Merge maintain the
 * m_potentialOtherHalf pairing between the two pieces of a divided peak.
 */
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using CCodeWrappers;
using Mathematics;
using Definitions;
using Agilent.MassSpectrometry.DataAnalysis;

namespace BasicTypes
{
    public class Peak3D : Peak2D, IComparable, IChromatographyObject, IIsotope, IIntensity2D, ILocation2D
    {
        /// <summary>
        /// Constituent points of the peak. DropRTProfile sets this to null. The members that check
        /// for null before use are quality evaluation, Height, SaturateScanRange and
        /// ApplyTimeShiftCorrection.
        /// </summary>
        private Signal3D[] _signals;
        /// <summary>
        /// Cached RT centroid, in the same units as Signal3D.RT. RT recomputes it whenever the
        /// stored value is zero or negative, and ApplyTimeShiftCorrection and RefineRT overwrite it
        /// directly.
        /// </summary>
        private float _rt;
        /// <summary>
        /// Upper cap for the signal-to-noise ratio. Initialize and ResetSignals start _snRatio at
        /// this value, and SetSNForNoise clamps its result to it.
        /// </summary>
        private const float SNSaturation = 1000.0f;
        private const Tag InitialTag = Tag.StatisticsOnConstituentNeeded;
        /// <summary>
        /// Cached result of CalculateRTSolidness over the whole EIC; RTSolidness recomputes it
        /// while it is zero or negative.
        /// </summary>
        private float m_rtSolidness = 0.0f;
        /// <summary>
        /// Cached sum of height times scan width over all signals. Zero means not computed, so a
        /// peak whose true volume is zero is summed again on every read.
        /// </summary>
        private float _volume;
        /// <summary>
        /// Width from Chromatogram.CalculatePeakWidth, cached by RTWidth and used by RefineRT's
        /// tilt correction.
        /// </summary>
        private float _rtWidth;

        /// <summary>
        /// Width from Chromatogram.NewCalculatePeakWidth, cached by the private NewRtWidth, which
        /// Gaussianness reads.
        /// </summary>
        private float m_rtWidth;
        private float _snRatio;

        /// <summary>
        /// Width of each scan, indexed by absolute scan index. Volume weights each signal's height
        /// by the width at its ScanIndex, and RefineRT reads the entries next to the extreme scans.
        /// The array is shared by reference with clones and split pieces.
        /// </summary>
        private float[] _scanWidths;

        // Isotopic peak merging artifact.
        // If a peak should be devided to two pieces, what are them?
        private Peak3D m_potentialOtherHalf; // = null
        /// <summary>
        /// RefineMass, RefineRT and RefinePeakLocation do nothing unless there are more than this
        /// many signals. RefinePeakLocation also uses it as the number of closest distances that
        /// set its baseline gap.
        /// </summary>
        private const int MinSignalCount = 5;

        /// <summary>
        /// -1 means not computed. ScanIndexAtCentroid recomputes while the value is zero or
        /// negative. RefineRT, ApplyTimeShiftCorrection and ResetSignals clear it because it
        /// depends on RT.
        /// </summary>
        private int m_scanIndexAtCentroid = -1;
        /// <summary>
        /// -1 means not computed. ScanIndexAtApex recomputes while the value is negative.
        /// </summary>
        private int m_scanIndexAtApex = -1;

        /// <summary>
        /// Creates a peak without signals or computed values. The quality flag asks for evaluation
        /// on the first QualityCode read; with no signals, that evaluation adds neither the
        /// saturation nor the overlap flag.
        /// </summary>
        public Peak3D(float[] scanWidths)
        {
            _scanWidths = scanWidths;
            m_qualityCode = Tag.StatisticsOnConstituentNeeded;
        }
        /// <summary>
        /// Initialize puts every cache into its "not computed" state, so m/z, RT, height, volume
        /// and widths are derived from these signals on first access. The quality flag is set after
        /// Initialize, so evaluation happens on the first QualityCode read.
        /// </summary>
        public Peak3D(Signal3D[] signals, float[] scanWidths)
        {
            _signals = signals;
            _scanWidths = scanWidths;
            Initialize();
            m_qualityCode = Tag.StatisticsOnConstituentNeeded;
        }

        /// <summary>
        /// Builds a summary peak from given values without signals. The base receives mz as both
        /// locations, height 0 and Tag.Reserved. RT and Volume return the stored values as long as
        /// they are positive and nonzero, because the lazy getters only recompute in those cases.
        /// </summary>
        public Peak3D(double mz, float rt, float volume, float rtWidth, float[] scanWidths)
            : base(mz, mz, 0, Tag.Reserved)
        {
            _rt = rt;
            _volume = volume;
            _rtWidth = rtWidth;
            _scanWidths = scanWidths;
        }
        /// <summary>
        /// Same as the summary constructor above, but with a known height and no scan widths. Any
        /// member that indexes _scanWidths therefore needs widths from elsewhere.
        /// </summary>
        public Peak3D(double mz, float rt, float volume, float height)
            : base(mz, mz, height, Tag.Reserved)
        {
            _rt = rt;
            _volume = volume;
            _height = height;
        }

        /// <summary>
        /// Copy constructor. The signal array is copied, but its Signal3D objects are shared, so a
        /// change to a signal's RT through one peak is seen by the other. The width caches _rtWidth
        /// and m_rtWidth are not copied; they start at zero and are recomputed lazily. _snRatio,
        /// QScore and the other-half link are carried over.
        /// </summary>
        public Peak3D(Peak3D p)
            : base(p._locationInSpectrum, p.AlternativeLocation, p._height, p.QualityCode)
        {
            _signals = (Signal3D[])p._signals.Clone();
            _rt = p._rt;
            m_scanIndexAtCentroid = p.m_scanIndexAtCentroid;
            m_scanIndexAtApex = p.m_scanIndexAtApex;
            _volume = p._volume;
            _snRatio = p._snRatio;

            m_QScore = p.m_QScore;
            _scanWidths = p._scanWidths;

            m_rtSolidness = p.m_rtSolidness;
            m_potentialOtherHalf = p.m_potentialOtherHalf;
        }

        public float[] ScanWidths
        {
            get
            {
                return _scanWidths;
            }
        }
        /// <summary>
        /// Releases the signal array. Values already cached stay readable, but any property that
        /// must still iterate the signals needs them present.
        /// </summary>
        public void DropRTProfile()
        {
            _signals = null;
        }

        /// <summary>
        /// Orders by GetHashCode values rather than by any peak measure. To sort by height, m/z, RT
        /// or volume, use the nested Comparer.
        /// </summary>
        public int CompareTo(object obj)
        {
            return GetHashCode().CompareTo(obj.GetHashCode());
        }

        /// <summary>
        /// Evaluates lazily. While StatisticsOnConstituentNeeded is set, the first read runs
        /// EvaluateQualityCode, which clears that bit, so later reads return the stored code.
        /// Replacing signals adds ConstituentsChanged but does not set this bit again.
        /// </summary>
        public override Tag QualityCode
        {
            get
            {
                if((m_qualityCode & Tag.StatisticsOnConstituentNeeded) != 0)
                {
                    EvaluateQualityCode();
                }
                return m_qualityCode;
            }
        }

        /// <summary>
        /// Replaces the whole code. If the new value lacks StatisticsOnConstituentNeeded,
        /// QualityCode will not evaluate the signals afterwards.
        /// </summary>
        public void SetQualityCode(Tag qualityCode)
        {
            m_qualityCode = qualityCode;
        }

        /// <summary>
        /// Adds Saturation if any signal is saturated. Adds InterferencedByOverlappingIsobarics
        /// when overlapping signals carry more than 35% of the summed height. Example: heights 10,
        /// 20 and 30, with the 30 overlapping, give 30/60 = 0.5 &gt; 0.35, so the flag is set.
        /// </summary>
        private void EvaluateQualityCode()
        {
            // saturation
            bool saturation = false;
            if (_signals != null)
            {
                foreach (var sig in _signals)
                {
                    if (sig.Saturated)
                    {
                        saturation = true;
                        break;
                    }
                }
            }

            //hasOverlapping
            bool hasOverlapping = false;
            {
                float intensitySum, overlappingIntensity;
                if (_signals != null)
                {
                    intensitySum = overlappingIntensity = 0;
                    foreach (var sig in _signals)
                    {
                        float intensity = sig.Height;
                        intensitySum += intensity;
                        if (sig.Overlapping)
                        {
                            overlappingIntensity += intensity;
                        }
                    }
                    // When all heights are zero, the division yields NaN, and the comparison is
                    // false, so no overlap flag is set.
                    hasOverlapping = (overlappingIntensity / intensitySum > 0.35f);
                }
                // Removing the request bit before the flags are added keeps evaluation to one run,
                // even when the signal array is null.
                RemoveTag(Tag.StatisticsOnConstituentNeeded);
                if (saturation)
                {
                    m_qualityCode |= Tag.Saturation;
                }
                if (hasOverlapping)
                {
                    m_qualityCode |= Tag.InterferencedByOverlappingIsobarics;
                }
            }
        }

        /// <summary>
        /// Resets every cached value to its "not computed" marker so the lazy getters derive it
        /// from _signals. SN starts at the SNSaturation cap.
        /// </summary>
        private void Initialize()
        {
            _locationInSpectrum = 0;
            _rt = 0;
            m_scanIndexAtCentroid = -1;
            m_scanIndexAtApex = -1;
            _volume = 0;
            _rtWidth = 0;
            m_rtWidth = 0;
            _height = 0;
            _snRatio = SNSaturation;
            m_rtSolidness = 0;
        }

        /// <summary>
        /// Intensity is the integrated Volume, not the apex height.
        /// </summary>
        public override double Intensity
        {
            get
            {
                return Volume;
            }
        }
        /// <summary>
        /// Computed as a height-cubed weighted mean of the signal RTs. A stored value at or below
        /// zero is recomputed on every read.
        /// </summary>
        public float RT
        {
            get
            {
                if (_rt <= 0)
                {
                    _rt = CalculateRTCentroid(_signals);
                }
                return _rt;
            }
        }
        /// <summary>
        /// Divides RT by 60; an RT of 300 gives 5.
        /// </summary>
        public double RetentionTime
        {
            get
            {
                return RT / 60;
            }
        }
        public override double Location
        {
            get 
            {
                return MZ;
            }
        }
        /// <summary>
        /// Lazily set to the m/z centroid, which prefers non-saturated signals. A stored 0 triggers
        /// recomputation.
        /// </summary>
        public double MZ
        {
            get
            {
                if (_locationInSpectrum == 0)
                {
                    _locationInSpectrum = CalculateMZCentroid(_signals);
                }
                return _locationInSpectrum;

            }
        }
        /// <summary>
        /// ILocation2D maps RT to X and m/z to Y. Browsable(false) hides both coordinates from
        /// property grids.
        /// </summary>
        [Browsable(false)]
        public double XLocation
        {
            get { return RT; }
        }
        [Browsable(false)]
        public double YLocation
        {
            get { return MZ; }
        }
        /// <summary>
        /// The component order is m/z first and RT second, the reverse of XLocation/YLocation.
        /// </summary>
        public Vector Centroid
        {
            get
            {
                Vector c = new Vector(2);
                c[0] = MZ;
                c[1] = RT;
                return c;
            }
        }
        /// <summary>
        /// Lazily computed from the current RT and the signals. It is not reset by RefineRT or
        /// ApplyTimeShiftCorrection, so it keeps the width found before those changes.
        /// </summary>
        public float RTWidth
        {
            get
            {
                if (_rtWidth <= 0)
                {
                    _rtWidth = Chromatogram.CalculatePeakWidth(RT, _signals);
                }
                return _rtWidth;
            }
        }

        private float NewRtWidth
        {
            get
            {
                if (m_rtWidth <= 0)
                {
                    m_rtWidth = Chromatogram.NewCalculatePeakWidth(RT, _signals);
                }
                return m_rtWidth;
            }
        }

        /// <summary>
        /// Same division by 60 as RetentionTime, applied to the width.
        /// </summary>
        public double RetentionTimePeakWidth
        {
            get
            {
                return RTWidth / 60f;
            }
        }
        /// <summary>
        /// Refines the m/z using only non-saturated signals. It starts from the stored
        /// _locationInSpectrum rather than MZ, so that value must already have been computed or
        /// assigned. Fewer than six signals leave the m/z unchanged.
        /// </summary>
        public void RefineMass()
        {
            if (_signals.Length <= Peak3D.MinSignalCount)
            {
                return;
            }
            List<Signal3D> nonSaturatedSignals = new List<Signal3D>(_signals.Length);
            foreach (Signal3D signal in _signals)
            {
                if (!signal.Saturated)
                {
                    nonSaturatedSignals.Add(signal);
                }
            }
            // RefinePeakLocation applies its own count check to the filtered list, so heavy
            // saturation can also leave the location unchanged.
            _locationInSpectrum = RefinePeakLocation(_locationInSpectrum, nonSaturatedSignals);
        }

        /// <summary>
        /// Moves RT from the full centroid to the centroid of a window that is symmetric around it,
        /// then adds a tilt term from the end heights. All scan-index caches are cleared afterwards
        /// because they depend on RT.
        /// </summary>
        public void RefineRT()
        {
            // RT(Top) = RT(Max) + 0.1f * PeakWidth * (I(left)-I(right))/Imax
            if (_signals.Length <= Peak3D.MinSignalCount)
            {
                return;
            }
            
            // For any non-negative stored RT this recomputes the full height-cubed centroid, so
            // the refinement starts from that centroid.
            if (_rt >= 0)
            {
                _rt = CalculateRTCentroid(_signals);
            }

            // rtLeft becomes the most negative offset from the centroid and rtRight the most
            // positive; both start at 0, so rtLeft is at most 0 and rtRight at least 0. The
            // heights recorded belong to the first signal seen at the lowest and at the highest
            // scan index.
            float rtLeft = 0, rtRight = 0;
            int scanMin = int.MaxValue, scanMax = 0;
            float heightAtMinScan = -1, heightAtMaxScan = -1;
            foreach (Signal3D signal in _signals)
            {
                float rtDif = signal.RT - _rt;
                rtLeft = rtLeft <= rtDif ? rtLeft : rtDif;
                rtRight = rtRight >= rtDif ? rtRight : rtDif;
                int scanIndex = signal.ScanIndex;
                if (scanIndex < scanMin)
                {
                    scanMin = scanIndex;
                    heightAtMinScan = signal.Height;
                }
                if (scanIndex > scanMax)
                {
                    scanMax = scanIndex;
                    heightAtMaxScan = signal.Height;
                }
            }
            {
                // two different way to find a range necessary for calculation of RT(Cent)
                float halfRange = 0f;
                // Picks the shorter side, extended by one neighbouring scan width. Example:
                // offsets from -6 to +4 give a halfRange of 4 plus the width of the scan after
                // scanMax. The window ±halfRange then covers equal time on both sides of the
                // centroid.
                if (-rtLeft > rtRight)
                {
                    halfRange = rtRight;
                    // The bounds checks keep the neighbour lookup inside _scanWidths when the peak
                    // touches the first or last scan.
                    if (scanMax < _scanWidths.Length)
                    {
                        halfRange += _scanWidths[scanMax];
                    }
                }
                else
                {
                    halfRange = -rtLeft;
                    if (scanMin > 0)
                    {
                        halfRange += _scanWidths[scanMin - 1];
                    }
                }

                List<Signal3D> signalsForNewRTCent = new List<Signal3D>();
                foreach (var signal in _signals)
                {
                    float rt = signal.RT - _rt;
                    if (rt >= -halfRange && rt <= halfRange)
                    {
                        signalsForNewRTCent.Add(signal);
                    }
                }
                // The window always contains the signals nearest the centroid; signals on the
                // longer side beyond halfRange are dropped.
                float rTCent1 = CalculateRTCentroid(signalsForNewRTCent);
                {
                    // Tilt term equals (height at first scan − height at last scan) / Height ×
                    // RTWidth × 0.1. Example: 20 and 5 with Height 100 and RTWidth 30 add 0.15 ×
                    // 30 × 0.1 = 0.45. RTWidth, if not yet cached, is computed here from the full
                    // centroid.
                    float temp = (heightAtMinScan - heightAtMaxScan) / Height;
                    rTCent1 += temp * RTWidth * 0.1f;
                    _rt = rTCent1;
                    m_scanIndexAtCentroid = -1;
                    m_scanIndexAtApex = -1;
                }
            }
        }
        #region Functions internal (TEMPORARY IMPLEMENTATION):
        /// <summary>
        /// Calculates the correlation coefficient between two Peak3d's EICs.
        /// While cleanly overlapping peaks will have a correlation coefficent near 1, peaks that overlap over a smaller region
        /// (e.g. share < 1/2) may have poor correlation coefficient.
        /// Our only method for resolving two overlapping peaks employs FindCommonSignals, and this will not find common
        /// signals overlapping over a smaller region (|p1 ∩ p2| / |p1 ∪ p2| < 0.5).
        /// Thus, overlapping_cc might be a better approach: it computes the correlation coefficient over the region
        /// where the peaks overlap.  However, overlapping_cc will produce high best-match scores for satellites.  The only
        /// way to deal with this is with modifications to ProcessPeaks.
        /// Alternatively, one could artificially inflate spectra and chromatography so that at least one peak overlaps
        /// cleanly (NOT RECOMMENDED: high computational cost.)
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static float CalculatedEicCorrelationCoefficient(Peak3D p1, Peak3D p2, out float overlappingPartCC)
        {
            // Builds both local EICs, each indexed from its own ScanBounds.Min, and passes the
            // matching ranges so the two arrays can be aligned by absolute scan.
            return CalculatedEicCorrelationCoefficient(p1.ScanBounds, p2.ScanBounds, p1.LocalEIC, p2.LocalEIC , out overlappingPartCC);
        }

        /// <summary>
        /// Computes an uncentred, cosine-style similarity: there is no mean subtraction.
        /// overlappingPartCC uses only the shared scans, while the return value also adds each
        /// profile's non-shared energy to its denominator. Example: r1 = [10,14] and r2 = [12,20]
        /// overlap on [12,14] (3 scans), with r1DiffPos 2 and r2DiffPos 0. eic1[0..1] then add to
        /// ExclA, and the last 6 entries of eic2 add to ExclB.
        /// </summary>
        public static float CalculatedEicCorrelationCoefficient(RangeInt r1, RangeInt r2, float[] eic1, float[] eic2, out float overlappingPartCC)
        {
            overlappingPartCC = 0;
            // Disjoint scan ranges give 0 for both outputs.
            if (r1.Min > r2.Max || r2.Min > r1.Max)
            {
                return 0;
            }
            RangeInt overlappingRange = r1 & r2;
            int r1DiffPos = overlappingRange.Min - r1.Min;
            int r2DiffPos = overlappingRange.Min - r2.Min;

            // r1 and r2 should be compensated by either A or B. 
            float ExclA = 0, ExclB = 0, AB = 0;
            for (int i = 0, end = overlappingRange.Span; i < end; i++)
            {
                float intensity1 = eic1[i + r1DiffPos];
                float intensity2 = eic2[i + r2DiffPos];
                ExclA += intensity1 * intensity1;
                ExclB += intensity2 * intensity2;
                AB += intensity1 * intensity2;
            }
            // Guards against dividing by zero when either profile is all zeros over the overlap.
            if (ExclA == 0 || ExclB == 0)
            {
                overlappingPartCC = 0;
            }
            else
            {
                overlappingPartCC = AB / (float)Math.Sqrt(ExclA * ExclB);
            }

            // Adds the scans before the overlap. Only one of the two profiles has a nonzero
            // prefix, because the overlap starts at the later minimum.
            for (int i = 0; i < r1DiffPos; i++)
            {
                ExclA += eic1[i] * eic1[i];
            }
            for (int i = 0; i < r2DiffPos; i++)
            {
                ExclB += eic2[i] * eic2[i];
            }
            // Suffix lengths count scans after the overlap. They are read from the end of each
            // array, which lines up only because each EIC's length equals its range span.
            int r1Suffix = r1.Max - overlappingRange.Max;
            int r2Suffix = r2.Max - overlappingRange.Max;
            int tail1 = eic1.Length - 1;
            for (int i = 0; i < r1Suffix; i++)
            {
                ExclA += eic1[tail1 - i] * eic1[tail1 - i];
            }
            int tail2 = eic2.Length - 1;
            for (int i = 0; i < r2Suffix; i++)
            {
                ExclB += eic2[tail2 - i] * eic2[tail2 - i];
            }

            // The extra terms only enlarge the denominators, so for non-negative profiles the
            // result is at most overlappingPartCC. This penalises peaks that share a small
            // fraction of their scans.
            return AB / (float)Math.Sqrt(ExclA * ExclB);
        }

        /// <summary>
        /// Sorts the signals' absolute m/z distances from startLocation. The baseline is the
        /// largest step among the five closest distances, including the step from 0. The largest
        /// later step (ties go to the later step) must be at least twice that baseline; otherwise
        /// the start is returned. When it is, the radius is the distance just before that step, and
        /// the result is the height-cubed centroid of signals within that radius.
        /// </summary>
        private static double RefinePeakLocation(double startLocation, IList<Signal3D> signals)
        {
            int count = signals.Count;
            if (count <= Peak3D.MinSignalCount)
            {
                return startLocation;
            }
            double[] diffs = new double[count];
            int i = 0;
            foreach (Signal3D signal in signals)
            {
                diffs[i++] = Math.Abs(signal.MZ - startLocation);
            }

            System.Array.Sort(diffs);
            // need to make sure calculated center within overlapping range of this range
            // if not in range, skip this step
            double refPeakDif;
            {
                // Example: distances 0.001, 0.002, 0.002, 0.003, 0.004, 0.005, 0.020 give a
                // baseline maxGap of 0.001. The later steps are 0.001 and 0.015, so maxInterval is
                // 0.015 and the radius is 0.005. The ratio of 15 passes, and only signals within
                // ±0.005 are averaged.
                double minDiff = 0, maxGap = 0, minDiffAtMaxGap = minDiff;
                for (int j = 0; j < Peak3D.MinSignalCount; j++)
                {
                    double intervel = diffs[j] - minDiff;
                    maxGap = maxGap >= intervel ? maxGap : intervel;
                    minDiff = diffs[j];
                }
                double maxInterval = 0;
                minDiffAtMaxGap = minDiff;
                for (int j = Peak3D.MinSignalCount; j < count; j++)
                {
                    double gap = diffs[j] - minDiff;
                    if (maxInterval <= gap)
                    {
                        maxInterval = gap;
                        minDiffAtMaxGap = minDiff;
                    }
                    minDiff = diffs[j];
                }
                if (maxInterval / maxGap < 2)
                {
                    return startLocation;
                }
                refPeakDif = minDiffAtMaxGap;
            }

            // The window is symmetric, so its centroid can move off startLocation only through
            // uneven weights inside the radius.
            double mzMin = startLocation - refPeakDif, mzMax = startLocation + refPeakDif;
            double denominator = 0, numerator = 0;
            foreach (Signal3D signal in signals)
            {
                double mz = signal.MZ;
                if (mz < mzMin || mz > mzMax)
                {
                    continue;
                }
                // snr = sqrt(intensity), height ~ sqrt(intensity) => snr = height
                // snr3 = height^3
                double intensity = signal.Height * signal.Height * signal.Height;
                denominator += intensity;
                numerator += intensity * mz;
            }
            return numerator / denominator;
        }

        /// <summary>
        /// Weights each RT by height cubed, so the apex dominates. Example: heights 1 and 2 at RT
        /// 10 and 11 weigh 1 and 8, giving (10 + 88)/9 ≈ 10.89. The non-generic IList is cast
        /// element by element to Signal3D, and an empty list yields 0/0, which is NaN.
        /// </summary>
        private static float CalculateRTCentroid(IList signals)
        {
            double den = 0;
            double num = 0;
            foreach (Signal3D signal in signals)
            {
                // snr = sqrt(intensity), height ~ sqrt(intensity) => snr = height
                // snr3 = height^3
                double i3 = signal.Height * signal.Height * signal.Height;
                den += i3;
                num += i3 * signal.RT;
            }
            return (float)(num / den);
        }

        /// <summary>
        /// Calculates the intensity centroid
        /// </summary>
        /// <param name="signals"></param>
        /// <returns></returns>
        private static double CalculateMZCentroid(IList signals)
        {
            double den = 0;
            double num = 0;
            double den1 = 0;
            double num1 = 0;
            foreach (Signal3D signal in signals)
            {
                // snr = sqrt(intensity), height ~ sqrt(intensity) => snr = height
                // snr3 = height^3
                double i3 = signal.Height * signal.Height * signal.Height;
                den += i3;
                num += i3 * signal.MZ;
                // try to fix the inconsistent issue 
                if (!signal.Saturated)
                {                    
                    num1 += i3 * signal.MZ;
                    den1 += i3;
                }
            }
            if (den1 > 0)
            {
                return num1 / den1;
            }
            else
            {
                return num / den;
            }
        }
        #endregion Functions internal:

        /// <summary>
        /// Returns the range spanned by consecutive scans with saturated signals.
        /// </summary>
        /// <returns statement="If no saturated signals are present">an empty range</returns>
        public RangeInt SaturateScanRange
        {
            // Spans from the lowest to the highest saturated scan index; scans between them count
            // whether or not they are saturated. With no signals or no saturated signal, the
            // default RangeInt is returned.
            get
            {
                if (_signals == null)
                {
                    return default(RangeInt);
                }
                int saturatedScanMin = int.MaxValue, saturatedScanMax = 0;
                foreach (var s in _signals)
                {
                    if (s.Saturated)
                    {
                        int scanIndex = s.ScanIndex;
                        saturatedScanMin = saturatedScanMin <= scanIndex ? saturatedScanMin : scanIndex;
                        saturatedScanMax = saturatedScanMax >= scanIndex ? saturatedScanMax : scanIndex;
                    }
                }
                // The minimum starts at int.MaxValue and the maximum at 0, so min > max occurs
                // exactly when no saturated signal was seen.
                if (saturatedScanMin > saturatedScanMax)
                {
                    return default(RangeInt);
                }
                else
                {
                    return new RangeInt(saturatedScanMin, saturatedScanMax);
                }
            }
        }

        public float Volume
        {
            get
            {
                // 2013-06-10, Volume assigned as a temp value for calculation result
                if (_volume == 0)
                {
                    // Sums rectangles of height × scan width. Example: heights 10 and 20 on scans
                    // whose widths are 0.5 give 15. Assigning 0 through the setter forces this sum
                    // on the next read.
                    foreach (var sig in _signals)
                    {
                        _volume += sig.Height * _scanWidths[sig.ScanIndex];
                    }
                }
                return _volume;
            }
            set
            {
                _volume = value;
            }
        }
        /// <summary>
        /// Same rectangle sum as Volume, skipping scans inside the given range. The result is not
        /// cached; an empty SaturateScanRange passed here would leave the sum equal to the full
        /// volume only if RangeInt's default includes no index.
        /// </summary>
        public float CalculateVolumeExcludingRange(RangeInt excludedScanRange)
        {
            float volume = 0;
            foreach (var sig in _signals)
            {
                if (!excludedScanRange.Includes(sig.ScanIndex))
                {
                    volume += sig.Height * _scanWidths[sig.ScanIndex];
                }
            }
            return volume;
        }
        public double Abundance
        {
            get
            {
                // Converts the width-weighted volume into abundance units through
                // UnitConversion.Volume.
                return Volume / UnitConversion.Volume;
            }
        }
        public double MaxHeight
        {
            get
            {
                return Height;
            }
        }
        /// <summary>
        /// The setter swaps the array and adds ConstituentsChanged but, unlike ResetSignals, clears
        /// no cache. Cached RT, m/z, volume, height and widths still describe the previous signals
        /// until they are reset.
        /// </summary>
        public Signal3D[] Signals
        {
            get
            {
                return _signals;
            }
            set
            {
                _signals = value;
                m_qualityCode |= Tag.ConstituentsChanged;
            }
        }

        public ISignal3D[] Signal3Ds
        {
            get
            {
                // Returns the same array viewed through the interface type via array covariance,
                // so writes through it reach this peak's signals.
                return _signals;
            }
        }

        /// <summary>
        /// Percent view of QScore: a QScore of 0.85 reads as 85, and setting 85 stores 0.85.
        /// </summary>
        public float QualityScore
        {
            get
            {
                return m_QScore * 100;
            }
            set
            {
                m_QScore = value / 100;
            }
        }
        public float QScore
        {
            get
            {
                return m_QScore;
            }
            set
            {
                m_QScore = value;
            }
        }
        /// <summary>
        /// The default of 1 reads as a QualityScore of 100.
        /// </summary>
        private float m_QScore = 1;

        /// <summary>
        /// Evaluates the shift model at the current RT, which may trigger the lazy centroid, and
        /// scales the result by −factor. It then adds that amount to the stored RT and to every
        /// signal's RT. Example: a model value of 2 with factor 1 shifts everything by −2. Signals
        /// shared with clones move as well. The scan-index caches are cleared because they are
        /// looked up by RT.
        /// </summary>
        public virtual void ApplyTimeShiftCorrection(Regression shiftModel, float factor)
        {
            m_scanIndexAtCentroid = -1;
            m_scanIndexAtApex = -1;
            float timeShiftAmplitude = -factor * (float)shiftModel[RT];
            _rt += timeShiftAmplitude;
            if (_signals == null)
            {
                return;
            }
            foreach (var s in _signals)
            {
                s.RT += timeShiftAmplitude;
            }
        }
        /// <summary>
        /// Keeps only signals whose scan index lies strictly between the two trim lines. Example:
        /// {12, 20} keeps scans 13 to 19. GetRTTrimLines returns lines in this absolute, exclusive
        /// form, and ResetSignals then clears every cache.
        /// </summary>
        public void TrimInRT(int[] trimLines)
        {
            List<Signal3D> trimedSignals = new List<Signal3D>();
            foreach (var sig in _signals)
            {
                if (sig.ScanIndex > trimLines[0] && sig.ScanIndex < trimLines[1])
                {
                    trimedSignals.Add(sig);
                }
            }
            Signal3D[] signals = new Signal3D[trimedSignals.Count];
            trimedSignals.CopyTo(signals);
            ResetSignals(signals);
        }

        /// <summary>
        /// Measures how much area merging would add relative to the smaller peak, with dips filled
        /// in every profile. Example: areas 100 and 50 with a merged area of 180 give (180 −
        /// 150)/50 = 0.6. Zero scans between two separate peaks become filled valley, which raises
        /// the gap. Merging a clone leaves pk1's own array untouched.
        /// </summary>
        public static float AreaGap(Peak3D pk1, Peak3D pk2)
        {
            float areaPk1 = pk1.RTAreaWithDipFilled();
            float areaPk2 = pk2.RTAreaWithDipFilled();

            Peak3D pk = pk1.Clone();
            pk.Merge(pk2);
            float area = pk.RTAreaWithDipFilled();

            return (area - areaPk1 - areaPk2) / (areaPk1 < areaPk2 ? areaPk1 : areaPk2);
        }
        /// <summary>
        /// Concatenates both signal arrays without removing duplicates; signals on the same scan
        /// add up in LocalEIC. The other peak is left unchanged. The former partner of this peak,
        /// if any, keeps its link to this peak.
        /// </summary>
        public void Merge(Peak3D pk)
        {
            int signalCount1 = _signals.Length;
            int signalCount = signalCount1 + pk._signals.Length;
            Signal3D[] mergedSignals = new Signal3D[signalCount];

            for (int i = 0; i < signalCount1; i++)
            {
                mergedSignals[i] = _signals[i];
            }
            for (int i = signalCount1; i < signalCount; i++)
            {
                mergedSignals[i] = pk._signals[i - signalCount1];
            }

            ResetSignals(mergedSignals);
            m_potentialOtherHalf = null;
        }
        /// <summary>
        /// Clears every cached value so the lazy getters recompute from the new signals, and adds
        /// ConstituentsChanged to the quality code.
        /// </summary>
        private void ResetSignals(Signal3D[] signals)
        {
            _locationInSpectrum = 0;
            _rt = 0;
            m_scanIndexAtCentroid = -1;
            m_scanIndexAtApex = -1;
            _volume = 0;
            _rtWidth = 0;
            m_rtWidth = 0;
            _height = 0;
            _snRatio =  SNSaturation;

            m_qualityCode |= Tag.ConstituentsChanged;
            m_rtSolidness = 0;
            _signals = signals;
        }

        /// <summary>
        /// Lazily computed as the largest signal height; a result of 0, including when there are no
        /// signals, is recomputed on every read.
        /// </summary>
        public override float Height
        {
            get
            {
                if (_height == 0)
                {
                    CalculateHeight();
                }
                return _height;
            }
        }
        private void CalculateHeight()
        {
            float height = 0;
            if (_signals != null)
            {
                foreach (Signal3D signal in _signals)
                {
                    height = height >= signal.Height ? height : signal.Height;
                }
            }
            _height = height;
        }

        /// <summary>
        /// Sums the dip-filled LocalEIC. The units are height × scans with no scan widths, which
        /// differ from Volume. LocalEIC returns a fresh array, so filling it in place does not
        /// touch the peak.
        /// </summary>
        private float RTAreaWithDipFilled()
        {
            float[] eic = LocalEIC;
            FillDip(eic);
            float sum = 0;
            foreach (float TmpValue in eic)
            {
                float intensity = (float)TmpValue;
                sum += intensity;
            }
            return sum;
        }

        /// <summary>
        /// Raises valleys in place so the profile never rises again moving away from its global
        /// maximum. Walking left from the maximum, each step raises all points between the current
        /// position and the highest point further left to that height; the right side is handled
        /// the same way. Example: [1,5,2,4,10,3,6,1] becomes [1,5,5,5,10,6,6,1]. Values are only
        /// raised, never lowered.
        /// </summary>
        private static void FillDip(float[] data)
        {
            int count = data.Length;
            if (count < 3)
            {
                //peak is constituated with only 1 or 2 scans: can't find the local maximum
                return;
            }

            int localMaxPos;
            float high;
            PositionAtMax(data, 0, count - 1, out high, out localMaxPos);
            int rPos = localMaxPos;
            int lPos;
            float lHigh;
            while (rPos > 1)
            {
                PositionAtMax(data, 0, rPos - 1, out lHigh, out lPos);
                for (int i = lPos + 1; i < rPos; i++)
                {
                    data[i] = lHigh;
                }
                rPos = lPos;
            }

            rPos = localMaxPos;
            int rightPos;
            float rightHigh;
            while (rPos < count - 1)
            {
                PositionAtMax(data, rPos + 1, count - 1, out rightHigh, out rightPos);
                for (int i = rightPos - 1; i > rPos; i--)
                {
                    data[i] = rightHigh;
                }
                rPos = rightPos;
            }
        }

        /// <summary>
        /// Both ends are inclusive. Equal values move the position later, so ties resolve to the
        /// highest index. On the left walk, this picks the candidate nearest the current position.
        /// </summary>
        private static void PositionAtMax(float[] data, int start, int end, out float maxValue, out int maxPos)
        {
            maxPos = start;
            maxValue = data[start];
            for (int i = start + 1; i <= end; i++)
            {
                if (maxValue > data[i])
                {
                    continue;
                }
                maxPos = i;
                maxValue = data[i];
            }
        }

        /// <summary>
        /// Absolute scan-index range of the signals. An empty signal array returns the untouched
        /// starting values: int.MaxValue as minimum and int.MinValue as maximum.
        /// </summary>
        public RangeInt ScanBounds
        {
            get
            {
                int min = int.MaxValue, max = int.MinValue;
                foreach (Signal3D signal in _signals)
                {
                    min = min <= signal.ScanIndex ? min : signal.ScanIndex;
                    max = max >= signal.ScanIndex ? max : signal.ScanIndex;
                }

                return new RangeInt(min, max);
            }
        }
        /// <summary>
        /// Builds a new array on each call, indexed by scan index minus the lowest scan. Signals
        /// sharing a scan are summed, and scans without signals stay 0. Example: signals on scans
        /// 10, 12 and 12 with heights 5, 3 and 4 give [5, 0, 7].
        /// </summary>
        public float[] LocalEIC
        {
            get
            {
                RangeInt r = ScanBounds;
                int min = r.Min;
                float[] eic = new float[r.Span];
                foreach (var sig in _signals)
                {
                    eic[sig.ScanIndex - min] += sig.Height;
                }
                return eic;
            }
        }

        /// <summary>
        /// Interpolates a scan index for an RT. It takes the nearest signal at or before the target
        /// and the nearest after it, then rounds linearly between their scan indices. Example: scan
        /// 10 at RT 100 and scan 12 at RT 104 with target 101 give 10 + (int)(0.5 + 2 × 1/4) = 11.
        /// highLeft starts at 0, so signals with RT at or below 0 never serve as the left
        /// neighbour.
        /// </summary>
        private int FindIndexAtRT(float target, Signal3D[] signals)
        {
            if (signals.Length == 1)
            {
                return signals[0].ScanIndex;
            }

            float highLeft = 0;
            float lowRight = float.MaxValue;
            int scanIndexLow = int.MaxValue;
            int scanIndexHigh = -1;
            float temp;
            foreach (Signal3D signal in signals)
            {
                temp = signal.RT;
                if (temp <= target)
                {
                    if (temp > highLeft)
                    {
                        scanIndexLow = signal.ScanIndex;
                        highLeft = temp;
                    }
                    continue;
                }
                if (temp < lowRight)
                {
                    scanIndexHigh = signal.ScanIndex;
                    lowRight = temp;
                }
            }
            if (scanIndexHigh == 0)
            {
                return 0;
            }
            // When no signal lies after the target, the left neighbour's scan is returned without
            // interpolation.
            if (scanIndexHigh == -1)
            {
                return scanIndexLow;
            }
            int ScanIndex = scanIndexLow + (int)(0.5f + (scanIndexHigh - scanIndexLow) * (target - highLeft) / (lowRight - highLeft));
            return ScanIndex;
        }

        /// <summary>
        /// Counts scans from lowest to highest inclusive, gaps included. Example: scans 10 and 14
        /// give 5.
        /// </summary>
        public int SpanOfScan
        {
            get
            {
                int count = _signals.Length;
                if (count == 1)
                {
                    return 1;
                }
                int lowestScan = _signals[0].ScanIndex;
                int highestScan = lowestScan;
                for (int i = 1; i < count; i++)
                {
                    int scan = _signals[i].ScanIndex;
                    lowestScan = lowestScan <= scan ? lowestScan : scan;
                    highestScan = highestScan >= scan ? highestScan : scan;
                }
                return highestScan - lowestScan + 1;
            }
        }
        public int ScanIndexAtCentroid
        {
            get
            {
                // The test is ≤ 0, so a genuine scan index of 0 is looked up again on every read.
                if (m_scanIndexAtCentroid <= 0)
                {
                    m_scanIndexAtCentroid = FindIndexAtRT(RT, _signals);
                }
                return m_scanIndexAtCentroid;
            }
        }
        /// <summary>
        /// Finds the scan of the tallest signal; on equal heights the first one seen wins. It stays
        /// −1, and is recomputed on the next read, when every height is zero.
        /// </summary>
        public int ScanIndexAtApex
        {
            get
            {
                if (m_scanIndexAtApex < 0)
                {
                    m_scanIndexAtApex = -1;
                    float highest = 0;
                    foreach (Signal3D signal in _signals)
                    {
                        if (highest >= signal.Height)
                        {
                            continue;
                        }
                        highest = signal.Height;
                        m_scanIndexAtApex = signal.ScanIndex;
                    }
                }
                return m_scanIndexAtApex;
            }
        }

        public Peak3D Clone()
        {
            return new Peak3D(this);
        }
        /// <summary>
        /// Finds the tallest EIC point (the loop starts at index 1) and grows the contiguous
        /// nonzero run around it. If that run holds less than 70% of Volume, no trim is proposed.
        /// Otherwise it searches outward for zero gaps that separate side peaks and returns
        /// absolute, exclusive lines for TrimInRT, or null when neither side changes.
        /// </summary>
        public int[] GetRTTrimLines()
        {
            float[] EIC = LocalEIC;
            int count = EIC.Length - 1;
            int peakScanIndex = 0;
            {
                //find the peak at the center part
                float maxHeight = 0;
                for (int i = 1; i <= count; i++)
                {
                    if (maxHeight < EIC[i])
                    {
                        maxHeight = EIC[i];
                        peakScanIndex = i;
                    }
                }
            }
            float chromIntensity = 0;
            int leftEdge = peakScanIndex;
            for (int i = peakScanIndex; i >= 0; i--)
            {
                if (EIC[i] == 0)
                {
                    break;
                }
                chromIntensity += EIC[i];
                leftEdge = i;
            }
            int rightEdge = peakScanIndex;
            for (int i = peakScanIndex + 1; i <= count; i++)
            {
                if (EIC[i] == 0)
                {
                    break;
                }
                chromIntensity += EIC[i];
                rightEdge = i;
            }
            // The run sums raw heights while Volume weights them by scan width, so the 70% test
            // compares the two scales as they stand.
            if (chromIntensity < 0.7f * Volume)
            {
                return null;
            }
            RangeInt range = ScanBounds;
            // Left and right are local EIC indices shifted to absolute scans. A left result of −1
            // maps to range.Min − 1, and a right result of EIC.Length maps to range.Max + 1;
            // TrimInRT then keeps that whole side.
            int left = FindTrimLineLeft(EIC, leftEdge - 1, 1f) + range.Min;
            int right = FindTrimLineRight(EIC, rightEdge + 1, 1f) + range.Min;
            if (left < range.Min && right > range.Max)
            {
                // nothing changed
                return null;
            }
            int[] trimLines = new int[2];
            trimLines[0] = left;
            trimLines[1] = right;

            return trimLines;
        }

        /// <summary>
        /// Minimum and maximum signal RT; an empty signal array returns the inverted starting
        /// values.
        /// </summary>
        public RangeDouble RTBounds
        {
            get
            {
                double min = double.MaxValue, max = double.MinValue;
                foreach (Signal3D signal in _signals)
                {
                    min = min <= signal.RT ? min : signal.RT;
                    max = max >= signal.RT ? max : signal.RT;
                }
                return new RangeDouble(min, max);
            }
        }

        /// <summary>
        /// Minimum and maximum signal m/z, built the same way as RTBounds.
        /// </summary>
        public RangeDouble MZBounds
        {
            get
            {
                double min = double.MaxValue, max = double.MinValue;
                foreach (Signal3D signal in _signals)
                {
                    min = min <= signal.MZ ? min : signal.MZ;
                    max = max >= signal.MZ ? max : signal.MZ;
                }
                return new RangeDouble(min, max);
            }
        }

        public float RTSolidness
        {
            get
            {
                if (m_rtSolidness <= 0)
                {
                    // The window (0, int.MaxValue) covers the whole EIC, because
                    // CalculateRTSolidness clamps it.
                    m_rtSolidness = CalculateRTSolidness(0, int.MaxValue);
                }
                return m_rtSolidness;
            }
        }
        /// <summary>
        /// Ratio of the raw EIC area to its dip-filled area inside a local index window; 1 means no
        /// dips. Example: [4,1,4] fills to [4,4,4], giving 9/12 = 0.75. The window is copied only
        /// when it is narrower than the EIC, and its ends are clamped into range.
        /// </summary>
        public float CalculateRTSolidness(int startPoint, int endPoint)
        {
            float[] localEIC = LocalEIC;

            if (startPoint > 0 || endPoint < localEIC.Length - 1)
            {
                if (startPoint < 0)
                {
                    startPoint = 0;
                }
                if (endPoint > localEIC.Length - 1)
                {
                    endPoint = localEIC.Length - 1;
                }
                int count = endPoint - startPoint + 1;
                float[] EIC = new float[count];
                for (int i = startPoint; i <= endPoint; i ++)
                {
                    EIC[i - startPoint] = localEIC[i];
                }
                localEIC = EIC;
            }
            // FillDip works in place, so it runs on a copy to keep the raw values for the
            // numerator.
            float[] data = (float[])localEIC.Clone();
            FillDip(data);
            float actual = 0;
            float expected = 0;
            int size = localEIC.Length;
            for (int i = 0; i < size; i ++ )
            {
                actual += localEIC[i];
                expected += (float) data[i];
            }
            float solidness = actual / expected;
            return solidness;
        }
        /// <summary>
        /// Returns 0 unless the profile is at least 90% solid. Otherwise it gives (first EIC value
        /// − last) / Height, which is positive when the left end is cut off higher. Example: 30 and
        /// 10 with Height 100 give 0.2.
        /// </summary>
        public float CalculateRTTruncationBias()
        {
            if (RTSolidness < 0.9f)
            {
                return 0;
            }
            float[] EIC = LocalEIC;
            float left = EIC[0];
            float right = EIC[EIC.Length - 1];
            float tilting = left - right;
            return tilting / Height;
        }
        /// <summary>
        /// Same solidness gate; the result is the higher end value over Height. Example: ends 30
        /// and 10 with Height 100 give 0.3.
        /// </summary>
        public float CalculateRTTruncationIndex()
        {
            if (RTSolidness < 0.9f)
            {
                return 0;
            }
            float[] EIC = LocalEIC;
            float left = EIC[0];
            float right = EIC[EIC.Length - 1];
            return Math.Max(left, right) / Height;
        }
        public float SNRatio
        {
            get
            {
                return _snRatio;
            }
            set
            {
                _snRatio = value;
            }
        }

        /// <summary>
        /// Compares each signal at or above 25% of Height against a bell curve. The curve has the
        /// same apex height, is centred on RT and is scaled by NewRtWidth. The result is 1 minus
        /// the summed absolute difference over the summed kept intensity. Example: a single kept
        /// signal of 80 against a model value of 100 gives 1 − 20/80 = 0.75. Poor fits can go below
        /// zero.
        /// </summary>
        public float Gaussianness
        {
            get
            {
                float h = Height;
                float sigma = NewRtWidth;
                double con = -2.7725887 / (sigma * sigma);
                float cut = 0.25f * h;
                float area = 0;
                float differences = 0;
                foreach (Signal3D signal in _signals)
                {
                    //discart small intensity;
                    float intensity = signal.Height;
                    if (intensity < cut)
                        continue;
                    area += intensity;
                    double dt = RT - signal.RT;
                    float difference = intensity - h * (float)Math.Exp(dt * dt * con);
                    differences += Math.Abs(difference);
                }
                return 1 - differences / area;
            }
        }
        /// <summary>
        /// Sets SN to Height over noise, capped at SNSaturation. Example: Height 5000 with noise 10
        /// gives 500, and with noise 2 gives the cap of 1000. Noise at or below zero leaves the
        /// ratio unchanged.
        /// </summary>
        public void SetSNForNoise(float noise)
        {
            if (noise > 0)
            {
                float snRatio = Height / noise;
                _snRatio = SNSaturation < snRatio ? SNSaturation : snRatio;
            }
        }

        /// <summary>
        /// Searches leftward from start for a zero. If none is found, it returns −1, meaning no
        /// trim. Otherwise it takes the part left of that zero gap, with its area and its highest
        /// point. If the valley between that point and the gap holds more than maxGap × that area,
        /// the zero index becomes the trim line; otherwise the search continues past that part.
        /// </summary>
        private static int FindTrimLineLeft(float[] eic, int start, float maxGap)
        {
            int noChange = -1;
            int zeroIndex = noChange;
            for (int i = start; i >= 0; i--)
            {
                if (eic[i] == 0)
                {
                    zeroIndex = i;
                    break;
                }
            }
            if (zeroIndex < 0)
            {
                return zeroIndex;
            }

            // nzIndex becomes the leftmost zero of the gap, one place right of the next nonzero
            // point to the left.
            int nzIndex = -1;
            for (int i = zeroIndex - 1; i >= 0; i--)
            {
                if (eic[i] != 0)
                {
                    nzIndex = i + 1;
                    break;
                }
            }

            float area = 0;
            float high = 0;
            int edge = nzIndex - 1;

            // Strict comparison keeps the rightmost point among equal maxima, walking leftward.
            for (int i = nzIndex - 1; i >= 0; i--)
            {
                float f = eic[i];
                area += f;
                if (high < f)
                {
                    high = f;
                    edge = i;
                }
            }

            float dividedArea = 0;
            // Example: [3,5,3,0,0,8,20,9] with start 4 gives a side area of 11 and a high of 5 at
            // index 1. The valley sums (5−0)+(5−0)+(5−3) = 12 > 11, so index 4 is returned.
            for (int i = zeroIndex; i > edge; i--)
            {
                dividedArea += high - eic[i];
            }

            if (dividedArea > area * maxGap)
                return zeroIndex;
            return FindTrimLineLeft(eic, nzIndex - 1, maxGap);
        }
        /// <summary>
        /// Mirror of FindTrimLineLeft toward higher indices. It returns eic.Length, one past the
        /// end, when no zero gap is found.
        /// </summary>
        private static int FindTrimLineRight(float[] eic, int start, float maxGap)
        {
            int length = eic.Length - 1;
            int noChange = length + 1;
            int zeroIndex = noChange;
            for (int i = start; i <= length; i++)
            {
                if (eic[i] == 0)
                {
                    zeroIndex = i;
                    break;
                }
            }
            if (zeroIndex > length)
            {
                return zeroIndex;
            }

            // nzIndex becomes the rightmost zero of the gap, one place left of the next nonzero
            // point to the right.
            int nzIndex = length + 1;
            for (int i = zeroIndex + 1; i <= length; i++)
            {
                if (eic[i] != 0)
                {
                    nzIndex = i - 1;
                    break;
                }
            }

            float area = 0;
            float high = 0;
            int edge = nzIndex + 1;

            for (int i = nzIndex + 1; i <= length; i++)
            {
                float f = eic[i];
                area += f;
                if (high < f)
                {
                    high = f;
                    edge = i;
                }
            }

            float dividedArea = 0;
            for (int i = zeroIndex; i < edge; i++)
            {
                dividedArea += high - eic[i];
            }
            if (dividedArea > area * maxGap)
                return zeroIndex;
            return FindTrimLineRight(eic, nzIndex + 1, maxGap);
        }

        /// <summary>
        /// Orders peaks by one chosen measure, ascending unless built with asc false. Each read
        /// goes through the lazy properties, so comparing may trigger computation of height, m/z,
        /// RT or volume.
        /// </summary>
        public class Comparer : IComparer, IComparer<Peak3D>
        {
            public enum Type
            {
                ByHight,
                ByM_z,
                ByRT,
                ByVolume
            }
            private Type _type;
            private bool _decsent;
            public Comparer(Type type)
            {
                _type = type;
            }
            public Comparer(Type type, bool asc)
            {
                _decsent = !asc;
                _type = type;
            }

            #region IComparer Members

            /// <summary>
            /// Both arguments are cast to Peak3D, so any other type raises InvalidCastException.
            /// </summary>
            public int Compare(object o1, object o2)
            {
                Peak3D p1 = (Peak3D)o1;
                Peak3D p2 = (Peak3D)o2;
                return Compare(p1, p2);
            }

            public int Compare(Peak3D p1, Peak3D p2)
            {
                // Reference-equal peaks compare as 0 without touching any property; equal measures
                // also give 0.
                if (p1 == p2)
                {
                    return 0;
                }

                int result = 0;
                switch (_type)
                {
                    case Type.ByHight:
                        if (p1.Height < p2.Height)
                        {
                            result = -1;
                        }
                        else if (p1.Height > p2.Height)
                        {
                            result = 1;
                        }
                        break;
                    case Type.ByM_z:
                        if (p1.MZ < p2.MZ)
                        {
                            result = -1;
                        }
                        else if (p1.MZ > p2.MZ)
                        {
                            result = 1;
                        }
                        break;
                    case Type.ByRT:
                        if (p1.RT < p2.RT)
                        {
                            result = -1;
                        }
                        else if (p1.RT > p2.RT)
                        {
                            result = 1;
                        }
                        break;
                    case Type.ByVolume:
                        if (p1.Volume < p2.Volume)
                        {
                            result = -1;
                        }
                        else if (p1.Volume > p2.Volume)
                        {
                            result = 1;
                        }
                        break;
                }
                // Descending order is produced by negating the ascending result.
                if (_decsent)
                {
                    result = -result;
                }
                return result;
            }
            #endregion
        }

        /// <summary>
        /// localDividingIndex is a LocalEIC index, offset by the lowest scan. Example: lowest scan
        /// 40 and index 5 put scans 40–44 in peak1 and 45 onward in peak2. Both pieces start with
        /// fresh caches, default QScore and SN, and pk's scan widths. When pk was itself a half,
        /// the old link is broken and the new pieces are left unlinked.
        /// </summary>
        public static void Split(int localDividingIndex, Peak3D pk, out Peak3D peak1, out Peak3D peak2)
        {
            int minScanIndex = int.MaxValue;
            foreach (Signal3D signal in pk._signals)
            {
                minScanIndex = minScanIndex <= signal.ScanIndex ? minScanIndex : signal.ScanIndex;
            }
            int dividingScanIndex = localDividingIndex + minScanIndex;
            List<Signal3D> signalsOne = new List<Signal3D>();
            List<Signal3D> signalsTheOther = new List<Signal3D>();
            foreach (Signal3D signal in pk._signals)
            {
                if (signal.ScanIndex < dividingScanIndex)
                {
                    signalsOne.Add(signal);
                }
                else
                {
                    signalsTheOther.Add(signal);
                }
            }

            Signal3D[] signals1 = new Signal3D[signalsOne.Count];
            signalsOne.CopyTo(signals1);
            peak1 = new Peak3D(signals1, pk._scanWidths);

            Signal3D[] signals2 = new Signal3D[signalsTheOther.Count];
            signalsTheOther.CopyTo(signals2);
            peak2 = new Peak3D(signals2, pk._scanWidths);

            if (pk.m_potentialOtherHalf == null)
            {
                peak1.m_potentialOtherHalf = peak2;
                peak2.m_potentialOtherHalf = peak1;
            }
            else
            {
                pk.m_potentialOtherHalf.m_potentialOtherHalf = null;
                pk.m_potentialOtherHalf = null;
            }
        }
        public Peak3D PotentialOtherHalf
        {
            get
            {
                return m_potentialOtherHalf;
            }
        }            
        /// <summary>
        /// Recomputed on every read; nothing is cached.
        /// </summary>
        public float ShapeQuality
        {
            get
            {
                return CalculateShapeQuality();
            }
        }
        /// <summary>
        /// Scores a peak at 1, 0.75, 0.5 or 0 based on how high its ends sit and how flat its top
        /// is. Profiles with fewer than 6 positive scans score 1. The end ratios d0 and dL compare
        /// the first and last EIC values with the maximum. With at least 15 positive scans, each
        /// ratio is instead the mean of the nonzero values among the outer n points.
        /// </summary>
        private float CalculateShapeQuality()
        {
            float[] EIC = LocalEIC;

            //EIC = [ x : scan index]
            //0. initiate
            //      RT = RT value at the scan index, where the maximum intensity is recorded. 

            float max_intensity = 0;
            int length = 0;
            foreach (var tmp_value in EIC) // tmp_value is float type
            {
                var intensity = (float)tmp_value;
                max_intensity = max_intensity < intensity ? intensity : max_intensity;
                if (intensity > 0)
                {
                    length++;
                }
            }
            if (length < 6)
            {
                return 1;
            }
            //Result 1, d0 = ratio at the head of the EIC
            float d0 = (float)EIC[0] / max_intensity;
            //Result 2, dL = ratio at the tail of the EIC
            float dL = (float)EIC[EIC.Length - 1] / max_intensity;

            if (length >= 15)
            {
                int count = EIC.Length;
                // use 3/15, 15%, and 3 as a constraint
                //select 15% of the scan range, however the number should not exceed 3.
                int numberOfPointsToBeChecked = (int)(count * 0.15f + 0.5f);
                if (numberOfPointsToBeChecked > 3)
                {
                    numberOfPointsToBeChecked = 3;
                }
                float tmp_d0 = 0;
                int notZerocount = 0;
                for (int i = 0; i < numberOfPointsToBeChecked; i++)
                {
                    float intensity = EIC[i];
                    if (intensity <= 0)
                    {
                        continue;
                    }
                    tmp_d0 += intensity;
                    notZerocount++;
                }
                if (notZerocount > 0)
                {
                    d0 = tmp_d0 / notZerocount / max_intensity;
                }

                float tmp_dL = 0;
                notZerocount = 0;
                for (int i = count - numberOfPointsToBeChecked; i < count; i++)
                {
                    float intensity = EIC[i];
                    if (intensity <= 0)
                    {
                        continue;
                    }
                    tmp_dL += intensity;
                    notZerocount++;
                }
                if (notZerocount > 0)
                {
                    dL = tmp_dL / notZerocount / max_intensity;
                }
            }

            //if both was small, return at this point.
            if (d0 < 0.75f && dL < 0.75f)
            {
                if (d0 < 0.6f && dL < 0.6f)
                {
                    return 1;
                }
                else if (d0 < 0.7f && dL < 0.7f)
                {
                    return 0.75f;
                }
                return 0.5f;
            }

            // chi1 = count of points greater than h1 (=0.7 * max_inetnsity)
            // chi2 = count of points greater than h2 (=0.75 * max_inetnsity)
            float part1 = max_intensity * 0.7f;
            float part2 = max_intensity * 0.75f;
            int chi1 = 0, chi2 = 0;
            foreach (var tmp_value in EIC) // tmp_value is float type
            {
                var intensity = (float) tmp_value;
                if (intensity > part1)
                {
                    chi1++;
                    if (intensity > part2)
                    {
                        chi2++;
                    }
                }
            }
            // chi2 counts points above 75% of the maximum. When it exceeds 80% of the
            // positive-scan count, the top is treated as flat and the score is 0.
            if (chi2 > 0.8f * length)//if chi2 is too big
            {
                return 0;
            }
            // The allowed share of points above 70% shrinks for wider peaks: 0.8 below 15 positive
            // scans, 0.7 for 15 to 24, and 0.5 from 25. Example: length 20 with chi1 = 15 > 14
            // scores 0.5.
            float part3 = 0.8f;
            if (length >= 25)
            {
                part3 = 0.5f;
            }
            else
            {
                if (length >= 15)
                {
                    part3 = 0.7f;
                }
            }
            if (chi1 > part3 * length)// still much greater over part2 level.
            {
                return 0.5f;
            }
            return 1;
        }
        /// <summary>
        /// A peak spanning 3 scans or fewer counts as spiky. Otherwise the threshold is the apex
        /// height / snRatio × 1.5, using the argument rather than the stored SNRatio. Example: apex
        /// 1000 with snRatio 100 gives 15. The peak is spiky when at most one signal reaches that
        /// threshold.
        /// </summary>
        public bool IsSpiky(float snRatio)
        {
            if(SpanOfScan <=3)
            {
                return true;
            }
            float height = 0;
            foreach(var s in _signals)
            {
                if(height < s.Height)
                {
                    height = s.Height;
                }
            }
            float deep = height / snRatio * 1.5f; 
            int significantHeightCount = 0;
            foreach(var s in _signals)
            {
                if(s.Height >= deep)
                {
                    significantHeightCount ++;
                }
            }
            return significantHeightCount <= 1;
        }
    }
}
