// Stands in for the data-system MS write utilities (shared BaseCommon assembly): the data file folder, Devices.xml,
// MSTS.xml, DefaultMassCal.xml and the spectra in MSProfile.bin/MSPeak.bin.
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBdaMsWriteUtils
    {
        void CreateDataFile(string dataFilePath);
        void ClearDataFile(string dataFilePath, AcqDataClearOptions options);
        void CreateDeviceFile(string dataFilePath, IBdaDevice device);
        void WriteTimeSegmentFile(string dataFilePath, IBdaTimeSegmentCollection timeSegments);
        int WriteTofDefaultCalibration(string templateFolder, string dataFilePath, Agilent.MassSpectrometry.ITofCal calibration);
        long WriteProfileScanData(BinaryWriter writer, Array[] values, IMsSpectrumFmt format,
            out int byteCount, out int pointCount, out int uncompressedByteCount);
        long WritePeakDetectedScanData(BinaryWriter writer, Array[] values, IMsSpectrumFmt format,
            out int byteCount, out int pointCount);
    }
}
