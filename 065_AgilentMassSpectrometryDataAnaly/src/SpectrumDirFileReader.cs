/*
 * Reads a device's spectrum directory, AcqData/<deviceKey>.sd, which holds a SpectrumHeader
 * followed by one SpectrumRecord per scan. SpectrumFileReader uses the header's point formats and
 * each record's offset and point count to read spectrum data. Read must return true before
 * SpectrumRecords is used, because the record list exists only after a successful read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class SpectrumDirFileReader : IDisposable
    {
        string m_deviceKey;
        string m_deviceFile;
        SpectrumHeader m_header;
        List<SpectrumRecord> m_spectrumRecords;

        public SpectrumDirFileReader(IStreamProvider streamProvider, string sampleDirPath, string deviceKey)
            : this(sampleDirPath, deviceKey)
        {
        }

        public SpectrumDirFileReader(string sampleDirPath, string deviceKey)
        {
            m_deviceKey = deviceKey;
            m_deviceFile = Path.Combine(sampleDirPath, "AcqData/" + deviceKey + ".sd");
        }

        public bool Read()
        {
            bool success = false;
            try
            {
                // When the file is absent, Read returns false and both Header and the record list
                // stay null.
                if (File.Exists(m_deviceFile))
                {
                    using (FileStream fileStream = new FileStream(m_deviceFile, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(fileStream))
                        {
                            m_header = new SpectrumHeader(br);
                            int numScanRecords = m_header.NumScanRecords;
                            // A negative count, or one larger than the bytes left after the
                            // header, is rejected before it sizes the list.
                            if (numScanRecords < 0 || numScanRecords > fileStream.Length - fileStream.Position)
                            {
                                throw new InvalidDataException("Invalid scan record count: " + numScanRecords);
                            }
                            m_spectrumRecords = new List<SpectrumRecord>(numScanRecords);
                            for (int i = 0; i < numScanRecords; ++i)
                            {
                                m_spectrumRecords.Add(new SpectrumRecord(br));
                            }
                            success = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Parse errors come back as an ApplicationException naming the file.
                throw new ApplicationException("Failed to parse spectrum file " + m_deviceFile, ex);
            }
            return success;
        }

        public SpectrumHeader Header { get { return m_header; } }

        /// <summary>
        /// Each call copies the list into a new array.
        /// </summary>
        public SpectrumRecord[] SpectrumRecords { get { return m_spectrumRecords.ToArray(); } }

        public void Dispose()
        {
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_spectrumRecords != null)
                {
                    m_spectrumRecords.Clear();
                    m_spectrumRecords = null;
                }
            }
        }
    }
}
