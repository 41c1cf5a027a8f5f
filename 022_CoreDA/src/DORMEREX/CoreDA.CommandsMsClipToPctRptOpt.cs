/*
 * Implements command-processor commands for mass spectra and related settings: clipping an m/z
 * range, keeping only peaks above a share of the largest abundance, computing a molecular weight,
 * scheduling negative-peak timed events, normalizing spectra and chromatograms, running a PBM
 * library search and forwarding report options, plus a manual peak integration helper. Each static
 * da_command_* entry reads positional arguments through the CP_PARAM helpers, checks the required
 * ones and passes them to an instance or static worker that builds the result. Results either
 * replace a named variable through SetObject or overwrite the operand in place through SwapGuts,
 * and finish with a PutMsg report. NORMALIZE and PBMSEARCH without a spectrum do not compute
 * anything themselves; they build a new command string and hand it to DaisyChainCommand.
 */
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.PBMSearch;
using CommandProcessorEx;
using System;
using System.Collections.Generic;
using MassSpectrum = Agilent.MassSpectrometry.MSDChem.MassSpectrum;
using Properties = CoreDA.Properties;

namespace DORMEREX
{
    public partial class CoreDA
    {
        #region MS docking

        /// <summary>
        /// Runs a manual integration on the spectrum's underlying IFXData by forwarding every
        /// argument unchanged to AddMI.
        /// </summary>
        void ms_AddMI(MassSpectrum massSpectrum, double loTimeMinutes, double hiTimeMinutes,
        double abundance0, double abundance1, bool checkBaseline, out IChromPeak chromPeak)
        {
            AddMI(massSpectrum.Data, loTimeMinutes, hiTimeMinutes, abundance0, abundance1, checkBaseline, out chromPeak);
        }

        /// <summary>
        /// Manually integrates the region under a straight baseline from (loTimeMinutes,
        /// abundance0) to (hiTimeMinutes, abundance1). chromPeak is null when no peak is found,
        /// because the cast of a null result stays null.
        /// </summary>
        private void AddMI(IFXData iFXData, double loTimeMinutes, double hiTimeMinutes,
            double abundance0, double abundance1, bool checkBaseline, out IChromPeak chromPeak)
        {
            // Puts the baseline in ascending time order and swaps the abundances too, so each
            // abundance stays paired with its time; e.g. times 5.2 and 4.8 with abundances 300 and
            // 100 become 4.8/100 and 5.2/300.
            if (loTimeMinutes > hiTimeMinutes)
            {
                double tempXValue = loTimeMinutes;
                loTimeMinutes = hiTimeMinutes;
                hiTimeMinutes = tempXValue;

                double tempYValue = abundance0;
                abundance0 = abundance1;
                abundance1 = tempYValue;
            }

            IFindPeaks findPeaks = new FindPeaksGeneralChrom();

            PSetRTEIntegrator peakFinder = new PSetRTEIntegrator();

            PSetChromPeakFilter peakFilter = new PSetChromPeakFilter();

            IPSetManualIntegration manualIntegParam = new PSetManualIntegration();
            manualIntegParam.Baseline1X = loTimeMinutes;
            manualIntegParam.Baseline1Y = abundance0;
            manualIntegParam.Baseline2X = hiTimeMinutes;
            manualIntegParam.Baseline2Y = abundance1;
            // When checkBaseline is set, the integrator is asked to test the baseline before
            // accepting the peak.
            manualIntegParam.TestForBadBaselines = checkBaseline;

            FindPeaksManualGeneralChromParameters manPeakParam = new FindPeaksManualGeneralChromParameters();
            manPeakParam.PeakFinderParameters = (IPSetRTEIntegrator)peakFinder;
            manPeakParam.PeakFilterParameters = (IPSetPeakFilter)peakFilter;
            manPeakParam.ManualPeakParameters = manualIntegParam;

            // The existing peak list goes in by ref and comes back with the new peak; it is
            // written back to the data only when a peak was produced, so a failed integration
            // leaves the stored list untouched.
            IPeakList resultsFXPeaks = iFXData.PeakList;
            IPeak result = findPeaks.ManualPeak(iFXData, manPeakParam, ref resultsFXPeaks);
            if (result != null)
                iFXData.PeakList = resultsFXPeaks;
            chromPeak = (IChromPeak)result;
        }

        #endregion

#region DA methods
        /// <summary>
        /// MSCLIP: removes every point whose m/z lies inside the range in parameter 2 from each
        /// spectrum in the variable named by parameter 1, which defaults to "X".
        /// </summary>
        public static void da_command_msclip(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA coreDA = cpClient.DORMEREXModule as CoreDA;
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                throw new CommandProcessorException("IDS_APLIC_PARAM_MUST_BE_RANGE", string.Format(Properties.Resources.IDS_APLIC_PARAM_MUST_BE_RANGE, 2));
            }
            // Both ends are clamped by BoundMZ to the 0..highest supported m/z span before
            // clipping.
            double lowLimit = OBJ_RANGE.CP_LORANGEPARAM(args, 2);
            double highLimit = OBJ_RANGE.CP_HIRANGEPARAM(args, 2);

            double highestSupportedMZ;
            DataFileUtilities.GetHighestSupportedMZ(cp, out highestSupportedMZ);

            BoundMZ(ref lowLimit, highestSupportedMZ);
            BoundMZ(ref highLimit, highestSupportedMZ);

            string variableName;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) != null)
            {
                variableName = OBJ_STRING.CP_STRINGPARAM(args, 1);
            }
            else
            {
                variableName = "X";
            }

            OBJ_BASECLASS arg;
            if (!cp.GetObject(variableName, out arg))
            {
                throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL",
                    string.Format(Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, variableName));
            }
            if (!(arg is OBJ_MS))
            {
                throw new CommandProcessorException("IDS_APLIC_NOT_MASS_SPEC", Properties.Resources.IDS_APLIC_NOT_MASS_SPEC);
            }
            OBJ_MS arg_MS = arg as OBJ_MS;

            // if any spectrum is empty, return, leaving the variable unchanged
            for (int n = 0; n < arg_MS.pMassSpectra.Count; n++)
            {
                if (arg_MS.pMassSpectra[n].GetSize() == 0)
                {
                    return;
                }
            }

            OBJ_MS objMSRslt;
            coreDA.MsClip(cp, arg as OBJ_MS, out objMSRslt, lowLimit, highLimit);
            // The clipped copy replaces the variable's object; the source object is not modified
            // by MsClip.
            cp.SetObject(variableName, objMSRslt);
            cp.PutMsg(CPMessageType.MSG_NONE, Properties.Resources.IDS_DACOR_DONE);
        }

        /// <summary>
        /// Clamps dMZ into 0..dHighBound; the upper bound is applied first, so a negative
        /// dHighBound still ends as 0.0.
        /// </summary>
        static void BoundMZ(ref double dMZ, double dHighBound)
        {
            if (dMZ > dHighBound)
            {
                dMZ = dHighBound;
            }
            if (dMZ < 0.0)
            {
                dMZ = 0.0;
            }
        }

        /// <summary>
        /// Builds one output spectrum per source spectrum in two passes: the first counts points
        /// inside loMass..hiMass to size the output, the second copies only the points outside it.
        /// Example: x = 50, 100, 150, 200 with range 90..160 counts 100 and 150, sizes the output
        /// at 2 and copies 50 and 200.
        /// </summary>
        void MsClip(CommandProcessor cp, OBJ_MS srcMSObj, out OBJ_MS outObjMSRslt, double loMass, double hiMass)
        {
            int n2MZValues = 0;

            ObjMsCreate(cp, out outObjMSRslt, null, srcMSObj.pMassSpectra.Count);
            for (int s = 0; s < srcMSObj.pMassSpectra.Count; s++)
            {
                n2MZValues = 0;
                double rgValue;
                int numPoints = srcMSObj.pMassSpectra[s].GetSize();
                for (int i = 0; i < numPoints; i++)
                {
                    srcMSObj.pMassSpectra[s].GetXData(i, out rgValue);
                    // Stopping at the first m/z above hiMass relies on the X values rising through
                    // the spectrum; with loMass above hiMass every point at or above loMass breaks
                    // the loop first, so nothing is counted and every point is copied.
                    if (rgValue > hiMass)
                    {
                        break;
                    }
                    if (rgValue >= loMass)
                    {
                        n2MZValues++;
                    }
                }
                // Attributes are inherited from the matching source spectrum and tagged "CLIP"
                // before the size is set and data is written.
                MsAttributeInherit(outObjMSRslt.pMassSpectra[s], new MassSpectrum[] { srcMSObj.pMassSpectra[s] }, "CLIP");
                OBJ_MS msObmsRslt = outObjMSRslt;
                // The point count must be set before InitPut; the copy loop below must write
                // exactly numPoints - n2MZValues pairs to match it.
                msObmsRslt.pMassSpectra[s].SetNumPoints((uint)(numPoints - n2MZValues));
                msObmsRslt.pMassSpectra[s].InitPut();
                for (int j = 0; j < numPoints; j++)
                {
                    srcMSObj.pMassSpectra[s].GetXData(j, out rgValue);
                    // The test is the complement of the counting test, so the number of pairs
                    // written equals the size reserved above.
                    if (rgValue < loMass || rgValue > hiMass)
                    {
                        double mag;
                        srcMSObj.pMassSpectra[s].GetYData(j, out mag);
                        msObmsRslt.pMassSpectra[s].PutPair(rgValue, mag);
                    }
                }
                msObmsRslt.pMassSpectra[s].FinPut();
            }
        }

        /// <summary>
        /// MSTRUNC: keeps in each spectrum only the points whose abundance reaches a percentage of
        /// that spectrum's largest abundance, given in parameter 2 and applied to the variable in
        /// parameter 1 (default "X").
        /// </summary>
        public static void da_command_mstrunc(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                throw new CommandProcessorException("IDS_APLIC_EXP_A_NUM", Properties.Resources.IDS_APLIC_EXP_A_NUM);
            }

            // The percentage is clamped to 0..g_d100 and then divided by g_d100, so MsTrunc
            // receives a multiplier rather than a percentage.
            double truncPercentage = OBJ_SCALAR.CP_SCALARPARAM(args, 2);

            //since CpBasic can not bind over 100%, we bind it here
            if (truncPercentage > g_d100)
            {
                truncPercentage = g_d100;
            }
            else if (truncPercentage < 0.0)
            {
                truncPercentage = 0.0;
            }

            string variableName;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) != null)
            {
                variableName = OBJ_STRING.CP_STRINGPARAM(args, 1);
            }
            else
            {
                variableName = "X";
            }

            OBJ_BASECLASS arg;
            if (!cp.GetObject(variableName, out arg))
            {
                throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL",
                    string.Format(Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, variableName));
            }
            if (!(arg is OBJ_MS))
            {
                throw new CommandProcessorException("IDS_APLIC_NOT_MASS_SPEC", Properties.Resources.IDS_APLIC_NOT_MASS_SPEC);
            }
            OBJ_MS arg_MS = arg as OBJ_MS;

            // if any spectrum is empty, return, leaving the variable unchanged
            for (int n = 0; n < arg_MS.pMassSpectra.Count; n++)
            {
                if (arg_MS.pMassSpectra[n].GetSize() == 0)
                {
                    return;
                }
            }

            OBJ_MS objMSRslt;
            MsTrunc(cp, arg as OBJ_MS, out objMSRslt, truncPercentage / g_d100);
            cp.SetObject(variableName, objMSRslt);
            cp.PutMsg(CPMessageType.MSG_NONE, Properties.Resources.IDS_DACOR_DONE);
        }

        /// <summary>
        /// For each spectrum, threshold = highest ordinate * multiplier; a point is kept when its
        /// rounded Y is at least that. Example: highest 1000, multiplier 0.25 gives threshold 250,
        /// so Y 249.6 rounds to 250 and is kept while 249.4 rounds to 249 and is dropped.
        /// </summary>
        static void MsTrunc(CommandProcessor cp, OBJ_MS objMSOperand, out OBJ_MS objMSRslt, double multiplier)
        {
            short numToCopy = 0;

            ObjMsCreate(cp, out objMSRslt, null, objMSOperand.pMassSpectra.Count);
            for (int j = 0; j < objMSOperand.pMassSpectra.Count; j++)
            {
                numToCopy = 0;
                // The point count and the loop indexes are shorts, so the counts here are held as
                // 16-bit values.
                short dataPointCount = (short)objMSOperand.pMassSpectra[j].GetSize();
                double lowest, highest;
                objMSOperand.pMassSpectra[j].GetOrdinateRange(out lowest, out highest); // find max Y allowed
                double threshold = highest * multiplier;
                double yValueDataPoint;

                // count the data points that will be retained
                for (short i = 0; i < dataPointCount; i++)
                {
                    objMSOperand.pMassSpectra[j].GetYData(i, out yValueDataPoint);
                    // The count uses the same rounded comparison as the copy loop below, so the
                    // size set by SetNumPoints matches the number of pairs written.
                    if (Math.Round(yValueDataPoint) >= threshold)
                    {
                        numToCopy++;
                    }
                }
                // inherit the size from the source of the bits we're about to copy
                MsAttributeInherit(objMSRslt.pMassSpectra[j], new MassSpectrum[] { objMSOperand.pMassSpectra[j] }, "TRUNC");
                OBJ_MS msObmsRslt = objMSRslt;
                msObmsRslt.pMassSpectra[j].SetNumPoints((uint)numToCopy);

                msObmsRslt.pMassSpectra[j].InitPut();

                //
                //  Note that we round the data points, since we want the numbers
                //  to look like unit mass data
                //
                for (short k = 0; k < dataPointCount; k++)
                {
                    double value;
                    objMSOperand.pMassSpectra[j].GetXData(k, out value);  // X data
                    value = Math.Round(value);
                    objMSOperand.pMassSpectra[j].GetYData(k, out yValueDataPoint); // Y data
                    yValueDataPoint = Math.Round(yValueDataPoint);
                    if (yValueDataPoint >= threshold)
                    {
                        // Each retained point is written as two PutData calls, X first then Y, and
                        // this order must be kept; both values are the rounded ones.
                        msObmsRslt.pMassSpectra[j].PutData(value);  // Adding X data
                        msObmsRslt.pMassSpectra[j].PutData(yValueDataPoint);  // Adding Y data
                    }
                }
                msObmsRslt.pMassSpectra[j].FinPut();
            }
        }

        /// <summary>
        ///MW "molecular formula"
        /// </summary>
        public static void da_command_mw(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // Parameter 1, the formula string, is required; the parsed weight is stored in the
            // scalar MOL_WT as well as reported.
            CommandProcessor cp = cpClient.CP;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                throw new CommandProcessorException("IDS_LEDUI_BAD_MF", Properties.Resources.IDS_LEDUI_BAD_MF);
            }
            string molecularFormula = OBJ_STRING.CP_STRINGPARAM(args, 1);
            double result;
            ParseMolecularFormula(cp, molecularFormula, out result);
            cp.SetScalar("MOL_WT", result);
            string strMsg = string.Format(Properties.Resources.IDS_MS_DB_FMT_MW_MSG, molecularFormula, result);
            cp.PutMsg(CPMessageType.MSG_NONE, strMsg);
        }

        /// <summary>
        /// NEGPEAKS: parameter 1 turns negative-peak detection on when nonzero and off when zero;
        /// parameter 2 is the event time; both are required.
        /// </summary>
        static void da_command_negpeaks(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA coreDA = cpClient.DORMEREXModule as CoreDA;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
            }
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
            }

            bool bOnOff = OBJ_SCALAR.CP_SCALARPARAM(args, 1) != 0.0;
            double time = OBJ_SCALAR.CP_SCALARPARAM(args, 2);

            coreDA.da_command_negpeaks(cp, bOnOff, time);
        }

        /// <summary>
        /// Adds an on or off timed event for negative peaks at the given time and reports it.
        /// </summary>
        void da_command_negpeaks(CommandProcessor cp, bool bOnOff, double time)
        {
            var negPeaksCode = bOnOff ? GenieIntegrator.TimedEventCode.GENIE_TIMED_EVENT_NEG_PEAKS_ON : GenieIntegrator.TimedEventCode.GENIE_TIMED_EVENT_NEG_PEAKS_OFF;
            string strAction = string.Empty;
            // ChkEventTime may adjust time by ref, so the sign tested below is the adjusted value.
            ChkEventTime(ref time, true);
            AddTimedEvent(time, (GenieIntegrator.TimedEventCode)negPeaksCode, 0);

            // A negative time after the check is reported with the delete wording, and the message
            // shows its absolute value.
            if (time < 0)
            {
                strAction = Properties.Resources.IDS_GENIE_DELETE;
            }
            string onOff = (negPeaksCode == GenieIntegrator.TimedEventCode.GENIE_TIMED_EVENT_NEG_PEAKS_ON) ? Properties.Resources.IDS_DACOR_ON : Properties.Resources.IDS_DACOR_OFF;

            string strMsg = string.Format(Properties.Resources.IDS_GENIE_NEG_PEAKS, strAction, onOff, Math.Abs(time));
            cp.PutMsg(CPMessageType.MSG_NONE, strMsg);
        }

        /// <summary>
        /// Normalizes the spectrum in parameter 2, which is required, to the value in parameter 1,
        /// which defaults to 10000.0.
        /// </summary>
        public static void da_command__nml_MS(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CoreDA coreDA = cpClient.DORMEREXModule as CoreDA;
            CommandProcessor cp = cpClient.CP;
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
            }
            double p1 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 10000.0);
            OBJ_MS p2 = OBJ_BASECLASS.CP_PARAM(args, 2) as OBJ_MS;
            coreDA.da_command__nml_MS(cp, p1, p2);
        }

        void da_command__nml_MS(CommandProcessor cp, double p1, OBJ_MS p2)
        {
            double norm_value = p1;
            OBJ_MS mass = p2;
            double mzResolutionInAMU = DataFileUtilities.GetMZResolutionInAMU(cp);
            OBJ_MS msResult;
            // Scaling produces a new object using the data file's m/z resolution; SwapGuts then
            // moves its contents into the operand, so every holder of the original object sees the
            // normalized data.
            MassSpectrumScalingOp(mzResolutionInAMU, mass, out msResult, norm_value, 0.0, 0, 3);
            mass.SwapGuts(msResult);
            cp.PutMsg(CPMessageType.MSG_NONE, Properties.Resources.IDS_DACOR_DONE);
        }

        /// <summary>
        /// Normalizes the chromatogram in parameter 2 to the value in parameter 1 (default
        /// 10000.0), using the data file's time resolution.
        /// </summary>
        public static void da_command__nml_CGRAM(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA coreDA = cpClient.DORMEREXModule as CoreDA;
            double p1 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 10000.0);
            OBJ_CHROMATOGRAM cmg = OBJ_BASECLASS.CP_PARAM(args, 2) as OBJ_CHROMATOGRAM;
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
            }
            coreDA.da_command__nml_CGRAM(cp, p1, cmg);
        }

        void da_command__nml_CGRAM(CommandProcessor cp, double norm_value, OBJ_CHROMATOGRAM chromatogramOperand)
        {
            double timeResolutionInMinutes = DataFileUtilities.GetTimeResolutionInMinutes(cp);
            OBJ_CHROMATOGRAM cgmResult;
            ChromatogramScalingOp(chromatogramOperand, out cgmResult, norm_value, 0.0, 0, 3, timeResolutionInMinutes);
            // As with spectra, the result is swapped into the operand in place rather than
            // assigned to a variable.
            chromatogramOperand.SwapGuts(cgmResult);
            cp.PutMsg(CPMessageType.MSG_NONE, Properties.Resources.IDS_DACOR_DONE);
        }

        /// <summary>
        /// NORMALIZE: reads the raw command line rather than parsed arguments, checks that the
        /// named variable exists, and chains a command built from g_NmlCommand that does the
        /// normalizing.
        /// </summary>
        static void da_command_normalize(CCpClient cpClient, string strCommandLine)
        {
            CommandProcessor cp = cpClient.CP;
            Parse parse = new Parse(cpClient);

            parse.SetInputLine(strCommandLine);
            // GetToken and Advance step past the command word, so only the argument text is split
            // into strValues.
            parse.GetToken();
            parse.Advance();

            List<string> strValues;
            MSDChemUtil.SeparateInput(parse.GetInputLine(), out strValues);

            string variableName;
            OBJ_BASECLASS arg;
            // Pads the list to at least two entries so strValues[0] and strValues[1] can be read
            // even when arguments are omitted.
            for (int s = strValues.Count; s < 2; s++)
                strValues.Add(string.Empty);
            parse.SetInputLine(strValues[1]);
            parse.GetToken();
            // The second value names the variable: one token type selects the default "X", a
            // RETRV_MAX token supplies the name, and anything else is rejected.
            if (parse.CurrTokenType() == 23)
            {
                variableName = "X";
            }
            else if (parse.CurrTokenType() == RETRV_MAX)
            {
                variableName = parse.CurrTokStringValue();
            }
            else
            {
                throw new CommandProcessorException("ERR_CP_EXP_VARNAME", string.Format(Properties.Resources.ERR_CP_EXP_VARNAME, 2));
            }

            if (!cp.GetObject(variableName, out arg))
            {
                throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL",
                    string.Format(Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, variableName));
            }

            // The first value and the variable name fill g_NmlCommand, and the chained command
            // runs after this handler returns.
            string strNormCommand = string.Format(g_NmlCommand, strValues[0], variableName);
            cp.DaisyChainCommand(strNormCommand);
        }

        /// <summary>
        /// The library named in parameter 1 takes precedence over the default stored in
        /// g_Qual_Lib1Dollar. With no spectrum in parameter 2, a new-style PBMSEARCH command is
        /// chained, and that chained command does the search.
        /// </summary>
        public static void da_command_pbmsearch(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA coreDA = cpClient.DORMEREXModule as CoreDA;
            string defaultPbmSearchFile;
            cp.TryGetString(g_Qual_Lib1Dollar, out defaultPbmSearchFile);

            string strName = string.Empty;
            if (!string.IsNullOrEmpty(defaultPbmSearchFile))
            {
                strName = defaultPbmSearchFile;
            }
            if (OBJ_BASECLASS.CP_PARAM(args, 1) != null)
            {
                strName = OBJ_STRING.CP_STRINGPARAM(args, 1);
            }

            OBJ_MS objMS = null;
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                FormatNewPbmSearchCmd(cp, strName);
                return;
            }
            else
            {
                objMS = OBJ_BASECLASS.CP_PARAM(args, 2) as OBJ_MS;
            }
            // The ".L" extension is applied to the name before it is checked for being empty.
            pbmio_CorrectFileExt(ref strName, ".L");
            // Since our parameter and default file names is retrieved from the CP, the value could be empty
            if (strName.Length > 0)
            {
                // Resolves the name to a full path and throws if no directory exists there.
                FullPbmDbFileSpec(cp, ref strName);
                ReportStartOfSearch(cp, strName);
                string path;
                if (cp.TryGetString("_LIBPATH$", out path))
                {
                    // When _LIBPATH$ is defined it becomes the process's current directory before
                    // the search and stays so afterwards.
                    System.IO.Directory.SetCurrentDirectory(path);
                }
                short numHits;
                coreDA.DoPBMSearch(strName, objMS, out numHits);
                ReportEndOfSearch(cp, numHits);
            }
            else
            {
                throw new CommandProcessorException("IDS_APLIC_NO_SRCHLIB", Properties.Resources.IDS_APLIC_NO_SRCHLIB);
            }
        }

        /// <summary>
        /// Reports the resolved library path before searching.
        /// </summary>
        static void ReportStartOfSearch(CommandProcessor cp, string pbmDbName)
        {
            cp.PutMsg(CPMessageType.MSG_NONE, string.Format(Properties.Resources.IDS_MS_DB_PBM_FORMAT, pbmDbName, string.Empty));
        }

        static void ReportEndOfSearch(CommandProcessor cp, short numHits)
        {
            cp.PutMsg(CPMessageType.MSG_NONE, string.Format(Properties.Resources.IDS_MS_DB_HITS_FOUND, numHits));
        }

        /// <summary>
        /// A relative name is joined to _LIBPATH$ when that string is defined, otherwise resolved
        /// against the current directory; a rooted name is kept as is. The result must exist as a
        /// directory.
        /// </summary>
        static void FullPbmDbFileSpec(CommandProcessor cp, ref string dbName)
        {
            if (!System.IO.Path.IsPathRooted(dbName))
            {
                string path;
                if (cp.TryGetString("_LIBPATH$", out path))
                {
                    dbName = System.IO.Path.Combine(path, dbName);
                }
                else
                {
                    dbName = System.IO.Path.GetFullPath(dbName);
                }
            }
            // Now verify that the directory exists
            if (!System.IO.Directory.Exists(dbName))
            {
                throw new CommandProcessorException("ERR_CP_BAD_PATH", string.Format(Properties.Resources.ERR_CP_BAD_PATH, dbName));
            }
        }

        // Connect our Cpbasic style PBMSEARCH command with xPBMSCMD
        static void FormatNewPbmSearchCmd(CommandProcessor cp, string libname)
        {
            string dataName = "x"; // xPBMSCMD mandates the use of "x"
            // The library name is quoted and the data name follows a comma; e.g. libname lib.L
            // gives PBMSEARCH "lib.L",x.
            string command = string.Format("PBMSEARCH \"{0}\",{1}", libname, dataName);
            cp.DaisyChainCommand(command);
        }

        /// <summary>
        /// Searches the library once for each non-empty spectrum and stores each set of hits on its
        /// spectrum for later printing.
        /// </summary>
        void DoPBMSearch(string strLibraryName, OBJ_MS objMS, out short numHits)
        {
            numHits = 0;
            // The searcher is created on first use and kept in the field for later searches.
            if (searcher == null)
            {
                searcher = new PBMSearcher();
            }
            // PbmInitialize runs before the try, and PbmTerminate in the finally runs even when a
            // search throws.
            searcher.PbmInitialize();    // setup for search
            try
            {
                SetPBMSearchParameters(searcher);   //change setting as set by user.
                for (int i = 0; i < objMS.pMassSpectra.Count; i++)
                {
                    // Skipping empty spectra also keeps SetupInputForPBM from reading the first X
                    // value of an empty array.
                    if (objMS.pMassSpectra[i].GetSize() == 0)
                        continue;
                    //call this function if you want to do a search for each spec supply from the MassSpectra
                    Agilent.MassSpectrometry.DataAnalysis.MassSpectrum[] spec;
                    SetupInputForPBM(out spec, objMS.pMassSpectra[i]);
                    // The same numHits is passed by ref to every call, so the count reported is
                    // whatever the last call leaves in it, or 0 when every spectrum is empty.
                    searcher.PbmSearchSetOf(strLibraryName, spec, ref numHits);
                    objMS.pMassSpectra[i].m_PbmSearchResults = searcher.m_PbmSearchResults; //assign result to OBJ_MS, so we can print out later
                }
            }
            finally
            {
                searcher.PbmTerminate();    // Cleanup after search
            }
        }

        //transform OBJ_MS.massSpectrum to DataAnalysis.MassSpectrum class
        static void SetupInputForPBM(out Agilent.MassSpectrometry.DataAnalysis.MassSpectrum[] spec, MassSpectrum msdchemMS)
        {
            spec = new Agilent.MassSpectrometry.DataAnalysis.MassSpectrum[1]; //just one spec
            spec[0] = new Agilent.MassSpectrometry.DataAnalysis.MassSpectrum();
            int size = msdchemMS.GetSize();
            double[] xvals = new double[size];
            float[] yvals = new float[size];
            for (int i = 0; i < size; i++)
            {
                msdchemMS.GetXData(i, out xvals[i]);
                double yVal;
                msdchemMS.GetYData(i, out yVal);
                yvals[i] = (float)yVal;
            }
            ((IFXArrayStore)spec[0].XYStore).SetData(xvals, yvals, size, new MinMaxRange(xvals[0], xvals[size - 1]));
        }

        /// <summary>
        /// Copies the user's search settings onto the searcher; the molecular-weight limits and
        /// list size are cast to ushort.
        /// </summary>
        void SetPBMSearchParameters(PBMSearcher searcher)
        {
            searcher.m_pbm_DelDupCAS = m_pbm_DelDupCAS;
            searcher.m_pbm_HighMW = (ushort)m_pbm_HighMW;
            searcher.m_pbm_LowMW = (ushort)m_pbm_LowMW;
            searcher.m_pbm_MaxList = (ushort)m_pbm_MaxList;
        }

        /// <summary>
        /// For parameters 1 to 6, records whether each was omitted and reads its value with a
        /// default of 0.0 or an empty string, so the worker can tell an omitted value from an
        /// explicit zero. p7 and p8 are only presence flags for parameters 7 and 8.
        /// </summary>
        public static void da_command_pctrptopt(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA coreDA = cpClient.DORMEREXModule as CoreDA;
            bool bP1Null = OBJ_BASECLASS.CP_PARAM(args, 1) == null;
            double p1 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 0.0);
            bool bP2Null = OBJ_BASECLASS.CP_PARAM(args, 2) == null;
            double p2 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, 0.0);
            bool bP3Null = OBJ_BASECLASS.CP_PARAM(args, 3) == null;
            double p3 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 0.0);
            bool bP4Null = OBJ_BASECLASS.CP_PARAM(args, 4) == null;
            double p4 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 4, 0.0);
            bool bP5Null = OBJ_BASECLASS.CP_PARAM(args, 5) == null;
            string p5 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 5, string.Empty);
            bool bP6Null = OBJ_BASECLASS.CP_PARAM(args, 6) == null;
            double p6 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 6, 0.0);
            bool p7 = OBJ_BASECLASS.CP_PARAM(args, 7) == null;
            bool p8 = OBJ_BASECLASS.CP_PARAM(args, 8) == null;
            string p9 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 8, string.Empty);
            coreDA.da_command_pctrptopt(cp, bP1Null, p1, bP2Null, p2, bP3Null, p3, bP4Null, p4, bP5Null, p5, bP6Null, p6, p7, p8, p9);
        }

        #endregion
    }
}
