/*
 * Handles command-processor commands on data windows and chromatogram or mass-spectrum operands
 * for the partial CoreDA class. The commands set, query, print, zoom and unzoom windows, rescale
 * data linearly, and select or assign chromatogram elements. Public static entry points take a
 * CCpClient and an argument array. They check and unpack the parameters, throwing
 * CommandProcessorException with resource-based messages, and pass the values to a private
 * instance overload on the client's DORMEREXModule cast to CoreDA. Window state lives in two
 * places that the overloads read and write: the stored window attributes
 * (GetWinAttribs/SetWinAttribs) and each container's own layout and winAttribs. Printing works
 * only after a print job has been started, because its output is added to that job's context.
 */
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDMSUI;
using Agilent.MassSpectrometry.QuantIntegrator;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORMEREX {
    public partial class CoreDA : IHIACore {
        #region cp command operations

        #region p1 window

        /// <summary>
        /// Works in one of three modes, chosen in this order. If p1 is null, it resets to the
        /// default position. If p4 is present, it maximizes, restores or minimizes the window.
        /// Otherwise it repositions the window from bounds, which holds {x left, x right, y lower,
        /// y upper} as screen fractions. For example, bounds {0.1, 0.6, 0.2, 0.9} gives xmin 0.1,
        /// xlen 0.5, ymin 0.1 and ylen 0.7.
        /// </summary>
        private void da_command_window(CommandProcessor cp, bool bP1Null, double p1, bool bP2Null, bool bP3Null, double[] bounds, bool bP4Null, double p4) {
            CONTAINER cntr;

            // Math.Round rounds halves to the even number, so 2.5 selects window 2 and 3.5 selects
            // window 4. The value is computed even when p1 is null, but it is not used then.
            int winNum = (int)Math.Round(p1);

            WINATTRIBS winAttribs = new WINATTRIBS();
            if (bP1Null) {
                nw_InitDefaultPosition(cp);
                return;
            }

            // The p1p4 invocation maximizes, restores or minimizes the window.
            if (!bP4Null) {
                // The cast truncates rather than rounds, so 1.9 still maps to maximize (1).
                var op = (int)p4;
                cntr = Ctnr_GetContainerById(winNum);

                // Windows must be data windows
                if (cntr == null || cntr.formInstrumentDataPlot == null) {
                    // A missing window or one without a data plot is ignored without an error.
                    // This branch also has no 1–30 range check on the window number.
                    return;
                }
                CPMDIChildOpCodes childOp;
                switch (op) {
                    case 1:
                        childOp = CPMDIChildOpCodes.CP_MDICHILD_MAXIMIZE;
                        break;
                    case 2:
                        childOp = CPMDIChildOpCodes.CP_MDICHILD_RESTORE;
                        break;
                    case 3:
                        childOp = CPMDIChildOpCodes.CP_MDICHILD_MINIMIZE;
                        break;
                    default:
                        // Any op other than 1, 2 or 3 returns without doing anything.
                        return;
                }
                cp.CPMDIChildOperation(cntr.formInstrumentDataPlot, childOp);
                return;
            }

            // At this point, we simply assume we're repositioning.
            if (bP2Null) { // NULL P2
                throw new CommandProcessorException(
                    "ERR_CP_NULL_PARAM",
                    string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 2)
                );
            }
            if (bP3Null) { //NULL P3
                throw new CommandProcessorException(
                    "ERR_CP_NULL_PARAM",
                    string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 3)
                );
            }

            //Check y coordinates and height
            if (bounds[3] < g_WinBounds[0] || bounds[3] > g_WinBounds[1]
                || bounds[3] - bounds[2] > g_WinBounds[5]) {
                // Only the upper y edge is range-checked against g_WinBounds[0..1], and the height
                // (upper minus lower) is capped by g_WinBounds[5]. The x check below caps the left
                // edge with g_WinBounds[2], sets a floor for the right edge with g_WinBounds[3],
                // and caps the width with g_WinBounds[4].
                throw new CommandProcessorException(
                    "IDS_PARAMOUTOFRANGE",
                    global::CoreDA.Properties.Resources.IDS_PARAMOUTOFRANGE
                );
            }
            //Check x coordinates and width
            if (bounds[0] > g_WinBounds[2] || bounds[1] < g_WinBounds[3]
                || bounds[1] - bounds[0] >  g_WinBounds[4]) {
                throw new CommandProcessorException(
                    "IDS_PARAMOUTOFRANGE",
                    global::CoreDA.Properties.Resources.IDS_PARAMOUTOFRANGE
                );
            }
            // The window number is checked only after the bounds. If both are bad, the caller sees
            // the range error for the bounds first.
            if (winNum < 1 || winNum >  30) {
                throw new CommandProcessorException(
                    "IDS_APLIC_WINNUM_OUTOFRANGE",
                    global::CoreDA.Properties.Resources.IDS_APLIC_WINNUM_OUTOFRANGE
                );
            }

            // The stored attributes are read first, so every field except position and the MDI
            // client rectangle keeps its current value.
            GetWinAttribs(winNum, ref winAttribs);

            winAttribs.position.xmin = bounds[0];
            winAttribs.position.xlen = bounds[1] - bounds[0];
            // Stored positions measure y from the top, so the upper edge 0.9 becomes ymin 0.1.
            winAttribs.position.ymin = 1.0 - bounds[3];
            winAttribs.position.ylen = bounds[3] - bounds[2];

            // Make the window unlimited so that it can fit the data
            MakeEmptyRect(ref winAttribs.m_rectMDIClient);

            // The attributes are saved whether or not a container exists. Only a window that
            // already exists is moved at once.
            cntr = Ctnr_GetContainerById(winNum);
            SetWinAttribs(winNum, winAttribs);

            if (cntr != null) {
                vw_movewindow(cp, cntr, winAttribs.position);
            }
        }

        /// <summary>
        /// Needs parameter 1, the window number, rounded and limited to 1–30. Parameters 2–5 are
        /// optional names of the variables that receive the left, right, lower and upper edges.
        /// When a name is missing, the defaults are "xleft", "xright", "ylower" and "yupper".
        /// </summary>
        public static void da_command_winposition(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var cp = cpClient.CP;
            var cda = cpClient.DORMEREXModule as CoreDA;

            // If mandatory second parameter is not present, stop with an error
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null) {
                throw new CommandProcessorException(
                    "ERR_CP_NULL_PARAM",
                    string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 1)
                );
            }

            int winNum = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));

            //Ensure the validity of parameters to be passed on to da_command_winposition()
            if (winNum < 1 || winNum >  30) {
                throw new CommandProcessorException(
                    "IDS_APLIC_WINNUM_OUTOFRANGE",
                    global::CoreDA.Properties.Resources.IDS_APLIC_WINNUM_OUTOFRANGE
                );
            }

            string gCXLeft;
            if ((null == OBJ_BASECLASS.CP_PARAM(args, 2))) {
                gCXLeft = "xleft";
            } else {
                gCXLeft = OBJ_STRING.CP_STRINGPARAM(args, 2);
            }

            string gCXRight;
            if ((null == OBJ_BASECLASS.CP_PARAM(args, 3))) {
                gCXRight = "xright";
            } else {
                gCXRight = OBJ_STRING.CP_STRINGPARAM(args, 3);
            }

            string gCYLower;
            if ((null == OBJ_BASECLASS.CP_PARAM(args, 4))) {
                gCYLower = "ylower";
            } else {
                gCYLower = OBJ_STRING.CP_STRINGPARAM(args, 4);
            }

            string gCYUpper;
            if ((null == OBJ_BASECLASS.CP_PARAM(args, 5))) {
                gCYUpper = "yupper";
            } else {
                gCYUpper = OBJ_STRING.CP_STRINGPARAM(args, 5);
            }

            cda.da_command_winposition(cp, winNum, gCXLeft, gCXRight, gCYLower, gCYUpper);
        }

        /// <summary>
        /// Reverses the top-origin storage used by da_command_window. For example, ymin 0.1 and
        /// ylen 0.7 give an upper edge of 0.9 and a lower edge of 0.2. With no container, the
        /// stored attributes are reported. A maximized data plot reports the full area 0..1 on both
        /// axes. Any other window reports its container's own winAttribs.
        /// </summary>
        private void da_command_winposition(CommandProcessor cp, int win, string xleft, string xright, string ylower, string yupper) {
            double p1x, p1y, p2x, p2y;
            CONTAINER cntr = Ctnr_GetContainerById(win);
            if (cntr == null) {
                WINATTRIBS winAttribs = new WINATTRIBS();
                GetWinAttribs(win, ref winAttribs);
                p1x = winAttribs.position.xmin;
                p2x = p1x + winAttribs.position.xlen;
                p2y = 1.0 - winAttribs.position.ymin;
                p1y = p2y - winAttribs.position.ylen;
            } else if (cntr.formInstrumentDataPlot != null && FormWindowState.Maximized == cntr.formInstrumentDataPlot.WindowState) {
                p1x = p1y = 0.0;
                p2x = p2y = 1.0;
            } else {
                p1x = cntr.winAttribs.position.xmin;
                p2x = cntr.winAttribs.position.xlen + p1x;
                p2y = 1.0 - cntr.winAttribs.position.ymin;
                p1y = p2y - cntr.winAttribs.position.ylen;
            }

            // The results go to variables through cp.SetScalar. Names that the caller passes as
            // strings are used as given.
            cp.SetScalar(xleft, p1x);
            cp.SetScalar(xright, p2x);
            cp.SetScalar(yupper, p2y);
            cp.SetScalar(ylower, p1y);
        }
        #endregion

        #region p2 p3 p4 p5 p6 window print

        /// <summary>
        /// Parameters 1–5 (window, left, top, width, height) are required and rounded to integers.
        /// Parameter 6 is optional and defaults to 0. Here the window upper limit is VW_NUMWIN,
        /// exclusive, rather than the fixed 30 used by the other window commands.
        /// </summary>
        public static void da_command_winprint(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var cp = cpClient.CP;
            var da = cpClient.DORMEREXModule as CoreDA;
            int[] paramValues = new int[6];
            for (ushort p = 1; p <= 5; p++) {
                // The loop stops at the first missing parameter, and the error names that
                // parameter's number.
                if ((null == OBJ_BASECLASS.CP_PARAM(args, p)) ) {
                    throw new CommandProcessorException(
                        "ERR_CP_NULL_PARAM",
                        string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, p)
                    );
                }
                paramValues[p - 1] = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, p));
            }

            if (null == OBJ_BASECLASS.CP_PARAM(args, 6)) {
                paramValues[5] = 0;
            } else {
                paramValues[5] = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 6));
            }

            if (paramValues[0] < 1 || paramValues[0] >= VW_NUMWIN) {
                throw new CommandProcessorException(
                    "IDS_APLIC_WINNUM_OUTOFRANGE",
                    global::CoreDA.Properties.Resources.IDS_APLIC_WINNUM_OUTOFRANGE
                );
            }

            da.da_command_winprint(cp, paramValues);
        }

        /// <summary>
        /// The copy rectangle is given in character cells of a 10-point Courier New page. It is
        /// checked against the page in device units before the window output is queued on the
        /// active print job.
        /// </summary>
        private void da_command_winprint(CommandProcessor cp, int[] paramValues) {
            // Check if a job has been started
            IStartJobContext skey = MSDChemCmd.OBJOP_GETPASSKEY(cp);
            // A passkey exists only after a print job has been started, so printing without one is
            // rejected.
            if (skey == null) {
                throw new CommandProcessorException(
                    "IDS_MUSTSTARTPRINT",
                    global::CoreDA.Properties.Resources.IDS_MUSTSTARTPRINT
                );
            }

            int win = paramValues[0];
            CONTAINER cntr = Ctnr_GetContainerById(win);
            if (null == cntr) {
                throw new CommandProcessorException(
                    "IDS_WINDOWDOESNOTEXIST",
                    string.Format(global::CoreDA.Properties.Resources.IDS_WINDOWDOESNOTEXIST, win)
                );
            }

            // Check whether the desired copy rectangle is on the page
            int left = paramValues[1];
            int top = paramValues[2];
            int width = paramValues[3];
            int height = paramValues[4];

            int pageWidthInChars, pageHeightInChars, pageWidthDL, pageHeightDL;
            double marginHeightInInches, marginWidthInInches;

            MSDChemUtil.GetPageSizeInCharacters(new Font("Courier New", 10f), out pageWidthInChars, out pageHeightInChars, out pageWidthDL,
                out pageHeightDL, out marginHeightInInches, out marginWidthInInches);

            // Integer division gives the size of one character cell in device units. For example,
            // a page 4800 units wide with 80 columns gives width1 = 60.
            int width1 = pageWidthDL / pageWidthInChars;
            int height1 = pageHeightDL / pageHeightInChars;

            // The rectangle is converted into device units scaled by the character cell size. For
            // example, left 0 and width 1 span 0 to width1-1.
            long leftrect = width1 * paramValues[1];
            // With width1 = 60, left 10 and width 20 span 600 to 1799. That range must fit inside
            // the page rectangle, which runs from 0 to pageWidthDL.
            long rightrect = leftrect + width1 * paramValues[3] - 1;
            long toprect = height1 * paramValues[2];
            long bottomrect = toprect + height1 * paramValues[4] - 1;
            I64RECT copyRect; copyRect.left = leftrect; copyRect.right = rightrect; copyRect.top = toprect; copyRect.bottom = bottomrect;
            I64RECT formRect; formRect.left = 0L; formRect.right = pageWidthDL; formRect.top = formRect.left; formRect.bottom = pageHeightDL;
            // The copy rectangle must lie within the page rectangle as RECTINRECTI decides.
            // Otherwise the command fails and nothing is queued.
            if (!RECTINRECTI(copyRect, formRect)) {
                throw new CommandProcessorException(
                    "IDS_RECTOFFPAGE",
                    global::CoreDA.Properties.Resources.IDS_RECTOFFPAGE
                );
            }

            // The output item receives the original character-cell values, not the device-unit
            // rectangle computed above.
            skey.Add(new DataPlotWindowOut(cntr.formInstrumentDataPlot, left, top, width, height));
        }
        #endregion

        #region _xfm_cgram - command function handler

        /// <summary>
        /// Scales the chromatogram by dscaling its range to the given range
        /// </summary>
        /// <param name="cpClient">Client for the current CP instance</param>
        /// <param name="Args">
        /// Arguements contain:
        ///     p1: Range
        ///     p2: Range
        ///     p3: Chromatogram
        ///     p4: Axis
        /// </param>
        private static void da_command__xfm_CGRAM(CCpClient cpClient, OBJ_BASECLASS[] args) {
            // The transformed result replaces the chromatogram operand in p3; the handler returns
            // nothing else. p4 selects whether the x or y values are transformed, with x as the
            // default.
            var cp = cpClient.CP;
            var da = cpClient.DORMEREXModule as CoreDA;

            // Extract p1
            if (null == OBJ_BASECLASS.CP_PARAM(args, 1)) {
                throw new CommandProcessorException(
                    "IDS_APLIC_PARAM_MUST_BE_RANGE",
                    string.Format(global::CoreDA.Properties.Resources.IDS_APLIC_PARAM_MUST_BE_RANGE, 1)
                );
            }
            double range1Low = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAM(args, 1);
            double range1High = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAM(args, 1);
            // Equal endpoints are rejected here because the slope divides by the width of range 1.
            if (range1Low == range1High) {
                throw new CommandProcessorException(
                    "IDS_APLIC_INVALID_RANGE",
                    global::CoreDA.Properties.Resources.IDS_APLIC_INVALID_RANGE
                );
            }
            // Both endpoints are clamped to ±MS_XFM_HUGE before they are used in the slope.
            RestrictXfmVal(ref range1Low);
            RestrictXfmVal(ref range1High);

            // Extract p2
            if (null == OBJ_BASECLASS.CP_PARAM(args, 2)) {
                throw new CommandProcessorException(
                    "IDS_APLIC_PARAM_MUST_BE_RANGE",
                    string.Format(global::CoreDA.Properties.Resources.IDS_APLIC_PARAM_MUST_BE_RANGE, 2)
                );
            }
            double range2Low = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAM(args, 2);
            double range2High = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAM(args, 2);
            RestrictXfmVal(ref range2Low);
            RestrictXfmVal(ref range2High);

            // Extract p3
            OBJ_CHROMATOGRAM pChromatogram = (OBJ_CHROMATOGRAM)OBJ_BASECLASS.CP_PARAM(args, 3);

            // Extract axis
            string cpAxis;
            // A missing axis parameter means the x axis. The string is tested against g_XAxis
            // before g_YAxis, so any input that passes both tests counts as x.
            if (null == OBJ_BASECLASS.CP_PARAM(args, 4)) {
                cpAxis = CoreDA.g_XAxis;
            } else {
                cpAxis = OBJ_STRING.CP_STRINGPARAM(args, 4);
            }
            short axis;
            if (IsLeftSubstring(cpAxis, g_XAxis)) {
                axis = 0; // X
            } else if (IsLeftSubstring(cpAxis, g_YAxis)) {
                axis = 1; // Y
            } else {
                throw new CommandProcessorException(
                    "IDS_APLIC_PARAM4_MUST_BE_XORY",
                    global::CoreDA.Properties.Resources.IDS_APLIC_PARAM4_MUST_BE_XORY
                );
            }

            // Maps range 1 onto range 2 with the line y = slope·x + intercept. For example, 0..10
            // onto 0..100 gives slope 10 and intercept 0, so 5 maps to 50. Mapping 0..10 onto
            // 100..0 gives slope −10 and intercept 100.
            double slope = (range2High - range2Low) / (range1High - range1Low);
            double yintercept = range2Low - slope * range1Low;

            // The computed slope and intercept are reported to the user as an info message before
            // the data is transformed.
            string s1 = string.Format(global::CoreDA.Properties.Resources.IDS_DACOR_XFORM_MSG, slope, yintercept);
            cp.PutMsg(CPMessageType.CPINFO, s1);

            // The data file's time resolution is passed to the scaling operation along with the
            // coefficients.
            double timeResolution = DataFileUtilities.GetTimeResolutionInMinutes(cp);

            // Create an operand for the result
            OBJ_CHROMATOGRAM pTransformed;

            da.ChromatogramScalingOp(pChromatogram, out pTransformed, slope, yintercept, axis, 2, timeResolution);
            // The handler has no output parameter, so the transformed data reaches the caller only
            // through this swap with the p3 operand.
            pChromatogram.SwapGuts(pTransformed);
        }

        /// <summary>
        /// Clamps a value to the closed range −MS_XFM_HUGE..MS_XFM_HUGE. A NaN fails both
        /// comparisons and so passes through unchanged.
        /// </summary>
        private static void RestrictXfmVal(ref double dVal) {
            if (dVal > MS_XFM_HUGE) {
                dVal = MS_XFM_HUGE;
            }
            if (dVal < -MS_XFM_HUGE) {
                dVal = -MS_XFM_HUGE;
            }
        }
        #endregion

        #region _xfm_MS - command function handler
        /// <summary>
        /// Follows the same steps as the chromatogram transform, but works on a mass spectrum in p3
        /// and passes the m/z resolution instead of the time resolution. Range 1 is clamped here
        /// after the p2 check, but the checks and the clamping do not depend on each other, so the
        /// result is the same.
        /// </summary>
        public static void da_command__xfm_MS(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var cp = cpClient.CP;
            var da = cpClient.DORMEREXModule as CoreDA;

            // Extract p1
            if (null == OBJ_BASECLASS.CP_PARAM(args, 1)) {
                throw new CommandProcessorException(
                    "IDS_APLIC_PARAM_MUST_BE_RANGE",
                    string.Format(global::CoreDA.Properties.Resources.IDS_APLIC_PARAM_MUST_BE_RANGE, 1)
                );
            }
            double range1Low = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAM(args, 1);
            double range1High = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAM(args, 1);
            if (range1Low == range1High) {
                throw new CommandProcessorException(
                    "IDS_APLIC_INVALID_RANGE",
                    global::CoreDA.Properties.Resources.IDS_APLIC_INVALID_RANGE
                );
            }

            // Extract p2
            if (null == OBJ_BASECLASS.CP_PARAM(args, 2)) {
                throw new CommandProcessorException(
                    "IDS_APLIC_PARAM_MUST_BE_RANGE",
                    string.Format(global::CoreDA.Properties.Resources.IDS_APLIC_PARAM_MUST_BE_RANGE, 2)
                );
            }
            RestrictXfmVal(ref range1Low);
            RestrictXfmVal(ref range1High);
            double range2Low = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAM(args, 2);
            double range2High = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAM(args, 2);
            RestrictXfmVal(ref range2Low);
            RestrictXfmVal(ref range2High);

            // Extract p3
            OBJ_MS pMS = OBJ_BASECLASS.CP_PARAM(args, 3) as OBJ_MS;

            // Extract axis
            string cpAxis;
            if (null == OBJ_BASECLASS.CP_PARAM(args, 4)) {
                cpAxis = CoreDA.g_XAxis;
            } else {
                cpAxis = OBJ_STRING.CP_STRINGPARAM(args, 4);
            }

            short axis;
            if (IsLeftSubstring(cpAxis, g_XAxis)) {
                axis = 0;
            } else if (IsLeftSubstring(cpAxis, g_YAxis)) {
                axis = 1;
            } else {
                throw new CommandProcessorException(
                    "IDS_APLIC_PARAM4_MUST_BE_XORY",
                    global::CoreDA.Properties.Resources.IDS_APLIC_PARAM4_MUST_BE_XORY
                );
            }

            double slope = (range2High - range2Low) / (range1High - range1Low);
            double yintercept = range2Low - slope * range1Low;

            string s1 = string.Format(global::CoreDA.Properties.Resources.IDS_DACOR_XFORM_MSG, slope, yintercept);
            cp.PutMsg(CPMessageType.CPINFO, s1);

            // Create an operand for the result BC
            OBJ_MS pTransformed;
            // The transformed spectrum is built separately and then swapped with pMS, so the p3
            // operand ends up holding the result.
            da.MassSpectrumScalingOp(DataFileUtilities.GetMZResolutionInAMU(cp), pMS, out pTransformed, slope, yintercept, axis, 2);
            pMS.SwapGuts(pTransformed);
        }
        #endregion

        #region zoom, zoomout
        /// <summary>
        /// All three parameters are required: the window number (rounded, 1–30), the x range and
        /// the y range. Each range provides the low and high values of one zoom edge pair.
        /// </summary>
        public static void da_command_zoom(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var cp = cpClient.CP;
            var da = cpClient.DORMEREXModule as CoreDA;
            for (ushort p = 1; p <= 3; p++) {
                if (null == OBJ_BASECLASS.CP_PARAM(args, p) ) {
                    throw new CommandProcessorException(
                        "ERR_CP_NULL_PARAM",
                        string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, p)
                    );
                }
            }

            int win = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            if (win < 1 || win > 30) {
                throw new CommandProcessorException(
                    "IDS_APLIC_WINNUM_OUTOFRANGE",
                    global::CoreDA.Properties.Resources.IDS_APLIC_WINNUM_OUTOFRANGE
                );
            }

            double dp2Lo = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAM(args, 2);
            double dp2Hi = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAM(args, 2);
            double dp3Lo = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAM(args, 3);
            double dp3Hi = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAM(args, 3);
            da.da_command_zoom(cp, win, dp2Lo, dp2Hi, dp3Lo, dp3Hi);
        }

        /// <summary>
        /// Sets a window's zoom rectangle from the two ranges. The ranges are rounded to 64-bit
        /// values and put in order, so either direction is accepted. The zoom is rejected if it is
        /// too narrow or too short or lies outside the data rectangle.
        /// </summary>
        private void da_command_zoom(CommandProcessor cp, int win, double dp2Lo, double dp2Hi, double dp3Lo, double dp3Hi) {
            I64RECT zoomR;
            zoomR.left = Round64(dp2Lo);
            zoomR.right = Round64(dp2Hi);
            zoomR.top = Round64(dp3Lo);
            zoomR.bottom = Round64(dp3Hi);

            CONTAINER cntr = Ctnr_GetContainerById(win);
            // If the container is not found, stop showing the proper msg
            if (null == cntr) {
                throw new CommandProcessorException(
                    "IDS_WINDOWDOESNOTEXIST",
                    string.Format(global::CoreDA.Properties.Resources.IDS_WINDOWDOESNOTEXIST, win)
                );
            }

            I64RECT nr;
            nr.right = Math.Max(zoomR.left, zoomR.right);
            nr.left = Math.Min(zoomR.left, zoomR.right);
            nr.bottom = Math.Max(zoomR.top, zoomR.bottom);
            nr.top = Math.Min(zoomR.top, zoomR.bottom);
            // The width must be greater than round(0.0075 × datascalex). With datascalex 1000,
            // that limit is 8, so the width must be at least 9. The height must be at least 3, and
            // the rectangle must lie within lrectData.
            if ((nr.right - nr.left > Math.Round(0.0075 * cntr.objAttribs.datascalex)) && (nr.bottom - nr.top > 2L) && RECTINRECTI(nr, cntr.layout.lrectData) ) {
                // Storing lrectZoom changes only the layout. UpdatePlot is what redraws the plot
                // with the new zoom.
                cntr.layout.lrectZoom = nr;
                cntr.formInstrumentDataPlot.UpdatePlot();
            } else {
                throw new CommandProcessorException(
                    "IDS_INVALIDZOOMRECT",
                    global::CoreDA.Properties.Resources.IDS_INVALIDZOOMRECT
                );
            }
        }

        /// <summary>
        /// Takes only the window number, which is required, rounded and limited to 1–30.
        /// </summary>
        public static void da_command_zoomout(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var cp = cpClient.CP;
            var da = cpClient.DORMEREXModule as CoreDA;

            if (null == OBJ_BASECLASS.CP_PARAM(args, 1)) {
                throw new CommandProcessorException(
                    "ERR_CP_NULL_PARAM",
                    string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 1)
                );
            }
            int win = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            if (win < 1 || win > 30) {
                throw new CommandProcessorException(
                    "IDS_APLIC_WINNUM_OUTOFRANGE",
                    global::CoreDA.Properties.Resources.IDS_APLIC_WINNUM_OUTOFRANGE
                );
            }

            da.da_command_zoomout(cp, win);
        }

        private void da_command_zoomout(CommandProcessor cp, int win) {
            CONTAINER cntr = Ctnr_GetContainerById(win);
            // If the container is not found, stop showing the proper msg
            if (null == cntr) {
                throw new CommandProcessorException(
                    "IDS_WINDOWDOESNOTEXIST",
                    string.Format(global::CoreDA.Properties.Resources.IDS_WINDOWDOESNOTEXIST, win)
                );
            }
            // Undoes any zoom by making the zoom rectangle equal to the full data rectangle, then
            // redraws the plot.
            cntr.layout.lrectZoom = cntr.layout.lrectData;
            cntr.formInstrumentDataPlot.UpdatePlot();
        }
        #endregion

        #region Basic DA expressions

        /// <summary>
        /// Returns one value as a new scalar. Parameter 1 is the chromatogram, parameter 2 a
        /// zero-based point index and parameter 3 selects x (0) or y (1). Only the operand's first
        /// signal is read.
        /// </summary>
        public static void ChromatogramScalarSelect(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult) {
            var cp = cpClient.CP;
            double value;    // The selected value

            SelectChromatogramValue(
                OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_CHROMATOGRAM,
                (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2)),
                (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 3)),
                out value
            );

            OBJ_SCALAR result;
            OBJ_SCALAR.OBJOP_CREATE(value, out result);
            cpResult = result;
        }

        /// <summary>
        /// The dimension is checked before the index. An index is valid from 0 to GetSize() − 1, so
        /// a chromatogram of 100 points accepts 0 to 99.
        /// </summary>
        private static void SelectChromatogramValue(OBJ_CHROMATOGRAM objChromatogram, int index, short dimension, out double value) {
            Chromatogram pCh = objChromatogram.pChromatograms[0];

            if (dimension < 0 || dimension > 1) {
                throw new CommandProcessorException(
                    "IDS_APLIC_0_OR_1",
                    global::CoreDA.Properties.Resources.IDS_APLIC_0_OR_1
                );
            } else if (index < 0 || index >= pCh.GetSize()) {
                throw new CommandProcessorException(
                    "IDS_APLIC_INDEX_ERR",
                    global::CoreDA.Properties.Resources.IDS_APLIC_INDEX_ERR
                );
            } else if (dimension == 0) {
                pCh.GetXData(index, out value);
            } else {
                pCh.GetYData(index, out value);
            }
        }

        /// <summary>
        /// Selects one signal with a one-based index. For example, index 1 picks pChromatograms[0].
        /// The result is a new single-signal operand holding a copy, so later changes do not affect
        /// the source operand.
        /// </summary>
        private static void ChromatogramSignalSelect(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult) {
            var cp = cpClient.CP;
            var pObjChromatogram = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_CHROMATOGRAM;
            int index = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));

            if (index < 1 || index > pObjChromatogram.pChromatograms.Count) {
                throw new CommandProcessorException(
                    "IDS_APLIC_INDEX_ERR",
                    global::CoreDA.Properties.Resources.IDS_APLIC_INDEX_ERR
                );
            }

            OBJ_CHROMATOGRAM newCh;
            // With no source, the helper creates one empty Chromatogram, which the next line
            // replaces with the copied signal.
            ObjChromatogramCreate(out newCh, null, 1);
            newCh.pChromatograms[0] = new Chromatogram(pObjChromatogram.pChromatograms[index - 1]);

            cpResult = newCh;
        }

        /// <summary>
        /// With a source, the new operand gets a copy of every signal and the requested count is
        /// ignored. Without one, it gets iNewNumSignals empty chromatograms. The count is cast to
        /// ushort, so values above 65535 wrap around.
        /// </summary>
        private static void ObjChromatogramCreate(out OBJ_CHROMATOGRAM cpObjChromatogram, OBJ_CHROMATOGRAM objChromatogramSource, int iNewNumSignals) {
            ushort numSignals = (ushort)(null == objChromatogramSource ? iNewNumSignals : objChromatogramSource.pChromatograms.Count);

            OBJ_CHROMATOGRAM.OBJOP_CREATE(numSignals, out cpObjChromatogram);

            for (int i = 0; i < numSignals; ++i) {
                cpObjChromatogram.pChromatograms[i] = null == objChromatogramSource ? new Chromatogram() : new Chromatogram(objChromatogramSource.pChromatograms[i]);
            }
        }

        // [aD] = [bD]
        // Note that this statement does not invoke a direct assignment statement
        // on a composite Chromatogram.
        public static void ChromatogramEltAssign(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult) {
            var cp = cpClient.CP;
            cpResult = null;

            // The third parameter is a one-based slot number, truncated by the cast and made
            // zero-based. For example, 2 addresses pChromatograms[1].
            int index = (int)OBJ_SCALAR.CP_SCALARPARAM(args, 3) - 1;
            OBJ_CHROMATOGRAM pssmL = args[1] as OBJ_CHROMATOGRAM;     // Left operand for the assignment
            OBJ_CHROMATOGRAM pssm2 = args[0] as OBJ_CHROMATOGRAM;     // Right operand for the assignment

            // The error message shows the slot number as the user gave it (index + 1).
            if (index < 0 || index >= pssmL.pChromatograms.Count) {
                throw new CommandProcessorException(
                    "ERR_DA_RANGE",
                    string.Format(global::CoreDA.Properties.Resources.ERR_DA_RANGE, (index + 1))
                );
            }

            Chromatogram chL = pssmL.pChromatograms[index];
            Chromatogram ch2 = pssm2.pChromatograms[0];

            // If the old chrom object is the same as the new one, do not create a copy
            if (chL == ch2) {
                // When both slots already hold the same object, cpResult stays null and nothing
                // changes.
                return;
            }

            // Ownership of the argument is now taken by the variable using assignment
            cpResult = args[0];
            // The slot gets a copy of the right operand's first signal, not the object itself.
            pssmL.pChromatograms[index] = new Chromatogram(ch2);
        }
        public static void ChromatogramAdd(CCpClient cpClient, OBJ_BASECLASS objBaseClassOperand1, OBJ_BASECLASS objBaseClassOperand2, out OBJ_BASECLASS cpResult) {
            OBJ_CHROMATOGRAM result;
            // Passes the operands in their given order with the flag false.
            ChromatogramAddSubtract(cpClient.CP, objBaseClassOperand1 as OBJ_CHROMATOGRAM, objBaseClassOperand2 as OBJ_CHROMATOGRAM, false, out result);
            cpResult = result;
        }

        public static void ChromatogramSubtract(CCpClient cpClient, OBJ_BASECLASS objBaseClassOperand1, OBJ_BASECLASS objBaseClassOperand2, out OBJ_BASECLASS cpResult) {
            OBJ_CHROMATOGRAM result;
            // Passes the operands in reverse order, second one first, with the flag true to select
            // subtraction in the shared routine.
            ChromatogramAddSubtract(cpClient.CP, objBaseClassOperand2 as OBJ_CHROMATOGRAM, objBaseClassOperand1 as OBJ_CHROMATOGRAM, true, out result);
            cpResult = result;
        }
        #endregion
        #endregion

    }  //end class coreda.cs
}  //end namespace dormerex
