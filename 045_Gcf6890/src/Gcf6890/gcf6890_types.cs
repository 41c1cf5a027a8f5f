/*
 * Reads GC 6890 chromatogram files, whose multi-byte values are stored big-endian. OBJOP_CREATE
 * builds the object from a path and checks the first four bytes; the two accepted codes select one
 * of two header layouts, and that choice sets every header-string offset, the data start and where
 * the sampling rate is read. Header accessors seek to fixed offsets and byte-swap what they read.
 * GetChromatogramByTime reads the time range, time step and initial value, then decodes the point
 * stream and keeps the points inside the requested window, in minutes. One BinaryReader is opened
 * on demand by Open and released by Close, and several accessors close it after use, so each read
 * path reopens it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

using Gcf6890;

namespace Gcf6890 {
    /// <summary>
    /// One 4-byte entry of the signal header's extension/checksum table, read as two Int16 values
    /// with no byte swap.
    /// </summary>
    class  FILE_EXT_CHECKSUM {
        Int16 u16FileExtension;
        Int16 u16FileCheckSum;
    
        /// <summary>
        /// Consumes exactly 4 bytes from the current reader position.
        /// </summary>
        internal void Read(BinaryReader m_br)
        {
	        u16FileExtension = m_br.ReadInt16();
	        u16FileCheckSum = m_br.ReadInt16();
        }
    }

    /// <summary>
    /// Fixed-layout signal header found at GCF6890_SIG1_HEADER_OFFSET. Only dwZero is used outside
    /// the class; the other fields are read so that the reader passes through the whole layout in
    /// order.
    /// </summary>
    class GCF6890_SIGNAL_HEADER
    {
        byte cPresent;
        byte cWordAlign;
        ushort wDetector;
        ushort wMethod;
        internal UInt32 dwZero;
        UInt32 dwMin;
        UInt32 dwMax;
        UInt32 dwBunchPower;
        UInt32[] dwPeakWidth = new UInt32[2];
        UInt32 dwVersion;
        byte[] unused1 = new byte[34];

        byte cUnitsStrlen;
        byte[] strUnits = new byte[16-1];  /* e.g. pA, mAu, ... */
        byte cSigDescStrLen;
        byte[] strSigDescr = new byte[40-1];

        double dIntercept;
        double dSlope;
        FILE_EXT_CHECKSUM [] /* GC6890_NUM_EXTCS */ fileExtChecksum = new FILE_EXT_CHECKSUM[16];
        byte[] /* GC6890_HEADER_FILLER */ filler = new byte[180];

        /// <summary>
        /// Reads fields in declaration order with no byte swapping, so the field order must match
        /// the file. Total consumed: 6 bytes of flags and words, 16 for the four UInt32s, 8 for the
        /// peak widths, 4 for the version, 34 unused, 1+15 for units, 1+39 for the description, 16
        /// for the two doubles, 64 for the table and 180 of filler, which makes 384 bytes.
        /// </summary>
        internal void Read(BinaryReader binaryReader)
        {
	        cPresent = binaryReader.ReadByte();
	        cWordAlign = binaryReader.ReadByte();
	        wDetector = binaryReader.ReadUInt16();
	        wMethod = binaryReader.ReadUInt16();
	        dwZero = binaryReader.ReadUInt32();
	        dwMin = binaryReader.ReadUInt32();
	        dwMax = binaryReader.ReadUInt32();
	        dwBunchPower = binaryReader.ReadUInt32();

	        // dwPeakWidth is a fixed two-element array, so this reads 8 bytes.
	        for(int k=0; k<dwPeakWidth.Length; k++)
	        {
		        dwPeakWidth[k] = binaryReader.ReadUInt32();
	        }

	        dwVersion = binaryReader.ReadUInt32();

	        for(int k=0; k<unused1.Length; k++)
	        {
		        unused1[k] = binaryReader.ReadByte();
	        }

	        // The length byte and the fixed 15-byte units buffer are both consumed here, whatever
	        // the length byte says.
	        cUnitsStrlen = binaryReader.ReadByte();

	        for(int k=0; k<strUnits.Length; k++)
	        {
		        strUnits[k] = binaryReader.ReadByte();
	        }

	        cSigDescStrLen = binaryReader.ReadByte();

	        for(int k=0; k<strSigDescr.Length; k++)
	        {
		        strSigDescr[k] = binaryReader.ReadByte();
	        }

	        dIntercept = binaryReader.ReadDouble();
	        dSlope = binaryReader.ReadDouble();

	        // Each of the 16 table entries is created here before it reads, because the array
	        // starts out full of nulls.
	        for(int k=0; k<fileExtChecksum.Length; k++)
	        {
                fileExtChecksum[k] = new FILE_EXT_CHECKSUM();
		        fileExtChecksum[k].Read(binaryReader);
	        }

	        for(int k=0; k<filler.Length; k++)
	        {
		        filler[k] = binaryReader.ReadByte();
	        }
        }
    }

    /// <summary>
    /// Working buffer for one extraction. xData holds times in minutes and yData holds intensities.
    /// CurrentPts counts appended points. AllocatedPts is a separate capacity count kept next to
    /// the lists, which grow on their own with each Add.
    /// </summary>
    class DATASTRUCT
    {
        internal UInt32 CurrentPts;
        internal UInt32 AllocatedPts;
        internal List<double> xData;
        internal List<double> yData;
    }

    /// <summary>
    /// Decoder state carried from one fGetNextPoint call to the next. dX is the current value and
    /// dDX its first difference, with dXold and dDXold holding the previous ones. D2X is the raw
    /// second difference just read. The hole fields describe a time gap, and dScale multiplies
    /// every decoded value.
    /// </summary>
    class fUNPACK_6890_STATE
    {
        internal double dXold;
        internal double dDXold;
        internal double dX;
        internal double dDX;
        internal Int16 D2X;
        internal int lHoleStartTime;
        internal int lHoleEndTime;
        internal bool fGap;

        internal Int16 InitTest;
        internal double dScale;
    }


    /// <summary>
    /// The offsets below are absolute byte positions from the start of the file, used with
    /// Seek(SeekOrigin.Begin).
    /// </summary>
    public class OBJ_GC6890FILE: OBJ_BASECLASS, IChromatographicDataFile, IDisposable {
	    internal const Int32 ID_FILE_TYPE = 0xf8;	/* 248: GC6890 */
	    internal const Int32 ID_ALS_BOTTLE = 0xfe;	/* 254: GC6890 */
	    internal const Int32 ID_SEQ_INDEX = 0xfc;	/* 252: GC6890 */
	    internal const Int32 ID_REPLICATE = 0x100;	/* 256: GC6890: Replicate */
	    internal const Int32 OPERATOR_OF = 0x94;	/* 148: GC6890 */
	    internal const Int32 DIROFFSET_OF = 0x104;	/* 260: GC6890 */
	    internal const Int32 DATAOFFSET_OF = 0x108;	/* 264: GC6890 */
	    internal const Int32 NUMRECS_OF = 0x116;	/* 278: GC6890 */
	    /// <summary>
	    /// Start and end retention times are stored as 4-byte big-endian floats, in milliseconds,
	    /// at these two offsets.
	    /// </summary>
	    internal const Int32 OFFSET_START_TIME = 0x11a;	/* 282: GC6890 */
	    internal const Int32 OFFSET_END_TIME = 0x11e;	/* 286: GC6890 */
	    internal const Int32 MAXSIG_OF = 0x122;	/* 290: GC6890 */
	    /// <summary>
	    /// Sampling-rate words are read here in the standard layout and at the CHEMPORT32 offset in
	    /// the extended layout.
	    /// </summary>
	    internal const Int32 OFFSET_BUNCHPOWER = 0x212;	/* 530: GC6890 */
	    internal const Int32 OFFSET_BUNCHPOWER_CHEMPORT32 = 0x101A;	/* 4122: GC6890 - CHEMPORT32 MODE */
	    internal const Int32 GCF6890_SIG1_HEADER_OFFSET = 0x200;	/* 512: GC6890 */

        /// <summary>
        /// Shared by every reader method. It is null while closed, and Open creates it only when it
        /// is null.
        /// </summary>
        BinaryReader m_br = null;
        /// <summary>
        /// Set by CheckFileTypeCode from the file's type code and fixed for the object's lifetime.
        /// </summary>
        bool m_bUsesExtendedHeader = false;

	    internal string m_fullFileName = string.Empty;
	    internal string m_dispFileName = string.Empty;
        /// <summary>
        /// Filled from the GC6890SCALE macro scalar by CheckForScaleOverride. A value of zero is
        /// replaced by 1.0 when a chromatogram is read.
        /// </summary>
        double dScaleFactor;

        /// <summary>
        /// Only stores the absolute path and does no file I/O; OBJOP_CREATE does the file check.
        /// </summary>
        private OBJ_GC6890FILE(string fileName)
	    {
            // The OBJOP_CREATE passes a file name here
            m_fullFileName = System.IO.Path.GetFullPath(fileName);
        }

	    //*******************************************************
	    // OBJOP_DUPLICATE
	    //
	    // This function is called to duplicate contents of a DORMEREX
	    // object. Duplication is not supported.
	    //
	    public override void OBJOP_DUPLICATE(out OBJ_BASECLASS objDuplicate)
		{
            // Always throws, so these objects cannot be copied through the command processor.
            throw new Exception(Gcf6890.Properties.Resources.ERR_NOT_IMPLEMENTED);
		}

		//*******************************************************
		//	OBJOP_DESTROY - the finalizer
		//
		//  called when the client script operator calls the object
		//  destructor. Closes the reader of the datafile that is
		//  associated with the DORMEREX object.
		//
		public override void OBJOP_DESTROY()
		{

			// Releases the reader through Close; calling it again is harmless because Close checks
			// for null.
			Dispose();

			System.GC.SuppressFinalize(this);
		}


		//*******************************************************
		// ToString()
		//
		// Here we override the default ToString() method so that
		// the display file name of the data file is shown.
		//
		// Note that we want to return a string that depends on the
		// state of the object, as opposed to returning a fixed name
		// that identifies the object type.
		//
		public override string ToString()
		{
			// m_dispFileName stays empty until the creator sets it after OBJOP_CREATE, so an
			// object built only through OBJOP_CREATE shows an empty name here.
			return string.Format(Gcf6890.Properties.Resources.IDS_6890_FILE_ID, m_dispFileName);
		}
		

		//*******************************************************
		//
		// OBJOP_GETCLASS
		//
		// This function returns the class name of the object.
		//
		public static string OBJOP_GETCLASS()
		{
			return "6890 File";
		}
		//*******************************************************
		//
		// GC6890FILE OBJOP_CREATE()
		//
        // Called by CP_COMMAND_HANDLER gcf6890_command_gc6890file()
		//
		public static void OBJOP_CREATE(string strDataName, out OBJ_GC6890FILE dataFileObj)
		{
			// The file is opened by CheckFileTypeCode and left open. A file that cannot be opened,
			// or that has the wrong code, makes this method throw.
			dataFileObj = new OBJ_GC6890FILE(strDataName);
		    // May throw, but no guarantee that object would be destroyed, as dataFileObj is lost.
		    dataFileObj.CheckFileTypeCode();
		}

	    /// <summary>
	    /// Called at creation. Throws if file code does not match expectations.
	    /// Sets m_bUsesExtendedHeader.
	    /// </summary>
	    void CheckFileTypeCode()
		{
            UInt32 dwFileTypeCode;

            Open();

            // The first four bytes are read as a little-endian value without Swab32, so the two
            // codes compared below are written in that raw order.
            dwFileTypeCode = m_br.ReadUInt32();

		    if (dwFileTypeCode != 0x313802 && dwFileTypeCode != 0x31383103)
            {
                throw new CommandProcessorException("ERR_FILE_CODE_MISMATCH",
                    Gcf6890.Properties.Resources.ERR_FILE_CODE_MISMATCH);
		    }

		    // Only the second accepted code selects the extended layout; every later offset choice
		    // depends on this flag.
		    m_bUsesExtendedHeader = (dwFileTypeCode == 0x31383103);
		}

        /// <summary>
        /// Convenience method.
        /// Open file from m_fullFileName passed at construction.
        /// Creates the m_br BinaryReader.
        /// </summary>
	    private void Open()
        {
            // Reuses an existing reader, so calling Open twice does not reopen the file or reset
            // its position.
            if (null == m_br)
            {             
                if (false == DataFileUtilities.DoCreateFileReader(m_fullFileName, out m_br))
                {
                    throw new CommandProcessorException("IDS_ERR_FCOMMON_DATAFILE"
                        , String.Format(Gcf6890.Properties.Resources.IDS_ERR_FCOMMON_DATAFILE, m_fullFileName));
                }
            }
        }

        /// <summary>
        /// Setting m_br to null lets the next Open create a fresh reader.
        /// </summary>
        internal void Close()
        {
            if (null != m_br)
            {
                m_br.Close();
                m_br = null;
            }          
        }

		/// <summary>
		/// Each GetHeaderString and GetHeaderInteger call opens and closes the reader on its own,
		/// so the order of these calls does not matter. GetTimeRange runs last and leaves the
		/// reader open.
		/// </summary>
		internal void EchoHeaderInfoToCPvars(CommandProcessor cp)
		{
			string strAcqMethod;
			GetHeaderString(HeaderStringCodes.DORMEREX_BASICINFO_ACQMETHODSTR, out strAcqMethod);
			string strOperatorName;
			GetHeaderString(HeaderStringCodes.DORMEREX_BASICINFO_OPERATORNAME, out strOperatorName);
			string strSampleName;
			GetHeaderString(HeaderStringCodes.DORMEREX_BASICINFO_SAMPLENAME, out strSampleName);
			string strSampleAmount;
			GetHeaderString(HeaderStringCodes.DORMEREX_BASICINFO_SAMPLEAMOUNT, out strSampleAmount);
			string strInstModelName;
			GetHeaderString(HeaderStringCodes.DORMEREX_BASICINFO_INSTMODELNAME, out strInstModelName);
			string strMiscInfo;
			GetHeaderString(HeaderStringCodes.DORMEREX_BASICINFO_MISCINFO, out strMiscInfo);
			string strVialLocation;
			GetHeaderString(HeaderStringCodes.DORMEREX_BASICINFO_VIALLOCATION, out strVialLocation);
			string strHostName;
			GetHeaderString(HeaderStringCodes.DORMEREX_BASICINFO_HOSTNAME, out strHostName);
			string injectionDateTime;
			GetHeaderString(HeaderStringCodes.DORMEREX_BASICINFO_INJECTIONDATETIME, out injectionDateTime);

			double startTimeInMinute, endTimeInMinute, bunchPower;
			double intSeqTemplate, intRackPosition, intVialPosition;
			int i32HeaderInteger;
			// Each integer header value is widened to double for the macro-variable setter, in the
			// argument order that setter takes.
			GetHeaderInteger(HeaderIntegerCodes.DORMEREX_BASICINFO_ALSBOTTLE, out i32HeaderInteger);
			intSeqTemplate = i32HeaderInteger;
			GetHeaderInteger(HeaderIntegerCodes.DORMEREX_BASICINFO_SEQINDEX, out i32HeaderInteger);
			intRackPosition = i32HeaderInteger;
			GetHeaderInteger(HeaderIntegerCodes.DORMEREX_BASICINFO_REPLICATE, out i32HeaderInteger);
			intVialPosition = i32HeaderInteger;
			GetHeaderInteger(HeaderIntegerCodes.DORMEREX_BASICINFO_FILETYPE, out i32HeaderInteger);
			bunchPower = i32HeaderInteger;

			GetTimeRange(out startTimeInMinute, out endTimeInMinute);

			// Store header information in various CP macro variables
			DataFileUtilities.SetStandardFileCmdHdrVars(cp,
				strAcqMethod, strOperatorName, strSampleName, strSampleAmount, strInstModelName, strMiscInfo, strHostName,
				intSeqTemplate, intRackPosition, intVialPosition, strVialLocation, injectionDateTime,
				startTimeInMinute, endTimeInMinute, bunchPower);
		}

		/// <summary>
		/// dScaleFactor receives the out value from TryGetScalar, and the boolean result is not
		/// used. This must run before GetChromatogramByTime for the override to take effect.
		/// </summary>
		internal void CheckForScaleOverride(CommandProcessor cp)
		{
            if (cp.TryGetScalar("GC6890SCALE", out dScaleFactor))
            {
            }
		}

		//*********************************************************
		//	void GetChromatogramByTime()
		//
		// Primary loop to extract a chromatogram from a GC.6890 file.
		// The loop traverses the timeline of a chromatogram, appending times and intensities to raw data.
		// The time step in ms is (bunch scale * 1000) / bunch power, read from the file header.
		//
		public void GetChromatogramByTime(double dTimeRangeLowInMinutes, double dTimeRangeHighInMinutes,
			out double[] timesInMinutes, out double[] intensities)
		{
			// This instance is replaced by InitializeDataRep below.
			DATASTRUCT dataStruct = new DATASTRUCT();
			fUNPACK_6890_STATE unpack6890State = new fUNPACK_6890_STATE();

			// set the scale factor to the scalar value if it has been defined
			// we dont do a test on the return value because it might be 0.0
			if (dScaleFactor <= 0.0 && dScaleFactor == 0.0) {
				dScaleFactor = 1.0;
			}

			unpack6890State.dXold = 0.0;
			unpack6890State.dDXold = 0.0;
			unpack6890State.dScale = dScaleFactor;
			unpack6890State.fGap = false;

            // Setup the data object to put some data in to (to be filled in later)
            InitializeDataRep(out dataStruct);

            // times are in ms *not* minutes
            int iStartTime = (int)Math.Round(GetStartRetentionTime());
            int iEndTime = (int)Math.Round(GetEndRetentionTime());
            UInt32 uTimeRangeLowInMs, uTimeRangeHighInMs;
            // Equal low and high bounds mean the whole file: the window becomes 0 to
            // Int32.MaxValue ms. Otherwise minutes become ms, so 1.0 to 2.5 min gives 60000 to
            // 150000 ms.
            if (dTimeRangeHighInMinutes == dTimeRangeLowInMinutes) {
                uTimeRangeLowInMs = 0;
                uTimeRangeHighInMs = (UInt32)Int32.MaxValue;
            } else {
				uTimeRangeLowInMs = (UInt32)Math.Round(dTimeRangeLowInMinutes * 60000.0);
				uTimeRangeHighInMs = (UInt32)Math.Round(dTimeRangeHighInMinutes * 60000.0);
            }

			unpack6890State.InitTest = 0;	/* default code path */

			// If the file doesn't provide a valid time range, fail with invalid file
			if (iEndTime <= 0 || iStartTime > iEndTime) {
				dataStruct.xData = null;
				dataStruct.yData = null;
				dataStruct = null;
                throw new CommandProcessorException("IDS_ERR_INVALID_FILE", Gcf6890.Properties.Resources.IDS_ERR_INVALID_FILE);

			}

			// GetTimeDelta opens the reader, and GetInitialPoint relies on that, because it seeks
			// without calling Open itself.
			int nTimeInterval = (int)GetTimeDelta();

			// Get initial point. Read and store initial abundance.
			GetInitialPoint(out unpack6890State.dXold);

			// Parse the datafile
            Open();
			// data offset for ChemPort 32 512 + 512 * 11 = 6144
		    int dataOffset = GetDataOffset();
		    // The seek to the point stream must come after GetInitialPoint, which leaves the
		    // reader at the end of the signal header.
		    m_br.BaseStream.Seek(dataOffset, SeekOrigin.Begin);

            // Walk the timeline
			int currentTime = iStartTime;
			// currentTime moves by one time step per decoded point, so the position in time comes
			// from the count of points read and is not stored in the file.
			while (currentTime <= iEndTime) {

				// we're done if we have gone past the end of file
				if (false == fGetNextPoint(unpack6890State)) {
					break;
				}

				// Don't append data points in time-holes.
				if (unpack6890State.fGap == true) {
					// For a hole, currentTime is set one step before the hole's end time, and no
					// point is appended for the hole record itself.
					currentTime = unpack6890State.lHoleEndTime - nTimeInterval;
					unpack6890State.fGap = false;
				} else {
					// If the current time is after the start, but before the end then we use this data.
					if (currentTime >= iStartTime && currentTime <= iEndTime) {
						// The window check compares int against uint, so both sides are widened to
						// long and a negative currentTime never passes the low bound.
						if (currentTime >= uTimeRangeLowInMs && currentTime <= uTimeRangeHighInMs) {
							AppendPoint(dataStruct, currentTime, unpack6890State.dX);
						}
						else if (currentTime > uTimeRangeHighInMs) {
							// Points come in time order, so the first time past the window ends
							// the read early.
							break;
						}
					}

					currentTime += nTimeInterval;
				}
			}

            // Copy the collected points into lists sized to the point count
			CleanUpDataRep(dataStruct);

			// The arrays are copied from the lists that CleanUpDataRep resized to CurrentPts, so
			// their length equals the number of appended points.
			timesInMinutes = dataStruct.xData.ToArray();
			intensities = dataStruct.yData.ToArray();

			// GetNumPoints returns this value, which stays 0 until a chromatogram has been read.
			m_numPts = dataStruct.CurrentPts;

			dataStruct = null;

            // The reader is closed only on normal completion. If an exception is thrown it stays
            // open until Close or Dispose.
            Close();

		}

        /// <summary>
        /// Builds new lists sized to CurrentPts. The first loop copies the collected points, up to
        /// the smaller of the two counts, and the second pads with zeros whenever AllocatedPts is
        /// below CurrentPts.
        /// </summary>
        private void CleanUpDataRep(DATASTRUCT dataStruct)
        {
            uint currentPts = dataStruct.CurrentPts;

            var tempXdata = new List<double>((int)currentPts);
            var tempYdata = new List<double>((int)currentPts);
            uint minAllocated = Math.Min(dataStruct.AllocatedPts, currentPts);
            int j;
            for (j = 0; j < minAllocated; j++) {
                tempXdata.Add(dataStruct.xData[j]);
                tempYdata.Add(dataStruct.yData[j]);
            }

            for (j = (int)dataStruct.AllocatedPts; j < currentPts; j++) {
                tempXdata.Add(0.0);
                tempYdata.Add(0.0);
            }

            dataStruct.AllocatedPts = currentPts;
            dataStruct.xData.Clear();
            dataStruct.yData.Clear();
            dataStruct.xData = tempXdata;
            dataStruct.yData = tempYdata;
        }

        /// <summary>
        /// Enlarges the capacity count before the point is added, so after each append CurrentPts
        /// is no more than AllocatedPts.
        /// </summary>
        private void AppendPoint(DATASTRUCT dataStruct, double dTime, double dAbund)
        {
            if (dataStruct.CurrentPts >= dataStruct.AllocatedPts)
            {
                // resize
                EnlargeDataRep(dataStruct);
            }

            // ms to minutes
            dataStruct.xData.Add(dTime / 60000.0);
            dataStruct.yData.Add(dAbund);

            dataStruct.CurrentPts++;
        }

        /// <summary>
        /// Grows by a quarter of the current count, with at least 500; from 50 the count goes to
        /// 550, then to 687 through integer division.
        /// </summary>
        private void EnlargeDataRep(DATASTRUCT dataStruct)
        {

            uint additionalAlloc = Math.Max(dataStruct.AllocatedPts / 4, 500);
            uint newAllocated =  dataStruct.AllocatedPts + additionalAlloc;

            dataStruct.AllocatedPts = newAllocated;
        }

        // Unpack the GC.6890 2-byte deltas between successive y-values.
        private bool fGetNextPoint(fUNPACK_6890_STATE unpack6890State)
        {
            Int32 int32Read;

            if (m_br.BaseStream.Position == m_br.BaseStream.Length) {
				return false;
			}

			Int16 int16Read;
			// Read and swap the compressed delta
			int16Read = m_br.ReadInt16();	/* 2byte IntAbund*/
			// Every multi-byte value in the stream is big-endian, while BinaryReader reads
			// little-endian, so each read is byte-swapped.
			unpack6890State.D2X = (Int16)Swab16((UInt16)int16Read);

            // 2 byte abundance. Casting to short so sign takes care of itself.
            if (unpack6890State.D2X == 0x7FFF)
            {
                // We have found the top end of a valid 6-byte value or a hole

                unpack6890State.dDX = 0.0;

                int16Read = m_br.ReadInt16();	/* 2byte upper exp */

                Int16 hi32 = (Int16)Swab16((UInt16)int16Read);
                int32Read = m_br.ReadInt32();
                UInt32 lo32 = Swab32((UInt32)int32Read);

                
                // A high word of 0x7FFF with a zero low word marks a hole. Two more 4-byte
                // big-endian times follow, and dX is left unchanged.
                if ((hi32 == 0x7FFF) && (lo32 == 0))
                {	/* A hole is indicated */

                    // Read and set the start and end times
                    int32Read = m_br.ReadInt32();
                    unpack6890State.lHoleStartTime = (int)Swab32((UInt32)int32Read);

                    int32Read = m_br.ReadInt32();
                    unpack6890State.lHoleEndTime = (int)Swab32((UInt32)int32Read);

                    unpack6890State.fGap = true;

                }
                else
                {
                    // Absolute value = hi32 * 2^32 + lo32, scaled. hi32 is signed, so a negative
                    // high word gives a negative value.
                    unpack6890State.dX = (hi32 * 65536.0 * 65536.0 + lo32)
                        * unpack6890State.dScale;
                }
            }
            else
            {

                if (unpack6890State.InitTest > 0)
                {

                    if (unpack6890State.InitTest == 1)
                    {
                        long int16Abundance = unpack6890State.D2X;
                        if (unpack6890State.D2X < 0)
                        {
                            int16Abundance = -(int16Abundance);
                        }

                        double dx2;
                        if (unpack6890State.dDX > 0.0) {
                            dx2 = unpack6890State.dDX;
                        }
                        else {
                            dx2 = -unpack6890State.dDX;
                        }

                        if (dx2 > (10 * int16Abundance) * unpack6890State.dScale)
                        {
                            unpack6890State.dDX = 0.0;

                            unpack6890State.dX = unpack6890State.dX - unpack6890State.dDXold;
                            unpack6890State.dDXold = 0.0;
                            unpack6890State.dXold = unpack6890State.dX;
                        }
                    }

                    unpack6890State.InitTest--;
                }

                unpack6890State.dDX = unpack6890State.D2X * unpack6890State.dScale + unpack6890State.dDXold;

                unpack6890State.dX = unpack6890State.dDX + unpack6890State.dXold;
            }

            // Store working data to the state struct for next loop
            unpack6890State.dXold = unpack6890State.dX;
            unpack6890State.dDXold = unpack6890State.dDX;

            return true;
        }

        /// <summary>
        /// The point stream begins at 1024 bytes in the standard layout and at 6144 bytes in the
        /// extended one.
        /// </summary>
        private int GetDataOffset()
        {
            if(!m_bUsesExtendedHeader)
                return 0x400;

            return 0x1800;
        }

        /// <summary>
        /// Always reads the signal header at 512 bytes, whatever the layout. Its dwZero field,
        /// swapped and reinterpreted as a float bit pattern, becomes the starting value for the
        /// decoder.
        /// </summary>
        private void GetInitialPoint(out double dInitialAbundance)
        {
		    int siStartOffset = GCF6890_SIG1_HEADER_OFFSET;

            // Navigate to chromatogram header
            m_br.BaseStream.Seek(siStartOffset, SeekOrigin.Begin);

            // Read the signal header
		    GCF6890_SIGNAL_HEADER hdrInfo = new GCF6890_SIGNAL_HEADER();
	        hdrInfo.Read(m_br);

            // Byte swap and cast to a double
	        float dVal = BitConverter.ToSingle(BitConverter.GetBytes(Swab32(hdrInfo.dwZero)), 0);
		    dInitialAbundance = dVal;
        }

        // Time delta in ms between points, from bunch scale and bunch power
        private UInt32 GetTimeDelta()
	    {
		    Open();

		    int nOffset;

            if (m_bUsesExtendedHeader) {
                nOffset = OFFSET_BUNCHPOWER_CHEMPORT32;
            } else {
                nOffset = OFFSET_BUNCHPOWER;
            }

            m_br.BaseStream.Seek(nOffset, SeekOrigin.Begin);
	        UInt16 bunchScale = m_br.ReadUInt16();	/* Sampling Rate Numerator */
	        UInt16 bunchPower = m_br.ReadUInt16();
		    bunchScale = Swab16(bunchScale);
		    bunchPower = Swab16(bunchPower);

		    // bunchScale is promoted to int here, so the largest value, 65535000, fits without
		    // overflow.
		    UInt32 nTimeDelta = (UInt32)(bunchScale * 1000);

		    if (bunchPower > 0) {
			    nTimeDelta /= bunchPower;
		    }
		    else {
			    nTimeDelta = 1;
            }

		    return nTimeDelta;
	    }


        /// <summary>
        /// Swap byte order of 32 bit unsigned integer.
        /// </summary>
        private static UInt32 Swab32(UInt32 s)
        {
            byte d = (byte)((s & 0x000000FF));
            byte c = (byte)((s & 0x0000FF00) >> 8);
            byte b = (byte)((s & 0x00FF0000) >> 16);
            byte a = (byte)((s & 0xFF000000) >> 24);

            UInt32 reversed = (UInt32)(d << 24) | (UInt32)(c << 16) | (UInt32)(b << 8) | (UInt32)a;
            return reversed;
        }

        /// <summary>
        /// Swap byte order of 16 bit unsigned integer.
        /// </summary>
        internal static UInt16 Swab16(UInt16 i) {
            int hi = (i << 8) & 0xff00;
            int lo = (i >> 8) & 0xff;
            return (UInt16)(hi | lo);
        }

        private double GetEndRetentionTime()
	    {
		    Open();

            m_br.BaseStream.Seek(OFFSET_END_TIME, SeekOrigin.Begin);
            // The 4 big-endian bytes are swapped and then reinterpreted as float bits, which is
            // not a numeric conversion. The value is in ms.
            float endTime = BitConverter.ToSingle(BitConverter.GetBytes(Swab32(m_br.ReadUInt32())), 0);

		    return endTime;
	    }

        private double GetStartRetentionTime()
	    {
		    Open();

            m_br.BaseStream.Seek(OFFSET_START_TIME, SeekOrigin.Begin);
            float startTime = BitConverter.ToSingle(BitConverter.GetBytes(Swab32(m_br.ReadUInt32())), 0);

		    return startTime;
	    }

        /// <summary>
        /// Starts with an empty buffer and a capacity count of 50.
        /// </summary>
        private void InitializeDataRep(out DATASTRUCT dataStruct)
        {
            dataStruct = new DATASTRUCT();
            dataStruct.CurrentPts = 0;
            dataStruct.xData = new List<double>(50);
            dataStruct.yData = new List<double>(50);
            dataStruct.AllocatedPts = 50;
        }

        /// <summary>
        /// originally GetHeaderIntegerEx in native CP code 
        /// </summary>
        public void GetHeaderInteger(HeaderIntegerCodes integerCode, out int i32HeaderInteger)
	    {
		    Open();

		    int nMem;
		    bool is16bit;
		    switch(integerCode)
		    {
			    case HeaderIntegerCodes.DORMEREX_BASICINFO_ALSBOTTLE:
				    nMem = ID_ALS_BOTTLE;		// alsbottle
				    is16bit=true;
				    break;
			    case HeaderIntegerCodes.DORMEREX_BASICINFO_SEQINDEX:
				    nMem = ID_SEQ_INDEX;		// seqindex
				    is16bit=true;
				    break;
			    case HeaderIntegerCodes.DORMEREX_BASICINFO_REPLICATE:
				    nMem = ID_REPLICATE;		// REPLICATE
				    is16bit=true;
				    break;
			    case HeaderIntegerCodes.DORMEREX_BASICINFO_FILETYPE:
			    default:
				    nMem = ID_FILE_TYPE;		// file type
				    is16bit=false;
				    break;
		    }

            int headerInt;
		    // A 16-bit value is swapped and then cast to short, so the sign is kept: raw bytes FF
		    // FF give -1.
		    if(is16bit)
		    {
                short hibits;
                GetHeaderInt16(nMem, out hibits);
                headerInt = hibits;
			}
			else
			{
                int lobits;
				GetHeaderInt32(nMem, out lobits);
                headerInt = lobits;
			}

            i32HeaderInteger = headerInt;

            Close();
	    }

        void GetHeaderInt32(Int32 offsetID, out Int32 i32Result)
	    {
            m_br.BaseStream.Seek(offsetID, SeekOrigin.Begin);
            UInt32 word = m_br.ReadUInt32();

            i32Result = (Int32)Swab32(word);
	    }
	
      	void GetHeaderInt16(Int32 offsetID, out Int16 i32Result)
	    {
		    m_br.BaseStream.Seek(offsetID, SeekOrigin.Begin);
            UInt16 short_temp = m_br.ReadUInt16();

            i32Result = (short)Swab16(short_temp);
	    }

 
        /// <summary>
        /// Some codes return without reading the file: ACQMETHODSTR and SAMPLEAMOUNT give empty
        /// strings, and the two file-name codes return the stored names. Any other code picks an
        /// offset from the header layout, and the default case also covers codes not listed, such
        /// as the injection date and time.
        /// </summary>
        public void GetHeaderString(HeaderStringCodes stringCode, out string headerString)
        {
            int offset;
            bool useExtendedHeaderOffsets = m_bUsesExtendedHeader;

            switch (stringCode)
            {
                case HeaderStringCodes.DORMEREX_BASICINFO_ACQMETHODSTR:
                case HeaderStringCodes.DORMEREX_BASICINFO_SAMPLEAMOUNT:
                    headerString = string.Empty;
                    return;
                case HeaderStringCodes.DORMEREX_STRING_FULL_FILENAME:
                    headerString = this.m_fullFileName;
                    return;
                case HeaderStringCodes.DORMEREX_STRING_DISPLAY_FILENAME:
                    headerString = this.m_dispFileName;
                    return;

                case HeaderStringCodes.DORMEREX_BASICINFO_OPERATORNAME:
                    offset = m_bUsesExtendedHeader ? 0x035A : 0x18;
                    break;
                case HeaderStringCodes.DORMEREX_BASICINFO_SAMPLENAME:
                    offset = m_bUsesExtendedHeader ? 0x0559 : 0x56;
                    break;
                case HeaderStringCodes.DORMEREX_BASICINFO_INSTMODELNAME:
                    offset = m_bUsesExtendedHeader ? 0x09BC : 0xD0;
                    break;

                case HeaderStringCodes.DORMEREX_BASICINFO_MISCINFO:
                    offset = m_bUsesExtendedHeader ? 0x09E5 : 0xDA;
                    break;
                case HeaderStringCodes.DORMEREX_BASICINFO_HOSTNAME:
                    offset = m_bUsesExtendedHeader ? 0x0758 : OPERATOR_OF;
                    break;
                case HeaderStringCodes.DORMEREX_BASICINFO_VIALLOCATION:
                    offset = m_bUsesExtendedHeader ? 0x0957 : 0xB2;
                    break;

                default:
                    offset = m_bUsesExtendedHeader ? 0x0A0E : 0xE4;
                    break;
            }

            GetHeaderField(offset, out headerString, useExtendedHeaderOffsets);
        }

		/// <summary>
		/// Extended layout: skips a length byte, then reads characters until a NUL, at most 256 of
		/// them. Standard layout: reads a 62-byte block as a length-prefixed string. The reader is
		/// closed afterwards in both cases.
		/// </summary>
		void GetHeaderField(Int32 dwHeaderFieldOffset, out string strResult, bool bUseExtendedHeader)
		{
            Open();
			m_br.BaseStream.Seek(dwHeaderFieldOffset, SeekOrigin.Begin);

			if (true == bUseExtendedHeader) {
                // The length byte is read only to move past it; the NUL or the 256-character cap
                // ends the string.
                byte memLen = m_br.ReadByte();
                StringBuilder sb = new StringBuilder(256);

                for (short i = 0; i < 256; ++i) {
                    char headerInfo = m_br.ReadChar();
					if (headerInfo == '\0') {
						break;
					}
					sb.Append(headerInfo);
				}

				strResult = sb.ToString();
			} else {
                // Near the end of the file ReadBytes may return fewer than 62 bytes, and the
                // conversion below just handles the shorter array.
                byte[] buffer = m_br.ReadBytes(0x3E);
				strResult = PascalToCString(buffer);
			}

            Close();
		}

        /// <summary>
        /// Skips the leading length byte and stops at the first NUL or at the end of the buffer, so
        /// the prefix does not limit the length. Each byte maps directly to the char with the same
        /// code.
        /// </summary>
        string PascalToCString(byte[] pascalString)
        {
            StringBuilder cString = new StringBuilder(0x3e);

            for (int i = 1; i < pascalString.Length; i++)
            {
                char nextByte = (char)pascalString[i];

                if (nextByte == '\0')
                    break;

                cString.Append(nextByte);
            }

            return cString.ToString();
        }

	    public void GetNumPoints(out UInt32 u32NumPoints)
	    {
		    u32NumPoints = this.m_numPts;
	    }

		
		public string GetSignalDescriptionFormatString()
		{
			return Properties.Resources.IDS_6890_SIGNAL_DESCRIPTION;
		}

	    /// <summary>
	    /// Converts the stored ms values to minutes; for example, 150000 ms becomes 2.5 min. The
	    /// reader is left open.
	    /// </summary>
	    public void GetTimeRange(out double dLowTimeMin, out double dHiTimeMin)
	    {
		    double retentionTimeMs;
		    retentionTimeMs = GetStartRetentionTime();
		    dLowTimeMin = retentionTimeMs / 60000.0;

            retentionTimeMs = GetEndRetentionTime();
		    dHiTimeMin = retentionTimeMs / 60000.0;
	    }

        UInt32 m_numPts = 0;

        /// <summary>
        /// called at object cleanup. Closes open reader if necessary.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

    }
}
