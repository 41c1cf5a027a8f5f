using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Interface which allows the client(s) to make a Data file and write the data. 
    /// </summary>
    /// 
    /// There are four specalized DataFileWriters:
    ///    1) Chromatographic Data file (.CH)
    ///    2) Spectrum       Data file (.UV)
    ///    3) Mass Spectrum  Data file (.MS)
    ///    4) IMS Data file  (.ms)
    //
    [GuidAttribute("A60EF300-1B0E-4dd0-AB7D-0827736A9BEE")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBaseDataWriter
    {
        /// <summary>
        /// COM has no overloading, so COM clients see the second and later overloads under
        /// decorated names such as CreateDataFile_2 and WriteData_2, given in declaration order.
        /// Reordering the overloads renames them for COM, and member order also fixes the
        /// dual-interface layout.
        /// </summary>
        void CreateDataFile(string dataFileName, string schemaFile, bool bOverwrite);

        /// <summary>
        /// Function to create datafile with MSScanSchema containing the XSpecific parameters specific to Qualitative data acquisition.
        /// </summary>
        void CreateDataFile(string dataFileName, string schemaFile, string msscanXSpecificSchemaFileName, bool bOverwrite);

        void BeginStoringData(Contents contentsInfo);
        void EndStoringData();

        void WriteScanHeader(ScanHeader scanheaderInfo);
        
        void WriteSample(Sample sampleInfo);
        void AppendSample(Sample sampleInfo);
        
        void BeginWritingData(Device msdevices);
        void WriteData(
            BinaryFileInfo[] fileData,
            ScanDetails[] scanRecords);

        void WriteData(BinaryFileInfo[] fileData,
            ScanDetails[] scanRecords, ICoreList<MSActualInfo[]> scanActuals,
            RunTimeCalibCoeff[] runtimeCalibration);

        void WriteData
            (BinaryFileInfo[] fileData, ScanDetails[] scanRecords, ICoreList<MSScan_XSpecific[]> msscanXSpecificData);
        
        void WriteTimeSegmentXSpecificData(MSTS_XSpecific[] mstsXSpecificData);

        void EndWritingData();

        int WriteDefaultCalibration(DefaultCalibCoeff calCoeff);

        int WriteDefaultCalibration(ITofCal defaultCal);

        void WriteActualDefinitions(MSActualDef[] actualDefintions);

        void WriteActualDefinitions(string actualDefintionsXmlFile);

        void WritePeriodicActuals(MSActualInfo[] actualDefintions);
        
        void CreateDataFileForNonMSTranslation(string dataFileName, bool bOverwrite);
        void WriteTimeSegments(MSTimeSegments msTimeSegments);

        bool GenerateChecksum { get; set; }
        bool GenerateIconFile { get; set; }

        int[] PeriodicActualIDArray { get; }
        
        bool ProfileDataWrittenByCaller { get; set; }

        void RegenerateChecksum();
    }

    [GuidAttribute("6D050735-A7B6-49b8-90DD-A134C3A2B430")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBaseNonMSDataWriter
    {
        void BeginWritingNonMSDataForDevice(Device device);
        
        /// <summary>
        /// No X array is passed, only the first X and the step. Point i lies at XStart + i *
        /// XDelta; for example, XStart 0.5 and XDelta 0.02 put YArray[3] at 0.56.
        /// </summary>
        void AddChromatogram(string Name, string Description, double XStart, 
            double XDelta, string YAxisLabel, double[] YArray);

        void AddSignal(string Name, string Description, double XStart,
            double XDelta, string YAxisLabel, double[] YArray);

        void AddSpectrum(double ScanTime, double SamplingPeriod,
                double XStart, double[] YArray);

        void EndWritingNonMSDataForDevice();
    }

    /// <summary>
    /// Defines Constants for Messages that BaseDataWriters would Generate
    /// </summary>
    public enum BaseDataWriterMessages
    {
        /// <summary>
        /// Members take the implicit values 0 to 6 in declaration order, so inserting one in the
        /// middle renumbers every later member; add new messages at the end. MessageType marks each
        /// message as an error or a warning, and only CHECKSUM_WARNING and CUSTOMICON_WARNING are
        /// warnings.
        /// </summary>
        [MessageType(UserMessageType.Error)]
        ///<summary>
        /// InvalidDataFile - An attempt to open invalid data file
        ///</summary>
        InvalidDataFile,
        [MessageType(UserMessageType.Error)]
        ///<summary>
        ///  ERR_SCANHEADER - Write Scan Header has not been called 
        ///</summary>
        ERR_SCANHEADER,
        [MessageType(UserMessageType.Error)]
        ///<summary>
        /// Unsupported MSStorageMode - In IMS level 1 data write operation the data
        /// should be always profile.
        ///</summary>
        UnSupported_MSStorage,
        [MessageType(UserMessageType.Error)]
        ///<summary>
        /// SCAN_HEADER_NOT_WRITTEN - Frame header write operation is failed since 
        /// the scan header is not written.
        ///</summary>
        SCAN_HEADER_NOT_WRITTEN,
        [MessageType(UserMessageType.Warning)]
        ///<summary>
        /// CHECKSUM_WARNING - Checksum file is not generated
        ///</summary>
        CHECKSUM_WARNING,
        [MessageType(UserMessageType.Warning)]
        ///<summary>
        /// CUSTOMICON_WARNING - Custom icon file is not generated
        ///</summary>
        CUSTOMICON_WARNING,
        [MessageType(UserMessageType.Error)]
        ///<summary>
        /// ERR_FRAMEHEADER - When Scan and Frame headers pass to WriteScanAndFrameHeaders function
        /// are having different information, then it is an error.
        ///</summary>
        ERR_FRAMEHEADER,
        [MessageType(UserMessageType.Error)]
        ///<summary>
        /// SpectrumFormatNotSupported - The storage mode of a spectrum format cannot be written
        ///</summary>
        SpectrumFormatNotSupported,
        [MessageType(UserMessageType.Error)]
        ///<summary>
        /// ExceptionMsg - Prefix of a logged exception
        ///</summary>
        ExceptionMsg,
    }
}
