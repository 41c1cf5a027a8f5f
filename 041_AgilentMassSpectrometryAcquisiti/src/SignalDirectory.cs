/*
 * Stores the signals of one device in two files in the acquisition data directory, with calls in a
 * set order. SetDeviceInfo loads any entries already in the device's .cd and opens its .cg for
 * appending. Each AddSignal then appends one signal's values and records where they start, and
 * Close writes the whole directory anew. Because the old entries are read into m_Signals first,
 * the rewritten .cd still lists signals stored in an earlier session, along with their offsets
 * into the same .cg.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.Acquisition
{
    using TraceMe = Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe;

    /// <summary>
    /// Writes the signals of one device: the values go to &lt;Name&gt;&lt;Ordinal&gt;.cg as they are added,
    /// the directory of the signals to &lt;Name&gt;&lt;Ordinal&gt;.cd on Close.
    /// .cd layout: int version, 64 checksum bytes, int device number, int ordinal number, int signal count,
    /// then per signal: string name, string description, int signal type, long offset in the .cg,
    /// int point count, int x sampling type, int point format count and the point formats (DataPoint).
    /// .cg: per signal, x start and x step (double), then the y values (double).
    /// </summary>
    internal class SignalDirectory
    {
        /// <summary>
        /// Written as the first int of the .cd; ReadExisting skips it without comparing it.
        /// </summary>
        internal const int FileVersion = 1;
        /// <summary>
        /// Close writes this many zero bytes in the checksum slot, and ReadExisting skips the same
        /// count, so both sides must agree on it.
        /// </summary>
        internal const int MaxChecksumBytes = 64;

        /// <summary>
        /// One directory record: Offset is the byte position in the .cg where the signal's x start
        /// is written, and NumPoints is the count of y values that follow its x step.
        /// </summary>
        class SignalEntry
        {
            public string Name, Description, YAxisLabel;
            public int Type, NumPoints;
            public long Offset;
        }

        readonly string m_AcqDataDir;
        /// <summary>
        /// Holds the entries read back from an existing .cd plus those added since; Close writes
        /// them all and then empties the list.
        /// </summary>
        readonly List<SignalEntry> m_Signals = new List<SignalEntry>();
        string m_DeviceKey;
        int m_OrdinalNumber;
        int m_DeviceNumber;
        FileStream m_DataStream;
        BinaryWriter m_DataWriter;

        public SignalDirectory(string acqDataDir)
        {
            m_AcqDataDir = acqDataDir;
        }

        public void SetDeviceInfo(string deviceName, int ordinalNumber, int deviceNumber)
        {
            TraceMe.Entry(1, "SignalDirectory::SetDeviceInfo");
            // The key names both files. For example, device "Pump" with ordinal 2 gives Pump2.cg
            // and Pump2.cd.
            m_DeviceKey = deviceName + ordinalNumber;
            m_OrdinalNumber = ordinalNumber;
            m_DeviceNumber = deviceNumber;
            // Signals of a device that was stored before are appended to its files.
            ReadExisting();
            // FileMode.Append starts the stream at the end of any existing .cg, so the Position
            // taken in AddSignal is an absolute offset past earlier signals. Append also requires
            // write-only access.
            m_DataStream = new FileStream(Path.Combine(m_AcqDataDir, m_DeviceKey + ".cg"), FileMode.Append, FileAccess.Write);
            m_DataWriter = new BinaryWriter(m_DataStream);
            TraceMe.Exit(1, "SignalDirectory::SetDeviceInfo");
        }

        public void AddSignal(string name, string description, int signalType, double xStart, double xDelta, string yAxisLabel, double[] yArray)
        {
            if (m_DataWriter == null)
                throw new InvalidOperationException("SetDeviceInfo must be called first.");
            if (yArray == null)
                throw new ArgumentNullException("yArray");
            // A null description or label becomes empty because BinaryWriter.Write(string) throws
            // on null. Offset is taken before anything is written, so it points at this signal's x
            // start.
            SignalEntry entry = new SignalEntry { Name = name, Description = description ?? String.Empty,
                YAxisLabel = yAxisLabel ?? String.Empty, Type = signalType, NumPoints = yArray.Length, Offset = m_DataStream.Position };
            // Each signal takes 16 bytes for x start and step plus 8 per y value. For example, 100
            // points use 816 bytes, so the next signal's offset is 816 higher.
            m_DataWriter.Write(xStart);
            m_DataWriter.Write(xDelta);
            foreach (double y in yArray)
                m_DataWriter.Write(y);
            // Flushing after each signal puts its bytes in the .cg before the entry is listed in
            // m_Signals.
            m_DataWriter.Flush();
            m_Signals.Add(entry);
        }

        public void Close()
        {
            if (m_DataWriter == null)
                return;
            // Closing the writer also closes m_DataStream. Setting it to null makes a second
            // Close, or a Close before SetDeviceInfo, return without touching the .cd.
            m_DataWriter.Close();
            m_DataWriter = null;
            // FileMode.Create replaces the old .cd; its entries survive only because ReadExisting
            // loaded them into m_Signals.
            using (BinaryWriter dir = new BinaryWriter(new FileStream(Path.Combine(m_AcqDataDir, m_DeviceKey + ".cd"), FileMode.Create)))
            {
                dir.Write(FileVersion);
                dir.Write(new byte[MaxChecksumBytes]);
                dir.Write(m_DeviceNumber);
                dir.Write(m_OrdinalNumber);
                dir.Write(m_Signals.Count);
                foreach (SignalEntry s in m_Signals)
                {
                    // Strings are written length-prefixed by BinaryWriter, the format
                    // BinaryReader.ReadString reads back in ReadExisting.
                    dir.Write(s.Name);
                    dir.Write(s.Description);
                    dir.Write(s.Type);
                    dir.Write(s.Offset);
                    dir.Write(s.NumPoints);
                    // Every entry is written as Irregular with two point formats, whatever the
                    // stored entry had, since ReadExisting discards the sampling type it reads.
                    dir.Write((int)XSamplingType.Irregular);
                    dir.Write(2);
                    new DataPoint(0, (int)DataValueType.AcqTime, (int)DataFileValueDataType.DFVT_DOUBLE,
                        (int)PointValueStorageScheme.PSS_XStartXPerPoint, null).WriteDataPointInfo(dir);
                    new DataPoint(1, (int)DataValueType.Description, (int)DataFileValueDataType.DFVT_DOUBLE,
                        (int)PointValueStorageScheme.PSS_ArrayOfXyValues, s.YAxisLabel).WriteDataPointInfo(dir);
                }
            }
            m_Signals.Clear();
        }

        /// <summary>
        /// With no .cd yet, m_Signals stays as it is and the device starts a fresh directory.
        /// </summary>
        void ReadExisting()
        {
            string dirFile = Path.Combine(m_AcqDataDir, m_DeviceKey + ".cd");
            if (!File.Exists(dirFile))
                return;
            using (BinaryReader br = new BinaryReader(File.OpenRead(dirFile)))
            {
                // Version, checksum bytes, device number and ordinal are skipped; Close writes the
                // current values from SetDeviceInfo instead.
                br.ReadInt32();
                br.ReadBytes(MaxChecksumBytes);
                br.ReadInt32();
                br.ReadInt32();
                int count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    SignalEntry s = new SignalEntry { Name = br.ReadString(), Description = br.ReadString(), Type = br.ReadInt32(),
                        Offset = br.ReadInt64(), NumPoints = br.ReadInt32() };
                    br.ReadInt32();
                    int formats = br.ReadInt32();
                    for (int f = 0; f < formats; f++)
                    {
                        br.ReadInt32();
                        // Only a Description format is followed by a string, and it becomes the
                        // entry's label. Every format record is then read as a double and two
                        // ints, so the reader expects exactly this shape from WriteDataPointInfo.
                        if (br.ReadInt32() == (int)DataValueType.Description)
                            s.YAxisLabel = br.ReadString();
                        br.ReadDouble();
                        br.ReadInt32();
                        br.ReadInt32();
                    }
                    m_Signals.Add(s);
                }
            }
        }
    }
}
