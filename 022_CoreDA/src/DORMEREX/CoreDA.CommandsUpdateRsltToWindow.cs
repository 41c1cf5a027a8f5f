/*
 * Implements several command-processor commands against quantitation result files, the quant
 * database, calibration data and library search results. The update-rslt command writes
 * reintegrated peak values into one result record and recomputes its amount. For an internal
 * standard it also pushes the new response into each following result, and each of that result's
 * hits, until the next internal standard or a second-signal or second-column marker. The
 * view-calcurve command either runs an interactive calibration-curve dialog loop or writes the
 * curve's coefficients and rho into CP scalars. The view-pbmtext command turns one library search
 * hit into a tabulated text record for a scrolling display. The remaining code unpacks window
 * arguments and applies recalibration settings. Results are passed between steps through the
 * module's shared fields m_QuantState, m_Qdb, m_qv_EditCpndInfo, m_sTabOpCode and m_oTabParam.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.MSDChem.QDB.Calibration;
using Agilent.MassSpectrometry.MSDChem.QDB.Compound;
using Agilent.MassSpectrometry.MSDChem.QDB.Read;
using Agilent.MassSpectrometry.MSDChem.QDB.Results;
using Agilent.MassSpectrometry.MSDChem.QDB.SampleList;
using Agilent.MassSpectrometry.PBMSearch;
using CommandProcessorEx;

namespace DORMEREX {
    public partial class CoreDA {
        #region Data Analysis Command
        #region update-rslt
        /// <summary>
        /// Command entry point. Parameters 1 to 9 must be present, and any missing one raises
        /// ERR_CP_NULL_PARAM carrying its index. Parameter 10 is optional. The values are then
        /// handed to the instance overload on the client's DORMEREX module.
        /// </summary>
        public static void da_command_updaterslt(CCpClient cpClient, OBJ_BASECLASS[] args) {
            CommandProcessor cp = cpClient.CP;
            CoreDA DormerexModule = cpClient.DORMEREXModule as CoreDA;
            double p1, p2, p3, p4, p5, p6, p7, p9;
            string CallingFuncName;
            double p10;
            // The check covers only indices 1 to 9, so parameter 10 may be absent and is read
            // below with a default.
            for (ushort i = 1; i <= 9; ++i)
            {
                if (OBJ_BASECLASS.CP_PARAM(args, i) == null)
                {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(CultureInfo.CurrentCulture, global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, i));
                }
            }
            p1 = OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            p2 = OBJ_SCALAR.CP_SCALARPARAM(args, 2);
            p3 = OBJ_SCALAR.CP_SCALARPARAM(args, 3);
            p4 = OBJ_SCALAR.CP_SCALARPARAM(args, 4);
            p5 = OBJ_SCALAR.CP_SCALARPARAM(args, 5);
            p6 = OBJ_SCALAR.CP_SCALARPARAM(args, 6);
            p7 = OBJ_SCALAR.CP_SCALARPARAM(args, 7);
            // Parameter 8 is the only string argument, and the instance method uses it as the
            // result file name.
            CallingFuncName = OBJ_STRING.CP_STRINGPARAM(args, 8);
            p9 = OBJ_SCALAR.CP_SCALARPARAM(args, 9);
            // An absent parameter 10 defaults to 0, which turns off the SIL-ISTD flag in the
            // instance method.
            p10 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 10, 0);

            DormerexModule.da_command_updaterslt(cp, p1, p2, p3 ,p4, p5 ,p6 ,p7 ,CallingFuncName ,p9 ,p10);
        }

        /// <summary>
        /// Builds the reintegrated primary hit from the scalars and CP variables, loads the stored
        /// result record, and overwrites its primary-hit fields. It then sends the record to the
        /// ISTD or the simple update path, chosen by the compound's IsIstd flag.
        /// </summary>
        private void da_command_updaterslt(CommandProcessor cp,
                                       double p1,
                                       double p2,
                                       double p3,
                                       double p4,
                                       double p5,
                                       double p6,
                                       double p7,
                                       string CallingFuncName ,
                                       double p9 ,
                                       double p10)
	    {
			QUANT_RSLTFILE_HDR environment = new QUANT_RSLTFILE_HDR();
            // p10 is rounded before the test, so 0.4 gives false and 0.6 gives true. Math.Round
            // rounds halves to even, so 0.5 also gives false.
            bool fSILIstd = (0.0 == Math.Round(p10)) ? false : true;
  
            QUANT_REINT_DATA reIntegratedData = new QUANT_REINT_DATA();

			reIntegratedData.area = p1;
	        double xtraRespCounts = 0.0;

	        // The value is subtracted only when the area is strictly larger, so it can never make
	        // the area zero or negative. For example, area 1000 with 150 gives 850, while area 100
	        // with 150 stays 100.
	        cp.GetScalar(DORMEREX.CoreDA.g_Q_XCResp, out xtraRespCounts);
	        if (reIntegratedData.area > xtraRespCounts)
	        {
                reIntegratedData.area -= xtraRespCounts;
            }
            // The times are rounded to int here and later cast to uint when stored in the hit.
            reIntegratedData.rt = (int)System.Math.Round(p2);
            reIntegratedData.t0 = (int)System.Math.Round(p3);
            reIntegratedData.t1 = (int)System.Math.Round(p4);
            reIntegratedData.b0 = p5;
            reIntegratedData.b1 = p6;
            short rsltNum = (short)System.Math.Round(p7);
	        string rsltFileName = CallingFuncName;
	        // Unlike the other numeric parameters, the hit number is truncated rather than
	        // rounded, so 2.7 selects hit 2.
	        ushort hitNum = (ushort)p9;

	        QUANT_RSLT_FILE_REC resultFileRecord;

	        // Loads the stored record for this result number and hit, which the following steps
	        // then modify field by field.
	        GetQuantResult(cp, out resultFileRecord, rsltNum, rsltFileName, out environment.env, hitNum);

	        QUANT_CPNDENTRY analyte;
	        qrslt_GetCompound(resultFileRecord, out analyte);

	        // When the qualifier ratio method is zero, each qualifier flagged IsSummed adds its
	        // area to the quant response in the loop below.
	        ushort numRatios = analyte.QualifierRatioMethod;
	        double Temp;

	        /* Update result structure with reIntegrated data */
            resultFileRecord.rslt.primaryHit.response = reIntegratedData.area;
	        resultFileRecord.rslt.primaryHit.starting_time = (uint)reIntegratedData.t0;
	        resultFileRecord.rslt.primaryHit.ending_time = (uint)reIntegratedData.t1;
	        resultFileRecord.rslt.primaryHit.starting_baseline = reIntegratedData.b0;
	        resultFileRecord.rslt.primaryHit.ending_baseline = reIntegratedData.b1;
	        resultFileRecord.rslt.primaryHit.tgt_rt = (uint)reIntegratedData.rt;
	        // This identification value is overwritten later from the CAL_PK_FOUND scalar.
	        resultFileRecord.rslt.primaryHit.identified = (ushort)QUANT_PEAK_IDENTIFY.US_PEAK_RETENTION;
	        // Reads the three qualifier ions from CP scalars named Q1_ to Q3_. For example, I = 0
	        // reads Q1_PK_AREA, Q1_PK_RET, Q1_INT0, Q1_INT1, Q1_BL0 and Q1_BL1. With ratio method
	        // 0, a response of 850 and summed qualifiers 1 and 3 of areas 200 and 50, the response
	        // becomes 1100.
	        for (int I = 0; I < 3; ++I)
	        {
                cp.GetScalar(String.Format(CultureInfo.CurrentCulture, "Q{0}_PK_AREA", I + 1), out resultFileRecord.rslt.primaryHit.qualifier_resp[I]);
                cp.GetScalar(String.Format(CultureInfo.CurrentCulture, "Q{0}_PK_RET", I + 1), out Temp);
                resultFileRecord.rslt.primaryHit.qualifier_rt[I] = (uint)System.Math.Round(Temp);
                // The area added here is the value just read for this index, not the one stored in
                // the file.
                if ((numRatios == 0) && analyte.qual_addl_info[I].IsSummed)
                {
                    resultFileRecord.rslt.primaryHit.response += resultFileRecord.rslt.primaryHit.qualifier_resp[I];
                }
                cp.GetScalar(String.Format(CultureInfo.CurrentCulture, "Q{0}_INT0", I + 1), out Temp);
                resultFileRecord.rslt.primaryHit.qualifier_st_time[I] = (uint)System.Math.Round(Temp);
                cp.GetScalar(String.Format(CultureInfo.CurrentCulture, "Q{0}_INT1", I + 1), out Temp);
                resultFileRecord.rslt.primaryHit.qualifier_end_time[I] = (uint)System.Math.Round(Temp);
                cp.GetScalar(String.Format(CultureInfo.CurrentCulture, "Q{0}_BL0", I + 1), out resultFileRecord.rslt.primaryHit.qualifier_st_bl[I]);
                cp.GetScalar(String.Format(CultureInfo.CurrentCulture, "Q{0}_BL1", I + 1), out resultFileRecord.rslt.primaryHit.qualifier_end_bl[I]);
            }
            // QDEL and CAL_PK_FOUND are rounded to whole numbers before being stored as ushort
            // fields.
            cp.GetScalar("QDEL", out Temp);
            resultFileRecord.rslt.primaryHit.qdel = (ushort)System.Math.Round(Temp);
            cp.GetScalar("CAL_PK_FOUND", out Temp);
            resultFileRecord.rslt.primaryHit.identified = (ushort)System.Math.Round(Temp);

            // Only the ISTD path updates dependent results. The simple path rewrites just this one
            // result.
            if (System.Convert.ToBoolean(analyte.IsIstd))
            {
                UpdateISTDResult(cp, m_QuantState, resultFileRecord, rsltFileName, rsltNum, hitNum, fSILIstd);
            }
            else
            {
                UpdateSimpleResult(cp, m_QuantState, resultFileRecord, rsltFileName, rsltNum, hitNum, fSILIstd);
            }
        }
        /// <summary>
        /// Gives the internal standard its sample ISTD concentration as its amount, marks it as
        /// primary-modified and writes it. It then walks the following result numbers, up to the
        /// FirstResult value from the header, until it meets another ISTD or a compound named
        /// SIGNAL #2 or COLUMN #2. For each result it stores the ISTD's response, advances the
        /// modified flag, recalibrates, recomputes the amount and writes the record, then repeats
        /// this for each alternate hit.
        /// </summary>
        private static void UpdateISTDResult(CommandProcessor cp, QUANT_STATE quantState, QUANT_RSLT_FILE_REC quantitativeResultFileRecordForIStd, string rsltFileName, short rsltNum, ushort hitNum, bool fSILIstd)
        {
            QUANT_RSLT_FILE_REC r = quantitativeResultFileRecordForIStd;
            QUANT_CPNDENTRY ISTDCompound;

            qrslt_GetCompound(quantitativeResultFileRecordForIStd, out ISTDCompound);

            QUANT_CPNDENTRY iStdCompoundForThisResult;

            qrslt_GetCompound(r, out iStdCompoundForThisResult);

            // The internal standard's own amount is not calculated. It is set to its configured
            // sample concentration.
            quantitativeResultFileRecordForIStd.rslt.primaryHit.determined_amt = ISTDCompound.SampleIstdConc;
            quantitativeResultFileRecordForIStd.rslt.modified = (ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.PRIMARY_MODIFIED;

            PutQuantResult(cp, quantitativeResultFileRecordForIStd, rsltNum, rsltFileName, hitNum);

            // Both values are captured once and reused for every dependent result in the loop.
            double dSampIstdConc = iStdCompoundForThisResult.SampleIstdConc;
            double calibratedIstdResponse = r.rslt.primaryHit.response;

            short FirstResult;
            short LastResult;
            QUANT_ENVIRONMENT environment;
            GetQuantHdrInfo(cp, out FirstResult, out LastResult, rsltFileName, out environment);

            // Each record is read as hit 0, which is the main result, before its alternate hits
            // are handled.
            for (short i = (short)(rsltNum + 1); i <= FirstResult; i++)
            {
                QUANT_RSLT_FILE_REC tempResultRecord;
                QUANT_ENVIRONMENT tempEnvironment;

                GetQuantResult(cp, out tempResultRecord, i, rsltFileName, out tempEnvironment, 0);

                qrslt_GetCompound(tempResultRecord, out ISTDCompound);
                if (System.Convert.ToBoolean(ISTDCompound.IsIstd))   /* Found next Istd */
                {
                    break;
                }

                string name = ISTDCompound.CompoundName;
                // The comparison ignores case, so "signal #2" also ends the walk.
                if (string.Compare(name, "SIGNAL #2", true) == 0)
                {
                    break;
                }
                else if (string.Compare(name, "COLUMN #2", true) == 0)
                {
                    break;
                }

                /* update result */
                tempResultRecord.rslt.istdResponse = calibratedIstdResponse;
                // The flag moves from unmodified to ISTD-response-modified, and from
                // primary-modified to secondary-modified. Any other value is left as it is.
                if (tempResultRecord.rslt.modified == (ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.QRMOD_UNMODIFIED)
                {
                    tempResultRecord.rslt.modified = (ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.QRMOD_ISTD_RESP_MODIFIED;
                }
                else if ((ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.PRIMARY_MODIFIED == tempResultRecord.rslt.modified)
                {
                    tempResultRecord.rslt.modified = (ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.QRMOD_SECONDARY_MODIFIED;
                }

                QUANT_CPNDENTRY cpnd;
                qrslt_GetCompound(tempResultRecord, out cpnd);

                QUANT_CPNDENTRY iStdCpnd;
                qrslt_GetCompound(r, out iStdCpnd);
                bool bCalExists;

                // bCalExists is computed once per result and reused for all of that result's
                // alternate hits below.
                calib_SetCalibData(cp, quantState, cpnd, iStdCpnd, out bCalExists, null);
                UpdateISTDAnalyteConcentration(tempResultRecord.rslt, cpnd, bCalExists, true, dSampIstdConc, tempResultRecord.rslt.primaryHit, fSILIstd);
                PutQuantResult(cp, tempResultRecord, i, rsltFileName, 0);

                // The hit count is taken from the main record before tempResultRecord is
                // reassigned. With nTotalHits of 0, the inner loop does not run.
                int numberOfHits = tempResultRecord.rslt.nTotalHits;
                for (ushort j = 1; j <= numberOfHits; j++)
                {
                    GetQuantResult(cp, out tempResultRecord, i, rsltFileName, out tempEnvironment, j);

                    tempResultRecord.rslt.istdResponse = calibratedIstdResponse;
                    if (tempResultRecord.rslt.modified == (ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.QRMOD_UNMODIFIED)
                    {
                        tempResultRecord.rslt.modified = (ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.QRMOD_ISTD_RESP_MODIFIED;
                    }
                    else if ((ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.PRIMARY_MODIFIED == tempResultRecord.rslt.modified)
                    {
                        tempResultRecord.rslt.modified = (ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.QRMOD_SECONDARY_MODIFIED;
                    }

                    QUANT_CPNDENTRY tempCpnd;
                    qrslt_GetCompound(tempResultRecord, out tempCpnd);

                    // Alternate hits always pass false for the SIL-ISTD flag, while the main hit
                    // above passes fSILIstd.
                    UpdateISTDAnalyteConcentration(tempResultRecord.rslt, tempCpnd, bCalExists, true, dSampIstdConc, tempResultRecord.rslt.primaryHit, false);
                    PutQuantResult(cp, tempResultRecord, i, rsltFileName, j);
                }
            }
        }

        /// <summary>
        /// Recomputes the amount for one hit, then applies two overrides in order. A zero response
        /// forces the amount to 0. After that, an entry that was unmatched before the call
        /// (identified 0) gets its previous amount back. Because the restore runs second, it wins:
        /// an unmatched hit with zero response and old amount 3.2 ends at 3.2.
        /// </summary>
        static void UpdateISTDAnalyteConcentration(QUANT_RESULTS result, QUANT_CPNDENTRY analyte, bool iCurveOK, bool bIsIStdAnalyte, double dSampIstdConc, QUANT_SINGLE_HIT matchedPeak, bool bSILIstd)
        {
            double tempDeterminedAmount = matchedPeak.determined_amt;
            int iOldMatchIndex = matchedPeak.identified;
            qcomp_DetermineAmount(result, analyte, iCurveOK, bIsIStdAnalyte, dSampIstdConc, matchedPeak, bSILIstd);
            if (0.0 == matchedPeak.response)
            {
                matchedPeak.determined_amt = 0.0;
            }
            if (iOldMatchIndex == 0) /* Entry unmatched, but new possible amount has been determined */
            {
                matchedPeak.determined_amt = tempDeterminedAmount;
            }
        }

        /// <summary>
        /// Updates one non-ISTD result. An IStdCompoundLocation of -1 means the result has no
        /// internal standard. In that case calibration is set with a null ISTD compound and the
        /// ISTD concentration is 0. The amount is recomputed, forced to 0 on zero response, the
        /// modified flag is advanced, and the record is written back.
        /// </summary>
        private void UpdateSimpleResult(CommandProcessor cp, QUANT_STATE quantState, QUANT_RSLT_FILE_REC resultFileRecord, string rsltFileName, short rsltNum, ushort hitNum, bool fSILIstd)
        {
            QUANT_QDB_MEMMAP quantDatabase = m_Qdb.GetQuantDB;
            QUANT_RSLT_FILE_REC quantitativeResultFileRecordForIStd = new QUANT_RSLT_FILE_REC();

            bool bHasIStd = !(resultFileRecord.rslt.IStdCompoundLocation == -1);
            if (bHasIStd)
            {
                // This checks that the location points to an internal-standard entry in the
                // file and loads that record. An exception is thrown when it does not.
                GetIstdResult(quantitativeResultFileRecordForIStd, rsltFileName, resultFileRecord.rslt.IStdCompoundLocation);
            }

            QUANT_CPNDENTRY analyte;
            qrslt_GetCompound(resultFileRecord, out analyte);

            QUANT_CPNDENTRY internalStandardAnalyte = null;
            if (bHasIStd)
            {
                qrslt_GetCompound(quantitativeResultFileRecordForIStd, out internalStandardAnalyte);
            }

            bool bCalExists;
            calib_SetCalibData(cp, quantState, analyte, internalStandardAnalyte, out bCalExists, null);

            // This runs after calib_SetCalibData has been given this analyte and its ISTD
            // compound.
            calib_GetCalibData(quantDatabase, quantState, resultFileRecord.rslt);

            double dSampleIstdConc;

            if (bHasIStd)
            {
                dSampleIstdConc = internalStandardAnalyte.SampleIstdConc;
            }
            else
            {
                dSampleIstdConc = 0.0;
            }

            QUANT_CPNDENTRY analyte2;
            qrslt_GetCompound(resultFileRecord, out analyte2);

            qcomp_DetermineAmount(
                resultFileRecord.rslt,
                analyte2,
                bCalExists,
                bHasIStd,
                dSampleIstdConc,
                resultFileRecord.rslt.primaryHit, fSILIstd);

            // A zero response always yields a zero amount, whatever qcomp_DetermineAmount
            // produced.
            if (0.0 == resultFileRecord.rslt.primaryHit.response)
            {
                resultFileRecord.rslt.primaryHit.determined_amt = 0.0;
            }

            // The flag moves from unmodified to primary-modified, and from ISTD-response-modified
            // to secondary-modified. This mirrors the transitions in UpdateISTDResult, with the
            // roles reversed.
            if (resultFileRecord.rslt.modified == (ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.QRMOD_UNMODIFIED)
            {
                resultFileRecord.rslt.modified = (ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.PRIMARY_MODIFIED;
            }
            else if ((ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.QRMOD_ISTD_RESP_MODIFIED == resultFileRecord.rslt.modified)
            {
                resultFileRecord.rslt.modified = (ushort)QUANT_PRIMARY_RESULT_MODIFIED_FLAG.QRMOD_SECONDARY_MODIFIED;
            }

            PutQuantResult(cp, resultFileRecord, rsltNum, rsltFileName, hitNum);
        }
        /// <summary>
        /// Loads the result file and copies the main result at the given zero-based position into
        /// r, but only when that entry exists and is an ISTD. Otherwise it throws
        /// IDS_QUANT_NONEXISTENT_ISTD. Any failure while loading is reported as
        /// SYSERR_OPENFILE_FAILED for the file name.
        /// </summary>
        private static void GetIstdResult(QUANT_RSLT_FILE_REC r, string rsltFileName, short istdCpndLocation)
        {
            QUANT_RSLTFILE_MEMMAP resultFileMemoryMapped = new QUANT_RSLTFILE_MEMMAP(rsltFileName);

            try {
                resultFileMemoryMapped.Load();
            }
            catch
            {
                throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", String.Format(CultureInfo.CurrentCulture, global::CoreDA.Properties.Resources.SYSERR_OPENFILE_FAILED, rsltFileName));
            }

            // The && short-circuits, so the entry is read only when the location is below the
            // result count.
            bool bIsInternalStandard = false;

            /* Check database entry to guard against running on an old file. Database entries must be synced! */
            if (istdCpndLocation < resultFileMemoryMapped.mainResults.Count && Convert.ToBoolean(resultFileMemoryMapped.mainResults[(int)istdCpndLocation].dbEntry.IsIstd))    /* Is this an Istd compound result? */

            {
                bIsInternalStandard = true;
            }

            if (!bIsInternalStandard)
            {
                throw new CommandProcessorException("IDS_QUANT_NONEXISTENT_ISTD", global::CoreDA.Properties.Resources.IDS_QUANT_NONEXISTENT_ISTD);
            }

            r.dbEntry = resultFileMemoryMapped.mainResults[(int)istdCpndLocation].dbEntry;
            r.rslt = resultFileMemoryMapped.mainResults[(int)istdCpndLocation].rslt;
        }

        /// <summary>
        /// Reopens and loads the result file, replaces one record or hit, and saves the whole file.
        /// Hit 0 replaces the main record at rsltNum. A nonzero hit must not exceed nTotalHits. It
        /// is written into the shared alternate-hit list only when the result has more than one
        /// hit. With exactly one hit nothing is replaced, but the file is still saved.
        /// </summary>
        private static void PutQuantResult(CommandProcessor cp, QUANT_RSLT_FILE_REC resultFileRecord, short rsltNum, string rsltFileName, ushort quantHitNum)
		{
            QUANT_RSLTFILE_MEMMAP resultFileMemoryMapped = new QUANT_RSLTFILE_MEMMAP(rsltFileName);

            try {
                resultFileMemoryMapped.Load();
            }
            catch
            {
                throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", String.Format(CultureInfo.CurrentCulture, global::CoreDA.Properties.Resources.SYSERR_OPENFILE_FAILED, rsltFileName));
            }

            QUANT_RSLTFILE_HDR rsltFileHeader = resultFileMemoryMapped.header;
            // Valid result numbers run from 1 to the header's NumberOfResults inclusive, and 0 is
            // rejected.
            if (rsltNum < 1 || rsltNum > rsltFileHeader.NumberOfResults)
            {
                throw new CommandProcessorException("IDS_QUANT_RSLTFILE_RANGE_ERR", String.Format(CultureInfo.CurrentCulture, global::CoreDA.Properties.Resources.IDS_QUANT_RSLTFILE_RANGE_ERR, rsltNum, rsltFileName));
            }

            if (quantHitNum == 0)
            {
                resultFileMemoryMapped.mainResults[(int)rsltNum] = resultFileRecord;
            }

            else
            {
                if (quantHitNum > resultFileRecord.rslt.nTotalHits)
                {
                    throw new CommandProcessorException("IDS_QUANT_HIT_RANGE", global::CoreDA.Properties.Resources.IDS_QUANT_HIT_RANGE);
                }

                if (resultFileRecord.rslt.nTotalHits > 1)
                {
                    // Hits are 1-based and offset from the result's first alternate slot, so
                    // alternateHitIndex 10 with hit 3 gives slot 12.
                    int totalHitNum = resultFileRecord.rslt.alternateHitIndex + quantHitNum - 1;
                    if (totalHitNum >= resultFileMemoryMapped.alternateHits.Count)
                    {
                        throw new CommandProcessorException("IDS_QUANT_RSLTFILE_RANGE_ERR", string.Format(CultureInfo.CurrentCulture, global::CoreDA.Properties.Resources.IDS_QUANT_RSLTFILE_RANGE_ERR, totalHitNum, rsltFileName));
                    }

                    resultFileMemoryMapped.alternateHits[totalHitNum] = resultFileRecord.rslt.primaryHit;
                    resultFileRecord.rslt.primaryHitNumber = quantHitNum;
                }
            }
            resultFileMemoryMapped.Save();
        }
        #endregion update-rslt
        #region view-calcurve

        /// <summary>
        /// Command entry point with one optional parameter. When it is absent, the interactive
        /// curve viewer runs. When it is present, it is a 1-based compound number whose curve
        /// values are returned as scalars.
        /// </summary>
        public static void da_command_viewcalcurve(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA DormerexModule = cpClient.DORMEREXModule as CoreDA;
            bool p1Null;
            double p1;
            p1Null = OBJ_BASECLASS.CP_PARAM(args, 1) == null;
            p1 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 0);

            DormerexModule.da_command_viewcalcurve( cp, p1Null , p1 );
        }

        private void da_command_viewcalcurve(CommandProcessor cp,
                                           bool p1Null,
                                           double p1 )
		{
			if(p1Null)
			{
				DoViewCalCurve( cp, out m_qv_EditCpndInfo, cp.ClientMainWindow);
			}
			else
			{
				double[] coefficients = new double[3];
				double rho;
				// The number is rounded to a short and made zero-based in SetCalCurveValues, so p1
				// = 3 reads entry index 2. The results land in COEF0, COEF1, COEF2 and the scalar
				// named by g_Rho.
				SetCalCurveValues(cp, (short)System.Math.Round(p1), coefficients, out rho);
				cp.SetScalar("COEF0", coefficients[0]);
				cp.SetScalar("COEF1", coefficients[1]);
				cp.SetScalar("COEF2", coefficients[2]);
				cp.SetScalar(g_Rho, rho);
			}
		}

        /// <summary>
        /// When called with m_qv_EditCpndInfo as the out argument, as da_command_viewcalcurve does,
        /// quantEditCpndInfo is an alias of that field. The new object assigned here is therefore
        /// the one initialised on the next lines and read by ShowCalibCurve. The closing null
        /// assignment clears the field.
        /// </summary>
        private void DoViewCalCurve(CommandProcessor cp, out QUANT_EDITCPND_INFO quantEditCpndInfo, System.Windows.Forms.Form formParent)
		{
            QUANT_QDB_MEMMAP quantDatabase = m_Qdb.GetQuantDB;
			quantEditCpndInfo = new QUANT_EDITCPND_INFO();

			m_qv_EditCpndInfo.InitEditCpndInfo(cp, false, 0, quantDatabase, m_QuantState, m_dwColor, m_hPen);
            quantEditCpndInfo.viewCalibCurve = true;
            quantEditCpndInfo.entryNo = 0;
            Boolean done;
            // Alternates between the compound selection panel and the curve dialog until the panel
            // reports done.
            do
            {
                DisplaySelectCpndPanel( cp, out done);
                if (done)
                    break;

                ShowCalibCurve(cp);
            } 
            while (!done);
            // Releases the edit info before the field is cleared, so no selection state survives
            // to the next command.
            quantEditCpndInfo.DeleteEditInfo();
            quantEditCpndInfo = null;
		}
		/// <summary>
		/// Loads calibration data for the currently selected entry into the edit info's quant
		/// state. It then passes that state, the database, colours and pens to a modal plot form,
		/// which the using block disposes after it closes.
		/// </summary>
		private void ShowCalibCurve(CommandProcessor cp)
		{
			QUANT_QDB_MEMMAP quantDatabase = m_Qdb.GetQuantDB;
			QUANT_EDITCPND_INFO editInfo = m_qv_EditCpndInfo;

            using (global::CoreDA.FormPlotCalibrationCurve form = new global::CoreDA.FormPlotCalibrationCurve() )
            {
                qutil_SetCalibDataByIndex(quantDatabase, cp, editInfo.pQuantState, (ushort)editInfo.entryNo);

                form.m_info.cp = cp;
                form.m_info.m_pQuantState = editInfo.pQuantState;

                form.m_info.m_pQdb = editInfo.quantDatabase;
                form.m_info.colors = editInfo.colors;
                form.m_info.pens = editInfo.pens;
                form.ShowDialog();
            }
		}
        /// <summary>
        /// Zeroes the outputs, loads calibration data for entry i16CompoundNumber - 1 into the
        /// shared m_QuantState, then copies rho and the three coefficients out of its plot data.
        /// </summary>
        private void SetCalCurveValues(CommandProcessor cp, short i16CompoundNumber, double[] dCoef, out double dRho)
        {
            QUANT_QDB_MEMMAP quantDatabase = m_Qdb.GetQuantDB;
            for (uint i = 0; i <= 2; ++i)
            {
                dCoef[i] = 0.0;
            }
            dRho = 0.0;
            qutil_SetCalibDataByIndex(quantDatabase, cp, m_QuantState, (ushort)(i16CompoundNumber-1));
            dRho = m_QuantState.calibPlotData.rho;
            for (uint i = 0; i <= 2; ++i)
            {
                dCoef[i] = m_QuantState.calibPlotData.coeff[i];
            }
        }
        #endregion view-calcurve
        #region view-pbmtext
        /// <summary>
        /// Command entry point. Parameter 1 must be a mass-spectrum object. For each spectrum it
        /// holds, parameter 2 is validated as a 1-based search hit number and that hit is shown as
        /// text. With an empty spectrum list, parameter 2 is never checked and nothing is
        /// displayed.
        /// </summary>
        public static void da_command_viewpbmtext(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA DormerexModule = cpClient.DORMEREXModule as CoreDA;
            OBJ_MS p1;
                if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
                {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(CultureInfo.CurrentCulture, global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 1));
                }
                p1 = (OBJ_MS)OBJ_BASECLASS.CP_PARAM(args, 1);
                for (short i = 0; i < p1.pMassSpectra.Count; ++i)
                {
                    MassSpectrum massSpectrum = p1.pMassSpectra[i];
                    ushort p2;
                if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
                {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(CultureInfo.CurrentCulture, global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 2));
                }
                p2 = (ushort)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));

                // A spectrum with no search results, or one not marked as searched, raises
                // IDS_RSTAB_NO_SEARCH.
                if (massSpectrum.m_PbmSearchResults == null ||
                    !(massSpectrum.m_PbmSearchResults.m_usSearched))
                {
                    throw new CommandProcessorException("IDS_RSTAB_NO_SEARCH", global::CoreDA.Properties.Resources.IDS_RSTAB_NO_SEARCH);
                }
                ushort nRes = (ushort)massSpectrum.m_PbmSearchResults.Count;

                // With 5 search results, 0 and 6 are rejected, while 5 is accepted and becomes
                // selection 4.
                if (p2 == 0 || p2 > nRes)
                {
                    throw new CommandProcessorException("IDS_PARAMOUTOFRANGE", global::CoreDA.Properties.Resources.IDS_PARAMOUTOFRANGE);
                }

                DormerexModule.ViewAsText(cp, massSpectrum, (short)(p2 - 1));
                }
        }
        
        /// <summary>
        /// Looks up the reference number and match quality for the chosen hit, then opens the
        /// searched library and reads that reference's header. Only an IOException is turned into
        /// IDS_LIBIO_NO_OPEN_FMT. The header fields are formatted into strings of a tabulated
        /// record, which is passed to avotb_ScrollFile through m_sTabOpCode and m_oTabParam. Both
        /// fields are set just before that call. The library is closed after the display call
        /// returns.
        /// </summary>
        private void ViewAsText(CommandProcessor cp, MassSpectrum ms, short selection)
        {
            short matchFactor;
            int referenceNumber;
            GetResultNumber(cp, ms, selection, out referenceNumber, out matchFactor);

            string libraryPathName;
            GetNameOfLibrarySearched(ms, out libraryPathName);
            CPbmMsDb pLCFSDB = new CPbmMsDb();
            LIBDF_HEADERRECORD header = new LIBDF_HEADERRECORD();
            try
            {
                pLCFSDB.OpenLibrary(libraryPathName, 0);
                pLCFSDB.LibReadHeader((int)referenceNumber, ref header);
            }
            catch (System.IO.IOException)
            {
                throw new CommandProcessorException("IDS_LIBIO_NO_OPEN_FMT", String.Format(CultureInfo.CurrentCulture, global::CoreDA.Properties.Resources.IDS_LIBIO_NO_OPEN_FMT, libraryPathName));

            }

            global::CoreDA.TABULATE_TEXTRESULTS_INFO tabulatedResults = new global::CoreDA.TABULATE_TEXTRESULTS_INFO();
            
            tabulatedResults.name = header.name;

            tabulatedResults.matchQuality = matchFactor.ToString();

            tabulatedResults.entryNumber = referenceNumber.ToString();

            int casNumber1;
            short casNumber2;
            short casNumber3;
            // The stored CAS number is split into three parts, which g_CasFormat puts back
            // together as text.
            ExplodeCASNumber(header.CASnumber, out casNumber1, out casNumber2, out casNumber3);
            tabulatedResults.casNumber = String.Format(CultureInfo.CurrentCulture, DORMEREX.CoreDA.g_CasFormat, casNumber1, casNumber2, casNumber3);

            // The value is right-aligned in 6 characters with 2 decimals, so 78.114 becomes "
            // 78.11".
            tabulatedResults.molecularWeight = String.Format(CultureInfo.CurrentCulture, "{0,6:F2}", header.weight);

            tabulatedResults.molecularFormula = header.formula;

            // The retention index is shown with 9 decimals, padded to at least 10 characters.
            tabulatedResults.retentionIndex = String.Format(CultureInfo.CurrentCulture, "{0,10:F9}", header.retIndex);

            tabulatedResults.companyID = String.Format(CultureInfo.CurrentCulture, "{0,10:G}", header.CIDnumber);

            string meltingPoint = string.Empty;
            // A temperature equal to NULL_TEMPERATURE stays an empty string, which the width-10
            // alignment below turns into ten spaces.
            if (header.meltPt != NULL_TEMPERATURE)
                meltingPoint = String.Format(CultureInfo.CurrentCulture, "{0,6:F2}", header.meltPt);
            string boilingPoint = string.Empty;
            if (header.boilPt != NULL_TEMPERATURE)
                boilingPoint = String.Format(CultureInfo.CurrentCulture, "{0,6:F2}", header.boilPt);
            // The G specifier has no effect on a string argument, so only the padding applies. A
            // melting point of 80.1 becomes " 80.10" and then "     80.10".
            tabulatedResults.meltingPoint = String.Format(CultureInfo.CurrentCulture, "{0,10:G}", meltingPoint);
            tabulatedResults.boilingPoint = String.Format(CultureInfo.CurrentCulture, "{0,10:G}", boilingPoint);

            string miscellaneousInfo = header.misc;
            tabulatedResults.miscInfo = miscellaneousInfo;
            m_sTabOpCode = 6;
            m_oTabParam = tabulatedResults;
            avotb_ScrollFile(cp, global::CoreDA.Properties.Resources.IDS_TRSLT_TITLE, null);
            pLCFSDB.CloseLibrary();
        }
        
        private static void GetNameOfLibrarySearched(MassSpectrum massSpectrum, out string libPathName)
        {
            libPathName = massSpectrum.m_PbmSearchResults.m_MSDatabaseName;
        }

        /// <summary>
        /// Requires a searched spectrum and reads the hit at the given zero-based index. Its header
        /// index serves as the library reference number and its Class4 value as the match quality.
        /// </summary>
        private static void GetResultNumber(CommandProcessor cp, MassSpectrum massSpectrum, short rsltIndex, out int refNo, out short quality)
        {
            CPbmSearchResults searchResults = massSpectrum.m_PbmSearchResults;
            if (!searchResults.m_usSearched)
            {
                throw new CommandProcessorException("IDS_RSTAB_NO_SEARCH", global::CoreDA.Properties.Resources.IDS_RSTAB_NO_SEARCH);
            }

            DAPBM_ONEPBMHIT result = searchResults[(int)rsltIndex];
            refNo = result.pbmPart.headerIndex;
            quality = result.pbmPart.Class4;
        }
        #endregion view-pbmtext
        #region window
        /// <summary>
        /// Command entry point with four optional parameters, each recorded with a null flag. The
        /// low and high bounds of range parameters 2 and 3 are packed into one four-element array:
        /// slots 0 and 1 for parameter 2, slots 2 and 3 for parameter 3. An absent bound defaults
        /// to 0.
        /// </summary>
        public static void da_command_window(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA DormerexModule = cpClient.DORMEREXModule as CoreDA;
	        bool p1Null, p2Null, p3Null, p4Null;
	        double p1;
	        double[] p2 = new double[ 4 ];
	        double p4;
	        p1Null = OBJ_BASECLASS.CP_PARAM( args, 1 ) == null;
	        p1 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT( args, 1, 0 );
	        p2Null = OBJ_BASECLASS.CP_PARAM( args, 2 ) == null;
	        p3Null = OBJ_BASECLASS.CP_PARAM( args, 3 ) == null;
	        p2[ 0 ] = OBJ_RANGE.CP_LORANGEPARAMDEFAULT( args, 2, 0 );
	        p2[ 1 ] = OBJ_RANGE.CP_HIRANGEPARAMDEFAULT( args, 2, 0 );
	        p2[ 2 ] = OBJ_RANGE.CP_LORANGEPARAMDEFAULT( args, 3, 0 );
	        p2[ 3 ] = OBJ_RANGE.CP_HIRANGEPARAMDEFAULT( args, 3, 0 );
	        p4Null = OBJ_BASECLASS.CP_PARAM( args, 4 ) == null;
	        p4 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT( args, 4, 0 );

            DormerexModule.da_command_window( cp, p1Null, p1, p2Null, p3Null, p2, p4Null, p4 );
        }
        #endregion window
        #endregion Data Analysis Command
        #region Private Static Variable And Function
        #region Private static Method
        //  Name:           DisplayRecalibScrn()
        /// <summary>
        /// Display recalibration screen.
        /// </summary>
        private void DisplayRecalibScrn(
                CommandProcessor cp
                )
        {
            // Combines _DATAPATH$ and _DATAFILE$ with Path.Combine, so a rooted data file name
            // replaces the path.
            QUANT_QDB_MEMMAP quantDatabase = m_Qdb.GetQuantDB;

            string dataPath;
            cp.GetString("_DATAPATH$", out dataPath);
            string dataFile;
            cp.GetString("_DATAFILE$", out dataFile);
            string fileName = System.IO.Path.Combine(dataPath, dataFile);

            string helpPath = Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetHelpPathName(cp);

            {
                using (global::CoreDA.FormUpdateCalibration form = new global::CoreDA.FormUpdateCalibration(fileName, quantDatabase, m_RecalibParms, helpPath))
                {

                    // The dialog's button scalar is set whatever the result. Only OK switches the
                    // CP state to run-method and copies the recalibration settings into CP
                    // variables.
                    DialogResult dlgResult = cp.DisplayCPDialog(form, true);

                    cp.SetScalar(g_Button, form.Button);

                    if (DialogResult.OK == dlgResult)
                    {
                        quant_SetCPStateVars(cp, QUANT_CPSTATE.QCPS_RUN_METHOD);
                        SetRecalibVars(cp, m_RecalibParms);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the recalibration level ID into _LEVELID$ and the update options into scalars.
        /// The two boolean options are stored as 1.0 or 0.0.
        /// </summary>
        internal static void SetRecalibVars(CommandProcessor cp, QUANT_RECALIB_PARMS recalibrationParmeters)
        {
            string levelID = recalibrationParmeters.level_id;

            cp.SetString("_LEVELID$", levelID);

            cp.SetScalar("_UPDRF", recalibrationParmeters.resp_avg_repl);
            cp.SetScalar("_UPDRT", recalibrationParmeters.rt_avg_repl);
            cp.SetScalar("_UPDQI", (recalibrationParmeters.repl_qual_ion_rel_resp) ? 1.0 : 0.0);
            cp.SetScalar("_UPDMZ", (recalibrationParmeters.update_mz) ? 1.0 : 0.0);
        }
        #endregion Private static Method
        #endregion Private Static Variable And Function
    }
}
