/*
 * Handles script commands that copy values out of mass spectra and chromatograms into
 * command-processor variables, set peak-detection parameters, create a file object and insert one
 * data object into another. The static handlers read positional arguments through
 * OBJ_BASECLASS.CP_PARAM, check them, and throw CommandProcessorException with a resource key when
 * input is missing or out of range. The get_MS and get_CGRAM handlers turn a keyword into a
 * numeric option with DetermineGetscalarsKeyword and work on the last spectrum or chromatogram in
 * the object's list. They fill an MSDA_EXTREMA_RECORD that SetResultVariables publishes. The init
 * handlers forward through a static wrapper to an instance method on the client's CoreDA module,
 * which writes into the shared genie settings object.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.PBMSearch;
using GenieIntegrator;

using CommandType = System.String;
using CMDFLAGBITS = System.UInt32;
using GENIE_EVT_T = System.UInt32;
using GENIE_FLAG_T = System.UInt32;
using OBJ_ID_T = System.UInt32;
using OBJ_SIZE_T = System.UInt32;
using MSDA_EXTREMA_RECORD = CoreDA.MSDA_EXTREMA_RECORD;
using OBJ_QUICKSILVERFILE = CoreDA.OBJ_QUICKSILVERFILE;
using Properties = CoreDA.Properties;
using MassSpectrum = Agilent.MassSpectrometry.MSDChem.MassSpectrum;
using Chromatogram = Agilent.MassSpectrometry.MSDChem.Chromatogram;

namespace DORMEREX
{
    public partial class CoreDA
    {
        /// <summary>
        /// Handler for reading values from a mass spectrum object: argument 1 is the option
        /// keyword, argument 2 the OBJ_MS, and arguments 3 to 5 depend on the option. Every branch
        /// that completes ends with the same done message.
        /// </summary>
        private static void da_command__get_MS(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // Extrema record shared by the boundary and maximum helpers; they fill it in place
            // before SetResultVariables reads it.
            MSDA_EXTREMA_RECORD gs = new MSDA_EXTREMA_RECORD();
            CoreDA.GETSCALARS_RESULTS results;
            CommandProcessor cp = cpClient.CP;

            // Resolution used to convert between stored X steps and m/z. GetMsMaxVals divides by
            // it and multiplies back, and option 4 divides the search value by it.
            double dMZResolutionInAMU = DataFileUtilities.GetMZResolutionInAMU(cp);

            results = new CoreDA.GETSCALARS_RESULTS();

            /******************************
             * Parse parameters
             *******************************/
            if(null == OBJ_BASECLASS.CP_PARAM(args, 1))
            {
                // ArgNameRequiredException
                throw new CommandProcessorException(
                "IDS_APLIC_BAD_GETSC_OPT",
                Properties.Resources.IDS_APLIC_BAD_GETSC_OPT);
            }

            // The keyword is required; a missing argument is rejected above before it is read
            // here.
            string szOption = OBJ_STRING.CP_STRINGPARAM(args, 1);
            short oOption;
            DetermineGetscalarsKeyword(cp, szOption, out oOption);
            OBJ_MS pMassSpec = OBJ_BASECLASS.CP_PARAM(args, 2) as OBJ_MS;
            // Only the last spectrum in the list is used, so commands act on the most recently
            // added one.
            MassSpectrum pActiveMS =
                pMassSpec.pMassSpectra[pMassSpec.pMassSpectra.Count - 1];

            switch(oOption)
            {
                // Option 0 reports the whole spectrum: boundaries come from the spectrum's own m/z
                // and ordinate ranges, and the maximum is searched over that full range.
                case 0:
                    {
                        // With getAllValsInRange false, GetMsMaxVals leaves xlow, xhigh, ylow and
                        // yhigh as set here and only adds xmax and y.
                        GetMsBoundaryVals(gs, pActiveMS);

                        /* With Mass Spectra, there is no select range so just give
                         * confirmation.
                        */
                        GetMsMaxVals(gs, pActiveMS, gs.xlow, gs.xhigh, false, dMZResolutionInAMU);
                        SetResultVariables(cp, gs, 1/* ie 1 MS object */);
                        // Only option 0 also publishes the GETS_ retention time, scan number and
                        // background variables.
                        SetMSInfoResultVariables(cp, pActiveMS);
                        break;
                    }
                case 2:  // RANGE = TIME/Lib index range
                    {
                        // Boundaries are read first so that they can act as defaults when argument
                        // 5 omits one or both ends of the range.
                        GetMsBoundaryVals(gs, pActiveMS);

                        double dLoLeft = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAMDEFAULT(args, 5, gs.xlow);
                        double dHiLeft = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAMDEFAULT(args, 5, gs.xhigh);

                        // Range checks: a negative low end or a zero-width range throws before any
                        // search. A reversed range such as 80 to 40 is not rejected here; no point
                        // can pass the filter in GetMsMaxVals, so all results come back as 0.
                        if(dLoLeft < 0.0/* Changed in Estes Park 2000 */)
                        {
                            throw new CommandProcessorException(
                            "IDS_APLIC_NEGATIVE_TIME",
                            Properties.Resources.IDS_APLIC_NEGATIVE_TIME);
                        }
                        else if(dLoLeft == dHiLeft)
                        {
                            throw new CommandProcessorException(
                            "IDS_APLIC_INVALID_RANGE",
                            Properties.Resources.IDS_APLIC_INVALID_RANGE);
                        }

                        // With getAllValsInRange true the record's bounds are replaced by the
                        // lowest and highest X and lowest Y actually found in the range.
                        GetMsMaxVals(gs, pActiveMS, dLoLeft, dHiLeft, true, dMZResolutionInAMU);
                        SetResultVariables(cp, gs, 1/* ie 1 MS object */);
                        break;
                    }
                // Option 1 returns one stored value: argument 3 picks X (0) or ordinate (1),
                // defaulting to 0, and argument 4 is a zero-based point index defaulting to 0.
                case 1:
                    {
                        /* options are 0 for time/index or 1 for ordinate */

                        /* check array bounds */
                        int ord;
                        if(null == OBJ_BASECLASS.CP_PARAM(args, 3))
                        {
                            ord = 0;
                        }
                        else
                        {
                            // Scalars arrive as doubles and are rounded, so 0.6 selects 1 and 1.4
                            // selects 1.
                            ord = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 3));
                        }

                        if(ord < 0 || ord > 1)
                        {
                            /* ord must be 0 or 1 */
                            throw new CommandProcessorException(
                            "IDS_APLIC_0_OR_1",
                            Properties.Resources.IDS_APLIC_0_OR_1);
                        }

                        int index;
                        if(null == OBJ_BASECLASS.CP_PARAM(args, 4))
                        {
                            index = 0;
                        }
                        else
                        {
                            index = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 4));
                        }

                        // Index must lie in 0 to size - 1; for a 200-point spectrum, 200 throws.
                        if(index < 0 || index >= pActiveMS.GetSize())
                        {
                            throw new CommandProcessorException(
                            "IDS_APLIC_INDEX_ERR",
                            Properties.Resources.IDS_APLIC_INDEX_ERR);
                        }

                        /* return selected endpoint */
                        double dValue;
                        // SelectMsVal receives the OBJ_MS wrapper and not pActiveMS; the shown
                        // code does not say which spectrum in its list it reads.
                        SelectMsVal(pMassSpec, index, (short)ord, out dValue);

                        cp.SetScalar(g_Value, dValue);
                        break;
                    }

                // Option 3 publishes library search results for one hit; argument 3 is a one-based
                // hit number, defaulting to the first hit.
                case 3:  // RESULT
                    {
                        int hitNumber;
                        if(null != OBJ_BASECLASS.CP_PARAM(args, 3))
                        {
                            hitNumber = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 3));
                        }
                        else
                        {
                            hitNumber = 1;
                        }

                        // If the spectrum was never searched or the hit number is out of range,
                        // PbmGetScalarResults returns early and the fields below keep whatever
                        // values the new GETSCALARS_RESULTS holds.
                        PbmGetScalarResults(pActiveMS.m_PbmSearchResults, hitNumber, results);
                        cp.SetScalar("NUM_HITS", results.numHits);
                        cp.SetScalar("QUALITY", results.maxQual);
                        cp.SetScalar(g_Melt_Pt, results.meltPt);
                        cp.SetScalar(g_Boil_Pt, results.boilPt);
                        cp.SetScalar(g_Mol_Wt, results.MolWt);
                        cp.SetScalar(g_Ret_Index, results.RetIx);
                        cp.SetScalar("ENTRY_NUM", results.libEntryNum);
                        string szFormat = g_CasFormat;
                        int cas1;
                        short cas2, cas3;
                        // The CAS number is split into its three parts so that the format string
                        // can place each part separately.
                        ExplodeCASNumber(results.CASNo,
                         out cas1, out cas2, out cas3);

                        string strCasNumber = string.Format(szFormat, cas1, cas2, cas3);
                        cp.SetString(g_Cas_NumDollar, strCasNumber);
                        string pHitString = results.hitName;
                        cp.SetString(g_Hit_NameDollar, pHitString);
                        cp.SetString("LIB$", results.libName);
                        cp.SetScalar("PBM_K", results.usK);
                        cp.SetScalar("PBM_DK", results.usdK);
                        cp.SetScalar("PBM_FLAG", results.usFlag);
                        cp.SetScalar("PBM_PURITY", results.usPercentPure);
                        cp.SetScalar("PBM_CONTAM", results.usContamination);
                        cp.SetScalar("PBM_CLASS1", results.usClass1Rel);
                        cp.SetScalar("PBM_TILT", results.usTilt);
                        cp.SetScalar("PBM_CLASS4", results.usClass4Rel);
                        break;
                    }
                // Option 4 finds the point nearest a given value: argument 3 defaults to 0, is
                // divided by the resolution, and is rounded to the stored X scale before the
                // binary search.
                case 4:
                    {
                        double dTime;
                        if(null == OBJ_BASECLASS.CP_PARAM(args, 3))
                        {
                            dTime = 0.0;
                        }
                        else
                        {
                            dTime = OBJ_SCALAR.CP_SCALARPARAM(args, 3);
                        }

                        // The search covers the whole store, from index 0 to size - 1, and the
                        // result is an index, not a value.
                        RetentionTimeBinarySearch(pActiveMS.Data.XYStore, 0, pActiveMS.GetSize() - 1,
                            Math.Round(dTime / dMZResolutionInAMU), out int i32Index);
                        cp.SetScalar(g_Nearest_Index, i32Index);
                        break;
                    }
            }

            cp.PutMsg(CPMessageType.CPMSG_NORMAL,
                Properties.Resources.IDS_DACOR_DONE);
        }

        /// <summary>
        /// Seeds the record with the spectrum's full m/z range and ordinate range; both range-based
        /// options rely on these as defaults.
        /// </summary>
        private static void GetMsBoundaryVals(MSDA_EXTREMA_RECORD gs, MassSpectrum massSpectrum)
        {
            massSpectrum.GetMzRange(out gs.xlow, out gs.xhigh);
            massSpectrum.GetOrdinateRange(out gs.ylow, out gs.yhigh);
        }

        /// <summary>
        /// Scans every point once, keeping those whose X lies inside the bounds after the bounds
        /// are converted to stored X units. It finds the largest Y and its X and, on request, the
        /// lowest and highest X and the lowest Y in range. Results are converted back to m/z by
        /// multiplying by the resolution.
        /// </summary>
        private static void GetMsMaxVals(MSDA_EXTREMA_RECORD gs, MassSpectrum massSpectrum, double loSearchBound,
            double hiSearchBound, bool getAllValsInRange, double dMZResolutionInAMU)
        {
            bool bHasOverallMax = false;
            double xmax_nondim = 0.0;
            // Start values sit far outside any real data, so the first point in range replaces
            // them.
            double ymax = -1.0e300;
            double xMaxInRange = -1.0e300;
            double loXInRange = 1.0e300;
            double yMinInRange = TAB_HUGE_VAL;

            double dTimeRes = dMZResolutionInAMU;
            // Example: with a resolution of 0.1, bounds 50 to 100 become 500 to 1000 in the stored
            // X scale that GetXData returns.
            double dLoSearchBound = loSearchBound / dTimeRes;
            double dHiSearchBound = hiSearchBound / dTimeRes;

            // i holds the size, read once, and j walks every point index from 0.
            for(uint i = (uint)massSpectrum.GetSize(), j = 0; j < i; ++j)
            {
                // Get X value (m/z) from compiled XData array
                massSpectrum.GetXData((int)j, out double x_dpCompiledXData);
                if((x_dpCompiledXData < dLoSearchBound) ||
                   (x_dpCompiledXData > dHiSearchBound))
                {
                    continue;  // outside active X-range of interest
                }

                // Get Y value (intensity) from compiled XData array
                massSpectrum.GetYData((int)j, out double y_dpCompiledYData);
                // Strict comparison keeps the first point among equal maxima, so ties report the
                // lowest-index X.
                if(y_dpCompiledYData > ymax)
                {
                    // Set when any point passes the range filter, since every real intensity
                    // exceeds the start value of -1e300.
                    bHasOverallMax = true;
                    xmax_nondim = x_dpCompiledXData;
                    ymax = y_dpCompiledYData;
                }

                if(getAllValsInRange == true)
                {
                    if(y_dpCompiledYData < yMinInRange)
                    {
                        yMinInRange = y_dpCompiledYData;
                    }

                    if(x_dpCompiledXData > xMaxInRange)
                    {
                        xMaxInRange = x_dpCompiledXData;
                    }

                    if(x_dpCompiledXData < loXInRange)
                    {
                        loXInRange = x_dpCompiledXData;
                    }
                }
            }

            // When no point fell inside the range, every result is set to 0 rather than leaving
            // the sentinel values visible.
            if(bHasOverallMax == false)
            {
                double dNewValue = 0.0;

                loXInRange = dNewValue;
                xMaxInRange = dNewValue;
                yMinInRange = dNewValue;
                ymax = dNewValue;
                xmax_nondim = dNewValue;
            }

            // Example: a peak stored at X 1234 with resolution 0.1 gives 123.4 as xmax.
            gs.xmax = dMZResolutionInAMU * xmax_nondim;
            gs.y = ymax;

            if(getAllValsInRange == true)
            {
                gs.xlow = (double)loXInRange * dTimeRes;
                gs.xhigh = (double)xMaxInRange * dTimeRes;
                gs.ylow = yMinInRange;
                // The upper Y bound in range is the maximum found above, so it needs no separate
                // tracking.
                gs.yhigh = ymax;
            }
        }

        /// <summary>
        /// Writes the extrema record into the fixed script variables; XVAL and YVAL hold the
        /// position and height of the maximum.
        /// </summary>
        private static void SetResultVariables(CommandProcessor cp, MSDA_EXTREMA_RECORD gs, Int16 nObjs)
        {
            cp.SetScalar("XLOW", gs.xlow);
            cp.SetScalar("YLOW", gs.ylow);
            cp.SetScalar("XHIGH", gs.xhigh);
            cp.SetScalar("YHIGH", gs.yhigh);
            cp.SetScalar("XVAL", gs.xmax);
            cp.SetScalar("YVAL", gs.y);
            cp.SetScalar("NOBJECTS", nObjs);
        }

        /// <summary>
        /// Publishes spectrum details that depend on its subtype. Subtypes other than average and
        /// experimental set only GETS_BKG.
        /// </summary>
        private static void SetMSInfoResultVariables(CommandProcessor cp, MassSpectrum massSpectrum)
        {
            double dRetTime_start, dRetTime_end;

            ObjMassSpectrumSubtype massSpectrumSubType =
                massSpectrum.GetSubType();

            // An averaged spectrum spans a time range, so it reports start and end times and sets
            // the single-scan variables to -1.
            if(ObjMassSpectrumSubtype.OBJ_MS_AVERAGE == massSpectrumSubType)
            {
                massSpectrum.GetTimeRangeMin(out dRetTime_start, out dRetTime_end);
                cp.SetScalar("GETS_START_TIME", dRetTime_start);
                cp.SetScalar("GETS_END_TIME", dRetTime_end);
                cp.SetScalar("GETS_RET_TIME", -1.0);
                cp.SetScalar("GETS_SCAN_NUM", -1.0);
            }
            else if(ObjMassSpectrumSubtype.OBJ_MS_EXPERIMENTAL == massSpectrumSubType)
            {
                // An experimental spectrum is one scan, so its retention time is taken from the
                // start of its time range.
                massSpectrum.GetScanNumber(out uint uiScanNumber);
                cp.SetScalar("GETS_SCAN_NUM", uiScanNumber);
                massSpectrum.GetTimeRangeMin(out dRetTime_start, out dRetTime_end);
                cp.SetScalar("GETS_RET_TIME", dRetTime_start);
            }

            string szModifications = massSpectrum.GetModificationString();
            // GETS_BKG becomes 1 when the modification string contains a hyphen and 0 otherwise.
            double dModFlag = szModifications.IndexOf("-") < 0 ? 0.0 : 1.0;
            cp.SetScalar("GETS_BKG", dModFlag);
        }

        /// <summary>
        /// Performs a binary search of the X values of ifxStore to find
        /// the point with retention time closest to search_retention_time.
        /// </summary>
        /// <param name="ifxStore"></param>
        /// <param name="startIndex0"></param>
        /// <param name="endIndex0"></param>
        /// <param name="search_retention_time"></param>
        /// <param name="i32Index"></param>
        private static void RetentionTimeBinarySearch(IFXStore ifxStore, int startIndex0, int endIndex0,
            double search_retention_time, out int i32Index)
        {
            // i and high bracket the search; newi is the probe index and ends as the answer.
            int i, high, newi = -1;
            double time;
            int i1;
            IXYStore ixyStore = ifxStore;

            i = startIndex0;
            high = endIndex0;

            // Values before the first point clamp to startIndex0 and values after the last point
            // clamp to endIndex0, so the loop below only runs for values within the stored range.
            time = ixyStore.GetX(i);
            if(search_retention_time < time)
            {
                i32Index = i;
                return;
            }

            time = ixyStore.GetX(high);
            if(search_retention_time > time)
            {
                i32Index = high;
                return;
            }

            i1 = 0;
            while(true)
            {
                // The loop keeps X[i] <= target < X[high] and halves the gap. When the midpoint
                // equals i the two are adjacent and high is taken as the candidate.
                newi = (i + high) / 2;
                if(newi == i)
                {
                    newi = high;
                    break;
                }

                time = ixyStore.GetX(newi);
                // A value within 1e-6 of the target ends the search at that index.
                if(Math.Abs(search_retention_time - time) < 0.000001)
                {
                    break;
                }

                if(search_retention_time < time)
                {
                    high = newi;
                }
                else
                {
                    i = newi;
                }

                i1++;
            }

            // The candidate is compared with the point before it, and the closer one wins.
            // Example: X values 0, 10, 20, 30 and target 12 end with candidate 2 (20); 20 - 12 = 8
            // is more than 12 - 10 = 2, so index 1 is returned.
            if(newi > 0)
            {
                double val1, val2;
                val2 = ixyStore.GetX(newi);
                val1 = ixyStore.GetX(newi - 1);
                // On an exact tie between the two neighbours the later index is kept.
                if((val2 - search_retention_time) > (search_retention_time - val1))
                {
                    newi--;
                }
            }

            i32Index = newi;
        }

        /// <summary>
        /// This function maps the results object into a set of variables. It will also check if the results
        /// object is actually searched or not it if isn't the function just goes on, so it is safe to use
        /// </summary>
        /// <param name="refResults"></param>
        /// <param name="resultNumber"></param>
        /// <param name="getScalarsResults"></param>
        private static void PbmGetScalarResults(CPbmSearchResults refResults, Int32 resultNumber,
            GETSCALARS_RESULTS getScalarsResults)
        {
            // The header starts empty so that the copy below reads its defaults if the header read
            // fails to fill it.
            LIBDF_HEADERRECORD headerData = new LIBDF_HEADERRECORD();

            // Unsearched or missing results give an empty library name and leave every other field
            // untouched.
            if((refResults == null) || (refResults.m_usSearched == false))
            {
                getScalarsResults.libName = "";
                return;
            }

            getScalarsResults.libName = refResults.m_MSDatabaseName;
            UInt16 numResults = (UInt16)refResults.Count;
            // Hit numbers are one-based: with 5 hits, 1 to 5 are accepted and 0 or 6 return with
            // only libName set.
            if(resultNumber < 1 || resultNumber > numResults)
            {
                return;
            }

            getScalarsResults.numHits = numResults;
            DAPBM_ONEPBMHIT pbmHit = refResults[resultNumber - 1];

            // QUALITY is taken from the hit's Class4 field.
            getScalarsResults.maxQual = pbmHit.pbmPart.Class4;
            getScalarsResults.libEntryNum = pbmHit.pbmPart.headerIndex;

            /* Read the library entry header record to get the additional fields */
            CPbmMsDb dbLib = new CPbmMsDb();
            // The library is opened by name for a single header read; finally closes it even when
            // the open or the read throws.
            try
            {
                dbLib.OpenLibrary(getScalarsResults.libName, (Int16)0);
                /* Read the correct header using the header index */
                dbLib.LibReadHeader(getScalarsResults.libEntryNum, ref headerData);
            }
            finally
            {
                dbLib.CloseLibrary();
            }

            // Header fields supply the compound properties; the per-hit search scores come from
            // pbmPart below.
            getScalarsResults.meltPt = headerData.meltPt;
            getScalarsResults.boilPt = headerData.boilPt;
            getScalarsResults.CASNo = headerData.CASnumber;
            getScalarsResults.MolWt = headerData.weight;
            getScalarsResults.RetIx = headerData.retIndex;
            getScalarsResults.hitName = headerData.name;

            // Search scores are cast to ushort before being stored.
            getScalarsResults.usK = (ushort)pbmHit.pbmPart.KValue;
            getScalarsResults.usdK = (ushort)pbmHit.pbmPart.DeltaK;
            getScalarsResults.usFlag = (ushort)pbmHit.pbmPart.NumFlag;
            getScalarsResults.usPercentPure = (ushort)pbmHit.pbmPart.MinRho;
            getScalarsResults.usContamination = (ushort)pbmHit.pbmPart.Contam;
            getScalarsResults.usClass1Rel = (ushort)pbmHit.pbmPart.Class1;
            getScalarsResults.usTilt = (ushort)pbmHit.pbmPart.preTiltRel;
            getScalarsResults.usClass4Rel = (ushort)pbmHit.pbmPart.postTiltRel;
        }

        /// <summary>
        /// Chromatogram counterpart of da_command__get_MS, with the same argument layout. Options
        /// 0, 1, 2 and 4 are handled, and any other option value throws the bad-option error.
        /// </summary>
        public static void da_command__get_CGRAM(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            MSDA_EXTREMA_RECORD gs = new MSDA_EXTREMA_RECORD();
            CommandProcessor cp = cpClient.CP;

            // Time resolution converts stored X steps to minutes for option 1 and converts minutes
            // back for option 4.
            double dTimeResolutionInMinutes = DataFileUtilities.GetTimeResolutionInMinutes(cp);

            /******************************
             * Parse parameters
             *******************************/
            if(null == OBJ_BASECLASS.CP_PARAM(args, 1))
            {
                // ArgNameRequiredException
                throw new CommandProcessorException(
                "IDS_APLIC_BAD_GETSC_OPT",
                Properties.Resources.IDS_APLIC_BAD_GETSC_OPT);
            }

            string szOption = OBJ_STRING.CP_STRINGPARAM(args, 1);
            short oOption;
            DetermineGetscalarsKeyword(cp, szOption, out oOption);

            OBJ_CHROMATOGRAM pChrom = OBJ_BASECLASS.CP_PARAM(args, 2) as OBJ_CHROMATOGRAM;
            Chromatogram pActiveChrom =
                pChrom.pChromatograms[pChrom.pChromatograms.Count - 1];

            switch(oOption)
            {
                case 0:  /* EXTREMA */

                    // Boundaries come from the chromatogram's own time and ordinate range;
                    // ChromatogramGetExtrema then adds the maximum over that whole range.
                    GetChromatogramBoundaryVals(gs, pActiveChrom);

                    /**  With chromatograms, there is no select range so just use the
                     *   information above. */
                    pActiveChrom.ChromatogramGetExtrema(gs, gs.xlow, gs.xhigh, false);
                    SetResultVariables(cp, gs, 1/* ie 1 Chromatogram */);
                    break;

                case 2:  /* RANGE */

                    GetChromatogramBoundaryVals(gs, pActiveChrom);
                    // Argument 5 supplies the time range, with either end defaulting to the full
                    // chromatogram bound read above.
                    double dLoLeft = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAMDEFAULT(args, 5, gs.xlow);
                    double dHiLeft = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAMDEFAULT(args, 5, gs.xhigh);

                    // Same checks as the spectrum range: a negative start or a zero-width range
                    // throws.
                    if(dLoLeft < 0.0/* Changed in Estes Park 2000 */)
                    {
                        throw new CommandProcessorException(
                        "IDS_APLIC_NEGATIVE_TIME",
                        Properties.Resources.IDS_APLIC_NEGATIVE_TIME);
                    }
                    else if(dLoLeft == dHiLeft)
                    {
                        throw new CommandProcessorException(
                        "IDS_APLIC_INVALID_RANGE",
                        Properties.Resources.IDS_APLIC_INVALID_RANGE);
                    }

                    // True asks ChromatogramGetExtrema to search only the given range.
                    pActiveChrom.ChromatogramGetExtrema(gs, dLoLeft, dHiLeft, true);
                    SetResultVariables(cp, gs, 1/* ie 1 Chromatogram */);
                    break;

                case 1: /* Check the array bounds: options here are for time/index (value 0)
                    or ordinate (value 1) */
                    {
                        short ord;
                        if(null == OBJ_BASECLASS.CP_PARAM(args, 3))
                        {
                            ord = 0;
                        }
                        else
                        {
                            // Rounded as in the spectrum handler; 1.4 selects 1 and 1.6 selects 2,
                            // which the check below rejects.
                            ord = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 3));
                        }

                        if(ord < 0 || ord > 1)
                        {
                            // is ord 0 or 1
                            throw new CommandProcessorException(
                            "IDS_APLIC_0_OR_1",
                            Properties.Resources.IDS_APLIC_0_OR_1);
                        }

                        int index;
                        if(null == OBJ_BASECLASS.CP_PARAM(args, 4))
                        {
                            index = 0;
                        }
                        else
                        {
                            index = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 4));
                        }

                        // Index must be below the point count; the cast makes the comparison a
                        // signed int comparison.
                        if(index < 0 || index >= (int)pActiveChrom.GetSize())
                        {
                            throw new CommandProcessorException(
                            "IDS_APLIC_INDEX_ERR",
                            Properties.Resources.IDS_APLIC_INDEX_ERR);
                        }

                        /* return selected endpoint */
                        double dRet;
                        /* Retention time */
                        if(ord == 0)
                        {
                            pActiveChrom.GetXData(index, out dRet);
                            // X is stored in resolution steps; with resolution 0.01, a stored 300
                            // is returned as 3.0 minutes. Ordinate values are returned unscaled.
                            dRet *= dTimeResolutionInMinutes;
                        }
                        else
                        {
                            pActiveChrom.GetYData(index, out dRet);
                        }
                        cp.SetScalar(g_Value, dRet);
                        break;
                    }
                case 4:  /* Endpoints */
                    {
                        int i32Index;

                        double dTimeToSearch;
                        if(null == OBJ_BASECLASS.CP_PARAM(args, 3))
                        {
                            dTimeToSearch = 0.0;
                        }
                        else
                        {
                            // Argument 3 is a time in minutes; missing means 0, which clamps to
                            // the first point.
                            dTimeToSearch = OBJ_SCALAR.CP_SCALARPARAM(args, 3);
                        }

                        // Example: 2.345 minutes at resolution 0.01 is 234.5, and Math.Round
                        // rounds to even, giving 234 as the value searched.
                        RetentionTimeBinarySearch(pActiveChrom.Data.XYStore, 0, (int)(pActiveChrom.GetSize() - 1),
                            Math.Round(dTimeToSearch / dTimeResolutionInMinutes), out i32Index);
                        cp.SetScalar(g_Nearest_Index, i32Index);
                        break;
                    }

                default:
                    {
                        throw new CommandProcessorException(
                            "IDS_APLIC_BAD_GETSC_OPT",
                            Properties.Resources.IDS_APLIC_BAD_GETSC_OPT);
                    }
            }

            cp.PutMsg(CPMessageType.CPMSG_NORMAL,
                Properties.Resources.IDS_DACOR_DONE);
        }

        /// <summary>
        /// Fills the record with the chromatogram's full time and ordinate ranges.
        /// </summary>
        private static void GetChromatogramBoundaryVals(MSDA_EXTREMA_RECORD extremaRecord, Chromatogram chromatogram)
        {
            chromatogram.GetTimeRange(out extremaRecord.xlow, out extremaRecord.xhigh);
            chromatogram.GetOrdinateRange(out extremaRecord.ylow, out extremaRecord.yhigh);
        }

        /// <summary>
        /// Creates a file object from the name in argument 1, copies its header into script
        /// variables and sets the standard file variables for that name.
        /// </summary>
        public static void da_command_hgfile(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            if(null == OBJ_BASECLASS.CP_PARAM(args, 1))
            {
                // ArgNameRequiredException
                throw new CommandProcessorException(
                "ERR_CP_NULL_PARAM",
                string.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
            }

            string szQsFileName = OBJ_STRING.CP_STRINGPARAM(args, 1);

            /*  Create the new file */
            OBJ_QUICKSILVERFILE.OBJOP_CREATE(szQsFileName, out OBJ_QUICKSILVERFILE mfileObj);

            // Header variables are echoed right after creation, before the standard file variables
            // are set.
            mfileObj.EchoHeaderInfoToCPvars(cp);

            string realBaseName = OBJ_QUICKSILVERFILE.GetRealFileName(szQsFileName);

            if(null == realBaseName)
            {
                // When the name does not resolve to a real file name, the class-level RealFileName
                // is used instead.
                realBaseName = OBJ_QUICKSILVERFILE.RealFileName;
            }

            DataFileUtilities.SetStandardFileCmdVars(cp,
                    mfileObj,
                    szQsFileName);

            cp.PutMsg(CPMessageType.CPMSG_NORMAL,
                string.Format(Properties.Resources.IDS_MSFHG_NEW_FILE, szQsFileName));
        }

        /// <summary>
        /// Static entry: reads the threshold from argument 1 and forwards it to the client's CoreDA
        /// instance.
        /// </summary>
        public static void da_command_initthresh(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            // The instance owns the genie settings object, so the setting has to go through it and
            // not through a static.
            CoreDA DaCore = cpClient.DORMEREXModule as CoreDA;

            if(null == OBJ_BASECLASS.CP_PARAM(args, 1))
            {
                // ArgNameRequiredException
                throw new CommandProcessorException(
                "IDS_APLIC_EXP_A_NUM",
                Properties.Resources.IDS_APLIC_EXP_A_NUM);
            }

            double dP1InitialThresholdInput = OBJ_SCALAR.CP_SCALARPARAM(args, 1);

            DaCore.da_command_initthresh(cp, dP1InitialThresholdInput);
        }

        /// <summary>
        /// Accepts thresholds from -12 to 25 inclusive, stores the value in the genie settings and
        /// echoes it.
        /// </summary>
        void da_command_initthresh(CommandProcessor cp, double dP1InitialThresholdInput)
        {
            /* dP1InitialThresholdInput = exptd threshold input value; range -12 - +25*/
            if((dP1InitialThresholdInput < -12.0) || (dP1InitialThresholdInput > 25.0))
            {
                throw new CommandProcessorException(
                "IDS_APLIC_THRESH_VAL",
                Properties.Resources.IDS_APLIC_THRESH_VAL);
            }

            /* update the global ExtThrInput*/
            set_detect_threshold(dP1InitialThresholdInput);
            // The echo shows one decimal place, so 3.46 is printed as 3.5 while the full value is
            // stored.
            string szFormatted = string.Format("{0:F1}", dP1InitialThresholdInput);
            string szHistory = string.Format(Properties.Resources.IDS_GENIE_THRESHOLD,
                string.Empty, szFormatted, 0);
            cp.PutMsg(CPMessageType.CPMSG_NORMAL, szHistory); /* echo edited threshold */
        }

        private void set_detect_threshold(double value)
        {
            // Writes into the shared genie settings, so later peak detection through this module
            // sees the new threshold.
            genie.m_pGenieGetAndSet.detect_threshold = value;
        }

        /// <summary>
        /// Static entry for the area reject value; argument 1 is required and is forwarded to the
        /// instance method.
        /// </summary>
        public static void da_command_initreject(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA DaCore = cpClient.DORMEREXModule as CoreDA;

            /*
             * Valid specification of the minimum peak area as a command-line argument.
             * Valid examples:
                   initreject 50
             */

            if(null == OBJ_BASECLASS.CP_PARAM(args, 1))
            {
                // ArgNameRequiredException
                throw new CommandProcessorException(
                "IDS_APLIC_EXP_A_NUM",
                Properties.Resources.IDS_APLIC_EXP_A_NUM);
            }

            double dP1InitRejectValue = OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            DaCore.da_command_initreject(cp, dP1InitRejectValue);
        }

        /// <summary>
        /// Checks the reject value, stores it and echoes it to the history.
        /// </summary>
        private void da_command_initreject(CommandProcessor cp, double dP1InitRejectValue)
        {
            /* get local variables */
            double dAreaUnits;
            // Called before the value is stored; if it throws, the stored reject value stays
            // unchanged.
            event_CheckAreaReject(dP1InitRejectValue, out dAreaUnits);

            /* Update the global area rejection area */
            set_area_reject(dP1InitRejectValue);

            string strHistory = string.Format(
                Properties.Resources.IDS_GENIE_AREA_REJECT,
                string.Empty, dP1InitRejectValue, 0);
            cp.PutMsg(CPMessageType.CPMSG_NORMAL, strHistory);
        }

        private void set_area_reject(double value)
        {
            // Shared genie setting read by peak detection through the same settings object.
            genie.m_pGenieGetAndSet.area_reject = value;
        }

        /// <summary>
        /// Static entry for the expected peak width; argument 1 is required and is forwarded to the
        /// instance method.
        /// </summary>
        public static void da_command_initwidth(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA DaCore = cpClient.DORMEREXModule as CoreDA;

            /*
             * Valid specification of the maximum peak width as a command-line argument.
             * Valid examples:
                   initwidth 20
             */

            if(null == OBJ_BASECLASS.CP_PARAM(args, 1))
            {
                // ArgNameRequiredException
                throw new CommandProcessorException(
                "IDS_APLIC_EXP_A_NUM",
                Properties.Resources.IDS_APLIC_EXP_A_NUM);
            }

            double dP1InitialPeakWidthInput = OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            DaCore.da_command_initwidth(cp, dP1InitialPeakWidthInput);
        }

        /// <summary>
        /// Accepts 0 or any width from 0.001 up to g_d100. Example: 0.0005 throws, while 0 and
        /// 0.001 pass.
        /// </summary>
        private void da_command_initwidth(CommandProcessor cp, double dP1InitialPeakWidthInput)
        {
            /* dP1InitialPeakWidthInput = exptd peak width input value */
            if((dP1InitialPeakWidthInput < 1.0 / 1000.0) || (dP1InitialPeakWidthInput > g_d100))
            {
                // Exactly 0 is let through even though it lies below the lower limit.
                if(dP1InitialPeakWidthInput != 0.0)
                    throw new CommandProcessorException(
                    "IDS_GIEVT_PKWIDTH_0TO100",
                    Properties.Resources.IDS_GIEVT_PKWIDTH_0TO100);
            }

            /* send text to history window and console */
            string strHistory = string.Format(
                Properties.Resources.IDS_GENIE_PEAK_WIDTH,
                string.Empty, dP1InitialPeakWidthInput, 0);

            /* update peakwidth global */
            set_exp_pk_width(dP1InitialPeakWidthInput);

            // The message text was built before the store, so both show the same input value.
            cp.PutMsg(CPMessageType.CPMSG_NORMAL, strHistory); /* echo edited peak width */
        }

        private void set_exp_pk_width(double value)
        {
            // Shared genie setting for the expected peak width.
            genie.m_pGenieGetAndSet.exp_pk_width = value;
        }

        /// <summary>
        /// Inserts the object named in argument 3 into the object named in argument 2 at the
        /// position given by argument 1. Both names are looked up in the command processor's symbol
        /// table.
        /// </summary>
        public static void da_command_insert(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA DaCore = cpClient.DORMEREXModule as CoreDA;

            /* COMMAND INSERT PKNO OBJECT1 INTO OBJECT 2 */

            /* Check for Null Params */
            for(ushort i = 1; i <= 3; i++)
            {
                // All three arguments are required, and the error message reports which argument
                // position is missing.
                if(null == OBJ_BASECLASS.CP_PARAM(args, i))
                {
                    // ArgNameRequiredException
                    throw new CommandProcessorException(
                    "ERR_CP_NULL_PARAM",
                    string.Format(Properties.Resources.ERR_CP_NULL_PARAM, i));
                }
            }

            // The position is rounded, so 2.6 becomes 3.
            int pos = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            string szDataObject = OBJ_STRING.CP_STRINGPARAM(args, 2);
            string szCollectObject = OBJ_STRING.CP_STRINGPARAM(args, 3);

            // An unknown name throws with the name as typed in the command.
            if(false == cp.GetObject(szDataObject, out OBJ_BASECLASS pInsertObj))
            {
                throw new CommandProcessorException(
                "ERR_CP_UNDEFINED_SYMBOL",
                string.Format(Properties.Resources.ERR_CP_UNDEFINED_SYMBOL,
                    OBJ_STRING.CP_STRINGPARAM(args, 2)));
            }

            if(false == cp.GetObject(szCollectObject, out OBJ_BASECLASS pIntoObj))
            {
                throw new CommandProcessorException(
                "ERR_CP_UNDEFINED_SYMBOL",
                string.Format(Properties.Resources.ERR_CP_UNDEFINED_SYMBOL,
                    OBJ_STRING.CP_STRINGPARAM(args, 3)));
            }

            // Dispatch depends on both objects being chromatograms or both being spectra. Any
            // other pair of types falls through both tests, and the command returns without
            // inserting or reporting anything.
            if(pInsertObj is OBJ_CHROMATOGRAM && pIntoObj is OBJ_CHROMATOGRAM)
            {
                // The collection name is passed along with the object itself.
                DaCore.ObjChromatogramInsert(cp, pos, pInsertObj as OBJ_CHROMATOGRAM,
                    szCollectObject, pIntoObj as OBJ_CHROMATOGRAM);
            }

            if(pInsertObj is OBJ_MS && pIntoObj is OBJ_MS)
            {
                DaCore.ObjMsInsert(cp, pos, pInsertObj as OBJ_MS,
                    szCollectObject, pIntoObj as OBJ_MS);
            }
        }
    }
}
