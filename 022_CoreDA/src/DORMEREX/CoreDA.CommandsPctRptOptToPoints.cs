/*
 * Implements command-processor handlers that set percent-report options, locate integrated peaks
 * and publish their values, queue a timed peak-width integration event, write a peak-detected copy
 * of a data file, and report point counts. The static handlers read their arguments from the args
 * array and reject missing or bad ones with CommandProcessorException. The chromatogram and
 * spectrum handlers work on the last entry of the object's chromatogram or spectrum list. Results
 * go back to the command processor through SetScalar, SetString or SetPeakVars. Peak numbers
 * passed to GetSelectedPeakInfo are 1-based. GetPeakLoc turns a location string into a code, where
 * -1 marks a bad value and 0, 1 and 2 pick the start, retention and end time. PKDT hands each scan
 * of an input file to PeakDetect and appends the result to a new file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.ECS_TYPES;
using Agilent.MassSpectrometry.MSDChem.MSDChemConstants;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassHunter.Quantitative.Genie;
using DORMEREX.Utils;

namespace DORMEREX
{
    public partial class CoreDA
    {
        #region PCTRPTOPT Command Processor Support
        /// <summary>
        /// Runs in one of two modes. If any counted parameter is supplied, it merges the values
        /// into the current options, checks them and stores them in the command-processor
        /// variables. If none is supplied, it opens the options dialog, seeded from those
        /// variables, and stores what the user accepts.
        /// </summary>
        private void da_command_pctrptopt(
          CommandProcessor cp,
          bool bP1Null, double p1,
          bool bP2Null, double p2,
          bool bP3Null, double p3,
          bool bP4Null, double p4,
          bool bP5Null, string p5,
          bool bP6Null, double p6,
          bool bP7Null, bool bP8Null, string p8
        )
        {
            // Stays true only while no counted parameter is supplied, and it picks the dialog
            // branch. Only p5 leaves it untouched, so a call that passes just p5 still opens the
            // dialog.
            bool bNullParam = true;
            global::CoreDA.PCNTRPT_OPTIONS m_bPeakReportOptions = new global::CoreDA.PCNTRPT_OPTIONS();
            // Loads the current variable values first, so any option that is not supplied keeps
            // its stored value when everything is written back below.
            ReadPCTOPTVars(cp, m_bPeakReportOptions);
            if (!bP1Null)
            {
                bNullParam = false;
                // Math.Round uses banker's rounding, so 0.5 becomes 0 and 1.6 becomes 2. The
                // second value then fails the 0..1 range check below.
                m_bPeakReportOptions.time = (int)Math.Round(p1);
            }
            if (!bP2Null)
            {
                bNullParam = false;
                m_bPeakReportOptions.screen = (int)Math.Round(p2);
            }
            if (!bP3Null)
            {
                bNullParam = false;
                m_bPeakReportOptions.printer = (int)Math.Round(p3);
            }
            if (!bP4Null)//file
            {
                bNullParam = false;
                m_bPeakReportOptions.file = (int)Math.Round(p4);
            }
            if (!bP5Null)//filestr
            {
                m_bPeakReportOptions.filestr = p5;
            }
            if (!bP6Null)//method
            {
                bNullParam = false;
                m_bPeakReportOptions.method = (int)Math.Round(p6);
            }
            if (!bP7Null)
            {
                // p7 only counts as a supplied parameter. It sets no option.
                bNullParam = false;
            }
            if (!bP8Null)
            {
                bNullParam = false;
                m_bPeakReportOptions.intParamFile = p8;
            }

            if (!bNullParam)
            {
                // Only time, screen, printer and method are range-checked. file, filestr and
                // intParamFile are stored as given.
                m_bPeakReportOptions.strFmt = global::CoreDA.Properties.Resources.IDS_DACOR_INTEGER_PARM_RANGE;
                if ((m_bPeakReportOptions.time < 0) || (m_bPeakReportOptions.time > 1))
                {
                    // The format arguments are the parameter's position, here 1 for time, and the
                    // bounds 0 and 1. The other checks pass 2, 3 and 6 to match their parameter
                    // slots.
                    m_bPeakReportOptions.strMsg = string.Format(m_bPeakReportOptions.strFmt, 1, 0, 1);
                    throw new CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE", m_bPeakReportOptions.strMsg);
                }
                if ((m_bPeakReportOptions.screen < 0) || (m_bPeakReportOptions.screen > 1))
                {
                    m_bPeakReportOptions.strMsg = string.Format(m_bPeakReportOptions.strFmt, 2, 0, 1);
                    throw new CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE", m_bPeakReportOptions.strMsg);
                }
                if ((m_bPeakReportOptions.printer < 0) || (m_bPeakReportOptions.printer > 1))
                {
                    m_bPeakReportOptions.strMsg = string.Format(m_bPeakReportOptions.strFmt, 3, 0, 1);
                    throw new CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE", m_bPeakReportOptions.strMsg);
                }
                if ((m_bPeakReportOptions.method < 0) || (m_bPeakReportOptions.method > 1))
                {
                    m_bPeakReportOptions.strMsg = string.Format(m_bPeakReportOptions.strFmt, 6, 0, 1);
                    throw new CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE", m_bPeakReportOptions.strMsg);
                }
                // These writes happen only after every range check has passed, so a rejected value
                // leaves all the variables unchanged.
                cp.SetScalar(g_Percent_Type, (double)m_bPeakReportOptions.time);
                cp.SetScalar(g_Percent_Method, (double)m_bPeakReportOptions.method);
                cp.SetScalar(g_Percent_Screen, (double)m_bPeakReportOptions.screen);
                cp.SetScalar(g_Percent_Printer, (double)m_bPeakReportOptions.printer);
                cp.SetScalar(g_Percent_ToFile, (double)m_bPeakReportOptions.file);
                cp.SetString(g_Percent_FileDollar, m_bPeakReportOptions.filestr);

                cp.SetString(g_Percent_EventsDollar, m_bPeakReportOptions.intParamFile);
            }
            else
            {
                bool bUseBatchRTE = false;

                // The batch retention-time-events flag is read only when a quant database is
                // loaded and mapped. Otherwise the dialog gets false.
                if (m_Qdb != null)
                {
                    QUANT_QDB_MEMMAP qdb;

                    qdb = m_Qdb.GetQuantDB;

                    if (qdb != null)
                    {
                        bUseBatchRTE = qdb.env.UseRTEINT;
                    }
                }

                string methodPath = GetMethodPath(cp);

                string helpFilePath = Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetHelpPathName(cp);

                // The stored values seed the dialog. The report type and the three output switches
                // are read as integers with bounds 0 and 1, and each switch becomes a bool
                // (non-zero means on).
                int Type = Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetLongFromCP(cp, g_Percent_Type, 0, 1, 0);
                bool GenerateToScreen = Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetLongFromCP(cp, g_Percent_Screen, 0, 1, 0) != 0 ? true : false;
                bool GenerateToPrinter = Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetLongFromCP(cp, g_Percent_Printer, 0, 1, 0) != 0 ? true : false;
                bool GenerateToFile = Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetLongFromCP(cp, g_Percent_ToFile, 0, 1, 0) != 0 ? true : false;

                String FileNameForSave;
                // TryGetString leaves FileNameForSave as whatever it outputs when the variable is
                // missing. The dialog receives that value unchanged.
                cp.TryGetString(g_Percent_FileDollar, out FileNameForSave);

                String intParamFileName;
                cp.TryGetString(g_Percent_EventsDollar, out intParamFileName);

                using (global::CoreDA.FormPctRptOpt frm = new global::CoreDA.FormPctRptOpt(helpFilePath, methodPath, GenerateToScreen, GenerateToPrinter, GenerateToFile, Type, FileNameForSave, intParamFileName, bUseBatchRTE))
                {
                    // The using block disposes the form whichever way the dialog closes.
                    DialogResult res = cp.DisplayCPDialog(frm, true);
                    if (DialogResult.OK == res)
                    {
                        cp.SetScalar(g_Percent_ToFile, frm.GenerateToFile ? (double)1 : (double)0);
                        cp.SetScalar(g_Percent_Printer, frm.GenerateToPrinter ? (double)1 : (double)0);
                        cp.SetScalar(g_Percent_Screen, frm.GenerateToScreen ? (double)1 : (double)0);
                        cp.SetScalar(g_Percent_Type, (double)frm.ReportStyle);

                        cp.SetString(g_Percent_EventsDollar, frm.IntegrationParameterFileName);
                        cp.SetString(g_Percent_FileDollar, frm.ReportFileName);

                        // g_Button records how the dialog closed, 1 for OK and 0 otherwise.
                        // Marking the method dirty on OK flags that its stored options have
                        // changed.
                        cp.SetScalar(g_Button, (double)1);
                        CoreDA.SetMethodDirtyFlag(cp);
                    }
                    else
                    {
                        cp.SetScalar(g_Button, (double)0);
                    }
                }
            }
        }
        #endregion
        #region PEAKFIND
        /// <summary>
        /// Finds the integrated peak whose retention time is closest to parameter 1 in the last
        /// chromatogram of parameter 2, and publishes it through SetPeakVars. Times outside the
        /// peak range snap to the first or last peak.
        /// </summary>
        public static void da_command_peakfind(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, (object)1));
            }
            double retentionTime = OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, (object)2));
            }

            OBJ_CHROMATOGRAM pParam = OBJ_BASECLASS.CP_PARAM(args, 2) as OBJ_CHROMATOGRAM;
            // Only the last chromatogram in the object's list is searched.
            Chromatogram chromatogram0 = pParam.pChromatograms[pParam.pChromatograms.Count - 1];

            // does it have integration peaks?
            if (!chromatogram0.HasBeenIntegrated)
            {
                throw new CommandProcessorException("IDS_APLIC_CHROM_NOT_INTEG_YET",
                    global::CoreDA.Properties.Resources.IDS_APLIC_CHROM_NOT_INTEG_YET);
            }

            // get bounding peaks
            short nPeak2 = (short)chromatogram0.GetNumIntegrationPeaks();
            // Peaks are numbered from 1, so the search starts with the range [1, peak count].
            short nPeak1 = 1;
            INTEGRATED_PEAK peak1;
            GetSelectedPeakInfo(chromatogram0, nPeak1, out peak1);
            INTEGRATED_PEAK peak2;
            GetSelectedPeakInfo(chromatogram0, nPeak2, out peak2);

            // handle retention time at or before peak 1
            if (retentionTime <= peak1.retent_time)
            {
                SetPeakVars(cp, peak1, peak1.retent_time);
                return;
            }

            // handle retention time at or after the last peak
            if (retentionTime >= peak2.retent_time)
            {
                SetPeakVars(cp, peak2, peak2.retent_time);
                return;
            }

            // search between peak1 and peak2 for the container range
            while (nPeak2 > nPeak1 + 1)
            {
                // nIndex is halfway between nPeak1 and nPeak2
                short nIndex = (short)((nPeak1 + nPeak2) / 2);

                INTEGRATED_PEAK intPeakIndex;
                GetSelectedPeakInfo(chromatogram0, nIndex, out intPeakIndex);

                // exact match for retention time
                if (retentionTime == intPeakIndex.retent_time)
                {
                    SetPeakVars(cp, intPeakIndex, intPeakIndex.retent_time);
                    return;
                }

                if (retentionTime < intPeakIndex.retent_time)
                {
                    // range in half to [peak1, peakIndex]
                    nPeak2 = nIndex;
                    peak2 = intPeakIndex;
                }
                else // retentionTime > intPeakIndex.retent_time
                {
                    // range in half to [peakIndex, peak2]
                    nPeak1 = nIndex;
                    peak1 = intPeakIndex;
                }
            }

            // see which peak the time is closest to
            if ((retentionTime - peak1.retent_time) > (peak2.retent_time - retentionTime))
            {
                SetPeakVars(cp, peak2, peak2.retent_time);
                return;
            }

            SetPeakVars(cp, peak1, peak1.retent_time);
        }

        #endregion
        #region PEAKNUMBER
        /// <summary>
        /// Publishes one integrated peak's variables, using the start, retention or end time as its
        /// time. It then chains a SPECTRUM command at that time, with the optional format argument
        /// appended.
        /// </summary>
        public static void da_command_peaknumber(
            CCpClient cpClient,
            /*
                p1 = peak num 
	            p2 = type = [STARTTIME, ENDTIME, RETTIME]
	            p3 = Dataset

            */
            OBJ_BASECLASS[] args)
        {
            double dPeakTime = 0;
            CommandProcessor cp = cpClient.CP;
            int p1;

            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                // The peak number defaults to 1. Zero and negative numbers are rejected.
                p1 = 1;
            }
            else
            {
                p1 = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            }

            short ps;
            if (p1 > 0)
            {
                ps = (short)p1;
            }
            else
            {
                throw new CommandProcessorException("IDS_APLIC_PKNUM_SHOULD_BE", global::CoreDA.Properties.Resources.IDS_APLIC_PKNUM_SHOULD_BE);
            }
            
            short type;
            string p2;

            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                // The location defaults to 1 (retention time). An unrecognised string comes back
                // from GetPeakLoc as -1 and is rejected below.
                type = 1;
            }
            else
            {
                p2 = OBJ_STRING.CP_STRINGPARAM(args, 2);
                GetPeakLoc(p2, out type);
            }

            if (type == -1)
            {
                throw new CommandProcessorException("IDS_APLIC_2_PARAM_MUST_BE", global::CoreDA.Properties.Resources.IDS_APLIC_2_PARAM_MUST_BE);
            }

            if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, (object)3));
            }

            OBJ_CHROMATOGRAM pParam = OBJ_BASECLASS.CP_PARAM(args, 3) as OBJ_CHROMATOGRAM;
            Chromatogram pChromatogram0 = pParam.pChromatograms[pParam.pChromatograms.Count - 1];

            string p3 = string.Empty;
            if (OBJ_BASECLASS.CP_PARAM(args, 4) != null)
            {
                // := FORMAT3 case allows user to customize output format
                p3 = OBJ_STRING.CP_STRINGPARAM(args, 4);
            }

            // The integration check comes after all the argument checks, so argument errors are
            // reported first.
            if (!pChromatogram0.HasBeenIntegrated)
            {
                throw new CommandProcessorException("IDS_APLIC_CHROM_NOT_INTEG_YET",
                    global::CoreDA.Properties.Resources.IDS_APLIC_CHROM_NOT_INTEG_YET);
            }

            INTEGRATED_PEAK peak;
            GetSelectedPeakInfo(pChromatogram0, ps, out peak);

            // display time based on given type
            switch (type)
            {
                case 0: // start time
                    dPeakTime = peak.peak_starting_time;
                    break;

                case 1: // peak time
                    dPeakTime = peak.retent_time;
                    break;

                case 2: // end time
                    dPeakTime = peak.peak_ending_time;
                    break;
            }

            SetPeakVars(cp, peak, dPeakTime);

            string strMessage;
            // The invariant culture keeps '.' as the decimal separator whatever the locale.
            // Example: time 5.25 with no format argument chains "SPECTRUM 5.25,".
            string outScanTime = dPeakTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
            strMessage = "SPECTRUM " + outScanTime + "," + p3;
            cp.DaisyChainCommand(strMessage);
        }

        #endregion
        #region PEAKVARS
        /// <summary>
        /// Reports the integrated peak count of the last spectrum as NPEAKS. When parameter 1 is
        /// positive and the spectrum is integrated, it also publishes that peak's variables.
        /// </summary>
        public static void da_command_peakvars_MS(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            int iPeakNum;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                iPeakNum = 1;
            }
            else
            {
                iPeakNum = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            }
            short pf;
            // Unlike PEAKNUMBER, 0 is accepted here. It skips SetPeakVars and only sets the peak
            // count.
            if (iPeakNum >= 0)
            {
                pf = (short)iPeakNum;
            }
            else
            {
                throw new CommandProcessorException("IDS_APLIC_PKNUM_SHOULD_BE", global::CoreDA.Properties.Resources.IDS_APLIC_PKNUM_SHOULD_BE);
            }
            short peakLoc;
            string type;
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                peakLoc = 1;
            }
            else
            {
                type = OBJ_STRING.CP_STRINGPARAM(args, 2);
                GetPeakLoc(type, out peakLoc);
            }
            if (peakLoc == -1)
            {
                throw new CommandProcessorException("IDS_APLIC_2_PARAM_MUST_BE", global::CoreDA.Properties.Resources.IDS_APLIC_2_PARAM_MUST_BE);
            }
            if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, (object)3));
            }

            OBJ_MS pParam = OBJ_BASECLASS.CP_PARAM(args, 3) as OBJ_MS;
            MassSpectrum massSpectrum0 = pParam.pMassSpectra[pParam.pMassSpectra.Count - 1];
            short peakCount;
            if (!massSpectrum0.HasBeenIntegrated)
            {
                // An unintegrated spectrum reports 0 peaks and publishes no peak variables. The
                // peak number is then never used.
                peakCount = 0;
            }
            else
            {
                if (pf > 0)
                {
                    double peakTime = 0;
                    INTEGRATED_PEAK peak;
                    GetSelectedPeakInfo(massSpectrum0, pf, out peak);
                    switch (peakLoc)
                    {
                        case 0:
                            peakTime = peak.peak_starting_time;
                            break;
                        case 1:
                            peakTime = peak.retent_time;
                            break;
                        case 2:
                            peakTime = peak.peak_ending_time;
                            break;
                    }
                    // peakLoc can only be 0, 1 or 2 here, because -1 was rejected above. peakTime
                    // therefore always takes one of the three peak times.
                    SetPeakVars(cp, peak, peakTime);
                }
                peakCount = (short)massSpectrum0.GetNumIntegrationPeaks();
            }
            cp.SetScalar("NPEAKS", peakCount);
        }
        /// <summary>
        /// Same flow as the spectrum version, applied to the last chromatogram. The count goes to
        /// the g_NPeaks variable.
        /// </summary>
        public static void da_command_peakvars_CHROMATOGRAM(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            int iPeakNum;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                iPeakNum = 1;
            }
            else
            {
                iPeakNum = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            }
            short pk;
            if (iPeakNum >= 0)
            {
                pk = (short)iPeakNum;
            }
            else
            {
                throw new CommandProcessorException("IDS_APLIC_PKNUM_SHOULD_BE", global::CoreDA.Properties.Resources.IDS_APLIC_PKNUM_SHOULD_BE);
            }
            short peakLoc;
            string type;
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                peakLoc = 1;
            }
            else
            {
                type = OBJ_STRING.CP_STRINGPARAM(args, 2);
                GetPeakLoc(type, out peakLoc);
            }
            if (peakLoc == -1)
            {
                throw new CommandProcessorException("IDS_APLIC_2_PARAM_MUST_BE", global::CoreDA.Properties.Resources.IDS_APLIC_2_PARAM_MUST_BE);
            }
            if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, (object)3));
            }

            OBJ_CHROMATOGRAM pParam = OBJ_BASECLASS.CP_PARAM(args, 3) as OBJ_CHROMATOGRAM;
            Chromatogram chromatogram0 = pParam.pChromatograms[pParam.pChromatograms.Count - 1];
            short peakCount;
            if (!chromatogram0.HasBeenIntegrated)
            {
                peakCount = 0;
            }
            else
            {
                if (pk > 0)
                {
                    double peakTime = 0;
                    INTEGRATED_PEAK peak;
                    GetSelectedPeakInfo(chromatogram0, pk, out peak);
                    switch (peakLoc)
                    {
                        case 0:
                            peakTime = peak.peak_starting_time;
                            break;
                        case 1:
                            peakTime = peak.retent_time;
                            break;
                        case 2:
                            peakTime = peak.peak_ending_time;
                            break;
                    }
                    SetPeakVars(cp, peak, peakTime);
                }
                peakCount = (short)chromatogram0.GetNumIntegrationPeaks();
            }
            cp.SetScalar(g_NPeaks, peakCount);
        }
        #endregion
        #region PEAKWIDTH
        /// <summary>
        /// Static entry for PEAKWIDTH. It takes the instance module from the client and requires
        /// both the width and the time before passing them on.
        /// </summary>
        public static void da_command_peakwidth(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA core = cpClient.DORMEREXModule as CoreDA;
            if ((OBJ_BASECLASS.CP_PARAM(args, 1) == null) || (OBJ_BASECLASS.CP_PARAM(args, 2) == null))
            {
                throw new CommandProcessorException("IDS_APLIC_EXP_A_NUM", global::CoreDA.Properties.Resources.IDS_APLIC_EXP_A_NUM);
            }
            double dValue = OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            double dTime = OBJ_SCALAR.CP_SCALARPARAM(args, 2);
            core.da_command_peakwidth(cp, dValue, dTime);
        }

        /// <summary>
        /// Checks a peak width, rounds it to 3 decimals, appends a PEAK_WIDTH timed event to the
        /// integrator's event list and echoes it to the command processor. Each call adds one
        /// event. Nothing here replaces an earlier event at the same time.
        /// </summary>
        private void da_command_peakwidth(CommandProcessor cp, double value, double time)
        {
            string msg = string.Empty;
            // time is passed by reference, so ChkEventTime can change it before it is stored in
            // the event.
            ChkEventTime(ref time, true);
            if (value < 0.0)
            {
                throw new CommandProcessorException("IDS_GENIE_NEG_PKWIDTH", global::CoreDA.Properties.Resources.IDS_GENIE_NEG_PKWIDTH);
            }
            // The valid values are 0 and widths from 0.001 to 100. For example, 0.0005 and 150 are
            // rejected, while 0 passes because of the inner check.
            if ((value < 0.001) || (value > 100.0)) 
            {
                if (value != 0.0)
                {
                    throw new CommandProcessorException("IDS_GIEVT_PKWIDTH_0TO100", global::CoreDA.Properties.Resources.IDS_GIEVT_PKWIDTH_0TO100);
                }
            }
            gievt_Round(ref value, 3);

            var timedEvent = new GenieIntegrator.TimedEvent();
            timedEvent.time = time;
            timedEvent.event_code = GenieIntegrator.TimedEventCode.PEAK_WIDTH;
            timedEvent.value = value;
            this.genie.m_TimedEventList.Add(timedEvent);

            // A negative time is still added as an event. The message just gains the delete text.
            if (time < 0.0)
            {
                msg = global::CoreDA.Properties.Resources.IDS_GENIE_DELETE;
            }
            string s = string.Format(global::CoreDA.Properties.Resources.IDS_GENIE_PEAK_WIDTH, msg, value, time);
            cp.PutMsg(0, s);
        }
        #endregion
        #region PKDT
        /// <summary>
        /// Static entry for PKDT. Parameter 1 is both the spectral and the chromatographic input
        /// file. The threshold defaults to 0 and the detection points to 3 (rounded to an int).
        /// </summary>
        public static void da_command_pkdt(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            global::CoreDA.OBJ_QUICKSILVERFILE qsf = (global::CoreDA.OBJ_QUICKSILVERFILE)OBJ_BASECLASS.CP_PARAM(args, 1);
            ISpectralDataFile inputSpecFile = qsf;
            IChromatographicDataFile inputChromFile = qsf;
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, (object)2));
            }
            string strOutputFileName = OBJ_STRING.CP_STRINGPARAM(args, 2);
            double sigthreshold = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 0.0);
            int iNumPeakDetectionPoints = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 4, 3.0));

            BarfOutPeakDetectedFile(cp, inputChromFile, inputSpecFile, strOutputFileName, sigthreshold, iNumPeakDetectionPoints);
        }
        // 通过峰识别方法，过滤原始质谱图，生成保留峰文件 Write out to file using just the peak detected info.
        private static void BarfOutPeakDetectedFile(
            CommandProcessor cp,
            IChromatographicDataFile inputChromFile,
            ISpectralDataFile inputSpecFile,
            String strOutputFileName,
            double dThreshold,
            int iNumPeakDetectionPoints)
        {
            // Writes a new data file that holds, for each scan of the input, the points PeakDetect
            // reports as local maxima, at the scan's original retention time.
            global::CoreDA.OBJ_QUICKSILVERFILE outQSFile = new global::CoreDA.OBJ_QUICKSILVERFILE();
            if (System.IO.File.Exists(strOutputFileName))
            {
                // Any existing output file is deleted first, so OpenWrite always starts on an
                // empty file.
                System.IO.File.Delete(strOutputFileName);
            }

            try
            {
                outQSFile.msdChemDataMSFile.OpenWrite(strOutputFileName);

                uint u32NumOfPoint;
                // The chromatogram's point count is used as the number of scans, and the loop
                // below visits scan indexes 1 to that count.
                inputChromFile.GetNumPoints(out u32NumOfPoint);
            
                CoreDA.CArrayCollectionN sharedBefore = new CoreDA.CArrayCollectionN();
                CoreDA.CArrayCollectionN sharedAfter = new CoreDA.CArrayCollectionN();

                double[] x, y;
                double dRetTIme; uint u32ScanNumber;
                double dRetTimeAfter; uint u32ScanNumberAfter;

                for (uint u32I = 1; u32I <= u32NumOfPoint; u32I++)
                {
                    // The same scan is read twice into separate collections. sharedBefore supplies
                    // the responses PeakDetect scans, and sharedAfter receives the detected
                    // points.
                    inputSpecFile.GetScanByIndex(u32I, out x, out y, out dRetTIme, out u32ScanNumber);
                    sharedBefore.SendInTheNextPointArray(x, y);
                    // The point count of this scan, taken before x is reassigned by the second
                    // read. It bounds the peak scan.
                    uint u32InputNumMassSpecPoints = (uint)x.Length;
                
                    inputSpecFile.GetScanByIndex(u32I, out x, out y, out dRetTimeAfter, out u32ScanNumberAfter);
                    sharedAfter.SendInTheNextPointArray(x, y);

                    uint discard;
                    PeakDetect(sharedBefore, sharedAfter, u32I, u32InputNumMassSpecPoints, dThreshold, iNumPeakDetectionPoints, out discard);

                    // 截取原始的Arraycollection中，经过峰识别后的结果中的第u32I组数据
                    sharedAfter.GetPointArray(u32I, out x, out y);

                    // 将质谱图放入识别出的谱图 outQSFile 中
                    inputSpecFile.ScanIndexToRetentionTime(out dRetTIme, u32I);
                    // The retention time comes from ScanIndexToRetentionTime for the scan index,
                    // not from the value returned by GetScanByIndex.
                    double retentionTime = dRetTIme;
                    outQSFile.msdChemDataMSFile.AppendSpectrum(x, y, retentionTime);
                }
                // Close(true) stores the directory offset in the headers, which a file written from
                // scratch needs to be read back.
                outQSFile.msdChemDataMSFile.Close(true);
            }
            finally
            {
                // Releases the file when a step above throws; after Close(true) it does nothing.
                outQSFile.msdChemDataMSFile.Close();
            }
        }
        /// <summary>
        /// Slides a three-point window over one scan's responses and keeps each point that is
        /// strictly higher than both neighbours and at least dThreshold. Kept points are packed
        /// into positions 1..N of the output arrays, and N is returned. Example: responses 1, 5, 2
        /// with a threshold of 4 keep point 2 (response 5). With a threshold of 6 nothing is kept.
        /// </summary>
        private static void PeakDetect(
              CoreDA.CArrayCollectionN before,
              CoreDA.CArrayCollectionN after,
              uint u32I,
              uint u32InputNumMassSpecPoints,
              double dThreshold,
              int iNumPeakDetectionPoints,
              out uint dNumOutputMassSpecPoints)
        {
            dNumOutputMassSpecPoints = 0;

            double[] massArray;
            double[] responseArray;
            // Both collections are indexed by the same scan number u32I, so the input and output
            // arrays belong to the same scan.
            before.GetPointArray(u32I, out massArray, out responseArray);
            double[] outMassArray;
            double[] outResponseArray;
            after.GetPointArray(u32I, out outMassArray, out outResponseArray);
            // Scanning starts at 1-based point 2 and stops at lastIndex, so the first and last
            // points of a scan can never be reported as peaks.
            int startIndex = 2;
            uint lastIndex = u32InputNumMassSpecPoints - 1;
            uint pvIndex = (uint)startIndex;
            // Primes the window with points 1 and 2. Each pass reads one new right neighbour and
            // shifts the window left by one, so every response is read once.
            double dResp1 = GetResponseValueBy1BasedIndex(responseArray, ((int)pvIndex) - 1);
            double dResp2 = GetResponseValueBy1BasedIndex(responseArray, (int)pvIndex);
            for (; pvIndex <= lastIndex; pvIndex++)
            {
                // At pvIndex = lastIndex this reads the scan's last point, which is the furthest
                // the window reaches.
                double dResp3 = GetResponseValueBy1BasedIndex(responseArray, ((int)pvIndex) + 1);
                if (((dResp1 < dResp2) && (dResp2 > dResp3)) && (dResp2 >= dThreshold))
                {
                    double dMass = GetMassValueBy1BasedIndex(massArray, (int)pvIndex);
                    Console.WriteLine("peak detected", dMass, dResp2);
                    dNumOutputMassSpecPoints = dNumOutputMassSpecPoints + 1;
                    // Writes to output position dNumOutputMassSpecPoints, which never runs ahead
                    // of pvIndex. Packing into the same-sized arrays therefore stays in bounds.
                    SetMassValueBy1BasedIndex(outMassArray, (int)dNumOutputMassSpecPoints, dMass);
                    SetResponseValueBy1BasedIndex(outResponseArray, (int)dNumOutputMassSpecPoints, dResp2);
                }
                dResp1 = dResp2;
                dResp2 = dResp3;
            }
        }
        /// <summary>
        /// Converts a 1-based position to the array's 0-based index. Position 1 writes element 0.
        /// </summary>
        static void SetMassValueBy1BasedIndex(double[] dMZArray, int iIndex, double dValue)
        {
            dMZArray[iIndex - 1] = dValue;
        }
        #endregion
        #region POINTS
        /// <summary>
        /// Sets g_NPoints to the size of the last spectrum in the object's spectrum list.
        /// </summary>
        public static void da_command_points_MS(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            OBJ_MS pMS = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_MS;
            int count = pMS.pMassSpectra.Count;
            MassSpectrum spec = pMS.pMassSpectra[count - 1];
            double size = spec.GetSize();
            cpClient.CP.SetScalar(g_NPoints, size);
        }

        /// <summary>
        /// Sets g_NPoints to the size of the last chromatogram in the object's list.
        /// </summary>
        public static void da_command_points_CHROMATOGRAM(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            OBJ_CHROMATOGRAM chrom = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_CHROMATOGRAM;
            Chromatogram c0 = chrom.pChromatograms[chrom.pChromatograms.Count - 1];
            uint size = c0.GetSize();
            cpClient.CP.SetScalar(g_NPoints, size);
        }
        #endregion
    }
}
