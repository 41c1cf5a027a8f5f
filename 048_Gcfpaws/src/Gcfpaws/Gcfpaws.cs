/*
 * Reads HP-style GC and LC chromatogram files through a binary reader. OBJOP_CREATE builds a
 * descriptor and checks the leading type word, which decides whether header strings and signal
 * data sit at the plain or the Unicode offsets. Header strings, header integers and the
 * retention-time range are read by seeking to fixed offsets and byte-swapping big-endian values,
 * and EchoHeaderInfoToCPvars passes them all to the command processor. GetChromatogramByTime gets
 * the sample interval from GetSignalInfo, then walks the delta-encoded signal blocks with
 * fGetNextPoint and ReadData, collecting points in a DATASTRUCT. Open opens the reader lazily;
 * GetHeaderInteger, GetHeaderField and GetChromatogramByTime close it when done.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Gcfpaws.Properties;

namespace Gcfpaws
{
	#region DATASTRUCT, CVTINFO, OBJ_GC5890FILE
	/// <summary>
	/// Accumulates decoded points. xData holds times in minutes, yData holds intensities, and
	/// CurrentPts counts the points appended. AllocatedPts is only a counter that EnlargeDataRep
	/// raises; the lists grow on their own.
	/// </summary>
	internal class DATASTRUCT
	{
		internal uint CurrentPts;
		internal uint AllocatedPts;
		internal List<double> xData;
		internal List<double> yData;
	}

	/// <summary>
	/// Cursor state for decoding one signal. DataValue is the running intensity, DataTime the
	/// current time in ms, and DataDelta the ms between points. SigID is the signal being extracted
	/// (0 means take the first block's), and SigHdr_SigID and SigHdr_nPts describe the current
	/// block header and how many of its points are left.
	/// </summary>
	internal class CVTINFO
	{ 
		internal long pFileBytes;	
		internal int DataValue;	
		internal int DataTime;	
		internal int DataDelta;	
		internal ushort SigID;	
		internal ushort SigHdr_SigID;	
		internal ushort SigHdr_nPts;	
	}

	public class OBJ_GC5890FILE : OBJ_BASECLASS, IChromatographicDataFile, IDisposable
	{
		#region File offset constants (do NOT change)

		private const int OPERATOR_OF		= 0x94;
		private const int DIROFFSET_OF		= 0x104;
		private const int DATAOFFSET_OF		= 0x108;
		private const int NUMRECS_OF		= 0x116;
		private const int OFFSET_START_TIME = 0x11A;
		private const int OFFSET_END_TIME	= 0x11E;
		private const int MAXSIG_OF			= 0x122;
		private const int OFFSET_BUNCHPOWER = 0x212;
		private const int GCFHG_SIG1_OFFSET = 0x400;
		private const int GCFHG_UNICODE_SIG1_OFFSET = 0x1800;

		/// <summary>
		/// Null whenever the file is closed; Open creates it on demand and Close sets it back to
		/// null.
		/// </summary>
		private BinaryReader m_br;

		#endregion // File offset constants (do NOT change)

		internal const int HG_GC_FILE_STR = 0x003801; // HP 5890 GC file
		internal const int HG_LC_FILE_STR = 0x303302; // HP 1050 LC file
		internal const int HG_GC_FILE_TYPE_108_STR = 0x38303103;
		internal const int HG_LC_FILE_TYPE_130_STR = 0x30333103;
		
		internal const int  HG_GC_FILE_TYPE_8 = 8;
		internal const int  HG_GC_FILE_TYPE_108 = 108;
		internal const int HG_LC_FILE_TYPE_30 = 30;
		internal const int HG_LC_FILE_TYPE_130 = 130;

		/// <summary>
		/// Set by CheckFileTypeValidity to 8, 108, 30 or 130. HasUnicodeHeader and GetSignalInfo
		/// branch on it, so OBJOP_CREATE must have run before any read.
		/// </summary>
		private int  m_sFileType = 0;
		private bool m_bValidLCFile = false;
		/// <summary>
		/// Point count of the last GetChromatogramByTime call, returned by GetNumPoints; 0 until a
		/// chromatogram is read.
		/// </summary>
		private uint m_numPts = 0;
	
		private const uint END_OF_DATA = 0x280;
		private const int END_FLAG = 0x0000;

		#region ASTM File offset constants

		internal const int ID_FILE_TYPE = 0xF8;
		internal const int ID_ALS_BOTTLE = 0xFE;
		internal const int ID_SEQ_INDEX = 0xFC;
		internal const int ID_REPLICATE = 0x100;

		private const int ID_OPERATOR = 0x94;
		private const int ID_DATETIME = 0xB2;
		private const int ID_MISCINFO = 0x56;

		private const int ID_DATANAME = 0x18;
		private const int ID_INSTMODEL = 0xD0;
		private const int ID_INLET = 0xDA; 
		private const int ID_METHFILE = 0xE4; 

		private const int ID_OPERATOR_UNICODE = 0x758;
		private const int ID_DATETIME_UNICODE = 0x957;
		private const int ID_MISCINFO_UNICODE = 0x56;

		private const int ID_DATANAME_UNICODE = 0x35A;
		private const int ID_INSTMODEL_UNICODE = 0x9BC;
		private const int ID_INLET_UNICODE = 0x9E5;
		private const int ID_METHFILE_UNICODE = 0xA0E;

		#endregion // File offset constants

		/// <summary>
		/// Milliseconds between samples, set by GetSignalInfo from the signal's scale fields.
		/// </summary>
		internal int m_DataDelta;

		#region Class definition & constructor/destructor

		internal string m_fullFileName = string.Empty;
		internal string m_dispFileName = string.Empty;
		/// <summary>
		/// Raw presence words of signals 1 and 2 as GetSignalInfo read them; only zero versus
		/// non-zero matters.
		/// </summary>
		internal int[] m_SignalPresent = new int[2];

		/// <summary>
		/// Stores the full path only; no file I/O happens until Open.
		/// </summary>
		private OBJ_GC5890FILE(string fileName)
		{
			m_fullFileName = Path.GetFullPath(fileName);
		}

		/// <summary>
		/// The constructor is private, so this is the only way to get an instance, and every
		/// instance has passed the type check. It throws if the leading word is not recognised.
		/// </summary>
		public static void OBJOP_CREATE(string strDataName, out OBJ_GC5890FILE gc5890FD)
		{
			gc5890FD = new OBJ_GC5890FILE(strDataName);
			gc5890FD.CheckFileTypeValidity();
		}

		#endregion // Class definition & constructor/destructor
	
		/// <summary>
		/// Does nothing if a reader is already open, so nested calls reuse the same stream and
		/// position.
		/// </summary>
		private void Open()
		{
			if (m_br == null)
			{
				if (!DataFileUtilities.DoCreateFileReader(m_fullFileName, out m_br))
				{
					throw new CommandProcessorException("IDS_ERR_FCOMMON_DATAFILE",
						string.Format(Resources.IDS_ERR_FCOMMON_DATAFILE, m_fullFileName));
				}
			}
		}
		private void Close()
		{
			if (m_br != null)
			{
				m_br.Close();
				m_br = null;
			}
		}

		public override string ToString()
		{
			return string.Format(Resources.IDS_GC_FILE_ID, m_dispFileName);
		}


		public static string OBJOP_GETCLASS()
		{
			return "5890 File";
		}

	
		public override void OBJOP_DUPLICATE(out OBJ_BASECLASS pDuplicate)
		{
			throw new Exception(Resources.ERR_NOT_IMPLEMENTED);
		}

		public override void OBJOP_DESTROY()
		{
			Dispose(); //IDisposable.Dispose

			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The first four bytes are read little-endian as a uint32 and matched against the four
		/// known type words. A matching word returns from inside the try, and the finally still
		/// closes the file. Only an unmatched word reaches the throw below.
		/// </summary>
		internal void CheckFileTypeValidity()
		{
			try
			{
				Open();

				uint fileType = m_br.ReadUInt32();
				if (fileType == HG_GC_FILE_STR)
				{	//0xHHLL == (file->file_type == GC_FILE_TYPE_8)
					m_sFileType = HG_GC_FILE_TYPE_8;
					return;
				}
				else
				if (HG_GC_FILE_TYPE_108_STR == fileType)
				{//((long)(file->file_type == GC_FILE_TYPE_108))
					m_sFileType = HG_GC_FILE_TYPE_108;
					return;
				}
				else
				if (HG_LC_FILE_TYPE_130_STR == fileType)
				{//((long)(file->file_type == LC_FILE_TYPE_130))
					m_sFileType = HG_LC_FILE_TYPE_130;
					m_bValidLCFile = true;
					return;
				}
				else
				if (fileType == HG_LC_FILE_STR)
				{
					m_sFileType = HG_LC_FILE_TYPE_30;
					// For this type the byte after the type word is skipped and the next byte must
					// be 'L' to count as an LC file. Otherwise the type is still 30 and no error
					// is raised.
					m_br.ReadByte();
					if ('L' == m_br.ReadByte()) //LC file
					{
						m_bValidLCFile = true;
						return;
					}
					else 
					{
						m_bValidLCFile = false;
						return;
					}
				}
			}
			finally
			{
				Close(); //This call is wrapped in try/finally to make sure we Close the file before we throw here
			}
			throw new CommandProcessorException("IDS_ERR_INVALID_FILE", Resources.IDS_ERR_INVALID_FILE);
		}

		/// <summary>
		/// Each GetHeaderString and GetHeaderInteger call opens and closes the file on its own, so
		/// the calls can run in any order.
		/// </summary>
		internal void EchoHeaderInfoToCPvars(CommandProcessor cp)
		{
			string noValue, dataName, barcode, info, instrumentModel, inletType, operatorName, dateTime, method;
			double lowTimeMin, highTimeMin;

			this.GetHeaderString(HeaderStringCodes.HSC_NOVALUE, out noValue);
			this.GetHeaderString(HeaderStringCodes.HSC_DATANAME, out dataName);
			this.GetHeaderString(HeaderStringCodes.HSC_BARCODE1, out barcode);
			this.GetHeaderString(HeaderStringCodes.HSC_INFO1, out info);
			this.GetHeaderString(HeaderStringCodes.HSC_INSTMODEL, out instrumentModel);
			this.GetHeaderString(HeaderStringCodes.HSC_INLET, out inletType);
			this.GetHeaderString(HeaderStringCodes.HSC_OPERATOR, out operatorName);
			this.GetHeaderString(HeaderStringCodes.HSC_DATETIME, out dateTime);
			this.GetHeaderString(HeaderStringCodes.HSC_METHODNAME, out method);

			this.GetHeaderInteger(HeaderIntegerCodes.HIC_BOTTLE, out int vialNumber);
			this.GetHeaderInteger(HeaderIntegerCodes.HIC_SEQINDEX, out int indexInSeq);
			this.GetHeaderInteger(HeaderIntegerCodes.HIC_REPLICATE, out int replicate);
			this.GetHeaderInteger(HeaderIntegerCodes.HIC_FILETYPE, out int fileType);

			this.GetTimeRange(out lowTimeMin, out highTimeMin);

			DataFileUtilities.SetStandardFileCmdHdrVars(cp, noValue, dataName, barcode, info, instrumentModel, inletType, operatorName,
				vialNumber, indexInSeq, replicate, dateTime, method, lowTimeMin, highTimeMin, fileType);
		}

		/// <summary>
		/// Equal low and high bounds mean the whole chromatogram. Otherwise the minutes become ms,
		/// for example 1.5 min becomes 90000 ms. Points with a time below the low bound are
		/// skipped, and reading stops at the first point above the high bound. Times come back in
		/// minutes.
		/// </summary>
		public void GetChromatogramByTime(double dTimeRangeLowInMinutes, double dTimeRangeHighInMinutes,
													  out double[] timesInMinutes, out double[] intensities)
		{
			DATASTRUCT pStruct;

			int iLowTimeMs, iHighTimeMs;

			int lStartTimeMs;
			int lEndTimeMs;
			
			Open();

			try
			{
				lStartTimeMs = (int)Math.Round(this.GetStartRetentionTime());
				lEndTimeMs = (int)Math.Round(this.GetEndRetentionTime());

				// The start and end times are big-endian ms values from the header; a non-positive
				// end or a start after the end is treated as an invalid file.
				if (lEndTimeMs <= 0 || lStartTimeMs > lEndTimeMs)
				{
					throw new CommandProcessorException("IDS_ERR_INVALID_FILE", Resources.IDS_ERR_INVALID_FILE);
				}

				if (dTimeRangeLowInMinutes == dTimeRangeHighInMinutes) //User wants entire chrom.
				{
					iLowTimeMs = 0;
					iHighTimeMs = int.MaxValue;
				}
				else
				{
					iLowTimeMs = (int)Math.Round(dTimeRangeLowInMinutes * 60 * (double)1000);  //convert to milliseconds
					iHighTimeMs = (int)Math.Round(dTimeRangeHighInMinutes * 60 * (double)1000); //convert to milliseconds
				}

				InitializeDataRep(out pStruct);

				CVTINFO pState = new CVTINFO();

				pState.pFileBytes = 0;

				var sig1Offset = HasUnicodeHeader() ? GCFHG_UNICODE_SIG1_OFFSET : GCFHG_SIG1_OFFSET;

				pState.pFileBytes += sig1Offset;
				// The sample interval is read here too, for callers that open the file without GC5890FILE (GCXLATE).
				GetSignalInfo();
				m_br.BaseStream.Seek(pState.pFileBytes, SeekOrigin.Begin);

				pState.DataValue = 0;
				pState.SigHdr_nPts = 0;
				pState.SigHdr_SigID = 0;
				pState.SigID = 0;
				pState.DataDelta = m_DataDelta;
				// Starts one interval early because fGetNextPoint adds DataDelta before each point
				// is used. With start 1000 ms and delta 200 ms, the first point is at 1000 ms.
				pState.DataTime = lStartTimeMs - m_DataDelta;

				while (fGetNextPoint(pState))
				{
					if (pState.DataTime >= iLowTimeMs)
					{
						if (pState.DataTime > iHighTimeMs)
						{
							break;
						}
						AppendPoint(pStruct, pState.DataTime, pState.DataValue);
					}
				}

				CleanUpDataRep(pStruct);

				timesInMinutes = pStruct.xData.ToArray();
				intensities = pStruct.yData.ToArray();
				m_numPts = pStruct.CurrentPts;
				pStruct = null;
			}
			finally
			{
				Close(); //This call is wrapped in try/finally to make sure we Close the file before we throw any error here
			}
		}

		/// <summary>
		/// Builds lists sized exactly to CurrentPts. It copies the first min(AllocatedPts,
		/// CurrentPts) entries, pads with zeros for any index from AllocatedPts up to CurrentPts,
		/// and then makes AllocatedPts equal the count.
		/// </summary>
		private void CleanUpDataRep(DATASTRUCT pStruct)
		{
			var currentPointCount = pStruct.CurrentPts;
			List<double> newX = new List<double>((int)currentPointCount);
			List<double> newY = new List<double>((int)currentPointCount);

			int i;

			var maxIndex = Math.Min(pStruct.AllocatedPts, currentPointCount);
			for (i = 0; i < maxIndex; i++)
			{
				newX.Add(pStruct.xData[i]);
				newY.Add(pStruct.yData[i]);
			}

			for (i = (int)pStruct.AllocatedPts; i < currentPointCount; i++)
			{
				newX.Add(0);
				newY.Add(0);
			}

			 {
				pStruct.AllocatedPts = currentPointCount;
				pStruct.xData.Clear();
				pStruct.yData.Clear();
				pStruct.xData = newX;
				pStruct.yData = newY;
			}
		}

		private void AppendPoint(DATASTRUCT pDataRep, double dTime, double dAbund)
		{
			if (pDataRep.CurrentPts >= pDataRep.AllocatedPts)
			{
				EnlargeDataRep(pDataRep);
			}

			pDataRep.xData.Add(dTime/60000.0);
			pDataRep.yData.Add(dAbund);

			pDataRep.CurrentPts++;
		}

		/// <summary>
		/// Grows the counter by a quarter, but by at least 500. From 50 it goes to 550, then 1050;
		/// from 4000 it goes to 5000.
		/// </summary>
		private void EnlargeDataRep(DATASTRUCT pStruct)
		{

			uint ulEnlarge = Math.Max(pStruct.AllocatedPts / 4, 500U);

			uint ulNew = pStruct.AllocatedPts + ulEnlarge;

			pStruct.AllocatedPts = ulNew;
		}

		/// <summary>
		/// Returns the next point of the chosen signal, or false at a block header whose signal id
		/// is 0. A header is read only when the current block is used up. Blocks of other signals,
		/// and empty blocks, are skipped point by point through ReadData, because absolute values
		/// make points 2 or 6 bytes long.
		/// </summary>
		private bool fGetNextPoint(CVTINFO pState)
		{
			bool bReturnValue = false;

			if (pState.SigHdr_nPts == 0)
			{
				pState.SigHdr_SigID = 0xFFFF;

				while (pState.SigHdr_SigID != pState.SigID)
				{
					ushort w = m_br.ReadUInt16();
					// The first file byte holds the signal id in its high nibble and the top 4
					// bits of the count in its low nibble; the second byte holds the low 8 bits.
					// Bytes 0x12 0x34 give signal 1 with 0x234 (564) points.
					pState.SigHdr_SigID = (ushort)(LOBYTE(w) / 0x10);
					pState.SigHdr_nPts = (ushort)((0x100 * LOBYTE((ushort)(w % 0x10))) + HIBYTE(w));

					if (pState.SigID == 0)
					{
						pState.SigID = pState.SigHdr_SigID;
					}

					if (pState.SigHdr_SigID == 0)
					{
						bReturnValue = true;
						break;
					}

					// A matching block with points leaves the loop, because the loop test compares
					// the same two ids.
					if (pState.SigHdr_SigID == pState.SigID && pState.SigHdr_nPts != 0)
					{
						continue;
					}

					while (pState.SigHdr_nPts-- != 0)
					{
						ReadData(pState, 0);
					}

					// The skip loop above leaves the count wrapped below zero, so the id is reset
					// to read another header, which replaces the count.
					pState.SigHdr_SigID = 0xFFFF;
				}
			}

			if (!bReturnValue)
			{
				pState.DataValue = ReadData(pState, pState.DataValue);
				pState.SigHdr_nPts--;
				pState.DataTime += pState.DataDelta;
			}

			return !bReturnValue;
		}

		/// <summary>
		/// Reads a big-endian 16-bit word. 0x8000 marks an absolute value, taken from the next 4
		/// bytes as big-endian. Any other word is a signed delta added to the previous value, so
		/// 1000 plus bytes 0x00 0x05 gives 1005.
		/// </summary>
		private int ReadData(CVTINFO pState, int DataValue)
		{
			short sDataValue = m_br.ReadInt16();
			sDataValue = (short)Swab16((ushort)sDataValue);

			if (AbsoluteFlagDetected(sDataValue))
			{
				DataValue = (int)Swab32(m_br.ReadUInt32());
			}
			else
			{
				DataValue += sDataValue;
			}

			return DataValue;
		}

		private static bool AbsoluteFlagDetected(short sSignal)
		{
			return (sSignal == -0x8000);
		}

		private static byte LOBYTE(ushort w)
		{
			return (byte)(w & 0xFF);
		}

		private static byte HIBYTE(ushort w) { return (byte)(w >> 8); }

		private void InitializeDataRep(out DATASTRUCT pStruct)
		{

			pStruct = new DATASTRUCT();

			var temp = pStruct;

			temp.CurrentPts = 0;

			temp.xData = new List<double>(50);
			temp.yData = new List<double>(50);
			temp.AllocatedPts = 50;

		}
		private double GetEndRetentionTime()
		{
			Open();
			// Same offset as OFFSET_END_TIME; the uint32 is big-endian and in ms.
			m_br.BaseStream.Seek(0x11E, SeekOrigin.Begin);
			return Swab32(m_br.ReadUInt32());
		}
		private double GetStartRetentionTime()
		{
			Open();
			// Same offset as OFFSET_START_TIME, big-endian, in ms.
			m_br.BaseStream.Seek(0x11A, SeekOrigin.Begin);
			return Swab32(m_br.ReadUInt32());
		}
		/// <summary>
		/// Bottle, sequence index and replicate are big-endian 16-bit fields and are sign-extended
		/// through short. Any other code reads the 32-bit file type. The reader is closed
		/// afterwards even if it was already open.
		/// </summary>
		public void GetHeaderInteger(HeaderIntegerCodes integerCode, out int pInteger)
		{
			Open();

			int offsetID;
			bool is16bit;

			switch (integerCode)
			{
				case HeaderIntegerCodes.HIC_BOTTLE:
					offsetID = ID_ALS_BOTTLE; // = 254
					is16bit = true;
					break;
				case HeaderIntegerCodes.HIC_SEQINDEX:
					offsetID = ID_SEQ_INDEX; // = 252
					is16bit = true;
					break;
				case HeaderIntegerCodes.HIC_REPLICATE:
					offsetID = ID_REPLICATE; // = 256
					is16bit = true;
					break;
				default: //case HeaderIntegerCodes.HIC_FILETYPE
					offsetID = ID_FILE_TYPE; // = 248
					is16bit = false;
					break;
			}

			if (is16bit)
			{
				this.GetHeaderInt16(offsetID, out short result);
				pInteger = result;
			}
			else
			{
				this.GetHeaderInt32(offsetID, out int result);
				pInteger = result;
			}
			Close();
		}

		private void GetHeaderInt32(int offsetID, out int lResult)
		{
			m_br.BaseStream.Seek(offsetID, SeekOrigin.Begin);
			UInt32 l = m_br.ReadUInt32();

			var swapped = Swab32(l); // Need to do this because we we already in Open mode here
			lResult = (int)swapped;
		}

		private void GetHeaderInt16(int offsetID, out short sResult)
		{
			m_br.BaseStream.Seek(offsetID, SeekOrigin.Begin);
			ushort s = m_br.ReadUInt16();

			sResult = (short)Swab16(s);
		}

		private void GetHeaderField(int dwHeaderFieldOffset, out string pResult)
		{
			pResult = string.Empty;

			Open();

			m_br.BaseStream.Seek(dwHeaderFieldOffset, SeekOrigin.Begin);

			if (HasUnicodeHeader())
			{
				m_br.ReadByte();

				StringBuilder unicodeString = new StringBuilder(0x100);
				// Reading stops at a NUL character or after 0x100 characters.
				for (short i = 0; i < 0x100; i++) // This is 0x100 characters
				{
					char ch = m_br.ReadChar(); //read 16 bits - a Unicode character

					if (ch == '\0')
					{
						break;
					}

					unicodeString.Append(ch);
				}
				pResult = unicodeString.ToString();
			}
			else
			{
				// In the plain layout each field is a length-prefixed byte string read as a fixed
				// 62-byte block.
				byte[] barray = m_br.ReadBytes(0x3e); //0x3e (62) is the size of the biggest string (HSC_DATETIME)
				pResult = this.PascalToCString(barray);
			}
			Close();
		}

		/// <summary>
		/// Ignores the length byte; it copies bytes 1 onward, one char per byte, until a zero byte
		/// or the end of the block. Bytes 03 'A' 'B' 'C' 00 give "ABC".
		/// </summary>
		private string PascalToCString(byte[] s)
		{
			var nBytes = s[0];

			StringBuilder str = new StringBuilder(0x3e);
			for (int i = 1; i < s.Length; i++)
			{
				if (s[i] == 0)
				{
					break;
				}

				str.Append((char)s[i]);
			}

			return str.ToString();
		}

		public void GetHeaderString(HeaderStringCodes stringCode, out string pString)
		{
			int dwOffset;
			string strBarcode, strInfo, txt;
			string strEmpty = string.Empty;

			switch (stringCode)
			{
				case HeaderStringCodes.HSC_NOVALUE:
					pString = strEmpty;
					return;
				case HeaderStringCodes.HSC_BARCODE1:
				case HeaderStringCodes.HSC_INFO1:
					// Barcode and info share the one misc-info field at 0x56 in both layouts and
					// are split by GetBarcodeAndInfo.
					GetHeaderField(ID_MISCINFO, out txt);
					GetBarcodeAndInfo(txt, out strBarcode, out strInfo);
					pString = (HeaderStringCodes.HSC_BARCODE1 == stringCode ? strBarcode : strInfo);
					return;
				// The file names come from the descriptor, so no file read happens for these
				// codes.
				case HeaderStringCodes.HSC_FILEPATHNAME:
					pString = this.m_fullFileName;
					return;
				case HeaderStringCodes.HSC_FILENAME:
					pString = this.m_dispFileName;
					return;
				case HeaderStringCodes.HSC_DATANAME: /* Experiment name */
					dwOffset = HasUnicodeHeader() ? ID_DATANAME_UNICODE : ID_DATANAME;
					break;
				case HeaderStringCodes.HSC_INSTMODEL:
					dwOffset = HasUnicodeHeader() ? ID_INSTMODEL_UNICODE : ID_INSTMODEL;
					break;
				case HeaderStringCodes.HSC_INLET:
					dwOffset = HasUnicodeHeader() ? ID_INLET_UNICODE : ID_INLET;
					break;
				case HeaderStringCodes.HSC_OPERATOR:
					dwOffset = HasUnicodeHeader() ? ID_OPERATOR_UNICODE : ID_OPERATOR;
					break;
				case HeaderStringCodes.HSC_DATETIME:
					dwOffset = HasUnicodeHeader() ? ID_DATETIME_UNICODE : ID_DATETIME;
					break;
				default: //HeaderStringCodes.HSC_METHODNAME
					dwOffset = HasUnicodeHeader() ? ID_METHFILE_UNICODE : ID_METHFILE;
					break;
			}
			
			this.GetHeaderField(dwOffset, out pString); //lint !e530
		}

		/// <summary>
		/// A barcode is taken only if the text has at least 16 characters, indices 9 to 15 are
		/// spaces, and the first 9 characters pass is3of9 with at least as many digits as other
		/// non-space characters. The RTE phrase check is an exact, case-sensitive match of
		/// everything from index 21 to the end.
		/// </summary>
		private static void GetBarcodeAndInfo(string txt,
											  out string Barcode,
											  out string Info)
		{
			/* First gotcha, the info text field might have a string of
			 * 15 or more words, but "Barcode" might be the tail of
			 * one of these words.
			 * In this case, if the full text is longer than 48 chars,
			 * then compare the substring starting at offset 21 to
			 * the value "Converted from RTE data file". If they
			 * match, return no barcode.
			 **/
			if (txt.Length > 48 && 0 == string.Compare(txt.Substring(0x15 /*21*/), "Converted from RTE data file", false))
			{
				Barcode = string.Empty;
				Info = txt;
				return;
			}

			if (txt.Length < 16)
			{
				// Short info string, no barcode.
				Barcode = string.Empty;
				Info = txt;
				return;
			}

			/* Second gotcha: the chars from index 9 through index 15 must be spaces
			 **/
			if (txt[9] != ' '
			|| txt[10] != ' '
			|| txt[11] != ' '
			|| txt[12] != ' '
			|| txt[13] != ' '
			|| txt[14] != ' '
			|| txt[15] != ' '
			)
			{
				Barcode = string.Empty;
				Info = txt;
				return;
			}
			/* Third gotcha: The first 9 (starting at index 0) must be some type of number or letter */
			for (short i = 0; i < 9; i++) // 9
			{
				if (false == is3of9(txt[i]))
				{
					Barcode = string.Empty;
					Info = txt;
					return;
				}
			}

			/* Fourth gotcha: The first 9 chars must have at least as many digits
			 * as other non-space characters.
			 */
			short numNonDigs = 0, numDigs = 0;

			for (short i = 0; i < 9; i++)
			{
				if (Char.IsDigit(txt[i]))
				{
					numDigs++;
				}
				else if (false == Char.IsWhiteSpace(txt[i]))
				{
					numNonDigs++;
				}
			}


			if (numDigs >= numNonDigs)
			{
				// The barcode keeps index 9, a space. "123456789" followed by seven spaces and
				// "Run A" gives barcode "123456789 " and info "Run A".
				Barcode = txt.Substring(0, 10);
				Info = txt.Substring(16);
				return;
			}

			Barcode = string.Empty;
			Info = txt;
		}

		/// <summary>
		/// Accepts any char.IsUpper letter, which also covers non-ASCII capitals, any digit, and
		/// the characters - . space $ / + %.
		/// </summary>
		private static bool is3of9(char c)
		{
			if (Char.IsUpper(c))
			{
				return true;
			}

			if (Char.IsDigit(c))
			{
				return true;
			}

			if ('-' == c
				|| '.' == c
				|| ' ' == c
				|| '$' == c
				|| '/' == c
				|| '+' == c
				|| '%' == c)
			{
				return true;
			}
			return false;
		}

		public void GetNumPoints(out uint pulNumPoints)
		{
			pulNumPoints = m_numPts;
		}

		public string GetSignalDescriptionFormatString()
		{
			return string.Format(Resources.IDS_5890_SIGNAL_DESCRIPTION, this.m_dispFileName);
		}

		/// <summary>
		/// Converts the header ms values to minutes, so 90000 ms gives 1.5. Unlike the other header
		/// readers, this method leaves the reader open.
		/// </summary>
		public void GetTimeRange(out double pLowTimeMin, out double pHiTimeMin)
		{
			double dStartRetentionTime;
			double dEndRetentionTime;

			dStartRetentionTime = this.GetStartRetentionTime();
			pLowTimeMin = dStartRetentionTime / (60 * 1000);  //convert to minutes
			dEndRetentionTime = this.GetEndRetentionTime();
			pHiTimeMin = dEndRetentionTime / (60 * 1000);  //convert to minutes
		}

		#region IDisposable Members

		public void Dispose()
		{
			Close();
		}

		#endregion

		/// <summary>
		/// Reverses all four bytes, so 0x11223344 becomes 0x44332211. This turns a little-endian
		/// read into the file's big-endian value.
		/// </summary>
		private static uint Swab32(uint s)
		{
			byte  /* move the bytes of w to opposite positions */
			b1 = (byte)(s & 0xff),
			b2 = (byte)((s & 0xff00) >> 8),
			b3 = (byte)((s & 0xff0000) >> 16),
			b4 = (byte)((s & 0xff000000) >> 24);

			return (((uint)b1) << 24) | (((uint)b2) << 16) | (((uint)b3) << 8) | (uint)b4;

		}

		/// <summary>
		/// Swaps the two bytes, so 0x1234 becomes 0x3412.
		/// </summary>
		private static ushort Swab16(ushort i) //unsigned short i)
		{
			var high = (i << 8) & 0xff00;
			var low = (i >> 8) & 0x00ff;
			return (ushort)(high | low);
		}

		private bool HasUnicodeHeader()
		{
			return (HG_GC_FILE_TYPE_108 == m_sFileType || HG_LC_FILE_TYPE_130 == m_sFileType);
		}

		private int GetSig1InfoOffset()
		{
			return HasUnicodeHeader() ? 0x1008 : 0x200;
		}

		/// <summary>
		/// Reads the two presence words 34 bytes apart; byte order is not needed because only zero
		/// is tested. If signal 1 is absent, the scale field is read from signal 2's block, 34
		/// bytes further on. It is called both when the descriptor is made and at the start of
		/// GetChromatogramByTime.
		/// </summary>
		internal void GetSignalInfo()
		{
			Open();

			m_br.BaseStream.Seek(GetSig1InfoOffset(), SeekOrigin.Begin); //declaration followed 0x200
			ushort tSigPresent1 = m_br.ReadUInt16();   //Fetching the next two sequences tells us 
			// whether or not TWO respective SIGNALS are present

			m_br.BaseStream.Seek(32, SeekOrigin.Current); //jumping over 32 not needed spaces
			ushort tSigPresent2 = m_br.ReadUInt16();//Getting the next word in sequence
			m_SignalPresent[0] = tSigPresent1;
			m_SignalPresent[1] = tSigPresent2;

			if (m_bValidLCFile && tSigPresent1 == 0) // if (file->file_type == 30 && tSigPresent1 == 0)
			{
				throw new CommandProcessorException("IDS_ERR_INVALID_FILE", Resources.IDS_ERR_INVALID_FILE);
			}

			uint lSig1ScaleOffset = (uint)(GetSig1InfoOffset() + 18);

			if (tSigPresent1 == 0) //Jumps over unneeded bytes 
			{
				lSig1ScaleOffset += 34;
			}
			m_br.BaseStream.Seek((long)lSig1ScaleOffset, SeekOrigin.Begin);   //ref point is "start of file"

			// Compute the data sampling rate from the sig1scale field3 (per RCC)
			if (8 == m_sFileType ||
								HG_GC_FILE_TYPE_108 == m_sFileType)
			{
				uint scale1fld3 = m_br.ReadUInt32();
				scale1fld3 = Swab32(scale1fld3);// (pSig->scale.fld3);
				// GC types use 2 to the power of the field: a field of 2 gives 4, and 1000*4/20 =
				// 200 ms between points, while 0 gives 50 ms. C# uses only the low 5 bits of a
				// shift count.
				scale1fld3 = 1U << (int)scale1fld3; //pow(2.0, (double)(Swab32(pSig->scale.fld3)));
				m_DataDelta = (int)((1000 * scale1fld3) / 20);
				return;
			}

			ushort fld3masked = m_br.ReadUInt16();
			ushort fld4 = m_br.ReadUInt16();

			fld3masked = Swab16(fld3masked);   //pSig->scale.fld3 & 0xFFL
			fld4 = Swab16(fld4);
			// LC types divide two big-endian words with integer division: 1 and 4 give 250 ms. A
			// zero divisor throws DivideByZeroException.
			m_DataDelta = (1000 * fld3masked) / fld4;
		}
	}
	#endregion


}
