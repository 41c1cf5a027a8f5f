using System;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{

    /// <summary>
    /// Interface for writing an appending MS Data
    /// </summary>
    public interface IWriterAddMsDataInfo:IWriterAddDataInfo
    {

        /// <summary>
        /// Array of data points
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Required for RC.net compatibility")]
        MassSpecScan[] ScansData { get; set; }
        /// <summary>
        /// specifies whether this add data chunk is the last in a series to be written
        /// </summary>
        bool IsEndOfData { get; set; }
    }


}
