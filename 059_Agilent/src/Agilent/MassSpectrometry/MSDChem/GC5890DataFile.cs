using System;
using System.IO;
using System.Collections.Generic; 
using System.Text;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class CVTINFO
    {
        public Int32  DataValue;       /* scaled or unscaled data value to plot */
        public double DataTime;        /* time to correscond to data value for plot */
        public double DataDelta;       /* time spacing between points for ID */
        public UInt16 SigID;           /* stores preceeding signal ID for later comparison */
        public UInt16 SigHdr_SigID;     /* local signal ID from previous read */
        public UInt16 SigHdr_nPts;      /* local number of pts left from prev read */
    }
    public class SignalInfoStruct5890
    {
        public Byte   Present;         /* flag to state if signal present/used */
        public Byte   WordAlign;       /* byte align pad */
        public UInt16 Detector;        /* detector letter here */
        public UInt16 Method;          /* method ? */
        public UInt32 Zero;           /* baseline offset of signal */
        public UInt32 Min;             /* Signal 10.1 - minimum output value - preserves 16-bit sentry */
        public UInt32 Max;             /* Signal 10.1 - maximum output value - preserves 16-bit sentry */
        public UInt32 BunchPower;      /* controls the time_base bunching; later chromatography progs only */
        public double PeakWidth;       /* width of narrowest peak detected in command file - design goal */
        public UInt32 Version;         /* 0 for version signal 1 files - originals, 1 - floating point */
        public double Slope
        {
            get;set;
        }
        public double Intercept
        {
            get;set;
        }
        public SignalInfoStruct5890()
        {
            Intercept = 0.0;
            Slope = 1.0;
        }
    }

    public class GC5890DataFile : IChemStationDataFile
    {
        /// <summary>
        /// File subtype codes; 108 and 130 select the Unicode header layout, any other value
        /// selects the old layout.
        /// </summary>
        internal const int END_FLAG = 0x0000;
        internal const int HG_GC_FILE_TYPE_8 = 8;
        internal const int HG_GC_FILE_TYPE_108 = 108;
        internal const int HG_LC_FILE_TYPE_30 = 30;
        internal const int HG_LC_FILE_TYPE_130 = 130; // our version, Unicode header

        // required properties for each child
        protected string m_strFileName; // we need the filename to reinit
        private FileStream m_fileStream;

        // ------------------------------
        // Header structs
        private DataFileHeader5890U     m_FH;
        private SignalInfoStruct5890[]  m_SH;

        // ------------------------------
        // work values
        List<double> listX;
        List<double> listY;

        int m_DataDelta;
        int m_i32FileSubType;
        /// <summary>
        /// Unicode files have their signal header at 4104 and data at 6144; the old layout uses 512
        /// and 1024.
        /// </summary>
        private bool IsUnicode5890SignalFile
        {
            get
            {
                return( (HG_LC_FILE_TYPE_130 == m_i32FileSubType) || (HG_GC_FILE_TYPE_108 == m_i32FileSubType));
            }
        }
        /// <summary>
        /// Opens the file, reads the headers, then decodes every point between StartTime and
        /// EndTime into listX (minutes) and listY (scaled values). Returns false only when the file
        /// cannot be opened for sharing; other read errors propagate.
        /// </summary>
        public bool OpenRead(string filename)
        {
            // Creates a FileStream 
            try
            {
                m_fileStream = new FileStream(
                    filename,
                    FileMode.Open, FileAccess.Read,
                    FileShare.Read);
            }
            catch (IOException)
            {
                return false;   // File sharing occurred
            }

            this.m_strFileName = filename;
            int iHeaderOffset = 0;
            BinaryReader binaryReader = new BinaryReader(m_fileStream, Encoding.Unicode);
            try
            {
                // The common header must be read first because the Unicode header follows it
                // directly in the stream with no seek.
                ReadCommon5890Header(binaryReader);
                
                if (IsUnicode5890SignalFile)
                {
                    // handle the UNICODE header
                    ReadUnicodeHeader(binaryReader);

                    // and the special signal header
                    iHeaderOffset = 4104;
                    binaryReader.BaseStream.Seek(iHeaderOffset, SeekOrigin.Begin);
                    ReadUnicodeLCStyleSignalHeader(binaryReader);
                }
                else
                {
                    // only one struct read here
                    iHeaderOffset = 512;
                    binaryReader.BaseStream.Seek(iHeaderOffset, SeekOrigin.Begin);
                    ReadOldStyleSignalHeader(binaryReader);
                }


                // our return values are in ms
                double[] adTimes = new double[2];
                adTimes[0] = m_FH.StartTime;
                adTimes[1] = m_FH.EndTime;

                // Data always starts at a fixed offset, whatever the header sizes read above.
                int iPointStart = ((IsUnicode5890SignalFile) ? 6144 : 1024);
                // this seek starts the data after any headers
                binaryReader.BaseStream.Seek(iPointStart, SeekOrigin.Begin);

                CVTINFO pState = new CVTINFO();
                /* init to this state for point processing */
                pState.DataValue = 0;
                pState.SigHdr_nPts = 0;
                pState.SigHdr_SigID = 0;
                pState.SigID = 0;
                pState.DataDelta = m_DataDelta;
                // Starts one delta early because fGetNextPoint adds DataDelta before the point is
                // used, so the first point lands on StartTime.
                pState.DataTime = (double)m_FH.StartTime - m_DataDelta;
                
                // prepare data structure
                listX = new List<double>(2048);
                listY = new List<double>(2048);

                // we want the FIRST signal present
                int iScale = ((1 == m_SH[0].Present) ? 0 : 1);


                // read until there are no more points or the end time is passed
                while (true)
                {
                    if (false == fGetNextPoint(binaryReader, pState))
                    {
                        break;
                    }

                    // Points before StartTime are decoded anyway, since each value is a difference
                    // from the one before.
                    if (pState.DataTime < adTimes[0])
                    {
                        continue;   // nothing to do here yet
                    }

                    if (pState.DataTime > adTimes[1])
                    {
                        break;
                    }

                    // by now we have a valid point. Now we need the apropriate scaling
                    double dDataValue = pState.DataValue * m_SH[iScale].Slope + m_SH[iScale].Intercept;
                    AppendPoint(listX, listY, pState.DataTime, dDataValue);
                }
            }
            finally
            {
                if (binaryReader != null)
                {
                    binaryReader.Dispose();
                }
            }

            return true;
        }

        // converts uint (UInt32) to ushort (UInt16)
        private UInt16 HIWORD(UInt32 u32)
        {
            // extract the bits representing the HIGH word
            return (UInt16)( (u32 & 0xFFFF0000) >> 16);
        }
        private UInt16 LOWORD(UInt32 u32)
        {
            // extract the bits representing the LOW word
            return (UInt16)(u32 & 0xFFFF);
        }

        private void ReadOldStyleSignalHeader(BinaryReader m_binaryReader)
        {
            int loopCounter = 0;
            for (loopCounter = 0; loopCounter < m_SH.Length; loopCounter++)
            {
                m_SH[loopCounter].Present = m_binaryReader.ReadByte();
                m_SH[loopCounter].WordAlign = m_binaryReader.ReadByte();
                m_SH[loopCounter].Detector = ByteDanceUtils.Swab16(m_binaryReader.ReadUInt16());
                m_SH[loopCounter].Method = ByteDanceUtils.Swab16(m_binaryReader.ReadUInt16());
                m_SH[loopCounter].Zero = ByteDanceUtils.Swab32(m_binaryReader.ReadUInt32());
                m_SH[loopCounter].Min = ByteDanceUtils.Swab32(m_binaryReader.ReadUInt32());
                m_SH[loopCounter].Max = ByteDanceUtils.Swab32(m_binaryReader.ReadUInt32());
                m_SH[loopCounter].BunchPower = ByteDanceUtils.Swab32(m_binaryReader.ReadUInt32());
                m_SH[loopCounter].PeakWidth = m_binaryReader.ReadDouble();
                m_SH[loopCounter].Version = ByteDanceUtils.Swab32(m_binaryReader.ReadUInt32());
            }

            // ----------------------
            //  set the DataDelta
            if (8 == m_i32FileSubType)
            {
                // Subtype 8 stores a power of two; for example BunchPower 3 gives 1000*8/20 = 400
                // ms per point.
                UInt32 ui32Power = m_SH[0].BunchPower;
                ui32Power = (1U << (int)ui32Power);	/* 2^bunch_power */
                m_DataDelta = (int)((1000 * ui32Power) / (20));
                return;
            }

            // ----------------------
            //  set the DataDelta
            UInt16 u16l = LOWORD(m_SH[0].BunchPower);
            UInt16 u16h = HIWORD(m_SH[0].BunchPower);
            m_DataDelta = 1000 * u16h / u16l;
            return;
        }

        /// <summary>
        /// Reads only the presence flags, time base and, for subtype 130, the scale of signal 0
        /// from the Unicode signal header, by fixed offsets from its start.
        /// </summary>
        private void ReadUnicodeLCStyleSignalHeader(BinaryReader m_binaryReader)
        {


            // store the beginning of the struct
            long lOffsetStructStart = m_binaryReader.BaseStream.Position;

            // The first sensor_present flag is at the start of the signal header,
            // the second one follows 33 bytes after the first.
            long lLocalOffset = 0;
            long m_lSignalHeaderLength = lOffsetStructStart;

            m_SH[0].Present = m_binaryReader.ReadByte();
            // Seeking 33 bytes after the one-byte flag puts the second flag at byte 34 of the
            // header.
            m_binaryReader.BaseStream.Seek(33, SeekOrigin.Current);
            m_SH[1].Present = m_binaryReader.ReadByte();
            lLocalOffset = m_lSignalHeaderLength + 18;
            if (0 == m_SH[0].Present)
            {
                // When signal 0 is absent the time base is read from the second signal's block, 34
                // bytes further on.
                lLocalOffset += 34;
            }
            m_binaryReader.BaseStream.Seek(lLocalOffset, SeekOrigin.Begin);


            UInt32 u32Bunchpower = 0;
            if (HG_GC_FILE_TYPE_108 == m_i32FileSubType) //bunchpower is a long
            {
                u32Bunchpower = m_binaryReader.ReadUInt32();
                u32Bunchpower = ByteDanceUtils.Swab32(u32Bunchpower);
                u32Bunchpower = (1U << (int)u32Bunchpower);	/* 2^bunch_power */
                m_DataDelta = (int)((1000 * u32Bunchpower) / (20));
                return;
            }
            // timebase is stored as two 16-bit values
            UInt16 u16l = m_binaryReader.ReadUInt16();
            UInt16 u16h = m_binaryReader.ReadUInt16();
            u16l = ByteDanceUtils.Swab16(u16l);
            u16h = ByteDanceUtils.Swab16(u16h);
            // Here the low half is the numerator, unlike the old layout; for example 1 and 5 give
            // 200 ms. A zero denominator throws.
            m_DataDelta = 1000 * u16l / u16h;

            // only read it back, if we have a signal for index 0
            if (1 == m_SH[0].Present)
            {
                // Intercept then slope are stored big-endian at byte 620 of the signal header.
                m_binaryReader.BaseStream.Seek(lOffsetStructStart + 620, SeekOrigin.Begin);
                byte[] source = m_binaryReader.ReadBytes(sizeof(Double));
                m_SH[0].Intercept = ByteDanceUtils.SwabDouble(source);
                source = m_binaryReader.ReadBytes(sizeof(Double));
                m_SH[0].Slope = ByteDanceUtils.SwabDouble(source);
            }

        }
        
        /// <summary>
        /// Reads the Unicode header right after the common header; each field is a length byte then
        /// a fixed number of two-byte characters, so every read must consume its full width to keep
        /// later fields aligned.
        /// </summary>
        private void ReadUnicodeHeader(BinaryReader binaryReader)
        {
            m_FH.HeaderSize = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.HeaderVersion = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            // The unicode header fields are stored as a string N plus N unicode chars
            Byte u8len = binaryReader.ReadByte();
            ReadUnicodeString(binaryReader, out m_FH.FileNumStr, u8len, 10);

            // This length byte is discarded, so FileStr reuses the length read for FileNumStr.
            binaryReader.ReadByte(); // get string length of this UDATA[] element and throw it away
            ReadUnicodeString(binaryReader, out m_FH.FileStr, u8len, 255);

            u8len = binaryReader.ReadByte();
            ReadUnicodeString(binaryReader, out m_FH.SampleName, u8len, 255);

            u8len = binaryReader.ReadByte();
            ReadUnicodeString(binaryReader, out m_FH.Barcode, u8len, 255);
            
            u8len = binaryReader.ReadByte();
            ReadUnicodeString(binaryReader, out m_FH.Operator, u8len, 255);
            
            u8len = binaryReader.ReadByte();
            ReadUnicodeString(binaryReader, out m_FH.DateTime, u8len, 50);
            
            u8len = binaryReader.ReadByte();
            ReadUnicodeString(binaryReader, out m_FH.InstModel, u8len, 20);
            
            u8len = binaryReader.ReadByte();
            ReadUnicodeString(binaryReader, out m_FH.Inlet, u8len, 20);

            // MethodFile uses its own length byte.
            u8len = binaryReader.ReadByte();
            ReadUnicodeString(binaryReader, out m_FH.MethodFile, u8len, 255);
            

        }
        
        /// <summary>
        /// Returns at most iNumCharsToReadFromFile characters and always advances by that many
        /// characters, skipping any padding past the stated length.
        /// </summary>
        private void ReadUnicodeString(BinaryReader binaryReader, out String unicodeStringFromFile, Int32 iNumCharsInString, Int32 iNumCharsToReadFromFile)
        {
            // this extracts a string from a file read in ReadUnicodeHeader(), must move istream pointer ourselves
            Int32   i; 
            StringBuilder outStr = new StringBuilder();
            Int32 ilNumCharsToAppendToString = Math.Min(iNumCharsInString, iNumCharsToReadFromFile);
            Int32 ilNumCharsToDelete = Math.Max(0, iNumCharsToReadFromFile - iNumCharsInString);
            
            // get the stuff to output & display
            for (i=0;i<ilNumCharsToAppendToString; i++)
            {
                outStr.Append(binaryReader.ReadChar());
            }

            // reads and flushes remaining unneeded bytes in the 2-byte char representation
            for (i=0; i<ilNumCharsToDelete; i++)
            {
                binaryReader.ReadChar();
            }
            unicodeStringFromFile = outStr.ToString();
        }

        /// <summary>
        /// Reads the old fixed header from offset 0; multi-byte numbers are big-endian and are
        /// swapped to host order.
        /// </summary>
        private void ReadCommon5890Header(BinaryReader binaryReader)
        {
            byte[] inString = new byte[256];
            inString = binaryReader.ReadBytes(4);
            m_FH.FileNumStr = ByteDanceUtils.PascalToCString(inString);
            inString = binaryReader.ReadBytes(20);
            m_FH.FileStr = ByteDanceUtils.PascalToCString(inString);
            inString = binaryReader.ReadBytes(62);
            m_FH.SampleName = ByteDanceUtils.PascalToCString(inString);
            inString = binaryReader.ReadBytes(62);
            m_FH.Barcode = ByteDanceUtils.PascalToCString(inString);
            inString = binaryReader.ReadBytes(30);
            m_FH.Operator = ByteDanceUtils.PascalToCString(inString);
            inString = binaryReader.ReadBytes(30);
            m_FH.DateTime = ByteDanceUtils.PascalToCString(inString);
            inString = binaryReader.ReadBytes(10);
            m_FH.InstModel = ByteDanceUtils.PascalToCString(inString);
            inString = binaryReader.ReadBytes(10);
            m_FH.Inlet = ByteDanceUtils.PascalToCString(inString);
            inString = binaryReader.ReadBytes(20);
            m_FH.MethodFile = ByteDanceUtils.PascalToCString(inString);
            m_FH.FileType = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.SeqIndex = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
            m_FH.AlsBottle = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
            m_FH.Replicate = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
            m_FH.DirEntType = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
            m_FH.DirOffset = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.DataOffset = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.RunTableOffset = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.NormOffset = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.ExtraRecords = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
            m_FH.NumRecords = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            // Times are read as unsigned and reinterpreted as signed, so values above
            // Int32.MaxValue become negative.
            var test = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.StartTime = (Int32)test;
            test = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.EndTime = (Int32)test;
            m_FH.MaxSignal = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.MinSignal = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.MaxY = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.MinY = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.MaxZ = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.MinZ = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            m_FH.Mode = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
        }
        private void AppendPoint(List<double> listX, List<double> listY, double dTime, double dAbund ) 
        {
            // Converts milliseconds to minutes; for example 90000 ms becomes 1.5.
            listX.Add(dTime/60000);
            listY.Add(dAbund);
        }
        

        /// <summary>
        /// Returns the next point of the first signal met in the data, updating DataValue and
        /// DataTime in pState; returns false when a block with signal ID 0 is reached.
        /// </summary>
        private bool fGetNextPoint(BinaryReader binaryReader, CVTINFO pState)
        {
            Boolean fExit = false;
            // A new block header is needed only when the current block's points are used up.
            if (0 == pState.SigHdr_nPts)
            {
                // all signals have not yet been read for this CVTLine point.
                // Get the number of data values each signal has
                pState.SigHdr_SigID = 0xFFFF;
                while (pState.SigHdr_SigID != pState.SigID)
                {
                    UInt16 temp = binaryReader.ReadUInt16();
                    // Block header word: upper four bits of the low byte are the signal ID, lower
                    // four bits plus the high byte give the point count, up to 4095.
                    pState.SigHdr_SigID = (UInt16)(LOBYTE(temp) / 16);
                    pState.SigHdr_nPts = (UInt16)(256 * LOBYTE((UInt16)(temp % 16)) + HIBYTE(temp));
                    if (0 == pState.SigID)
                    {
                        // The first block seen fixes which signal is followed for the rest of the
                        // file.
                        pState.SigID = pState.SigHdr_SigID;
                    }

                    if (0==pState.SigHdr_SigID)      // wrong file type: chromatographic not raw data
                    {
                        fExit = true;
                        break;
                    }

                    if (pState.SigHdr_SigID != pState.SigID || 0 == pState.SigHdr_nPts)
                    {
                        // skip the points of other signals and empty blocks
                        while (pState.SigHdr_nPts-- > 0)
                        {
                            // Points of other signals are decoded only to move past them,
                            // including any absolute 32-bit values.
                            ReadData(binaryReader, pState, 0);
                        }
                        pState.SigHdr_SigID = 0xFFFF;
                    }

                }
            }

            // read the next datapoint
            if (false == fExit)
            {
                pState.DataValue = ReadData(binaryReader, pState, pState.DataValue);
                pState.SigHdr_nPts--;
                pState.DataTime += pState.DataDelta;
            }

            return !fExit;
        }
        /// <summary>
        /// Decodes one value: a big-endian 16-bit difference added to DataValue, or the marker
        /// 0x8000 followed by a 32-bit absolute value.
        /// </summary>
        private int ReadData(BinaryReader binaryReader, CVTINFO pState, Int32 DataValue)
        {
            short sSignal = ByteDanceUtils.Swab16(binaryReader.ReadInt16());
            if (AbsoluteFlagDetected(sSignal))
            {
                // an absolute 32-bit value follows
                DataValue = ByteDanceUtils.Swab32(binaryReader.ReadInt32());
            }
            else
            {
                // Add the difference to the previous value to produce the next signal value
                DataValue += sSignal;
            }
            return DataValue;
        }
        private Boolean AbsoluteFlagDetected(short sSignal)
        {
            return ((UInt16)sSignal == 0x8000); // 0x8000 marks an absolute value; anything else is a relative pt
        }
        private int HIBYTE(UInt16 Temp)
        {
            return (Byte)((Temp & 0xFF00) >> 8);
        }
        private Byte LOBYTE(UInt16 Temp)
        {
            return (Byte)(Temp & 0xFF);
        }

        #region constructor
        public GC5890DataFile(int i32FileSubType)
        {
            m_i32FileSubType = i32FileSubType;

            // headers ...
            m_FH = new DataFileHeader5890U();

            m_SH = new SignalInfoStruct5890[2];
            // initialize 2 instances of the signal structure
            for(int i=0;i<m_SH.Length;i++)
            {
                m_SH[i] = new SignalInfoStruct5890();
            }
        }
        #endregion constructor
        #region IChemStationDataFile members
        public double[] GetYArray()
        {
            return listY.ToArray();
        }

        /// <summary>
        /// First index 0 returns time in minutes and 1 the scaled value; any other index, or a
        /// point outside the list, throws IndexOutOfRangeException. Valid only after a successful
        /// OpenRead.
        /// </summary>
        public double this[int iTimeOrAbundance, int jPointNumber]
        {//returns array value based on select (0-Time, 1-Abundance) and point number
            get
            {
                int i = iTimeOrAbundance;
                int j = jPointNumber;
                // exception handling
                if (0 != i && 1 != i )
                {
                    throw new IndexOutOfRangeException();
                }
                if ((0 > j) || (listY.Count <= j))
                {
                    throw new IndexOutOfRangeException();
                }

                // OK
                if (i == 0)
                {
                    return listX[j];
                }

                return listY[j];
            }
        }
        #endregion IChemStationDataFile Members

        #region header info
        public String SampleName
        {
            get
            {
                return m_FH.SampleName;
            }
        }
        public String ActualBarcode
        {
            get
            {
                return m_FH.Barcode;
            }
        }
        public String Operator
        {
            get
            {
                return m_FH.Operator;
            }
        }
        public String DateTime
        {
            get
            {
                return m_FH.DateTime;
            }
        }
        public String MethodFile
        {
            get
            {
                return m_FH.MethodFile;
            }
        }
        public Int32 Vial
        {
            get
            {
                return m_FH.AlsBottle;
            }
        }
        public String InstrumentName
        {
            get
            {
                return m_FH.InstModel;
            }
        }
        #endregion header info
    }
}
