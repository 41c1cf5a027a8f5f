/*
 * Computes peak-profile statistics for up to three chosen masses in a spectrum, and provides
 * command entry points that pull a scan out of a chromatogram or spectrum object and write a
 * compound entry into the quant database. da_command_profile reads the first spectrum of its
 * OBJ_MS argument into reversed local arrays, cuts a window of points around each matched mass,
 * and derives maximum, minimum, widths, isotope, valley and precursor values from that window.
 * FindPeakWidth and tunlb_CurveFit do the width and fit work, and SaveDAProfile publishes each
 * match's results as numbered scalars on the command processor. da_command_pullout dispatches on
 * the source object's type, and the static da_command_putcompound unpacks parameters for an
 * instance method that inserts or updates an entry in m_Qdb.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.DataFiles.ChemInterfaces;
using Agilent.MassSpectrometry.ATL.IntRecog;
using Agilent.MassSpectrometry.DataFiles;
using QuantIntegrator;
using Agilent.MassSpectrometry.CommandProcessorEx;
using CommandProcessorEx;

namespace DORMEREX
{
    /// <summary>
    /// DORMEREX extension module CoreDA
    /// 
    /// Implements all DA commands. These commands must be marked for globalization by placement in the CommandProcessorConfiguration.xml
    /// file.
    /// 
    /// </summary>
    public partial class CoreDA
    {
        /// <summary>
        /// Parameter 1 is the spectrum object; parameters 2 to 7 are optional scalars (three
        /// midpoints, half-range, log flag, peak mode), and any that is absent takes the default
        /// written beside it. Results for the j-th match are saved under names ending in j+1.
        /// </summary>
        public static void da_command_profile(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            // One result record per possible match; only the first nOccurances records are filled
            // and saved.
            DSCAN_RESULTS_DA[] sDScanData = new DSCAN_RESULTS_DA[3];
            for (int i = 0; i < 3; i++)
            {
                sDScanData[i] = new DSCAN_RESULTS_DA();

            }
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                throw new CommandProcessorException("ERR_BAD_OBJ", global::CoreDA.Properties.Resources.ERR_BAD_OBJ);
            }
            OBJ_MS pMs = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_MS;

            // Midpoints are compared with X divided by massfactor, so they are in the same units
            // as the defaults 69, 219 and 502.
            double[] midpoint = new double[3];

            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {
                midpoint[0] = 69;//Default value
            }
            else
            {
                midpoint[0] = OBJ_SCALAR.CP_SCALARPARAM(args, 2);// the second param, the first DA mass midpoint
            }
            if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)
            {
                midpoint[1] = 219;//Default value
            }
            else
            {
                midpoint[1] = OBJ_SCALAR.CP_SCALARPARAM(args, 3);// the third param, the second DA mass midpoint
            }
            if (OBJ_BASECLASS.CP_PARAM(args, 4) == null)
            {
                midpoint[2] = 502;//Default value
            }
            else
            {
                midpoint[2] = OBJ_SCALAR.CP_SCALARPARAM(args, 4);// the fourth param, the third DA mass midpoint
            }
            // dRange is half the window width; it sizes the window and later bounds how far a
            // fitted mean may drift from the base peak.
            double dRange;
            if (OBJ_BASECLASS.CP_PARAM(args, 5) == null)
            {
                dRange = 5;//Default value
            }
            else
            {
                dRange = OBJ_SCALAR.CP_SCALARPARAM(args, 5);// the fifth param, the Da range
            }
            double dLogData;
            if (OBJ_BASECLASS.CP_PARAM(args, 6) == null)
            {
                dLogData = 0;
            }
            else
            {
                dLogData = OBJ_SCALAR.CP_SCALARPARAM(args, 6);// the sixth param, whether to log the profile data
            }

            double dPeakParm;
            if (OBJ_BASECLASS.CP_PARAM(args, 7) == null)
            {
                dPeakParm = 0;
            }
            else
            {
                dPeakParm = OBJ_SCALAR.CP_SCALARPARAM(args, 7);// the seventh param, how to calculate the peak width
            }
            // Validation rounds both flags, so a log flag of 1.4 counts as on and -0.4 as off, and
            // the peak mode accepts anything that rounds to 0, 1 or 2.
            if ((Math.Round(dLogData) < 0 || Math.Round(dLogData) > 1))
            {
                throw new CommandProcessorException("ERR_BAD_LOGDATA", global::CoreDA.Properties.Resources.ERR_BAD_LOGDATA);
            }

            if ((Math.Round(dPeakParm) < 0) || (Math.Round(dPeakParm) > 2))
            {
                throw new CommandProcessorException("ERR_BAD_PEAKPARM", global::CoreDA.Properties.Resources.ERR_BAD_PEAKPARM);

            }

            double percentage = fitPercentage;
            // The mode tests from here on compare the raw value, so only exactly 2 clears the
            // percentage and only exactly 0 takes the pass-0 branches; any other accepted value
            // takes the non-zero branches.
            if (2 == dPeakParm)
            {
                // With 0 percent, tunlb_CurveFit sets its target to the profile minimum, so no
                // point falls below it and the fit spans the whole profile, unless that minimum is
                // below 2, when the fit is skipped.
                percentage = 0;
            }

            // Only the first spectrum of the object is profiled.
            MassSpectrum pSpec = pMs.pMassSpectra[0];
            int size = pSpec.GetSize();
            double[] Xpt = new double[size];
            double[] Ypt = new double[size];
            var index = new int[3];
            int nOccurances = 0;
            for (int i = 0; i < size; ++i)
            {
                // Points are stored in reverse: spectrum point i lands at size-i-1, so Xpt and Ypt
                // run opposite to the spectrum's own order.
                pSpec.GetXData(i, out Xpt[size - i - 1]);
                pSpec.GetYData(i, out Ypt[size - i - 1]);

                // A match needs X divided by massfactor to equal a midpoint exactly. Matches are
                // recorded in the order the spectrum is read, not in midpoint order, so result
                // slot 1 is simply the first match found.
                if (midpoint[0] == Xpt[size - i - 1] / massfactor || midpoint[1] == Xpt[size - i - 1] / massfactor ||
                    midpoint[2] == Xpt[size - i - 1] / massfactor)
                {
                    // Hits beyond the third are ignored.
                    if (nOccurances < 3)
                    {
                        index[nOccurances] = size - i - 1;
                        nOccurances = nOccurances + 1;
                    }
                }
            }
            // No match at all is an error; one or two matches are not, and only those slots are
            // processed and saved.
            if (nOccurances == 0)
            {
                throw new CommandProcessorException("ERR_PROFILE_INPUT1", global::CoreDA.Properties.Resources.ERR_PROFILE_INPUT1);
            }
            // np is the number of steps across the full window of width 2*dRange; the window
            // therefore holds np+1 points.
            uint np = (uint)(Truncate((2.0 * dRange / step)));
            for (int j = 0; j < nOccurances; j++)//Loop according to occurance number
            {
                DSCAN_RESULTS_DA rslt = sDScanData[j];
                // number_peaks holds the step count np, not the point count, which is why the
                // arrays below have one more element.
                rslt.number_peaks = np;

                int minimum;

                double dMass;
                // The window starts dRange/step points before the matched index; with dRange 5 and
                // step 0.1 it starts 50 points earlier, and a match near either end of the
                // spectrum, whose window would fall outside Xpt, is rejected.
                int nStart = (int)(Math.Round(index[j] - (dRange / step)));
                // The >= keeps the last window index, nStart+np, strictly inside Xpt.
                if (nStart < 0 || nStart + rslt.number_peaks >= size)
                {
                    throw new CommandProcessorException("ERR_PROFILE_INPUT1", global::CoreDA.Properties.Resources.ERR_PROFILE_INPUT1);
                }
                double[] pXpt = new double[rslt.number_peaks + 1];
                double[] pYpt = new double[rslt.number_peaks + 1];

                pXpt[0] = Xpt[nStart];
                pYpt[0] = Ypt[nStart];

                // pXpt[i] is Xpt[nStart+i], so the window keeps the reversed order of Xpt.
                for (uint i = 1; i <= rslt.number_peaks; i++)//Gather peak data
                {
                    pXpt[i] = Xpt[nStart + i];
                    pYpt[i] = Ypt[nStart + i];
                }
                ////////max index/////////
                double sofar = pYpt[0];
                uint temp_max_index = 0;
                // The strict comparison keeps the first point of the highest abundance; on a flat
                // window max_index stays 0.
                for (uint i = 1; i < rslt.number_peaks + 1; i++)
                {
                    dMass = pYpt[i];
                    if (dMass > sofar)
                    {
                        temp_max_index = i;
                        sofar = dMass;
                    }
                }
                if (temp_max_index == 0)
                {
                    rslt.max_index = 0;
                }
                else
                {
                    rslt.max_index = temp_max_index;
                }
                ///////////max index////////

                ///////////maximum//////////
                rslt.maximum_value = (uint)Truncate(pYpt[rslt.max_index]);
                //////////maximum/////////

                /////////base peak////////
                rslt.base_peak = pXpt[temp_max_index] / massfactor;
                /////////base peak////////

                ///////////minimum/////////
                sofar = pYpt[0];
                uint temp_minimum_index = 0;
                // Same scan for the lowest abundance; the first lowest point wins and a flat
                // window leaves index 0.
                for (uint i = 1; i < rslt.number_peaks + 1; i++)
                {
                    dMass = pYpt[i];
                    if (dMass < sofar)
                    {
                        temp_minimum_index = i;
                        sofar = dMass;
                    }
                }
                if (temp_minimum_index == 0)
                {
                    minimum = 0;
                }
                else
                {
                    minimum = (int)temp_minimum_index;
                }
                // Both extremes are truncated to unsigned integers, and the width targets below
                // are built from these truncated values.
                rslt.minimum_value = (uint)Truncate(pYpt[minimum]);
                //////////minimum/////////
                /////////peak width///////
                int target = (int)(rslt.minimum_value + ((rslt.maximum_value - rslt.minimum_value) / 2));
                // The target sits midway between minimum and maximum with integer division:
                // minimum 100 and maximum 1101 give 100 + 500 = 600, and the width at that level
                // goes to peak_width.
                FindPeakWidth(dPeakParm, target, pXpt, pYpt, rslt.max_index, rslt.number_peaks + 1, step, out rslt.peak_width);
                ///////peak width///////
                ///////peak width10/////
                target = (int)(rslt.minimum_value + ((rslt.maximum_value - rslt.minimum_value) / 10));
                // The same measurement at one tenth of the span: minimum 100 and maximum 1101 give
                // 100 + 100 = 200, so this width is taken near the base of the peak.
                FindPeakWidth(dPeakParm, target, pXpt, pYpt, rslt.max_index, rslt.number_peaks + 1, step, out rslt.peak_width10);
                ///////peak width10/////

                double dCofa;
                uint ndxsearch;
                uint end;
                uint start;

                /////////iso_abund/mass//////////
                /*start and end are rstep based(0.1)*/
                if (0 == dPeakParm)/*pass*/
                {
                    //Look for the isotope peak in the standard window which is 0.8 to 1.2 rstep.
                    start = 0;
                    end = 0;

                    // In pass 0 the isotope search covers a fixed number of points above
                    // max_index: with a step of 0.1, start is max_index+8 and end is max_index+12,
                    // each clamped to the last window index np.
                    double dStart = 0.8;
                    double dEnd = 1.2;
                    /* search for the highest peak in some specific range */
                    start = (rslt.max_index) + (uint)(0.5 + dStart / step);
                    end = (rslt.max_index) + (uint)(0.5 + dEnd / step);
                    if (start >= rslt.number_peaks + 1)
                        start = rslt.number_peaks;
                    if (end >= rslt.number_peaks + 1)
                        end = rslt.number_peaks;
                    // Seeded with the end point and scanning start to end-1, the loop returns the
                    // highest of start..end inclusive, keeping the end point on a tie.
                    ndxsearch = end;
                    /* find the highest y index */
                    dCofa = pYpt[ndxsearch];
                    for (uint j2 = start; j2 < end; j2++)
                    {
                        dMass = pYpt[j2];
                        if (dMass > dCofa)
                        {
                            ndxsearch = j2;
                            dCofa = dMass;
                        }
                    }
                    rslt.iso_abund = dCofa;
                    // iso_mass is divided by massfactor like base_peak, while iso_abund stays in
                    // raw abundance.
                    rslt.iso_mass = pXpt[ndxsearch] / massfactor;
                }
                else
                {
                    // The other modes search by X value rather than by a point count. The walk
                    // below moves the index down from max_index until a point's stored X reaches
                    // the maximum's X plus 16, or until index 0.
                    double dMass1 = pXpt[rslt.max_index];
                    double dMass2 = dMass1 + Math.Round(16.0);

                    //////* search for the lower X range*//////
                    for (start = rslt.max_index; pXpt[start] < dMass2 && start > 0; start--) ;
                    //////* search for the lower X range*//////

                    //////* search for the highest peak in some specific range */
                    dMass2 = dMass1 + g_d100;/* +100 Da */
                    //we've got the highest point
                    dCofa = pYpt[start];
                    // The second walk continues downward while stored X stays at or below the
                    // maximum's X plus g_d100, keeping the highest abundance; index 0 only counts
                    // when start is already 0, since the loop stops before entering it.
                    ndxsearch = start;
                    for (end = start; pXpt[end] <= dMass2 && end > 0; end--)//Get the higher Y point, and its index, that's enough.
                    {
                        dMass = pYpt[end];
                        if (dMass > dCofa)
                        {
                            dCofa = dMass;
                            ndxsearch = end;
                        }
                    }
                    rslt.iso_mass = (double)pXpt[ndxsearch] / massfactor;
                    rslt.iso_abund = (double)dCofa;
                }
                //////* search for the lowest peak in some specific range *//////
                uint ndxrssearch;
                // The valley is the lowest point between the maximum and the isotope point just
                // found, seeded with the isotope point itself.
                uint ndxsearch2 = ndxsearch;
                dCofa = pYpt[ndxsearch2];

                if (0 == dPeakParm)
                {
                    // Pass 0 placed the isotope point above max_index, so this scan walks upward;
                    // the other modes placed it below, and their scan walks downward.
                    for (start = rslt.max_index; start < ndxsearch; start++)
                    {
                        dMass = pYpt[start];
                        if (dMass < dCofa)
                        {
                            ndxsearch2 = start;
                            dCofa = dMass;
                        }
                    }
                    ndxrssearch = ndxsearch2;
                    rslt.valley_mass = pXpt[ndxrssearch] / massfactor;
                }
                else
                {
                    for (start = rslt.max_index; start > ndxsearch; start--)
                    {
                        dMass = pYpt[start];
                        if (dMass < dCofa)
                        {
                            ndxsearch2 = start;
                            dCofa = dMass;
                        }
                    }
                    ndxrssearch = ndxsearch2;
                    rslt.valley_mass = (double)pXpt[ndxrssearch] / massfactor;
                }
                //////* search for the lowest peak in some specific range *//////

                rslt.valley_abund = (double)dCofa;

                /////////iso_abund/mass//////////

                /////////precursor///////////
                if (0 == dPeakParm)
                {
                    //ION 468.5/625.0/1047.0 : SEARCH AREA SMALLER (8-12)
                    end = (rslt.max_index > 12) ? rslt.max_index - 12 : 0;/* look 1.2 to .8 rstep base peak low */
                    // In pass 0 the precursor search covers indexes max_index-12 through
                    // max_index-8, each floored at 0; a base peak between 65 and 74 narrows it to
                    // max_index-12 through max_index-10.
                    start = (rslt.max_index > 8) ? rslt.max_index - 8 : 0;
                    if (rslt.base_peak < 74.0 && rslt.base_peak > 65.0)
                    {
                        start = (rslt.max_index > 10) ? rslt.max_index - 10 : 0;
                    }
                    ndxsearch = start;

                    /* find the highest Y value */
                    dCofa = pYpt[ndxsearch];

                    // Seeded at start and scanning end to start-1, the loop yields the highest of
                    // end..start inclusive; when both are floored to 0 only point 0 is used.
                    for (uint j2 = end; j2 < start; j2++)
                    {
                        dMass = pYpt[j2];
                        if (dMass > dCofa)
                        {
                            ndxsearch = j2;
                            dCofa = dMass;
                        }
                    }
                }
                else
                {
                    //ION 468.5/625.0/1047.0 : SEARCH AREA LARGER +16/-8/+8

                    /* we want highest peak between the base peak and 16 Da's higher */
                    /* we want to check for a peak that may be bigger/similar and */
                    /* found in a previous scan. */

                    double dMass1 = pXpt[rslt.max_index];
                    // The upward walk stops at the first point whose stored X reaches the
                    // maximum's X plus 16, or plus round(massfactor) for a base peak between 65
                    // and 74, or at index np-1.
                    double dMass2 = dMass1 + Math.Round(16.0);
                    if (rslt.base_peak < 74.0 && rslt.base_peak > 65.0)
                        dMass2 = dMass1 + Math.Round(massfactor);

                    /* search for the higher x rotation range */
                    for (start = rslt.max_index; pXpt[start] < dMass2 && start < rslt.number_peaks - 1; start++) ;

                    /* search for the higher peak in some specific range */
                    dMass2 = dMass1 + Math.Round(24.0);
                    dCofa = pYpt[start];
                    ndxsearch = (uint)start;
                    // In this mode dCofa ends up holding the highest abundance among the points
                    // within the maximum's X plus 24, and that value is stored as the
                    // precursor.
                    for (end = start; pXpt[end] <= dMass2 && end < rslt.number_peaks; end++)
                    {
                        if ((dMass = pXpt[end]) > dMass2)
                            break;

                        if (end < rslt.number_peaks && pYpt[end] > dCofa)
                        {
                            dCofa = pYpt[end];
                            ndxsearch = (uint)end;
                        }
                    }
                }
                // Only the abundance is kept as the precursor; its position is not stored in the
                // result.
                rslt.precursor = (double)dCofa;//
                /////////precursor///////////

                /////PROFILE NUMBER PEAKS/////
                double[] xProfPoints = new double[np + 1];
                double[] yProfPoints = new double[np + 1];
                // The profile arrays copy the same window in the opposite direction: entry 0 is
                // Xpt[nStart+np] and entry i is Xpt[nStart+np-i], restoring the spectrum's order.
                // max_index is then remapped to np-max_index to match, so with np 100 a maximum at
                // window index 30 becomes 70.
                xProfPoints[0] = Xpt[nStart + rslt.number_peaks];
                yProfPoints[0] = Ypt[nStart + rslt.number_peaks];
                for (uint i = 1; i <= rslt.number_peaks; i++)
                {
                    xProfPoints[i] = Xpt[nStart + rslt.number_peaks - i];
                    yProfPoints[i] = Ypt[nStart + rslt.number_peaks - i];
                }

                /////PROFILE NUMBER PEAKS/////
                /* find the new maxindex */
                rslt.max_index = rslt.number_peaks - rslt.max_index;
                /* log the profile data in this new order */
                int l;
                // Logging stores the profile as an (np+1)-by-2 matrix named ProfData1, ProfData2
                // or ProfData3 after the match number, with X divided by massfactor and abundance
                // unchanged.
                if (1 == Math.Round(dLogData))
                {
                    string DALogData = "ProfData";
                    string strJ = (j + 1).ToString();
                    DALogData += strJ;
                    OBJ_SCALARMATRIX pSMatrix;
                    OBJ_SCALARMATRIX.OBJOP_CREATE((int)rslt.number_peaks + 1, 2, out pSMatrix);
                    for (uint i = 0; i < rslt.number_peaks + 1; i++)
                    {
                        /* for logging purposes divide by massfactor*/
                        pSMatrix[(int)i, 0] = xProfPoints[i] / massfactor;
                        pSMatrix[(int)i, 1] = yProfPoints[i];
                    }
                    cp.SetObject(DALogData, pSMatrix);
                }

                /////Curve Fitting/////
                if (0 != dPeakParm)
                {
                    //tunlb_Curve_FIt
                    l = tunlb_CurveFit(ref percentage, xProfPoints, yProfPoints, rslt.number_peaks + 1, (int)rslt.minimum_value, (int)rslt.max_index,
                                        rslt.base_peak, dRange, ref rslt.dCenterMass, ref rslt.dConfidence);
                    // -1 means the fit range had too few or too many points; dCenterMass and
                    // dConfidence then keep their incoming values and bUseCurveFit keeps whatever
                    // the new record held.
                    if (l != -1)
                    {
                        rslt.bUseCurveFit = true;
                    }
                }
                else
                {
                    // Pass 0 fills dTuneMassAbund instead of fitting; in the other modes that
                    // field stays as the record was created.
                    rslt.dTuneMassAbund = rslt.maximum_value;
                }
                // Each match is saved as soon as it is computed, so if a later match throws, the
                // earlier ones are already published.
                SaveDAProfile(cp, j, rslt);

                pXpt = null;
                pYpt = null;
                xProfPoints = null;
                yProfPoints = null;

            }//End of the massive loop
            Xpt = null;
            Ypt = null;
        }
        /// <summary>
        /// Measures the peak width at abundance target around max_index; number_peaks here is the
        /// array length, np+1. Each side walks outward to the first point below target, then linear
        /// interpolation moves each edge back toward the peak by the fraction of a step at which
        /// abundance crosses target.
        /// </summary>
        private static void FindPeakWidth(double peakparm, int target, double[] pXpt, double[] pYpt,
                                   uint max_index, uint number_peaks, double rstep, out double dWidth)
        {
            uint start;
            uint end;

            double interp_start;	// contains the interpolation factor
            double interp_end;		// contains the interpolation factor

            // A target below 2, or a maximum at either end of the array or next to its last point,
            // skips the walks, so start equals end and the width rests on that single point and
            // its interpolation terms, clamped at 0 if negative.
            if (target < 2 || max_index < 1 || max_index > number_peaks - 2)
            {
                start = max_index;
                end = max_index;
            }
            else
            {
                // The left walk stops at the first point below target or at index 0.
                for (start = max_index - 1; pYpt[start] >= target && start > 0; start--) ;
                // This scan stops at the last point, so a profile that never falls below target on
                // that side ends there.
                for (end = max_index + 1; end < number_peaks - 1 && pYpt[end] >= target; end++) ;
            }

            // interp_start is the fraction of a step from start toward start+1 at which abundance
            // reaches target: Y[start] 400, Y[start+1] 800 and target 600 give 0.5. A rise of
            // g_EPS or less gives 0.
            double deltay = (double)pYpt[Math.Min(start + 1, number_peaks - 1)]; deltay -= (interp_start = (double)pYpt[start]);
            if (deltay > g_EPS)
                interp_start = (target - interp_start) / deltay;
            else
                interp_start = 0.0;

            // Mirror of the left edge: the fraction is measured from end back toward end-1, the
            // point just inside the peak.
            deltay = (double)pYpt[Math.Max(end, 1) - 1]; deltay -= (interp_end = (double)pYpt[end]);
            if (deltay > g_EPS)
                interp_end = (target - interp_end) / deltay;
            else
                interp_end = 0.0;

            if (0 == peakparm)/* pass 0*/
            {
                // Pass 0 counts steps: start 40, end 60, interp_start 0.3 and interp_end 0.5 give
                // (20 - 0.8) * rstep, or 1.92 with rstep 0.1.
                dWidth = ((end) - (start) - (interp_end + interp_start));
                dWidth = dWidth * rstep;
            }
            else
            {
                // The other modes measure in X: the stored X distance between the edge points
                // divided by massfactor, less each interpolation fraction scaled by the X spacing
                // beside that edge. The difference is taken as X[start] minus X[end], matching the
                // reversed window the caller passes.
                dWidth = ((double)(pXpt[start] - pXpt[end]) / massfactor);
                interp_end *= (double)(pXpt[Math.Max(end, 1) - 1] - pXpt[end]) / massfactor;
                interp_start *= (double)(pXpt[start] - pXpt[Math.Min(start + 1, number_peaks - 1)]) / massfactor;
                dWidth = dWidth - (interp_end + interp_start);
            }

            // A negative result, possible when interpolation terms exceed the gap between edges,
            // is reported as 0.
            if (dWidth < 0.0)
                dWidth = 0.0;

        }

        /// <summary>
        /// Selects the run of points around max_index whose abundance lies between target and the
        /// maximum, takes the log of each abundance and hands X divided by massfactor plus those
        /// logs to GaussianFit. Returns -1 for a run under 3 or over 8191 points, before touching
        /// dMean or dConfidence; otherwise returns 0, even when a fitted mean outside bmass ±
        /// bmasswind is discarded.
        /// </summary>
        private static int tunlb_CurveFit(ref double percentUsed, double[] xPoints, double[] yPoints, double numpts2, int minimum,
            int max_index, double bmass, double bmasswind, ref double dMean, ref double dConfidence)
        {
            // The incoming mean and confidence are kept so an out-of-window fit can be undone.
            double imean = dMean;
            double iconfidence = dConfidence;

            int target;
            uint start;
            uint end;
            int i;
            uint nnumpts;
            double[] xpts = null;
            double[] ypts = null;
            double dMax;
            bool bfound;
            double val;

            double numpts = numpts2;
            // A max_index of -1 asks the method to find the maximum itself, taking the first
            // highest point.
            if ((max_index == -1))
            {
                max_index = 0;
                for (dMax = yPoints[0], i = 0; i < numpts; i++)
                {
                    if (yPoints[i] > dMax)
                    {
                        max_index = i;
                        dMax = yPoints[i];
                    }
                }
            }

            dMax = yPoints[max_index];
            // A negative minimum is raised to 0 before the target is derived from it.
            if (minimum < 0)
            {
                minimum = 0;
            }

            // The target is minimum + round((max - minimum) * percent / 100): minimum 100, maximum
            // 1100 and 50 percent give 600; with 0 percent the target is the minimum itself.
            target = minimum + (int)Math.Round(((double)(dMax - minimum) * (double)(percentUsed) / (double)100));

            // The same edge guard as FindPeakWidth: a target below 2 or a maximum at or near
            // either end leaves a one-point run, which is rejected below.
            if (target < 2 || max_index < 1 || max_index > numpts - 2)
            {
                start = (uint)max_index;
                end = (uint)max_index;
            }
            else
            {
                // Each walk stops at the first point below target or above the maximum; start and
                // end are the last points that passed, so the run is contiguous and includes
                // max_index.
                for (i = max_index - 1, bfound = false; i >= 0 && !bfound;)
                {
                    if ((yPoints[i] < target) || (yPoints[i] > dMax))
                        bfound = true;
                    else
                        i--;
                }
                start = (uint)(i + 1);

                for (i = max_index + 1, bfound = false; i < numpts && !bfound;)
                {
                    if ((yPoints[i] < target) || (yPoints[i] > dMax))
                        bfound = true;
                    else
                        i++;
                }
                end = (uint)(i - 1);
            }

            nnumpts = end - start + 1;
            // A run of one or two points, including the guarded case where start equals end, is
            // too short to fit.
            if (nnumpts < 3)
            {
                return (-1);
            }
            else if (nnumpts > 8191)
            {
                return (-1);
            }

            xpts = new double[nnumpts];
            ypts = new double[nnumpts];

            for (i = 0; i < nnumpts; i++)
            {
                xpts[i] = (double)xPoints[i + start] / massfactor;

                val = (double)yPoints[i + start];
                // Abundances below 1 are raised to 1, so the log is 0 at worst and never
                // undefined.
                if (val < 1)
                {
                    val = 1;
                }
                ypts[i] = Math.Log(val);
            }

            GaussianFit(xpts, ypts, (int)nnumpts, out dMean, out dConfidence);

            // From da_command_profile, bmass is the base peak and bmasswind is dRange, so a mean
            // more than dRange away from the base peak is rejected and the incoming values are
            // restored.
            if ((dMean < bmass - bmasswind) || (dMean > bmass + bmasswind))
            {
                dMean = imean;
                dConfidence = iconfidence;
            }

            xpts = null;
            ypts = null;

            return (0);

        }

        /* Logs out the da profile data. */
        private static void SaveDAProfile(CommandProcessor cp, int nmass, DSCAN_RESULTS_DA rslt)
        {

            // nmass is the zero-based match number: 0 and 1 write names ending in 1 and 2, and any
            // other value writes names ending in 3. ProfDataPts is the point count np+1.
            switch (nmass)
            {
                case 0:
                    cp.SetScalar("BasePeak1", rslt.base_peak);
                    cp.SetScalar("ConFidm_z1", rslt.dCenterMass);
                    cp.SetScalar("IsoAbund1", rslt.iso_abund);
                    cp.SetScalar("IsoMass1", rslt.iso_mass);
                    cp.SetScalar("Peakm_z1", rslt.dCenterMass);
                    cp.SetScalar("PeakMax1", rslt.maximum_value);
                    cp.SetScalar("PeakMin1", rslt.minimum_value);
                    cp.SetScalar("PeakWidth1", rslt.peak_width);
                    cp.SetScalar("Precursor1", rslt.precursor);
                    cp.SetScalar("ProfDataPts1", (rslt.number_peaks + 1));
                    cp.SetScalar("PW101", rslt.peak_width10);
                    cp.SetScalar("Valley1", rslt.valley_abund);
                    break;
                case 1:
                    cp.SetScalar("BasePeak2", rslt.base_peak);
                    cp.SetScalar("ConFidm_z2", rslt.dCenterMass);
                    cp.SetScalar("IsoAbund2", rslt.iso_abund);
                    cp.SetScalar("IsoMass2", rslt.iso_mass);
                    cp.SetScalar("Peakm_z2", rslt.dCenterMass);
                    cp.SetScalar("PeakMax2", rslt.maximum_value);
                    cp.SetScalar("PeakMin2", rslt.minimum_value);
                    cp.SetScalar("PeakWidth2", rslt.peak_width);
                    cp.SetScalar("Precursor2", rslt.precursor);
                    cp.SetScalar("ProfDataPts2", (rslt.number_peaks + 1));
                    cp.SetScalar("PW102", rslt.peak_width10);
                    cp.SetScalar("Valley2", rslt.valley_abund);
                    break;
                case 2:
                default:
                    cp.SetScalar("BasePeak3", rslt.base_peak);
                    cp.SetScalar("ConFidm_z3", rslt.dCenterMass);
                    cp.SetScalar("IsoAbund3", rslt.iso_abund);
                    cp.SetScalar("IsoMass3", rslt.iso_mass);
                    cp.SetScalar("Peakm_z3", rslt.dCenterMass);
                    cp.SetScalar("PeakMax3", rslt.maximum_value);
                    cp.SetScalar("PeakMin3", rslt.minimum_value);
                    cp.SetScalar("PeakWidth3", rslt.peak_width);
                    cp.SetScalar("Precursor3", rslt.precursor);
                    cp.SetScalar("ProfDataPts3", (rslt.number_peaks + 1));
                    cp.SetScalar("PW103", rslt.peak_width10);
                    cp.SetScalar("Valley3", rslt.valley_abund);
                    break;
            }
        }

        /// <summary>
        /// Parameters are the scan number (rounded), the source object name and the destination
        /// object name, all required. The source must already exist on the command processor, and
        /// its type selects the routine: a chromatogram goes to ObjChromatogramPullOut with the
        /// client, a spectrum to ObjMsPullOut with the processor, and any other type is an error.
        /// </summary>
        public static void da_command_pullout(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            for (ushort i = 1; i <= 3; ++i)
            {
                if (OBJ_BASECLASS.CP_PARAM(args, i) == null)
                {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, i));
                }
            }

            int scanNo = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            string szSrcObjectName = OBJ_STRING.CP_STRINGPARAM(args, 2);
            string szDestObjectName = OBJ_STRING.CP_STRINGPARAM(args, 3);
            OBJ_BASECLASS objBase;
            if (!cp.GetObject(szSrcObjectName, out objBase))
            {
                throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", string.Format(global::CoreDA.Properties.Resources.ERR_CP_UNDEFINED_SYMBOL , OBJ_STRING.CP_STRINGPARAM(args, 2)));
            }

            if (objBase is OBJ_CHROMATOGRAM)
            {
                ObjChromatogramPullOut(cpClient, objBase as OBJ_CHROMATOGRAM, (uint)scanNo, szSrcObjectName, szDestObjectName);
            }
            else if (objBase is OBJ_MS)
            {
                ObjMsPullOut(cp, objBase as OBJ_MS, (uint)scanNo, szSrcObjectName, szDestObjectName);
            }
            else
            {
                throw new CommandProcessorException("ERR_PULLOUT_ARGUMENT_TYPE", global::CoreDA.Properties.Resources.ERR_PULLOUT_ARGUMENT_TYPE);
            }
        }

        /// <summary>
        /// Parameter 1 is the one-based compound position and parameter 2 an optional mode string,
        /// empty when absent. Whether it was absent is passed on separately, so an empty string
        /// given on purpose is not confused with a missing one.
        /// </summary>
        public static void da_command_putcompound(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            // The work runs on the client's CoreDA module instance, whose m_Qdb holds the quant
            // database.
            CoreDA module = cpClient.DORMEREXModule as CoreDA;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 1));
            }
            double pos = OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            bool bInsert_p2_null = OBJ_BASECLASS.CP_PARAM(args, 2) == null;
            string insert_p2 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2,string.Empty);

            module.da_command_putcompound(cp, pos,bInsert_p2_null,insert_p2);
        }
        /// <summary>
        /// Builds a new compound entry from the current variable state, then either inserts it at
        /// the given position or overwrites the entry there, and finally releases the temporary
        /// entry.
        /// </summary>
        private void da_command_putcompound(CommandProcessor cp, double p1,bool bP2Null, string p2)
        {
            //Get the entire id structure
			QUANT_QDB_MEMMAP   quantDb = m_Qdb.GetQuantDB;
            QUANT_ENVIRONMENT  quantEnvironment = quantDb.env;
			QUANT_CPNDENTRY cpndEntry;//Temp compound structure
            //We need to check to see if we're doing an insert before continuing
			bool bInsert = false;
            // Insert mode needs parameter 2 present and IsLeftSubstring(p2, "INSERT") to return
            // true; anything else means update.
            if ((false == bP2Null) && IsLeftSubstring(p2, "INSERT") == true)
            {
				bInsert = true;
            }

            // The position is one-based: p1 of 1 gives index 0, and anything rounding below 1 is
            // rejected.
            short ndx = (short)(Math.Round(p1) - 1);
			if(ndx < 0)
			{
				throw new CommandProcessorException("IDS_CPNDLIST_RANGE_ERR", global::CoreDA.Properties.Resources.IDS_CPNDLIST_RANGE_ERR);
			}
            /* get the number of entries in the cpnd list*/
            ushort cpndEntries = (ushort)quantDb.GetSizeInEntries() ;

            /* get the new compounds var state entries */
            QUANT_CPNDENTRY.NewCompound(out cpndEntry,quantEnvironment);//Create cpnd instance

            /* Update the New data entry with the current aux7 values */
            GetCompoundInfoFromVars(cp, quantDb, cpndEntry);//Update the relative fields of the entry struct temp

            if (bInsert)
            {//Insert a entry using the current state variables. Check to see if that position is for INSERT.
				// Insert accepts indexes 0 through the current count, so the highest position
				// appends: with 5 entries, position 6 (index 5) is allowed and 7 is rejected.
				if(ndx >= cpndEntries + 1)
				{
					throw new CommandProcessorException("IDS_CPNDLIST_RANGE_ERR",global::CoreDA.Properties.Resources.IDS_CPNDLIST_RANGE_ERR);
				}
                quantDb.InsertEntry(cpndEntry, ndx);
           }
            else
            {
				// Update needs an existing entry: an empty list and an index at or beyond the
				// count are both rejected, so with 5 entries positions 1 to 5 are valid.
				if(cpndEntries == 0)//cpnd count
				{
					throw new CommandProcessorException("IDS_QUANT_EMPTY_DB", global::CoreDA.Properties.Resources.IDS_QUANT_EMPTY_DB);
				}
				else if(ndx >= cpndEntries)
				{
					throw new CommandProcessorException("IDS_CPNDLIST_RANGE_ERR",global::CoreDA.Properties.Resources.IDS_CPNDLIST_RANGE_ERR);
				}
                quantDb.UpdateEntry(cpndEntry, ndx);

            }
            //Release cpndEntry
            QUANT_CPNDENTRY.DeleteCompound(ref  cpndEntry);
        }
    }
}
