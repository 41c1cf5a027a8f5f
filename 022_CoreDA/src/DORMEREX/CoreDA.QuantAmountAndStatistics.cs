/*
 * Turns measured peak responses into determined amounts and fits the calibration curves those
 * amounts come from. qcomp_DetermineAmount inverts a linear or quadratic curve, either on the raw
 * response or on a response ratio against an internal standard. It relies on GetRR for that ratio
 * and on QuadraticCase for the quadratic root. Other helpers read records from a quant result
 * file, publish a result as command processor scalars, write spreadsheet cells and reformat
 * result-file date strings. The regression functions return fitted coefficients and an error
 * string, and the qstat_ functions return one goodness-of-fit value. The quadratic fitters build
 * normal equations in a small augmented matrix solved by Eliminate, and the quadratic qstat_
 * functions call the matching fitter first.
 */
using System;
using System.IO;
using System.Resources;
using MSDChemLib;
using System.Linq;

using CommandProcessorEx;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.MSDChem.CompoundParameter;
using Agilent.MassSpectrometry.MSDChem.QualitySpec;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.CyvaVik.Framework.Common;
using FarPoint.Win.Spread;

namespace DORMEREX
{
    /// <summary>
    /// CoreDA class.
    /// </summary>
    public partial class CoreDA
    {
        #region Utility Functions
        /// <summary>
        /// Looks levelName up in the environment's level_id table with a case-insensitive compare.
        /// On a match, index gets its position and existFlag is true. Otherwise index stays -1 and
        /// existFlag is false.
        /// </summary>
        internal static void ChkLevelExistence(QUANT_QDB_MEMMAP quantDatabase, string levelName, out short index, out bool existFlag)
        {
            QUANT_ENVIRONMENT env = quantDatabase.env;
            index = -1;
            // An empty name returns not-found at once, without scanning the table.
            if (String.Empty == levelName)
            {
                existFlag = false;
                return;
            }

            // The loop stops at the first match, so with duplicate level names only the lowest
            // index is reported.
            for (short i = 0; i < env.level_id.Length; i++)
            {
                if (String.Compare(levelName, env.level_id[i], true) == 0)
                {
                    index = i;
                    existFlag = true;
                    return;
                }
            }
            existFlag = false;
        }

        /// <summary>
        /// Fills determined_amt on matchedPeak, and on the ratio path also respRatio and amtRatio.
        /// Cases are checked in order: the compound is itself an ISTD; the curve is not OK; it is
        /// an external-standard analyte on raw response; or it is quantified against an ISTD using
        /// a response ratio scaled by sampIstdConc.
        /// </summary>
        internal static void qcomp_DetermineAmount(QUANT_RESULTS result,
            QUANT_CPNDENTRY analyte,
            bool curveOK,
            bool isIstdAnalyte,
            double sampIstdConc,
            QUANT_SINGLE_HIT matchedPeak,
            bool bSILIstd)
        {

            // Tested before curveOK, so an ISTD compound gets its configured amount even when its
            // curve failed.
            if (analyte.IsIstd)
            {
                //  by def., samp_istd_conc refers to the istds within the envir,
                //  so cpnd_desc.sample_istd_amt is the correct value to use for
                //  the istd's identified amount
                matchedPeak.determined_amt = analyte.SampleIstdConc;
            }
            else if (!curveOK)
            {
                // A failed curve gives an amount of zero instead of evaluating unusable
                // coefficients.
                matchedPeak.determined_amt = 0.0;
            }
            else
            {
                if (!isIstdAnalyte)
                {
                    // not an istd case
                    if (analyte.UsesLinearCurveFit)
                    {
                        // Linear inversion is amount = (response - constant) / slope. For example,
                        // response 1200, constant 200 and slope 50 give 20. A zero slope yields 0
                        // rather than a division by zero.
                        if (result.LinearCalibrationCurveCoefficient != 0) // 0 is default
                        {
                            matchedPeak.determined_amt = (matchedPeak.response
                                - result.ConstantCalibrationCurveCoefficient)
                                / result.LinearCalibrationCurveCoefficient;
                        }
                        else
                        {
                            matchedPeak.determined_amt = 0.0;
                        }
                    }
                    else
                    {
                        // The quadratic curve is solved for the amount whose curve value equals
                        // the raw response. QuadraticCase returns -1 when no usable root is
                        // reported.
                        QuadraticCase(out matchedPeak.determined_amt, result.coeff, matchedPeak.response);
                    }
                }
                else
                {
                    // istd case
                    if (result.istdResponse < 0)
                    {
                        // A negative ISTD response is copied into the analyte's response, and the
                        // method returns without setting determined_amt or the ratios.
                        matchedPeak.response = result.istdResponse;
                        return;
                    }

                    // A zero slope or a zero ISTD response would divide by zero, either here or in
                    // GetRR. This check covers the quadratic branch too, although that branch does
                    // not divide by the slope.
                    if (result.LinearCalibrationCurveCoefficient == 0
                        || result.istdResponse == 0)
                    {
                        matchedPeak.determined_amt = 0;
                        return;
                    }

                    // respRatio is analyte response over ISTD response, corrected by GetRR when
                    // bSILIstd is set.
                    GetRR(out matchedPeak.respRatio, matchedPeak.response, result.istdResponse, bSILIstd, analyte);
                    if (analyte.UsesLinearCurveFit)
                    {
                        // Linear ISTD case: amtRatio = (respRatio - coeff[0]) / coeff[1], then it
                        // is scaled by the ISTD concentration. For example, ratio 2.5 with
                        // coefficients 0.5 and 2 gives amtRatio 1.0, and with an ISTD
                        // concentration of 10 the amount is 10. This path reads the coeff array,
                        // not the named coefficient properties.
                        matchedPeak.amtRatio = (matchedPeak.respRatio - result.coeff[0]) / result.coeff[1];
                        matchedPeak.determined_amt = matchedPeak.amtRatio * sampIstdConc;
                    }
                    else
                    {
                        // A ratio below the constant term is flagged with amount -1. amtRatio is
                        // set to -1/sampIstdConc so that amtRatio * sampIstdConc is also -1.
                        if (matchedPeak.respRatio < result.coeff[0])
                        {
                            matchedPeak.amtRatio = -1.0 / sampIstdConc;
                            matchedPeak.determined_amt = -1;
                        }
                        else
                        {
                            // Solves the quadratic for the amount ratio at this response ratio and
                            // converts it to an amount through the ISTD concentration.
                            QuadraticCase(out matchedPeak.amtRatio, result.coeff, matchedPeak.respRatio);
                            matchedPeak.determined_amt = matchedPeak.amtRatio * sampIstdConc;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the plain ratio analyteResp/istdResp unless bSILIstd is set and user-defined
        /// scalars 8 and 9 are both nonzero. In that case r = analyteResp/istdResp and the result
        /// is (silRR - r)(detract + 1) / (r - detract) / (silRR + 1). For example, r = 2, detract
        /// 0.5 and silRR 5 give 3 * 1.5 / 1.5 / 6 = 0.5. The caller has already ruled out a zero
        /// istdResp.
        /// </summary>
        private static void GetRR(out double dRelativeResponse,
            double analyteResp,
            double istdResp,
            bool bSILIstd,
            QUANT_CPNDENTRY analyte)
        {
            double folamTemp1 = analyteResp / istdResp;
            if (bSILIstd)
            {
                double detract = analyte.GetUserDefinedScalar(8);
                double silRR = analyte.GetUserDefinedScalar(9);
                // If either scalar is zero, the correction is skipped and the plain ratio is
                // returned.
                if ((0.0 == detract) || (0.0 == silRR))
                {
                    dRelativeResponse = folamTemp1;
                    return;
                }
                double folamTemp3 = folamTemp1 - detract;
                double folamTemp4 = silRR + 1.0;
                // A zero denominator makes the corrected ratio 0 instead of infinity.
                if ((folamTemp3 == 0.0) || (folamTemp4 == 0.0))
                {
                    dRelativeResponse = 0;
                    return;
                }
                dRelativeResponse = (silRR - folamTemp1) * (detract + 1.0) / folamTemp3 / folamTemp4;
            }
            else
            {
                dRelativeResponse = folamTemp1;
            }
        }

        /// <summary>
        /// Solves coeff[0] + coeff[1]x + coeff[2]x² = offset by subtracting offset from the
        /// constant term and asking FindRealRoots for the real roots of degree 2. A type of 0 gives
        /// -1. Type 1, or a non-negative roots[0], gives roots[0]; otherwise roots[1]. For example,
        /// coeff {1,2,1} with offset 9 becomes x² + 2x - 8. If roots[0] came back as -4 and
        /// roots[1] as 2, the result would be 2.
        /// </summary>
        private static void QuadraticCase(out double rslt,
            double[] coeff,
            double offset)
        {
            double save_b0 = coeff[0];

            // The caller's own array is shifted in place. It is restored at the end, so callers
            // see it unchanged after a normal return.
            coeff[0] -= offset;

            double[] roots = new double[3];
            ushort type;
            MSDChemUtil.FindRealRoots(coeff, roots, (short)2, out type);

            if (0 == type)
            {
                rslt = -1;
            }
            else if (1 == type || roots[0] >= 0.0) // 1 real root || root 0 >= 0
            {
                rslt = roots[0];
            }
            else
            {
                rslt = roots[1];
            }

            // Puts the constant term back so the same coefficient array can be reused for the next
            // peak.
            coeff[0] = save_b0;
        }

        /// <summary>
        /// Cancel quant setting
        /// </summary>
        internal void quant_KillSetupDlg()
        {
            // Closes the dialog and clears the field, so a second call finds nothing and does
            // nothing.
            if (m_formCompoundDatabaseSetupDlg != null)
            {
                m_formCompoundDatabaseSetupDlg.Close();
                m_formCompoundDatabaseSetupDlg = null;
            }
        }

        /// <summary>
        /// Get result record
        /// </summary>
        /// <param name="compoundResult"></param>
        /// <param name="quantCpndEntry"></param>
        internal static void qrslt_GetCompound(QUANT_RSLT_FILE_REC compoundResult, out QUANT_CPNDENTRY quantCpndEntry)
        {
            // Hands back the record's dbEntry member as the compound entry.
            quantCpndEntry = compoundResult.dbEntry;
        }

        #endregion /* Utility Functions */

        /// <summary>
        /// Get result header
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="nResults"></param>
        /// <param name="nTimeRefs"></param>
        private static void GetQuantHdrInfo(CommandProcessor cp, out short nResults, out short nTimeRefs, string rsltFileName, out QUANT_ENVIRONMENT env)
        {
            // Each call builds and loads a new memory map of the result file, so nothing read here
            // is kept between calls.
            QUANT_RSLTFILE_MEMMAP quantResultsFileMemmap = new QUANT_RSLTFILE_MEMMAP(rsltFileName);
            quantResultsFileMemmap.Load();

            nResults = quantResultsFileMemmap.header.NumberOfResults;
            nTimeRefs = quantResultsFileMemmap.header.NumberOfTimeReferenceCompounds;
            env = quantResultsFileMemmap.header.env;
        }
        private static void GetFileTimeStamp(string rsltFileName, out string time)
        {
            // GetFileTimeStamp reports the last write time as a long date string in the current
            // culture; the time of day is not included.
            DateTime timeFile = File.GetLastWriteTime(rsltFileName);
            time = timeFile.ToLongDateString();
        }

        /// <summary>
        /// Get result
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="quantResultFileRecord"></param>
        /// <param name="rsltNum"></param>
        /// <param name="env"></param>
        /// <param name="quantHitNum"></param>
        private static void GetQuantResult(CommandProcessor cp,
                                           out QUANT_RSLT_FILE_REC quantResultFileRecord,
                                           short rsltNum, // STANDARD IS 1 TO N
                                           string rsltFileName,
                                           out QUANT_ENVIRONMENT env,
                                           ushort quantHitNum)
        {
            // rsltNum is one-based. The valid range is 1 to the smaller of the header's result
            // count and the number of records loaded, so a header claiming more results than were
            // loaded cannot index past the list.
            quantResultFileRecord = new QUANT_RSLT_FILE_REC();

            QUANT_RSLTFILE_MEMMAP quantResultsFileMemmap = new QUANT_RSLTFILE_MEMMAP(rsltFileName);
            quantResultsFileMemmap.Load();

            env = quantResultsFileMemmap.header.env;
            Int16 nResults = quantResultsFileMemmap.header.NumberOfResults;
            int cntMainResults = quantResultsFileMemmap.mainResults.Count;
            // For example, a header count of 12 with 10 loaded records gives nExist 10, and
            // rsltNum 11 then throws.
            int nExist = Math.Min((int)nResults, cntMainResults);

            // check for out of range results  1 '<' resultnum '<' rslt->nresults 
            if (rsltNum < 1 || rsltNum > nExist)
            {
                // An out-of-range request throws a CommandProcessorException whose message is
                // formatted with the requested number and the file name.
                throw new CommandProcessorException("IDS_QUANT_RSLTFILE_RANGE_ERR",
                     String.Format(global::CoreDA.Properties.Resources.IDS_QUANT_RSLTFILE_RANGE_ERR, rsltNum, rsltFileName));
            }
            // Converts the one-based result number to the zero-based list index.
            quantResultFileRecord = quantResultsFileMemmap.mainResults[rsltNum - 1];//set desired result
        }

        /// <summary>
        /// Set CP scaler data
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="result"></param>

        private static void qcomp_SetOutputVars(CommandProcessor cp, QUANT_RESULTS result)
        {
            // output
            cp.SetScalar("CAL_PK_RET", result.primaryHit.tgt_rt);
            // The result's primary hit and curve data are published as named scalars on the
            // command processor, and the response factors as an RF scalar-array object.
            cp.SetScalar(g_Pk_Area, result.primaryHit.response);
            // Qualifier arrays are read at indexes 0 to 2 for Q1 to Q3, so each array must hold at
            // least three entries.
            cp.SetScalar("Q1_PK_AREA", result.primaryHit.qualifier_resp[0]);
            cp.SetScalar("Q2_PK_AREA", result.primaryHit.qualifier_resp[1]);
            cp.SetScalar("Q3_PK_AREA", result.primaryHit.qualifier_resp[2]);

            cp.SetScalar("Q1_PK_RET", result.primaryHit.qualifier_rt[0]);
            cp.SetScalar("Q2_PK_RET", result.primaryHit.qualifier_rt[1]);
            cp.SetScalar("Q3_PK_RET", result.primaryHit.qualifier_rt[2]);

            // The low and high qualifier ratio limits are multiplied by g_d100 before publishing.
            cp.SetScalar("Q1_LORAT", result.GetQualifierRatioLow(0) * g_d100);
            cp.SetScalar("Q2_LORAT", result.GetQualifierRatioLow(1) * g_d100);
            cp.SetScalar("Q3_LORAT", result.GetQualifierRatioLow(2) * g_d100);

            cp.SetScalar("Q1_HIRAT", result.GetQualifierRatioHigh(0) * g_d100);
            cp.SetScalar("Q2_HIRAT", result.GetQualifierRatioHigh(1) * g_d100);
            cp.SetScalar("Q3_HIRAT", result.GetQualifierRatioHigh(2) * g_d100);

            cp.SetScalar("Q1_INT0", result.primaryHit.qualifier_st_time[0]);
            cp.SetScalar("Q2_INT0", result.primaryHit.qualifier_st_time[1]);
            cp.SetScalar("Q3_INT0", result.primaryHit.qualifier_st_time[2]);

            cp.SetScalar("Q1_INT1", result.primaryHit.qualifier_end_time[0]);
            cp.SetScalar("Q2_INT1", result.primaryHit.qualifier_end_time[1]);
            cp.SetScalar("Q3_INT1", result.primaryHit.qualifier_end_time[2]);

            cp.SetScalar("Q1_BL0", result.primaryHit.qualifier_st_bl[0]);
            cp.SetScalar("Q2_BL0", result.primaryHit.qualifier_st_bl[1]);
            cp.SetScalar("Q3_BL0", result.primaryHit.qualifier_st_bl[2]);

            cp.SetScalar("Q1_BL1", result.primaryHit.qualifier_end_bl[0]);
            cp.SetScalar("Q2_BL1", result.primaryHit.qualifier_end_bl[1]);
            cp.SetScalar("Q3_BL1", result.primaryHit.qualifier_end_bl[2]);

            cp.SetScalar("CAL_PK_AMT", result.primaryHit.determined_amt);

            cp.SetScalar(g_Cal_Pk_Found, result.primaryHit.identified);
            // The expected retention window limits are divided by 60000.0 before being published.
            cp.SetScalar("EXP_RT_LO", result.CompoundRetentionTimeLow / 60000.0);
            cp.SetScalar("EXP_RT_HI", result.CompoundRetentionTimeHigh / 60000.0);
            // COEF0 to COEF2 come from the named constant, linear and quadratic coefficient
            // properties of the result.
            cp.SetScalar("COEF0", result.ConstantCalibrationCurveCoefficient);
            cp.SetScalar("COEF1", result.LinearCalibrationCurveCoefficient);
            cp.SetScalar("COEF2", result.QuadraticCalibrationCurveCoefficient);
            cp.SetScalar(g_Rho, result.Rho);

            cp.SetScalar("INT0", result.primaryHit.starting_time);
            cp.SetScalar("INT1", result.primaryHit.ending_time);
            cp.SetScalar("BL0", result.primaryHit.starting_baseline);
            cp.SetScalar("BL1", result.primaryHit.ending_baseline);
            cp.SetScalar("MI_USED", result.modified);

            // create 'RF' object
            OBJ_SCALARARRAY rfObj;
            // Creates a scalar array sized RETRV_MAX and copies result.rf into it index by index.
            // result.rf must therefore hold at least nElements values.
            OBJ_SCALARARRAY.OBJOP_CREATE(RETRV_MAX, out rfObj);

            for (ushort i = 0; i < rfObj.nElements; i++)
            {
                rfObj[i] = result.rf[i];
            }
            OBJ_BASECLASS rfBaseObj = rfObj;
            // The array is published through its base class under the object name RF.
            cp.SetObject("RF", rfBaseObj);

            cp.SetScalar("ISTD_AREA", result.istdResponse);
            cp.SetScalar("QHITS", result.nTotalHits);
            cp.SetScalar("QDEL", result.primaryHit.qdel);
            cp.SetScalar("QVALUE", result.primaryHit.qValueComputed);
            cp.SetScalar(g_Q_XCResp, result.primaryHit.areaCorrResp);
        }

        /// <summary>
        /// Report
        /// </summary>
        private static void save_BIFF(FpSpread fpSpread, int dummy, int row, int col, object data)
        {
            // Cells are written on the first sheet with row and column each shifted by one, so a
            // zero-based (0,0) lands in cell [1,1].
            fpSpread.Sheets[0].Cells[row + 1, col + 1].Value = data;
        }
        private static void save_BIFF(FpSpread fpSpread, int dummyType, int row, int col, double data)
        {
            // The double overload stores the number as text produced by ToString in the current
            // culture, not as a numeric cell value.
            String s = data.ToString();
            fpSpread.Sheets[0].Cells[row + 1, col + 1].Value = s;
        }
        /// <summary>
        /// Convert date string
        /// </summary>
        /// <param name="strInputOld"></param>
        /// <param name="strOutputNew"></param>
        private static void ConvertDateString(string strInputOld, out string strOutputNew)
        {
            // The date in the result file is English specific; convert it to "mm/dd/yy hh:mm"

            const string STRINGFORMAT = "{0:D2}";
            // Month names are matched by position in this concatenated list: position / 3 + 1
            // gives the month number, so MAR at position 6 becomes 3. The output shape is
            // "MM/dd/yy HH:mm". For example, the old layout "05-MAR-98  3:07 pm" (day at 0-1,
            // month at 3-5, year at 7-8, blanks at 9-10) becomes "03/05/98 15:07".
            const string mon_name_list = "JANFEBMARAPRMAYJUNJULAUGSEPOCTNOVDEC";

            String strInput = strInputOld;
            strOutputNew = String.Empty;
            String strOutput = String.Empty; // assume error

            // Input shorter than 19 characters leaves the output empty.
            if (strInput.Length < 19)
                return;

            //  get month first 
            string mon_str = strInput.Substring(3, 3).ToUpper();
            int monPos = mon_name_list.IndexOf(mon_str);
            // An unrecognized month abbreviation leaves the output empty.
            if (-1 == monPos)
                return;

            ushort mon = (ushort)(monPos / 3 + 1);

            strOutput = String.Format("{0:D2}", mon);

            strOutput += "/";
            strOutput += strInput.Substring(0, 2);

            strOutput += "/";

            // The old layout is recognized by blanks at 9-10. In it the hour is at 11-12, where 11
            // may be blank, the minutes are at 14-15 and the a/p flag is at 17.
            if (strInput[9] == ' ' && strInput[10] == ' ')
            {
                //  Old file format, convert from day format to date format 
                strOutput += strInput.Substring(7, 2);
                strOutput += " ";
                ushort tensPlace = (ushort)(strInput[11] == ' ' ? 0 : strInput[11] - '0');
                ushort onesPlace = (ushort)(strInput[12] - '0');
                ushort hours = (ushort)(10 * tensPlace + onesPlace);
                // Twelve-hour time is converted to 24-hour: 'p' adds 12 except at 12 pm, and 12 am
                // becomes 0. For example, 12:30 am gives 00:30 and 3:07 pm gives 15:07.
                if ('p' == strInput[17] && 12 != hours)
                   hours += 12;
                if ('a' == strInput[17] && 12 == hours)
                   hours = 0;

                string sHours = String.Format(STRINGFORMAT, hours);
                strOutput += sHours;
                strOutput += ":";
                strOutput += strInput.Substring(14, 2);
            }
            else if (strInput[11] == ' ' && strInput[12] == ' ')
            {
                //  New file format, just replace blanks with "/" and ":".
                strOutput += strInput.Substring(9, 2);
                strOutput += " ";

                ushort tensPlace = (ushort)(strInput[13] == ' ' ? 0 : strInput[13] - '0');
                ushort onesPlace = (ushort)(strInput[14] - '0');
                ushort hours = (ushort)(10 * tensPlace + onesPlace);
                if ('p' == strInput[19] && 12 != hours)
                    hours += 12;
                if ('a' == strInput[19] && 12 == hours)
                    hours = 0;

                string sHours = String.Format("{0:D2}", hours);
                strOutput += sHours;
                strOutput += ":";
                strOutput += strInput.Substring(16, 2);
            }
            else
            {
                // Input matching neither layout returns empty, discarding the month and day
                // already assembled.
                strOutput = String.Empty;
            }
            strOutputNew = strOutput;
        }
        /// <summary>
        /// Close(excel)
        /// </summary>
        private static void close_BIFF(FpSpread fpSpread)
        {
            return;
        }

        #region Array Type Helpers (from QUANT_SUBS.C)
        /// <summary>
        /// Least-squares line forced through the origin: intercept 0 and slope Σxy / Σx². For
        /// example, x {1,2} and y {2,4} give Σxy 10 and Σx² 5, so the slope is 2. With no points,
        /// or all x zero, it returns false with zero coefficients and the infinite-slope message.
        /// </summary>
        internal static Boolean DoOriginRegr(out string strError,
                                    double[] x, double[] y, Int16 numPoints, out double[] coeff,
                                    Int16 i16Param)
        {
            strError = string.Empty;
            coeff = new double[2];

            if (numPoints > 0)
            {
                double sum_xsq = 0.0, sum_xy = 0.0;

                for (short i = 0; i < numPoints; i++)
                {
                    sum_xy += x[i] * y[i];
                    sum_xsq += x[i] * x[i];
                }
                coeff[0] = 0.0;
                if (0.0 != sum_xsq)
                {
                    coeff[1] = sum_xy / sum_xsq;
                    return (true);
                }
            }
            coeff[1] = coeff[0] = 0;
            strError = global::CoreDA.Properties.Resources.IDS_QUANT_INFINITE_SLOPE;
            return (false);
        }
        /// <summary>
        /// Squared Pearson correlation from running sums: r = (nΣxy - ΣxΣy) / sqrt((nΣx² -
        /// (Σx)²)(nΣy² - (Σy)²)). For example, x {1,2,3} and y {2,4,7} give numerator 15 and
        /// factors 6 and 38, so r² = 225/228 ≈ 0.987.
        /// </summary>
        internal static void qstat_SqrCorrCoeff(out string strError,
                    double[] x, double[] y, Int16 numPoints, out double rslt, bool ForceOrig)
        {
            // y = mx + b

            strError = string.Empty;
            rslt = 0.0;
            if (numPoints >= 1)
            {
                // A single point counts as a perfect fit. Zero points, constant x or constant y
                // fall through to 0.
                if (numPoints == 1)
                {
                    rslt = 1.0;
                    return;
                }

                double sumX = 0.0, sumY = 0.0, sumXY = 0.0, sumX2 = 0.0, sumY2 = 0.0;
                for (ushort i = 0; i < numPoints; i++)
                {
                    sumX += x[i];
                    sumY += y[i];
                    sumXY += x[i] * y[i];
                    sumX2 += x[i] * x[i];
                    sumY2 += y[i] * y[i];
                }
                double xCrxC = numPoints * sumX2 - sumX * sumX;

                if (xCrxC > 0.0)
                {
                    double yCryC = numPoints * sumY2 - sumY * sumY;
                    if (yCryC > 0.0)
                    {
                        double denom = Math.Sqrt(xCrxC * yCryC);
                        if (denom > 0.0)
                        {
                            double r = (numPoints * sumXY - sumX * sumY)
                                    / denom;
                            rslt = r * r;
                            return;
                        }
                    }
                }
            }
            rslt = 0;
        }
        /// <summary>
        /// Origin-forced fit with intercept 0 and slope Σy / Σx. Here sum_y_x accumulates x and
        /// sum_x accumulates y. For example, x {1,3} and y {2,6} give 8/4 = 2. When Σx is 0, or
        /// there are no points, it returns false with the infinite-slope message.
        /// </summary>
        internal static Boolean DoXInvWeightedRegrOrigin(out string strError,
                                                double[] x, double[] y, Int16 numPoints, out double[] coeff,
                                            Int16 wParam)
        {
            strError = string.Empty;
            coeff = new double[2];
            if (numPoints > 0)
            {
                double sum_y_x = 0.0, sum_x = 0.0;
                for (Int16 i = 0; i < numPoints; i++)
                {
                    sum_y_x += x[i];
                    sum_x += y[i];
                }
                if (sum_y_x != 0.0)
                {
                    coeff[0] = 0;
                    coeff[1] = sum_x / sum_y_x;

                    return (true);
                }
            }
            coeff[0] = coeff[1] = 0;
            strError = global::CoreDA.Properties.Resources.IDS_QUANT_INFINITE_SLOPE;
            return (false);
        }
        /// <summary>
        /// Weighted coefficient of determination with weight w = 1/x. It computes (Σwxy -
        /// ΣwxΣwy/Σw)² divided by (Σwx² - (Σwx)²/Σw)(Σwy² - (Σwy)²/Σw). One point gives 1, and a
        /// zero denominator gives 0.
        /// </summary>
        internal static void qstat_InvWtRegCoefOfDet(out string strError,
                                                    double[] x,
                                                    double[] y,
                                                    Int16 numPoints,
                                                    out double rslt,
                                                    bool ForceOrig)
        {
            // CHECK FOR SINGULAR CASE YIELDING A CONSTANT
            strError = string.Empty;
            if (numPoints >= 1)
            {
                if (numPoints == 1)
                {
                    rslt = 1.0;
                    return;
                }

                double sumX = 0.0, sumY = 0.0, sumXY = 0.0, sumX2 = 0.0, sumY2 = 0.0, sumW = 0.0;

                for (ushort i = 0; i < numPoints; i++)
                {
                    // Any zero x makes its weight infinite, so the whole statistic returns 0
                    // immediately.
                    if (x[i] == 0.0)
                    {
                        rslt = 0;
                        return;
                    }
                    double weight = 1 / x[i];
                    sumW += weight;
                    sumX += weight * x[i];
                    sumY += weight * y[i];
                    sumXY += weight * x[i] * y[i];
                    sumX2 += weight * x[i] * x[i];
                    sumY2 += weight * y[i] * y[i];
                }

                double num = sumXY - sumX * sumY / sumW;
                num *= num;
                double den = (sumX2 - sumX * sumX / sumW) * (sumY2 - sumY * sumY / sumW);

                if (den != 0.0)
                {
                    num /= den;
                    rslt = num;
                    return;
                }
            }
            rslt = 0;
        }
        /// <summary>
        /// Average response factor: the slope is the mean of y/x and the intercept is 0. For
        /// example, x {1,2} and y {3,8} give (3 + 4) / 2 = 3.5. A zero x, or no points, returns
        /// false with the infinite-slope message.
        /// </summary>
        internal static Boolean DoAvgRespFactor(out string strError,
                                                double[] x, double[] y, Int16 numPoints, out double[] coeff,
                                                Int16 i16Param)
        {
            strError = string.Empty;
            coeff = new double[2];
            coeff[0] = 0;
            if (numPoints > 0)
            {
                double sum_respfac = 0.0;
                for (Int16 i = 0; i < numPoints; i++)
                {
                    if (x[i] == 0.0)
                    {
                        coeff[1] = 0;
                        strError = global::CoreDA.Properties.Resources.IDS_QUANT_INFINITE_SLOPE;
                        return (false);
                    }

                    sum_respfac += y[i] / x[i];
                }
                coeff[1] = sum_respfac / numPoints;
                return (true);
            }
            coeff[1] = 0;
            strError = global::CoreDA.Properties.Resources.IDS_QUANT_INFINITE_SLOPE;
            return (false);
        }
        /// <summary>
        /// Same weighted coefficient of determination as the 1/x version, but with weight w = 1/x².
        /// A zero x returns 0, a single point returns 1 and a zero denominator returns 0.
        /// </summary>
        internal static void qstat_InvSqWtRegCoefOfDet(out string strError,
                                                        double[] x,
                                                        double[] y,
                                                        Int16 numPoints,
                                                        out double rslt,
                                                        bool ForceOrig)
        {
            // CHECK FOR SINGULAR CASE YIELDING A CONSTANT
            strError = string.Empty;
            if (numPoints >= 1)
            {
                if (numPoints == 1)
                {
                    rslt = 1.0;
                    return;
                }

                double sumX = 0.0, sumY = 0.0, sumXY = 0.0, sumX2 = 0.0, sumY2 = 0.0, sumW = 0.0;

                for (ushort i = 0; i < numPoints; i++)
                {
                    if (x[i] == 0.0)
                    {
                        rslt = 0;
                        return;
                    }

                    double weight = (1 / x[i]) / x[i];
                    sumW += weight;
                    sumX += weight * x[i];
                    sumY += weight * y[i];
                    sumXY += weight * x[i] * y[i];
                    sumX2 += weight * x[i] * x[i];
                    sumY2 += weight * y[i] * y[i];
                }

                double num = sumXY - sumX * sumY / sumW;
                num *= num;
                double den = (sumX2 - sumX * sumX / sumW) * (sumY2 - sumY * sumY / sumW);

                if (den != 0.0)
                {
                    num /= den;
                    rslt = num;
                    return;
                }
            }
            rslt = 0;
        }
        /// <summary>
        /// Coefficient of variation of the response factors y/x, computed as sample standard
        /// deviation over mean. For example, factors {2,4} give sum 6, sum of squares 20 and
        /// variance (20 - 36/2)/1 = 2, so the result is √2 / 3 ≈ 0.471. Fewer than two points or a
        /// zero mean give -1.
        /// </summary>
        internal static void qstat_RatioVarCoeff(out string strError,
                            double[] x, double[] y, Int16 numPoints, out double rslt, bool ForceOrig)
        {
            // coefficient of variation of the response factors

            double[] respF = new double[RETRV_MAX + 1];

            strError = string.Empty;
            if (numPoints >= 2)
            {
                double sumOfRespF = 0.0, sumOfRespF2 = 0.0;
                // The loop covers at most RETRV_MAX points, the capacity of respF, while the mean
                // and variance still divide by numPoints.
                ushort N = (ushort)Math.Min((int)numPoints, RETRV_MAX);
                for (ushort i = 0; i < N; i++)
                {
                    // Any x at or below zero makes the response factor meaningless, so -1 is
                    // returned.
                    if (x[i] <= 0.0)
                    {
                        rslt = -1;
                        return;
                    }

                    respF[i] = y[i] / x[i];
                    sumOfRespF2 += respF[i] * respF[i];
                    sumOfRespF += respF[i];
                }
                double Ndbl = numPoints;
                double avg = sumOfRespF / numPoints;
                double var = (sumOfRespF2 - sumOfRespF * sumOfRespF / Ndbl) / (Ndbl - 1);

                // Rounding can make the sum-of-squares difference slightly negative, so it is
                // clamped to zero before the square root.
                if (var < 0.0)
                    var = 0.0;
                if (avg != 0.0)
                {
                    rslt = Math.Sqrt(var) / avg;
                    return;
                }
            }
            rslt = -1;
        }
        /// <summary>
        /// Fits a quadratic through HigherOrderRegression, with degree -2 when ForceOrig is set,
        /// then squares the unweighted correlation between observed y and fitted values. If the fit
        /// fails, rslt stays 0 and strError carries the fitter's message.
        /// </summary>
        internal static void qstat_QuadRegrCoeff(out string strError,
            double[] x, double[] y, Int16 numPoints, out double rslt, bool ForceOrig)
        {
            Int16 iparm = 2;
            double sxy = 0.0, sy_hat = 0.0, sy = 0.0, sd = 0.0;
            double ssy = 0.0, ssd = 0.0;
            rslt = 0.0;

            if (ForceOrig)
                iparm = -2;
            double[] folamcoef;
            if (!(HigherOrderRegression(out strError, x, y, numPoints, out folamcoef, iparm)))
                return;
            rslt = 0.0;
            double folampz;
            for (Int16 i = 0; i < numPoints; i++)
            {
                folampz = 1;
                sd += folampz;
                sy += y[i] * folampz;
                sy_hat += (folamcoef[0] + x[i] * folamcoef[1] + x[i] * x[i] * folamcoef[2]) * folampz;
            }
            // fymean holds the mean of the fitted values and fzmean the mean of the observed
            // values.
            double fymean = sy_hat / sd;
            double fzmean = sy / sd;
            for (Int16 i = 0; i < numPoints; i++)
            {
                folampz = 1;
                double _y = folamcoef[0] + x[i] * folamcoef[1] + x[i] * x[i] * folamcoef[2];
                double _t = y[i] - fzmean;
                double folamtemp2 = _y - fymean;
                sxy += _t * folamtemp2 * folampz;
                ssy += _t * _t * folampz;
                ssd += folamtemp2 * folamtemp2 * folampz;
            }
            rslt = sxy / Math.Sqrt(ssy * ssd);
            rslt = rslt * rslt;
        }
        /// <summary>
        /// Polynomial least squares of degree |i16Param|. Normal-equation entry [i,j] is Σx^(i+j),
        /// the right side of row i is Σx^i·y, and Eliminate solves the system so that coeff[k]
        /// multiplies x^k. For example, x {0,1,2} and y {1,2,5} at degree 2 give power sums
        /// 3,3,5,9,17 and right sides 8,12,22, solving to coeff {1,0,1}. The fixed 5×6 matrix and
        /// nine power sums limit the degree to 4.
        /// </summary>
        internal static Boolean HigherOrderRegression(out string strError,
                        double[] x, double[] y, Int16 numPoints, out double[] coeff, Int16 i16Param)
        {
            double[,] g_quantpn_a = new double[5, 6];
            double[] g_sum = new double[5];
            double[] temp = new double[9];

            strError = string.Empty;
            coeff = new double[Math.Abs(i16Param) + 1];
            // The point-count check uses i16Param as passed, before its sign is removed.
            if (numPoints <= i16Param)
            {
                strError = global::CoreDA.Properties.Resources.IDS_QUANT_TOO_FEW_POINTS;
                return (false);
            }
            Int16 i, j;
            bool forced = (i16Param < 0);   // flag for forced lstsq fit to origin
            if (forced)
                i16Param = (short)(-i16Param);
            for (j = 0; j <= i16Param << 1; j++)
            {
                temp[j] = 0.0;
                if (j <= i16Param)
                    g_sum[j] = 0.0;
            }

            for (i = 0; i < numPoints; i++)
            {
                double xx = 1.0;
                // xx steps through x^0 to x^(2·degree), so temp[j] collects Σx^j and g_sum[j]
                // collects Σx^j·y.
                for (j = 0; j <= i16Param << 1; j++)
                {
                    if (j <= i16Param)
                        g_sum[j] += xx * y[i];

                    temp[j] += xx;
                    xx *= x[i];
                }
            }
            for (i = 0; i <= i16Param; i++)
            {
                for (j = 0; j <= i16Param; j++)
                    g_quantpn_a[i, j] = temp[i + j];

                g_quantpn_a[i, (int)i16Param + 1] = g_sum[i];
            }
            if (forced)
            {
                // For a forced fit, row 0 becomes 1·b0 = 0 because its right-hand-side column is
                // among those zeroed, which pins the constant term at zero. Column 0 of the other
                // rows is set to 1, which has no effect once b0 is 0.
                for (i = 0; i <= i16Param; i++)
                {
                    g_quantpn_a[0, i + 1] = 0;
                    g_quantpn_a[i, 0] = 1;
                }
            }
            // A zero pivot in Eliminate is reported as a failed polynomial fit.
            if ((Eliminate(g_quantpn_a, (short)(i16Param + 1))) == -1)
            {
                strError = global::CoreDA.Properties.Resources.IDS_QUANT_NO_POLYFIT;
                return (false);
            }
            for (i = 0; i <= i16Param; i++)
                coeff[i] = g_quantpn_a[i, i16Param + 1];

            return (true);
        }
        /// <summary>
        /// Solve an augmented matrix by elimination and back substitution
        /// </summary>
        /// <param name="A"></param>
        /// <param name="nRows"></param>
        /// <returns>0 on success, -1 on a zero pivot</returns>
        private static short Eliminate(double[,] A, short nRows)
        {
            // For each pivot column, every remaining row is divided by its own entry in that
            // column, and the rows below then subtract the pivot row, leaving an upper-triangular
            // matrix with a unit diagonal. There is no row swapping, so any zero in the pivot
            // column among the remaining rows returns -1. Back substitution writes the solution
            // into column nRows. solution holds five values, so nRows must not exceed 5.
            Int16 row, i, col;
            double pivot;
            double[] solution = new double[5];

            for (row = 0; row < nRows; row++)
            {
                for (i = row; i < nRows; i++)
                {
                    if ((pivot = A[i, row]) == 0.0)
                        return -1;

                    for (col = row; col <= nRows; col++)
                        A[i, col] /= pivot;
                }
                for (i = (short)(row + 1); i < nRows; i++)
                {
                    for (col = row; col <= nRows; col++)
                        A[i, col] -= A[row, col];
                }
            }

            // Works upward from the last row, subtracting each known solution times its
            // coefficient from the row's right-hand side.
            for (row = (short)(nRows - 1); row >= 0; row--)
            {
                solution[row] = A[row, nRows];
                for (Int16 k = (short)(nRows - 2); k >= row; k--)
                    solution[row] -= A[row, k + 1] * solution[k + 1];
            }

            for (row = 0; row < nRows; row++)
                A[row, nRows] = solution[row];

            return 0;
        }
        /// <summary>
        /// Weighted quadratic least squares with weight 1/x. temp[k] holds Σx^(k-1) and sum[i]
        /// holds Σx^(i-1)·y, so matrix entry [i,j] = Σ(1/x)x^(i+j). At least three points are
        /// required, a negative i16Param forces the origin as in HigherOrderRegression, and any
        /// zero x produces infinite sums.
        /// </summary>
        internal static Boolean QuadInverseRegression(out string strError,
                                double[] x, double[] y, Int16 numPoints, out double[] coeff,
                                Int16 i16Param)
        {
            double[,] g_quantpn_a = new double[5, 6];
            double[] temp = new double[9];
            double[] sum = new double[5];
            Int16 i, j;
            const Int16 MATSIZE = 2;
            strError = string.Empty;
            coeff = new double[MATSIZE + 1]; 
            if (numPoints <= MATSIZE)
            {
                strError = global::CoreDA.Properties.Resources.IDS_QUANT_TOO_FEW_POINTS;
                return false;
            }

            bool forced = (i16Param < 0);   // flag for forced lstsq fit to origin

            for (j = 0; j <= MATSIZE << 1; j++)
            {
                temp[j] = 0;
                if (j <= MATSIZE)
                    sum[j] = 0;
            }

            for (i = 0; i < numPoints; i++)
            {
                sum[0] += y[i] / x[i];
                sum[1] += y[i];
                sum[2] += y[i] * x[i];
                temp[0] += 1 / x[i];
                ++temp[1];
                temp[2] += x[i];
                temp[3] += x[i] * x[i];
                temp[4] += x[i] * x[i] * x[i];
            }

            for (i = 0; i <= MATSIZE; i++)
            {
                for (j = 0; j <= MATSIZE; j++)
                    g_quantpn_a[i, j] = temp[i + j];

                g_quantpn_a[i, MATSIZE + 1] = sum[i];
            }
            if (forced)
            {
                for (i = 0; i <= MATSIZE; i++)
                {
                    g_quantpn_a[0, i + 1] = 0;
                    g_quantpn_a[i, 0] = 1;
                }
            }
            if ((Eliminate(g_quantpn_a, (short)(MATSIZE + 1))) == -1)
            {
                strError = global::CoreDA.Properties.Resources.IDS_QUANT_NO_POLYFIT;
                return (false);
            }
            for (i = 0; i <= MATSIZE; i++)
                coeff[i] = g_quantpn_a[i, MATSIZE + 1];

            return (true);
        }
        /// <summary>
        /// Squared weighted correlation between observed y and the 1/x-weighted quadratic fit,
        /// using the same 1/x weights for the means and sums. If the fit fails, rslt stays 0 and
        /// strError carries the fitter's message.
        /// </summary>
        internal static void qstat_QdRegInvCoeff(out string strError,
                                                 double[] x,
                                                double[] y,
                                                Int16 numPoints,
                                                out double rslt,
                                                bool ForceOrig)
        {
            Int16 iparm = 2;
            double sxy = 0.0, sy_hat = 0.0, sy = 0.0, sd = 0.0;
            double ssy = 0.0, ssd = 0.0;

            rslt = 0;

            if (ForceOrig)
                iparm = -2;

            double[] folamcoef;
            if (!(QuadInverseRegression(out strError, x, y, numPoints, out folamcoef, iparm)))
                return;
            rslt = 0;
            for (Int16 i = 0; i < numPoints; i++)
            {
                double folampz = 1 / x[i];
                sd += folampz;
                sy += y[i] * folampz;
                sy_hat += (folamcoef[0] + x[i] * folamcoef[1] + x[i] * x[i] * folamcoef[2]) * folampz;
            }
            double fymean = sy_hat / sd;
            double fzmean = sy / sd;
            for (Int16 i = 0; i < numPoints; i++)
            {
                double folampz = 1 / x[i];
                double folamytru = folamcoef[0] + x[i] * folamcoef[1] + x[i] * x[i] * folamcoef[2];
                double folamytemp = y[i] - fzmean;
                double folamyhatmyh = folamytru - fymean;
                sxy += folamytemp * folamyhatmyh * folampz;
                ssy += folamytemp * folamytemp * folampz;
                ssd += folamyhatmyh * folamyhatmyh * folampz;
            }
            rslt = sxy / Math.Sqrt(ssy * ssd);
            rslt = rslt * rslt;
        }
        /// <summary>
        /// Weighted quadratic least squares with weight 1/x². temp[k] holds Σx^(k-2) and sum[i]
        /// holds Σx^(i-2)·y, so matrix entry [i,j] = Σ(1/x²)x^(i+j). At least three points are
        /// required, a negative i16Param forces the origin, and any zero x produces infinite sums.
        /// </summary>
        internal static Boolean QuadInvSqRegression(out string strError,
                double[] x, double[] y, Int16 numPoints, out double[] coeff,
                Int16 i16Param)
        {
            double[,] g_quantpn_a = new double[5, 6];
            double[] temp = new double[9];
            double[] sum = new double[5];

            Int16 i, j;
            const Int16 MATSIZE = 2;
            coeff = new double[MATSIZE + 1];
            if (numPoints <= MATSIZE)
            {
                // On this early return strError carries the too-few-points message, since the
                // empty assignment only comes after the check.
                strError = global::CoreDA.Properties.Resources.IDS_QUANT_TOO_FEW_POINTS;
                return (false);
            }

            strError = string.Empty;

            bool forced = (i16Param < 0);   // flag for forced lstsq fit to origin

            for (j = 0; j <= MATSIZE << 1; j++)
            {
                temp[j] = 0.0;
                if (j <= MATSIZE)
                    sum[j] = 0.0;
            }
            for (i = 0; i < numPoints; i++)
            {
                sum[0] += y[i] / x[i] / x[i];
                sum[1] += y[i] / x[i];
                sum[2] += y[i];

                temp[0] += 1 / x[i] / x[i];
                temp[1] += 1 / x[i];
                ++temp[2];
                temp[3] += x[i];
                temp[4] += x[i] * x[i];
            }
            for (i = 0; i <= MATSIZE; i++)
            {
                for (j = 0; j <= MATSIZE; j++)
                    g_quantpn_a[i, j] = temp[i + j];

                g_quantpn_a[i, (int)MATSIZE + 1] = sum[i];
            }
            if (forced)
            {
                for (i = 0; i <= MATSIZE; i++)
                {
                    g_quantpn_a[0, i + 1] = 0;
                    g_quantpn_a[i, 0] = 1;
                }
            }
            if ((Eliminate(g_quantpn_a, (short)(MATSIZE + 1))) == -1)
            {
                strError = global::CoreDA.Properties.Resources.IDS_QUANT_NO_POLYFIT;
                return (false);
            }
            for (i = 0; i <= MATSIZE; i++)
                coeff[i] = g_quantpn_a[i, MATSIZE + 1];

            return (true);
        }
        /// <summary>
        /// Squared weighted correlation between observed y and the 1/x²-weighted quadratic fit,
        /// using 1/x² weights throughout. If the fit fails, rslt stays 0 and strError carries the
        /// fitter's message.
        /// </summary>
        internal static void qstat_QdRegInvSqCoeff(out string strError, 
                            double[] x, double[] y, Int16 numPoints, out double rslt, bool ForceOrig)
        {
            Int16 iparm = 2;
            double sxy = 0.0, sy_hat = 0.0, sy = 0.0, sd = 0.0;
            double ssy = 0.0, ssd = 0.0;
            double[] folamcoef;

            rslt = 0;

            if (ForceOrig)
                iparm = -2;
            if (!(QuadInvSqRegression(out strError, x, y, numPoints, out folamcoef, iparm)))
                return;
            rslt = 0;
            for (Int16 i = 0; i < numPoints; i++)
            {
                double folampz = 1 / (x[i] * x[i]);
                sd += folampz;
                sy += y[i] * folampz;
                sy_hat += (folamcoef[0] + x[i] * folamcoef[1] + x[i] * x[i] * folamcoef[2]) * folampz;
            }
            double fymean = sy_hat / sd;
            double fzmean = sy / sd;
            for (Int16 i = 0; i < numPoints; i++)
            {
                double folampz = 1 / (x[i] * x[i]);
                double folamytru = folamcoef[0] + x[i] * folamcoef[1] + x[i] * x[i] * folamcoef[2];
                double folamytemp = y[i] - fzmean;
                double folamyhatmyh = folamytru - fymean;
                sxy += folamytemp * folamyhatmyh * folampz;
                ssy += folamytemp * folamytemp * folampz;
                ssd += folamyhatmyh * folamyhatmyh * folampz;
            }
            rslt = sxy / Math.Sqrt(ssy * ssd);
            rslt = rslt * rslt;
        }
        #endregion Array Type Helpers


    }
}
