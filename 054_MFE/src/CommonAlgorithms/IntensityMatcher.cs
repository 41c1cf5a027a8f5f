using System;

namespace CommonAlgorithms
{
    // This class calculates the score of similarity between the intensities of an observed peak 
    // and the intensities of the correspondinsg synthetic peak.
    // The class constructor takes 3 parameters:
    //			- Intensities of a synthetic molecular feature
    //			- Intensities of a observed molecular feature
    //			- Intensity error of each bin

    // The score is calculated by CalculateMatchingScore method.
    public class IntensityMatcher
    {
        private float[] m_intensitiesSynthetics;
        private float[] m_intensitiesObserved;
        private float[] m_uncertainties;

        public IntensityMatcher(float[] intensitiesSynthetics, float[] intensitiesObserved, float[] uncertainties)
        {
            int len = intensitiesSynthetics.Length;
            // At least two bins are needed because the probability score ignores bin 0.
            if (len <= 1)
            {
                throw new Exception();
            }
            if (intensitiesObserved.Length != len || uncertainties.Length != len)
            {
                throw new Exception();
            }
            // Uncertainty of bin 0 is not checked since it is never divided by.
            for (int i = 1; i < len; i++)
            {
                if (uncertainties[i] <= 0)
                {
                    throw new Exception();
                }
            }

            m_intensitiesSynthetics = intensitiesSynthetics;
            m_intensitiesObserved = intensitiesObserved;
            m_uncertainties = uncertainties;
        }

        public float CalculateMatchingScore(Method method, out float heightError)
        {
            // heightError stays NaN unless the probability method is used.
            heightError = float.NaN;
            float score = 0f;
            switch (method)
            {
                case Method.Probabilty:
                    score = ScoreProbabilty(out heightError);
                    break;
                case Method.ModifiedCC:
                    score = ScoreModifiedCC();
                    break;
            }

            return score;
        }

        private float ScoreModifiedCC()
        {
            int len = m_intensitiesSynthetics.Length;
            if (m_intensitiesObserved.Length != len)
            {
                throw new Exception();
            }

            double nomalizeThSq = 0d;
            double nomalizeObSq = 0d;
            double predictionBoth = 0d;
            double powerSynth, powerObs;
            // Raising to 0.3 boosts weak bins so the tallest peak does not decide the cosine
            // alone.
            const float power = 0.3f;
            for (int i = 0; i < len; i++)
            {
                powerSynth = Math.Pow(m_intensitiesSynthetics[i], power);
                powerObs = Math.Pow(m_intensitiesObserved[i], power);
                nomalizeThSq += powerSynth * powerSynth;
                nomalizeObSq += powerObs * powerObs;
                predictionBoth += powerSynth * powerObs;
            }

            // When either vector is all zero, the cosine is taken as 1.
            double cosTheta = 1;
            if (nomalizeThSq * nomalizeObSq != 0d)
            {
                cosTheta = predictionBoth / Math.Sqrt(nomalizeThSq * nomalizeObSq);
            }

            // Quadratic in cosTheta: 1 at cosTheta 1, 0 at about 0.914, and negative between.
            return (float)(11.57894736842104 * cosTheta * cosTheta - 10.578947368421042 * cosTheta);
        }

        private float ScoreProbabilty(out float heightError)
        {
            // normalize the intensities first
            int len = m_intensitiesSynthetics.Length;
            // Totals include bin 0, so the fractions compared below are shares of the whole
            // envelope.
            float predictedTotalIntensity = 0f;	// total intensity for all ion counts in the set
            float observedTotalIntensity = 0f;
            for (int i = 0; i < len; i++)
            {
                predictedTotalIntensity += m_intensitiesSynthetics[i];
                observedTotalIntensity += m_intensitiesObserved[i];
            }

            double chiSquare = 0d;
            double varianceSum = 0d;
            for (int i = 1; i < len; i++) // start from the isotopic ion counts of M+1; ignore the first one (the isotopic MS count of M+0) 
            {
                double currentObserved = m_intensitiesObserved[i] / observedTotalIntensity;
                double currentPredicted = m_intensitiesSynthetics[i] / predictedTotalIntensity;
                double devi = (currentPredicted - currentObserved) / m_uncertainties[i];
                varianceSum += (currentPredicted - currentObserved) * (currentPredicted - currentObserved);
                chiSquare += devi * devi;
            }

            // exp(-chi^2): a single bin off by one uncertainty gives about 0.37.
            float score = (float)(Math.Exp(-chiSquare));
            // heightError is the root sum of squared fraction differences, not weighted by
            // uncertainty.
            heightError = (float)Math.Sqrt(varianceSum);
            return Probability.GetPaddedProbabilityDensity(score, 0f);
        }

        public enum Method
        {
            ModifiedCC,
            Probabilty,
        }
    }
}
