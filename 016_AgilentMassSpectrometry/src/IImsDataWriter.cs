using System.Runtime.InteropServices;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.IMS;

namespace Agilent.MassSpectrometry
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


    [GuidAttribute("9E12F391-FC4E-4A6F-BB38-8B304E58FB24")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IImsDataWriter : IBaseDataWriter
    {
        /// <summary>
        /// Member order fixes this interface's COM layout, so add new members at the end. COM does
        /// not see IBaseDataWriter's members through this interface; COM clients reach them through
        /// IBaseDataWriter itself.
        /// </summary>
        void CreateImsDataFile(string dataFileName,
          string imsFrameSchemaFile, string msScanSchemaFile, bool bOverwrite);

        void AddFrameMethod(IImsFrameMethod frameMethod);

        void UpdateFrameMethod(IImsFrameMethod frameMethod);

        void WriteFrameMethods();

        void WriteScanAndFrameHeaders(ScanHeader scanHeader);

        bool SkipWritingProfileTfs { get; set; }

        /// <summary>
        /// nextScanId is passed by reference, so whatever value the call leaves in it is what the
        /// caller sees afterwards.
        /// </summary>
        void WriteData(FrameData frameData,
            MSActualInfo[] frameActuals, ITofCal defaultCalibration,
            ITofCal runtimeMassCalibration, ref int nextScanId);

        //Backward Compatibility
        void WriteDataCom(FrameData frameData,
            MSActualInfo[] frameActuals, DefaultCalibCoeff defaultCalibration,
            RunTimeCalibCoeff runtimeMassCalibration, ref int nextScanId);
    }

    /// <summary>
    /// Hidden from COM, and internal to this assembly because it has no access modifier.
    /// </summary>
    [ComVisible(false)]
    interface IImsDataWriterInternal : IImsDataWriter
    {
        void AppendFrameBinRecord(IImsFrameBinRecord record);

        void AppendMsScanBinRecord(IMsScanBinRecord record);

        void AppendToMsProfileBin(byte[] outBytes);

        void AppendToMsPeakBin(byte[] outBytes);
    }
}
