namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// This interface defines the methods that return calibration information.
    /// </summary>
    public interface ITofCalibration
    {
        /// <summary>
        /// Computes the mass (Da) for the specified time.
        /// </summary>
        /// <param name="calibration">The calibration.</param>
        /// <param name="time">The time (seconds) to convert.</param>
        double TimeToMass(IPSetTofCalibration calibration, double time);

        /// <summary>
        /// Computes the time (seconds) for the specified mass.
        /// </summary>
        /// <param name="calibration">The calibration.</param>
        /// <param name="mass">The mass (Da) to convert.</param>
        double MassToTime(IPSetTofCalibration calibration, double mass);
        // Vectorized methods
        double[] TimeToMass(IPSetTofCalibration calibration, double[] times);
        /// <summary>
        /// Vector forms of the two conversions above, taking and returning arrays of times in
        /// seconds and masses in Da.
        /// </summary>
        double[] MassToTime(IPSetTofCalibration calibration, double[] masses);
    }
}
