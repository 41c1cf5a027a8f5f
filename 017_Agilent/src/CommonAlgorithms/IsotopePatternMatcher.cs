/*
 * Scores how well an observed isotope pattern matches a synthetic one by three measures: the
 * intensity-weighted mean m/z error, relative peak heights and isotope spacing. PeakListAligner
 * first pairs the two peak lists. IntensityMatcher rates the heights. Each m/z and spacing error
 * is divided by a tolerance, passed through exp(-x²) and lifted by GetPaddedProbabilityDensity.
 * The returned score is the product of the chosen measures, and each raw error is also handed back
 * through out parameters.
 */
using System;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CommonAlgorithms {
    public class IsotopePatternMatcher {
        private IFunction m_mzAccurayFunction;
        private float m_relativeIntensityAccuracy;
        private bool m_scoreSinglePeak;
        private bool m_useProductScoring;
        private int m_avgMzAbundPower;

        public IsotopePatternMatcher(IFunction mzAccurayFunction, float relativeIntensityAccuracy) {
            m_mzAccurayFunction = mzAccurayFunction;
            m_relativeIntensityAccuracy = relativeIntensityAccuracy;
            m_scoreSinglePeak = true;
            m_useProductScoring = true;
            m_avgMzAbundPower = 3;
        }

        /// <summary>
        /// avgMzAbundPower is clamped to 0..3. At 0 the m/z error becomes an unweighted mean, and
        /// at 3 each peak is weighted by its intensity cubed.
        /// </summary>
        public IsotopePatternMatcher(IFunction mzAccurayFunction, float relativeIntensityAccuracy, bool scoreSinglePeak,
                bool useProductScoring, int avgMzAbundPower) {
            m_mzAccurayFunction = mzAccurayFunction;
            m_relativeIntensityAccuracy = relativeIntensityAccuracy;
            m_scoreSinglePeak = scoreSinglePeak;
            m_useProductScoring = useProductScoring;
            m_avgMzAbundPower = avgMzAbundPower;
            if (m_avgMzAbundPower < 0) {
                m_avgMzAbundPower = 0;
            } else if (m_avgMzAbundPower > 3) {
                m_avgMzAbundPower = 3;
            }
        }

        public float CalculateMatchingScore(BasicTypes.PeakList synthetic, BasicTypes.PeakList observed, int chargeCount,
                bool useMzScore, bool useNewSpacingScoring, out float averageMzScore, out float intensityScore,
                out float spacingScore, out float averageMzError, out float heightError, out float s1Error, out float s2Error) {
            // The m/z tolerance is evaluated at whatever peak is first in observed before the
            // aligner sorts it, so observed must not be empty.
            double mz = observed[0].Location;
            float massAccuracy = (float)m_mzAccurayFunction.Y(mz);
            // Pair up peaks
            PeakListAligner aligner = new PeakListAligner(synthetic, observed, 0.02f, true);
            float[] intensitiesA;
            float[] intensitiesB;
            aligner.GetPairedIntensities(out intensitiesA, out intensitiesB);
            // When only one peak was observed but several pairs exist, just the pair with the
            // largest synthetic height is kept. ScoreFromIntensity then scores it 0 because single
            // peaks are not accepted.
            if (!m_scoreSinglePeak) {
                if (observed.Length == 1 && intensitiesB.Length>1) {
                    // discard all but top intensity
                    float intenA = intensitiesA[0];
                    float intenB = intensitiesB[0];
                    intensitiesA = new float[] { intenA };
                    intensitiesB = new float[] { intenB };
                }
            }
            intensityScore = ScoreFromIntensity(intensitiesA, intensitiesB, m_relativeIntensityAccuracy,
                m_scoreSinglePeak, out heightError);
            BasicTypes.PeakList peaksA;
            BasicTypes.PeakList peaksB;
            bool foundMonoMatch = aligner.GetPairedPeaks(out peaksA, out peaksB);
            averageMzScore = ScoreFromAveragedMz(massAccuracy, peaksA, peaksB, m_avgMzAbundPower, out averageMzError);
            // This default stands only when the old spacing method is chosen and the first
            // synthetic peak found no partner.
            spacingScore = m_scoreSinglePeak ? 1f : 0f;
            if (useNewSpacingScoring) {
                spacingScore = ScoreFromSpacingNew(0.6f * massAccuracy, peaksA, peaksB, m_scoreSinglePeak, out s1Error);
                s2Error = float.NaN;
            } else if (foundMonoMatch) {
                spacingScore = ScoreFromSpacing(massAccuracy, peaksA, peaksB, chargeCount, m_scoreSinglePeak,
                    m_useProductScoring, out s1Error, out s2Error);
            } else {
                s1Error = float.NaN;
                s2Error = float.NaN;
            }
            // With useMzScore set, the m/z score is left out of the product; it is still computed
            // and returned through averageMzScore.
            if (useMzScore) {
                return intensityScore * spacingScore;
            } else {
                return averageMzScore * intensityScore * spacingScore;
            }
        }

        /// <summary>
        /// Errors are signed, so shifts in opposite directions cancel. For example, errors 0.001
        /// and 0.003 at intensities 1 and 0.5 with power 3 get weights 1 and 0.125, giving (0.001 +
        /// 0.000375) / 1.125 ≈ 0.00122. When all weights are zero the result is NaN.
        /// </summary>
        private static float ScoreFromAveragedMz(float mzAccuracy, BasicTypes.PeakList synthetic, BasicTypes.PeakList observed,
                int abundPower, out float averageMzError) {
            int count = synthetic.Length;
            double totalWeight = 0, weightedError = 0;
            for (int i = 0; i < count; ++i) {
                double mzErr = synthetic[i].Location - observed[i].Location;
                double weight = observed[i].Intensity;
                double weightPower = 1;
                for (int k = 1; k <= abundPower; ++k) {
                    weightPower *= weight;
                }
                weightedError += weightPower * mzErr;
                totalWeight += weightPower;
            }
            averageMzError = (float)(weightedError / totalWeight);
            double stdScore = averageMzError / mzAccuracy;
            // A floor of 0 leaves the Gaussian value unchanged, so an error equal to the tolerance
            // scores e^-1 ≈ 0.37.
            return Probability.GetPaddedProbabilityDensity((float)Math.Exp(-stdScore * stdScore), 0f);
        }

        private static float ScoreDotProduct(float[] synthetic, float[] observed, out float heightError) {
            float[] relAccs = Enumerable.Repeat<float>(float.NaN, synthetic.Length).ToArray<float>();
            IntensityMatcher matcher = new IntensityMatcher(synthetic, observed, relAccs);
            return matcher.CalculateMatchingScore(IntensityMatcher.Method.DotProduct, out heightError);
        }

        /// <summary>
        /// With zero or one pair no height ratio exists, so the result depends only on whether
        /// single peaks are accepted.
        /// </summary>
        private static float ScoreFromIntensity(float[] synthetic, float[] observed, float relativeIntensityAccuracy,
                bool scoreSinglePeak, out float heightError) {
            int peakCount = synthetic.Length;
            if (peakCount <= 1) {
                if (scoreSinglePeak) {
                    heightError = 0f;
                    return 1f;
                } else {
                    heightError = float.NaN;
                    return 0f;
                }
            }
            float[] relAccs = new float[peakCount];
            for (int i = 0; i < peakCount; ++i) {
                relAccs[i] = relativeIntensityAccuracy;
            }
            IntensityMatcher matcher = new IntensityMatcher(synthetic, observed, relAccs);
            return matcher.CalculateMatchingScore(IntensityMatcher.Method.Probabilty, out heightError);
        }

        /// <summary>
        /// observed is indexed at the same positions as synthetic, taking index i of both as one
        /// pair. The caller runs this only when the first synthetic peak was paired.
        /// </summary>
        private static float ScoreFromSpacing(float massAccuracy, BasicTypes.PeakList synthetic, BasicTypes.PeakList observed,
                int chargeCount, bool scoreSinglePeak, bool useProductScoring, out float s1Error, out float s2Error) {
            s1Error = float.NaN;
            s2Error = float.NaN;
            if (synthetic.Length < 2) {
                if (scoreSinglePeak) {
                    return 1.0f;
                } else {
                    return 0.0f;
                }
            }
            double monoLocation = synthetic[0].Location;
            BasicTypes.Peak monoPeak = observed[0];
            float s1Score = useProductScoring ? 1.0f : 0.0f;
            // The spacing from the first peak to the +1 and +2 isotopes is compared. A missing
            // isotope scores neutrally: 1 in a product, or 0 in the average.
            int peakIndex = FindIsotopePeak(synthetic, chargeCount, 1);
            if (peakIndex > 0) {
                double sy1Spacing = synthetic[peakIndex].Location - monoLocation;
                // Wider spacing checks get wider tolerances: 0.7 times the m/z tolerance for +1
                // and 1.05 times for +2.
                s1Score = ScoreFromSpacing(0.7f * massAccuracy, sy1Spacing, monoPeak, observed[peakIndex], out s1Error);
            }
            float s2Score = useProductScoring ? 1.0f : 0.0f;
            int peakIndex2 = FindIsotopePeak(synthetic, chargeCount, 2);
            if (peakIndex2 > 0) {
                double sy2Spacing = synthetic[peakIndex2].Location - monoLocation;
                s2Score = ScoreFromSpacing(1.05f * massAccuracy, sy2Spacing, monoPeak, observed[peakIndex2], out s2Error);
            }
            if (useProductScoring) {
                return s1Score * s2Score;
            } else {
                return (s1Score + s2Score) / 2.0f;
            }
        }

        /// <summary>
        /// This variant measures every peak against the most intense synthetic peak instead of the
        /// first one. That removes the shared shift, so only relative spacing errors remain.
        /// </summary>
        private static float ScoreFromSpacingNew(float massAccuracy, BasicTypes.PeakList synthetic, BasicTypes.PeakList observed,
            bool scoreSinglePeak, out float spacingError) {
            spacingError = float.NaN;
            int peakCount = synthetic.Length;
            if (peakCount < 2) {
                if (scoreSinglePeak) {
                    return 1.0f;
                } else {
                    return 0.0f;
                }
            }

            double maxInten = 0;
            int maxIndex = 0;
            for (int i = 0; i < peakCount; ++i) {
                if (maxInten < synthetic[i].Intensity) {
                    maxInten = synthetic[i].Intensity;
                    maxIndex = i;
                }
            }
            // The reference pair's own m/z error is subtracted from every other pair. For example,
            // if the reference is off by 0.002 and another pair is off by 0.003, only 0.001
            // counts. With no weight left among the other peaks the error is NaN.
            double baseError = synthetic[maxIndex].Location - observed[maxIndex].Location;
            double weightedErrorSum = 0;
            double weightSum = 0;
            for (int i = 0; i < peakCount; ++i) {
                if (i != maxIndex) {
                    double error = Math.Abs(synthetic[i].Location - observed[i].Location - baseError);
                    double weight = observed[i].Intensity;
                    weightedErrorSum += weight * error;
                    weightSum += weight;
                }
            }
            spacingError = (float)(weightedErrorSum / weightSum);
            double score = spacingError / massAccuracy;
            return Probability.GetPaddedProbabilityDensity((float)Math.Exp(-score * score), 0f);
        }

        /// <summary>
        /// Rounds (m/z − first m/z) × charge to the nearest integer to get an isotope number. For
        /// example, with z = 2 a peak 0.5017 above the first gives 1.5034 after adding 0.5, which
        /// truncates to 1. The list must be sorted by m/z, and the method returns -1 when no peak
        /// has that number.
        /// </summary>
        private static int FindIsotopePeak(BasicTypes.PeakList peaks, int chargeCount, int isotopeIndex) {
            int foundIndex = -1;
            int length = peaks.Length;
            double mz0 = peaks[0].Location;
            for (int i = 1; i < length; ++i) {
                BasicTypes.Peak peak = peaks[i];
                if (peak != null) {
                    int peakIndex = (int)(0.5 + (peak.Location - mz0) * chargeCount);
                    if (peakIndex > isotopeIndex) {
                        break;
                    } else if (peakIndex == isotopeIndex) {
                        foundIndex = i;
                        break;
                    }
                }
            }
            return foundIndex;
        }

        /// <summary>
        /// The floor of 0.2 means a spacing mismatch alone can lower the score to at most 0.2,
        /// never to zero.
        /// </summary>
        private static float ScoreFromSpacing(float normalSpacingSD, double sytheticSpacing, BasicTypes.Peak p1,
                BasicTypes.Peak p2, out float sError) {
            float heightRatio = p2.Height / p1.Height;
            float spacingSD = CalibratedAccuracy(normalSpacingSD, heightRatio);
            double delta = sytheticSpacing - (p2.Location - p1.Location);
            sError = (float)delta;
            double score = delta / spacingSD;
            return Probability.GetPaddedProbabilityDensity((float)Math.Exp(-score * score), 0.2f);
        }

        /// <summary>
        /// Weak second peaks get a looser tolerance. A height ratio of 0.05 doubles it (0.1 /
        /// 0.05), while ratios above 0.1 or NaN keep it unchanged.
        /// </summary>
        private static float CalibratedAccuracy(float normalSpacingSD, float heightRatio) {
            if (double.IsNaN(heightRatio) || heightRatio > 0.1f) {
                return normalSpacingSD;
            } else {
                return normalSpacingSD * 0.1f / heightRatio;
            }
        }
    }
}
