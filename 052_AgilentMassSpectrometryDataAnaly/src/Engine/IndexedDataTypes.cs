// Plain stand-in for the indexed-data engine of this assembly (the index-format writer is not in the
// repository): the header, enums and data points the converter fills. See MSDataTree.cs for the file layout.
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData
{
    public enum AccessType
    {
        Read,
        Write
    }

    public enum InstrumentType
    {
        BasicQuad,
        TripleQuadrupole,
        QTOF,
        TimeOfFlight
    }

    /// <summary>What an index file holds: instrument, separation and which data are present.</summary>
    public class DataHeader
    {
        public const int Version = 1;

        public InstrumentType InstrumentType { get; set; }
        public string InstrumentName { get; set; }
        public SeparationTechnique SeparationType { get; set; }
        public bool MSDataPresent { get; set; }
        public bool NonMSDataPresent { get; set; }
        public bool IsProfileData { get; set; }
        public double OverallMzScanRangeMin { get; set; }
        public double OverallMzScanRangeMax { get; set; }

        public void Write(BinaryWriter bw)
        {
            bw.Write(Version);
            bw.Write((int)InstrumentType);
            bw.Write(InstrumentName ?? string.Empty);
            bw.Write((int)SeparationType);
            bw.Write(MSDataPresent);
            bw.Write(NonMSDataPresent);
            bw.Write(IsProfileData);
            bw.Write(OverallMzScanRangeMin);
            bw.Write(OverallMzScanRangeMax);
        }
    }

    /// <summary>Per-sample settings the MS scans are indexed with.</summary>
    public class MSDataPoint
    {
        public MSDataPoint(InstrumentType instrumentType)
        {
            InstrumentType = instrumentType;
        }

        public InstrumentType InstrumentType { get; private set; }
        public bool MixedPolaritiesPresent { get; set; }
    }

    /// <summary>One value of a detector signal or UV spectrum, with the device it comes from.</summary>
    public class NonMSDataPoint
    {
        public NonMSDataPoint(string deviceName, int ordinalNumber)
        {
            DeviceName = deviceName;
            OrdinalNumber = ordinalNumber;
        }

        public string DeviceName { get; private set; }
        public int OrdinalNumber { get; private set; }
        public string SignalName { get; set; }
        public string SignalDescription { get; set; }
        public double RetentionTime { get; set; }
        public double Signal { get; set; }
        public double Intensity { get; set; }
    }

    public interface IMSDataTree : IDisposable
    {
        DataHeader Header { get; }
        void Write(BinaryWriter bw);
    }
}
