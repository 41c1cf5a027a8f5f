/*
 * Implements several Command Processor commands for the data-analysis module. Static entry points
 * read and check OBJ_BASECLASS arguments, then hand off to instance methods on the CoreDA reached
 * through cpClient.DORMEREXModule. The largest path, CpdAnalyze, quantitates one compound per
 * call. It sets and reads calibration data, then identifies candidate peak groups in m_qv_Int
 * within a retention-time window and tests qualifier ratios by one of four methods. It then picks
 * a primary hit, computes amounts and appends the result to the results file. State carried
 * between calls lives in m_QuantState (current analyte, internal-standard response, retention-time
 * ratio, iteration counter), so calls follow compound order inside a macro after a compound has
 * been loaded.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.DataAnalysis.ProcessingMethod;

namespace DORMEREX
{
    partial class CoreDA
    {
        /// <summary>
        /// Argument 1 is the window number, rounded to the nearest integer (2.6 becomes 3) and
        /// accepted only from 1 up to VW_NUMWIN - 1; argument 2 is an optional file path and
        /// argument 3 an optional flag, nonzero meaning the old clip format.
        /// </summary>
        public static void da_command_clipturbo(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CoreDA self = cpClient.DORMEREXModule as CoreDA;

            OBJ_BASECLASS param1 = OBJ_BASECLASS.CP_PARAM(args, 1);
            // Checked first so that an absent window number raises ERR_CP_NULL_PARAM naming
            // parameter 1.
            if (null == param1)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 1));
            int windowNum = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));

            if (windowNum < 1 || windowNum >= VW_NUMWIN)
                throw new CommandProcessorException("IDS_WINDOWDOESNOTEXIST", string.Format(global::CoreDA.Properties.Resources.IDS_WINDOWDOESNOTEXIST, windowNum));

            // An absent second argument leaves the path null instead of reading it as a string.
            string metaFileNamePath = null == OBJ_BASECLASS.CP_PARAM(args, 2) ? null : OBJ_STRING.CP_STRINGPARAM(args, 2);
            // Compared exactly against zero with no rounding, so even 0.4 selects the old format;
            // when omitted it defaults to 0.0.
            bool useOldbehavior = 0 != OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 0.0);

            if (string.IsNullOrEmpty(metaFileNamePath))
            {
                // Without a file name, fall back to the old behavior
                useOldbehavior = true;
            }

            self.da_command_clipturbo( windowNum, metaFileNamePath, useOldbehavior);
        }

        /// <summary>
        /// A missing container and a container without formInstrumentDataPlot both count as a
        /// nonexistent window; otherwise the plot's Clip receives the path and format flag
        /// unchanged.
        /// </summary>
        private void da_command_clipturbo(int iWinNumParam, string strMetaFileName, bool bUseOldFormat)
        {
            CONTAINER rtnMetaRec = Ctnr_GetContainerById(iWinNumParam);

            if (null == rtnMetaRec || null == rtnMetaRec.formInstrumentDataPlot)
                throw new CommandProcessorException("IDS_WINDOWDOESNOTEXIST", string.Format(global::CoreDA.Properties.Resources.IDS_WINDOWDOESNOTEXIST, iWinNumParam));

            rtnMetaRec.formInstrumentDataPlot.Clip(strMetaFileName, bUseOldFormat);
        }
        /// <summary>
        /// Static entry point for the clear-events command; it takes no arguments and forwards the
        /// command processor to the instance method.
        /// </summary>
        private static void da_command_clrevents(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA self = cpClient.DORMEREXModule as CoreDA;

            self.da_command_clrevents(cp);
        }
        /// <summary>
        /// Resets the module through SetDefaultParams after confirmation and reports IDS_DACOR_DONE
        /// as a progress message.
        /// </summary>
        private void da_command_clrevents(CommandProcessor cp)
        {
            // Starts as OK so that when no prompt is shown, because a macro is running or there is
            // no client main window, the reset goes ahead without asking.
            System.Windows.Forms.DialogResult dr = System.Windows.Forms.DialogResult.OK;
            if (!cp.IsMacroRunning() && null != cp.ClientMainWindow)
            {
                string messageToUser = global::CoreDA.Properties.Resources.IDS_APLIC_QU_TO_CLEAR_EVENTS;
                string caption = cp.MainWindowText;
                dr = System.Windows.Forms.MessageBox.Show(messageToUser, caption, System.Windows.Forms.MessageBoxButtons.OKCancel,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }

            // Cancel on the prompt leaves everything untouched and sends no message.
            if (System.Windows.Forms.DialogResult.OK == dr)
            {
                this.SetDefaultParams();
                cp.PutMsg(CPMessageType.CPMT_PROGRESS, global::CoreDA.Properties.Resources.IDS_DACOR_DONE);
            }
        }

        #region CMI command
        /// <summary>
        /// Argument 1 must be present and is cast directly to OBJ_CHROMATOGRAM, so an object of
        /// another type makes the cast throw InvalidCastException.
        /// </summary>
        public static void da_command_cmi(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA self = cpClient.DORMEREXModule as CoreDA;

            if (null == OBJ_BASECLASS.CP_PARAM(args, 1))
                throw new CommandProcessorException(
                    "ERR_CP_NULL_PARAM",
                    string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 1));
            OBJ_CHROMATOGRAM Chrom = (OBJ_CHROMATOGRAM)OBJ_BASECLASS.CP_PARAM(args, 1);
	    // Retention-time bounds are divided by 60000, turning milliseconds into minutes, e.g.
	    // 30000 becomes 0.5; the default of 1.0 gives 1/60000 of a minute.
	    double lowRTbound = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, 1.0) / (1000.0*60.0);
	    double highRTbound = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 1.0) / (1000.0*60.0);
	    double lowMZbound = Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 4, 0.0));		//Haven't found any place where this is not rounded
	    double highMZbound = Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 5, 0.0));
	    int silIstd = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 6, 1.0));	// Sil Istd pause chromatograms when integrating
	    // True whenever argument 6 is supplied at all, even if its value equals the default of 1.
	    bool bUserChromPause = null != OBJ_BASECLASS.CP_PARAM(args, 6);	// user maintains own control of chrom pause (doesn't overwrite)
	    int singleCompQual = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 7, 0.0));	// SCQ if silIstd is 0

            self.da_command_cmi(cp, Chrom, lowRTbound, highRTbound, lowMZbound, highMZbound,
                silIstd, bUserChromPause, singleCompQual);
        }
        #endregion

        #region CPDANALYZE command
        /// <summary>
        /// Runs the compound analysis on a spectral data file object
        /// </summary>
        /// <param name="cpClient">The Command Processor Client that contains the DA plug-in</param>
        /// <param name="args">OBJ_BASECLASS array as parameters</param>
        public static void da_command_cpdanalyze(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CoreDA self = cpClient.DORMEREXModule as CoreDA;
            CommandProcessor cp = cpClient.CP;

            // When argument 1 is absent, the object ID "_" is looked up instead.
            string strObjectIDOrNull = "_";
            if (null != OBJ_BASECLASS.CP_PARAM(args, 1))
                strObjectIDOrNull = OBJ_STRING.CP_STRINGPARAM(args, 1);
            OBJ_BASECLASS resultObject;
            if (!cp.GetObject(strObjectIDOrNull, out resultObject))
                throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", string.Format(global::CoreDA.Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, strObjectIDOrNull));
            // An object found under the ID that is not an ISpectralDataFile ends the command
            // silently, with no error and no quantitation.
            if (!(resultObject is ISpectralDataFile))
                return;

            ISpectralDataFile spectralDataFile = resultObject as ISpectralDataFile;
            // Rounded before the zero test, so 0.4 gives false and 0.6 gives true; when omitted it
            // defaults to false.
            bool fSILIstd = 0 != Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, 0.0));	// SIL

            self.CpdAnalyze(cp, spectralDataFile, fSILIstd);
        }
        #endregion

        /// <summary>
        /// The method that does the actual work of getting the CPND analysis for a spectral data file
        /// </summary>
        /// <param name="cp">The Command Processor used for communicating with the client</param>
        /// <param name="spectralDataFile">Get the information from this data file</param>
        /// <param name="fSILIstd">Quantitate with stable isotope internal standard</param>
        private void CpdAnalyze(CommandProcessor cp, ISpectralDataFile spectralDataFile
	    , bool fSILIstd)
        {
            // Steps run in a fixed order: calibration data are set and then read, peaks are
            // identified to build hitList, QuantAndSelect picks the primary hit, then outputs are
            // set and the record is appended before iterationNumber moves on.
            QUANT_QDB_MEMMAP QDBMem = this.m_Qdb.GetQuantDB;

            // Only allowed while a macro runs, and checked before the quant state is touched.
            if (!cp.IsMacroRunning())
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", global::CoreDA.Properties.Resources.ERR_CP_MACRO_ONLY);

            // The file object and SIL flag are stored in the quant state first so the helpers
            // below, such as GetMassSpecResponses and QuantAndSelect, read them from there.
            QUANT_STATE quantState = this.m_QuantState;
            quantState.pFileDescObj = spectralDataFile;
            quantState.fSILIstd = fSILIstd;

            // validCpnd must already be true, otherwise IDS_QUANT_MUST_GETCPND is raised; nothing
            // in this method sets it.
            if (!quantState.validCpnd)
                throw new CommandProcessorException("IDS_QUANT_MUST_GETCPND", global::CoreDA.Properties.Resources.IDS_QUANT_MUST_GETCPND);

            QUANT_RESULTS quantResult = new QUANT_RESULTS();

            // isIstdAnalyte decides whether the analyte is quantitated against an internal
            // standard; it is forced false until the first internal standard has been processed,
            // even if the database relates one.
            bool isIstdAnalyte = QDBMem.IsIstdAnalyte(quantState.hAnalyte);
            if (quantState.noIstdsYet) isIstdAnalyte = false;

            // When the current analyte is itself an internal standard it becomes hIstd for later
            // compounds, and its position is iterationNumber - 1, e.g. iteration 3 gives 2.
            if (quantState.hAnalyte.IsIstd)
            {
                quantState.usIstdLoc0Based = (short)(quantState.iterationNumber - 1);	// 0%-based array
                quantState.hIstd = quantState.hAnalyte;
                quantState.noIstdsYet = false;
                quantResult.primaryHit.response = -2;
            }

            // While no internal standard has been seen, -1 marks both the stored response and the
            // location as absent; after that, ordinary analytes copy the last internal-standard
            // response into their result.
            if (quantState.noIstdsYet)
            {
                quantState.istd_response = -1.0;
                quantState.usIstdLoc0Based = -1;	// 0%-based array
            }
            else if (!quantState.hAnalyte.IsIstd)
            {
                quantResult.istdResponse = quantState.istd_response;
            }

            // analyte (qual ratio values) and istd taken from the quant state

            QUANT_CPNDENTRY quantizationIStd = quantState.hIstd;
            // hIstd is handed to calibration only when the analyte is internal-standard based.
            if (!isIstdAnalyte)
                quantizationIStd = null;			// pass NULL to calib routines
            bool useCalCurve;
            // useCalCurve comes back from calib_SetCalibData and is passed to QuantAndSelect,
            // which hands it on when amounts are determined.
            calib_SetCalibData(cp, quantState, quantState.hAnalyte, quantizationIStd, out useCalCurve, null);

            calib_GetCalibData(QDBMem, quantState, quantResult);

            List<QUANT_SINGLE_HIT> hitList;
            // DoIdent creates hitList and sets nTotalHits; QuantAndSelect then reads only its
            // first nTotalHits entries.
            DoIdent(cp, quantState, quantResult, isIstdAnalyte, out hitList);

            QuantAndSelect(QDBMem, quantState, quantResult, useCalCurve, isIstdAnalyte, hitList);

            quantResult.alternateHitIndex = quantState.alternateHitIndex;
            // With more than one hit the alternate index advances by the hit count, so the next
            // compound's alternates start after these, e.g. 5 plus 3 hits gives 8; a single hit
            // leaves it unchanged.
            if (quantResult.nTotalHits > 1)
            {
                quantState.alternateHitIndex = (ushort)(quantState.alternateHitIndex + quantResult.nTotalHits);	// 0%-based 
            }
            // An internal standard's response and retention-time ratio are kept for later
            // compounds: the ratio is found RT over database target RT, e.g. 612000 / 600000 =
            // 1.02, and falls back to 1.0 when the target is 0, the compound is not a time
            // reference, or the primary hit was not identified.
            if (quantState.hAnalyte.IsIstd)
            {
                quantState.istd_response = quantResult.primaryHit.response;
                uint istdDBTgtTimeMs = quantState.hAnalyte.TargetRTMsec;
                quantState.istd_rt_ratio = (istdDBTgtTimeMs > 0 && quantState.hAnalyte.IsTimeReference &&
                    0 != quantResult.primaryHit.identified) ? ((double)quantResult.primaryHit.tgt_rt / (double)istdDBTgtTimeMs) : 1.0;
            }

            qcomp_SetOutputVars(cp, quantResult);
            AppendQuantResult(quantState, quantResult, hitList);

            // The counter advances only after the result is appended, so the next call sees the
            // following compound position; g_TR_Corr is published on each call, even for ordinary
            // compounds, with the current ratio.
            quantState.iterationNumber++;
            cp.SetScalar(g_TR_Corr, quantState.istd_rt_ratio);

            hitList.Clear();
        }
        /// <summary>
        /// Append the result
        /// </summary>
        /// <param name="quantState">A class holding the state variables for the quantitation state machine</param>
        /// <param name="quantResult">The results of the quantitation</param>
        /// <param name="hitList">A list of all the peak identifications</param>
        private static void AppendQuantResult(QUANT_STATE quantState, QUANT_RESULTS quantResult, List<QUANT_SINGLE_HIT> hitList)
        {
            // Each call loads the results file named in quantState.rsltFileName, adds one main
            // record plus, when there are two or more hits, the first nTotalHits entries of
            // hitList as alternate hits, and saves the file again.
            QUANT_RSLT_FILE_REC rsltRec = new QUANT_RSLT_FILE_REC();
            QUANT_SINGLE_HIT alternateHit;
            string QuantRsltFile = quantState.rsltFileName;
            QUANT_RSLTFILE_MEMMAP QuantRslt = new QUANT_RSLTFILE_MEMMAP(QuantRsltFile);

            QuantRslt.Load();

            rsltRec.dbEntry = quantState.hAnalyte;

            // append data to the two results structs

            rsltRec.rslt = quantResult;
            // The record carries the internal standard's 0-based position, or -1 while none has
            // been seen.
            rsltRec.rslt.IStdCompoundLocation = quantState.usIstdLoc0Based;

            // store the data in memory
            QuantRslt.mainResults.Add(rsltRec);

            if (rsltRec.rslt.nTotalHits >= 2)
            {
                for (ushort i = 0; i < rsltRec.rslt.nTotalHits; i++)
                {
                    alternateHit = hitList[i];
                    QuantRslt.alternateHits.Add(alternateHit);
                }
            }

            // write-out the new results data

            try
            {
                // An IOException while saving becomes SYSERR_OPENFILE_FAILED naming the file;
                // other exceptions, and any thrown by Load, pass through unchanged.
                QuantRslt.Save();
            }
            catch (System.IO.IOException)
            {
                throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", string.Format(global::CoreDA.Properties.Resources.SYSERR_OPENFILE_FAILED, QuantRsltFile));
            }
        }

        /// <summary>
        /// Walks the first nTotalHits hits, computes an amount for each one through
        /// qcomp_DetermineAmount, and makes the best hit by the analyte's PeakSelectCriterion the
        /// primary hit; each hit is written back into hitList after its amount is set.
        /// </summary>
        internal void QuantAndSelect(QUANT_QDB_MEMMAP quantDatabase, QUANT_STATE quantState, QUANT_RESULTS result,
            bool curveOK, bool isIstdAnalyte, List<QUANT_SINGLE_HIT> hitList)
        {
            bool betterHit = false;
            QUANT_SINGLE_HIT currHit;

            QUANT_CPNDENTRY hAnalyte = quantState.hAnalyte;
            // Resetting identified and response gives criteria 1 and 2 a zero baseline, so under
            // criterion 2 a hit needs a response above 0 to become primary.
            result.primaryHit.identified = 0;
            result.primaryHit.response = 0;
            // Starts at the largest uint, so under criterion 0 the first hit with any smaller key
            // wins and later hits replace it only when strictly closer; ties keep the earlier hit.
            uint rtDiffKey = 0xffffffff;

            double sampleIstdConc;
            // Internal-standard based analytes take the sample concentration from the related
            // standard in the database; others pass 0.0.
            if (isIstdAnalyte)
            {
                QUANT_CPNDENTRY hIstd;
                quantDatabase.GetRelatedIstd(hAnalyte, out hIstd);
                sampleIstdConc = hIstd.SampleIstdConc;
            }
            else
                sampleIstdConc = 0.0;

            int primaryPeakIndex = 0;
            for (ushort i = 0; i < result.nTotalHits; i++)
            {
                currHit = hitList[i];

                switch (hAnalyte.PeakSelectCriterion)
                {
                    case 0:	// actual = {1, 3, 4}

                        betterHit = (currHit.rtDiffKey < rtDiffKey);

                        break;

                    case 1:	// actual = {2}

                        // Higher identified (2 when all ratios pass, 1 when one fails) wins; equal
                        // identified falls back to the smaller retention-time difference.
                        betterHit = currHit.identified > result.primaryHit.identified ||
                            (currHit.identified == result.primaryHit.identified && currHit.rtDiffKey < rtDiffKey);

                        break;

                    case 2:	// actual = {3}

                        betterHit = (currHit.response > result.primaryHit.response);

                        break;

                    default:

                        // Unknown criteria make the first hit primary.
                        betterHit = (i == 0);

                        break;
                }

                qcomp_DetermineAmount(result, hAnalyte, curveOK, isIstdAnalyte, sampleIstdConc, currHit, quantState.fSILIstd);

                if (betterHit)
                {
                    result.primaryHit = currHit;
                    // primaryHitNumber counts from 1, e.g. the third hit gives 3.
                    result.primaryHitNumber = (ushort)(i + 1);
                    result.primaryHit.qdel = 0;
                    rtDiffKey = currHit.rtDiffKey;
                    primaryPeakIndex = i;
                }

                hitList[i] = currHit;
            }

            if (result.nTotalHits > 0)
            {
                currHit = hitList[primaryPeakIndex];
                currHit.qdel = 0;	// identified and partialOffScale
            }
        }

        /// <summary>
        /// Fixes the analyte's retention-time window, then scans peak groups from the first at or
        /// after the window's low edge, qualifies each group inside the database bounds, and keeps
        /// identified ones with their sort keys.
        /// </summary>
        private void DoIdent(CommandProcessor cp, QUANT_STATE quantState, QUANT_RESULTS result, bool isIstdAnalyte, out List<QUANT_SINGLE_HIT> hitList)
        {
            hitList = new List<QUANT_SINGLE_HIT>();
            QUANT_SINGLE_HIT singleHit;

            QUANT_CPNDENTRY hAnalyte = quantState.hAnalyte;
            double istd_rt_ratio = quantState.istd_rt_ratio;
            result.nTotalHits = 0;
            result.primaryHit.identified = 0;

            // Pull out the RT information

            uint dbTgtTimeLow, dbTgtTimeHigh;
            hAnalyte.GetRetentionTimeBounds(out dbTgtTimeLow, out dbTgtTimeHigh);
            // Starts from the database target; internal-standard based analytes scale it and both
            // bounds by istd_rt_ratio, e.g. 600000 with ratio 1.02 gives 612000.
            result.AdjustedExpectedRetentionTime = hAnalyte.TargetRTMsec;

            // Adjust all RT values by the tracking ratio and calculate
            // the total upper and lower bounds to QuantIdentify the peaks 

            if (isIstdAnalyte)
            {
                result.AdjustedExpectedRetentionTime = (uint)Math.Round(result.AdjustedExpectedRetentionTime * istd_rt_ratio);
                dbTgtTimeLow = (uint)Math.Round(dbTgtTimeLow * istd_rt_ratio);
                dbTgtTimeHigh = (uint)Math.Round(dbTgtTimeHigh * istd_rt_ratio);
            }

            uint windowSize;
            FindPkTestRange(result.AdjustedExpectedRetentionTime, out windowSize, hAnalyte.IsTimeReference);
            // The search window is the adjusted target plus or minus windowSize from
            // FindPkTestRange, clamped at 0 below and at uint max above: target 600000 with window
            // 30000 gives 570000 to 630000, and target 20000 gives 0 to 50000.
            result.CompoundRetentionTimeLow = (uint)(result.AdjustedExpectedRetentionTime > windowSize ? result.AdjustedExpectedRetentionTime - windowSize : 0);
            result.CompoundRetentionTimeHigh = (uint)(UInt32.MaxValue - windowSize > result.AdjustedExpectedRetentionTime ? result.AdjustedExpectedRetentionTime + windowSize : 0xffffffff);

            // Now adjust the lower and upper bounds of the qual ratios

            ComputeRatioBounds(result.qual_ratio_lo, result.qual_ratio_hi, hAnalyte);

            // Ratio bounds are computed before this early exit, so they are filled even when there
            // are no peak groups; nTotalHits then stays 0.
            if (0 == m_qv_Int.nGroups)
                return;

            ushort currIndex;
            // ushort.MaxValue signals that no group lies at or after the window's low edge.
            FindLowestRTGroup(m_qv_Int, result.CompoundRetentionTimeLow, out currIndex);
            if (ushort.MaxValue == currIndex)
                return;

            for (; currIndex < m_qv_Int.nGroups; currIndex++)
            {
                // Check to see if the peak group meets the upper and lower bounds
                // of the retention time.  If so, score it

                QUANT_GROUPED_PEAK group;
                GetPeakGroup(currIndex, out group);
                // Groups outside the database bounds are skipped; the loop ends at the first
                // in-bounds group later than the window's high edge.
                if (group.UniqueRetentionTime >= dbTgtTimeLow &&
                    group.UniqueRetentionTime <= dbTgtTimeHigh)
                {
                    if (group.UniqueRetentionTime > result.CompoundRetentionTimeHigh)
                        break;

                    singleHit = new QUANT_SINGLE_HIT();
                    QualifyPeakGroup(cp, group, quantState, singleHit, result);

                    // identified is 0 when the target peak is missing from the group, 1 when a
                    // qualifier ratio fails and 2 when all pass; both 1 and 2 are kept as hits.
                    if (singleHit.identified > 0)
                    {
                        // A hit was found - now score it

                        ushort dbPeakSelectCriterion = hAnalyte.PeakSelectCriterion;

                        // rtDiffKey is the absolute distance from the adjusted target, taken by
                        // branch so the unsigned subtraction cannot wrap: a group at 605000
                        // against 600000 gives 5000, as does 595000.
                        if (singleHit.group_rt > result.AdjustedExpectedRetentionTime)
                            singleHit.rtDiffKey = singleHit.group_rt - result.AdjustedExpectedRetentionTime;
                        else
                            singleHit.rtDiffKey = result.AdjustedExpectedRetentionTime - singleHit.group_rt;

                        singleHit.qValueComputed = QValue(singleHit, hAnalyte);

                        switch (dbPeakSelectCriterion)
                        {
                            case 0:	// actual = {1, 3}
                            case 4:	// actual = {}
                                singleHit.qValueKey = 0;
                                break;
                            case 1: // actual = {2}
                                singleHit.qValueKey = singleHit.identified;
                                break;
                            case 2: // actual = {3}
                                singleHit.qValueKey = 0;	// max area hit
                                singleHit.rtDiffKey = 0;
                                break;
                            case 3:
                                singleHit.qValueKey = singleHit.qValueComputed;
                                break;
                        }

                        singleHit.groupIndex = currIndex;
                        // qdel is 1 for every criterion except 4.
                        singleHit.qdel = (ushort)((4 != dbPeakSelectCriterion) ? 1 : 0);

                        hitList.Add(singleHit);
                        // The list is re-sorted after each addition with QUANT_SINGLE_HIT's own
                        // comparison, so the keys set above decide the order in which
                        // QuantAndSelect meets the hits.
                        hitList.Sort();

                        // nTotalHits stops at MaxHitsToReport while hitList keeps growing, so only
                        // the first entries of the sorted list are reported.
                        ushort ndbHits = hAnalyte.MaxHitsToReport;
                        if (result.nTotalHits < ndbHits)
                            result.nTotalHits++;
                    }
                }
            }
        }

        /// <summary>
        /// Try to find a hit within the peak group
        /// </summary>
        /// <param name="cp">Class that communicates with the client application</param>
        /// <param name="group">The group of peaks that lie within a determined retention time window</param>
        /// <param name="quantState">A class holding the state variables for the quantitation state machine</param>
        /// <param name="singleHit">A singular identification record</param>
        /// <param name="mainRsltRec">Table of all the identified hits</param>
        private void QualifyPeakGroup(CommandProcessor cp, QUANT_GROUPED_PEAK group, QUANT_STATE quantState,
            QUANT_SINGLE_HIT singleHit, QUANT_RESULTS mainRsltRec)
        {
            // Finds the group's peak whose signal equals the analyte's target value; without it
            // the hit stays unidentified, otherwise that peak fills the hit's response and times,
            // the qualifier bounds are scaled by the response, and QualifierRatioMethod chooses
            // how qualifiers are tested.
            QUANT_QRATIO_INFO qRatioInfo = new QUANT_QRATIO_INFO();
            QUANT_CPNDENTRY confirmAnalyte = quantState.hAnalyte;
            const int qualRatioArrSize = 3;

            bool foundTarget = false;
            for (ushort j = 0; j < group.NumberOfPeaks; j++)
            {
                short int_mz;
                QUANT_INDIV_PEAK indiv_peak = m_qv_Int.listOfIndividualPeaks[group.ComponentIndex + j];

                // when quantitating with TIC then int_mz = 0 but dptr->target_mz is -1
                // when quantitating with TIC + jAnalyte_sel_mz then int_mz = n but dptr->target_mz is -n  
                int_mz = confirmAnalyte.TargetMz20ths;
                if (0 > int_mz && -1 != int_mz)
                {
                    int_mz = (short)-int_mz;
                }
                else if (-1 == int_mz)
                {
                    int_mz = 0;
                }

                // Only the first matching peak is used; its response is the peak height or the raw
                // area, depending on QuantitatedByHeight.
                if (indiv_peak.signal == int_mz)
                {
                    singleHit.response = confirmAnalyte.QuantitatedByHeight ? indiv_peak.height : indiv_peak.raw_area;
                    singleHit.tgt_rt = indiv_peak.individual_rt;
                    singleHit.group_rt = group.UniqueRetentionTime;
                    singleHit.starting_time = (uint)indiv_peak.starting_time;
                    singleHit.ending_time = (uint)indiv_peak.ending_time;
                    singleHit.starting_baseline = indiv_peak.starting_baseline;
                    singleHit.ending_baseline = indiv_peak.ending_baseline;
                    foundTarget = true;
                    break;
                }
            }

            if (!foundTarget)		// base peak must be found 
            {
                singleHit.identified = 0;
                return;
            }

            // Ratio bounds become absolute responses, e.g. a low ratio 0.4 and a high ratio 0.6
            // with response 10000 give 4000 to 6000.
            for (ushort i = 0; i < qualRatioArrSize; i++)
            {
                qRatioInfo.loResponse[i] = mainRsltRec.qual_ratio_lo[i] * singleHit.response;
                qRatioInfo.hiResponse[i] = mainRsltRec.qual_ratio_hi[i] * singleHit.response;
            }

            // Methods 1 to 3 read responses from the mass spectrum at the peak times; 0 and any
            // other value use the qualifier peaks already in the group.
            switch (confirmAnalyte.QualifierRatioMethod)
            {
                case 1:
                    NoSubtractRatioMethod(cp, quantState, singleHit, qRatioInfo);
                    break;
                case 2:
                    LowFirstLastRatioMethod(cp, quantState, singleHit, qRatioInfo);
                    break;
                case 3:
                    AvgFirstLastRatioMethod(cp, quantState, singleHit, qRatioInfo);
                    break;
                case 0:
                default:
                    ExtendAreaRatioMethod(group, confirmAnalyte, singleHit, qRatioInfo);
                    break;
            }
        }
        private static void AvgFirstLastRatioMethod(CommandProcessor cp, QUANT_STATE quantState, QUANT_SINGLE_HIT singleHit,
                QUANT_QRATIO_INFO qRatioInfo)
        {
            // Reads spectra at the apex, start and end times, subtracts the average of start and
            // end as a baseline from each qualifier and from the target, scales the qualifiers to
            // the integrated response, and tests their ratios.
            double[] targetResponseArr = new double[3], beginResponseArr = new double[3], lastResponseArr = new double[3];
            double targetMassSpecResp, beginMassSpecResp, lastMassSpecResp;
            int targetRetentionTime = (int)singleHit.tgt_rt;
            int startingTime = (int)singleHit.starting_time;                   // start of chrom
            int endingTime = (int)singleHit.ending_time;

            GetMassSpecResponses(cp, ref targetRetentionTime, quantState, targetResponseArr, out targetMassSpecResp);
            GetMassSpecResponses(cp, ref startingTime, quantState, beginResponseArr, out beginMassSpecResp);
            GetMassSpecResponses(cp, ref endingTime, quantState, lastResponseArr, out lastMassSpecResp);
            const int qualRatioArrSize = 3;

            for (int qualIndex = 0; qualIndex < qualRatioArrSize; ++qualIndex)
            {
                // Math.Min keeps the result at 0 or above: apex 500 with ends 100 and 200 gives
                // 500 - 150 = 350, and an average above the apex gives 0.
                singleHit.qualifier_resp[qualIndex] = targetResponseArr[qualIndex] -
                    Math.Min(targetResponseArr[qualIndex], (beginResponseArr[qualIndex] + lastResponseArr[qualIndex]) / 2.0);
            }
            double tgtMassSpecMinusBaseline = targetMassSpecResp - Math.Min(targetMassSpecResp, (beginMassSpecResp + lastMassSpecResp) / 2.0);

            ScaleMassSpecResponses(singleHit.qualifier_resp, tgtMassSpecMinusBaseline, singleHit.response);

            for (int qualIndex = 0; qualIndex < qualRatioArrSize; ++qualIndex)
            {
                // All three qualifier times take targetRetentionTime as rewritten by
                // GetMassSpecResponses, which is 0 when no scan was found.
                singleHit.qualifier_rt[qualIndex] = (uint)targetRetentionTime;
            }

            TestMassSpecRatios(quantState.hAnalyte, singleHit, qRatioInfo);
        }
        private void NoSubtractRatioMethod(CommandProcessor cp,  QUANT_STATE quantState, QUANT_SINGLE_HIT singleHit,
                QUANT_QRATIO_INFO qRatioInfo)
        {
            // Reads one spectrum at the apex straight into qualifier_resp with no baseline
            // subtraction, then scales and tests the same way as the other spectrum-based methods.
            const int qualRatioArrSize = 3;
            int targetRetentionTime = (int)singleHit.tgt_rt;
            double targetMassSpecResp;
            GetMassSpecResponses(cp, ref targetRetentionTime, quantState, singleHit.qualifier_resp, out targetMassSpecResp);

            ScaleMassSpecResponses(singleHit.qualifier_resp, targetMassSpecResp, singleHit.response);

            for (int qualIndex = 0; qualIndex < qualRatioArrSize; ++qualIndex)
            {
                singleHit.qualifier_rt[qualIndex] = (uint)targetRetentionTime;
            }

            TestMassSpecRatios(quantState.hAnalyte, singleHit, qRatioInfo);
        }
        private static void LowFirstLastRatioMethod(CommandProcessor cp, QUANT_STATE quantitationState, QUANT_SINGLE_HIT singleHit,
                QUANT_QRATIO_INFO qRatioInfo)
        {
            // Same flow as the averaging method, except that the baseline is the lower of the
            // start and end responses.
            double[] targetResponseArr = new double[3], beginResponseArr = new double[3], lastResponseArr = new double[3];
            double targetMassSpecResp, beginMassSpecResp, lastMassSpecResp;
            int targetRetentionTime = (int)singleHit.tgt_rt;
            int startingTime = (int)singleHit.starting_time;                   // start of chrom
            int endingTime = (int)singleHit.ending_time;

            GetMassSpecResponses(cp, ref targetRetentionTime, quantitationState, targetResponseArr, out targetMassSpecResp);
            GetMassSpecResponses(cp, ref startingTime, quantitationState, beginResponseArr, out beginMassSpecResp);
            GetMassSpecResponses(cp, ref endingTime, quantitationState, lastResponseArr, out lastMassSpecResp);
            const int qualRatioArrSize = 3;
            for (int qualIndex = 0; qualIndex < qualRatioArrSize; ++qualIndex)
            {
                // With apex 500, start 100 and end 200 the baseline is 100, giving 400.
                singleHit.qualifier_resp[qualIndex] = targetResponseArr[qualIndex] -
                    Math.Min(targetResponseArr[qualIndex], Math.Min(beginResponseArr[qualIndex], lastResponseArr[qualIndex]));
            }
            double tgtMassSpecMinusBaseline = targetMassSpecResp - Math.Min(targetMassSpecResp, Math.Min(beginMassSpecResp, lastMassSpecResp));

            ScaleMassSpecResponses(singleHit.qualifier_resp, tgtMassSpecMinusBaseline, singleHit.response);

            for (int qualIndex = 0; qualIndex < qualRatioArrSize; ++qualIndex)
            {
                singleHit.qualifier_rt[qualIndex] = (uint)targetRetentionTime;
            }

            TestMassSpecRatios(quantitationState.hAnalyte, singleHit, qRatioInfo);
        }
        private static void ScaleMassSpecResponses(double[] qualMassSpecResp, double tgtMassSpecResp, double tgtIntegrationResp)
        {
            // scale the responses so they are on the same level as the original peak area
            // perform only if baseline is not 0...
            double factor = (double)tgtMassSpecResp != 0 ? (double)tgtIntegrationResp / (double)tgtMassSpecResp : 0;
            // factor maps spectrum units onto the integrated peak response: integrated 20000 over
            // spectrum 400 gives 50, so a qualifier of 100 becomes 5000; a zero spectrum response
            // makes all three qualifiers 0.
            for (ushort i = 0; i < 3; i++)
                qualMassSpecResp[i] *= factor;
        }
        private static void TestMassSpecRatios(QUANT_CPNDENTRY hAnalyte, QUANT_SINGLE_HIT singleHit, 
            QUANT_QRATIO_INFO qRatioInfo)
        {
            // Sets identified to 2 when every existing qualifier lies within its bounds, ends
            // included, and to 1 when any fails; qualifiers that do not exist are not checked, so
            // an analyte with none gets 2.
            bool badRatio = false;
            for (ushort i = 0; i < 3; i++)
            {
                if (hAnalyte.QualifierExists(i))
                {
                    bool within_bounds = false;
                    if (singleHit.qualifier_resp[i] >= qRatioInfo.loResponse[i] &&
                            singleHit.qualifier_resp[i] <= qRatioInfo.hiResponse[i])
                    {
                        within_bounds = true;
                    }
                    if (!within_bounds) badRatio = true;
                }
            }
            singleHit.identified = (ushort)(badRatio ? 1 : 2);
        }
        internal static void GetMassSpecResponses(CommandProcessor cp, ref int retention_time,
            QUANT_STATE quantState, double[] qualMassSpecResp, out double tgtMassSpecResp)
        {
            // Sums spectrum intensities over the three qualifier ranges and the target range in
            // the scan found for retention_time, which arrives in milliseconds and is rewritten to
            // the scan's actual time.
            const int qualCount = 3;
            ushort[] qualifierMinMass = new ushort[qualCount], qualifierMaxMass = new ushort[qualCount];
            double resolution = DataFileUtilities.GetMZResolutionInAMU(cp);

            // Milliseconds to minutes, e.g. 90000 becomes 1.5.
            double actualRetentionTimeMin = retention_time / 60000.0;
            uint startScan;
            quantState.pFileDescObj.ScanRetentionTimeToIndex(actualRetentionTimeMin, out startScan);
            OBJ_MS mass = null;

            // A start scan of 0 is handled like a failed scan load: retention_time becomes 0,
            // qualifier 0 is cleared and the target response is set to 1.0 before returning.
            if (startScan != 0)
            {	// scale to point
                try
                {
                    uint actualScanNumber;						// dummies
                    double startingSATS, endingSATS;
                    DataFileUtilities.CreateScanObjectFromDataFile(startScan,
                        quantState.pFileDescObj as IChromatographicDataFile, quantState.pFileDescObj,
                        out mass, out actualRetentionTimeMin, out actualScanNumber, out startingSATS, out endingSATS);
                }
                catch (CommandProcessorException)
                {
                    retention_time = 0;	// caller may use this to distinguish from 0 time detection
                    qualMassSpecResp[0] = 0.0;
                    // With a target of 1.0, the caller's scaling factor equals the integrated
                    // response itself.
                    tgtMassSpecResp = 1.0;
                    return;
                }
            }
            else
            {
                retention_time = 0;	// caller may use this to distinguish from 0 time detection
                qualMassSpecResp[0] = 0.0;
                tgtMassSpecResp = 1.0;
                return;
            }

            // Rounded to whole milliseconds, e.g. 1.50012 minutes gives 90007.
            retention_time = (int)Math.Round(actualRetentionTimeMin * 60000.0);	// results need at least 1 msec precision sometimes

            double targetLowMZ, targetHighMZ;
            GetMZRange(cp, out targetLowMZ, out targetHighMZ);
            // Half-widths of the m/z windows in resolution steps, e.g. a range edge of 0.5 with a
            // resolution of 0.05 gives 10.
            ushort targetLowMzPeakSize = (ushort)Math.Round(Math.Abs(targetLowMZ) / resolution);
            ushort targetHighMzPeakSize = (ushort)Math.Round(Math.Abs(targetHighMZ) / resolution);

            // get the msresponses

            QUANT_CPNDENTRY analyte = quantState.hAnalyte;
            for (ushort j = 0; j < qualCount; j++)
            {
                ushort targetQualMZ = 0;
                bool qualifierExists = analyte.QualifierExists(j);
                if (qualifierExists)
                    targetQualMZ = analyte.GetQualifierMz20ths(j);
                // A qualifier that does not exist gets the range 0 to 0.
                qualifierMinMass[j] = (ushort)(qualifierExists ? targetQualMZ - targetLowMzPeakSize : 0);
                qualifierMaxMass[j] = (ushort)(qualifierExists ? targetQualMZ + targetHighMzPeakSize : 0);
                qualMassSpecResp[j] = 0.0;		// calling function may not access this variable
            }
            // TIC quantitation leaves the target at 0 and widens its range to 0..65535, so every
            // point adds to the target response; otherwise negative targets are made positive and
            // -1 becomes 0, as in QualifyPeakGroup.
            short analyte_target_mz = 0;
            bool doQuantWithTIC = analyte.IsQuantitatedWithTIC;
            if (!doQuantWithTIC)
                analyte_target_mz = analyte.TargetMz20ths;
            if (0 > analyte_target_mz && -1 != analyte_target_mz)
            {
                analyte_target_mz = (short)-analyte_target_mz;
            }
            else if (-1 == analyte_target_mz)
            {
                analyte_target_mz = 0;
            }
            ushort targetMZMin = (ushort)(doQuantWithTIC ? 0 : analyte_target_mz - targetLowMzPeakSize);
            ushort targetMZMax = (ushort)(doQuantWithTIC ? 65535 : analyte_target_mz + targetHighMzPeakSize);

            tgtMassSpecResp = 0.0;

            // go through the entire scan and get the responses
            MassSpectrum ms = mass.pMassSpectra[0];
            for (ushort j = 0; j < ms.GetSize(); j++)
            {
                double yd;
                ms.GetXData(j, out yd);
                // Each x value is rounded to an integer and tested against every qualifier range
                // and the target range, so one point can count toward several of them.
                ushort i = (ushort)Math.Round(yd);

                for (uint l = 0; l < qualCount; l++)
                {
                    if (i >= qualifierMinMass[l] && i <= qualifierMaxMass[l])
                    {
                        ms.GetYData(j, out yd);
                        qualMassSpecResp[l] += yd;
                    }
                }
                if (i >= targetMZMin && i <= targetMZMax)
                {	// we are now in the same area as RawData.integration
                    ms.GetYData(j, out yd);
                    tgtMassSpecResp += yd;
                }
            }

            mass = null;
        }
        /// <summary>
        /// Extended area hit
        /// </summary>
        /// <param name="group">A class containing the masspec information</param>
        /// <param name="analyte">A class containing the database entry for the analyte of interest</param>
        /// <param name="singleHit">The resulting peak identification</param>
        /// <param name="qualifierRatioInfo">Contains the upper and lower bounds of the qualifier area</param>
        private void ExtendAreaRatioMethod(QUANT_GROUPED_PEAK group, QUANT_CPNDENTRY analyte,
                QUANT_SINGLE_HIT singleHit, QUANT_QRATIO_INFO qualifierRatioInfo)
        {
            // Works only from peaks already in the group: optional area correction runs first,
            // then for each existing qualifier the first peak with its signal supplies response
            // and times and is checked against bounds that were computed from the response before
            // correction.
            bool badRatio = false;
            if (analyte.UsesAreaCorrection) FindAreaCorrectResp(group, analyte, singleHit);

            const int qualifierCount = 3;
            for (ushort i = 0; i < qualifierCount; i++)
            {
                double resp;
                bool withinBounds;
                if (analyte.QualifierExists(i))
                {
                    ushort qualifierTargetMz20ths = analyte.GetQualifierMz20ths(i);
                    withinBounds = false;
                    for (ushort j = 0; j < group.NumberOfPeaks; j++)
                    {
                        QUANT_INDIV_PEAK indivPeak = m_qv_Int.listOfIndividualPeaks[group.ComponentIndex + j];
                        if (indivPeak.signal == qualifierTargetMz20ths)
                        {
                            resp = (analyte.QuantitatedByHeight ? indivPeak.height : (double)indivPeak.raw_area);
                            singleHit.qualifier_resp[i] = resp;
                            singleHit.qualifier_rt[i] = indivPeak.individual_rt;
                            singleHit.qualifier_st_time[i] = (uint)indivPeak.starting_time;
                            singleHit.qualifier_end_time[i] = (uint)indivPeak.ending_time;
                            singleHit.qualifier_st_bl[i] = indivPeak.starting_baseline;
                            singleHit.qualifier_end_bl[i] = indivPeak.ending_baseline;

                            if (resp >= qualifierRatioInfo.loResponse[i] &&
                                resp <= qualifierRatioInfo.hiResponse[i])
                            {
                                withinBounds = true;
                            }
                            // For a summed qualifier, its response is added to the hit response
                            // after its own check; either way the first match ends the search, and
                            // a qualifier with no matching peak counts as out of bounds.
                            if (!analyte.GetQualifierAreaSummed(i))
                            {
                                break;
                            }
                            else
                            {
                                singleHit.response += resp;
                                break;
                            }
                        }
                    }
                    if (!withinBounds)
                        badRatio = true;
                }
            }
            singleHit.identified = (ushort)(badRatio ? 1 : 2);
        }
        private void FindAreaCorrectResp(QUANT_GROUPED_PEAK group, QUANT_CPNDENTRY analyte, QUANT_SINGLE_HIT singleHit)
        {
            // areaCorrResp is reset to 0 so that height-quantitated analytes and groups without
            // the correction peak report none.
            singleHit.areaCorrResp = 0.0;
            // if quatitated by height skip processing
            if (analyte.QuantitatedByHeight )
                return;

            for (ushort i = 0; i < group.NumberOfPeaks; i++)
            {
                QUANT_INDIV_PEAK indivPeak = m_qv_Int.listOfIndividualPeaks[group.ComponentIndex + i];
                ushort correctMz20ths = analyte.AreaCorrectionMz20ths;
                if (indivPeak.signal == correctMz20ths)
                {
                    double factor = analyte.AreaCorrectionFactor;
                    singleHit.areaCorrResp = indivPeak.raw_area;
                    // Subtracts raw area times factor but never goes below 0: response 10000, area
                    // 3000 and factor 0.5 give 8500, while a product above 10000 gives 0.
                    singleHit.response -= Math.Min(singleHit.response, indivPeak.raw_area * factor); // prevent negative area
                    return;
                }
            }
        }
        /// <summary>
        /// An out-of-range index raises IDS_APLIC_INDEX_ERR; for an index in range, the caller gets
        /// the object returned by Clone instead of the list element itself.
        /// </summary>
        private void GetPeakGroup(ushort index, out QUANT_GROUPED_PEAK group)
        {
            if (index >= m_qv_Int.nGroups)
                throw new CommandProcessorException("IDS_APLIC_INDEX_ERR", global::CoreDA.Properties.Resources.IDS_APLIC_INDEX_ERR);

            group = (QUANT_GROUPED_PEAK)m_qv_Int.listOfGroupedPeaks[index].Clone();
        }
    }
}
