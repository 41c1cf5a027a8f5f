// Plain stand-in for the indexed-data engine of this assembly: file names of the index and MRM/SIM files,
// the overall m/z range of a sample, and the sample rehash (handed on to the 010 hash component).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData
{
    public static class IndexedDataAccess
    {
        public const string IndexedFileName = "MSTree.bin";

        public static string GetIndexedFileName(IStreamProvider streamProvider, string sampleDataPath)
        {
            return streamProvider.Combine(sampleDataPath, AcquisitionMethod.AcqDataDirName, IndexedFileName);
        }

        public static string GetIndexedFileName(IStreamProvider streamProvider, string sampleDataPath, bool isTof)
        {
            return GetIndexedFileName(streamProvider, sampleDataPath);
        }

        /// <summary>The m/z range over all scan records (lowest and highest m/z of interest).</summary>
        public static void InitOverallMzScanRange(IStreamProvider streamProvider, DataHeader header, string sampleDataPath, MSScanData scanData)
        {
            InitOverallMzScanRange(streamProvider, header, sampleDataPath, scanData, null);
        }

        /// <summary>The acquisition method's overall m/z scan range when there is one, else that of the scan records.</summary>
        public static void InitOverallMzScanRange(IStreamProvider streamProvider, DataHeader header, string sampleDataPath, MSScanData scanData, AcquisitionMethod acqMethod)
        {
            IRange range = acqMethod != null ? acqMethod.GetOverallMzScanRange() : null;
            if (range != null && !range.IsEmpty())
            {
                header.OverallMzScanRangeMin = range.Start;
                header.OverallMzScanRangeMax = range.End;
                return;
            }
            double min = double.MaxValue, max = double.MinValue;
            for (int i = 0; i < scanData.ScanRecordCount; i++)
            {
                ScanRecord r = scanData[i];
                foreach (double mz in new[] { r.MzOfInterest })
                {
                    if (mz <= 0.0)
                        continue;
                    min = Math.Min(min, mz);
                    max = Math.Max(max, mz);
                }
            }
            header.OverallMzScanRangeMin = min <= max ? min : 0.0;
            header.OverallMzScanRangeMax = min <= max ? max : 0.0;
        }
    }

    public static class MRMDataAccess
    {
        public const string MRMFileName = "MRMSIM.bin";

        public static string GetMRMFilePath(IStreamProvider streamProvider, string sampleDataPath)
        {
            return streamProvider.Combine(sampleDataPath, AcquisitionMethod.AcqDataDirName, MRMFileName);
        }
    }

    public static class HashSample
    {
        /// <summary>Regenerates the sample's checksum after its AcqData changed.</summary>
        public static void DoHashSample(IStreamProvider streamProvider, string sampleDataPath)
        {
            ((Agilent.MSAcquisition.HashSignature.IHashComponent)new Agilent.MSAcquisition.HashSignature.CHashComponent()).GenerateHash(sampleDataPath, null);
        }
    }
}
