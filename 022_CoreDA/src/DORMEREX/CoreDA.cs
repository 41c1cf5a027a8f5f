/*
 * Implements command-processor handlers for data analysis: chromatogram integration settings and
 * auto-integration, baseline modes, EIC construction, window clearing, spectrum result clearing,
 * compound database clearing and plot clipping. Each public static handler reads its arguments
 * from the command processor (an argument array or a raw command line parsed with Parse), checks
 * them, and forwards to a private instance method on the CoreDA object taken from
 * cpClient.DORMEREXModule. Timed integration events (area reject, area sum, baseline) all pass
 * through ChkEventTime and AddTimedEvent, and the report message treats a negative time as a
 * deletion, printing its absolute value. Auto-integration writes its detection settings into
 * genie.m_pGenieGetAndSet before each integration pass, so the pass reads whatever was last stored
 * there. Chromatogram extraction does not integrate anything itself; it builds an EIC command
 * string and chains it to the processor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using FarPoint.Win.Spread;
using Resources = CoreDA.Properties.Resources;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.Utility;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.MSDChem.PBMSearch;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataFile;
using Agilent.MassSpectrometry.PlotControl;
using CommandProcessorEx;
using GenieIntegrator;
using DORMEREX;
using Chromatogram = Agilent.MassSpectrometry.MSDChem.Chromatogram;
namespace DORMEREX
{
    public partial class CoreDA
    {
        #region public static methods

        //*------------------------------da_command_areareject--------------------------------*
        //| Sets area reject value in genie.                                                  |
        //*---------------------------------------------------------------------------------*
        public static void da_command_areareject(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // The processor is used only to hand on to the instance method, which prints the
            // confirmation message through it.
            CommandProcessor cp = cpClient.CP;
            CoreDA coreda = cpClient.DORMEREXModule as CoreDA;
            // Both the reject value (argument 1) and the event time (argument 2) are required;
            // either one missing raises the same expected-number error, without saying which is
            // absent.
            if ((null == OBJ_BASECLASS.CP_PARAM(args, 1)) || (null == OBJ_BASECLASS.CP_PARAM(args, 2)))
            {
                throw new CommandProcessorException("IDS_APLIC_EXP_A_NUM", Resources.IDS_APLIC_EXP_A_NUM);
            }

            // Both arguments are read as plain doubles; checking, rounding and time adjustment
            // happen in the instance overload.
            double dValue = OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            double dTime = OBJ_SCALAR.CP_SCALARPARAM(args, 2);
            coreda.da_command_areareject(cp, dValue, dTime);
        }

        //--------------------------------------------------------------------------
        //  chk_on_area_reject
        //--------------------------------------------------------------------------
        private void da_command_areareject(CommandProcessor cp, double value, double time)
        {
            // The out value from event_CheckAreaReject is not read afterwards; value itself is
            // then rounded by gievt_Round before it is stored and reported.
            double unused, dData;
            event_CheckAreaReject(value, out unused);
            gievt_Round(ref value, 1); 
            
            // ChkEventTime takes time by reference, and every caller in this file passes true, so
            // the checked value, not the raw argument, is what reaches AddTimedEvent and the
            // message.
            ChkEventTime(ref time, true);
            // The time goes to AddTimedEvent with its sign intact; the message below labels a
            // negative time as a deletion.
            AddTimedEvent(time, TimedEventCode.AREA_REJECT, value);
            
            string strDelete = string.Empty;
            // The sign of the time selects the wording: e.g. time -2.5 adds the delete prefix and
            // is printed as 2.5, while 2.5 prints with an empty prefix.
            if (time < 0)
                strDelete = Resources.IDS_GENIE_DELETE;
            dData = System.Math.Abs(time);
            // Format arguments are, in order, the delete prefix, the rounded reject value and the
            // unsigned time.
            string strTemp = string.Format(Resources.IDS_GENIE_AREA_REJECT, strDelete, value, dData);
            cp.PutMsg(CPMessageType.Message, strTemp);
        }

        //*------------------------------da_command_areasum-----------------------------------*
        //| Sets areasum on/off in genie.                                                     |
        //*---------------------------------------------------------------------------------*
        public static void da_command_areasum(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA coreda = cpClient.DORMEREXModule as CoreDA;
            // Each missing argument reports its own position in the null-parameter error, unlike
            // area reject, which uses one message for both.
            if (null == OBJ_BASECLASS.CP_PARAM(args, 1))
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 1));
            }
            if (null == OBJ_BASECLASS.CP_PARAM(args, 2))
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 2));
            }

            // Any nonzero scalar means on: 1, -1 or 0.5 all select AREA_SUM_ON; only exactly 0
            // selects off.
            bool bOnOff = (OBJ_SCALAR.CP_SCALARPARAM(args, 1) != 0);
            double dTime = OBJ_SCALAR.CP_SCALARPARAM(args, 2);
            coreda.da_command_areasum(cp, bOnOff, dTime);

        }

        //--------------------------------------------------------------------------
        //  chk_on_area_sum
        //--------------------------------------------------------------------------
        private void da_command_areasum(CommandProcessor cp, bool bOnOff, double time)
        {
            // On or off is carried by the event code itself, so the numeric event value passed to
            // AddTimedEvent is just 0.0.
            TimedEventCode event_ = bOnOff ? TimedEventCode.AREA_SUM_ON : TimedEventCode.AREA_SUM_OFF;
            ChkEventTime(ref time, true);
            AddTimedEvent(time, event_, 0.0);

            string strDelete = string.Empty;
            if (time < 0)
                strDelete = Resources.IDS_GENIE_DELETE;

            // The on/off wording is derived back from the chosen event code rather than from the
            // flag, so message and stored event cannot disagree.
            string strOnOrOff = TimedEventCode.AREA_SUM_ON == event_ ? Resources.IDS_DACOR_ON : Resources.IDS_DACOR_OFF;
            double event_time = System.Math.Abs(time);
            string strTemp = string.Format(Resources.IDS_GENIE_AREA_SUM, strDelete, strOnOrOff, event_time);

            cp.PutMsg(CPMessageType.Message, strTemp);
        }

        //*-----------------------------da_command_autoint------------------------------------*
        //| Sets the integration parameters from the data and integrates the chromatogram.    |
        //*----------------------------------------------------------------------------------*
        public static void da_command_autoint(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA coreda = cpClient.DORMEREXModule as CoreDA;
            // With no chromatogram argument the command returns without integrating, setting
            // NPEAKS or printing anything.
            if (null == OBJ_BASECLASS.CP_PARAM(args, 1))
                return;

        
            OBJ_CHROMATOGRAM objChromatogram = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_CHROMATOGRAM;

            // Argument 3 picks the signal; it defaults to 0 and is rounded, so 1.6 selects signal
            // 2 and 0 means every signal.
            double dTemp = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 0.0);
            int i32WhichSignal = (int)(System.Math.Round(dTemp));

            // Argument 4 is the area-reject percentage applied after the trial pass; its default 0
            // makes that product zero.
            double dBasePercent = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 4, 0.0);
            coreda.da_command_autoint(cp, objChromatogram, i32WhichSignal, dBasePercent);
        }

        /// <summary>
        /// For each selected signal, integrates twice: a trial pass within half a minute either
        /// side of the abscissa maximum from ChromatogramGetExtrema, whose peaks then set the
        /// threshold, expected width and area reject in genie, and a final pass over the whole time
        /// range with those settings. Only final-pass peak counts are summed into NPEAKS, and the
        /// genie settings of the last signal handled remain stored afterwards.
        /// </summary>
        private void da_command_autoint(CommandProcessor cp, OBJ_CHROMATOGRAM objChromatogram, int i32WhichSignal, double percent)
        {
            int i;
            Chromatogram pChromatogram;
            int iDataStart, iDataEnd;
            int npeaks = 0;
            // Only an index above the count is rejected here; e.g. with 3 signals, 4 throws, while
            // 0 to 3 pass.
            if (i32WhichSignal > objChromatogram.pChromatograms.Count)
            {
                throw new CommandProcessorException("IDS_APLIC_OBJ_SHOULD_BE_GT_0", Resources.IDS_APLIC_OBJ_SHOULD_BE_GT_0);
            }

            // Signal numbers are 1-based; 0 expands to the full index range 0 to Count-1.
            if (i32WhichSignal == 0)     //all signals
            {
                iDataStart = 0;
                iDataEnd = objChromatogram.pChromatograms.Count - 1;      //Last index is count - 1
            }
            else                              //single signal
            {
                // e.g. signal 2 maps to index 1 for both loop bounds, so the loop runs once.
                iDataStart = iDataEnd = i32WhichSignal - 1;
            }

            for (i = iDataStart; i <= iDataEnd; i++)
            {
                double delta_t = 0.5;    //0.5 minutes

                pChromatogram = objChromatogram.pChromatograms[i];

                // SetDefaultParams runs at the start of every signal, before the trial settings
                // below are written over the genie parameters.
                SetDefaultParams();

                //find new ranges, perform integration

                short npass = 0;
                double value = 0.0;

                // The extrema record starts from the full time range and ordinate range and is
                // then refined by ChromatogramGetExtrema; xmax, the centre of the trial window, is
                // set only through that call.
                global::CoreDA.MSDA_EXTREMA_RECORD extremas = new global::CoreDA.MSDA_EXTREMA_RECORD();
                double time0 , time1;
                pChromatogram.GetTimeRange(out time0, out time1);
                extremas.xlow = time0;
                extremas.xhigh = time1;
                pChromatogram.GetOrdinateRange(out extremas.ylow, out extremas.yhigh);
                pChromatogram.ChromatogramGetExtrema(extremas, extremas.xlow, extremas.xhigh, false);
                double dRange;
                // Threshold from the dynamic range: -1.26304 + 3.32193*log10(yhigh - ylow),
                // clamped to -6..25. e.g. range 1000 gives -1.26304 + 9.96579 = 8.70275; range
                // 0.001 gives -11.23 and clamps to -6. A flat signal, or a negative range, leaves
                // value at 0.
                if (extremas.yhigh != extremas.ylow)
                {
                    dRange = extremas.yhigh - extremas.ylow;
                    if (dRange > 0)
                    {
                            value = -1.26304 + (3.32193 * System.Math.Log10(dRange));
                    }
                    if (value < -6)
                        value = -6;
                    if (value > 25)
                        value = 25;
                }
                genie.m_pGenieGetAndSet.detect_threshold = value;

                // Trial settings are a fixed expected peak width of 0.04 and no area reject, so
                // even small peaks are counted in the trial pass.
                genie.m_pGenieGetAndSet.exp_pk_width = 0.04;
               
                genie.m_pGenieGetAndSet.area_reject = 0;

                double newTimeStart, newTimeEnd;
                pChromatogram.GetTimeRange(out newTimeStart, out newTimeEnd);
                // The trial window spans delta_t either side of xmax; e.g. xmax 3.2 gives 2.7 to
                // 3.7.
                double newTimeLow = extremas.xmax - delta_t;
                double newTimeHigh = extremas.xmax + delta_t;
                // The window is rejected only when it lies wholly outside the chromatogram's time
                // range; partial overlap still integrates.
                if ((newTimeEnd < newTimeLow) || (newTimeStart > newTimeHigh))
                {
                    throw new CommandProcessorException("IDS_GENIE_BAD_INT_RANGE", Resources.IDS_GENIE_BAD_INT_RANGE);
                }

                // npass receives the number of peaks the trial pass found in the narrow window.
                ChromatogramIntegrationPass(cp, pChromatogram, newTimeLow, newTimeHigh, out npass);

                double dWidth = 0, TEnd = 0, TStart = 0, dArea = 0, dHeight = 0;

                // Peaks are numbered from 1. Largest area and largest height are tracked
                // separately: start, end and width come from the tallest peak, which need not be
                // the one with the largest area.
                for (short ii = 1; ii <= npass; ii++)
                {
                    INTEGRATED_PEAK peak;
                    GetSelectedPeakInfo(pChromatogram, ii, out peak);
                    if (peak.area > dArea)
                        dArea = peak.area;

                    if (peak.height > dHeight)
                    {
                        dHeight = peak.height;
                        TStart = peak.peak_starting_time;
                        TEnd = peak.peak_ending_time;
                        dWidth = peak.width;
                    }
                }

                // With no trial peaks, the final pass runs with the range-based threshold, width
                // 0.04 and zero area reject.
                if (npass > 0)
                {
                    // A tallest peak with zero duration forces the threshold to the upper clamp
                    // value 25.
                    if (TStart == TEnd)
                    {
                        genie.m_pGenieGetAndSet.detect_threshold = 25.0;
                        
                    }
                    else
                    {
                        // Otherwise threshold = 3.2 + 2.01641*log10(height/duration); e.g. height
                        // 1000 over 0.1 min gives log10(10000) = 4 and threshold 11.26564. A
                        // non-positive ratio keeps the range-based threshold set earlier.
                        value = dHeight / (TEnd - TStart);
                        if (value > 0)
                        {
                            genie.m_pGenieGetAndSet.detect_threshold = 3.2 + 2.01641*System.Math.Log10(value);
                        }
                    }
                    // The same -6..25 clamp as the range-based value applies, whichever branch set
                    // the threshold.
                    if (genie.m_pGenieGetAndSet.detect_threshold < -6)
                        genie.m_pGenieGetAndSet.detect_threshold = -6.0;
                    if (genie.m_pGenieGetAndSet.detect_threshold > 25)
                        genie.m_pGenieGetAndSet.detect_threshold = 25.0;

                    // The expected peak width for the final pass becomes the width of the tallest
                    // trial peak.
                    genie.m_pGenieGetAndSet.exp_pk_width = dWidth;

                    // Area reject scales with the largest trial area: percent times dArea divided
                    // by g_d100.
                    genie.m_pGenieGetAndSet.area_reject = percent * dArea / g_d100;
                }

                //do final integration pass:

                ChromatogramIntegrationPass(cp, pChromatogram, newTimeStart, newTimeEnd, out npass);

                // npass now holds the final pass count, which replaced the trial count; only these
                // final counts add into npeaks.
                npeaks = npeaks + npass;
            }

            // NPEAKS is set even when no peaks were found, in which case it is 0.
            cp.SetScalar("NPEAKS", npeaks);
            string mes = string.Format(Resources.IDS_GENIE_INTEG_DONE, npeaks);
            cp.PutMsg(CPMessageType.Message, mes);
        }

        /// <summary>
        /// Runs one genie integration over time0..time1 on the chromatogram's data and stores the
        /// resulting peak list on that data object, replacing the earlier list; npeaks is its count
        /// cast to short.
        /// </summary>
        private void ChromatogramIntegrationPass(CommandProcessor cp, Chromatogram chromatogram, double time0, double time1, out short npeaks)
        {
            PList peaklist = new PList();

            IFXData data = chromatogram.Data;

            //determine the time resolution in the data file
            double time_resolution = DataFileUtilities.GetTimeResolutionInMinutes(cp);
            // Solvent slope and split-solvent settings are set to int.MaxValue before every pass,
            // overriding anything stored earlier.
            genie.m_pGenieGetAndSet.solvent_slope = int.MaxValue;
            genie.m_pGenieGetAndSet.split_solvent_v = int.MaxValue;

            // Existing peaks are cleared before integrating; a data object with no peak list skips
            // this step.
            if (data.PeakList != null)
                data.PeakList.Clear();

            IPeakList[] peak_list;
            IRange range = new MinMaxRange(time0, time1);
            // A single data set is passed in an array with the time range, and only peak_list[0]
            // is read back.
            genie.da_command_integrate_CGRAM(new IFXData[1] { data }, out peak_list, range, 0);

            data.PeakList = peak_list[0];

            npeaks = (short)data.PeakList.Count;
        }

        //*-------------------------------------da_command_average_quicksilver-----------------*
        //| Averages a chromatogram over a given range.				                            |
        //*----------------------------------------------------------------------------------*
        public static void da_command_average_quicksilver(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // Delegates entirely to DataFileUtilities.GenericAverageCommand with the raw argument
            // array.
            DataFileUtilities.GenericAverageCommand(cpClient.CP, args as OBJ_BASECLASS[]);
        }

        //*--------------------------da_command_baseline-------------------------------------*
        //| Sets baseline subtract mode in Genie.                                             |
        //*----------------------------------------------------------------------------------*
        public static void da_command_baseline(CCpClient cpClient, string strCommandLine)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA coreda = cpClient.DORMEREXModule as CoreDA;
            Parse localParse = new Parse(cpClient);
            localParse.SetInputLine(strCommandLine);
            // The first token is read and skipped without being checked; parsing of the mode
            // starts at the second token.
            localParse.GetToken();
            localParse.Advance();
            localParse.GetToken();
            // The mode must be a token of type 20; any other token type is reported as a bad
            // baseline mode.
            if (localParse.CurrTokenType() != 20)
            {
                throw new CommandProcessorException("IDS_GENIE_BAD_BASELINE_MODE", Resources.IDS_GENIE_BAD_BASELINE_MODE);
            }

            string cmd = localParse.CurrTokStringValue();
            localParse.Advance();
            localParse.GetToken();
            // An optional token of type 18 after the mode is skipped before the next argument is
            // read.
            if (localParse.CurrTokenType() == 18)
                localParse.Advance();

            string baseline_mode;

            TimedEventCode event_;
            string msg;
            // Matching uses IsLeftSubstring in this fixed order, and the first branch that matches
            // wins, so order decides between mode names that both match.
            if (IsLeftSubstring(cmd, g_AllValley))
            {
                baseline_mode = g_AllValley;
                event_ = TimedEventCode.BASELINE_ALL;
            }
            else if (IsLeftSubstring(cmd, g_Back))
            {
                baseline_mode = g_Back;
                event_ = TimedEventCode.BASELINE_BACK;
            }
            else if (IsLeftSubstring(cmd, g_Hold))
            {
                baseline_mode = g_Hold;
                event_ = TimedEventCode.BASELINE_HOLD;
            }
            else if (IsLeftSubstring(cmd, g_NextValley))
            {
                baseline_mode = g_NextValley;
                event_ = TimedEventCode.BASELINE_NEXT;
            }
            else if (IsLeftSubstring(cmd, g_Now))
            {
                baseline_mode = g_Now;
                event_ = TimedEventCode.BASELINE_NOW;
            }
            else if (IsLeftSubstring(cmd, g_Value))
            {
                // The value mode shares BASELINE_NOW with the now mode; only the mode name shown
                // in the message differs.
                baseline_mode = g_Value;
                event_ = TimedEventCode.BASELINE_NOW;
            }
            else
            {
                throw new CommandProcessorException("IDS_GENIE_BAD_BASELINE_MODE", Resources.IDS_GENIE_BAD_BASELINE_MODE);
            }
            msg = baseline_mode;

            string onOrOff = string.Empty;
            double time;
            // Only the all-valley and hold modes take an on/off argument; off turns them into
            // their _REMOVE event codes.
            if (event_ == TimedEventCode.BASELINE_ALL
               || event_ == TimedEventCode.BASELINE_HOLD)
            {
                localParse.GetToken();

                bool bOnOff;
                // The flag may be numeric (any nonzero value means on) or a keyword checked by
                // ChkOnOff; other token types are rejected.
                if (localParse.CurrTokenType() == 21)
                {
                    bOnOff = (localParse.CurrTokNumericValue() != 0);
                }
                else if (localParse.CurrTokenType() == 20)
                {
                    ChkOnOff(localParse.CurrTokStringValue(), out bOnOff);
                }
                else
                {
                    throw new CommandProcessorException("IDS_GENIE_BAD_BASELINE_MODE", Resources.IDS_GENIE_BAD_BASELINE_MODE);
                }

                localParse.Advance();
                if (!bOnOff)
                {
                    event_ = event_ == TimedEventCode.BASELINE_ALL ? TimedEventCode.BASELINE_ALL_REMOVE : TimedEventCode.BASELINE_HOLD_REMOVE;
                    onOrOff = Resources.IDS_DACOR_OFF;
                }
                else
                {
                    onOrOff = Resources.IDS_DACOR_ON;
                }

                // Another optional type-18 token before the time expression is skipped.
                localParse.GetToken();
                if (localParse.CurrTokenType() == 18)
                    localParse.Advance();
            }

            // The rest of the line is evaluated as the event time and checked here, before the
            // instance method, which does not check it again.
            localParse.ScalarExprAnalyze(out time);
            ChkEventTime(ref time, true);

            coreda.da_command_baseline(cp, time, event_, msg, onOrOff);
        }

        //--------------------------------------------------------------------------
        //  da_command_baseline
        //--------------------------------------------------------------------------
        private void da_command_baseline(CommandProcessor cp, double time, TimedEventCode event_, string baseline_mode, string onOrOffString)
        {
            string strDelete = string.Empty;
            AddTimedEvent(time, event_, 0);
            if (time < 0)
                strDelete = Resources.IDS_GENIE_DELETE;
            double dTime = System.Math.Abs(time);
            string strTemp = string.Format(Resources.IDS_GENIE_BASELINE, strDelete, baseline_mode, onOrOffString, dTime);

            cp.PutMsg(CPMessageType.Message, strTemp);
        }

        //--------chk on off
        private static void ChkOnOff(string kwd, out bool result)
        {
            // Maps the index from ParseOnOffKeyword to a flag: 0 to 3 are the off words and 4 to 7
            // the on words, so "yes" gives 7 and true; the no-match value 8 falls to the error.
            switch (ParseOnOffKeyword(kwd))
            {
                case 4: //ON
                case 5: //TRUE
                case 6: //1
                case 7: //YES
                    result = true;
                    break;
                case 0: //OFF
                case 1: //FALSE
                case 2: //0
                case 3: //NO
                    result = false;
                    break;
                default:
                    throw new CommandProcessorException("ERR_CP_ON_OR_OFF_EXP", Resources.ERR_CP_ON_OR_OFF_EXP);
            }
        }

        /// <summary>
        /// Returns the index of the first of eight keywords that test equals, ignoring case, or 8
        /// when none does; the case labels fix each index's keyword.
        /// </summary>
        private static short ParseOnOffKeyword(string test)
        {
            string keyword = string.Empty;
            for (short i = 0; i < 8; i++)
            {
                switch (i)
                {
                    case 4:
                        keyword = "ON";
                        break;
                    case 0:
                        keyword = "OFF";
                        break;
                    case 5:
                        keyword = "TRUE";
                        break;
                    case 1:
                        keyword = "FALSE";
                        break;
                    case 6:
                        keyword = "1";
                        break;
                    case 2:
                        keyword = "0";
                        break;
                    case 7:
                        keyword = "YES";
                        break;
                    case 3:
                        keyword = "NO";
                        break;

                }
                // Comparison ignores case, so "On", "on" and "ON" all return 4.
                if (string.Compare(test, keyword, true) == 0)
                    return i;
            }

            return 8;
        }

        //*--------------------------da_command_bsb_quicksilver------------------------------*
        //| Averages a chromatogram over a given range with a baseline subtraction.           |
        //*----------------------------------------------------------------------------------*  
        public static void da_command_bsb_quicksilver(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // Delegates entirely to DataFileUtilities.GenericBSbCommand with the raw argument
            // array.
            DataFileUtilities.GenericBSbCommand(cpClient.CP, args);
        }

        //*--------------------------------da_command_chromatogr-----------------------------*
        //| Executes the commandline command under the chromatogram submenu.                  |
        //*----------------------------------------------------------------------------------*
        public static void da_command_chromatogr(CCpClient cpClient, string cmdLine)
        {
            CommandProcessor cp = cpClient.CP;
            Parse localParse = new Parse(cpClient);

            localParse.SetInputLine(cmdLine);
            // The first token is consumed unchecked; GetChromatogrParms reads from the next token
            // on.
            localParse.GetToken();
            localParse.Advance();
            CHROMATOGR_CMD_PARMS parms;
            //initialization and error checking for numeric input paramaters
            GetChromatogrParms(cp, out parms, localParse);
            string EICDaisychainCommand;
            // Four command forms come from the two flags; e.g. times 1.5 to 4 with ions give "EIC
            // 1.5:4,,,EICMZ,_", and neither gives "EIC ,,,,_".
            if (parms.no_runstring_ions)
            {
                if (parms.no_runstring_time)
                {
                    EICDaisychainCommand = "EIC ,,,,_";
                }
                else
                {
                    // ToString uses the invariant culture, so the bounds keep a point decimal in
                    // the command text.
                    string str = parms.time_low.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    string str1 = parms.time_high.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    EICDaisychainCommand = string.Format("EIC {0}:{1},,,,_", str, str1);
                }
            }
            else
            {
                OBJ_SCALARARRAY x;
                // The m/z codes are copied into a new scalar array stored as the processor
                // variable EICMZ, which the chained command names in its argument list.
                OBJ_SCALARARRAY.OBJOP_CREATE(parms.mzCodeArray.Count, out x);
                for (int i = 0; i < parms.mzCodeArray.Count; i++)
                {
                    x[i] = parms.mzCodeArray[i];
                }

                cp.SetObject("EICMZ", x);
                if (parms.no_runstring_time)
                {
                    EICDaisychainCommand = "EIC ,,,EICMZ,_";
                }
                else
                {
                    string str = parms.time_low.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    string str1 = parms.time_high.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    EICDaisychainCommand = string.Format("EIC {0}:{1},,,EICMZ,_", str, str1);
                }

            }
            // The built command goes to DaisyChainCommand instead of running the extraction inside
            // this method.
            cp.DaisyChainCommand(EICDaisychainCommand);
        }

        /// <summary>
        /// Fills parms from the run string: an optional time range first, then up to ten ion
        /// entries, each a single m/z or an m/z range. Both no_runstring flags start true and are
        /// cleared only when the matching input is found.
        /// </summary>
        private static void GetChromatogrParms(CommandProcessor cp, out CHROMATOGR_CMD_PARMS parms, Parse localParse)
        {
            parms = new CHROMATOGR_CMD_PARMS();
            parms.no_runstring_time = true;
            parms.no_runstring_ions = true;
            parms.nElements = 0;

            localParse.GetToken();
            // A type-23 token straight away means no arguments at all, so both flags stay true.
            if (localParse.CurrTokenType() == 23)
                return;

            OBJ_BASECLASS pBaseObject;
            double timeLow = 0, timeHigh = 0;
            // A leading type-18 token means the time slot was left empty; any other first argument
            // must evaluate to a range.
            if (localParse.CurrTokenType() != 18)
            {
                localParse.ExprAnalyze(out pBaseObject);

                if (!(pBaseObject is OBJ_RANGE))
                {
                    throw new CommandProcessorException("IDS_APLIC_INVALID_RANGE", Resources.IDS_APLIC_INVALID_RANGE);
                }
                OBJ_RANGE rgTime = pBaseObject as OBJ_RANGE;
                timeLow = rgTime.LeftBound;
                timeHigh = rgTime.RightBound;
                parms.no_runstring_time = false;
            }

            if (parms.no_runstring_time == false)
            {
                parms.time_low = timeLow;
                parms.time_high = timeHigh;
            }

            ushort i;
            // At most ten ion entries are read; anything after them is left unparsed.
            for (i = 0; i < 10; i++)
            {
                localParse.GetToken();

                if (localParse.CurrTokenType() == 23)
                {
                    return;
                }


                // Runs of type-18 tokens are skipped, and a type-23 token ends parsing early.
                while (localParse.CurrTokenType() == 18)
                {
                    localParse.Advance();
                    localParse.GetToken();
                    if (localParse.CurrTokenType() == 23)
                        return;
                }

                localParse.ExprAnalyze(out pBaseObject);
                if (pBaseObject is OBJ_RANGE)
                {
                    OBJ_RANGE range = pBaseObject as OBJ_RANGE;
                    double mzLow = range.LeftBound;
                    double mzHigh = range.RightBound;

                    // A range adds three codes, -3.0 then low then high, while a scalar adds one;
                    // e.g. ions 100:110 and 55 give -3, 100, 110, 55.
                    parms.mzCodeArray.Add(-3.0);
                    parms.mzCodeArray.Add(mzLow);
                    parms.mzCodeArray.Add(mzHigh);

                    parms.no_runstring_ions = false;
                    continue;
                }
                else if (pBaseObject is OBJ_SCALAR)
                {
                    double mz = (pBaseObject as OBJ_SCALAR).Value;

                    parms.mzCodeArray.Add(mz);

                    parms.no_runstring_ions = false;
                    continue;
                }
                else
                {
                    // An ion entry that is neither a range nor a scalar stops parsing with an m/z
                    // error.
                    throw new CommandProcessorException("IDS_MSDA_EXP_MZ_VALUE", Resources.IDS_MSDA_EXP_MZ_VALUE);
                }
            }
        }

        public static void da_command_clear_SCALAR(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CoreDA coreda = cpClient.DORMEREXModule as CoreDA;
            // The window number is rounded, so 2.4 selects window 2; 0 clears every window instead
            // of one.
            short winNum = (short)System.Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            if (winNum == 0)
            {
                coreda.vw_clearallwin();
                return;
            }
            else
            {
                coreda.vw_clearwin(winNum);
                return;
            }
        }

        //  name:   vw_clearallwin
        //
        //  effect: iterates through window array clearing all windows
        //
        //  called
        //      by: run
        private void vw_clearallwin()
        {
            short i;
            // Covers ids 0 to VW_NUMWIN-1; ids with no container or no plot form are skipped.
            for (i = 0; i < VW_NUMWIN; i++)
            {
                CONTAINER container = Ctnr_GetContainerById(i);
                if (container != null)
                {
                    if (null != container.formInstrumentDataPlot)
                        DestroyGraphicsWindow(ref container.formInstrumentDataPlot);
                }
            }
        }
        //  name:   vw_clearwin
        //
        //  effect: clears a generic window
        //
        //  called
        //      by: run
        private void vw_clearwin(short winnum)
        {
            // Only window numbers from 1 to VW_NUMWIN-1 are accepted here.
            if (winnum >= VW_NUMWIN || winnum < 1)
            {
                throw new CommandProcessorException("IDS_APLIC_WINNUM_OUTOFRANGE", Resources.IDS_APLIC_WINNUM_OUTOFRANGE);
            }
            CONTAINER container = Ctnr_GetContainerById(winnum);

            if (container != null)
            {
                if (null != container.formInstrumentDataPlot)
                    DestroyGraphicsWindow(ref container.formInstrumentDataPlot);
            }
        }

        //*-----------------------------------da_command_clear_MS-------------------------*
        //| Deletes either library or integration data from the current plot.               |
        //°--------------------------------------------------------------------------------*
        public static void da_command_clear_MS(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // A missing first argument makes the command return without doing anything.
            if (null == OBJ_BASECLASS.CP_PARAM(args, 1))
                return;

            OBJ_MS pMS;
            string strVarName;
            int i;
            pMS = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_MS;
            if (null == OBJ_BASECLASS.CP_PARAM(args, 2))
            {
                throw new CommandProcessorException("ERR_CP_EXP_VARNAME", string.Format(Resources.ERR_CP_EXP_VARNAME, 2));
            }
            strVarName = OBJ_STRING.CP_STRINGPARAM(args, 2);

            // The keyword is compared ignoring case: INTRESULTS clears each spectrum's peak list,
            // LIBRESULTS each spectrum's result list.
            if (0 == string.Compare(strVarName, "INTRESULTS", true))
            {
                for (i = 0; i < pMS.pMassSpectra.Count; i++)
                {
                    pMS.pMassSpectra[i].Data.PeakList.Clear();
                }
            }
            else if (0 == string.Compare(strVarName, "LIBRESULTS", true))
            {
                for (i = 0; i < pMS.pMassSpectra.Count; i++)
                {
                    pMS.pMassSpectra[i].Data.ResultList.Clear();
                }
            }
            else
            {
                throw new CommandProcessorException("IDS_APLIC_MS_EXP_INT_OR_LIB", Resources.IDS_APLIC_MS_EXP_INT_OR_LIB);

            }
        }

        //*-----------------------------------da_command_clearcpnds-----------------------*
        //| Clears the list of compounds from current quantitation database.                |
        //°--------------------------------------------------------------------------------*
        public static void da_command_clearcpnds(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA coreda = cpClient.DORMEREXModule as CoreDA;
            // Both flags default to 0 and are rounded, so 0.4 counts as false and 0.6 as true.
            bool bType = (0 != System.Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 0)));
            bool bBatchMode = (0 != (System.Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, 0))));
            coreda.da_command_clearcpnds(cp, bType, bBatchMode);
        }

        //--------------------------------------------------------------------------
        //  da_command_clearcpnds
        //--------------------------------------------------------------------------
        private void da_command_clearcpnds(CommandProcessor cp, bool bType, bool bBatchMode)
        {
            QUANT_QDB_MEMMAP quantDB = m_Qdb.GetQuantDB;
            string strWarning = string.Empty;
            // A warning text is chosen only outside batch mode; in batch mode ClearCpnds receives
            // an empty string.
            if (!bBatchMode)
                strWarning = bType ? Resources.IDS_QUANT_WARN2_DELETE_QDB : Resources.IDS_QUANT_WARN1_DELETE_QDB;

            bool bProceed = true;
            bool bCleared;
            // Outside batch mode the user must confirm; Cancel skips clearing and the timestamp
            // update.
            if (!bBatchMode)
            {
                string strCaption = cp.MainWindowText;
                DialogResult dlgResult = cp.DisplayCPDialog(strWarning, strCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (DialogResult.Cancel == dlgResult)
                    bProceed = false;
            }

            if (bProceed)
            {
                bCleared = m_Qdb.GetQuantDB.ClearCpnds(bType, bBatchMode, strWarning);
                // The timestamp is updated whenever ClearCpnds ran, whether or not it reports that
                // anything was cleared.
                qutil_SetQuantDatabaseTimeStamp(cp, quantDB);
            }
            else
            {
                bCleared = false;
            }

            // The state variables are set with code 4 only after a successful clear.
            if (bCleared)
                quant_SetCPStateVars(cp, 4);

            // The button variable reports the outcome to scripts as 1.0 or 0.0.
            cp.SetScalar(g_Button, bCleared ? 1.0 : 0.0);
        }

        //*-----------------------------------da_command_clip-----------------------------*
        //| Clips the plot button in the specified window to the metafile.                  |
        //°--------------------------------------------------------------------------------*
        public static void da_command_clip(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CoreDA coreda = cpClient.DORMEREXModule as CoreDA;
            if (null == OBJ_BASECLASS.CP_PARAM(args, 1))
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 1));
            }

            // The window number is rounded, then limited to 1..VW_NUMWIN-1.
            int winNum = (int)System.Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));

            if (winNum < 1 || winNum >= VW_NUMWIN)
            {
                throw new CommandProcessorException("IDS_WINDOWDOESNOTEXIST", string.Format(Resources.IDS_WINDOWDOESNOTEXIST, winNum));
            }

            // Argument 2 is optional; without a metafile name the old format is forced, whatever
            // argument 3 says.
            string strMetaFileName = null != OBJ_BASECLASS.CP_PARAM(args, 2) ? OBJ_STRING.CP_STRINGPARAM(args, 2) : null;

            // The int cast truncates, so 0.7 counts as 0 here, unlike the rounding used for the
            // window number.
            bool bUseOldFormat = ((int)OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 0) != 0);

            if (strMetaFileName == null)
                bUseOldFormat = true;

            coreda.DoClip(winNum, strMetaFileName, bUseOldFormat);
        }

        //--------------------------------------------------------------------------
        //  name:   DoClip
        //
        //  effect: passes the clip request to the plot of the given window.
        //--------------------------------------------------------------------------
        private void DoClip(int iWinNum, string strMetaFileName, bool bUseOldFormat)
        {
            CONTAINER currentContainer;

            currentContainer = Ctnr_GetContainerById(iWinNum);
            // The window must exist and hold a plot form; otherwise the same does-not-exist error
            // as the range check is raised.
            if (currentContainer == null || currentContainer.formInstrumentDataPlot == null)
            {
                throw new CommandProcessorException("IDS_WINDOWDOESNOTEXIST", string.Format(Resources.IDS_WINDOWDOESNOTEXIST, iWinNum));
            }

            //route this command to plot object
            currentContainer.formInstrumentDataPlot.Clip(strMetaFileName, bUseOldFormat);
            return;
        }
        #endregion
    }
}
