using System;
using System.Collections.Generic;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Provides mechanism to dermine isotope matching score of two patterns.
    /// </summary>
    public class IsotopeMatcher
    {
        /// <summary>
        /// Created in Initialize by either constructor, so every public scoring call has an engine.
        /// </summary>
        private CommonAlgorithms.IsotopePatternMatcher m_engine;

        /// <summary>
        /// Creates a matcher that scores single peaks, uses product scoring and an abundance power of 3.
        /// </summary>
        /// <param name="massAccuracyCoeffients"></param>
        /// <param name="relativeIntensityAccuracy">as a fraction(0.05 = 5%)</param>
        public IsotopeMatcher(Double[] massAccuracyCoeffients, float relativeIntensityAccuracy)
        {
            Initialize(massAccuracyCoeffients, relativeIntensityAccuracy, true, true, 3);
        }

        /// <summary>
        /// Same as the simpler constructor, but scoring mode, product scoring and the abundance
        /// power are chosen by the caller.
        /// </summary>
        public IsotopeMatcher(Double[] massAccuracyCoefficients, float relativeIntensityAccuracy, bool scoreSinglePeak, bool useProductScoring, int avgMzAbundPower)
        {
            Initialize(massAccuracyCoefficients, relativeIntensityAccuracy, scoreSinglePeak, useProductScoring, avgMzAbundPower);
        }

        private void Initialize(Double[] massAccuracyCoefficients, float relativeIntensityAccuracy, bool scoreSinglePeak, bool useProductScoring, int avgMzAbundPower)
        {
            // The array must be non-null; its length sets the degree of the spacing-tolerance
            // polynomial.
            int nCoef = massAccuracyCoefficients.Length;

            Double[] spacingAccuracyCoefficients = new Double[nCoef];
            for (int i = 0; i < nCoef; i++)
            {
                // Each mass-accuracy coefficient is multiplied by one shared factor, so the
                // spacing tolerance is the mass tolerance polynomial scaled uniformly.
                spacingAccuracyCoefficients[i] = CommonAlgorithms.MassErrorToSpacingErroConvertor.Factor * massAccuracyCoefficients[i];
            }
            m_engine = new CommonAlgorithms.IsotopePatternMatcher(new FunctionPolynomial(spacingAccuracyCoefficients), relativeIntensityAccuracy, scoreSinglePeak, useProductScoring, avgMzAbundPower);
        }

        /// <summary>
        /// Calculates the isotope pattern matching score of two patterns.  The calculation involves
        /// consideration of the mass spacing patterns, and their intensities.
        /// </summary>
        /// <param name="synPeaks"></param>
        /// <param name="obsPeaks"></param>
        /// <param name="chargeCount"></param>
        /// <param name="intensityScore"></param>
        /// <param name="spacingScore"></param>
        /// <returns></returns>
        public float CalculateMatchingScore(IList<SpectralPeak> synPeaks, IList<SpectralPeak> obsPeaks, byte chargeCount, out float intensityScore, out float spacingScore)
        {
            return CalculateMatchingScore(synPeaks, obsPeaks, chargeCount, false, out intensityScore, out spacingScore);
        }

        /// <summary>
        /// Calculates the isotope pattern matching score of two patterns.  The calculation involves
        /// consideration of the mass spacing patterns, and their intensities.
        /// </summary>
        /// <param name="synPeaks"></param>
        /// <param name="obsPeaks"></param>
        /// <param name="chargeCount"></param>
        /// <param name="useNewSpacingScoring"></param>
        /// <param name="intensityScore"></param>
        /// <param name="spacingScore"></param>
        /// <returns></returns>
        public float CalculateMatchingScore(IList<SpectralPeak> synPeaks, IList<SpectralPeak> obsPeaks, byte chargeCount, bool useNewSpacingScoring, out float intensityScore, out float spacingScore)
        {
            // The peak lists are wrapped in the engine's PeakList type on every call.
            BasicTypes.PeakList synList = new BasicTypes.PeakList(synPeaks);
            BasicTypes.PeakList obsList = new BasicTypes.PeakList(obsPeaks);

            float matchingScore;
            // With this flag off, a poor match still returns a computed score rather than being
            // forced to zero.
            bool returnZeroScoreIfInadequateMatch = false;
            // Only the combined, intensity and spacing scores reach the caller; the remaining
            // engine outputs are discarded.
            return m_engine.CalculateMatchingScore(synList, obsList, chargeCount, returnZeroScoreIfInadequateMatch, useNewSpacingScoring, 
                        out matchingScore, out intensityScore, out spacingScore,
                        out _, out _, out _, out _);
        }
    }

}
