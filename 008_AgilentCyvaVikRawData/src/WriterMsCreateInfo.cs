namespace Agilent.CyvaVik.RawData
{
    using System.IO;
    using Agilent.MassSpectrometry.DataAnalysis;

    /// <summary>
    /// structure for passing data to intermediate create functions in <see cref="RawDataWriter"/>, not for use in add functions, use <see cref="WriterAddMsDataInfo"/> for that
    /// </summary>
    public class WriterMsCreateInfo : IWriterMsCreateInfo
    {
        /// <summary>
        /// initialize the structure
        /// </summary>
        /// <param name="traceId">trace identificator of created subtrace</param>
        /// <param name="msScanBinStream">CECScan.bin file</param>
        /// <param name="msPeakBinStream">CECPeak.bin file</param>
        /// <param name="msProfileBinStream">CECProfile.bin file</param>
        /// <param name="msMassCalBinStream">CECMassCal.bin file</param>
        /// <param name="msInitializationInfo">instrument and acquisition stored in acquisition.xml file</param>
        /// <param name="contents">corres. to contents.xml file</param>
        /// <param name="device">corres. to device.xml file</param>
        public WriterMsCreateInfo(
            string traceId,
            Stream msScanBinStream,
            Stream msPeakBinStream,
            Stream msProfileBinStream,
            Stream msMassCalBinStream,
            string msInitializationInfo,
            Contents contents,
            Device device)
        {
            // The streams are kept as references: not opened, copied or rewound here, so their
            // position and lifetime stay with the caller. Each may be null.
            this.MsScanBinStream = msScanBinStream;
            this.MsPeakBinStream = msPeakBinStream;
            this.MsProfileBinStream = msProfileBinStream;
            this.MsMassCalBinStream = msMassCalBinStream;
            this.MsInitializationInfo = msInitializationInfo;
            this.Contents = contents;
            this.Device = device;
            this.TraceId = traceId;
            // This constructor fixes Description to "Mass Spec Data"; the parameterless one leaves
            // it, like every other property, null.
            this.Description = "Mass Spec Data";
        }

        /// <summary>
        /// initialize the default instance.
        /// </summary>
        public WriterMsCreateInfo()
        {
        }

        /// <summary>
        /// gets or sets CECScan.bin file, may be null.
        /// </summary>
        public Stream MsScanBinStream { get; set; }

        /// <summary>
        /// gets or sets CECPeak.bin file, may be null.
        /// </summary>
        public Stream MsPeakBinStream { get; set; }

        /// <summary>
        /// gets or sets CECProfile.bin file, may be null.
        /// </summary>
        public Stream MsProfileBinStream { get; set; }

        /// <summary>
        /// gets or sets CECMassCal.bin file, may be null.
        /// </summary>
        public Stream MsMassCalBinStream { get; set; }

        /// <summary>
        /// gets or sets Acquisition.xml file content, may be null.
        /// </summary>
        public string MsInitializationInfo { get; set; }

        /// <summary>
        /// gets or sets contents.xml file content, may be null.
        /// </summary>
        public Contents Contents { get; set; }

        /// <summary>
        /// gets or sets Device.xml file content, may be null.
        /// </summary>
        public Device Device { get; set; }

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
