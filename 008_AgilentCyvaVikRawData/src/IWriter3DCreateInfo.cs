namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Interface for writer that writes spectra data
    /// </summary>
    public interface IWriter3DCreateInfo:IWriterCreateInfo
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
        /// Description of the spectra 
        /// </summary>
        string SpectraDescription { get; set; }
        /// <summary>
        /// Scale Factor 
        /// </summary>
        double ScaleFactor { get; set; }
        /// <summary>
        /// Units 
        /// </summary>
        string Units { get; set; }
    }
}
