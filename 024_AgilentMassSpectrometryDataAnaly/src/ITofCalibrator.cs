namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Manages time-of-flight to mass conversion calibration.
    /// </summary>
    public interface ITofCalibrator
    {
        /// <summary>
        /// Apply the time-of-flight to mass calibration.
        /// </summary>
        /// <param name="times">Array of times.</param>
        /// <param name="masses">Array of masses.</param>
        void Calibrate(double[] times, double[] masses);

        /// <summary>
        /// Apply the time-of-flight to mass calibration.
        /// </summary>
        /// <param name="times">Array of times.</param>
        /// <param name="masses">Array of masses.</param>
        void Recalibrate(double[] times, double[] masses);
    }
}
