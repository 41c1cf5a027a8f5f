/*
 * Scores how well an observed isotope pattern matches a synthetic one, groups MS2 peaks into
 * isotope clusters, and indexes 2D-located points in a grid for neighbour lookups. IsotopeMatcher
 * scales mass-accuracy polynomial coefficients by a shared factor and hands the resulting function
 * to IsotopePatternMatcher. That engine aligns the two peak lists and multiplies an averaged m/z
 * score, an intensity score and a spacing score. MS2IsotopeGrouper either wraps each peak in its
 * own cluster or maps the isotope characteristics to a character and runs a grouper.
 * Location2DGrid buckets points into fixed-size cells and gathers the points of a block of cells
 * around a query.
 */
using System;
using System.Collections.Generic;

namespace CommonAlgorithms
{
    /// <summary>
    /// Holds only the shared factor that IsotopeMatcher multiplies into each mass-accuracy
    /// coefficient to get spacing coefficients.
    /// </summary>
    public class MassErrorToSpacingErroConvertor
    {
        public MassErrorToSpacingErroConvertor()
        {
        }
        /// <summary>
        /// Static and readonly, so every IsotopeMatcher in the process uses the same scale; for
        /// example, coefficients {0.002, 1e-6} become {0.0014, 7e-7}.
        /// </summary>
        public static readonly float Factor = 0.7f;
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis
{
    using BasicTypes;
    using Mathematics;
    using Mathematics.Interpolation;
    using static Mathematics.Statistics;

    /// <summary>
    /// Wraps IsotopePatternMatcher so callers can pass SpectralPeak lists and a plain coefficient
    /// array; it exposes only the total, intensity and spacing scores.
    /// </summary>
    public class IsotopeMatcher
    {
        public IsotopeMatcher(double[] massAccuracyCoeffients, float relativeIntensityAccuracy)
        {
            // Defaults: single peaks are scored, and the two spacing sub-scores are multiplied
            // rather than averaged.
            Initialize(massAccuracyCoeffients, relativeIntensityAccuracy, true, true);
        }

        public IsotopeMatcher(double[] massAccuracyCoefficients, float relativeIntensityAccuracy,
            bool scoreSinglePeak, bool useProductScoring)
        {
            Initialize(massAccuracyCoefficients, relativeIntensityAccuracy, scoreSinglePeak, useProductScoring);
        }

        private void Initialize(double[] massAccuracyCoefficients, float relativeIntensityAccuracy,
            bool scoreSinglePeak, bool useProductScoring)
        {
            // Each coefficient is scaled by the same factor, so the spacing polynomial keeps the
            // order of the mass-accuracy polynomial.
            int order = massAccuracyCoefficients.Length;
            double[] spacingCoefficients = new double[order];
            for (int i = 0; i < order; i++)
            {
                spacingCoefficients[i] = CommonAlgorithms.MassErrorToSpacingErroConvertor.Factor * massAccuracyCoefficients[i];
            }
            // The engine is built once per matcher and reused by every CalculateMatchingScore
            // call; both constructors go through here, so it is never null afterwards.
            m_engine = new CommonAlgorithms.IsotopePatternMatcher(
                new FunctionPolynomial(spacingCoefficients), relativeIntensityAccuracy,
                scoreSinglePeak, useProductScoring);
        }
        /// <summary>
        /// Uses the older spacing scoring, which looks at the spacings to the second and third
        /// isotope peaks.
        /// </summary>
        public float CalculateMatchingScore(IList<SpectralPeak> synPeaks,
            IList<SpectralPeak> obsPeaks, byte chargeCount, 
            out float intensityScore, out float spacingScore)
        {
            return CalculateMatchingScore(synPeaks, obsPeaks, chargeCount, false, out intensityScore, out spacingScore);
        }

        public float CalculateMatchingScore(IList<SpectralPeak> synPeaks,
            IList<SpectralPeak> obsPeaks, byte chargeCount, bool useNewSpacingScoring,
            out float intensityScore, out float spacingScore)
        {
            // The engine reads observed[0], so obsPeaks must hold at least one peak.
            PeakList synthetic = new PeakList(synPeaks);
            PeakList observed = new PeakList(obsPeaks);
            float averageMzScore;
            // With false, the engine returns averageMzScore * intensityScore * spacingScore, so
            // the m/z term stays in the total.
            bool useMzScore = false;

            // These error outputs are required by the engine's signature but are dropped here.
            float averageMzError, heightError, s1Error, s2Error;
            return m_engine.CalculateMatchingScore(
                synthetic, observed, chargeCount, useMzScore, useNewSpacingScoring, 
                out averageMzScore, out intensityScore, out spacingScore, 
                out averageMzError, out heightError, out s1Error, out s2Error);
        }


        private CommonAlgorithms.IsotopePatternMatcher m_engine;
    }
}




namespace CommonAlgorithms
{
    using Agilent.MassSpectrometry.DataAnalysis;
    using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
    using BasicTypes;
    using Mathematics;
    using Mathematics.Interpolation;
    using static Mathematics.Statistics;
    /// <summary>
    /// Combines three sub-scores, each derived from an m/z accuracy evaluated at the first observed
    /// peak. Single-peak handling and how the two spacing sub-scores are combined are fixed per
    /// instance.
    /// </summary>
    public class IsotopePatternMatcher
    {
        /// <summary>
        /// Same as the four-argument constructor with scoreSinglePeak and useProductScoring both
        /// true.
        /// </summary>
        public IsotopePatternMatcher(IFunction mzAccurayFunction, float relativeIntensityAccuracy)
        {
            m_mzAccurayFunction = mzAccurayFunction;
            m_relativeIntensityAccuracy = relativeIntensityAccuracy;
            m_scoreSinglePeak = true;
            m_useProductScoring = true;
        }

        public IsotopePatternMatcher(IFunction mzAccurayFunction, float relativeIntensityAccuracy,
            bool scoreSinglePeak, bool useProductScoring)
        {
            m_mzAccurayFunction = mzAccurayFunction;
            m_relativeIntensityAccuracy = relativeIntensityAccuracy;
            m_scoreSinglePeak = scoreSinglePeak;
            m_useProductScoring = useProductScoring;
        }

        /// <summary>
        /// Aligns the lists once, then scores intensities from the paired heights, and m/z and
        /// spacing from the paired peaks. The total is the product of the sub-scores, so any zero
        /// sub-score zeroes it. Each error output is NaN when its score was not computed.
        /// </summary>
        public float CalculateMatchingScore(PeakList synthetic, PeakList observed, int chargeCount, bool useMzScore,
            bool useNewSpacingScoring, out float averageMzScore, out float intensityScore, out float spacingScore,
            out float averageMzError, out float heightError, out float s1Error, out float s2Error)
        {
            // The accuracy is evaluated only at the first observed peak's location, and that one
            // value is used for the whole pattern.
            double observedSpan = observed[0].Location;
            float mzAccuracy = (float)m_mzAccurayFunction.Y(observedSpan);

            // Both the paired heights and the paired peaks below come from this one aligner, so
            // they are index-matched to each other.
            PeakListAligner aligner = new PeakListAligner(synthetic, observed, 0.02f, true);
            float[] pairedSynHeights, pairedObsHeights;
            aligner.GetPairedIntensities(out pairedSynHeights, out pairedObsHeights);

            // With single-peak scoring off, a lone observed peak that was paired into several
            // entries is cut to its first pair. ScoreFromIntensity then sees n = 1 and returns 0
            // with a NaN height error.
            if (!m_scoreSinglePeak && observed.Length == 1 && pairedObsHeights.Length > 1)
            {
                float firstSynHeight = pairedSynHeights[0];
                float firstObsHeight = pairedObsHeights[0];
                pairedSynHeights = new float[1];
                pairedObsHeights = new float[1];
                pairedSynHeights[0] = firstSynHeight;
                pairedObsHeights[0] = firstObsHeight;
            }

            intensityScore = ScoreFromIntensity(pairedSynHeights, pairedObsHeights, m_relativeIntensityAccuracy,
                m_scoreSinglePeak, out heightError);

            PeakList pairedSynthetic, pairedObserved;
            bool found = aligner.GetPairedPeaks(out pairedSynthetic, out pairedObserved);
            // Computed whether or not pairing succeeded; it uses the paired lists as the aligner
            // returned them.
            averageMzScore = ScoreFromAveragedMz(mzAccuracy, pairedSynthetic, pairedObserved, out averageMzError);

            // Stays in effect only in the final else branch, where both spacing errors are NaN.
            spacingScore = m_scoreSinglePeak ? 1.0f : 0.0f;

            if (useNewSpacingScoring)
            {
                // The new scoring uses 0.6 times the accuracy as its width and yields a single
                // spacing error, so s2Error is set to NaN.
                spacingScore = ScoreFromSpacingNew(0.6f * mzAccuracy, pairedSynthetic, pairedObserved, m_scoreSinglePeak,
                    out s1Error);           // 14/1/30: There is only one spacing error from the new scoring.
                s2Error = float.NaN;
            }
            else if (found)
            {
                spacingScore = ScoreFromSpacing(mzAccuracy, pairedSynthetic, pairedObserved, chargeCount,
                    m_scoreSinglePeak, m_useProductScoring, out s1Error, out s2Error);
            }
            else
            {
                s1Error = float.NaN;
                s2Error = float.NaN;
            }

            // True drops the averaged m/z term from the product; that term is still computed and
            // returned through averageMzScore.
            if (useMzScore)
            {
                return intensityScore * spacingScore;
            }
            else
            {
                return averageMzScore * intensityScore * spacingScore;
            }
        }

        /// <summary>
        /// Takes the weighted mean of synthetic minus observed location, weighting each pair by the
        /// observed intensity cubed, so the tallest peaks dominate. Example: offsets 0.002 and
        /// 0.004 with intensities 2 and 1 give weights 8 and 1, and a mean of (0.016 + 0.004) / 9 ≈
        /// 0.00222. The mean divided by mzAccuracy goes through exp(-e²) and then into a padded
        /// density with padding 0.
        /// </summary>
        private static float ScoreFromAveragedMz(float mzAccuracy, PeakList synthetic, PeakList observed, out float averageMzError)
        {
            int n = synthetic.Length;
            double SSxx = 0.0;
            double SSxy = 0.0;
            for (int i = 0; i < n; i++)
            {
                double dx = synthetic[i].Location - observed[i].Location;
                double weight = observed[i].Intensity;
                weight = weight * weight * weight;
                SSxy += weight * dx;
                SSxx += weight;
            }
            averageMzError = (float)(SSxy / SSxx);

            double error = averageMzError / mzAccuracy;
            // An error equal to mzAccuracy gives exp(-1) ≈ 0.368; zero error gives 1.
            float density = (float)(Math.Exp(-error * error));
            float score = Probability.GetPaddedProbabilityDensity(density, 0.0f);
            return score;
        }

        /// <summary>
        /// Gives every pair the same relative SD and lets IntensityMatcher compute the probability
        /// score and fill heightError. With one or no pairs and single-peak scoring off, it returns
        /// 0 and NaN without calling it.
        /// </summary>
        private static float ScoreFromIntensity(float[] synthetic, float[] observed, float relativeIntensityAccuracy,
            bool scoreSinglePeak, out float heightError)
        {
            int n = synthetic.Length;
            if (n <= 1 && !scoreSinglePeak)
            {
                heightError = float.NaN;
                return 0.0f;
            }

            float[] ratioSD = new float[n];
            for (int i = 0; i < n; i++)
            {
                ratioSD[i] = relativeIntensityAccuracy;
            }

            IntensityMatcher matcher = new IntensityMatcher(synthetic, observed, ratioSD);
            float score = matcher.CalculateMatchingScore(IntensityMatcher.Method.Probabilty, out heightError);
            return score;
        }

        /// <summary>
        /// Scores the spacing from the first peak to the peaks at isotope offsets 1 and 2, located
        /// by FindIsotopePeak, with widths of 0.7 and 1.05 times massAccuracy respectively. An
        /// isotope that is not found leaves its sub-score at 1 in product mode or 0 in mean mode,
        /// and leaves its error NaN.
        /// </summary>
        private static float ScoreFromSpacing(float massAccuracy, PeakList synthetic, PeakList observed,
            int chargeCount, bool scoreSinglePeak, bool useProductScoring, out float s1Error, out float s2Error)
        {
            s1Error = float.NaN;
            s2Error = float.NaN;

            int n = synthetic.Length;
            // With fewer than two pairs there is no spacing to measure, so the score is 1 or 0
            // depending on scoreSinglePeak and the errors stay NaN.
            if (n < 2)
            {
                if (!scoreSinglePeak)
                {
                    return 0.0f;
                }
                else
                {
                    return 1.0f;
                }
            }
            double first = synthetic[0].Location;
            // Both spacings are measured from these two anchors, the first synthetic location and
            // the first observed peak.
            BasicTypes.Peak first2 = observed[0];

            float s1Score = (useProductScoring ? 1.0f : 0.0f);

            int index21 = FindIsotopePeak(synthetic, chargeCount, 1);
            // FindIsotopePeak returns -1 when nothing is found and never returns 0, because its
            // search starts at 1.
            if (index21 > 0)
            {
                double dx1 = synthetic[index21].Location - first;
                // Indexing observed with a synthetic index relies on the paired lists being
                // aligned entry by entry.
                s1Score = ScoreFromSpacing(0.7f * massAccuracy, dx1, first2, observed[index21], out s1Error);
            }

            float s2Score = (useProductScoring ? 1.0f : 0.0f);
            int index22 = FindIsotopePeak(synthetic, chargeCount, 2);
            
            if (index22 > 0)
            {
                double dx2 = synthetic[index22].Location - first;
                s2Score = ScoreFromSpacing(1.05f * massAccuracy, dx2, first2, observed[index22], out s2Error);
            }

            // Example: s1 0.9 and s2 0.5 give 0.45 as a product and 0.7 as a mean.
            if (useProductScoring)
            {
                return (s1Score * s2Score);
            }
            else
            {
                return (s1Score + s2Score) / 2.0f;
            }
            
        }

        /// <summary>
        /// Uses the most intense synthetic peak as the anchor and subtracts its synthetic–observed
        /// offset from every other pair's offset, so a uniform shift of the whole pattern costs
        /// nothing. The absolute residuals are averaged with observed intensity as the weight, then
        /// scored as in ScoreFromAveragedMz. Example: anchor offset 0.001 and other offsets 0.003
        /// (intensity 3) and 0.000 (intensity 1) give residuals 0.002 and 0.001, and (0.006 +
        /// 0.001) / 4 = 0.00175.
        /// </summary>
        private static float ScoreFromSpacingNew(float massAccuracy, PeakList synthetic, PeakList observed,
            bool scoreSinglePeak, out float spacingError)
        {
            spacingError = float.NaN;

            int n = synthetic.Length;
            if (n < 2)
            {
                if (!scoreSinglePeak)
                {
                    return 0.0f;
                }
                else
                {
                    return 1.0f;
                }
            }

            double maxIntensity = 0.0;
            int maxPos = 0;
            // The strict comparison keeps the first peak on ties; if every intensity is 0 or less,
            // maxPos stays 0.
            for (int i = 0; i < n; i++)
            {
                if (maxIntensity < synthetic[i].Intensity)
                {
                    maxIntensity = synthetic[i].Intensity;
                    maxPos = i;
                }
            }

            double dx = synthetic[maxPos].Location - observed[maxPos].Location;
            double SSxx = 0.0;
            double SSxy = 0.0;
            for (int i = 0; i < n; i++)
            {
                if (i != maxPos)
                {
                    double errorAbs = Math.Abs((synthetic[i].Location - observed[i].Location) - dx);
                    double weight = (observed[i].Intensity);
                    SSxy += weight * errorAbs;
                    SSxx += weight;
                }
            }
            spacingError = (float)(SSxy / SSxx);

            double error = spacingError / massAccuracy;
            float density = (float)(Math.Exp(-error * error));
            float score = Probability.GetPaddedProbabilityDensity(density, 0.0f);
            return score;
        }

        /// <summary>
        /// Returns the index of the first non-null peak whose offset from peaks[0], multiplied by
        /// chargeCount and rounded half up, equals isotopeIndex, or -1 if there is none. Example:
        /// start 500.0, charge 2 and a peak at 501.003 give 0.5 + 2.006 = 2.506, truncated to 2.
        /// The early break assumes ascending locations.
        /// </summary>
        private static int FindIsotopePeak(PeakList peaks, int chargeCount, int isotopeIndex)
        {
            int result = -1;
            double start = peaks[0].Location;
            int n = peaks.Length;
            for (int i = 1; i < n; i++)
            {
                if (peaks[i] != null)
                {
                    int currentIndex = (int)(0.5 + (peaks[i].Location - start) * chargeCount);
                    if (currentIndex > isotopeIndex)
                    {
                        break;
                    }
                    else if (currentIndex == isotopeIndex)
                    {
                        result = i;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Compares the expected synthetic spacing with the observed p2 − p1 distance; sError keeps
        /// the raw difference before it is divided by the SD. This score pads with 0.2, whereas the
        /// m/z scores pad with 0.
        /// </summary>
        private static float ScoreFromSpacing(float normalSpacingSD, double sytheticSpacing, BasicTypes.Peak p1,
            BasicTypes.Peak p2, out float sError)
        {
            
            float ratio = p2.Height / p1.Height;
            // A weak second peak, relative to the first, widens the tolerated spacing error.
            float calibratedSD = CalibratedAccuracy(normalSpacingSD, ratio);

            double dx = sytheticSpacing - (p2.Location - p1.Location);
            sError = (float)dx;
            dx = dx / calibratedSD;
            float density = (float)(Math.Exp(-dx * dx));
            float score = Probability.GetPaddedProbabilityDensity(density, 0.2f);
            return score;
        }

        /// <summary>
        /// Keeps the SD for height ratios above 0.1 or NaN; below that it widens the SD in inverse
        /// proportion, so a ratio of 0.05 doubles it and 0.01 multiplies it by ten.
        /// </summary>
        private static float CalibratedAccuracy(float normalSpacingSD, float heightRatio)
        {
            if (Double.IsNaN(heightRatio) || heightRatio > 0.1f)
            {
                return normalSpacingSD;
            }
            else
            {
                return normalSpacingSD * 0.1f / heightRatio;
            }
        }

        /// <summary>
        /// Maps a location to the accuracy width that all three sub-scores are scaled by.
        /// </summary>
        private IFunction m_mzAccurayFunction;
        private float m_relativeIntensityAccuracy;
        /// <summary>
        /// Both constructors overwrite these initial values.
        /// </summary>
        private bool m_scoreSinglePeak = false;
        private bool m_useProductScoring = true;
    }
    /// <summary>
    /// Buckets ILocation2D points into a 2D array of lists indexed [x cell, y cell], with the cell
    /// size taken from GridSize and the origin at the range minima. A cell stays null until a point
    /// lands in it and is set back to null when it is emptied.
    /// </summary>
    public class Location2DGrid
    {
        /// <summary>
        /// Cell width along X and along Y, in the units of the point locations.
        /// </summary>
        public struct GridSize
        {
            public float X;
            public float Y;
            public GridSize(float x, float y)
            {
                this.X = x;
                this.Y = y;
            }
        }
        Location2DGrid.GridSize _gridSize;
        List<BasicTypes.ILocation2D>[,] _grid;
        double[] _dimensionStarts = new double[2];
        public Location2DGrid(System.Collections.IList data, Mathematics.RangeDouble xRange,
            Mathematics.RangeDouble yRange, Location2DGrid.GridSize gridSize)
        {
            _gridSize = gridSize;

            // +1 for border
            int mzBin = (int)((yRange.Span / _gridSize.Y) + 1);
            // Example: an x span of 10 with a cell width of 3 gives (int)(3.33 + 1) = 4 cells, so
            // a point at the maximum, whose index is 3, still fits.
            int rtBin = (int)((xRange.Span / _gridSize.X) + 1);
            _dimensionStarts[1] = yRange.Min;
            _dimensionStarts[0] = xRange.Min;
            // The first dimension is X (rt) and the second is Y (mz), matching i0 and i1 from
            // CalculateCell.
            _grid = new List<BasicTypes.ILocation2D>[rtBin, mzBin];

            // data may be null, giving an empty grid; each item is cast to ILocation2D by the
            // foreach, so other item types throw.
            if (data != null)
            {
                foreach (BasicTypes.ILocation2D pk in data)
                {
                    this.Add(pk);
                }
            }

        }

        int YBinCount
        {
            get { return _grid.GetLength(1); }
        }

        int XBinCount
        {
            get { return _grid.GetLength(0); }
        }
        System.Collections.IEnumerator GetEnumerator()
        {
            return new GridEnumerator(_grid);
        }

        /// <summary>
        /// Points outside the ranges are clamped into the edge cells rather than rejected, so edge
        /// cells can also hold out-of-range points.
        /// </summary>
        public void Add(BasicTypes.ILocation2D newPeak)
        {

            int _d2Idx0;
            int _d2Idx1;
            CalculateCell(newPeak.XLocation, newPeak.YLocation, out _d2Idx0, out _d2Idx1);


            if (_d2Idx0 < 0)
                _d2Idx0 = 0;

            if (_d2Idx0 >= _grid.GetLength(0))
                _d2Idx0 = _grid.GetLength(0) - 1;

            if (_d2Idx1 < 0)
                _d2Idx1 = 0;

            if (_d2Idx1 >= _grid.GetLength(1))
                _d2Idx1 = _grid.GetLength(1) - 1;

            if (_grid[_d2Idx0, _d2Idx1] == null)
                _grid[_d2Idx0, _d2Idx1] = new List<BasicTypes.ILocation2D>();

            _grid[_d2Idx0, _d2Idx1].Add(newPeak);
        }

        List<BasicTypes.ILocation2D> XNeighbors(int indexStart, int indexEnd)
        {
            return Neighbors(0, _grid.GetLength(0) - 1, indexStart, indexEnd);
        }
        public void Remove(BasicTypes.ILocation2D pk)
        {
            int col = 0, row = 0;
            // As in Add, the cell is clamped here, so a point stored in an edge cell by clamping
            // is looked up at that edge cell.
            CalculateCell(pk.XLocation, pk.YLocation, out row, out col);
            row = Math.Max(0, Math.Min(row, _grid.GetLength(0) - 1));
            col = Math.Max(0, Math.Min(col, _grid.GetLength(1) - 1));
            // A cell that was never filled or has already been emptied means the point is absent,
            // so nothing happens.
            if (_grid[row, col] == null)
                return;
            int c = _grid[row, col].Count;
            _grid[row, col].Remove(pk);
            int c2 = _grid[row, col].Count;
            // Emptied cells go back to null, so the enumerator and AllPeaks skip them.
            if (c2 == 0)
                _grid[row, col] = null;
        }
        /// <summary>
        /// Gathers the 3×3 block of cells around the point's cell. The indices are clamped only in
        /// the four-int overload, so a point lying more than one cell outside the ranges yields an
        /// empty list.
        /// </summary>
        public List<BasicTypes.ILocation2D> Neighbors(BasicTypes.ILocation2D pk)
        {
            int i0 = 0;
            int i1 = 0;
            CalculateCell(pk.XLocation, pk.YLocation, out i0, out i1);

            List<BasicTypes.ILocation2D> neighbors
               = Neighbors(i1 - 1, i1 + 1, i0 - 1, i0 + 1);
            return neighbors;
        }
        /// <summary>
        /// Clamps the block to the grid, then concatenates the filled cells with mz as the outer
        /// loop. The returned points are only candidates, because distances are not checked.
        /// </summary>
        public List<BasicTypes.ILocation2D> Neighbors(
            int mzStart, int mzEnd, int rtStart, int rtEnd)
        {
            if (mzStart < 0)
                mzStart = 0;
            if (rtStart < 0)
                rtStart = 0;
            if (mzEnd > _grid.GetLength(1) - 1)
                mzEnd = _grid.GetLength(1) - 1;
            if (rtEnd > _grid.GetLength(0) - 1)
                rtEnd = _grid.GetLength(0) - 1;
            List<BasicTypes.ILocation2D> neighbors =
                new List<BasicTypes.ILocation2D>();
            for (int mz = mzStart; mz <= mzEnd; mz++)
            {
                for (int rt = rtStart; rt <= rtEnd; rt++)
                {

                    if (_grid[rt, mz] != null)
                    {
                        neighbors.AddRange(_grid[rt, mz]);
                    }
                }
            }
            neighbors.TrimExcess();
            return neighbors;

        }
        /// <summary>
        /// Builds a new list on each access, ordered by x cell and then by y cell.
        /// </summary>
        public System.Collections.IList AllPeaks
        {
            get
            {
                List<BasicTypes.ILocation2D> allPeaks = new List<BasicTypes.ILocation2D>();
                List<BasicTypes.ILocation2D>[,] arrayUsed = _grid;
                int upperBound0 = arrayUsed.GetUpperBound(0);
                int upperBound = arrayUsed.GetUpperBound(1);
                for (int i = arrayUsed.GetLowerBound(0); i <= upperBound0; i++)
                {
                    for (int j = arrayUsed.GetLowerBound(1); j <= upperBound; j++)
                    {
                        List<BasicTypes.ILocation2D> value = arrayUsed[i, j];
                        if (value != null)
                        {
                            if (value.Count > 0)
                            {
                                allPeaks.AddRange(value);
                            }
                        }
                    }
                }
                return allPeaks;
            }
        }
        /// <summary>
        /// Converts each shift into whole cells plus one, so the block always reaches at least one
        /// cell past the shift. Example: maxMzShift 0.05 with a Y cell of 0.02 gives (int)2.5 + 1 =
        /// 3 cells on each side.
        /// </summary>
        public List<BasicTypes.ILocation2D> Neighbors(double mz, double rt, float maxMzShift, float maxRtShift)
        {
            int col;
            int row;
            CalculateCell(rt, mz, out row, out col);

            int mzShift = (int)(maxMzShift / _gridSize.Y) + 1;
            int rtShift = (int)(maxRtShift / _gridSize.X) + 1;
            return Neighbors(col - mzShift, col + mzShift, row - rtShift, row + rtShift);
        }

        /// <summary>
        /// Upper X edge of a cell: with a start of 0 and a width of 0.5, bin 2 ends at 1.5.
        /// </summary>
        float MaxRTOfBin(int binIndex)
        {
            return (float)(_dimensionStarts[0] + _gridSize.X * (1 + binIndex));

        }
        /// <summary>
        /// Visits non-null cells with the second grid index in the outer loop and the first index
        /// in the inner loop, yielding each cell's items in list order. _mzIdx holds the
        /// first-dimension index and _rtIdx the second.
        /// </summary>
        class GridEnumerator : System.Collections.IEnumerator
        {
            int _posInCell;
            int _mzIdx;
            int _rtIdx;
            List<BasicTypes.ILocation2D>[,] _grid;
            public GridEnumerator(List<BasicTypes.ILocation2D>[,] grid)
            {
                _grid = grid;
                this.Reset();
            }
            public object Current
            {
                get { return _grid[_mzIdx, _rtIdx][_posInCell]; }
            }
            /// <summary>
            /// _mzIdx is -1 only before the first MoveNext; after that it stays on a filled cell
            /// until the scan ends.
            /// </summary>
            public bool MoveNext()
            {
                if (_mzIdx < 0)
                {
                    return MoveToNextFilledCell();
                }
                else if (_posInCell < _grid[_mzIdx, _rtIdx].Count - 1)
                {
                    ++_posInCell;
                    return true;
                }
                else
                {
                    return MoveToNextFilledCell();
                }
            }
            public void Reset()
            {
                _posInCell = 0;
                _mzIdx = -1;
                _rtIdx = 0;
            }
            /// <summary>
            /// Resumes just after the current cell in the same column, then scans later columns
            /// from their start; returns false when no filled cell remains.
            /// </summary>
            bool MoveToNextFilledCell()
            {
                int nRet = _grid.GetLength(0);
                int mzBin = _grid.GetLength(1);
                int start = _mzIdx + 1;
                for (int rt = _rtIdx; rt < mzBin; rt++)
                {
                    for (int mz = start; mz < nRet; mz++)
                    {
                        if (_grid[mz, rt] != null)
                        {
                            _posInCell = 0;
                            _mzIdx = mz;
                            _rtIdx = rt;
                            return true;
                        }
                    }
                    start = 0;
                }
                return false;
            }
        }
        /// <summary>
        /// The casts truncate toward zero, so offsets between −1 cell and 0 also map to cell 0, and
        /// larger negative offsets give negative indices that callers clamp.
        /// </summary>
        void CalculateCell(double d0, double d1, out int i0, out int i1)
        {
            i1 = (int)((d1 - _dimensionStarts[1]) / _gridSize.Y);
            i0 = (int)((d0 - _dimensionStarts[0]) / _gridSize.X);
        }
    }
}




namespace Agilent.MassSpectrometry.DataAnalysis
{
    using CommonAlgorithms;

    using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
    using BasicTypes;
    using Mfe;
    /// <summary>
    /// Turns an MS2 spectrum into isotope clusters, choosing the path from the isolation window and
    /// the precursor charge.
    /// </summary>
    public class MS2IsotopeGrouper
    {
        public static IList<IIsotopeCluster> Run(SpectralPeak[] peaks, int precursorZ, double[] massAccuracyCoeffients,
            IsotopeCharacteristics isotopeCharacteristics)
        {
            // The default window is LowestIsotopeOnly, which for charge ±1 makes each peak its own
            // cluster.
            return Run(peaks, precursorZ, massAccuracyCoeffients, isotopeCharacteristics, IsolationWindow.LowestIsotopeOnly);
        }

        public static IList<IIsotopeCluster> Run(SpectralPeak[] peaks, int precursorZ, double[] massAccuracyCoeffients,
            IsotopeCharacteristics isotopeCharacteristics, IsolationWindow isolationWindow)
        {
            // Only the lowest isotope isolated and a charge of ±1 means each peak stands alone;
            // LowestIsotopeOnly with any other charge reaches the switch and throws.
            if (isolationWindow == IsolationWindow.LowestIsotopeOnly && Math.Abs(precursorZ) == 1)
            {
                return TreateEachPeakAsCluster(peaks, precursorZ);
            }

            // When all isotopes are isolated, the requested character is kept; when the window is
            // partial or unknown, it is reduced by ModifyCharacteristics.
            IsotopeCharacter ms2Character;
            switch (isolationWindow)
            {
                case IsolationWindow.AllIsotopes:
                    ms2Character = ConvertCharacteristics(isotopeCharacteristics);
                    break;
                case IsolationWindow.Unknown:
                case IsolationWindow.SomeIsotopes:
                    ms2Character = ModifyCharacteristics(isotopeCharacteristics);
                    break;
                case Agilent.MassSpectrometry.DataAnalysis.IsolationWindow.LowestIsotopeOnly:
                default:
                    throw new Exception();
            }

            return Group(peaks, precursorZ, massAccuracyCoeffients, ms2Character);
        }

        /// <summary>
        /// Values not listed keep the C_Halogen default.
        /// </summary>
        private static IsotopeCharacter ConvertCharacteristics(IsotopeCharacteristics isotopeCharacteristics)
        {
            IsotopeCharacter ms2Character = IsotopeCharacter.C_Halogen;          // default
            switch (isotopeCharacteristics)
            {
                case IsotopeCharacteristics.AllElements:
                    ms2Character = IsotopeCharacter.AllElements;
                    break;
                case IsotopeCharacteristics.Averagine:
                    ms2Character = IsotopeCharacter.Averagine;
                    break;
                case IsotopeCharacteristics.Glycan:
                    ms2Character = IsotopeCharacter.Glycan;
                    break;
                case IsotopeCharacteristics.CommonCompound:
                    ms2Character = IsotopeCharacter.C_Halogen;
                    break;
            }
            return ms2Character;
        }

        /// <summary>
        /// Only AllElements keeps its own character; every other value maps to C_Halogen.
        /// </summary>
        private static IsotopeCharacter ModifyCharacteristics(IsotopeCharacteristics isotopeCharacteristics)
        {
            IsotopeCharacter ms2Character = IsotopeCharacter.C_Halogen;              // default
            switch (isotopeCharacteristics)
            {
                case IsotopeCharacteristics.AllElements:
                    ms2Character = IsotopeCharacter.AllElements;
                    break;
                case IsotopeCharacteristics.CommonCompound:
                case IsotopeCharacteristics.Averagine:
                case IsotopeCharacteristics.Glycan:
                    // Let Averagine and Glycan be C_halogen now.
                    ms2Character = IsotopeCharacter.C_Halogen;
                    break;
            }
            return ms2Character;
        }

        /// <summary>
        /// Passes the same coefficient array as both MZError arguments and drops the sign of the
        /// charge before handing it to IsotopeGrouper1.
        /// </summary>
        private static IList<IIsotopeCluster> Group(SpectralPeak[] peaks, int precursorZ,
            double[] massAccuracyCoeffients, IsotopeCharacter ms2Character)
        {
            PeakList sourcePeaks = new PeakList(peaks);

            ChromMetadata.MZError couner = new ChromMetadata.MZError(massAccuracyCoeffients, massAccuracyCoeffients);

            byte chargeCount = (byte)(precursorZ >= 0 ? precursorZ : -precursorZ);
            IsotopeGrouper1 grouper = new IsotopeGrouper1(couner, ms2Character, chargeCount,-1);
            List<IsotopeCluster> clusterList = grouper.Run(sourcePeaks);

            // Copies the clusters into an array so the caller gets an IList of the interface type.
            int m = clusterList.Count;
            IIsotopeCluster[] result = new IIsotopeCluster[m];
            int index = 0;
            foreach (IIsotopeCluster isotopeCluster in clusterList)
            {
                result[index++] = isotopeCluster;
            }
            return result;
        }

        /// <summary>
        /// Each peak becomes a one-peak cluster with its centroid m/z used as both coordinates and
        /// its height as intensity. Run calls this only with a charge of ±1, so the label is 1
        /// there.
        /// </summary>
        private static IList<IIsotopeCluster> TreateEachPeakAsCluster(IList<SpectralPeak> spectrum, int precursorZ)
        {
            int m = spectrum.Count;
            IIsotopeCluster[] result = new IIsotopeCluster[m];
            uint label = 0;
            if (Math.Abs(precursorZ) == 1)
            {
                label = 1;
            }
            for (int i = 0; i < m; i++)
            {
                var sp = spectrum[i];
                var po = new BasicTypes.Peak2D(sp.CentroidMZ, sp.CentroidMZ, sp.Height, 0);
                var cl = new BasicTypes.IsotopeCluster(po, label, IsotopeCharacter.AllElements);
                result[i] = cl;
            }
            return result;
        }
    }
}
