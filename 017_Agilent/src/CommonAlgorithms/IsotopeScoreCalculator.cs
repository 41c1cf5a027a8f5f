/*
 * Builds a synthetic isotope pattern for a formula adjusted by an ion species and scores observed
 * peaks against it with IsotopePatternMatcher. The combined score is then scaled down when the
 * observed peaks are dominated by a single peak.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using CommonAlgorithms;

namespace CommonAlgorithms {
    public class IsotopeScoreCalculator {
        /// <summary>
        /// Set up once in the static constructor with fine isotope structure turned off, and shared
        /// by every CalculateSyntheticPeaks call.
        /// </summary>
        private static IsotopePatternCalculator.IsotopePatternCalculatorParameters m_instrumentInfo;

        static IsotopeScoreCalculator() {
            m_instrumentInfo = new IsotopePatternCalculator.IsotopePatternCalculatorParameters();
            m_instrumentInfo.ResolveFineStructure = false;
        }

        public static float GetScore(string formula, IList<SpectralPeak> peaks, int numberOfTheoreticalPeakToCalculate,
                bool mzScoreOnly, IModificationSpecies ionSpecies, double[] massAccuracyCoeffients,
                float relativeIntensityAccuracy, out float mzScore, out float intensityScore, out float spacingScore) {
            FunctionPolynomial massAccFunc = new FunctionPolynomial(massAccuracyCoeffients);
            int avgMzAbundPower = 3;
            IsotopePatternMatcher scoreCalculator = new IsotopePatternMatcher(massAccFunc, relativeIntensityAccuracy,
                true, true, avgMzAbundPower);
            int z = ModificationUtils.GetNetZ(ionSpecies);
            BasicTypes.PeakList observedPeaksToUse = new BasicTypes.PeakList(peaks);
            int peaksToCalculate = numberOfTheoreticalPeakToCalculate;
            // Asking for one peak still computes two so the matcher has a pattern to align. The
            // intensity and spacing results are then overridden to 1 below.
            if (peaksToCalculate == 1) {
                peaksToCalculate = 2;
            }
            IsotopePatternCalculator.IIsotopePattern peaksObject;
            BasicTypes.PeakList syntheticPeaksToUse = CalculateSyntheticPeaks(formula, (short)z, ionSpecies, peaksToCalculate,
                out peaksObject);
            float averageMzError, heightError, s1Error, s2Error;
            // useMzScore is false and new spacing scoring is on; the returned product is unused
            // because GetScore rebuilds it from the out scores.
            scoreCalculator.CalculateMatchingScore(syntheticPeaksToUse, observedPeaksToUse, Math.Abs(z), false, true,
                out mzScore, out intensityScore, out spacingScore, out averageMzError, out heightError, out s1Error, out s2Error);
            if (mzScoreOnly) {
                return mzScore;
            }
            if (numberOfTheoreticalPeakToCalculate == 1) {
                intensityScore = 1.0f;
                spacingScore = 1.0f;
                heightError = 0.0f;
                s1Error = 0.0f;
                s2Error = 0.0f;
            }
            float score = mzScore * intensityScore * spacingScore;
            // Sum over maximum height estimates how many peaks carry weight, raised to 2 whenever
            // there is more than one peak. For example, heights 100, 50 and 20 give 1.7, which
            // rises to 2 and scales the score by 1 − 0.3² = 0.91. A single peak gives 1 − 0.3 =
            // 0.7.
            float maxRelIntensity = 0.0f;
            float sumRelIntensity = 0.0f;
            foreach (SpectralPeak peak in peaks) {
                float relInten = peak.Height;
                maxRelIntensity = Math.Max(relInten, maxRelIntensity);
                sumRelIntensity += relInten;
            }
            float maxIntenScores = sumRelIntensity / maxRelIntensity;
            if (peaks.Count > 1 && maxIntenScores < 2.0f) {
                maxIntenScores = 2.0f;
            }
            return score * (1.0f - (float)Math.Pow(0.3f, maxIntenScores));
        }

        /// <summary>
        /// Calculate a peaks list with given isotope distribution for the specified formula.
        /// </summary>
        /// <param name="formula">molecule formula</param>
        /// <returns>a peak list with given isotope distribution</returns>
        public static BasicTypes.PeakList CalculateSyntheticPeaks(string formula, short z, IModificationSpecies ionSpecies,
                int maxPeakCountToUse, out IsotopePatternCalculator.IIsotopePattern isotopeDistribution) {
            Molecule mole = Molecule.Parse(formula);
            if (ionSpecies != null) {
                mole = ModificationUtils.GetModifiedMolecule(mole, ionSpecies);
            }
            isotopeDistribution = new IsotopePatternCalculator.IsotopePatternCalculatorAlgebra(mole, z, m_instrumentInfo);
            BasicTypes.PeakList syntheticPeaksToUse = new BasicTypes.PeakList();
            // maxPeakCountToUse = 1 => calculate [M]
            if (maxPeakCountToUse > isotopeDistribution.Peaks.Length) {
                maxPeakCountToUse = isotopeDistribution.Peaks.Length;
            }
            for (int i = 0; i < maxPeakCountToUse; ++i) {
                syntheticPeaksToUse.Add(isotopeDistribution.Peaks[i]);
            }
            return syntheticPeaksToUse;
        }
    }
}
