namespace Agilent.CyvaVik.RawData
{
    using Agilent.MassSpectrometry.DataAnalysis;

    /// <summary>
    /// structure for passing data to intermediate add functions in <see cref="RawDataWriter"/>
    /// </summary>
    public class WriterAddMsDataInfo :  IWriterAddMsDataInfo
    {
        /// <summary>
        /// gets or sets Scan representation used by BaseTof instrument.
        /// </summary>
        public MassSpecScan[] ScansData { get; set; }

        /// <summary>
        /// gets or sets a value indicating whether end of data is reached.
        /// </summary>
        public bool IsEndOfData { get; set; }

        /// <summary>
        /// gets or sets TraceId.
        /// </summary>
        public string TraceId { get; set; }

        /// <summary>
        /// gets or sets Description.
        /// </summary>
        public string Description { get; set; }
    }
}
