/*
 * Builds and parses the fixed-layout signal header of a chromatogram data file, and streams the
 * file's points in or out. SignalHeader7890U owns two SignalInfoStruct7890 entries, one
 * SignalScaleStructU7890 and sixteen FileCheckStructU7890 slots, and its Write emits them in that
 * order followed by padding. GC7890DataFile reads a file in this order: the file header, a skipped
 * gap, the signal header, the sample interval from a fixed offset, then doubles from byte 6144 to
 * the end, turning each into a (minutes, response) pair. RawdataFile7890 writes a file:
 * WriteHeader first, WriteData per batch, then EndStoringData rewrites both headers with the
 * count, end time and min/max.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;


namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Base class containing elements common to various types of chromatographic header elements.
    /// </summary>
    public class SignalInfoStruct7890
    {
        /// <summary>
        /// Holds 1 or 0 through set_Present; SignalHeader7890U marks only the first of its two
        /// entries as present.
        /// </summary>
        public Byte Present;
        public Byte WordAlign;
        public UInt16 Detector;
        public UInt16 Method;
        /// <summary>
        /// Values filled by the setters are kept already passed through Swab32, so Write copies
        /// them out unchanged; values filled by OpenRead are Swab32 of the raw bytes read.
        /// </summary>
        public UInt32 Zero;
        public UInt32 Min;
        public UInt32 Max;
        public UInt32 BunchPower;
        /// <summary>
        /// No setter here touches PeakWidth; Write and OpenRead pass it through as a plain double.
        /// </summary>
        public Double PeakWidth;
        public UInt32 Version;

        /// <summary>
        /// Version and Detector are stored in the same swapped form the setters use, so a fresh
        /// entry can be written without further setup.
        /// </summary>
        public SignalInfoStruct7890()
        {
            Version = ByteDanceUtils.Swab32(5u);
            Detector = ByteDanceUtils.Swab16((ushort)2);
        }
        /// <summary>
        /// Emits the fields in declaration order, 34 bytes in all (1+1+2+2+4·4+8+4); OpenRead reads
        /// them back in this same order.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(Present);
            bw.Write(WordAlign);
            bw.Write(Detector);
            bw.Write(Method);
            bw.Write(Zero);
            bw.Write(Min);
            bw.Write(Max);
            bw.Write(BunchPower);
            bw.Write(PeakWidth);
            bw.Write(Version);
        }

        public void set_Present(bool bIsPresent)
        {
            Present = (byte)(bIsPresent ? 1 : 0);
        }

        public void set_Zero(float fZero)
        {
            // Reinterprets the float's bits instead of converting its value, so 1.0f becomes
            // 0x3F800000 before Swab32.
            uint tmpUint = BitConverter.ToUInt32(BitConverter.GetBytes(fZero), 0);
            Zero = ByteDanceUtils.Swab32(tmpUint);
        }
        /// <summary>
        /// Packs a into the low 16 bits and b into the high 16 bits; for example, (5, 2) gives
        /// 0x00020005.
        /// </summary>
        private int MAKELONG(ushort a, ushort b)
        {
            return (int)(((ushort)(a & 0xffff)) | ((uint)((ushort)(b & 0xffff))) << 16);
        }

        /// <summary>
        /// The numerator goes in the low half and the denominator in the high half before Swab32;
        /// GetTimeDelta later reads this field back as two 16-bit values.
        /// </summary>
        public void set_BunchPower(ushort usNumerator, ushort usDenominator)
        {
            uint tmpUint = (uint)MAKELONG(usNumerator, usDenominator);
            BunchPower = ByteDanceUtils.Swab32(tmpUint);
        }

        public void set_Min(float fMin)
        {
            // Uses the same bit reinterpretation as set_Zero, and so does set_Max below.
            uint tmpUint = BitConverter.ToUInt32(BitConverter.GetBytes(fMin), 0);
            Min = ByteDanceUtils.Swab32(tmpUint);
        }
        public void set_Max(float fMax)
        {
            uint tmpUint = BitConverter.ToUInt32(BitConverter.GetBytes(fMax), 0);
            Max = ByteDanceUtils.Swab32(tmpUint);
        }

    }

    /// <summary>
    /// Holds the units text, the signal description and the linear scale (intercept and slope) of
    /// the signal header, each string written as a length byte plus a fixed-width character field.
    /// </summary>
    public class SignalScaleStructU7890
    {
        /// <summary>
        /// Both widths count the length byte: Write passes (41-1)/2 = 20 and (511-1)/2 = 255
        /// characters, and OpenRead takes 41 and 511 bytes for these fields.
        /// </summary>
        public const int UNITSULEN = 41;
        public const int SIGDESCULEN = 511;
        public string UnitsUStr = string.Empty;
        public string SigDescrUStr = string.Empty;
        byte UnitsUStrLen;
        byte SigDescUStrLen;
        public Double Intercept;
        public Double Slope;

        public SignalScaleStructU7890()
        {
        }

        public void set_Units(string pwcUnits)
        {
            // SetPascalString fills both the length byte and the string through out parameters, so
            // the length that Write emits always follows the last call here.
            ByteDanceUtils.SetPascalString(pwcUnits, out UnitsUStrLen, out UnitsUStr);
        }

        public void set_SignalDescription(string pwcSignalDescription)
        {
            ByteDanceUtils.SetPascalString(pwcSignalDescription, out SigDescUStrLen, out SigDescrUStr);
        }

        public void set_Intercept(double dIntercept)
        {
            // Stores SwabFloat64 of the caller's value; Write then emits that stored value as is,
            // and the same holds for Slope.
            double swappedIntercept = ByteDanceUtils.SwabFloat64(dIntercept);
            this.Intercept = swappedIntercept;
        }

        public void set_Slope(double dSlope)
        {
            double swappedSlope = ByteDanceUtils.SwabFloat64(dSlope);
            this.Slope = swappedSlope;

        }
        /// <summary>
        /// Order is units length, units, description length, description, intercept, slope: 41 +
        /// 511 + 8 + 8 = 568 bytes, given two-byte characters.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(UnitsUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, UnitsUStr, (UNITSULEN - 1) / 2);
            bw.Write(SigDescUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, SigDescrUStr, (SIGDESCULEN - 1) / 2);
            bw.Write(Intercept);
            bw.Write(Slope);

        }
    }

    /// <summary>
    /// One of the sixteen extension-and-checksum slots in the signal header: a 41-byte
    /// length-prefixed name field followed by the 8-byte checksum, 49 bytes given two-byte
    /// characters.
    /// </summary>
    public class FileCheckStructU7890
    {
        public const int FILEEXTENSIONULEN = 41;
        public string FileExtensionUStr
        {
            // Setting the extension also sets the length byte from the string's length; there is
            // no getter, so the string is reached only through Write.
            set { m_strFileExtensionUStr = value; FileExtensionUStrLen = (byte)m_strFileExtensionUStr.Length; }
        }
        private string m_strFileExtensionUStr = string.Empty;
        byte FileExtensionUStrLen;
        public Byte[] CheckSum;

        public FileCheckStructU7890()
        {
            // Starts as eight zero bytes; OpenRead replaces it with the eight bytes it reads, and
            // Write writes whatever array is present.
            CheckSum = new Byte[8];
        }
        public void Write(BinaryWriter bw)
        {
            bw.Write(FileExtensionUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, m_strFileExtensionUStr, (FILEEXTENSIONULEN - 1) / 2);
            bw.Write(CheckSum);
        }
    }

    /// <summary>
    /// Top-level signal header: size and version, then the two signal entries, the scale block and
    /// the sixteen check slots, padded to HEADERLEN bytes.
    /// </summary>
    public class SignalHeader7890U
    {
        public UInt32 HeaderSize;
        public UInt32 HeaderVersion;
        public SignalInfoStruct7890[] m_signal;
        public SignalScaleStructU7890 m_signalU = new SignalScaleStructU7890();
        public FileCheckStructU7890[] m_check;
        public SignalHeader7890U()
        {
            // Size and version are stored swapped, like the other numeric header fields, so Write
            // can emit them directly.
            HeaderVersion = ByteDanceUtils.Swab32(1u);
            const int HEADERLEN = 2048;
            HeaderSize = ByteDanceUtils.Swab32((uint)HEADERLEN);
            m_signal = new SignalInfoStruct7890[2];
            for (int i = 0; i < m_signal.Length; i++)
            {
                m_signal[i] = new SignalInfoStruct7890();
            }
            // Only the first of the two signals is flagged present; the second keeps Present at 0.
            m_signal[0].set_Present(true);
            m_check = new FileCheckStructU7890[16];
            for (int i = 0; i < m_check.Length; i++)
            {
                m_check[i] = new FileCheckStructU7890();
            }
        }
        public void Write(BinaryWriter bw)
        {
            bw.Write(HeaderSize);
            bw.Write(HeaderVersion);
            for (int i = 0; i < m_signal.Length; i++)
            {
                m_signal[i].Write(bw);
            }
            m_signalU.Write(bw);
            for (int i = 0; i < m_check.Length; i++)
            {
                m_check[i].Write(bw);
            }
            // 8 + 2·34 + 568 + 16·49 = 1428 bytes, and 620 bytes of padding bring the total to
            // 2048, the HEADERLEN set in the constructor (given two-byte characters).
            ByteDanceUtils.WriteSingleByteChars(bw, string.Empty, 620);
        }
    }

    /// <summary>
    /// Reads one data file into parallel lists of times and responses, and exposes them with
    /// file-header text through the interface it implements.
    /// </summary>
    public class GC7890DataFile : IChemStationDataFile
    {
        protected string m_strFileName;
        private FileStream m_fileStream;
        private DataFileHeader7890U m_FH;
        private SignalHeader7890U m_SH;
        private List<double> listX;
        private List<double> listY;
        /// <summary>
        /// An IOException, which includes a missing file, returns false instead of throwing; other
        /// exceptions from the FileStream constructor propagate.
        /// </summary>
        public bool OpenRead(string filename)
        {
            Byte[] nameBytes = new Byte[256];
            try
            {
                m_fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (IOException)
            {
                return false;
            }

            m_strFileName = filename;
            return OpenRead(m_fileStream);
        }

        /// <summary>Reads the header and the points from an open stream (a trace inside a .dx archive); the stream is closed after.</summary>
        public bool OpenRead(Stream stream)
        {
            Byte[] nameBytes;
            using (BinaryReader br = new BinaryReader(stream))
            {
                // The signal-header reads below depend on the position left after m_FH.Read plus
                // the 1011-byte skip, not on an absolute seek.
                m_FH.Read(br);


                // skip the empty region
                br.BaseStream.Seek(1011, SeekOrigin.Current);
                // These overwrite the defaults set by the SignalHeader7890U constructor with
                // Swab32 of the values in the file.
                m_SH.HeaderSize = ByteDanceUtils.Swab32(br.ReadUInt32());
                m_SH.HeaderVersion = ByteDanceUtils.Swab32(br.ReadUInt32());
                for (int i = 0; i < m_SH.m_signal.Length; i++)
                {

                    // Reads each entry in the same field order as SignalInfoStruct7890.Write, 34
                    // bytes per entry.
                    m_SH.m_signal[i].Present = br.ReadByte();
                    m_SH.m_signal[i].WordAlign = br.ReadByte();
                    m_SH.m_signal[i].Detector = ByteDanceUtils.Swab16(br.ReadUInt16());
                    m_SH.m_signal[i].Method = ByteDanceUtils.Swab16(br.ReadUInt16());
                    m_SH.m_signal[i].Zero = ByteDanceUtils.Swab32(br.ReadUInt32());
                    m_SH.m_signal[i].Min = ByteDanceUtils.Swab32(br.ReadUInt32());
                    m_SH.m_signal[i].Max = ByteDanceUtils.Swab32(br.ReadUInt32());
                    m_SH.m_signal[i].BunchPower = ByteDanceUtils.Swab32(br.ReadUInt32());
                    m_SH.m_signal[i].PeakWidth = br.ReadDouble();
                    m_SH.m_signal[i].Version = ByteDanceUtils.Swab32(br.ReadUInt32());
                }
                // The 41- and 511-byte reads match UNITSULEN and SIGDESCULEN, length byte
                // included.
                nameBytes = br.ReadBytes(41);
                m_SH.m_signalU.UnitsUStr =
                    ByteDanceUtils.PascalUToCString(nameBytes);

                nameBytes = br.ReadBytes(511);
                m_SH.m_signalU.SigDescrUStr =
                    ByteDanceUtils.PascalUToCString(nameBytes);
                // Intercept and Slope are taken as raw 8-byte arrays and converted by SwabDouble,
                // rather than through ReadDouble.
                nameBytes = br.ReadBytes(8);
                m_SH.m_signalU.Intercept =
                    ByteDanceUtils.SwabDouble(nameBytes);

                nameBytes = br.ReadBytes(8);
                m_SH.m_signalU.Slope =
                    ByteDanceUtils.SwabDouble(nameBytes);

                // Sixteen slots of 41 + 8 = 49 bytes each, matching FileCheckStructU7890.Write.
                for (int i = 0; i < m_SH.m_check.Length; i++)
                {
                    nameBytes = br.ReadBytes(41);
                    m_SH.m_check[i].FileExtensionUStr =
                        ByteDanceUtils.PascalUToCString(nameBytes);
                    m_SH.m_check[i].CheckSum = br.ReadBytes(8);
                }

                // Populate x and y data now

                double fFirstTimeStampInMilliseconds = m_FH.StartTimeInMilliseconds;

                // read the time deltas
                double dDeltaTime = GetTimeDelta(br);


                // seek to the start of the data points
                br.BaseStream.Seek(6 * 1024, SeekOrigin.Begin);

                // GetTimeDelta moved the stream to 0x101A, so only the absolute seek to 6 * 1024 =
                // 6144 puts the reader at the first point; the capacity of 2048 is only an initial
                // size.
                listX = new List<double>(2048);
                listY = new List<double>(2048);
                // Ends when fewer than 8 bytes remain, so a trailing partial point is dropped; the
                // timestamp advances by the delta after each point is added.
                while (true)
                {
                    try
                    {
                        double y = br.ReadDouble();
                        // Converts milliseconds to minutes; with a start of 0 ms and a delta of 50
                        // ms, the points fall at 0, 0.00083 and 0.00167 minutes.
                        listX.Add(fFirstTimeStampInMilliseconds / 60000);
                        listY.Add(y);
                    }
                    catch (EndOfStreamException)
                    {
                        break;
                    }
                    fFirstTimeStampInMilliseconds += dDeltaTime;
                }
            }

            // Only true is returned from here; failures in the header reads come out as exceptions
            // instead.
            return true;
        }

        /// <summary>
        /// 0x101A is 4096 + 26, and 26 is where the first entry's BunchPower sits in the layout
        /// SignalHeader7890U.Write emits, so with the signal header at 4096 this rereads that field
        /// as two halves; for example, 1 and 20 give 1000·1/20 = 50 ms.
        /// </summary>
        private double GetTimeDelta(BinaryReader binaryReader)
        {
            const int timeDeltaOffset = 0x101A;
            binaryReader.BaseStream.Seek(timeDeltaOffset, SeekOrigin.Begin);
            uint bunchPowerNumerator = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
            uint bunchPowerDenominator = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
            double dwTimeInterval;
            if (bunchPowerDenominator != 0)
            {
                // Floating-point division keeps fractional milliseconds. A zero denominator falls back
                // to 1.
                dwTimeInterval = (1000.0 * bunchPowerNumerator) / bunchPowerDenominator;
            }
            else
            {
                // A zero denominator gives 1 ms per point.
                dwTimeInterval = 1;
            }
            return dwTimeInterval;
        }

        /// <summary>
        /// OpenRead fills these header objects in place; listX and listY stay unset until OpenRead
        /// runs.
        /// </summary>
        public GC7890DataFile()
        {
            m_FH = new DataFileHeader7890U();
            m_SH = new SignalHeader7890U();
        }
        /// <summary>
        /// ToArray returns a new array on each call, so changes to it do not reach the lists.
        /// </summary>
        public double[] GetYArray()
        {
            return listY.ToArray();
        }

        /// <summary>The times of the points, in minutes.</summary>
        public double[] GetXArray()
        {
            return listX.ToArray();
        }

        /// <summary>
        /// The first index 0 selects the time in minutes and 1 selects the response; for example,
        /// [0, 3] returns the fourth point's time, and anything outside 0..Count-1 throws.
        /// </summary>
        public double this[int iTimeOrAbundance, int jPointNumber]
        {
            get
            {
                if (iTimeOrAbundance != 0 && iTimeOrAbundance != 1)
                {
                    throw new IndexOutOfRangeException();
                }
                if (jPointNumber < 0 || listY.Count <= jPointNumber)
                {
                    throw new IndexOutOfRangeException();
                }
                if (iTimeOrAbundance == 0)
                {
                    return listX[jPointNumber];
                }
                return listY[jPointNumber];
            }
        }

        /// <summary>
        /// This and the following properties return file-header fields as m_FH.Read left them,
        /// without conversion.
        /// </summary>
        public string SampleName
        {
            get
            {
                return m_FH.SampleNameUStr;
            }
        }

        public string ActualBarcode
        {
            get
            {
                return m_FH.BarcodeUStr;
            }
        }

        public string Operator
        {
            get
            {
                return m_FH.OperatorUStr;
            }
        }

        public string DateTime
        {
            get
            {
                return m_FH.DateTimeUStr;
            }
        }

        public string MethodFile
        {
            get
            {
                return m_FH.MethodFileUStr;
            }
        }

        public int Vial
        {
            get
            {
                // The vial is the header's AlsBottle value.
                return m_FH.AlsBottle;
            }
        }

        public string InstrumentName
        {
            get
            {
                return m_FH.InstModelUStr;
            }
        }
    }

    /// <summary>
    /// Writes a data file incrementally from settings held by the base class: headers at offset 0,
    /// then raw doubles, then the headers again with the final statistics.
    /// </summary>
    public class RawdataFile7890 : ChromatographicRawdataFile
    {
        #region Overrides of DataFile

        private DataFileHeader7890U m_fileHeader = new DataFileHeader7890U();
        private SignalHeader7890U m_signalHeader = new SignalHeader7890U();
        /// <summary>
        /// Counts only the points that pass the delay test; it becomes NumRecords and sets the end
        /// time.
        /// </summary>
        private UInt32 m_dwNumCumulativePoints;
        /// <summary>
        /// The extreme starting values make the first point scanned replace both the minimum and
        /// the maximum.
        /// </summary>
        private double m_dMinResponseValue = 1e+300;
        private double m_dMaxResponseValue = -1e+300;
        /// <summary>
        /// Milliseconds between points, set in BeginStoringData; it stays at its prior value
        /// (initially 0) when the numerator is 0.
        /// </summary>
        private double m_dSampleIntervalInMilliseconds;
        /// <summary>
        /// Becomes the first signal's Zero field in UpdateFileStatistics.
        /// </summary>
        private double m_dFirstResponseValue;

        public override bool WriteHeader()
        {
            // All header fields are set before the seek; UpdateFileStatistics later writes these
            // same objects again with more fields filled in.
            m_fileHeader.set_InstrumentModel(m_strInstModel);

            m_signalHeader.m_signal[0].set_BunchPower(m_usBunchPowerNumerator, m_usBunchPowerDenominator);
            m_signalHeader.m_signalU.set_Units(m_strUnits);
            m_signalHeader.m_signalU.set_SignalDescription(m_strSigDesc);
            m_signalHeader.m_signalU.set_Slope(m_dSlope);
            m_signalHeader.m_signalU.set_Intercept(m_dYIntercept);

            m_fileHeader.set_Operator(m_strOperator);
            m_fileHeader.set_SampleName(m_strDataName);
            m_fileHeader.set_MethodFile(m_strMethodName);
            m_fileHeader.set_DateTime(m_strRunStartTime);
            m_fileHeader.set_ALSBottle(m_iAlsBottle);
            m_fileHeader.set_SequenceIndex(m_iSeqIndex);
            m_fileHeader.set_Replicate(m_iReplicate);
            m_fileHeader.set_Barcode(m_strActualBarcode);
            m_fileHeader.set_Inlet("GC");

            double dStartRetentionTime = Math.Min(650.0, m_dStartRetentionTimeMinutes);
            dStartRetentionTime = Math.Max(0.0, dStartRetentionTime);
            // Minutes times 60000 gives milliseconds, so 1.5 minutes becomes 90000.
            float fStartTime = (float)(m_dStartRetentionTimeMinutes * 60000);
            m_fileHeader.set_StartTime(fStartTime);
            // End time equals start time until UpdateFileStatistics sets the real end.
            m_fileHeader.set_EndTime(fStartTime);

            if (m_File != null)
            {
                // Seeking to 0 makes the headers occupy the start of the file, with the data
                // written after them.
                m_File.Seek(0x00, SeekOrigin.Begin);

                m_fileHeader.Write(m_File);
                m_signalHeader.Write(m_File);
                return true;
            }
            // With no writer open, the header objects are filled but nothing is written.
            return false;
        }

        public override bool WriteData(double[] pPoints, int nPoints, double dTheRunTime, double dDelayMinutes)
        {
            // This runs on each call while the count is still 0, so the saved value is the first
            // point of the first batch that gets counted.
            if ((m_dwNumCumulativePoints == 0))
            {
                // Save the first point.
                m_dFirstResponseValue = pPoints[0];
            }


            // The min/max scan covers every one of the first nPoints, whether or not the delay
            // lets them be written.
            for (int index = 0; index < nPoints; index++)
            {
                if (pPoints[index] > m_dMaxResponseValue)
                {
                    m_dMaxResponseValue = pPoints[index];
                }

                if (pPoints[index] < m_dMinResponseValue)
                {
                    m_dMinResponseValue = pPoints[index];
                }
            }

            //check item for delay time
            try
            {
                // This loop, the min/max scan and the point count use only the first nPoints.
                for (int k = 0; k < nPoints; k++)
                {
                    if (m_File != null)
                    {
                        if (dDelayMinutes > 0)
                        {
                            // When a delay is set, points are dropped until the run time reaches
                            // it, yet they still count toward the min/max.
                            if ((dTheRunTime > dDelayMinutes) || (dTheRunTime == dDelayMinutes))
                            {
                                m_File.Write(pPoints[k]);
                            }
                        }
                        else
                        {
                            m_File.Write(pPoints[k]);
                        }
                    }
                }
            }
            catch (IOException)
            {
                return false;
            }

            // Mirrors the write condition (no positive delay, or run time at least the delay), so
            // the count matches the batches that were written.
            if (!(dDelayMinutes > 0) || (dTheRunTime >= dDelayMinutes))
            {
                m_dwNumCumulativePoints += (UInt32)nPoints;
            }
            return true;
        }

        public override bool EndWritingData()
        {
            return true; // return true so that reprocess data will work without writing subsequent data.
        }
        public override bool BeginStoringData()
        {
            // Interval = 1000·denominator/numerator ms: (20, 1) gives 50 ms and (833, 10) gives
            // about 12.005 ms.
            if (0 != m_usBunchPowerNumerator)
            {
                m_dSampleIntervalInMilliseconds = 1000.0 * m_usBunchPowerDenominator / m_usBunchPowerNumerator;
            }
            return base.BeginStoringData();
        }
        public override bool EndStoringData(double dTheRuntime)
        {
            // Statistics and the rewritten headers go out before the base class finishes storing.
            UpdateFileStatistics(dTheRuntime);
            return base.EndStoringData(dTheRuntime);
        }

        /// <summary>
        /// Copies raw data file up to the current file pointer. 
        /// </summary>
        internal override bool Snapshot(string pSnapshotFileName)
        {
            // This class's EndWritingData override only returns true, so the base version is
            // called directly to end writing before the copy; writing resumes only if the copy
            // succeeded.
            base.EndWritingData();

            bool fResult = base.Snapshot(pSnapshotFileName);
            if (fResult)
            {
                fResult = BeginWritingData();
            }

            return fResult;
        }
        #endregion

        /// <summary>
        /// Convenience method for setting whole number sample rates in Hertz in the file header.
        /// </summary>
        /// <param name="dNumberOfPointsPerSecond">Whole number sample rate in Hertz (data points per second).
        /// Sample rates specified to 1 millisecond precision instead use the other <see cref="set_DataRateHz(ushort, ushort)"/>.</param>
        public void set_DataRateHz(double dNumberOfPointsPerSecond)
        {
            // Rounds to the nearest whole rate: 12.6 becomes 13, while 0.4 becomes 0, which
            // BeginStoringData then skips.
            m_usBunchPowerNumerator = (ushort)(dNumberOfPointsPerSecond + 0.5);
            m_usBunchPowerDenominator = (ushort)1;
        }

        /// <summary>
        /// Sets millisecond precision data files sample rate in Hertz.
        /// </summary>
        /// <param name="u16Numerator">Numerator component of sample rate in Hertz (data points per second). This value is the 
        /// sample rate in points and the denominator the duration these points were sampled over in seconds.</param>
        /// <param name="u16Denominator">Denominator component of sample rate in Hertz (data points per second). This value is the 
        /// duration these points were sampled over in seconds and the numerator the sample rate in points per second.</param>
        /// <remarks>
        /// For example, 80 points per second could be specified by (80,1) or (800, 10);
        /// 83.3 points per second could be specified by (833, 10).
        /// </remarks>
        public void set_DataRateHz(ushort u16Numerator, ushort u16Denominator)
        {
            // Stored as given; a zero numerator is handled in BeginStoringData by leaving the
            // interval unchanged.
            m_usBunchPowerNumerator = u16Numerator;
            m_usBunchPowerDenominator = u16Denominator;
        }
        /// <summary>
        /// Keeps track of the file header's key minimum and maximum data values as well as the file's endtime. 
        /// </summary>
        private void UpdateFileStatistics(double dTheRunTime)
        {
            double dStartRetentionTime = Math.Min(650.0, m_dStartRetentionTimeMinutes);
            dStartRetentionTime = Math.Max(0.0, dStartRetentionTime);
            // Same start-time calculation as WriteHeader.
            float fStartTime = (float)(m_dStartRetentionTimeMinutes * 60000);
            float fEndTime = fStartTime;

            // End = start + interval·(N−1): a start of 0, 50 ms and 1201 points give 60000 ms;
            // with 0 or 1 point the end equals the start.
            if (m_dwNumCumulativePoints > 1)
            {
                fEndTime += (float)(m_dSampleIntervalInMilliseconds * (m_dwNumCumulativePoints - 1));
            }

            m_fileHeader.set_EndTime(fEndTime);

            m_fileHeader.set_NumRecords(m_dwNumCumulativePoints);

            // The same min/max go to both file-header pairs and to the first signal entry,
            // narrowed to float.
            m_fileHeader.set_MinY((float)m_dMinResponseValue);
            m_fileHeader.set_MaxY((float)m_dMaxResponseValue);

            m_fileHeader.set_MinSignal((float)m_dMinResponseValue);
            m_fileHeader.set_MaxSignal((float)m_dMaxResponseValue);

            m_signalHeader.m_signal[0].set_Min((float)m_dMinResponseValue);
            m_signalHeader.m_signal[0].set_Max((float)m_dMaxResponseValue);
            m_signalHeader.m_signal[0].set_Zero((float)m_dFirstResponseValue);

            if (m_File != null)
            {
                // Rewrites both headers over the ones WriteHeader placed at the start; the
                // writer's position is then just after the headers.
                m_File.Seek(0x00, SeekOrigin.Begin);

                m_fileHeader.Write(m_File);
                m_signalHeader.Write(m_File);
            }
        }
    }
}
