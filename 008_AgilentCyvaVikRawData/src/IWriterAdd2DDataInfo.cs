using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Interface for writing and appending Signal, Trace and NonEquidistant 2D Signal data 
    /// </summary>
    public interface IWriterAdd2DDataInfo : IWriterAddDataInfo
    {
        /// <summary>
        /// StartTime of the signal
        /// </summary>
        float? StartTime { get; set; }
        /// <summary>
        ///  EndTime of the signal  
        /// </summary>
        float EndTime { get; set; }
        /// <summary>
        /// Y signal values  
        /// Uses double[] (array) instead of a list because it must be directly
        /// compatible with the structures used in other libraries. It would
        /// be inefficient an cause pointless copying if we'd do this with
        /// a list. 
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Required")]
        double[] YValues { get; set; }
    }


}
