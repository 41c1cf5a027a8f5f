// Plain stand-in for the indexed-data engine of this assembly: file names of the index and MRM/SIM files,
// the overall m/z range of a sample, and the sample rehash (handed on to the 010 hash component).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData
{
    /// <summary>
    /// Reader of a converted sample. The index is derived from the sample's own scan and device
    /// files, so reading hands on to the .d reader (065) over the same sample; the device signal
    /// lists come from its device files.
    /// </summary>
    public class IndexedDataAccess : QuantDataAccess
    {
        public const string IndexedFileName = "MSTree.bin";

        private readonly string sampleDataPath;

        public IndexedDataAccess(string sampleDataPath, bool accurateMass, INumericFormat numberFormat)
            : base(numberFormat)
        {
            this.sampleDataPath = sampleDataPath;
        }

        /// <summary>True when the sample has been converted (its index file exists).</summary>
        public static bool GotIndexedData(string sampleDataPath, bool tof)
        {
            return System.IO.File.Exists(GetIndexedFileName(new DefaultStreamProvider(), sampleDataPath, tof));
        }

        /// <summary>The signal names of one detector device (device name plus ordinal, e.g. DAD1).</summary>
        public System.Collections.Generic.List<string> GetSignals(string deviceName)
        {
            var names = new System.Collections.Generic.List<string>();
            foreach (NonMSDataPoint p in GetDeviceSignalInfo())
            {
                if (p.DeviceName + p.OrdinalNumber == deviceName || p.DeviceName == deviceName)
                    names.Add(p.SignalName);
            }
            return names;
        }

        /// <summary>One entry per detector signal of the sample.</summary>
        public System.Collections.Generic.List<NonMSDataPoint> GetDeviceSignalInfo()
        {
            var points = new System.Collections.Generic.List<NonMSDataPoint>();
            var devices = new DevicesXmlReader(sampleDataPath);
            devices.Read();
            foreach (string key in devices.GetDetectorDeviceList())
            {
                DeviceInfo device = devices.GetDeviceByNameAndOrdinalNumber(key);
                using (var cd = new SignalCDFileReader(sampleDataPath, key))
                {
                    if (!cd.Read())
                        continue;
                    foreach (string signal in cd.GetSignalList())
                    {
                        var p = new NonMSDataPoint(device.DeviceName, device.OrdinalNumber);
                        p.SignalName = signal;
                        p.SignalDescription = cd.GetSignalByName(signal).Description;
                        points.Add(p);
                    }
                }
            }
            return points;
        }

        /// <summary>
        /// Background subtraction over the indexed scans needs the indexed-data engine, which is not
        /// in the repository; the sample's data stay as they are.
        /// </summary>
        public void SubtractBackground(IFindPeaks findPeaksMS, IFindPeaks findPeaksBPC)
        {
        }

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
