/*
 * Reads a device's signal directory, AcqData/<deviceKey>.cd, into a table of SignalInfo entries
 * keyed by signal title. Each entry gives the offset, point count, sampling type and x/y value
 * formats that SignalCGFileReader uses to read the data. Read must run before GetSignalList or
 * GetSignalByName return anything. Neither can be used after Dispose, which drops the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class SignalCDFileReader : IDisposable
    {
        /// <summary>
        /// Number of bytes skipped after the first header integer.
        /// </summary>
        internal const int MAXCHECKSUMBYTES = 64;

        string m_deviceKey;
        string m_deviceFile;
        Dictionary<string, SignalInfo> m_signalTable;


        public SignalCDFileReader(IStreamProvider streamProvider, string sampleDirPath, string deviceKey)
            : this(sampleDirPath, deviceKey)
        {
        }

        public SignalCDFileReader(string sampleDirPath, string deviceKey)
        {
            m_deviceKey = deviceKey;
            m_deviceFile = Path.Combine(sampleDirPath, "AcqData/" + deviceKey + ".cd");
            m_signalTable = new Dictionary<string, SignalInfo>();
        }

        public bool Read()
        {
            bool success = false;
            try
            {
                // A missing file is not an error: Read returns false and the table stays empty.
                if (File.Exists(m_deviceFile))
                {
                    using (FileStream fileStream = new FileStream(m_deviceFile, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(fileStream))
                        {
                            // These leading fields are read only to move past them, and their
                            // values are not used.
                            br.ReadInt32();
                            br.ReadBytes(MAXCHECKSUMBYTES);
                            br.ReadInt32();
                            br.ReadInt32();
                            int numSignals = ReadCount(br);
                            // Every record is read in full, including ones dropped below, so the
                            // stream stays lined up on the next record.
                            for (int i = 0; i < numSignals; ++i)
                            {
                                string title = br.ReadString();
                                string description = br.ReadString();
                                int chromatogramType = br.ReadInt32();
                                long offset = br.ReadInt64();
                                int numDataPoints = br.ReadInt32();
                                int samplingType = br.ReadInt32();
                                int numPointValFormats = ReadCount(br);
                                List<SignalPointValueFormat> pointDataFormats = new List<SignalPointValueFormat>(numPointValFormats);
                                for (int p = 0; p < numPointValFormats; ++p)
                                {
                                    pointDataFormats.Add(new SignalPointValueFormat(br));
                                }

                                // Spectrum-type entries are left out, and when two signals share a
                                // title only the first is kept.
                                if (chromatogramType != (int)Agilent.MassSpectrometry.DataAnalysis.ChromType.Spectrum && !m_signalTable.ContainsKey(title))
                                {
                                    SignalInfo signalInfo = new SignalInfo(title, description, chromatogramType,
                                        offset, numDataPoints, samplingType, pointDataFormats);
                                    m_signalTable.Add(title, signalInfo);
                                }
                            }
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read error, including a truncated file or a rejected count, is rethrown as
                // an ApplicationException naming the file.
                throw new ApplicationException("Failed to parse signal directory file " + m_deviceFile, ex);
            }
            return success;
        }

        /// <summary>
        /// Checks counts read from the file before they size a list or drive a loop: a negative
        /// value, or one larger than the bytes left, is rejected. Each record takes at least one
        /// byte, so a count of 100 with 40 bytes left cannot be valid.
        /// </summary>
        private static int ReadCount(BinaryReader br)
        {
            int count = br.ReadInt32();
            if (count < 0 || count > br.BaseStream.Length - br.BaseStream.Position)
            {
                throw new InvalidDataException("Invalid record count: " + count);
            }
            return count;
        }

        public string[] GetSignalList()
        {
            List<string> signals = new List<string>(m_signalTable.Keys);
            return signals.ToArray();
        }

        /// <summary>
        /// Returns null for an unknown title.
        /// </summary>
        public SignalInfo GetSignalByName(string signalName)
        {
            SignalInfo info = null;
            if (m_signalTable.ContainsKey(signalName))
            {
                info = m_signalTable[signalName];
            }
            return info;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Sets the table to null, so any later call to GetSignalList or GetSignalByName throws
        /// NullReferenceException.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_signalTable.Clear();
                m_signalTable = null;
            }
        }
    }
}
