namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// This interface defines the methods that return calibration information.
    /// </summary>
    public interface ITofTimeMassConverter
    {
        /// <summary>
        /// The parameter names are swapped: this takes a time and returns a mass.
        /// </summary>
        double TimeToMass(double mass);
        /// <summary>
        /// The parameter names are swapped: this takes a mass and returns a time.
        /// </summary>
        double MassToTime(double time);
        // Vectorized methods
        double[] TimesToMasses(double[] times);
        /// <summary>
        /// Array forms of the conversions above, one output element per input element.
        /// </summary>
        double[] MassesToTimes(double[] masses);
    }

}
