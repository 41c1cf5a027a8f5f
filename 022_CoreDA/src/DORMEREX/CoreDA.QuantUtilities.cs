/*
 * Quantitation and general utilities for CoreDA. quant_SetCPStateVars copies chosen groups of the
 * quant database environment into command-processor variables. It scales internal units as it
 * goes: milliseconds become minutes, and hundredths of a percent become percent. The qutil_ pairs
 * convert between text and fixed-point integers (minutes to milliseconds, percent to hundredths or
 * tenths, amu to 1/20 units); they clamp to set ranges and round half up. Other helpers resolve
 * method and database paths, validate peak numbers, match keywords by prefix and compute a
 * molecular weight. Fixed-length strings are read and written with BinaryReader and BinaryWriter.
 * Range, rectangle and truncation helpers clamp to the integer type before converting.
 */
using System;
using System.Linq;
using System.Text;

using System.IO;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataHandling;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.GUI.Table;
using Agilent.MassSpectrometry.GUI.View;
using Agilent.MassSpectrometry.MSDChem;

using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.DataAnalysis.PBMSearch;
using Agilent.MassSpectrometry.Hardware;

using CommandProcessorEx;

using Properties = global::CoreDA.Properties;

namespace DORMEREX
{
    public partial class CoreDA
    {
        /// <summary>
        /// instantiate state variables having to do with quantitation
        /// </summary>
        /// <param name="cp"></param>
        internal void quant_SetCPStateVars(CommandProcessor cp, int flag)
        {
            // set Integration refrence info from environment structure

            QUANT_ENVIRONMENT env = m_Qdb.GetQuantDB.env;

            // Each bit of flag chooses one group of variables, and groups can be combined. The
            // timestamp at the end is set whatever the flag is.
            if ((flag & (int)QUANTITATE_SV_FLAG.QUANT_FLAGS) != 0)
            {
                cp.SetScalar(g_RefWin_Tp, (double)env.refWinType);
                // The window width is divided by 60000 (milliseconds to minutes) for the
                // scan-width type and by 100 otherwise (hundredths of a percent to percent). For
                // example, 30000 with the scan type gives 0.5, and 250 with the other type gives
                // 2.5.
                cp.SetScalar(g_RefWin, env.refWin / (env.refWinType == QUANT_RefNRefWinType.QUANT_REFWIN_WIDTH_SCAN ? 60000 : 100.0));
                cp.SetScalar(g_NrfWin_Tp, (double)env.nonRefWinType);
                cp.SetScalar(g_NrfWin, env.nonRefWin / (env.nonRefWinType == QUANT_RefNRefWinType.QUANT_REFWIN_WIDTH_SCAN ? 60000 : 100.0));
                // The correction window is stored in milliseconds and shown in minutes.
                cp.SetScalar(g_SCWin, env.corrWin / 60000.0);
                cp.SetScalar(g_Multiplier, env.multiplier);
                cp.SetScalar(g_DefSampAmt, env.defSampleAmt);
            }

            if ((flag & (int)QUANTITATE_SV_FLAG.QUANT_REPORT) != 0)
            {
                cp.SetScalar(g_Quant_Detailed, (double)env.outputType);
                cp.SetScalar(g_Quant_Screen, (double)env.toScreen);
                cp.SetScalar(g_Quant_Printer, (double)env.toPrinter);
                cp.SetScalar(g_Quant_ToFile, (double)env.toFile);
                cp.SetString(g_Quant_FileDollar, env.rptFileName);
                cp.SetScalar(g_Quant_Method, (double)env.runMethod);
                cp.SetScalar(g_Quant_Select, (double)env.singleCpndNum);
            }

            // Exactly 20 calibration file names and level ids are copied, so env.calStdFileName
            // and env.level_id must hold at least 20 entries.
            if ((flag & (int)QUANTITATE_SV_FLAG.QUANT_CALFILES) != 0)
            {
                OBJ_STRINGARRAY fname_ptrs;
                OBJ_STRINGARRAY.OBJOP_CREATE(20, out fname_ptrs);

                OBJ_STRINGARRAY level_id_ptrs;
                OBJ_STRINGARRAY.OBJOP_CREATE(20, out level_id_ptrs);

                for (ushort i = 0; i < 20; i++)
                {
                    fname_ptrs[i] = env.calStdFileName[i];
                    level_id_ptrs[i] = env.level_id[i];
                }

                cp.SetObject(g_ClFlDollar, fname_ptrs);
                cp.SetObject(g_ClIDDollar, level_id_ptrs);
            }

            if ((flag & (int)QUANTITATE_SV_FLAG.QUANT_EXTRAS) != 0)
            {
                cp.SetString(g_Cal_TitleDollar, env.title);

                // The RTE-integrator setting drives three variables together: item counts 0 and 2
                // when it is on, and 2 and 0 when it is off.
                cp.SetScalar(g_UseRTEInt, env.UseRTEINT ? 1 : 0);
                cp.SetScalar(g_QuantItems, env.UseRTEINT ? 0 : 2);
                cp.SetScalar(g_AutoIntItem, env.UseRTEINT ? 2 : 0);
                cp.SetScalar(g_RT_Delta, env.rt_radius / 60000.0);
            }

            cp.SetString(g_Cal_UpdTimeDollar, env.db_timestamp.ToString());
        }

        /// <summary>
        /// Formats milliseconds as minutes with three decimals, where the fraction is the remainder
        /// in 60 ms units. For 90000: min is 1, the remainder 30000 divided by 60 is 500, giving
        /// "1.500".
        /// </summary>
        internal static void qutil_MsecToMin(UInt32 internalRep, out string rstrMinutes)
        {
            UInt32 min = internalRep / 60000; /* 60000 ms per minute */
            UInt32 sec = (internalRep - (min * 60000)) / 60; /* 60ms units */

            rstrMinutes = String.Format("{0}.{1:D3}", min, sec);
        }

        // Utility routines to convert quantitate parameters from PPTenThouPercent
        //                                            to UiLabelPercent
        internal static void qutil_PP10000ToPct(UInt16 internalRep, out string strPercent)
        {
            // Values are in hundredths of a percent. For 1234, wholepart is 12 and fractpart is
            // 34, giving "12.34".
            UInt16 wholepart = (UInt16)(internalRep / 100);
            UInt16 fractpart = (UInt16)(internalRep - wholepart * 100);

            strPercent = String.Format("{0}.{1:D2}", wholepart, fractpart);
        }

        internal static void qutil_MinToMsec(out UInt32 internalRep, String uiRep)
        {
            double dblRep;

            // If the text does not parse, TryParse leaves dblRep at 0, so the result is 0 ms.
            double.TryParse(uiRep, out dblRep);
            qutil_FloatMinToMsec(out internalRep, dblRep);
        }

        internal static void qutil_FloatMinToMsec(out UInt32 internalRep, double dblRep)
        {
            // The value is clamped to 0–1000 minutes before scaling, so the product stays far
            // below UInt32.MaxValue. Adding 0.5 and casting rounds half up: 1.5 minutes gives
            // 90000.
            double dblMinutes = Math.Min(dblRep, 1000.0);
            /* 1000 minutes maximum per specification */

            dblMinutes = Math.Max(dblMinutes, 0.0);
            /* 0 minutes minimum per specification    */

            internalRep = (UInt32)((60000 * dblMinutes) + 0.5);
        }

        /// <summary>
        /// Unparseable text gives 0. Otherwise the value goes through the clamped conversion below.
        /// </summary>
        internal static void qutil_PctToPP10000(out UInt16 internalRep, String uiRep)
        {
            double dblRep;

            if (!double.TryParse(uiRep, out dblRep))
            {
                internalRep = 0;
                return;
            }

            qutil_FloatPctToPP10000(out internalRep, dblRep);
        }

        static void qutil_FloatPctToPP10000(out UInt16 internalRep, double dblRep)
        {
            // Clamps to 0–100 percent, then scales by 100 and rounds half up: 50.5 becomes 5050.5,
            // which casts to 5050, and 100 becomes 10000.
            double dblPercent = Math.Min(dblRep, 100.0);
            /* 100% maximum per specification */

            dblPercent = Math.Max(dblPercent, 0.0);
            /* 0% minimum per specification    */

            internalRep = (UInt16)((100.0 * dblPercent) + 0.5);
        }

        internal static void qutil_CheckConcRange(System.Windows.Forms.Control control)
        {
            // Accepts concentrations from 0.000001 to 99999.999999 with six decimals.
            DataFileUtilities.CheckDlgItemRange(control, 0.000001, 99999.999999, 6);
        }

        /// <summary>
        /// Uses the method path from the command processor unless a container override is given,
        /// and appends "QDB.MTH" unless a component override is given.
        /// </summary>
        private void GetQuantDBName(CommandProcessor cp, out string dbName, string strContainerOverride, string strComponentOverride)
        {
            string componentName = "QDB.MTH";
            if (strContainerOverride == null)
                damtd_MethodPathName(cp, out dbName);
            else
                dbName = strContainerOverride;

            string name = strComponentOverride == null ? componentName : strComponentOverride;

            dbName = Path.Combine(dbName, name);
        }

        internal static void qutil_20amuToAmu(short internalRep, out string uiRep)
        {

            // Negative values are turned positive, except -1, which is shown as 0.
            if (0 > internalRep && -1 != internalRep)
            {
                internalRep = (short)(-internalRep);
            }
            else if (-1 == internalRep)
            {
                internalRep = 0;
            }

            // Values are in 1/20 units. The remainder (0–19) times 5 gives two decimal digits: 57
            // becomes whole 2 and remainder 17, shown as "2.85".
            UInt16 wholePart = (UInt16)(internalRep / 20);
            UInt16 fractPart = (UInt16)(internalRep - (wholePart * 20));

            uiRep = String.Format("{0}.{1:D2}", wholePart, (fractPart * 5)); /* yes, * 5 is intentional */

        }

        internal static void qutil_AmuTo20amu(out UInt16 internalRep, String uiRep)
        {

            double dblRep;


            if (!double.TryParse(uiRep, out dblRep))
            {
                internalRep = 0;
                return;
            }

            // Clamps to 0–3000 before scaling by massfactor and rounding half up. Unparseable text
            // gives 0.
            dblRep = Math.Min(dblRep, 3000.0);
            /* 3000 amu maximum per confusing specification */

            dblRep = Math.Max(dblRep, 0.0);
            /* 0 amu minimum per confusing specification */

            internalRep = (UInt16)((massfactor * dblRep) + 0.5);
        }

        /// <summary>
        /// Tenths of a percent: 1234 becomes "123.4".
        /// </summary>
        internal static void qutil_PPThouToPct(UInt16 internalRep, out string uiRep)
        {
            UInt16 wholePart = (UInt16)(internalRep / 10);
            UInt16 fractPart = (UInt16)(internalRep - (wholePart * 10));

            uiRep = String.Format("{0}.{1}", wholePart, fractPart);
        }

        internal static void qutil_PctToPPThou(out UInt16 internalRep, String uiRep)
        {
            double dblRep;

            if (!double.TryParse(uiRep, out dblRep))
            {
                internalRep = 0;
                return;
            }

            // Clamps the parsed value to 0–60000, then scales by 10 and rounds half up.
            dblRep = Math.Min(dblRep, 60000.0); /* 60000 per edit item maximum */
            dblRep = Math.Max(dblRep, 0.0);  /* 0 per edit item minimum */

            /* this assumes a value of 100% can be stored at double precision, perfectly          */
            internalRep = (UInt16)((10.0 * dblRep) + 0.5);
        }

        internal static void qutil_SetQuantDatabaseTimeStamp(CommandProcessor cp, QUANT_QDB_MEMMAP quantDatabase)
        {
            // The stamp is refreshed in the database first, so the "cal_updtime$" variable gets
            // the new value.
            quantDatabase.SetDbTimeStamp();

            string timeStampString = quantDatabase.env.db_timestamp;
            cp.SetString("cal_updtime$", timeStampString);
        }

        internal void qutil_SetCalibDataByIndex(QUANT_QDB_MEMMAP quantDatabase, CommandProcessor cp, QUANT_STATE quantState, UInt16 usEntryNo)
        {
            // Resets quantState before looking up the compound, so no values from an earlier call
            // are carried over.
            qcomp_Init(quantState, false, false);

            quantDatabase.GetCompoundNumber(usEntryNo, out quantState.hAnalyte);

            //# 495 : copied LED behavior from MSD command library; LED returned an
            //# automatic failure if the user was trying to query concentration 
            //# in a method for a degenerate ISTD Pseudo Analyte record
            if (quantState.hAnalyte.IsIstd)
                throw new CommandProcessorException("IDS_QUANT_NO_PLOT_ISTD", Properties.Resources.IDS_QUANT_NO_PLOT_ISTD);
            
            QUANT_CPNDENTRY hIstd;
            // The related internal standard is passed with the analyte, so the calibration data
            // can be built.
            quantDatabase.GetRelatedIstd(quantState.hAnalyte, out hIstd);

            bool bCurveValid;
            calib_SetCalibData(cp, quantState, quantState.hAnalyte, hIstd, out bCurveValid, null);

            // Throws if calib_SetCalibData reports no valid curve, so a caller that returns
            // normally has usable calibration data.
            if (!bCurveValid)
                throw new CommandProcessorException("IDS_QUANT_NO_POLYFIT", Properties.Resources.IDS_QUANT_NO_POLYFIT);
        }

        internal static void SetMethodDirtyFlag(CommandProcessor cp)
        {
            // Marks the method as changed by setting _METHSTATE.
            cp.SetScalar("_METHSTATE", (double)eMethodState.eMethodDirty);
        }

        private static string GetMethodPath(CommandProcessor cp)
        {
            string methodPath;
            cp.TryGetString("_METHPATH$", out methodPath);

            string methodFile;
            cp.TryGetString("_METHFILE$", out methodFile);

            return Path.Combine(methodPath, methodFile);
        }

        #region es_command_datahandling.cpp

        /// <summary>
        /// Matches when candidate, upper-cased one character at a time, is a prefix of standard.
        /// standard is not upper-cased, so it must already be in upper case. For example, "ev"
        /// matches "EVENTS". An empty candidate matches any standard.
        /// </summary>
        private static bool IsLeftSubstring(string candidate, String standard)
        {
            int substrLength = candidate.Length;

            if (substrLength > standard.Length)
                return false;

            for (int i = 0; i < substrLength; i++)
            {
                if (char.ToUpper(candidate[i]) != standard[i])
                    return false;
            }

            return true;
        }

        internal static void GetSelectedPeakInfo(Agilent.MassSpectrometry.MSDChem.MassSpectrum ms, short peaknumber, out Agilent.MassSpectrometry.MSDChem.INTEGRATED_PEAK peak)
        {
            // Peak numbers are 1-based. Any value from 1 to the peak count is accepted, and
            // anything else throws.
            if (ms.GetNumIntegrationPeaks() < peaknumber || peaknumber < 1)
                throw new CommandProcessorException("IDS_APLIC_PKNUM_SHOULD_BE", Properties.Resources.IDS_APLIC_PKNUM_SHOULD_BE);

            ms.GetIntegrationPeak(out peak, peaknumber);
        }

        internal static void GetSelectedPeakInfo(Agilent.MassSpectrometry.MSDChem.Chromatogram c, short peaknumber, out Agilent.MassSpectrometry.MSDChem.INTEGRATED_PEAK peak)
        {
            if (c.GetNumIntegrationPeaks() < peaknumber || peaknumber < 1)
                throw new CommandProcessorException("IDS_APLIC_PKNUM_SHOULD_BE", Properties.Resources.IDS_APLIC_PKNUM_SHOULD_BE);

            c.GetIntegrationPeak(out peak, peaknumber);
        }

        internal static void ParseMolecularFormula(Agilent.MassSpectrometry.CommandProcessor cp, String inputStr, out double mw)
        {
            short elementNo;
            short errFlag;
            Agilent.MassSpectrometry.MSDChem.ElementParse elems = new Agilent.MassSpectrometry.MSDChem.ElementParse();

            string exePath;
            cp.TryGetString("_EXEPATH$", out exePath);

            string awPath = Path.Combine(exePath, "MWTABLE.P");

            // The atomic weight table MWTABLE.P must be in the _EXEPATH$ directory. A missing file
            // and a failed load each throw a separate command error.
            if (!File.Exists(awPath))
                throw new CommandProcessorException("IDS_LED_AW_FILE_MISSING", Properties.Resources.IDS_LED_AW_FILE_MISSING);

            try
            {
                elems.LoadAWtable(awPath);
            }
            catch (System.IO.IOException)
            {
                throw new CommandProcessorException("SYSERR_FILE_IO_FAILED", string.Format(Properties.Resources.SYSERR_FILE_IO_FAILED, awPath));
            }

            elementNo = 0;

            // The parse, tally and weight calculation run before the error check, so mw is set
            // even when the formula is then rejected. An errFlag of 0 is treated as a bad formula.
            elementNo = elems.ParseOneLevel(inputStr, ref elementNo, out errFlag);
            elems.TallyFormula(elementNo, 1);
            elems.CalcMw(out inputStr, out mw);

            if (errFlag == 0)
                throw new CommandProcessorException("IDS_LEDUI_BAD_MF", Properties.Resources.IDS_LEDUI_BAD_MF);
        }

        #endregion // es_command_datahandling.cpp

        #region da_command_scanfocus.cpp

        /// <summary>
        /// Clamps to the int range, then floors positive values and ceils others, which truncates
        /// toward zero: 2.7 gives 2, and -2.7 gives -2.
        /// </summary>
        private static int Truncate(double x)
        {
            double bounded = Math.Max(int.MinValue, x);
            if (bounded > int.MaxValue)
                bounded = int.MaxValue;

            int ret;
            if (bounded > 0)
                ret = (int)Math.Floor(bounded);
            else
                ret = (int)Math.Ceiling(bounded);

            return ret;
        }

        /// <summary>
        /// The product is clamped to the Int64 range, so a later conversion to Int64 cannot exceed
        /// it.
        /// </summary>
        private static void StickyMult(double multiplicand, double multiplier, out double dRslt)
        {
            dRslt = multiplicand * multiplier;

            if (dRslt > Int64.MaxValue)
            {
                dRslt = (double)Int64.MaxValue;
                return;
            }

            if (dRslt < Int64.MinValue)
                dRslt = (double)Int64.MinValue;
        }

        internal static void GetMZRange(CommandProcessor cp, out double loMZOffset, out double hiMZOffset)
        {
            // These default offsets stay in place unless "MZRANGE" exists and is an OBJ_RANGE, in
            // which case its bounds replace them.
            loMZOffset = -0.30;
            hiMZOffset = 0.70;

            OBJ_BASECLASS clsContainer;

            if (!cp.GetObject("MZRANGE", out clsContainer))
                return;

            if (!(clsContainer is OBJ_RANGE))
                return;

            OBJ_RANGE rng = clsContainer as OBJ_RANGE;
            loMZOffset = rng.LeftBound;
            hiMZOffset = rng.RightBound;
        }
        #endregion

        /// <summary>
        /// Returns the index of the first candidate in the first iArrayLen entries that keyword
        /// prefixes. With g_TabKeywords, "E" gives 1 (EVENTS), and "R" gives 3. If nothing matches,
        /// it throws with the error strings passed in.
        /// </summary>
        internal static void DetermineKeyword(string[] strCandidates, short iArrayLen, string keyword, out short sIndexOfMatch, string strErrReturn, string strErrMsg)
        {
            for (short i = 0; i < iArrayLen; i++)
            {
                if (IsLeftSubstring(keyword, strCandidates[i]))
                {
                    sIndexOfMatch = i;
                    return;
                }
            }

            throw new CommandProcessorException(strErrReturn, strErrMsg);
        }



        internal static void ExplodeCASNumber(int casFull, out int cas1, out short cas2, out short cas3)
        {
            // The last decimal digit becomes cas3. The remaining number is then split by
            // MSDAT_MASSFACTOR into cas1 (the quotient) and cas2 (the remainder).
            cas3 = (short)(casFull % 10);
            casFull /= 10;
            cas2 = (short)(casFull % MSDAT_MASSFACTOR);
            cas1 = casFull / MSDAT_MASSFACTOR;
        }

        internal void damtd_MethodPathName(Agilent.MassSpectrometry.CommandProcessor cp, out string pathFileName)
        {
            string methodPath;
            cp.GetString("_METHPATH$", out methodPath);

            string methodFile;
            cp.GetString("_METHFILE$", out methodFile);

            pathFileName = Path.Combine(methodPath, methodFile);
        }

        /// <summary>
        /// Always writes exactly fieldLength chars, cutting longer strings and padding shorter ones
        /// with '\0'. Each char is encoded with the writer's encoding.
        /// </summary>
        internal static void WriteString(BinaryWriter binaryWriter, string str, int fieldLength)
        {
            int strueLength = str.Length;

            for (int idx = 0; idx < fieldLength; idx++)
            {
                if (idx < strueLength)
                    binaryWriter.Write(str[idx]);
                else
                    binaryWriter.Write('\0');
            }
        }

        /// <summary>
        /// One byte per char. The cast keeps only the low byte of each UTF-16 char. The field is
        /// cut or padded with zero bytes to fieldLength.
        /// </summary>
        internal static void WriteSingleByteString(BinaryWriter binaryWriter, string str, int fieldLength)
        {
            int strueLength = str.Length;

            for (int idx = 0; idx < fieldLength; idx++)
            {
                byte ch;
                if (idx < strueLength)
                    ch = (byte)str[idx];
                else
                    ch = 0;

                binaryWriter.Write(ch);
            }
        }

        internal static string ReadString(BinaryReader br, int fieldLength)
        {
            // The flag turns false at the first '\0' and stays false. All fieldLength chars are
            // still read, so the stream ends past the whole field, but text after the null is
            // dropped.
            bool foundTerminator = true;

            StringBuilder sb = new StringBuilder(fieldLength);
            for (int idx = 0; idx < fieldLength; idx++)
            {
                char ch = br.ReadChar();
                if (ch == '\0')
                    foundTerminator = false;

                if (foundTerminator)
                    sb.Append(ch);
            }

            return sb.ToString();
        }

        internal static string ReadSingleByteString(BinaryReader br, int fieldLength)
        {
            // The single-byte version of ReadString: it reads all fieldLength bytes, keeps those
            // before the first zero byte, and widens each one to a char.
            bool foundTerminator = true;

            StringBuilder sb = new StringBuilder(fieldLength);
            for (int idx = 0; idx < fieldLength; idx++)
            {
                byte ch = br.ReadByte();
                if (ch == '\0')
                    foundTerminator = false;

                if (foundTerminator)
                {
                    char tempch = (char)ch;
                    sb.Append(tempch);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        internal static bool InRangeI(Int64 v, Int64 minVal, Int64 maxVal)
        {
            if (v >= minVal && v <= maxVal)
                return true;

            return false;
        }

        /// <summary>
        /// A point on an edge counts as inside. This needs left &lt;= right and top &lt;= bottom.
        /// </summary>
        internal static bool InRectI(I64RECT r, int x, int y)
        {
            if (InRangeI(x, r.left, r.right) && InRangeI(y, r.top, r.bottom))
                return true;

            return false;
        }

        internal static bool InRectI(I64RECT r, Int64 x, Int64 y)
        {
            if (InRangeI(x, r.left, r.right) && InRangeI(y, r.top, r.bottom))
                return true;

            return false;
        }

        internal static Int64 Truncate64(double x)
        {
            // The Int64 version of Truncate: it clamps and then rounds toward zero.
            double bounded = Math.Max(Int64.MinValue, x);
            if (bounded > Int64.MaxValue)
                bounded = (double)Int64.MaxValue;

            Int64 ret;
            if (bounded > 0)
                ret = (Int64)Math.Floor(bounded);
            else
                ret = (Int64)Math.Ceiling(bounded);

            return ret;
        }

        /// <summary>
        /// Rounds half away from zero: 2.5 gives 3, and -2.5 gives -3.
        /// </summary>
        internal static Int64 Round64(double x)
        {
            if (0 <= x)
                return Truncate64(x + 0.5);

            return Truncate64(x - 0.5);
        }

        /// <summary>
        /// True when both corners of x lie inside y (edges included) and x is well ordered. With
        /// these ordered corners, that places all of x inside y.
        /// </summary>
        internal static bool RECTINRECTI(I64RECT x, I64RECT y)
        {
            return
            (
                InRectI(y, x.left, x.top) &&
                InRectI(y, x.right, x.bottom) &&
                (x.left <= x.right) &&
                (x.top <= x.bottom)
            );
        }

    }
}
