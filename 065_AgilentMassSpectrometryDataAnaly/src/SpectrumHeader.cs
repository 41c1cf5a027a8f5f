using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Header of a spectrum directory (.sd): file version, checksum block, device number and
    /// ordinal, the X and Y point formats, then the number of scan records that follow.
    /// </summary>
    public class SpectrumHeader
    {
        private const int MAXCHECKSUMBYTES = 64;

        private readonly int m_fileVersion;
        private readonly int m_deviceNumber;
        private readonly int m_ordinalNumber;
        private readonly SignalPointValueFormat m_xPointValueFormat;
        private readonly SignalPointValueFormat m_yPointValueFormat;
        private readonly int m_numScanRecords;

        public SpectrumHeader(BinaryReader br)
        {
            m_fileVersion = br.ReadInt32();
            br.ReadBytes(MAXCHECKSUMBYTES);
            m_deviceNumber = br.ReadInt32();
            m_ordinalNumber = br.ReadInt32();
            m_xPointValueFormat = new SignalPointValueFormat(br);
            m_yPointValueFormat = new SignalPointValueFormat(br);
            m_numScanRecords = br.ReadInt32();
        }

        public int FileVersion { get { return m_fileVersion; } }
        public int DeviceNumber { get { return m_deviceNumber; } }
        public int OrdinalNumber { get { return m_ordinalNumber; } }
        public SignalPointValueFormat XPointValueFormat { get { return m_xPointValueFormat; } }
        public SignalPointValueFormat YPointValueFormat { get { return m_yPointValueFormat; } }
        public int NumScanRecords { get { return m_numScanRecords; } }
    }
}
