/*
 * Exports quantitation results to a tab-delimited spreadsheet text file, looks up CAS numbers in a
 * mass spectral library, and writes a smoothed copy of a spectral data file. The export path runs
 * from the static command entry through the instance method, which resolves a spectral file from a
 * command processor variable and stores an optional CRrow15 string array in a field that
 * WriteHeaderInfoToBiff later reads, so that field must be set before ConvertToBiff runs.
 * ConvertToBiff sizes a one-sheet FarPoint grid, writes the header block, then writes a 15-row
 * block per compound starting at row 44, and saves the sheet as text. The CAS search reads library
 * entries in batches and publishes hit positions as CAS_HITn scalars plus a CAS_HITS count. The
 * filter command gathers up to seven coefficients per axis and hands them to BarfOutProcessedFile,
 * which streams the scans through two filter collections into a new data file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.PBMSearch;
using CommandProcessorEx;
using CoreDA;
using CoreDA.Properties;
using FarPoint.Win.Spread;
using Agilent.MassSpectrometry;

namespace DORMEREX
{
    public partial class CoreDA
    {
        /// <summary>
        /// Command entry point for the result export. The first two arguments are required, and a
        /// missing one throws ERR_CP_NULL_PARAM naming its position. The optional third argument
        /// names the command processor variable that holds the spectral data file. The call is then
        /// forwarded to the CoreDA instance found on the client's module; the cast uses as, so a
        /// module of another type gives a null thisClass.
        /// </summary>
        public static void da_command_exportrslt(Agilent.MassSpectrometry.MSDChem.CCpClient cpClient, Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args)
        {
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;
            CoreDA thisClass = cpClient.DORMEREXModule as CoreDA;
            String strValueVarName;

            // Positions 1 and 2 are checked in that order, so when both are missing the error
            // reports position 1.
            for (ushort nArg = 1; (nArg <= 2); nArg++)
            {
                if (null == OBJ_BASECLASS.CP_PARAM(args, nArg))
                {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, nArg));
                }
            }

            if (null == OBJ_BASECLASS.CP_PARAM(args, 3))
            {
                // Without a third argument the spectral file is read from the variable named "_".
                strValueVarName = "_";
            }
            else
            {
                strValueVarName = OBJ_STRING.CP_STRINGPARAM(args, 3);
            }

            thisClass.da_command_exportrslt(cp, OBJ_STRING.CP_STRINGPARAM(args, 1), OBJ_STRING.CP_STRINGPARAM(args, 2), strValueVarName);
        }

        /// <summary>
        /// Resolves varName to a command processor object and throws ERR_CP_UNDEFINED_SYMBOL when
        /// no such variable exists. It also refreshes the objBaseClassCRrow15 field before
        /// exporting. p1 is the .rslt file to read and p2 the output path, as ConvertToBiff names
        /// them.
        /// </summary>
        private void da_command_exportrslt(Agilent.MassSpectrometry.CommandProcessor cp, string p1, string p2, string varName)
        {
            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_ENVIRONMENT quantEnvironment = m_Qdb.GetQuantDB.env;

            Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS objBaseClassValue;

            if (!cp.GetObject(varName, out objBaseClassValue))
            {
                throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", string.Format(Resources.ERR_CP_UNDEFINED_SYMBOL, varName));
            }

            /* Check for CRrow15 parameters */
            objBaseClassCRrow15 = null;
            // When a CRrow15 variable exists it must be an OBJ_STRINGARRAY. WriteHeaderInfoToBiff
            // reads this field later, treats any non-null value as present, casts it with as and
            // indexes its elements.
            if (cp.GetObject("CRrow15", out objBaseClassCRrow15))
            {
                if (!(objBaseClassCRrow15 is global::CommandProcessorEx.OBJ_STRINGARRAY))
                {
                    throw new CommandProcessorException("ERR_NOT_STRINGARRAY", Resources.ERR_NOT_STRINGARRAY);
                }
            }
            // The object is passed with as, so a variable that is not an ISpectralDataFile arrives
            // as null; ConvertToBiff uses it to find each compound's scan index.
            ConvertToBiff(cp, quantEnvironment, p1, p2, objBaseClassValue as ISpectralDataFile);
        }

        /// <summary>
        /// Builds the whole export in memory: it reads the result header, sizes the grid, writes
        /// the header rows, then writes one block per compound and finally saves sheet 0. Within a
        /// compound block, offset 0 holds the "[COMPOUND n]" label, 1 the identity and amount, 2
        /// the quant signal and window, 3 to 5 the three qualifier ions, 6 to 9 the calibration
        /// levels, and 10 the curve fit and hit fields. The offsets LINESPERPAGE,
        /// DAWIN_ANNOTATION_COLOR, DAWIN_BASELN_COLOR and DAWIN_RTIMES_COLOR hold the extended
        /// fields.
        /// </summary>
        private void ConvertToBiff(Agilent.MassSpectrometry.CommandProcessor cp, Agilent.MassSpectrometry.MSDChem.QDB.QUANT_ENVIRONMENT quantEnvironment, string rsltFileName, string biffFileName, ISpectralDataFile spectralDataFile)
        {
            short nResults;
            short nCalLevels;
            QUANT_ENVIRONMENT resultEnvironment;
            GetQuantHdrInfo(cp, out nResults, out nCalLevels, rsltFileName, out resultEnvironment);   // Pull CAL LEVEL table header data from Quant file

            FpSpread spreadPointer = new FpSpread();         // Create a new FarPoint spreadsheet object

            // The row count is 45 plus 15 per result, which matches the header area and the 15-row
            // step per compound; for nResults = 3 that gives 90 rows and 21 columns. Any row
            // offset inside a block of 15 or more would overlap the next compound's block.
            dimension_BIFF(spreadPointer, 1, 45 + nResults * 15, 1, 21);       // Convert .rslt to BIFF

            string fileTimeString;
            // This timestamp of the .rslt file is written into the header next to the quant
            // database title and timestamp.
            GetFileTimeStamp(rsltFileName, out fileTimeString);      // Capture the .rslt file time/date stamp for use below (QUANT tags)

            // [HEADER INFO]
            WriteHeaderInfoToBiff(cp, spreadPointer, resultEnvironment, nResults, fileTimeString);

            // [COMPOUND #'s]
            const string CpndBase = "[COMPOUND";
            // Compound blocks start at row 44 and advance by 15, so compound n begins at row 44 +
            // 15(n - 1); compound 3, for example, begins at row 74.
            int nStartingRow = 44;
            // Counts the internal standards seen so far; the count becomes the ordinal shown in
            // the type string.
            ushort stdCpndCount = 0;

            // Compounds are numbered from 1 to nResults. With an nResults of zero or less the loop
            // body never runs, and only the header is saved.
            for (ushort nQuantCpnd = 1; (nQuantCpnd <= nResults); nQuantCpnd++)
            {
                QUANT_CPNDENTRY cpnd;
                QUANT_RSLT_FILE_REC rsltRec;

                // Get this compounds result
                GetQuantResult(cp, out rsltRec, (short)nQuantCpnd, rsltFileName, out resultEnvironment, 0);
                // rsltRec was filled for this compound just above, and the compound definition is
                // taken from that same record, so both describe the same entry.
                qrslt_GetCompound(rsltRec, out cpnd);        // Get compound info from that result file

                // Produces, for example, "[COMPOUND 7]". cmpdString is reused below for the type
                // text and the signal text.
                string cmpdString = string.Format("{0} {1}]", CpndBase, nQuantCpnd);
                save_BIFF(spreadPointer, 8, nStartingRow + 0, 0, cmpdString);

                save_BIFF(spreadPointer, 2, nStartingRow + 1, 0, nQuantCpnd);
                // TargetRTMsec is divided by 60000 to turn milliseconds into minutes, so 90000
                // becomes 1.5. Every time value below gets the same conversion.
                double dOut = cpnd.TargetRTMsec / 60000.0;
                save_BIFF(spreadPointer, 4, nStartingRow + 1, 1, dOut);
                string sOut = cpnd.CompoundName;
                save_BIFF(spreadPointer, 8, nStartingRow + 1, 2, sOut);                           // CMPD NAME
                save_BIFF(spreadPointer, 4, nStartingRow + 1, 3, rsltRec.rslt.primaryHit.determined_amt);       // CMPD AMT
                sOut = cpnd.ConcentrationUnitsName;
                save_BIFF(spreadPointer, 8, nStartingRow + 1, 4, sOut);             // CMPD AMT UNITS
                bool bisIstd;
                // The assignment inside the condition both records the ISTD flag and bumps the
                // counter, so the first ISTD gets ordinal 1.
                if (bisIstd = cpnd.IsIstd) stdCpndCount++;        // CMPD TYPE
                // isEstd is true only until the first ISTD is counted. A non-ISTD, non-reference
                // compound seen before any ISTD gets " " plus four spaces plus "  0". A
                // time-reference ISTD gets "*ISTD" with no ordinal, because the count is then at
                // least 1.
                SetCpndTypeString(ref cmpdString, 256, stdCpndCount, (stdCpndCount == 0), bisIstd, cpnd.IsTimeReference);
                save_BIFF(spreadPointer, 8, nStartingRow + 1, 5, cmpdString);
                save_BIFF(spreadPointer, 2, nStartingRow + 1, 6, rsltRec.rslt.primaryHit.identified);         // IDENTIFIED
                ushort nOut = cpnd.PeakSelectCriterion;               // PEAK SELECT
                save_BIFF(spreadPointer, 2, nStartingRow + 1, 7, nOut);

                // IsQuantitatedWith selects what goes into column 0 of row offset 2. Values 0 and
                // -1 write "TIC", -2 writes the negated target m/z, 1 writes the target m/z, 2
                // writes "GC1" and 3 writes "GC2". Any other value leaves that cell untouched.
                short nQuantType = cpnd.IsQuantitatedWith;
                if (0 == nQuantType)                                        // SIGNAL
                {
                    cmpdString = "TIC";                                       //     "TIC"
                    save_BIFF(spreadPointer, 8, nStartingRow + 2, 0, cmpdString);
                }
                else if (-1 == nQuantType)
                {
                    cmpdString = "TIC";                                       //     "TIC"
                    save_BIFF(spreadPointer, 8, nStartingRow + 2, 0, cmpdString);
                }
                else if (-2 == nQuantType)                                  //     "BPI"
                {
                    double dOutD = (double)(short)(-cpnd.TargetMz20ths) / massfactor;
                    save_BIFF(spreadPointer, 4, nStartingRow + 2, 0, dOutD);
                }
                else if (1 == nQuantType)                                   //    TargetMz20ths
                {
                    double dOutD = cpnd.TargetMz20ths / massfactor;
                    save_BIFF(spreadPointer, 4, nStartingRow + 2, 0, dOutD);
                }
                else if (2 == nQuantType)
                {
                    cmpdString = "GC1";
                    save_BIFF(spreadPointer, 8, nStartingRow + 2, 0, cmpdString);
                }
                else if (nQuantType == 3)
                {
                    cmpdString = "GC2";
                    save_BIFF(spreadPointer, 8, nStartingRow + 2, 0, cmpdString);
                }
                save_BIFF(spreadPointer, 4, nStartingRow + 2, 1, g_d100);                     // RELATIVE_CONC
                dOut = rsltRec.rslt.primaryHit.tgt_rt / 60000.0;
                save_BIFF(spreadPointer, 4, nStartingRow + 2, 2, dOut);                             // RETENTION TIME
                dOut = rsltRec.rslt.primaryHit.response;
                // FixDigits rounds to three decimals in place, so 1234.56789 is exported as
                // 1234.568.
                FixDigits(ref dOut);
                save_BIFF(spreadPointer, 4, nStartingRow + 2, 3, dOut);                             // RSLT.PRIM_HIT.RESPONSE
                sOut = cpnd.TargetIntegPFName;
                save_BIFF(spreadPointer, 8, nStartingRow + 2, 4, sOut);               // RSLT.PRIM_HIT.RESPONSE Units
                uint retTimeLow;
                uint retTimeHigh;
                // Both retention bounds come back in milliseconds and are written in minutes to
                // columns 5 and 6.
                cpnd.GetRetentionTimeBounds(out retTimeLow, out retTimeHigh);                        // Response Window
                dOut = retTimeLow / 60000.0;
                save_BIFF(spreadPointer, 4, nStartingRow + 2, 5, dOut);
                dOut = retTimeHigh / 60000.0;
                save_BIFF(spreadPointer, 4, nStartingRow + 2, 6, dOut);                           // Response Window
                dOut = cpnd.SampleIstdConc;
                save_BIFF(spreadPointer, 4, nStartingRow + 2, 7, dOut);                           // STD concentration

                // The three qualifier ions go to row offsets 3, 4 and 5, one row per ion, with
                // their values spread across columns 0 to 8.
                for (ushort q = 0; q < 3; q++)
                {
                    dOut = cpnd.GetQualifierMz20ths(q) / massfactor;
                    save_BIFF(spreadPointer, 4, nStartingRow + (3 + q), 0, dOut);             // ION m/z
                    // Gives the qualifier response as a fraction of the primary response, scaled
                    // by g_d100. A zero primary response writes 0.0 instead of dividing by zero. A
                    // qualifier response of 50 against a primary response of 200 gives 0.25 times
                    // g_d100.
                    dOut = (rsltRec.rslt.primaryHit.response != 0.0) ? (rsltRec.rslt.primaryHit.qualifier_resp[q] / rsltRec.rslt.primaryHit.response) * g_d100 : 0.0;
                    save_BIFF(spreadPointer, 4, nStartingRow + (3 + q), 1, dOut);                           // ION_RSLT
                    dOut = rsltRec.rslt.primaryHit.qualifier_rt[q] / 60000.0;
                    save_BIFF(spreadPointer, 4, nStartingRow + (3 + q), 2, dOut);                             // ION_RT
                    dOut = rsltRec.rslt.primaryHit.qualifier_resp[q];                  // RSLT.PRIM_HIT.QUALIFIER_RESP[q]
                    FixDigits(ref dOut);
                    save_BIFF(spreadPointer, 4, nStartingRow + (3 + q), 3, dOut);
                    sOut = cpnd.GetQualifierIntegPFName(q);
                    save_BIFF(spreadPointer, 8, nStartingRow + (3 + q), 4, sOut);   // RSLT.PRIM_HIT.QUALIFIER_RESP[q] Units
                    dOut = rsltRec.rslt.GetQualifierRatioLow(q) * g_d100;          // ION RATIO LOW
                    save_BIFF(spreadPointer, 4, nStartingRow + (3 + q), 5, dOut);
                    dOut = rsltRec.rslt.GetQualifierRatioHigh(q) * g_d100;         // ION RATIO HIGH
                    save_BIFF(spreadPointer, 4, nStartingRow + (3 + q), 6, dOut);
                    dOut = cpnd.GetQualifierPctUncertainty(q);                                    // ION ALLOWABLE UNCERTAINTY
                    dOut *= g_d100;
                    save_BIFF(spreadPointer, 4, nStartingRow + (3 + q), 7, dOut);
                    dOut = cpnd.GetQualifierRelResp(q);                                    // ION RATIO VS QUALIFIERS
                    dOut *= g_d100;
                    save_BIFF(spreadPointer, 4, nStartingRow + (3 + q), 8, dOut);
                }

                // CAL LEVELS
                for (ushort iLevel = 0; iLevel < RETRV_MAX; iLevel++)
                {
                    // Each calibration level has its own column, so level i sits in column i of
                    // the offset-6 row. The three level loops below use the same columns.
                    dOut = cpnd.GetLevelConcentration(iLevel);
                    save_BIFF(spreadPointer, 4, nStartingRow + 6, iLevel, dOut);
                }

                // CAL RESPONSES
                for (ushort iLevel = 0; iLevel < RETRV_MAX; iLevel++)
                {
                    dOut = cpnd.GetLevelResponse(iLevel);
                    save_BIFF(spreadPointer, 4, nStartingRow + 7, iLevel, dOut);
                }

                // LEVEL WEIGHTS
                for (ushort iLevel = 0; iLevel < RETRV_MAX; iLevel++)
                {
                    nOut = cpnd.GetLevelAverageCount(iLevel);
                    save_BIFF(spreadPointer, 2, nStartingRow + 8, iLevel, nOut);
                }

                // RESP PER AMT
                for (ushort iLevel = 0; iLevel < RETRV_MAX; iLevel++)
                {
                    // The rf array is indexed by the same level numbers as the concentrations and
                    // responses above, so rows 6 to 9 form a column-aligned table per level.
                    save_BIFF(spreadPointer, 4, nStartingRow + 9, iLevel, rsltRec.rslt.rf[iLevel]);
                }

                // Row offset 10 holds the curve-fit and hit data. Some of its columns are given by
                // the constants LINESPERPAGE and DAWIN_*, which also serve as row offsets further
                // down.
                nOut = cpnd.CurveFitType;                                         // QA.CURVE_FIT_TYPE
                save_BIFF(spreadPointer, 2, nStartingRow + 10, 0, nOut);
                save_BIFF(spreadPointer, 4, nStartingRow + 10, 1, rsltRec.rslt.ConstantCalibrationCurveCoefficient);            // RSLT.CALCB
                save_BIFF(spreadPointer, 4, nStartingRow + 10, 2, rsltRec.rslt.LinearCalibrationCurveCoefficient);              // RSLT.CALLA
                save_BIFF(spreadPointer, 4, nStartingRow + 10, 3, rsltRec.rslt.QuadraticCalibrationCurveCoefficient);           // RSLT.CALQA
                save_BIFF(spreadPointer, 4, nStartingRow + 10, 4, rsltRec.rslt.Rho);                                            // RSLT.RHO
                nOut = cpnd.QualifierUncertaintyType;                                                     // QA.MATCH_TYPE
                save_BIFF(spreadPointer, 2, nStartingRow + 10, 5, nOut);
                save_BIFF(spreadPointer, 2, nStartingRow + 10, 6, rsltRec.rslt.primaryHit.qValueComputed);   // RSLT.Q_COMPUTED
                save_BIFF(spreadPointer, 4, nStartingRow + 10, 7, rsltRec.rslt.primaryHit.starting_baseline); // RSLT.CSTRT_XMTB
                save_BIFF(spreadPointer, 4, nStartingRow + 10, 8, rsltRec.rslt.primaryHit.ending_baseline);   // RSLT.CSTP_XMTB

                dOut = rsltRec.rslt.CompoundRetentionTimeLow / 60000.0;                                // Rel Window
                save_BIFF(spreadPointer, 4, nStartingRow + 10, 9, dOut);
                dOut = rsltRec.rslt.CompoundRetentionTimeHigh / 60000.0;                             // Rel Window
                save_BIFF(spreadPointer, 4, nStartingRow + 10, 10, dOut);

                dOut = rsltRec.rslt.primaryHit.starting_time / 60000.0;                           // RSLT.CSTRT_XRT
                save_BIFF(spreadPointer, 4, nStartingRow + 10, LINESPERPAGE, dOut);
                dOut = rsltRec.rslt.primaryHit.ending_time / 60000.0;                             // RSLT.CSTP_XRT
                save_BIFF(spreadPointer, 4, nStartingRow + 10, DAWIN_ANNOTATION_COLOR, dOut);

                save_BIFF(spreadPointer, 4, nStartingRow + 10, DAWIN_BASELN_COLOR, rsltRec.rslt.istdResponse);                 // RSLT.REL_RESP
                // The modified flag is cast to ushort so that it goes through the ushort overload
                // of save_BIFF below, which writes its decimal string.
                save_BIFF(spreadPointer, 2, nStartingRow + 10, DAWIN_RTIMES_COLOR, (ushort)rsltRec.rslt.modified);            // RSLT.MODIFIED

                save_BIFF(spreadPointer, 4, nStartingRow + 10, 15, rsltRec.rslt.primaryHit.areaCorrResp);           // RSLT.AREACORR_XRESP
                save_BIFF(spreadPointer, 2, nStartingRow + 10, 16, rsltRec.rslt.primaryHit.qdel);                   // RSLT.QDEL
                save_BIFF(spreadPointer, 2, nStartingRow + 10, 17, rsltRec.rslt.nTotalHits);                // RSLT.NHITS

                ushort nCalcb = cpnd.CurveWeightType;                                         // QA.CALC_WGT_TYPE
                save_BIFF(spreadPointer, 2, nStartingRow + 10, 18, nCalcb);


                // The extended rows follow. Offset LINESPERPAGE holds the matrix limits for index
                // 0, offset DAWIN_ANNOTATION_COLOR the same for index 1, DAWIN_BASELN_COLOR the
                // user strings and scalars, and DAWIN_RTIMES_COLOR the remaining QA fields.
                double dOutDo = cpnd.SurrogateAmount;
                save_BIFF(spreadPointer, 4, nStartingRow + LINESPERPAGE, 0, dOutDo);
                dOutDo = cpnd.MinSignalLevel;
                save_BIFF(spreadPointer, 4, nStartingRow + LINESPERPAGE, 1, dOutDo);
                dOutDo = cpnd.GetMatrixLowConc(0);
                save_BIFF(spreadPointer, 4, nStartingRow + LINESPERPAGE, 2, dOutDo);
                dOutDo = cpnd.GetMatrixHighConc(0);
                save_BIFF(spreadPointer, 4, nStartingRow + LINESPERPAGE, 3, dOutDo);
                dOutDo = cpnd.GetMatrixRelPctDev(0);
                save_BIFF(spreadPointer, 4, nStartingRow + LINESPERPAGE, 4, dOutDo);
                dOutDo = cpnd.GetMatrixMinDetLimit(0);
                save_BIFF(spreadPointer, 4, nStartingRow + LINESPERPAGE, 5, dOutDo);
                dOutDo = cpnd.MatrixSpikeAmount;
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_ANNOTATION_COLOR, 0, dOutDo);                // AMT_SPIKED
                dOutDo = cpnd.MaxSignalLevel;
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_ANNOTATION_COLOR, 1, dOutDo);              // MAX_CONC
                dOutDo = cpnd.GetMatrixLowConc(1);
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_ANNOTATION_COLOR, 2, dOutDo);          // LOW_SMCONC
                dOutDo = cpnd.GetMatrixHighConc(1);
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_ANNOTATION_COLOR, 3, dOutDo);          // HIGH_SMCONC
                dOutDo = cpnd.GetMatrixRelPctDev(1);
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_ANNOTATION_COLOR, 4, dOutDo);            // SM_VAR_CONC
                dOutDo = cpnd.GetMatrixMinDetLimit(1);
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_ANNOTATION_COLOR, 5, dOutDo);              // MIN_DET_LIMIT
                // User strings are fetched with indexes 1 to 3 and user scalars with indexes 4 to
                // 9.
                sOut = cpnd.GetUserDefinedString(1);
                save_BIFF(spreadPointer, 8, nStartingRow + DAWIN_BASELN_COLOR, 0, sOut);             // 1st USER STRING
                sOut = cpnd.GetUserDefinedString(2);
                save_BIFF(spreadPointer, 8, nStartingRow + DAWIN_BASELN_COLOR, 1, sOut);             // 2nd USER STRING
                sOut = cpnd.GetUserDefinedString(3);
                save_BIFF(spreadPointer, 8, nStartingRow + DAWIN_BASELN_COLOR, 2, sOut);             // 3rd USER STRING
                dOutDo = cpnd.GetUserDefinedScalar(4);
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_BASELN_COLOR, 3, dOutDo);                  // 1st USER SCALAR
                dOutDo = cpnd.GetUserDefinedScalar(5);
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_BASELN_COLOR, 4, dOutDo);                  // 2nd USER SCALAR
                // Maps the primary hit's retention time, in minutes, to a scan index in the
                // spectral file taken from the command's variable. This call needs that file to be
                // non-null whenever at least one compound is exported.
                spectralDataFile.ScanRetentionTimeToIndex(rsltRec.rslt.primaryHit.tgt_rt / 60000.0, out var index);
                dOutDo = index;
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_BASELN_COLOR, 5, dOutDo);

                dOutDo = cpnd.GetUserDefinedScalar(6);
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_RTIMES_COLOR, 0, dOutDo);                  // 3rd USER SCALAR
                dOutDo = cpnd.GetUserDefinedScalar(7);
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_RTIMES_COLOR, 1, dOutDo);                  // 4th USER SCALAR
                dOutDo = cpnd.GetUserDefinedScalar(8);
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_RTIMES_COLOR, 2, dOutDo);                  // 5th USER SCALAR
                dOutDo = cpnd.GetUserDefinedScalar(9);
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_RTIMES_COLOR, 3, dOutDo);                  // 6th USER SCALAR
                sOut = cpnd.CompoundType;
                save_BIFF(spreadPointer, 8, nStartingRow + DAWIN_RTIMES_COLOR, 4, sOut);                   // QA.COMPOUND_TYPE
                sOut = cpnd.CASid;
                save_BIFF(spreadPointer, 8, nStartingRow + DAWIN_RTIMES_COLOR, 5, sOut);                         // RSLT.CAS_NUMBER
                sOut = cpnd.MSDatabaseName;
                save_BIFF(spreadPointer, 8, nStartingRow + DAWIN_RTIMES_COLOR, 6, sOut);                   // RSLT.BEST_HIT_LIBRARY
                dOutDo = cpnd.MSDatabaseEntryNum;
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_RTIMES_COLOR, 7, dOutDo);                // RSLT.BEST_HIT_ENTRY
                bool isOut = cpnd.QuantitatedByHeight;
                // Boolean fields are stored as the ushort 1 or 0.
                save_BIFF(spreadPointer, 2, nStartingRow + DAWIN_RTIMES_COLOR, 8, (ushort)(isOut ? 1 : 0));            // QA.QUANT_BY
                // The area-correction mass is divided by massfactor, the same scaling used for the
                // target and qualifier ions.
                ushort wOut = cpnd.AreaCorrectionMz20ths;
                dOut = wOut / massfactor;
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_RTIMES_COLOR, 9, dOut);// QA.AREA_CORR_m_z
                dOut = cpnd.AreaCorrectionFactor;
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_RTIMES_COLOR, 10, dOut);            // QA.CORR_FACTOR
                // The three summed-area flags occupy consecutive columns starting at LINESPERPAGE.
                for (ushort q = 0; q < 3; q++)
                {
                    bool isSummed = cpnd.GetQualifierAreaSummed(q);
                    save_BIFF(spreadPointer, 2, nStartingRow + DAWIN_RTIMES_COLOR, LINESPERPAGE + q, (ushort)(isSummed ? 1 : 0));         // QA.QION_AREAS_SUMMED_x
                }
                wOut = cpnd.MaxHitsToReport;
                save_BIFF(spreadPointer, 2, nStartingRow + DAWIN_RTIMES_COLOR, DAWIN_RTIMES_COLOR, wOut);                  // QA.MAX_BEST_HIT
                wOut = cpnd.QualifierRatioMethod;
                save_BIFF(spreadPointer, 2, nStartingRow + DAWIN_RTIMES_COLOR, 15, wOut);                  // QA.ION_RATIO_TAYPE
                sOut = cpnd.ReferenceSpectrumName;
                save_BIFF(spreadPointer, 8, nStartingRow + DAWIN_RTIMES_COLOR, 16, sOut);                // QA.REF_SPEC_FILENAME
                bool isTime = cpnd.IsTimeReference;
                save_BIFF(spreadPointer, 2, nStartingRow + DAWIN_RTIMES_COLOR, 17, (ushort)(isTime ? 1 : 0));             // QA.TREF_FLAG
                // Unlike the other flags, the ISTD flag is written as the double 1 or 0.
                dOut = cpnd.IsIstd ? 1 : 0;
                save_BIFF(spreadPointer, 4, nStartingRow + DAWIN_RTIMES_COLOR, 18, dOut);                // QA.ISTD_FLAG

                // Bump by 11+3+1
                nStartingRow += 15;
            }
            // CLOSE ARCHIVE--NO MORE PAGES
            close_BIFF(spreadPointer);
            // close_BIFF runs before this. Sheet 0 is then saved as a text file with no headers, a
            // newline between rows and tabs between cells.
            spreadPointer.Sheets[0].SaveTextFile(biffFileName, TextFileFlags.None, FarPoint.Win.Spread.Model.IncludeHeaders.None, "\n", "\t", "\t");
        }

        /// <summary>
        /// Resets the spreadsheet to a single empty sheet of lrow rows by lcol columns. Only a
        /// start of row 1, column 1 is accepted, and any other start throws ERR_DA_RANGE. By the
        /// time that check runs, the old sheets have already been cleared and the new sheet added.
        /// </summary>
        private static void dimension_BIFF(FpSpread fpSpread, int frow, int lrow, int fcol, int lcol)
        {
            fpSpread.Sheets.Clear();                                        // Clear out all sheets
            SheetView sv = new SheetView();
            fpSpread.Sheets.Add(sv);
            if ((frow != 1) || (fcol != 1))
            {
                throw new CommandProcessorException("ERR_DA_RANGE", string.Format(Resources.ERR_DA_RANGE, 1));
            }
            sv.Reset();
            sv.RowCount = lrow;
            sv.ColumnCount = lcol;
        }

        /// <summary>
        /// Writes the header block into rows 0 to 10 and into the rows at LINESPERPAGE and
        /// DAWIN_ANNOTATION_COLOR. It also writes the DAWIN_RTIMES_COLOR row when CRrow15 was set.
        /// Sample details come from command processor variables such as _DATAFILE$ and _OPERATOR$,
        /// and the quant settings come from env.
        /// </summary>
        private void WriteHeaderInfoToBiff(Agilent.MassSpectrometry.CommandProcessor cp, FpSpread fpSpread, QUANT_ENVIRONMENT env, short nResults, string rsltFileTime)
        {
            string recordString;
            double recordDouble;
            const string h1 = "Percent";
            const string h2 = "Minutes";
            const string header_info = "[HEADER INFO]";
            save_BIFF(fpSpread, 8, 0, 0, header_info);

            cp.GetString("_DATAFILE$", out recordString);
            save_BIFF(fpSpread, 8, 1, 0, recordString);

            cp.GetString("_OPERATOR$", out recordString);
            save_BIFF(fpSpread, 8, 1, 1, recordString);

            cp.GetString("_DATAPATH$", out recordString);
            save_BIFF(fpSpread, 8, 1, 2, recordString);

            string fDate;
            cp.GetString("_DATEACQUIRED$", out recordString);
            // Both the raw acquisition date and its converted form are kept, in columns 0 and 3 of
            // row 2.
            ConvertDateString(recordString, out fDate);
            save_BIFF(fpSpread, 8, 2, 0, recordString);
            save_BIFF(fpSpread, 8, 2, 3, fDate);

            cp.GetString("_ORGMETHFILE$", out recordString);
            save_BIFF(fpSpread, 8, 2, 1, recordString);

            // The ALS bottle number is the only sample field read as a scalar.
            cp.GetScalar("_ALSBOTTLE", out recordDouble);
            save_BIFF(fpSpread, 4, 2, 2, recordDouble);

            cp.GetString("_DATANAME$", out recordString);
            save_BIFF(fpSpread, 8, 3, 0, recordString);

            cp.GetString("_EXPBARCODE$", out recordString);
            save_BIFF(fpSpread, 8, 3, 1, recordString);

            cp.GetString("_MISCINFO$", out recordString);
            save_BIFF(fpSpread, 8, 4, 0, recordString);

            cp.GetString("_ACTBARCODE$", out recordString);
            save_BIFF(fpSpread, 8, 4, 1, recordString);

            cp.GetString("_INSTNAME$", out recordString);
            save_BIFF(fpSpread, 8, 1, 3, recordString);

            // Fill out calibration level info from QUANT database
            save_BIFF(fpSpread, 8, 5, 0, env.title);                                        // QUANT_TITLE
            save_BIFF(fpSpread, 8, 5, 1, env.db_timestamp);                                 // QUANT_DB_TIMESTAMP
            save_BIFF(fpSpread, 8, 5, 2, rsltFileTime);                              // Timestamp of .rslt file

            // Row 7 receives each level's ID and row 8 its calibration standard file, one column
            // per level.
            for (short iLevel = 0; iLevel < RETRV_MAX; iLevel++)
            {
                var tempString = env.level_id[iLevel];
                save_BIFF(fpSpread, 8, 7, iLevel, tempString);                             // CALLEVEL.LEVEL_ID
                save_BIFF(fpSpread, 8, 8, iLevel, env.calStdFileName[iLevel]);      // CALLEVEL.CALSTD_FILENAME
            }

            save_BIFF(fpSpread, 8, 9, 0, "QUANT SETTINGS]");                        // Fill QUANT SETTINGS into row 9, column 1

            // Fill out QUANT & COND info from QUANT database
            bool isPercentWndow = (1 == env.refWinType);                                    // QA.RW_UNITS
            // A refWinType of 1 marks the window as a percentage: it is divided by g_d100 and
            // labelled "Percent". Any other value is treated as milliseconds, so 30000 becomes 0.5
            // and is labelled "Minutes".
            recordDouble = env.refWin / (isPercentWndow ? g_d100 : 60000.0);      // RELATIVE RT WINDOW UNITS
            save_BIFF(fpSpread, 4, 10, 0, recordDouble);            // QA.RWW
            save_BIFF(fpSpread, 8, 10, 1, (isPercentWndow ? h1 : h2));    // "%"/"Min"

            isPercentWndow = (1 == env.nonRefWinType);                                      // QA.NRW_UNITS
            // The non-reference window follows the same rule with its own type flag.
            recordDouble = env.nonRefWin / (isPercentWndow ? g_d100 : 60000.0);  // NON REL UNITS
            save_BIFF(fpSpread, 4, 10, 2, recordDouble);             // QA.NRWW
            save_BIFF(fpSpread, 8, 10, 3, (isPercentWndow ? h1 : h2));   // "%"/"Min"

            // The correction window is always converted from milliseconds to minutes.
            recordDouble = env.corrWin / 60000.0;
            save_BIFF(fpSpread, 4, 10, 4, recordDouble);                // QA.CRWW
            // A command processor scalar named by g_Multiplier, when defined, overrides the
            // multiplier stored in the quant environment.
            if (!cp.TryGetScalar(g_Multiplier, out recordDouble))
            {
                recordDouble = env.multiplier;
            }
            save_BIFF(fpSpread, 4, LINESPERPAGE, 0, recordDouble);                // QA.DATAMULTIPLIER
            save_BIFF(fpSpread, 4, LINESPERPAGE, 1, env.defSampleAmt);                  // DEFAULT_SAMP_AMT
            save_BIFF(fpSpread, 2, DAWIN_ANNOTATION_COLOR, 0, (ushort)nResults);                            // NO. OF SCOMPOUNDS
            // Each CRrow15 element goes to its own column of the DAWIN_RTIMES_COLOR row, starting
            // at column 0. The number of elements written is nElements.
            if (null != objBaseClassCRrow15)
            {
                OBJ_STRINGARRAY soas = objBaseClassCRrow15 as OBJ_STRINGARRAY;
                for (ushort i = 0; i < soas.nElements; i++)
                {
                    save_BIFF(fpSpread, 8, DAWIN_RTIMES_COLOR, i, soas[i]);
                }
            }
        }

        /// <summary>
        /// Builds a compound type label. It starts with "*" for a time reference or a space
        /// otherwise, adds "ISTD" or four spaces, then appends the ordinal right-aligned in three
        /// characters when isEstd is set. A non-reference ISTD gives " ISTD", and a plain compound
        /// with ordinal 0 gives five spaces followed by "  0".
        /// </summary>
        private static void SetCpndTypeString(ref string value, int iLenValue, ushort istdOrdinal, bool isEstd, bool isIstd, bool isTimeRef)
        {

            value = isTimeRef ? "*" : " ";

            if (isIstd)
            {
                value += "ISTD";
            }
            else
            {
                value += "    ";
            }
            if (isEstd)
            {
                string a = string.Format("{0,3:G}", istdOrdinal);
                value += a;
            }
        }

        /// <summary>
        /// Rounds to three decimal places in place, so 12.34567 becomes 12.346; Math.Round rounds
        /// exact halves to even. The cutoff 2147483.647 is int.MaxValue divided by 1000, so values
        /// at or above it are left unchanged instead of overflowing the int cast.
        /// </summary>
        private static void FixDigits(ref double dValueToFix)
        {
            double dRet = dValueToFix;
            if (dRet < 2147483.647)
            {
                int tmp = (int)Math.Round(dRet * 1000);
                dValueToFix = tmp / 1000.0;
            }
        }

        /// <summary>
        /// Writes usData as its decimal string one row and one column further on than requested, so
        /// row 0, column 0 lands in cell (1, 1) of sheet 0.
        /// </summary>
        private static void save_BIFF(FpSpread fpSpread, int dummyType, int row, int col, ushort usData)
        {
            string value = usData.ToString();
            fpSpread.Sheets[0].Cells[row + 1, col + 1].Value = value;
            return;

        }
        /// <summary>
        /// Searches a mass spectral library for entries whose CAS number equals the rounded first
        /// argument. Each hit's 1-based entry position is published as CAS_HIT1, CAS_HIT2 and so
        /// on, and the hit count as CAS_HITS. The optional second argument names the library;
        /// without it, the name comes from the variable named by g_Qual_Lib1Dollar.
        /// </summary>
        public static void da_command_findbycas(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;

            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                throw new CommandProcessorException("IDS_APLIC_EXP_A_NUM", Resources.IDS_APLIC_EXP_A_NUM);
            }

            const short matchAll = 0;
            int[] caslist = new int[CASBUFSIZE];	// Place to hold cas numbers read in

            // The scalar argument is rounded to the nearest integer, so 123.6 gives 124.
            int targetCAS = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));	// Desired CAS number in integer format 
            ushort nFoundMax = 0;
            // The 1-based position of the entry being examined across all batches; it keeps
            // counting past entries that do not match.
            int nFoundAll = 1;

            const string basename = "CAS_HIT";

            EraseCPVariables(cp, 1, basename);	// Remove any existing CAS_HIT equate

            string libname;
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                libname = string.Empty;
                cp.GetString(g_Qual_Lib1Dollar, out libname);
            }
            else
            {
                libname = OBJ_STRING.CP_STRINGPARAM(args, 2);

                // Only an explicit library name is passed through pbmio_CorrectFileExt; a name
                // taken from the variable is used as it is.
                pbmio_CorrectFileExt(ref libname, ".L");
            }

            string strlibpath;
            cp.GetString("_LIBPATH$", out strlibpath);
            // The last character of the library path, such as a trailing separator, is removed; an
            // empty path stays empty.
            if (strlibpath.Length > 0)
            {
                strlibpath = strlibpath.Substring(0, strlibpath.Length - 1);
            }
            // SetCurrentDirectory changes the working directory for the whole process, and it
            // stays changed after the command returns.
            System.IO.Directory.SetCurrentDirectory(strlibpath);

            CPbmMsDb mspl = new CPbmMsDb();

            // OpenLibrary runs before the try block, so if it throws, CloseLibrary is not called.
            mspl.OpenLibrary(libname, matchAll);

            try

            {
                bool bDone = false;
                // Batches are read until SequentialReadCAS returns 0 or RETRV_MAX hits have been
                // recorded.
                while (!bDone)
                {
                    int nFound;

                    if (0 == (nFound = mspl.SequentialReadCAS(ref caslist, 256 * 8)))
                        break;

                    // For each batch, only the first nFound / 4 entries of caslist are compared
                    // with the target.
                    for (short i = 0; i < nFound / 4; i++)
                    {
                        if (caslist[i] == targetCAS)
                        {
                            nFoundMax++;
                            string s = string.Format("{0}{1}", basename, nFoundMax);
                            cp.SetScalar(s, nFoundAll);
                            // Reaching RETRV_MAX hits sets bDone and breaks the inner loop, which
                            // also ends the outer loop; later matches are not recorded.
                            if (nFoundMax == RETRV_MAX)
                            {
                                bDone = true;
                                break;
                            }
                        }
                        nFoundAll++;
                    }
                }

                // CAS_HITS is set even when nothing matched, in which case it is 0.
                cp.SetScalar("CAS_HITS", nFoundMax);
                cp.PutMsg(CPMessageType.Info, Resources.IDS_DACOR_DONE);

                caslist = null;
            }
            finally
            {
                mspl.CloseLibrary();
            }
        }
        /// <summary>
        /// Walks the names basename + StartIndex through basename + RETRV_MAX, for example CAS_HIT1
        /// onward, and passes each to DelVariable.
        /// </summary>
        private static void EraseCPVariables(Agilent.MassSpectrometry.CommandProcessor cp, ushort StartIndex, string basename)
        {
            for (int i = StartIndex; i <= RETRV_MAX; i++)
            {
                string s = string.Format("{0}{1}", basename, i);
                if (cp.DelVariable(s))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Filter command. The first argument is the input data file, read through both its
        /// spectral and chromatographic interfaces, and the second is the required output file
        /// name. The third and fourth arguments are optional scalar arrays of filter coefficients.
        /// </summary>
        public static void da_command_fltr(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;
            // Both casts use as, so an input lacking either interface yields null for that view,
            // and BarfOutProcessedFile uses both views.
            ISpectralDataFile inputSpectralFile = OBJ_BASECLASS.CP_PARAM(args, 1) as ISpectralDataFile;
            IChromatographicDataFile inputChromFile = OBJ_BASECLASS.CP_PARAM(args, 1) as IChromatographicDataFile;
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 2));
            }
            string outputFileName = OBJ_STRING.CP_STRINGPARAM(args, 2);

            // Both coefficient arrays hold seven slots and start zero-filled, so unused slots stay
            // 0.0 when fewer values are passed.
            double[] dTimeCoeffs = new double[7];
            double[] dMassCoeffs = new double[7];

            // How many time filter points are they sending in ?   </param>
            OBJ_SCALARARRAY ssa = OBJ_BASECLASS.CP_PARAM(args, 3) as OBJ_SCALARARRAY;
            ushort u16NumTimeFilterPoints = 0;
            ushort i;
            if (ssa != null)
            {
                // Arrays with more than seven values are cut to their first seven, so nine
                // elements give seven coefficients.
                u16NumTimeFilterPoints = (ushort)ssa.nElements;
                if (u16NumTimeFilterPoints > 7)
                {
                    u16NumTimeFilterPoints = 7;
                }
                for (i = 0; i < u16NumTimeFilterPoints; i++)
                {
                    dMassCoeffs[i] = ssa[i];				// MARSHALL UP THE TIME FILTERS */
                }
                NormalizeVector(dMassCoeffs, u16NumTimeFilterPoints);	// NORMALIZE TIME COEFFS BECAUSE IF SIGNS ARE MIXED, KERNEL WONT SUM TO 1.000// OTHERWISE
            }
            // How many mass filter points are they sending in ?   </param>
            ssa = OBJ_BASECLASS.CP_PARAM(args, 4) as OBJ_SCALARARRAY;
            ushort nNumMassFilterPoints = 0;
            if (ssa != null)
            {
                // The fourth argument gets the same seven-element cap as the third.
                nNumMassFilterPoints = (ushort)ssa.nElements;
                if (nNumMassFilterPoints > 7)
                {
                    nNumMassFilterPoints = 7;
                }
                for (i = 0; i < nNumMassFilterPoints; i++)
                {
                    dTimeCoeffs[i] = ssa[i];
                }
                NormalizeVector(dTimeCoeffs, nNumMassFilterPoints);	// Normalize mass coeffs for same reasons
            }
            BarfOutProcessedFile(cp, inputChromFile, inputSpectralFile, 
                outputFileName, nNumMassFilterPoints, 
                u16NumTimeFilterPoints, dTimeCoeffs, dMassCoeffs);
        }

        /// <summary>
        /// Writes a new data file holding one spectrum per input scan, in scan order. A window of
        /// u32NumTimeFilterPoints scans is kept in two array collections. The central scans take
        /// the doubly filtered result, while the first and last slop scans come from
        /// acTimeFilteredMassSpectra.
        /// </summary>
        private static void BarfOutProcessedFile(Agilent.MassSpectrometry.CommandProcessor cp, 
            IChromatographicDataFile inputChromFile, ISpectralDataFile inputSpectralFile, 
            string outputFileName, uint u32NumTimeFilterPoints, uint u32NumMassFilterPoints, 
            double[] dTimeCoeffs, double[] dMassCoeffs)
        {
            OBJ_QUICKSILVERFILE mfPOut = new OBJ_QUICKSILVERFILE();
            // If it already exists, delete the old version
            if (File.Exists(outputFileName))
            {
                File.Delete(outputFileName);
            }

            try
            {
                mfPOut.msdChemDataMSFile.OpenWrite(outputFileName);

                // The scan count must be at least the filter width, or IDS_GENIE_TOO_FEW_POINTS is
                // thrown. This also keeps nRetentionPts - slop no smaller than slop, so the head,
                // middle and tail ranges below never overlap.
                inputChromFile.GetNumPoints(out var nRetentionPts);
                if (nRetentionPts < u32NumTimeFilterPoints)
                {
                    throw new CommandProcessorException("IDS_GENIE_TOO_FEW_POINTS", Resources.IDS_GENIE_TOO_FEW_POINTS);
                }

                // Half the filter width, by integer division: 5 points give a slop of 2, 4 points
                // also give 2, and 1 or 0 points give 0.
                uint slop = u32NumTimeFilterPoints / 2;
                CArrayCollectionN acTimeFilteredMassSpectra = new CArrayCollectionN();
                // Both collections are primed from the same input with the same width, so they
                // start out in step; the middle loop then feeds each of them the same scans.
                PrimeThePump(cp, acTimeFilteredMassSpectra, inputSpectralFile, u32NumTimeFilterPoints);

                CArrayCollectionN acTimeFilteredDoublyFilteredMassSpectra = new CArrayCollectionN();
                PrimeThePump(cp, acTimeFilteredDoublyFilteredMassSpectra, inputSpectralFile, u32NumTimeFilterPoints);

                uint u32Scan;
                double[] pdTimeFilteredMassArray, pdTimeFilteredIntensityArray;
                double dScanTime;

                uint scanPoints = 0;

                // Do the bookends
                for (u32Scan = 1; u32Scan <= slop; u32Scan++)		// U32_SCAN IS 1 TO AVOID MSB RETURNING TIC ZEROS 
                {
                    // put the export data
                    acTimeFilteredMassSpectra.GetPointArray(u32Scan, out pdTimeFilteredMassArray, out pdTimeFilteredIntensityArray);
                    // Each head scan takes its spectrum from the primed collection without any new
                    // input and is stamped with its own scan time.
                    inputSpectralFile.ScanIndexToRetentionTime(out dScanTime, u32Scan);

                    inputSpectralFile.GetScanNumberOfPoints(u32Scan, out scanPoints);
                    var retTime = dScanTime;
                    mfPOut.msdChemDataMSFile.AppendSpectrum(pdTimeFilteredMassArray, pdTimeFilteredIntensityArray, retTime);
                }

                // With 100 scans and a slop of 2, the head covers scans 1 and 2, this loop covers
                // scans 3 to 98 and the tail covers 99 and 100. Every scan from 1 to nRetentionPts
                // is therefore appended exactly once.
                for (u32Scan = slop + 1; u32Scan <= (nRetentionPts - slop); u32Scan++)
                {
                    //// put the export data
                    inputSpectralFile.GetScanByIndex(u32Scan + slop, out var base_mass_array, out var base_intensity_array, out _, out _);
                    // Scan u32Scan + slop is the leading edge of the window centred on u32Scan. It
                    // is the highest scan read, and it reaches nRetentionPts on the last pass.
                    acTimeFilteredMassSpectra.SendInTheNextPointArray(base_mass_array, base_intensity_array);

                    inputSpectralFile.GetScanByIndex(u32Scan + slop, out base_mass_array, out base_intensity_array, out _, out _);   // Reload original scan for multifilter, needs 2 iterations
                    acTimeFilteredDoublyFilteredMassSpectra.SendInTheNextPointArray(base_mass_array, base_intensity_array);

                    // MassFilter works on both collections for the current centre scan, and the
                    // output is then read back from the doubly filtered collection for that same
                    // scan.
                    MassFilter(acTimeFilteredMassSpectra, acTimeFilteredDoublyFilteredMassSpectra, dTimeCoeffs, dMassCoeffs, 
                        u32Scan, scanPoints, 
                        u32NumMassFilterPoints, u32NumTimeFilterPoints);						// DO THE TIME FILTER

                    acTimeFilteredDoublyFilteredMassSpectra.GetPointArray(u32Scan, out pdTimeFilteredMassArray, out pdTimeFilteredIntensityArray);
                    inputSpectralFile.ScanIndexToRetentionTime(out dScanTime, u32Scan);
                    inputSpectralFile.GetScanNumberOfPoints(u32Scan, out scanPoints);
                    var retTime = dScanTime;
                    mfPOut.msdChemDataMSFile.AppendSpectrum(pdTimeFilteredMassArray, pdTimeFilteredIntensityArray, retTime);
                }

                // Starts one past the middle loop's last scan. With a slop of 0 this range is
                // empty, because its start exceeds nRetentionPts and the middle loop has covered
                // every scan.
                for (u32Scan = (nRetentionPts - slop + 1); u32Scan <= nRetentionPts; u32Scan++)
                {
                    // put the export data for the last few scans
                    acTimeFilteredMassSpectra.GetPointArray(u32Scan, out pdTimeFilteredMassArray, out pdTimeFilteredIntensityArray);
                    inputSpectralFile.ScanIndexToRetentionTime(out dScanTime, u32Scan);
                    // Tail scan times are appended as returned,
                    // like head and middle times.
                    var dRetTime = dScanTime;
                    inputSpectralFile.GetScanNumberOfPoints(u32Scan, out scanPoints);
                    mfPOut.msdChemDataMSFile.AppendSpectrum(pdTimeFilteredMassArray, pdTimeFilteredIntensityArray, dRetTime);
                }

                // CLOSE THE SAVED DATA FILE; Close(true) stores the directory offset in the headers,
                // which a file written from scratch needs to be read back.
                mfPOut.msdChemDataMSFile.Close(true);
            }
            finally
            {
                // Releases the file when a step above throws; after Close(true) it does nothing.
                mfPOut.msdChemDataMSFile.Close();
            }
        }
    }
}
