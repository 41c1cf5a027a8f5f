namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Summary description for IUIDARDisplay.
    /// </summary>
    public interface IUIDARDisplay
    {
        /// <summary>
        ///  Public event for when values change on the 'useInDARCal' walkup.
        /// </summary>
        event UIUseInDARCalChangedEventHandler UseInDARCalFlagChangedEvent;
    }
}
