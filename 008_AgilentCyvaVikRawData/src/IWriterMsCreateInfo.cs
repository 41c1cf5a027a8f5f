using System.Diagnostics.CodeAnalysis;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Interace for writing MS Data
    /// </summary>
    public interface IWriterMsCreateInfo : IWriterCreateInfo
    {
        /// <summary>
        /// Mass Spec Scan Bin Stream 
        /// </summary>
        Stream MsScanBinStream { get; set; }
        /// <summary>
        /// Mass Spec Peak Bin Stream
        /// </summary>
        Stream MsPeakBinStream { get; set; }
        /// <summary>
        /// Mass Spec Profile Bin Stream
        /// </summary>
        Stream MsProfileBinStream { get; set; }
        /// <summary>
        /// Mass Spec Mass Cal Bin Stream
        /// </summary>
        Stream MsMassCalBinStream { get; set; }
        /// <summary>
        /// MS Initialization Info if available 
        /// </summary>
        string MsInitializationInfo { get; set; }
        /// <summary>
        /// MS Contents object if already created (assume that caller may have folded in IRM Definitions into this object)
        /// </summary>
        Contents Contents { get; set; }
        /// <summary>
        /// MS Devices object (may be null and a new object is created if null), with all synonyms added
        /// </summary>
        Device Device { get; set; }
    }
}
