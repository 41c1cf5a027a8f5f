using IsotopePatternCalculator;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A calculated isotope pattern as handed out by MSCalculator: the centroided peaks (m/z and
    /// relative height) of an isotope pattern calculator.
    /// </summary>
    public class IsotopePattern
    {
        private readonly IIsotopePattern m_calculator;

        public IsotopePattern(IIsotopePattern calculator)
        {
            m_calculator = calculator;
        }

        public SpectralPeak[] Peaks
        {
            get
            {
                BasicTypes.PeakList peaks = m_calculator.Peaks;
                SpectralPeak[] result = new SpectralPeak[peaks.SignalCount];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = new SpectralPeak(peaks[i].Location, peaks[i].Height);
                }
                return result;
            }
        }
    }
}
