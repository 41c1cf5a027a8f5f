namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Interface for writing Signal, Trace and NonEquidistant 2D Signal data 
    /// </summary>
    public interface IWriter2DCreateInfo:IWriterCreateInfo
    {
        /// <summary>
        /// Name of the device 
        /// </summary>
        string DeviceName { get; set; }
        /// <summary>
        /// Number of the device
        /// </summary>
        string DeviceNumber { get; set; }
        /// <summary>
        /// Name of the channel 
        /// </summary>
        string ChannelName { get; set; }
        /// <summary>
        /// Sample frequency 
        /// </summary>
        double SampleFrequency { get; set; }
        /// <summary>
        /// Signal Units 
        /// </summary>
        string SignalUnits { get; set; }
        /// <summary>
        /// Signal Description 
        /// </summary>
        string SignalDescription { get; set; }
        /// <summary>
        /// Slope of the signal  
        /// </summary>
        double Slope { get; set; }
        /// <summary>
        /// Integrable flag 
        /// </summary>
        bool IsIntegrable { get; set; }
    }
}
