namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUnitsConverterDelayed.
    /// </summary>
    public interface IUnitsConverterDelayed : IUnitsConverter
    {

        /// <summary>
        /// Get or Set the current delay time.
        /// </summary>
        double CurrentDelayTime { get; set; }

    }
}
