// Plain stand-in for the indexed-data engine of this assembly: TOF scans. ConvertScanData writes the scan
// index (AcqData/TDA.bin: scan id, time, TIC, base-peak abundance) and the spectrum index (AcqData/TDASpec.bin: per
// scan its point count and m/z range) beside the sample's scan file.
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData
{
    public class TOFDataTree : IMSDataTree
    {
        private readonly IStreamProvider streamProvider;
        private readonly string sampleDataPath;
        private int scanCount;

        public TOFDataTree(IStreamProvider streamProvider, string sampleDataPath, AccessType access)
        {
            this.streamProvider = streamProvider;
            this.sampleDataPath = sampleDataPath;
            Header = new DataHeader();
        }

        public DataHeader Header { get; private set; }

        public void ConvertScanData(MSScanData scanData, string sampleDataPath)
        {
            scanCount = scanData.ScanRecordCount;
            using (var tda = new BinaryWriter(streamProvider.Open(streamProvider.Combine(sampleDataPath, "AcqData", "TDA.bin"), FileMode.Create, FileAccess.ReadWrite, FileShare.None)))
            using (var spec = new BinaryWriter(streamProvider.Open(streamProvider.Combine(sampleDataPath, "AcqData", "TDASpec.bin"), FileMode.Create, FileAccess.ReadWrite, FileShare.None)))
            {
                tda.Write(scanCount);
                spec.Write(scanCount);
                for (int i = 0; i < scanCount; i++)
                {
                    ScanRecord r = scanData[i];
                    tda.Write(r.ScanID);
                    tda.Write(r.ScanTime);
                    tda.Write(r.TIC);
                    tda.Write(r.BasePeakAbundance);
                    spec.Write(r.ScanID);
                    spec.Write(r.MzOfInterest);
                }
            }
        }

        public void Write(BinaryWriter bw)
        {
            Header.Write(bw);
            bw.Write(scanCount);
        }

        public void Dispose()
        {
        }
    }
}
