namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Common base interface for data writer create interfaces
    /// </summary>
    public interface IWriterCreateInfo
    {
        /// <summary>
        /// TraceId assigned by the LC/MS or Empower application
        /// </summary>
        string TraceId { get; set; }
        /// <summary>
        /// Description of the trace 
        /// </summary>
        string Description { get; set; }
    }

}
