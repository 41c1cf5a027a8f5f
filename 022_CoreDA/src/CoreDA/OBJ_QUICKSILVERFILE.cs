/*
 * Wraps one opened mass-spectrometry data file so the command layer can read its total-ion
 * chromatogram, header fields, single scans, averaged spectra and extracted-ion traces, and write
 * a background-subtracted copy. OBJOP_CREATE opens the file for reading and builds a display name,
 * and every later read goes through the shared msdChemDataMSFile, so members called after
 * OBJOP_DESTROY or Dispose find it null. Retention times move between minutes and integer
 * milliseconds by the factor 60000, and m/z values become integer twentieths by the factor 20 for
 * the spectrum-math handles. Scan indexes are 1-based throughout. Subtraction runs StartBSB,
 * BSbProcessHeader, SubtractBackground and TermBSBInfo in that order, and averaging runs StartAVG,
 * ProcessHeader and AverageSpectra.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using CoreDA.Properties;

namespace CoreDA
{
    /// <summary>
    /// an ooMSD object which acts as an interface between the classic code base and the .Net framework MSD code base
    /// </summary>
    public class OBJ_QUICKSILVERFILE : OBJ_BASECLASS, IChromatographicDataFile, ISpectralDataFile, IDisposable
    {
        /// <summary>
        /// Display name built by SetDisplayFileName in OBJOP_CREATE and shown by ToString; it stays
        /// null for an instance not made through OBJOP_CREATE.
        /// </summary>
        internal string m_dispFileName;

        /// <summary>
        /// the underlying data file
        /// </summary>
        public MSDChemDataMSFile msdChemDataMSFile = new MSDChemDataMSFile();

        /// <summary>
        /// create a new OBJ_QUICKSILVERFILE object
        /// </summary>
        /// <param name="strDataName">filename for the new object</param>
        /// <param name="objQuicksilverFile">created object</param>
        public static void OBJOP_CREATE(string strDataName, out OBJ_QUICKSILVERFILE objQuicksilverFile)
        {
            // Only null is rejected here; an empty or nonexistent name reaches OpenRead and fails
            // there instead.
            if (strDataName == null)
            {
                throw new CommandProcessorException("ERR_NO_FILE_SPECIFIED", Resources.ERR_NO_FILE_SPECIFIED);
            }

            OBJ_QUICKSILVERFILE pNew;
            CreateQuicksilverFileObj(out pNew);

            MSDChemDataMSFile msdChemDataMSFile = pNew.msdChemDataMSFile;

            // A false return from OpenRead aborts with an error naming the requested path, so
            // objQuicksilverFile is never assigned for a file that could not be opened.
            if (!msdChemDataMSFile.OpenRead(strDataName))
            {
                throw new CommandProcessorException("IDS_ERR_FCOMMON_DATAFILE", string.Format(Resources.IDS_ERR_FCOMMON_DATAFILE, strDataName));
            }
            string fullPath = System.IO.Path.GetFullPath(strDataName);
            // The Operator header field is reused as the prefix source: if it starts with "[BSB",
            // up to seven of its characters lead the display name.
            string oldDispName = msdChemDataMSFile.Operator;
            // When the path contains none of the three recognised file names, the DATA.MS form is
            // used as the default.
            string rn = GetRealFileName(strDataName);
            if (rn == null)
            {
                rn = g_SlashRealFileName;
            }
            SetDisplayFileName(strDataName, oldDispName, out pNew.m_dispFileName, rn);

            objQuicksilverFile = pNew;
        }

        /// <summary>
        /// the value of "DATA.MS" starting with the directory separator
        /// </summary>
        internal static string RealFileName
        {
            // Same value as g_SlashRealFileName, exposed to other types in the assembly.
            get { return g_SlashRealFileName; }
        }

        /// <summary>
        /// the value of "DATA.MS" starting with the directory separator
        /// </summary>
        private static string g_SlashRealFileName
        {
            get
            {
                // Built on every read from the platform separator, so on Windows the value is
                // "\DATA.MS".
                char sep = System.IO.Path.DirectorySeparatorChar;
                return sep + "DATA.MS";
            }
        }

        /// <summary>
        /// the value of "MSD1.MS" starting with the directory separator
        /// </summary>
        private static string g_SlashRealFileName2
        {
            get
            {
                char sep = System.IO.Path.DirectorySeparatorChar;
                return sep + "MSD1.MS";
            }
        }

        /// <summary>
        /// the value of "DATASIM.MS" starting with the directory separator
        /// </summary>
        private static string g_SlashRealFileName3
        {
            get
            {
                char sep = System.IO.Path.DirectorySeparatorChar;
                return sep + "DATASIM.MS";
            }
        }

        /// <summary>
        /// Upper-cases the path and tests DATA.MS, MSD1.MS and DATASIM.MS in that order, returning
        /// the first whose separator-prefixed form occurs anywhere in it, or null. Example:
        /// "c:\x\datasim.ms" becomes "C:\X\DATASIM.MS"; "\DATA.MS" is not a substring because "SIM"
        /// follows "\DATA", so "\DATASIM.MS" is returned. A null path throws from ToUpper.
        /// </summary>
        internal static string GetRealFileName(string pathName)
        {
            string uppath = pathName.ToUpper();
            if (uppath.IndexOf(g_SlashRealFileName) > -1)
            {
                return g_SlashRealFileName;
            }
            if (uppath.IndexOf(g_SlashRealFileName2) > -1)
            {
                return g_SlashRealFileName2;
            }
            if (uppath.IndexOf(g_SlashRealFileName3) > -1)
            {
                return g_SlashRealFileName3;
            }
            return null;
        }

        private static void CreateQuicksilverFileObj(out OBJ_QUICKSILVERFILE ppDataFileObj)
        {
            ppDataFileObj = new OBJ_QUICKSILVERFILE();
        }

        /// <summary>
        /// Builds "[prefix]parentDir\fileName" from the last two path components. Example: path
        /// "C:\runs\S1.D\DATA.MS" with Operator "[BSBXY] run" gives "[BSBXY]" + "S1.D" and then
        /// "[BSBXY]S1.D\DATA.MS"; with an Operator not starting with "[BSB" the result is
        /// "S1.D\DATA.MS".
        /// </summary>
        private static void SetDisplayFileName(string fullPathName, string oldDispName, out string newDispName, string realFileName)
        {
            string filePart = System.IO.Path.GetFileName(fullPathName);
            string dirPart = System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(fullPathName));
            // A null oldDispName throws here, since StartsWith is called on it directly.
            if (oldDispName.StartsWith("[BSB"))
            {
                // Math.Min keeps Substring in range for short values: an Operator of exactly
                // "[BSB" is kept whole instead of throwing.
                newDispName = oldDispName.Substring(0, Math.Min(oldDispName.Length, "[BSBXY]".Length));
            }
            else
            {
                newDispName = string.Empty;
            }
            newDispName += dirPart;
            newDispName = System.IO.Path.Combine(newDispName, filePart);
        }

        /// <summary>
        /// not supported
        /// </summary>
        public override void OBJOP_DUPLICATE(out OBJ_BASECLASS pDuplicate)
        {
            // Throws on every call, so this object cannot be copied through the base-class
            // duplicate operation.
            throw new Exception(Resources.ERR_NOT_IMPLEMENTED);
        }

        /// <summary>
        /// destroy the object
        /// </summary>
        public override void OBJOP_DESTROY()
        {
            // Closes the underlying file and drops it; a second call does nothing because of the
            // null check.
            if (msdChemDataMSFile != null)
            {
                msdChemDataMSFile.Close();
                msdChemDataMSFile = null;
            }
        }

        /// <summary>
        /// get the object as a string
        /// </summary>
        public override string ToString()
        {
            // The resource string supplies the wording and m_dispFileName fills its placeholder.
            return string.Format(Resources.IDS_HG_FILE_OBJ_DESCRIPTION, m_dispFileName);
        }

        /// <summary>
        /// get the string value for object class
        /// </summary>
        public static string OBJOP_GETCLASS()
        {
            return "597x File";
        }

        /// <summary>
        /// retrieve a chromatogram by time
        /// </summary>
        public void GetChromatogramByTime(double dTimeRangeLowInMinutes, double dTimeRangeHighInMinutes, out double[] timesInMinutes, out double[] intensities)
        {
            List<double> times, now_intensities;
            // The library fills lists of times and summed intensities for the requested minute
            // range; they are copied into arrays for the interface.
            msdChemDataMSFile.GetTotalIonByTime(dTimeRangeLowInMinutes, dTimeRangeHighInMinutes, out times, out now_intensities);

            timesInMinutes = times.ToArray();
            intensities = now_intensities.ToArray();
        }

        /// <summary>
        /// get's the requested integer from the header
        /// </summary>
        public void GetHeaderInteger(HeaderIntegerCodes integerCode, out int pInteger)
        {
            // Every code not handled below, and Reserved1, yields 0.
            pInteger = 0;

            switch (integerCode)
            {
                default:
                    break;
                case HeaderIntegerCodes.SampleNum:
                    // int.TryParse sets 0 when the bottle text is not a whole number, so "12"
                    // gives 12 and "A3" gives 0.
                    int.TryParse(msdChemDataMSFile.ALSBottle, out pInteger);
                    break;
                case HeaderIntegerCodes.Reserved1:
                    pInteger = 0;
                    break;
                case HeaderIntegerCodes.Replicate:
                    pInteger = msdChemDataMSFile.Replicate;
                    break;
                case HeaderIntegerCodes.Vial:
                    // The Vial code is answered from the file's SequenceIndex field.
                    pInteger = msdChemDataMSFile.SequenceIndex;
                    break;
            }
        }

        private string ShortDataFileName
        {
            get 
            { 
                // Joins the last component of FilePath's directory with the file name. Example:
                // FilePath "C:\runs\S1.D\" gives GetDirectoryName "C:\runs\S1.D", hence "S1.D",
                // and the result "S1.D\DATA.MS"; without the trailing separator the same folder
                // would yield "runs" instead.
                string dataFile = this.msdChemDataMSFile.FileName;
                string acqMethDir = System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(msdChemDataMSFile.FilePath));
                char dirsep = System.IO.Path.DirectorySeparatorChar;
                return acqMethDir + dirsep + dataFile;
            }
        }

        /// <summary>
        /// gets the requested string from the header of data file
        /// </summary>
        public void GetHeaderString(HeaderStringCodes stringCode, out string requestedHeaderString)
        {
            // Codes not handled below leave the empty string.
            requestedHeaderString = string.Empty;
            switch (stringCode)
            {
                default:
                    break;
                case HeaderStringCodes.ActualBarcode:
                    requestedHeaderString = msdChemDataMSFile.ActualBarcode;
                    break;
                case HeaderStringCodes.DataFile:
                    // Full path of the open file, combined from its directory and its name.
                    requestedHeaderString = System.IO.Path.Combine(this.msdChemDataMSFile.FilePath, this.msdChemDataMSFile.FileName);
                    break;
                case HeaderStringCodes.ShortDataFile:
                    requestedHeaderString = ShortDataFileName;
                    break;
                case HeaderStringCodes.DataName:
                    requestedHeaderString = msdChemDataMSFile.DataName;
                    break;
                case HeaderStringCodes.DateTime:
                    requestedHeaderString = msdChemDataMSFile.GetStandardHeaderTime();
                    break;
                case HeaderStringCodes.ExpectedBarcode:
                    requestedHeaderString = msdChemDataMSFile.ExpectedBarcode;
                    break;
                case HeaderStringCodes.Inlet:
                    requestedHeaderString = msdChemDataMSFile.Inlet;
                    break;
                case HeaderStringCodes.Instrument:
                    requestedHeaderString = msdChemDataMSFile.InstName;
                    break;
                case HeaderStringCodes.Misc:
                    requestedHeaderString = msdChemDataMSFile.MiscInfo;
                    break;
                case HeaderStringCodes.Operator:
                    requestedHeaderString = msdChemDataMSFile.Operator;
                    break;
                case HeaderStringCodes.SampleName:
                    // The SampleName code is answered from the AcquisitionMethod field.
                    requestedHeaderString = this.msdChemDataMSFile.AcquisitionMethod;
                    break;
                case HeaderStringCodes.AcquisitionMethodPath:
                    // AcquisitionMethodPath always yields an empty string.
                    requestedHeaderString = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// return the number of X/Y pairs in the object
        /// </summary>
        public void GetNumPoints(out uint pulNumPoints)
        {
            // The "points" of this data file are its spectra, so the count of scans is reported.
            pulNumPoints = (uint)msdChemDataMSFile.NumberOfSpectra;
        }

        /// <summary>
        /// get the signal description
        /// </summary>
        public string GetSignalDescriptionFormatString()
        {
            return Resources.IDS_MS_TIC_DESCRIPTION;
        }

        /// <summary>
        /// attributes a retention time range for the file
        /// </summary>
        public void GetTimeRange(out double pLowTimeMin, out double pHiTimeMin)
        {
            // The time range is taken from the retention times of the first and last spectra, so
            // it depends on spectra being stored in time order.
            msdChemDataMSFile.GetSpectrumByIndex1Based(1, out pLowTimeMin);
            msdChemDataMSFile.GetSpectrumByIndex1Based(msdChemDataMSFile.NumberOfSpectra, out pHiTimeMin);
        }

        #region IDisposable Members

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            // Unlike OBJOP_DESTROY, only drops the reference; Close is not called here.
            msdChemDataMSFile = null;
        }

        #endregion

        /// <summary>
        /// Copies header values into command-processor variables: _DATEACQNEW only for extended
        /// headers, then _ORGMETHPATH$, then the standard set through
        /// DataFileUtilities.SetStandardFileCmdHdrVars, then "goodtime" for extended headers, and
        /// finally _HEADER_REV.
        /// </summary>
        internal void EchoHeaderInfoToCPvars(CommandProcessor cp)
        {
            string expectedBarcode = string.Empty;
            string dataName = string.Empty;
            string actualBarcode = string.Empty;
            string miscInfo = string.Empty;
            string operatorName = string.Empty;
            string instrument = string.Empty;
            string inlet = string.Empty;
            string dateTime = string.Empty;
            string sampleName = string.Empty;

            // Each string is fetched through GetHeaderString, so codes it does not handle would
            // come back empty.
            GetHeaderString(HeaderStringCodes.ExpectedBarcode, out expectedBarcode);
            GetHeaderString(HeaderStringCodes.DataName, out dataName);
            GetHeaderString(HeaderStringCodes.ActualBarcode, out actualBarcode);
            GetHeaderString(HeaderStringCodes.Misc, out miscInfo);
            GetHeaderString(HeaderStringCodes.Instrument, out instrument);
            GetHeaderString(HeaderStringCodes.Inlet, out inlet);
            GetHeaderString(HeaderStringCodes.Operator, out operatorName);

            double dLowTime, dHiTime, dSampNum, dVialNum, dReplicate, dValveMask;
            string acquisitionMethodPath;
            int tmp;

            // If this is extended header format, set _DATEACQNEW from the extended header time
            int milliseconds = 0;
            // Stays DateTime.MinValue for standard headers; it is only read inside the two
            // extended-header branches.
            DateTime standardDateTime = DateTime.MinValue;
            if (msdChemDataMSFile.UsesExtendedHeaderFormat)
            {
                standardDateTime = msdChemDataMSFile.GetExtendedHeaderTime();
                string longDate = standardDateTime.ToLongDateString();
                // ToLongDateString follows the current culture, so the stored text differs between
                // locales.
                cp.SetString("_DATEACQNEW", longDate);
            }
            // Always set _DATEACQ to standard string for backwards compatible arsenal commands
            GetHeaderString(HeaderStringCodes.DateTime, out dateTime);
            // GetHeaderString always answers this code with an empty string, so _ORGMETHPATH$ is
            // set empty.
            GetHeaderString(HeaderStringCodes.AcquisitionMethodPath, out acquisitionMethodPath);			// could be empty
            cp.SetString("_ORGMETHPATH$", acquisitionMethodPath);

            GetHeaderString(HeaderStringCodes.SampleName, out sampleName);

            // Integer header values are widened to double because the standard-variable setter
            // takes doubles.
            GetHeaderInteger(HeaderIntegerCodes.SampleNum, out tmp);
            dSampNum = tmp;

            GetHeaderInteger(HeaderIntegerCodes.Vial, out tmp);
            dVialNum = tmp;

            GetHeaderInteger(HeaderIntegerCodes.Replicate, out tmp);
            dReplicate = tmp;

            GetHeaderInteger(HeaderIntegerCodes.Reserved1, out tmp);
            // Reserved1 always yields 0, so the valve mask passed on is 0.
            dValveMask = tmp;

            // Reads the first and last spectrum times, so a file without spectra reaches the
            // library with index 0 for the last one.
            GetTimeRange(out dLowTime, out dHiTime);

            DataFileUtilities.SetStandardFileCmdHdrVars(
                cp,
                expectedBarcode,
                dataName,
                actualBarcode,
                miscInfo,
                instrument,
                inlet,
                operatorName,
                dSampNum,
                dVialNum,
                dReplicate,
                dateTime,
                sampleName,
                dLowTime,
                dHiTime,
                dValveMask);

            if (msdChemDataMSFile.UsesExtendedHeaderFormat)
            {
                global::CommandProcessorEx.OBJ_SCALARARRAY pSA;
                // Nine slots: year, month, day of week (0 for Sunday), day, hour, minute, second,
                // millisecond, and a last slot from the local milliseconds, which stays 0.
                global::CommandProcessorEx.OBJ_SCALARARRAY.OBJOP_CREATE(9, out pSA);
                pSA[0] = standardDateTime.Year;
                pSA[1] = standardDateTime.Month;
                pSA[2] = (int)standardDateTime.DayOfWeek;
                pSA[3] = standardDateTime.Day;
                pSA[4] = standardDateTime.Hour;
                pSA[5] = standardDateTime.Minute;
                pSA[6] = standardDateTime.Second;
                pSA[7] = standardDateTime.Millisecond;
                pSA[8] = milliseconds;
                cp.SetObject("goodtime", pSA);
            }
            // Save header revision
            cp.SetScalar("_HEADER_REV", msdChemDataMSFile.UsesExtendedHeaderFormat ? 1.0 : 0.0);
        }

        /// <summary>
        /// subtract a background spectrum from every scan and write the result to a new data file
        /// </summary>
        public void BackgroundSubtractByTime(double pdRetTimeRangeMinutesLow, double pdRetTimeRangeMinutesHigh, double dMassWindow, double[] dMZs, double[] dIntensities, string pOutFileName, bool usQueryOverwrite)
        {
            // Minutes become rounded milliseconds: 1.5 minutes gives 90000 and 0.00001 minutes
            // gives 1.
            uint u32TimeRange0 = (uint)Math.Round(pdRetTimeRangeMinutesLow * 60000.0);
            uint u32TimeRange1 = (uint)Math.Round(pdRetTimeRangeMinutesHigh * 60000.0);

            // usQueryOverwrite travels on as bFlags, which makes SetupOutputFile ask before
            // replacing an existing DATA.MS.
            BackgroundSubtract(dMZs, dIntensities, (int)u32TimeRange0, (int)u32TimeRange1, dMassWindow, usQueryOverwrite, pOutFileName);
        }

        private void BackgroundSubtract(double[] dMZs, double[] dIntensities, int i32StartTime, int i32EndTime, double dMassDelta,
            bool bFlags, string lpOutFileName)
        {
            BSBINFO bsbInfo = new BSBINFO(dMZs, dIntensities);

            // InitBSBInfo clears strOutFileName and bFlags, so both must be assigned after it, as
            // the next lines do.
            bsbInfo.InitBSBInfo();
            bsbInfo.strOutFileName = lpOutFileName;
            bsbInfo.bFlags = bFlags;
            bsbInfo.u16MassDelta = (ushort)dMassDelta;

            // A positive span is kept; an empty or reversed one, for example 0 to 0, is widened to
            // 0 through Int32.MaxValue.
            if (i32EndTime - i32StartTime > 0)
            {
                bsbInfo.i32StartTime = i32StartTime;
                bsbInfo.i32EndTime = i32EndTime;
            }
            else
            {
                bsbInfo.i32StartTime = 0;
                bsbInfo.i32EndTime = Int32.MaxValue;
            }

            // StartBSB must run first: SetupOutputFile inside it settles the output name and
            // bOverwrite, and the writer it opens receives every spectrum from SubtractBackground.
            StartBSB(bsbInfo);
            BSbProcessHeader(bsbInfo);
            SubtractBackground(bsbInfo);

            // TermBSBInfo closes the writer, which has to happen before the temporary file is
            // copied below.
            bsbInfo.TermBSBInfo();
            if (bsbInfo.bOverwrite)
            {
                // The output is the file being read: it is closed for the copy and read again.
                string sourceFileName = System.IO.Path.Combine(msdChemDataMSFile.FilePath, msdChemDataMSFile.FileName);
                // The source is closed so its file can be replaced, its full path having been
                // saved for reopening afterwards.
                msdChemDataMSFile.Close();
                System.IO.File.Copy(bsbInfo.strTempFileName, bsbInfo.strOutFileName, true);
                System.IO.File.Delete(bsbInfo.strTempFileName);
                msdChemDataMSFile.OpenRead(sourceFileName);
            }
            bsbInfo = null;
            return;
        }

        /// <summary>
        /// Working state for one background-subtraction run: output writer, file names, progress
        /// counters and the background spectrum in several forms.
        /// </summary>
        internal class BSBINFO
        {
            internal int InFilePos;
            internal MSDChemDataMSFile outputFile;
            internal int i32BytesToProcess, i32BytesProcessed, OutFilePos;
            internal byte[] outBuffer, outPos;
            internal bool bOverwrite;
            internal int DataOffset, DirOffset, NumSpectra, SpectrumNum;
            internal bool bFlags;
            internal ushort u16MassDelta;
            internal int i32StartTime, i32EndTime;
            internal double[] m_dBackgroundMZs = null, m_dBackgroundIntensities = null;
            internal int[] m_i32Background = null;
            internal string strOutFileName = string.Empty;
            internal string strTempFileName = string.Empty;

            /// <summary>
            /// Set once at construction; elapsed times in EchoBSBFDStatus are measured from here.
            /// </summary>
            private DateTime lastDateTime = DateTime.Now;
            internal double dNextEcho;

            /// <summary>
            /// Size in bytes of outBuffer.
            /// </summary>
            private const int BLOCK_SIZE = 4096;

            /// <summary>
            /// Constructor
            /// </summary>
            internal BSBINFO(double[] dMZs, double[] dIntensities)
            {
                m_dBackgroundMZs = dMZs;
                m_dBackgroundIntensities = dIntensities;
            }

            /// <summary>
            /// Resets every counter and option, then flattens the background spectrum; callers must
            /// set options only after this call.
            /// </summary>
            internal void InitBSBInfo()
            {
                InFilePos = 0;
                i32BytesProcessed = 0;
                i32BytesToProcess = 0;
                strOutFileName = string.Empty;
                OutFilePos = 0;
                outBuffer = new byte[BLOCK_SIZE];
                outPos = outBuffer;
                bOverwrite = false;
                DataOffset = 0;
                DirOffset = 0;
                NumSpectra = 0;
                SpectrumNum = 0;
                bFlags = false;
                u16MassDelta = 0;
                i32StartTime = 0;
                i32EndTime = 0;
                dNextEcho = 0;

                // Prepare the background spectrum
                m_i32Background = new int[m_dBackgroundMZs.Length * 2];
                // Pairs are stored side by side as m/z in twentieths and rounded intensity, e.g.
                // m/z 69.0 with 1234.6 becomes 1380 and 1235. dIntensities must be at least as
                // long as dMZs or indexing throws.
                for (uint ii = 0; ii < m_dBackgroundMZs.Length; ii++)
                {
                    m_i32Background[ii * 2] = (int)Math.Round(m_dBackgroundMZs[ii] * 20.0);
                    m_i32Background[(ii * 2) + 1] = (int)Math.Round(m_dBackgroundIntensities[ii]);
                }

                // A zero-byte call primes the progress timer.
                EchoBSBFDStatus(0);
            }

            internal void EchoBSBFDStatus(int lBytes)
            {
                // Bytes accumulate across calls, so callers pass only the newly processed amount.
                i32BytesProcessed += lBytes;

                // echo if it has been more than a second since the last echo.
                TimeSpan ticksBetween = DateTime.Now - lastDateTime;
                // dNextEcho moves to one second past the elapsed time seen on each pass, so the
                // block below runs at most about once per second; the first call runs it because
                // dNextEcho starts at 0.
                if (ticksBetween.TotalMilliseconds >= dNextEcho)
                {
                    int h;
                    if (i32BytesToProcess > 0)
                    {
                        // Progress in thousandths: 250000 of 1000000 bytes gives 250. An unknown
                        // total gives 0 and anything over 1000 is clamped.
                        h = (int)Math.Round((1000.0 * i32BytesProcessed) / i32BytesToProcess);
                    }
                    else
                    {
                        h = 0;
                    }

                    if (h > 1000)
                    {
                        h = 1000;
                    }
                    dNextEcho = ticksBetween.TotalMilliseconds + 1000;
                }
            }

            internal void TermBSBInfo()
            {
                EchoBSBFDStatus(0);	// ensure 100% gets reported

                // Closing the writer finishes the output file before BackgroundSubtract copies or
                // reopens anything.
                if (outputFile != null)
                {
                    outputFile.Close();
                }

                // The array references are dropped so the run's buffers are no longer held by this
                // object.
                if (outBuffer != null)
                {
                    outBuffer = null;
                }

                if (m_dBackgroundIntensities != null)
                {
                    m_dBackgroundIntensities = null;
                }

                if (m_dBackgroundMZs != null)
                {
                    m_dBackgroundMZs = null;
                }

                if (m_i32Background != null)
                {
                    m_i32Background = null;
                }
            }

        }

        /// <summary>
        /// Reads each spectrum from 1 to NumberOfSpectra, subtracts the background within
        /// u16MassDelta through msbsb_Subtract, and appends the result with the spectrum's own
        /// retention time to the output file, one spectrum at a time.
        /// </summary>
        private void SubtractBackground(BSBINFO backgroundSubtractionInfo)
        {
            int ii;
            ushort scanStatus;
            double time;
            double[] mzInts, abundanceInts;
            // The background handle is built once from the double arrays and shared by every
            // spectrum.
            SPECMATH_MEMHANDLE bkgdHandle = new SPECMATH_MEMHANDLE(backgroundSubtractionInfo.m_dBackgroundMZs, backgroundSubtractionInfo.m_dBackgroundIntensities);
            {
                for (ii = 1; ii <= msdChemDataMSFile.NumberOfSpectra; ii++)
                {
                    msdChemDataMSFile.GetSpectrumByIndex1Based(ii, out time, out scanStatus, out mzInts, out abundanceInts);
                    SPECMATH_MEMHANDLE origHandle = new SPECMATH_MEMHANDLE(mzInts, abundanceInts);
                    SPECMATH_MEMHANDLE subtrHandle = new SPECMATH_MEMHANDLE();
                    DORMEREX.CoreDA.msbsb_Subtract(subtrHandle, origHandle, bkgdHandle, backgroundSubtractionInfo.u16MassDelta, false);
                    // The subtracted peaks replace the arrays read from the scan before they are
                    // appended.
                    subtrHandle.GetData(out mzInts, out abundanceInts);
                    backgroundSubtractionInfo.outputFile.AppendSpectrum(mzInts, abundanceInts, time);
                }
            }
        }

        private void BSbProcessHeader(BSBINFO backgroundSubtractionInformation)
        {
        }

        /// <summary>
        /// Resolves the output name, records the source size for progress, then opens a writer
        /// either on the output name or, when the output replaces the source, on a temporary file.
        /// </summary>
        private void StartBSB(BSBINFO backgroundSubtractionInformation)
        {
            SetupOutputFile(backgroundSubtractionInformation);

            System.IO.FileInfo fileInfoBuf = new System.IO.FileInfo(System.IO.Path.Combine(msdChemDataMSFile.FilePath, msdChemDataMSFile.FileName));
            // The source length becomes the progress total; the cast to int limits it to files
            // below 2 GB.
            backgroundSubtractionInformation.i32BytesToProcess = (int)fileInfoBuf.Length;
            fileInfoBuf = null;

            // The open source file is handed to OpenWrite along with the target name; a false
            // return aborts with an error naming the path.
            backgroundSubtractionInformation.outputFile = new MSDChemDataMSFile();
            if (!backgroundSubtractionInformation.bOverwrite)
            {
                if (!backgroundSubtractionInformation.outputFile.OpenWrite(backgroundSubtractionInformation.strOutFileName, msdChemDataMSFile))
                {
                    throw new CommandProcessorException("IDS_ERR_FCOMMON_CREATE", string.Format(Resources.IDS_ERR_FCOMMON_CREATE, backgroundSubtractionInformation.strOutFileName));
                }
            }
            else
            {
                // GetTempFileName creates an empty file under the temp folder; BackgroundSubtract
                // copies it over the output and deletes it afterwards.
                backgroundSubtractionInformation.strTempFileName = System.IO.Path.GetTempFileName();
                if (!backgroundSubtractionInformation.outputFile.OpenWrite(backgroundSubtractionInformation.strTempFileName, msdChemDataMSFile))
                {
                    throw new CommandProcessorException("IDS_ERR_FCOMMON_CREATE", string.Format(Resources.IDS_ERR_FCOMMON_CREATE, backgroundSubtractionInformation.strTempFileName));
                }
            }
            return;
        }

        /// <summary>
        /// Decides the output directory, whether it replaces the source, and the final DATA.MS
        /// path. Example: source FilePath "C:\RUNS\S1.D\" and output "c:\runs\s1.d" match, so the
        /// name becomes "C:\RUNS\BSB\S1.D", bOverwrite stays false, that directory is created and
        /// the output is "C:\RUNS\BSB\S1.D\DATA.MS". A different output such as "C:\RUNS\OUT.D"
        /// becomes "C:\RUNS\OUT.D\DATA.MS".
        /// </summary>
        private void SetupOutputFile(BSBINFO backgroundSubtractionInformation)
        {
            string name = msdChemDataMSFile.FileName;
            string path = msdChemDataMSFile.FilePath;
            // The trailing separator is removed so the directory comparisons below match a name
            // typed without it.
            if (path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                path = path.Substring(0, path.Length - 1);
            }
            // Case-insensitive: only an output name equal to the source directory triggers the
            // rewriting below.
            if (string.Compare(backgroundSubtractionInformation.strOutFileName, path, true) == 0)
            {
                backgroundSubtractionInformation.strOutFileName = backgroundSubtractionInformation.strOutFileName.ToUpper();
                if (!PathIsFileSpec(backgroundSubtractionInformation.strOutFileName))
                {
                    string filePart = System.IO.Path.GetFileName(backgroundSubtractionInformation.strOutFileName);
                    // The literal uses backslashes whatever the platform separator is; a name
                    // already inside a BSB folder is left as given.
                    string bsbSubpath = @"\BSB\";
                    if (!backgroundSubtractionInformation.strOutFileName.Contains(bsbSubpath))
                    {
                        // if we dind't continue with the appending then reset the output
                        // file name to make a directory
                        backgroundSubtractionInformation.strOutFileName = System.IO.Path.GetDirectoryName(backgroundSubtractionInformation.strOutFileName);
                        backgroundSubtractionInformation.strOutFileName = System.IO.Path.Combine(
                            backgroundSubtractionInformation.strOutFileName, "BSB");
                        if (!System.IO.Directory.Exists(backgroundSubtractionInformation.strOutFileName))
                        {
                            try
                            {
                                System.IO.Directory.CreateDirectory(backgroundSubtractionInformation.strOutFileName);
                            }
                            catch (System.IO.IOException)
                            {
                                throw new CommandProcessorException("IDS_ERR_FCOMMON_MKDIR", string.Format(Resources.IDS_ERR_FCOMMON_MKDIR, backgroundSubtractionInformation.strOutFileName));
                            }
                        }
                        backgroundSubtractionInformation.strOutFileName = System.IO.Path.Combine(backgroundSubtractionInformation.strOutFileName, filePart);
                    }
                }
                else
                {
                    // A bare name without separator or colon gets "DATA.BSB" appended as a
                    // subfolder.
                    backgroundSubtractionInformation.strOutFileName = System.IO.Path.Combine(backgroundSubtractionInformation.strOutFileName, "DATA.BSB");
                }
            }
            // True only when the name still equals the source directory after rewriting, e.g.
            // output and source both "C:\RUNS\BSB\S1.D"; that run writes through a temporary file.
            backgroundSubtractionInformation.bOverwrite = (string.Compare(backgroundSubtractionInformation.strOutFileName, path, true) == 0);
            // The output directory is created when absent; an IOException becomes a command error
            // naming it.
            if (!System.IO.Directory.Exists(backgroundSubtractionInformation.strOutFileName))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(backgroundSubtractionInformation.strOutFileName);
                }
                catch (System.IO.IOException)
                {
                    throw new CommandProcessorException("IDS_ERR_FCOMMON_MKDIR", string.Format(Resources.IDS_ERR_FCOMMON_MKDIR, backgroundSubtractionInformation.strOutFileName));
                }
            }
            string copyOfOutName = backgroundSubtractionInformation.strOutFileName;
            backgroundSubtractionInformation.strOutFileName = System.IO.Path.Combine(backgroundSubtractionInformation.strOutFileName, "DATA.MS");
            // The prompt appears only when bFlags is set and DATA.MS already exists; Cancel aborts
            // the whole subtraction with an error.
            if (backgroundSubtractionInformation.bFlags && System.IO.File.Exists(backgroundSubtractionInformation.strOutFileName))
            {
                // ask, can't overwrite data.ms
                if (System.Windows.Forms.MessageBox.Show(string.Format(Resources.IDS_FCOMMON_QUERY_OVERWRITE, copyOfOutName), string.Empty, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    throw new CommandProcessorException("IDS_FCOMMON_ABORT", Resources.IDS_FCOMMON_ABORT);
                }
            }
            path = System.IO.Path.Combine(path, name);
        }

        /// <summary>
        /// True only for a bare name: "OUT" gives true, while "C:OUT" and "RUNS\OUT" give false.
        /// </summary>
        private bool PathIsFileSpec(string path)
        {
            if (path.Contains(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                return false;
            }
            if (path.Contains(":"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Working state for one averaging run: scan window, mass tolerance, ORed integrity flags,
        /// and three spectrum handles for the running sum, the previous sum and the scan being
        /// added.
        /// </summary>
        internal class AVGINFO
        {
            internal int i32BytesToProcess;
            internal int NumSpectra;
            internal int SpectrumNum;
            internal ushort u16MassDelta;
            internal int i32StartTime;
            internal int i32EndTime;
            internal uint m_u32Corrupt;
            internal SPECMATH_MEMHANDLE mhSum = new SPECMATH_MEMHANDLE();
            internal SPECMATH_MEMHANDLE mhPrevSum = new SPECMATH_MEMHANDLE();
            internal SPECMATH_MEMHANDLE mhAddend = new SPECMATH_MEMHANDLE();

            /// <summary>
            /// Class constructor, adds various input parameters
            /// </summary>
            internal AVGINFO(int lStartTime, int lEndTime, ushort wMassDelta)
            {
                i32StartTime = lStartTime;
                i32EndTime = lEndTime;
                u16MassDelta = wMassDelta;
            }
        }

        /// <summary>
        /// get an average spectrum
        /// </summary>
        public void GetAverageSpectrum(ref double dBoundsLowMinutes, ref double dBoundsHighMinutes, uint u32MassWindow,
            out double[] dMZs, out double[] dIntensities, out uint dwCorrupt)
        {
            // Minutes become milliseconds by truncation here, not rounding: 1.25 minutes gives
            // 75000.
            uint[] u32TimeRange = new uint[2];
            u32TimeRange[0] = (uint)(60000.0 * dBoundsLowMinutes);
            u32TimeRange[1] = (uint)(60000.0 * dBoundsHighMinutes);
            // The cast keeps only the low 16 bits, so windows above 65535 wrap.
            ushort u16MassWindow = (ushort)u32MassWindow;
            DoAVGFD(u32TimeRange, u16MassWindow, out dMZs, out dIntensities, out dwCorrupt);
            // The bounds are written back as the times of the scans actually used, so callers see
            // the snapped range.
            dBoundsLowMinutes = u32TimeRange[0] / 60000.0;
            dBoundsHighMinutes = u32TimeRange[1] / 60000.0;
            // Status 2 passes through unchanged; any other nonzero value becomes 1, e.g. 3 gives 1
            // and 0 stays 0.
            if (dwCorrupt != 2)
            {
                dwCorrupt = (dwCorrupt == 0u ? 0u : 1u);
            }
        }

        /// <summary>
        /// Runs the average, then converts the summed peaks back from twentieths, e.g. 1380 gives
        /// m/z 69.0, and reports the snapped times and the corruption flags.
        /// </summary>
        private void DoAVGFD(uint[] u32TimeRange, ushort u16MassWindow, out double[] dMZs,
            out double[] dIntensities, out uint u32Corrupt)
        {
            AVGINFO avgInfo = new AVGINFO((int)u32TimeRange[0], (int)u32TimeRange[1], u16MassWindow);
            SpectralAverage(avgInfo);
            dMZs = new double[avgInfo.mhSum.nPeaks];
            dIntensities = new double[avgInfo.mhSum.nPeaks];
            for (int i = 0; i < avgInfo.mhSum.nPeaks; i++)
            {
                dMZs[i] = avgInfo.mhSum.GetMz20ths(i) / 20.0;
                dIntensities[i] = avgInfo.mhSum.GetAbundance(i);
            }
            u32TimeRange[0] = (uint)avgInfo.i32StartTime;
            u32TimeRange[1] = (uint)avgInfo.i32EndTime;
            u32Corrupt = avgInfo.m_u32Corrupt;
        }

        private void SpectralAverage(AVGINFO avgInfo)
        {
            StartAVG(avgInfo);
            ProcessHeader(avgInfo);
            AverageSpectra(avgInfo);
        }

        /// <summary>
        /// Adds scans from the start index until one falls outside the snapped window, then divides
        /// every abundance by the count. Example: start scan 10, end time equal to scan 14's, 100
        /// scans in the file: nScansToAdd is 91, scans 10 to 14 are added, scan 15 stops the loop,
        /// and each abundance is divided by 5.
        /// </summary>
        private void AverageSpectra(AVGINFO avgInfo)
        {
            int nScansToAdd = avgInfo.NumSpectra - avgInfo.SpectrumNum + 1;
            uint nActualScans = 0;
            if (nScansToAdd <= 0)
            {
                throw new CommandProcessorException("IDS_ERR_NOSCANS", Resources.IDS_ERR_NOSCANS);
            }
            int numScannedPoints;
            GetNextSpectrum(avgInfo, out numScannedPoints);

            // The first scan is added without a time check, and msavg_Initialize is called before
            // the first msavg_Accumulate.
            DORMEREX.CoreDA.msavg_Initialize(avgInfo.mhSum, avgInfo.mhAddend);
            DORMEREX.CoreDA.msavg_Accumulate(ref avgInfo.mhSum, ref avgInfo.mhAddend, ref avgInfo.mhPrevSum, avgInfo.u16MassDelta);
            nActualScans++;
            for (int ii = 2; ii <= nScansToAdd; ii++)
            {
                GetNextSpectrum(avgInfo, out numScannedPoints);
                // A -1 time from GetNextSpectrum past the last scan also ends the loop, being
                // below any start time.
                if (numScannedPoints < avgInfo.i32StartTime || numScannedPoints > avgInfo.i32EndTime)
                {
                    break;
                }
                DORMEREX.CoreDA.msavg_Accumulate(ref avgInfo.mhSum, ref avgInfo.mhAddend, ref avgInfo.mhPrevSum, avgInfo.u16MassDelta);
                nActualScans++;
            }
            // If accumulation leaves the sum null, the previous sum is swapped in; if both are
            // null, a memory error carrying the number 280 is raised.
            if (avgInfo.mhSum == null)
            {
                if (avgInfo.mhPrevSum == null)
                {
                    throw new CommandProcessorException("ERR_DA_MEMORY_ALLOC", string.Format(Resources.ERR_DA_MEMORY_ALLOC, 280));
                }
                SPECMATH_MEMHANDLE outHandle = avgInfo.mhSum;
                avgInfo.mhSum = avgInfo.mhPrevSum;
                avgInfo.mhPrevSum = outHandle;
            }
            for (int ii = 0; ii < avgInfo.mhSum.nPeaks; ii++)
            {
                avgInfo.mhSum.DivideAbundance(ii, nActualScans);
            }
        }

        /// <summary>
        /// Past the last spectrum returns -1 and leaves the addend unchanged; otherwise it loads
        /// the next scan into the addend in twentieths, advances SpectrumNum, returns the time in
        /// rounded milliseconds and ORs any nonzero integrity status into m_u32Corrupt.
        /// </summary>
        private void GetNextSpectrum(AVGINFO avgInfo, out int i32Time)
        {
            if (avgInfo.SpectrumNum > avgInfo.NumSpectra)
            {
                i32Time = -1;
                return;
            }
            uint pulNumPoints;
            double[] mzs;
            double[] intensities;
            double dTimeMinutes;
            uint u32ScanDataIntegrityStatus;
            GetScanByIndex((uint)avgInfo.SpectrumNum, out mzs, out intensities,
                out dTimeMinutes, out u32ScanDataIntegrityStatus);
            avgInfo.SpectrumNum++;
            pulNumPoints = (uint)mzs.Length;
            avgInfo.mhAddend.StartOver();
            for (int i = 0; i < pulNumPoints; i++)
            {
                avgInfo.mhAddend.AppendPeak((uint)(Math.Round(mzs[i] * 20.0)), intensities[i]);
            }
            i32Time = (int)Math.Round(dTimeMinutes * 60000.0);
            if (u32ScanDataIntegrityStatus != 0u)
            {
                avgInfo.m_u32Corrupt |= u32ScanDataIntegrityStatus;
            }
        }

        /// <summary>
        /// Progress total starts as the size found at FilePath; any IOException, including
        /// FileNotFoundException, leaves it at 0.
        /// </summary>
        private void StartAVG(AVGINFO avgInfo)
        {
            int i32BytesToProcess = 0;
            try
            {
                System.IO.FileInfo fileInfoBuf = new System.IO.FileInfo(msdChemDataMSFile.FilePath);
                i32BytesToProcess = (int)fileInfoBuf.Length;
            }
            catch (System.IO.IOException)
            {
            }
            avgInfo.i32BytesToProcess = i32BytesToProcess;
        }

        /// <summary>
        /// Maps both millisecond bounds to their nearest scans, replaces the bounds with those
        /// scans' directory times, and, with more than one spectrum, sets the byte total from the
        /// distance between their directory offsets.
        /// </summary>
        private void ProcessHeader(AVGINFO pAVGInfo)
        {
            pAVGInfo.NumSpectra = msdChemDataMSFile.NumberOfSpectra;
            uint start, end;
            ScanRetentionTimeToIndex(pAVGInfo.i32StartTime / 60000.0, out start);
            pAVGInfo.SpectrumNum = (int)start;
            ScanRetentionTimeToIndex(pAVGInfo.i32EndTime / 60000.0, out end);
            int startDir, endDir, miscInt;
            double timeInMin;
            msdChemDataMSFile.GetDirectoryRecord1Based((int)start, out startDir, out timeInMin, out miscInt);
            pAVGInfo.i32StartTime = (int)Math.Round(timeInMin * 60000.0);
            msdChemDataMSFile.GetDirectoryRecord1Based((int)end, out endDir, out timeInMin, out miscInt);
            pAVGInfo.i32EndTime = (int)Math.Round(timeInMin * 60000.0);
            // A start index of 0 or a file without spectra is reported as a read error on the
            // file.
            if (start > 0 && msdChemDataMSFile.NumberOfSpectra > 0)
            {
                if (pAVGInfo.NumSpectra > 1)
                {
                    pAVGInfo.i32BytesToProcess = endDir - startDir;
                }
            }
            else
            {
                throw new CommandProcessorException("IDS_ERR_FCOMMON_READ", string.Format(Resources.IDS_ERR_FCOMMON_READ, msdChemDataMSFile.FilePath));
            }
        }

        /// <summary>
        /// Ten slots; GetExtractedIonsByTime writes only the first six, so slots 6 to 9 always read
        /// back as 0 from GetMzValues.
        /// </summary>
        private double[] m_dMzSpecs = new double[10];

        /// <summary>
        /// get an ion spectrum limited in time
        /// </summary>
        public void GetExtractedIonsByTime(double dTimeRangeMinutesLow, double dTimeRangeMinutesHigh, ushort u16NumTraces,
            double[] dMzLowAmu, double[] dMzCenterAmu, double[] dMzHighAmu, out double[] dMZs, out double[] dIntensities)
        {
            ushort ii;
            uint[] u32ScanIndex1Based = new uint[2];
            uint u32NumPoints;
            GetNumPoints(out u32NumPoints);
            // An empty or reversed range, e.g. 2.0 to 2.0 minutes, selects every scan from 1 to
            // the last.
            if (dTimeRangeMinutesLow >= dTimeRangeMinutesHigh)
            {
                u32ScanIndex1Based[0] = 1;
                u32ScanIndex1Based[1] = u32NumPoints;
            }
            else
            {
                ScanRetentionTimeToIndex(dTimeRangeMinutesLow, out u32ScanIndex1Based[0]);
                ScanRetentionTimeToIndex(dTimeRangeMinutesHigh, out u32ScanIndex1Based[1]);
            }

            GetEICs(u32ScanIndex1Based, dMzLowAmu, dMzCenterAmu, dMzHighAmu, u16NumTraces, out dMZs, out dIntensities);
            // Up to six trace centres are kept: with two traces, slots 0 and 1 take their centres
            // and slots 2 to 5 become 0. dMzCenterAmu needs as many entries as the traces kept.
            for (ii = 0; ii < 6; ii++)
            {
                if (ii < u16NumTraces)
                {
                    m_dMzSpecs[ii] = dMzCenterAmu[ii];
                }
                else
                {
                    m_dMzSpecs[ii] = 0.0;
                }
            }
        }

        /// <summary>
        /// Output is trace-major: entry trace * scanCount + scanOffset. Example: scans 5 to 7 (3
        /// scans) and 2 traces give 6 entries, trace 1 at scan 6 landing at 1 * 3 + 1 = 4. dMZs
        /// holds retention times in minutes, not m/z; zero traces leave both outputs null.
        /// </summary>
        private void GetEICs(uint[] u32ScanIndex1Based, double[] dMzLowAmu, double[] dMzCenterAmu, double[] dMzHighAmu, ushort u16NumTraces, out double[] dMZs, out double[] dIntensities)
        {
            dMZs = null;
            dIntensities = null;

            uint ulScanCount, ulDataCount;
            ulScanCount = u32ScanIndex1Based[1] - u32ScanIndex1Based[0] + 1;
            ulDataCount = (uint)u16NumTraces * ulScanCount;
            if (u16NumTraces == 0)
            {
                return;
            }

            dMZs = new double[ulDataCount];
            dIntensities = new double[ulDataCount];

            SlowReadEicData(u32ScanIndex1Based, dMzLowAmu, dMzCenterAmu, dMzHighAmu,
                ulScanCount, u16NumTraces, dMZs, dIntensities);

            return;
        }

        /// <summary>
        /// Each scan is read once and summed for every trace; the result index starts at the scan's
        /// offset and jumps by nScans per trace.
        /// </summary>
        private void SlowReadEicData(uint[] ulScanIndex1Based, double[] dMzLowAmu, double[] dMzCenterAmu, double[] dMzHighAmu, uint nScans, ushort nTraces, double[] dMZs, double[] dIntensities)
        {
            for (uint ulScanIndex = ulScanIndex1Based[0]; ulScanIndex <= ulScanIndex1Based[1]; ulScanIndex++)
            {
                uint ulDataNum, ulResultNum;
                ushort u16NumPoints;
                double dAbundanceSum;
                double[] dScanMZs;
                double[] dScanIntensities;
                double dRetentionTimeMin;
                uint u32ScanDataIntegrityStatus;
                GetScanByIndex(ulScanIndex, out dScanMZs, out dScanIntensities, out dRetentionTimeMin, out u32ScanDataIntegrityStatus);
                u16NumPoints = (ushort)dScanMZs.Length;
                ulResultNum = ulScanIndex - ulScanIndex1Based[0];
                for (ulDataNum = 0; ulDataNum < nTraces; ulDataNum++)
                {
                    GetAbunSum(u16NumPoints, dMzLowAmu[ulDataNum], dMzHighAmu[ulDataNum],
                        dScanMZs, dScanIntensities, out dAbundanceSum);
                    dMZs[ulResultNum] = dRetentionTimeMin;
                    dIntensities[ulResultNum] = dAbundanceSum;
                    ulResultNum += nScans;
                }
            }
        }

        /// <summary>
        /// Sums intensities whose m/z runs from dMzLowAMU to dMzHighAMU minus 0.05. Example: range
        /// 68.5 to 69.5 against m/z 68.0, 69.0, 69.5: the upper limit becomes 69.45, the search
        /// lands on 69.0, and only 69.0's intensity is added.
        /// </summary>
        private void GetAbunSum(ushort u16NumPointsInMs, double dMzLowAMU, double dMzHighAMU,
            double[] dScanMZs, double[] dScanIntensities, out double dSumRslt)
        {
            dSumRslt = 0.0;
            if (u16NumPointsInMs <= 0)
            {
                return;
            }
            // A single-mass request, where low equals high, keeps its upper limit unreduced.
            if (dMzLowAMU != dMzHighAMU)
            {
                dMzHighAMU -= 0.05;
            }
            ushort u16Index;
            double dMass0 = dScanMZs[0];
            // BinarySearch fails only outside the scan's mass range; a low limit below the first
            // mass leaves the index at 0 and sums from the start, while one beyond the last mass
            // returns 0.
            if (!BinarySearch(u16NumPointsInMs, dMzLowAMU, dScanMZs, out u16Index)
                && dMzLowAMU >= dMass0)
            {
                return;
            }
            // An exact hit leaves the index one past the matching element, so it steps back within
            // 0.01: for low 69.0 against 68.0, 69.0, 69.5 the index 2 becomes 1.
            if (u16Index > 0 && Math.Abs(dScanMZs[u16Index - 1] - dMzLowAMU) < 0.01)
            {
                u16Index--;
            }
            while (u16Index < u16NumPointsInMs && dScanMZs[u16Index] <= dMzHighAMU)
            {
                double dAbundance = dScanIntensities[u16Index];
                dSumRslt += dAbundance;
                u16Index++;
            }
        }

        /// <summary>
        /// Returns false only when the mass lies outside the first-to-last range. Otherwise it
        /// halves over positions 1 to count, comparing dMZs[mid - 1], and returns true with the
        /// position where it stopped, whether or not the match was exact. At least one point is
        /// needed, since high - 2 is the last element.
        /// </summary>
        private static bool BinarySearch(ushort usNumPointsInScan, double dMassAMU, double[] dMZs, out ushort u16Index)
        {
            bool found;
            ushort low = 0;
            ushort high = (ushort)(usNumPointsInScan + 1);
            u16Index = 0;
            double firstMass = dMZs[0];
            double lastMass = dMZs[high - 2];
            if ((dMassAMU < firstMass) || (dMassAMU > lastMass))
            {
                found = false;
            }
            else
            {
                while (true)
                {
                    u16Index = (ushort)((low + high) / 2);
                    if (u16Index == low)
                    {
                        break;
                    }
                    double abundance = dMZs[u16Index - 1];
                    if (Math.Abs(abundance - dMassAMU) < 0.01)
                    {
                        break;
                    }
                    if (abundance < dMassAMU)
                    {
                        low = u16Index;
                    }
                    else
                    {
                        high = u16Index;
                    }
                }
                found = true;
            }
            return found;
        }

        /// <summary>
        /// get the center masses of the last extracted ion traces
        /// </summary>
        public void GetMzValues(out double[] dMzValues, uint u32NumPoints)
        {
            uint ulDataNum;
            // Returns at most ten values, the length of m_dMzSpecs, even if more are requested.
            uint ulLowerNumPoints = Math.Min(u32NumPoints, (uint)m_dMzSpecs.Length);
            dMzValues = new double[ulLowerNumPoints];
            for (ulDataNum = 0; ulDataNum < ulLowerNumPoints; ulDataNum++)
            {
                dMzValues[ulDataNum] = m_dMzSpecs[ulDataNum];
            }
        }

        /// <summary>
        /// get the scan for the specified index
        /// </summary>
        public void GetScanByIndex(uint u32ScanIndex1Based, out double[] dMZs, out double[] dIntensities, out double dRetentionTimeMin, out uint u32ScanDataIntegrityStatus)
        {
            uint numFileScans;
            GetNumPoints(out numFileScans);
            // Valid indexes run from 1 to the spectrum count; anything else throws with the count
            // in the message.
            if (u32ScanIndex1Based == 0 || u32ScanIndex1Based > numFileScans)
            {
                throw new CommandProcessorException("ERR_DA_SCAN_NUMBER", string.Format(Resources.ERR_DA_SCAN_NUMBER, numFileScans));
            }

            ushort scanStatus;
            float[] a = msdChemDataMSFile.GetSpectrumByIndex1Based((int)u32ScanIndex1Based, out dRetentionTimeMin, out scanStatus);
            u32ScanDataIntegrityStatus = scanStatus;
            // The library returns m/z and intensity interleaved, so pairs are half the array; an
            // odd last element is ignored.
            int numPairs = a.Length / 2;
            dMZs = new double[numPairs];
            dIntensities = new double[numPairs];
            for (int i = 0; i < numPairs; i++)
            {
                dMZs[i] = a[i*2];
                dIntensities[i] = a[(i*2) + 1];
            }
        }

        /// <summary>
        /// get the number of points for an requested scan index
        /// </summary>
        public void GetScanNumberOfPoints(uint u32Index, out uint u32NumberOfPoints)
        {
            double timeInMinutes;
            float[] a = msdChemDataMSFile.GetSpectrumByIndex1Based((int)u32Index, out timeInMinutes);
            // The point count is half the interleaved array; the index goes straight to the
            // library.
            u32NumberOfPoints = (uint)(a.Length / 2);
            a = null;
        }

        /// <summary>
        /// convert a scan index to a retention time
        /// </summary>
        public void ScanIndexToRetentionTime(out double dRetentionTimeMin, uint ulScanIndex1Based)
        {
            uint timeMsec;
            uint numFileScans;
            GetNumPoints(out numFileScans);
            if (ulScanIndex1Based == 0 || ulScanIndex1Based > numFileScans)
            {
                throw new CommandProcessorException("ERR_DA_SCAN_NUMBER", string.Format(Resources.ERR_DA_SCAN_NUMBER, numFileScans));
            }
            // The time comes from the directory record rounded to milliseconds, so results are
            // whole milliseconds expressed in minutes.
            GetDirectoryEntry((int)ulScanIndex1Based, out timeMsec);
            dRetentionTimeMin = ((double)timeMsec) / 60000.0;
        }

        /// <summary>
        /// convert a retention time to the nearest index
        /// </summary>
        public void ScanRetentionTimeToIndex(double dRetentionTimeMin, out uint u32ScanIndex1Based)
        {
            // Clamps times beyond the file to the first or last scan, otherwise binary-searches
            // directory times for the bracketing pair and picks the nearer. Example: scan times
            // 60000, 60500, 61000 ms and 1.0049 minutes (60294 ms): the search stops at scans 1
            // and 2, 120588 is at least 120500, so scan 2 is returned.
            int middle;
            int before, after;
            uint timeMsec, numFileScans;
            u32ScanIndex1Based = 0u;
            double minTime, maxTime;
            GetTimeRange(out minTime, out maxTime);
            GetNumPoints(out numFileScans);
            if (dRetentionTimeMin > maxTime)
            {
                u32ScanIndex1Based = numFileScans;
                return;
            }
            if (dRetentionTimeMin < minTime)
            {
                u32ScanIndex1Based = 1u;
                return;
            }
            dRetentionTimeMin *= 60000.0;
            uint curTime;
            // Clamped to Int32.MaxValue before the cast so very large times cannot wrap.
            curTime = (uint)Math.Min(2.147483647E+09, dRetentionTimeMin);
            int lIndex = 1, hIndex = (int)numFileScans;
            do
            {
                middle = (lIndex + hIndex) / 2;
                GetDirectoryEntry(middle, out timeMsec);
                if (curTime == timeMsec)
                {
                    // An exact match collapses both ends to the same scan, which ends the loop.
                    lIndex = (hIndex = middle);
                    continue;
                }
                if (curTime > timeMsec)
                {
                    lIndex = middle;
                    continue;
                }
                hIndex = middle;
            }
            while (Math.Abs(lIndex - hIndex) > 1);
            if (lIndex == hIndex)
            {
                u32ScanIndex1Based = (uint)lIndex;
                return;
            }
            // timeMsec still holds the last middle's time; whichever end moved last already has
            // its time, so only the other end is read.
            if (hIndex == middle)
            {
                after = (int)timeMsec;
                GetDirectoryEntry(lIndex, out timeMsec);
                before = (int)timeMsec;
            }
            else
            {
                before = (int)timeMsec;
                GetDirectoryEntry(hIndex, out timeMsec);
                after = (int)timeMsec;
            }
            // Ties go to the later scan, since equality compares the doubled time against the sum
            // of both neighbours.
            if (2u * curTime >= (uint)(before + after))
            {
                u32ScanIndex1Based = (uint)hIndex;
                return;
            }
            u32ScanIndex1Based = (uint)lIndex;
        }

        /// <summary>
        /// Reads a scan's directory record and returns its time in rounded milliseconds.
        /// </summary>
        private void GetDirectoryEntry(int u32Index1Based, out uint u32RetTimeMsec)
        {
            int fileOffset, maxOffset;
            double timeInMinutes;
            msdChemDataMSFile.GetDirectoryRecord1Based(u32Index1Based, out fileOffset, out timeInMinutes, out maxOffset);
            u32RetTimeMsec = (uint)Math.Round(timeInMinutes * 60000.0);
        }
    }
}
