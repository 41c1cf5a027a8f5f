/*
 * Reads a 7890 GC signal file for the command processor and the chromatographic data file
 * interface. Creation opens the file and compares its first four bytes with a fixed type code,
 * throwing on mismatch. Header strings, 16- and 32-bit integers and the start and end times are
 * read from fixed offsets. Numeric header fields are stored with their bytes swapped relative to
 * how BinaryReader reads them, so they pass through Swab16 or Swab32. Every reader shares one
 * lazily opened BinaryReader held in m_br, which Close releases. GetChromatogramByTime walks the
 * data area that follows the fixed-size header, one double per point, and returns times in minutes
 * with scaled intensities.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.IO;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;


namespace Gcf7890
{
    /// <summary>
    /// This is the Generic-7890 File object.  It reads the header fields and the signal
    /// data of a 7890 GC signal file for the IChromatographicDataFile interface.
    /// </summary>
    public class OBJ_GC7890FILE : OBJ_BASECLASS, IChromatographicDataFile, IDisposable
    {
        #region OBJOP functions
        /// <summary>
        /// Copying is not supported, and any call throws.
        /// </summary>
        public override void OBJOP_DUPLICATE(out OBJ_BASECLASS pDuplicate)
        {
            throw new Exception(Properties.Resources.ERR_NOT_IMPLEMENTED);
        }

        public override void OBJOP_DESTROY()
        {
            // Destruction only closes the shared reader, then stops the finalizer from running for
            // this object.
            this.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// To string will return the display name 
        /// </summary>
        public override string ToString()
        {
            // The label is built from the display name, so it is empty until the display name has
            // been set.
            return string.Format(Properties.Resources.IDS_7890_FILE_ID, this.m_dispFileName);
        }

        public static string OBJOP_GETCLASS() { return "7890 File"; }
        #endregion

        #region Class files
        private OBJ_GC7890FILE(string fileName)
        {
            this.m_fullFileName = Path.GetFullPath(fileName);
        }


        public static void OBJOP_CREATE(string strDataName, out OBJ_GC7890FILE dataFileObj)
        {
            // The constructor stores the full path, and then the type code check opens and closes
            // the file. Callers either get a checked object or an exception.
            dataFileObj = new OBJ_GC7890FILE(strDataName);
            dataFileObj.CheckFileTypeCode(); // This may throw a local exception.
        }

        /// <summary>
        /// Since we check for file existance outside, if this fails it's because the file type doesn't match
        /// </summary>
        private void CheckFileTypeCode()
        {
            this.Open();
            uint magicCookie;
            // The first four bytes are read exactly as BinaryReader gives them, with no byte swap.
            // They must equal FILETYPECODE exactly. The reader is closed again before the
            // comparison.
            magicCookie = magicCookie = m_br.ReadUInt32();
            this.Close();

            if (FILETYPECODE != magicCookie)
            {
                throw new CommandProcessorException("ERR_FILE_CODE_MISMATCH", Properties.Resources.ERR_FILE_CODE_MISMATCH);
            }

        }
        #endregion

        #region IChromatographicDataFile member functions
        internal void EchoHeaderInfoToCPvars(CommandProcessor cp)
        {
            string notused;
            string operatorName = string.Empty;
            string instMode = string.Empty;
            string instName = string.Empty;
            string dateTimeField = string.Empty;
            string vialString = string.Empty;
            string comment = string.Empty;
            string replicateString = string.Empty;
            string sampleId = string.Empty;
            string sampleInfoString = string.Empty;

            // Each header string is read one after another through the shared reader. OPERATOR and
            // TIMEDATE always come back empty.
            this.GetHeaderString(HeaderStringCodes.OPERATOR, out notused); operatorName = notused;
            this.GetHeaderString(HeaderStringCodes.MODE, out notused); instMode = notused;
            this.GetHeaderString(HeaderStringCodes.INSTNAME, out notused); instName = notused;
            this.GetHeaderString(HeaderStringCodes.TIMEDATE, out notused); dateTimeField = notused;
            this.GetHeaderString(HeaderStringCodes.VIALNUM, out notused); vialString = notused;
            this.GetHeaderString(HeaderStringCodes.COMMENT, out notused); comment = notused;
            this.GetHeaderString(HeaderStringCodes.REPLICATE, out notused); replicateString = notused;
            this.GetHeaderString(HeaderStringCodes.SAMPLEID, out notused); sampleId = notused;
            this.GetHeaderString(HeaderStringCodes.SAMPLEI, out notused); sampleInfoString = notused;
            
            int notused32bit;
            // The integers are widened to double, because the shared header-variable setter takes
            // numeric values as doubles.
            this.GetHeaderInteger(HeaderIntegerCodes.VIAL_NUMBER, out notused32bit); double vialNumber = (double)notused32bit;
            this.GetHeaderInteger(HeaderIntegerCodes.ACQSEQNUM, out notused32bit); double seqNumber = (double)notused32bit;
            this.GetHeaderInteger(HeaderIntegerCodes.REPLICATE, out notused32bit); double replicate = (double)notused32bit;
            this.GetHeaderInteger(HeaderIntegerCodes.NOMINAL_SIGNAL_INDEX, out notused32bit); double signalIndex = (double)notused32bit;

            double startTimeMin, endTimeMin;
            this.GetTimeRange(out startTimeMin, out endTimeMin);

            DataFileUtilities.SetStandardFileCmdHdrVars(cp, operatorName, instMode, instName, dateTimeField,
                                            vialString, comment, replicateString, vialNumber, seqNumber,
                                            replicate, sampleId, sampleInfoString, startTimeMin, endTimeMin, signalIndex);
        }

        
        
        /// <summary>
        /// Lets a command processor scalar override the scale factor stored in the file.
        /// Called from Gcf7890.cs, which creates the original descriptor
        /// </summary>
        internal void CheckForScaleOverride(CommandProcessor cp)
        {
            // Only the scalar named GC7890SCALE is consulted. Any value left at zero or below
            // makes GetChromatogramByTime fall back to the factor stored in the file.
            cp.TryGetScalar("GC7890SCALE", out this.dScaleFactor);
        }
        
        public void GetTimeRange( out double pLowTimeMin, out double pHiTimeMin)
        {
            // The file stores the times in milliseconds. For example, a stored 120000 gives 2.0
            // minutes.
            double d = GetStartRetentionTime();
            // Convert from msec to minutes
            pLowTimeMin = d / 60000.0;
            d = GetEndRetentionTime();
            // Convert from msec to minutes
            pHiTimeMin = d / 60000.0;
        }

        /// <summary>
        /// Reverses the byte order of a 32-bit value. For example, 0x11223344 becomes 0x44332211.
        /// </summary>
        private static uint Swab32(uint s)
        {
            Byte[] builder = new Byte[4] { 0, 0, 0, 0 };
            builder[0] = (byte)((s) & 0x000000ff);
            builder[1] = (byte)((s & 0x0000ff00) >> 8);
            builder[2] = (byte)((s & 0x00ff0000) >> 16);
            builder[3] = (byte)((s & 0xff000000) >> 24);
	        return ((uint)builder[0]<<24 | (uint)builder[1]<<16 | (uint)builder[2]<<8 | (uint)builder[3]);
        }

        /// <summary>
        /// Swaps the two bytes of a 16-bit value
        /// </summary>
        internal static ushort Swab16(ushort i)
        {
            // For example, 0x1234 becomes 0x3412.
            int high = (i << 8) & 0xff00;
	        int low  = (i >> 8) & 0x00ff;
	        return (ushort)(high |  low);
        }
        private double GetEndRetentionTime()
        {
            this.Open();

            this.m_br.BaseStream.Seek(OFFSET_END_TIME, SeekOrigin.Begin);

            // Reads the 4-byte field, swaps its bytes, and then reinterprets the resulting bits as
            // an IEEE single-precision float. The value is not converted numerically. It is
            // widened to double on return, and it is still in milliseconds.
            return BitConverter.ToSingle(BitConverter.GetBytes(Swab32(m_br.ReadUInt32())), 0);
        }

        private double GetStartRetentionTime()
        {
            this.Open();
            this.m_br.BaseStream.Seek(OFFSET_START_TIME, SeekOrigin.Begin);
            return BitConverter.ToSingle(BitConverter.GetBytes(Swab32(m_br.ReadUInt32())), 0);
        }

        public void GetHeaderString(HeaderStringCodes stringCode, out string stringResult)
        {
            uint HeaderFieldOffset;

            // OPERATOR and TIMEDATE return empty strings, and the two name codes return the stored
            // path and display name without touching the file. The remaining codes map to fixed
            // offsets, and any code not listed here, SAMPLEI included, reads from offset 2574.
            switch (stringCode)
            {
                case HeaderStringCodes.OPERATOR:
                case HeaderStringCodes.TIMEDATE:
                    stringResult = string.Empty;
                    return;
                case HeaderStringCodes.FULL_FILEPATH:
                    stringResult = this.m_fullFileName;
                    return;
                case HeaderStringCodes.DISPLAY_FILE:
                    stringResult = this.m_dispFileName;
                    return;

                case HeaderStringCodes.MODE:
                    HeaderFieldOffset = 858;
                    break;
                case HeaderStringCodes.INSTNAME:
                    HeaderFieldOffset = 1369;
                    break;
                case HeaderStringCodes.VIALNUM:
                    HeaderFieldOffset = 2492;
                    break;
                case HeaderStringCodes.COMMENT:
                    HeaderFieldOffset = 2533;
                    break;
                case HeaderStringCodes.REPLICATE:
                    HeaderFieldOffset = 1880;
                    break;
                case HeaderStringCodes.SAMPLEID:
                    HeaderFieldOffset = 2391;
                    break;
                default:
                    HeaderFieldOffset = 2574;
                    break;
            }
            this.GetHeaderField(HeaderFieldOffset, out stringResult);
        }
        

        /// <summary>
        /// This will be the most frequently called "read a string" function and it's only used internally
        /// </summary>
        private void GetHeaderField(uint dwHeaderFieldOffset, out string strResult)
        {
            // Reading starts one byte past the given offset, skipping the leading size byte in the
            // manner of the Pascal-style fields. Characters are then taken up to a NUL or up to
            // m_MAX_SIZE_SAMPLEINFO characters, whichever comes first.
            this.Open();
            // Read bytes, null-terminate, return as string

            m_br.BaseStream.Seek((long)(dwHeaderFieldOffset + 1), SeekOrigin.Begin);
            System.Text.StringBuilder sb = new System.Text.StringBuilder(m_MAX_SIZE_SAMPLEINFO); //256 - max size for sample info, should be enough here
            // A field without a NUL within 256 characters is cut off at 256 characters instead of
            // running on into later header data.
            for (short i = 0; i < m_MAX_SIZE_SAMPLEINFO; ++i)
            {
                char c = m_br.ReadChar();
                if (c == '\0')
                {
                    break;
                }
                sb.Append(c);
            }
            strResult = sb.ToString();
        }

        private void Open()
        {
            // Reuses an open reader when there is one. Otherwise it asks the shared utility to
            // create one and throws the data-file error if that fails. After Close, the next read
            // opens the file again.
            if ((this.m_br == null) && (!DataFileUtilities.DoCreateFileReader(this.m_fullFileName, out this.m_br)))
            {
                throw new CommandProcessorException("IDS_ERR_FCOMMON_DATAFILE", string.Format(Properties.Resources.IDS_ERR_FCOMMON_DATAFILE, this.m_fullFileName));
            }
        }

        internal void Close()
        {
            if (this.m_br != null)
            {
                // Setting m_br to null is what allows Open to create a new reader later.
                this.m_br.Close();
                this.m_br = null;
            }
        }

        public void GetHeaderInteger(HeaderIntegerCodes integerCode, out int integerResult)
        {
            bool bInt16Field;
            int offset;

            // VIAL_NUMBER, ACQSEQNUM and REPLICATE are 16-bit fields. Any other code reads the
            // 32-bit value at ID_FILE_TYPE.
            switch (integerCode)
            {
                default:
                    bInt16Field = false;
                    offset = ID_FILE_TYPE;
                    break;
                case HeaderIntegerCodes.VIAL_NUMBER:
                    bInt16Field = true;
                    offset = ID_ALS_BOTTLE;
                    break;
                case HeaderIntegerCodes.ACQSEQNUM:
                    bInt16Field = true;
                    offset = ID_SEQ_INDEX;
                    break;
                case HeaderIntegerCodes.REPLICATE:
                    bInt16Field = true;
                    offset = ID_REPLICATE;
                    break;
            }

            if (bInt16Field)
            {
                short i16;
                this.GetHeaderInt16(offset, out i16);
                // The swapped 16-bit value is cast to short, so for example 0xFFFF comes back as
                // -1 rather than 65535.
                integerResult = i16;
                return;
            }
            int i32;
            this.GetHeaderInt32(offset, out i32);
            integerResult = i32;
        }
        
        private void GetHeaderInt32(int offset, out int lResult)
        {
            this.Open();
            this.m_br.BaseStream.Seek(offset, SeekOrigin.Begin);
            uint sw = m_br.ReadUInt32();
            // Swaps all four bytes and reinterprets the result as a signed int.
            lResult = (int) Swab32(sw);
        }

        private void GetHeaderInt16(int offset, out short u16Result)
        {
            this.Open();
            this.m_br.BaseStream.Seek(offset, SeekOrigin.Begin);
            ushort us = m_br.ReadUInt16();
            u16Result = (short) Swab16(us);
        }
 
        public void GetNumPoints(out uint u32NumPoints)
        {
            // This is the count from the most recent GetChromatogramByTime call, or 0 if it has
            // not been called yet.
            u32NumPoints = this.m_numPts;
        }

        public void set_ScaleFactor(double dScaleFactor)
        {
            this.dScaleFactor = dScaleFactor;
        }

        /// <summary>
        /// If the start and end times are equal, that means "all of it"
        /// </summary>
        public void GetChromatogramByTime(double dTimeRangeLowInMinutes, double dTimeRangeHighInMinutes, out double[] timesInMinutes, out double[] intensities)
        {

            // Points are collected in lists because the number that fall inside the requested
            // range is known only after the scan.
            List<double> minutes = new List<double>();
            List<double> intens = new List<double>();

            this.Open();

            try
            {
                // A scale factor of zero or below means none was set. In that case the double
                // stored in the file is used, and a stored 0 becomes 1.0. A negative stored value
                // is kept as it is, so the file is read again on the next call.
                if (0.0d >= this.dScaleFactor)
                {
                    this.dScaleFactor = this.GetScaleFactor();
                    if (0.0d == this.dScaleFactor)
                    {
                        this.dScaleFactor = 1.0d;
                    }
                }

                double lowScan = GetStartRetentionTime();
                double hiScan = GetEndRetentionTime();
                double startTime, endTime;
                // Equal bounds select the whole run, from 0 to 1.0e308 ms. Otherwise the minutes
                // are converted to milliseconds, so a request for 1 to 2 minutes becomes 60000 to
                // 120000 ms.
                if (dTimeRangeLowInMinutes == dTimeRangeHighInMinutes)
                {
                    startTime = 0.0;
                    endTime = 1.0e308;
                }
                else
                {
                    startTime = dTimeRangeLowInMinutes * 60000.0;  //Convert from-to minutes to milliseconds
                    endTime = dTimeRangeHighInMinutes * 60000.0;
                }

                // A file whose end time is zero or below, or that starts after it ends, is
                // rejected before any data is read.
                if ((hiScan <= 0.0d) || (lowScan > hiScan))
                {
                    throw new CommandProcessorException("IDS_ERR_INVALID_FILE", Properties.Resources.IDS_ERR_INVALID_FILE);
                } // else, we're ok...

                double scanDelta = this.GetTimeDelta();
                double scanData;


                this.Open();
                // The point data begins right after the fixed 6144-byte header. Its length bounds
                // the loop, so a short file ends the scan early.
                this.m_br.BaseStream.Seek((long)this.GetDataOffset(), SeekOrigin.Begin);
                long len = this.m_br.BaseStream.Length;

                // The time starts at the stored start time and grows by the point spacing, with
                // one double read per step, until the stored end time or the end of the stream.
                // For example, a start of 0 with a spacing of 50 ms and a request for 1 to 2
                // minutes keeps the points from 60000 to 120000 ms, which is 1201 points.
                for (scanData = lowScan;
                    (scanData <= hiScan)
                  && (m_br.BaseStream.Position < len);
                    scanData += scanDelta)
                {
                    double intensity = this.m_br.ReadDouble();
                    if (scanData >= lowScan && scanData <= hiScan)
                    {//then we're in the sample
                        // Points before the requested start are read but dropped, which keeps the
                        // stream position matched to the running time. The first point past the
                        // requested end stops the scan.
                        if (scanData >= startTime && scanData <= endTime)
                        {//then we're where we want to be
                            minutes.Add(scanData / 60000.0);  //Convert times to minutes
                            intens.Add(intensity * this.dScaleFactor);
                        }
                        else if (scanData > endTime)
                        {//then we're past the last part we want, so escape the loop
                            break;
                        }
                    }
                }
                // Happy day
                timesInMinutes = minutes.ToArray();
                intensities = intens.ToArray();
                // The point count is recorded only when the scan finishes without throwing.
                this.m_numPts = (uint)minutes.Count;
            }
            finally
            {
                // The reader is closed even when the file is rejected or a read fails.
                this.Close();
            }
        }

        private int GetDataOffset()
        {
            // The data offset is the fixed header size and is not read from the file.
            return GENERIC_HEADER_SIZE;
        }


        /// <summary>
        /// Time between two data points in milliseconds
        /// </summary>
        private double GetTimeDelta()
        {
            // Fmtset
            this.Open();
            this.m_br.BaseStream.Seek((long)OFFSET_BUNCHPOWER_CHEMPORT32, SeekOrigin.Begin);
            // The two 16-bit fields next to each other are each byte-swapped. The first is the
            // numerator and the second is the divisor.
            ushort swapped = Swab16(this.m_br.ReadUInt16());
            ushort swapped2 = Swab16(this.m_br.ReadUInt16());
            double time_span_msec;
            if (swapped2 != 0)
            {
                // The time delta is 1000 times the first field divided by the second, keeping
                // fractional milliseconds. Example: fields 5 and 100 give 5000/100 = 50 ms. Fields 1
                // and 3 give 333.33 ms.
                time_span_msec = (swapped * 1000.0) / swapped2;
		    }
		    else
		    {
                // A zero divisor falls back to 1 ms between points, which avoids dividing by zero.
                time_span_msec = 1;
		    } // Here ends FmtSet

            return time_span_msec;
        }

        private double GetScaleFactor()
        {
            this.Open();
            this.m_br.BaseStream.Seek((long)OFFSET_SCALE_FACTOR, SeekOrigin.Begin);
            // The scale factor is read as a double as BinaryReader gives it, with no byte swap.
            return m_br.ReadDouble();
        }


        public string GetSignalDescriptionFormatString()
        {
            return Properties.Resources.IDS_MS_TIC_DESCRIPTION;
        }

        public void Dispose()
        {
            this.Close();
        }
        #endregion

        #region header offsets
        /// <summary>
        /// These are byte offsets from the start of the file. The start and end time offsets are
        /// each 4 bytes apart and are read by the time functions above.
        /// </summary>
        internal const int OPERATOR_OF = 0x94;      /* Offset to Operator string (as a pascal string:  char size byte first).       */
        internal const int DIROFFSET_OF = 0x104;
        internal const int DATAOFFSET_OF = 0x108;
        internal const int NUMRECS_OF = 0x116;
        internal const int OFFSET_START_TIME = 0x11A; /* Offset to 32 bit IEEE floating point start time in milliseconds     */
        internal const int OFFSET_END_TIME = 0x11E;
        internal const int MAXSIG_OF = 0x122;

        /// <summary>
        /// These integer offsets are used by GetHeaderInteger, three of them as 16-bit fields.
        /// </summary>
        internal const int ID_FILE_TYPE = 0xF8;
        internal const int ID_ALS_BOTTLE = 0xFE;
        internal const int ID_SEQ_INDEX = 0xFC;
        internal const int ID_REPLICATE = 0x100;
        #endregion

        #region private member variables
        /// <summary>
        /// This is the one reader shared by every read method. It is null whenever the file is
        /// closed.
        /// </summary>
        private System.IO.BinaryReader m_br = null;
        private uint m_numPts;
        private string m_strFullFilePathName = string.Empty;
        /// <summary>
        /// A value of -1 marks the factor as unset, so the first chromatogram read takes it from
        /// the file unless an override was supplied.
        /// </summary>
        private double dScaleFactor = -1.0;
        internal string m_fullFileName = string.Empty;
        internal string m_dispFileName = string.Empty;


        #endregion

        #region private constants
        /// <summary>
        /// Must equal the first four bytes of the file, read without a byte swap.
        /// </summary>
        private const uint FILETYPECODE = 959918339u;
        private const int m_MAX_SIZE_SAMPLEINFO = 256;
        /// <summary>
        /// This is both the header length and the byte offset where the data points start.
        /// </summary>
        private const int GENERIC_HEADER_SIZE = 6144;
        private const uint OFFSET_BUNCHPOWER_CHEMPORT32 = 0x101a; // This is the digitizer rate in Hz
        private const uint OFFSET_SCALE_FACTOR = 0x1218; // double
        #endregion
    }
}
