/*
 * Computes a baseline for a profile spectrum by running BaselineFinder over its data array, with
 * the same shooting-length function in both directions, and returns a clone of the spectrum
 * holding the baseline values.
 */
using BasicTypes;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CommonAlgorithms
{
    public class BaselineFinderMSProfile
    {
        public static readonly float ShootingLength = 200f;

        private IFunction m_shootingLength;

        public BaselineFinderMSProfile(IFunction shootingLength)
        {
            m_shootingLength = shootingLength;
        }

        public MSProfile GetBaseline(MSProfile spectrum)
        {
            BaselineFinder baselineFinder = new BaselineFinder(m_shootingLength, m_shootingLength);
            float[] baseline = baselineFinder.DetermineBaseline(spectrum.DataArray);
            return spectrum.Clone(baseline);
        }
    }
}
