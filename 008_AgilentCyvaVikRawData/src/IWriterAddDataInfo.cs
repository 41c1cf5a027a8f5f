using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Common base interface for data writer add interfaces
    /// </summary>
    public interface IWriterAddDataInfo
    {
        /// <summary>
        /// TraceId assigned to a signal to be saved
        /// </summary>
        string TraceId { get; set; }
        /// <summary>
        /// Description of the trace 
        /// </summary>
        string Description { get; set; }
    }


}
