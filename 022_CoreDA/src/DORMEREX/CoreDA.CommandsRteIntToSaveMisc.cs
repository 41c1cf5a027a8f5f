/*
 * Runs peak integration over mass spectra, sets and reports the integrator and peak-filter
 * settings held on the CoreDA module, shows the settings dialog, and writes the timed integration
 * events to a command script file. Each da_command_* entry point takes a CCpClient and an argument
 * array, casts the client's module to CoreDA, and either does the work itself or forwards it to an
 * instance method. Those methods share the module's rteIntParms, chromPeakFilter,
 * rteintScaleFactor and genie state. The integration command changes the peak-filter thresholds
 * while it runs and puts them back afterwards. The parameter command either writes new settings or
 * opens the dialog, and can then publish the current values as the scalar array "IP".
 */
using System;
using System.IO;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.MSDChem;
using CommandProcessorEx;
using CoreDA;
using GenieIntegrator;
using MassSpectrum = Agilent.MassSpectrometry.MSDChem.MassSpectrum;

namespace DORMEREX {
    public partial class CoreDA {
        /// <summary>
        /// Integrates one spectrum, picked by a 1-based index in argument 2, or every spectrum in
        /// the OBJ_MS of argument 1 when that index is 0 or omitted. Each peak list is attached to
        /// its spectrum's data, and the total peak count goes to an info message and to the scalar
        /// g_NPeaks.
        /// </summary>
        public static void da_command_rteint_MS(
                CCpClient cpClient,
                OBJ_BASECLASS[] args) {
            CommandProcessor cp = cpClient.CP;
            CoreDA dormerexModule = cpClient.DORMEREXModule as CoreDA;

            // With no argument 1 there is nothing to integrate here, so the command is handed on
            // to g_RteInt_X and the method returns.
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null) {
                cp.DaisyChainCommand(g_RteInt_X);
                return;
            }
            
            OBJ_MS mSpectra = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_MS;
            // The index is rounded and defaults to 0, which means all spectra; for example 2.4
            // rounds to 2 and selects element 1.
            int spectrumIndex = (int)Math.Round( OBJ_SCALAR.CP_SCALARPARAMDEFAULT( args,
                2, 0.0 ) );
            // Only the upper bound is checked, and an index equal to Count is allowed because it
            // names the last spectrum.
            if( spectrumIndex > mSpectra.pMassSpectra.Count ) {
                throw new CommandProcessorException( "IDS_APLIC_OBJ_SHOULD_BE_GT_0",
                    global::CoreDA.Properties.Resources.IDS_APLIC_OBJ_SHOULD_BE_GT_0 );
            }

            int firstIndex;
            int lastIndex;
            // Trace with 5 spectra: index 0 gives the range 0..4, and index 3 gives the single
            // slot 2..2.
            if( 0 == spectrumIndex ) {
                firstIndex = 0;
                lastIndex = mSpectra.pMassSpectra.Count - 1; // index of last spectrum
            }
            else {
                firstIndex = lastIndex = spectrumIndex - 1; // index of spectrum 1..n in C# is 0..n-1
            }

            // The array has one slot for every spectrum, but only the slots the loop visits are
            // filled.
            IFXData [] fxData = new IFXData[mSpectra.pMassSpectra.Count];

            FindPeaksGeneralChrom findPeaksObject = new FindPeaksGeneralChrom();

            // These are the module's own settings objects; the peak filter is changed inside the
            // loop, which is why its two thresholds are saved just below and restored after the
            // loop.
            PSetRTEIntegrator peakFinderParameters = dormerexModule.rteIntParms;
            PSetChromPeakFilter peakFilterParameters = dormerexModule.chromPeakFilter;

            FindPeaksGeneralChromParameters findPeaksGeneralChromParms = new FindPeaksGeneralChromParameters();
            findPeaksGeneralChromParms.PeakFinderParameters = peakFinderParameters;
            findPeaksGeneralChromParms.PeakFilterParameters = peakFilterParameters;

            IFindPeaks findPeaksInterface = findPeaksObject;

            // The original percent and absolute thresholds are kept here so the last two
            // statements of the method can restore them.
            double asPct = peakFilterParameters.PeakAreaPctThreshold;
            double asAbs = peakFilterParameters.PeakAreaAbsThreshold;
            double espeakwidth;
            // ESPEAKWIDTH is read from the command processor's scalars and falls back to 3.0 when
            // it is not set.
            if( !cp.TryGetScalar( "ESPEAKWIDTH", out espeakwidth ) )
                espeakwidth = 3.0; // minutes, set a default
            int npeaks = 0;

            for( int n = firstIndex; n <= lastIndex; n++ ) {
                IFXData data = mSpectra.pMassSpectra[n].Data;
                fxData[n] = data;

                MassSpectrum spectrum = mSpectra.pMassSpectra[n];

                // Because this block sets the percent threshold to 0, it runs only for the first
                // spectrum of the loop; the spectra after it reuse the absolute threshold computed
                // from that first spectrum's maximum.
                if( 0.0 != peakFilterParameters.PeakAreaPctThreshold ) {
                    // use an absolute area threshold based on the
                    // maximum abundance of the spectrum
                    double minY, maxY;
                    // Only maxY, the largest abundance in the spectrum, is used in the threshold
                    // below.
                    spectrum.GetOrdinateRange( out minY, out maxY );

                    peakFilterParameters.PeakAreaPctThreshold = 0.0;
                    // Worked example: with the 3.0 default the width becomes 30. For maxY = 1000
                    // that gives thresh = 1000 * 30 * 0.5 = 15000. The new absolute threshold is
                    // 15000 scaled by the original percent threshold divided by g_d100.
                    espeakwidth *= 10; // increase the width of our sloppy integration
                                       // calculate the area threshold
                    double thresh = maxY * espeakwidth*0.5;
                    peakFilterParameters.PeakAreaAbsThreshold = thresh *
                        (asPct / g_d100);
                }
                dormerexModule.rteintScaleFactor = 0;
                IPeakList peakList;
                // The finder gets both the integrator settings and the filter settings through the
                // combined parameter object. A null peak list is still stored on the data but adds
                // nothing to npeaks.
                findPeaksInterface.FindPeaks( data, findPeaksGeneralChromParms, out peakList );
                data.PeakList = peakList;
                if( null != peakList )
                    npeaks += peakList.Count;
            }
            // The message and the g_NPeaks scalar both report the sum over every spectrum
            // integrated in this call.
            cp.PutMsg( CPMessageType.INFO_MSG,
                string.Format( global::CoreDA.Properties.Resources.IDS_MSINT_DONE, npeaks ) );
            cp.SetScalar( g_NPeaks, npeaks );

            // restore everything
            peakFilterParameters.PeakAreaPctThreshold = asPct;
            peakFilterParameters.PeakAreaAbsThreshold = asAbs;
        }

        /// <summary>
        /// Command entry point for the integrator settings; all of the work is done by
        /// DoRteIntParms on the module instance.
        /// </summary>
        public static void da_command_rteintparms(
                CCpClient cpClient,
                OBJ_BASECLASS[] args ) {
            CommandProcessor cp = cpClient.CP;
            CoreDA dormerexModule = cpClient.DORMEREXModule as CoreDA;
            dormerexModule.DoRteIntParms( cp, args );
        }

        /// <summary>
        /// Each of arguments 1 to 11, plus the argument at index DAWIN_ANNOTATION_COLOR, is either
        /// read and clamped or, when absent, filled from the current settings. If none of them was
        /// given, the dialog may be shown; otherwise every value is written back. Afterwards, a
        /// non-zero argument at DAWIN_BASELN_COLOR publishes the settings as "IP".
        /// </summary>
        private void DoRteIntParms(
                CommandProcessor cp,
                OBJ_BASECLASS[] args ) {
            bool showingUI = true;

            char areaThresholdUnits;
            if (null != OBJ_BASECLASS.CP_PARAM(args, 1)) {
                showingUI = false;
                // Argument 1 selects the threshold units: 0 means an absolute area threshold and
                // any other value means a percent threshold.
                areaThresholdUnits = (char)(ushort)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            }
            else {
                // When argument 1 is absent, the units follow the current filter type: absolute
                // gives 0, and any other type gives 1.
                areaThresholdUnits = chromPeakFilter.PeakFilter ==
                    PeakFilterType.PEAK_AREA_ABSTHRESH ? '\0' : '\x01';
            }
            double area;
            if (null != OBJ_BASECLASS.CP_PARAM(args, 2)) {
                showingUI = false;
                area = OBJ_SCALAR.CP_SCALARPARAM(args, 2);
                if (area < 0.0) area = 0.0;
                // Negative areas become 0. Percent units are capped at g_d100 and absolute units
                // at 1.0e8; for example, 250 stays 250 as an absolute value but is capped at
                // g_d100 as a percent.
                double maxArea = areaThresholdUnits != 0 ? g_d100 : 1.0e8;
                if (area > maxArea) {
                    area = maxArea;
                }
            }
            else {
                area = chromPeakFilter.PeakFilter ==
                    PeakFilterType.PEAK_AREA_ABSTHRESH ?
                    chromPeakFilter.PeakAreaAbsThreshold : chromPeakFilter.PeakAreaPctThreshold;
            }

            short maxPeaks;
            if (null != OBJ_BASECLASS.CP_PARAM(args, 3)) {
                showingUI = false;
                maxPeaks = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 3));
                if (maxPeaks < 0) maxPeaks = 0;
                // The peak count is kept between 0 and MSINT_RSLT_SIZE.
                if (maxPeaks > MSINT_RSLT_SIZE) maxPeaks = MSINT_RSLT_SIZE;
            }
            else {
                maxPeaks = (short)chromPeakFilter.MaximumPeakCount;
            }

            short sampPts;
            if (null != OBJ_BASECLASS.CP_PARAM(args, 4)) {
                showingUI = false;
                // The sign carries the smoothing flag and the magnitude carries the sampling,
                // clamped to -9..9. For example -12 becomes -9, meaning smoothing with sampling 9,
                // and 0 becomes 1, meaning no smoothing with sampling 1.
                sampPts = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 4));
                if (sampPts < -9) sampPts = -9;
                else if (sampPts > 9) sampPts = 9;
                else if (sampPts == 0) sampPts = 1;
            }
            else {
                if (rteIntParms.Smoothing) {
                    // This is the same sign encoding in reverse, so the current settings
                    // round-trip through sampPts.
                    sampPts = (short)(-rteIntParms.DataPointSampling);
                }
                else {
                    sampPts = (short)rteIntParms.DataPointSampling;
                }
            }

            double startThreshold;
            if (null != OBJ_BASECLASS.CP_PARAM(args, 5)) {
                showingUI = false;
                startThreshold = OBJ_SCALAR.CP_SCALARPARAM(args, 5);
                // The start threshold is kept within 1.0e-3..g_d100, while the stop threshold
                // below may go down to 0.
                if (startThreshold < 1.0e-3) startThreshold = 1.0e-3;
                if (startThreshold > g_d100) startThreshold = g_d100;
            }
            else {
                startThreshold = rteIntParms.StartThreshold;
            }

            double stopThreshold;
            if (null != OBJ_BASECLASS.CP_PARAM(args, 6)) {
                showingUI = false;
                stopThreshold = OBJ_SCALAR.CP_SCALARPARAM(args, 6);
                if (stopThreshold < 0.0) stopThreshold = 0.0;
                if (stopThreshold > g_d100) stopThreshold = g_d100;
            }
            else {
                stopThreshold = rteIntParms.StopThreshold;
            }

            short peakln;
            if (null != OBJ_BASECLASS.CP_PARAM(args, 7)) {
                showingUI = false;
                // The baseline reset value is clamped to 0..500.
                peakln = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 7));
                if (peakln < 0) peakln = 0;
                if (peakln > 500) peakln = 500;
            }
            else {
                peakln = (short)rteIntParms.BaselineReset;
            }

            double valleyPos;
            if (null != OBJ_BASECLASS.CP_PARAM(args, 8)) {
                showingUI = false;
                valleyPos = OBJ_SCALAR.CP_SCALARPARAM(args, 8); ;
                // The valley value is kept within 1..g_d100.
                if (valleyPos < 1.0) valleyPos = 1.0;
                if (valleyPos > g_d100) valleyPos = g_d100;
            }
            else {
                valleyPos = rteIntParms.BaselineValley;
            }

            byte detFilter;
            if( null != OBJ_BASECLASS.CP_PARAM(args, 9) ) {
                showingUI = false;
                // Codes 0, 1 and 2 map to MSD_NONE, MSD_ALL_SLOPE and MSD_SIGNAL_SLOPE; anything
                // above 2 becomes 2.
                detFilter =  (byte)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 9));
                if (2 < detFilter) {
                    detFilter = 2;
                }
            }
            else {
                // Any filtering type other than the three listed is reported as 0.
                switch( rteIntParms.DetectionFiltering ) {
                    case DetectionFilteringType.MSD_NONE:
                        detFilter = 0;
                        break;
                    case DetectionFilteringType.MSD_ALL_SLOPE:
                        detFilter = 1;
                        break;
                    case DetectionFilteringType.MSD_SIGNAL_SLOPE:
                        detFilter = 2;
                        break;
                    default:
                        detFilter = 0;
                        break;
                }

            }

            byte baselineMode;
            if (null != OBJ_BASECLASS.CP_PARAM(args, 10)) {
                showingUI = false;
                // 0 selects BLINE_BACK; values above 1 become 1, which is written back as
                // BLINE_DOWN.
                baselineMode = (byte)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 10));
                if (1 < baselineMode) {
                    baselineMode = 1;
                }
            }
            else {
                baselineMode = rteIntParms.BaselinePreference ==
                    BaselinePreferenceType.BLINE_BACK ? (byte)0 : (byte)1;
            }

            double scaleFactor;
            if (null != OBJ_BASECLASS.CP_PARAM(args, 11)) {
                showingUI = false;
                // The scale factor is clamped to 0..g_d100; when argument 11 is absent, the
                // module's current rteintScaleFactor is used instead.
                scaleFactor = OBJ_SCALAR.CP_SCALARPARAM(args, 11);
                if (scaleFactor < 0.0) scaleFactor = 0.0;
                if (scaleFactor > g_d100) scaleFactor = g_d100;
            }
            else {
                scaleFactor = rteintScaleFactor;
            }

            byte peakLabels;
            // The argument at index DAWIN_ANNOTATION_COLOR selects the peak location: 0 is
            // MSD_PEAK_APEX and 1 is MSD_APEX_RETTIME.
            if (null != OBJ_BASECLASS.CP_PARAM(args, DAWIN_ANNOTATION_COLOR)) {
                showingUI = false;
                peakLabels = (byte)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, DAWIN_ANNOTATION_COLOR));
                if (1 < peakLabels) {
                    peakLabels = 1;
                }
            }
            else {
                PeakLocationType loc = rteIntParms.PeakLocation;
                switch (loc) {
                    case PeakLocationType.MSD_PEAK_APEX:
                        peakLabels = 0;
                        break;
                    case PeakLocationType.MSD_APEX_RETTIME:
                        peakLabels = 1;
                        break;
                    default:
                        peakLabels = 0;
                        break;
                }
            }

            // This flag is true when the argument at DAWIN_BASELN_COLOR is absent. A value above 0
            // at DAWIN_RTIMES_COLOR makes the dialog modeless.
            bool lastBaselineExisted = null == OBJ_BASECLASS.CP_PARAM(args, DAWIN_BASELN_COLOR);
            double showRetTime = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, DAWIN_RTIMES_COLOR, 0.0);
            // showingUI stays true only when none of the setting arguments were given, so the
            // dialog and the write-back never both happen in one call.
            if (showingUI) {
                if (lastBaselineExisted) {
                    DisplayMsintDlg(cp, showRetTime > 0.0);
                }
            }
            else {

                chromPeakFilter.PeakFilter = areaThresholdUnits == 0 ?
                    PeakFilterType.PEAK_AREA_ABSTHRESH :
                    PeakFilterType.PEAK_AREA_PCTTHRESH;

                // Only the threshold for the chosen units is replaced, and the other one keeps its
                // earlier value.
                if (areaThresholdUnits == 0)
                    chromPeakFilter.PeakAreaAbsThreshold = area;
                else
                    chromPeakFilter.PeakAreaPctThreshold = area;

                chromPeakFilter.MaximumPeakCount = maxPeaks;

                // The sign encoding is decoded here: -3 sets Smoothing to true and
                // DataPointSampling to 3.
                rteIntParms.Smoothing = 0 > sampPts;
                rteIntParms.DataPointSampling = Math.Abs( sampPts );

                rteIntParms.StartThreshold = startThreshold;

                rteIntParms.StopThreshold = stopThreshold;

                rteIntParms.BaselineReset = (int)peakln;

                rteIntParms.BaselineValley = (double)valleyPos;

                // detFilter was already limited to 0..2 above, so one of these cases always
                // matches.
                switch( detFilter ) {
                    case 0:
                        rteIntParms.DetectionFiltering = DetectionFilteringType.MSD_NONE;
                        break;
                    case 1:
                        rteIntParms.DetectionFiltering = DetectionFilteringType.MSD_ALL_SLOPE;
                        break;
                    case 2:
                        rteIntParms.DetectionFiltering = DetectionFilteringType.MSD_SIGNAL_SLOPE;
                        break;
                }

                switch( baselineMode ) {
                    case 0:
                        rteIntParms.BaselinePreference = BaselinePreferenceType.BLINE_BACK;
                        break;
                    default:
                        rteIntParms.BaselinePreference = BaselinePreferenceType.BLINE_DOWN;
                        break;
                }

                // When argument 11 is omitted, the scale factor is set to 1.0 rather than kept, so
                // any write-back without argument 11 resets it.
                rteintScaleFactor = OBJ_BASECLASS.CP_PARAM(args, 11) == null ? 1.0 : scaleFactor;

                switch( peakLabels ) {
                    case 0:
                        rteIntParms.PeakLocation = PeakLocationType.MSD_PEAK_APEX;
                        break;
                    default:
                        rteIntParms.PeakLocation = PeakLocationType.MSD_APEX_RETTIME;
                        break;
                }
            }
            // The values are read back from the settings after any update, and slot i holds what
            // argument i+1 would carry, in the same encodings. Slots 0 to 10 hold arguments 1 to
            // 11, and the last slot, DAWIN_ANNOTATION_COLOR-1, holds the peak-label code.
            ushort useQuantIntegrator = (ushort)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, DAWIN_BASELN_COLOR, 0.0));
            if ( 0 != useQuantIntegrator ) {
                OBJ_SCALARARRAY scArray;
                OBJ_SCALARARRAY.OBJOP_CREATE(DAWIN_ANNOTATION_COLOR, out scArray);
                scArray[0] = (double)(PeakFilterType.PEAK_AREA_ABSTHRESH == chromPeakFilter.PeakFilter ? 0 : 1);
                scArray[1] = PeakFilterType.PEAK_AREA_ABSTHRESH == chromPeakFilter.PeakFilter ?
                        chromPeakFilter.PeakAreaAbsThreshold : chromPeakFilter.PeakAreaPctThreshold;
                scArray[2] = (double)chromPeakFilter.MaximumPeakCount;
                scArray[3] = rteIntParms.Smoothing ? -rteIntParms.DataPointSampling : rteIntParms.DataPointSampling;
                scArray[4] = rteIntParms.StartThreshold;
                scArray[5] = rteIntParms.StopThreshold;
                scArray[6] = rteIntParms.BaselineReset;
                scArray[7] = rteIntParms.BaselineValley;
                switch (rteIntParms.DetectionFiltering) {
                    case DetectionFilteringType.MSD_NONE:
                        scArray[8] = 0;
                        break;
                    case DetectionFilteringType.MSD_ALL_SLOPE:
                        scArray[8] = 1;
                        break;
                    case DetectionFilteringType.MSD_SIGNAL_SLOPE:
                        scArray[8] = 2;
                        break;
                    default:
                        scArray[8] = 0;
                        break;
                }
                scArray[9] = rteIntParms.BaselinePreference == BaselinePreferenceType.BLINE_BACK ? 0 : 1;
                scArray[10] = rteintScaleFactor;
                PeakLocationType loc = rteIntParms.PeakLocation;
                switch (loc) {
                    case PeakLocationType.MSD_PEAK_APEX:
                        scArray[DAWIN_ANNOTATION_COLOR-1] = 0;
                        break;
                    case PeakLocationType.MSD_APEX_RETTIME:
                        scArray[DAWIN_ANNOTATION_COLOR-1] = 1;
                        break;
                    default:
                        scArray[DAWIN_ANNOTATION_COLOR - 1] = 0;
                        break;
                }
                // The array is stored in the command processor under the object name "IP".
                cp.SetObject("IP", (OBJ_BASECLASS)scArray);
            }
        }
        /// <summary>
        /// The dialog works on the module's own peak-filter and integrator settings objects.
        /// </summary>
        private FormSetRTEINTParameters NewRTEIntParamsDialog(string strHelpPathName) {
            return new FormSetRTEINTParameters( strHelpPathName, chromPeakFilter, rteIntParms );
        }


        /// <summary>
        /// Builds the INI name from the temp path (or an empty string), "RTEINTPARMS", the rounded
        /// _INSTNUM (default 1) and ".INI". For example, with no temp path and _INSTNUM 2.0 the
        /// name is "RTEINTPARMS2.INI". The return value is 0 in every case, and the name comes back
        /// through the out parameter.
        /// </summary>
        private int GenerateINIFileName(CommandProcessor cp, out string strIniFileName) {
            const int defaultInstnum = 1;
            int rtcode = defaultInstnum;
            double instNum = 0;
            string strTempPath;
            // The temp path is used exactly as stored, with no separator added, so the stored
            // value must already end in one.
            if ( cp.TryGetString("_TEMPPATH$", out strTempPath ) ){
                strIniFileName = strTempPath;
            }
            else {
                strIniFileName = string.Empty;
            }
 
            if (!cp.TryGetScalar("_INSTNUM", out instNum)) {
                rtcode = defaultInstnum;
            }
            else {
                rtcode = (int)Math.Round( instNum );
            }
            strIniFileName = string.Format("{0}RTEINTPARMS{1}.INI", strIniFileName, rtcode);
            return 0;
        }

        /// <summary>
        /// Reads "left,top,right,bottom" from the Coordinates key in the Defaults section and turns
        /// it into form bounds. For example, "10,20,410,320" gives position 10,20 with width 400
        /// and height 300.
        /// </summary>
        internal void RetrieveDialogBoxCoordinates(CommandProcessor cp, System.Windows.Forms.Form form) {
            string strIniFileName;
            System.Text.StringBuilder strRetVal = new System.Text.StringBuilder(255);
            GenerateINIFileName(cp, out strIniFileName);
            int rtn = (int)GetPrivateProfileString("Defaults", "Coordinates", null, strRetVal, 255, strIniFileName);
            string[] strArray = strRetVal.ToString().Split(new char[] { ',' });
            // GetPrivateProfileString returns the number of characters copied, so 0 means nothing
            // was read; fewer than four fields also leaves the form where it is.
            if ((0 != rtn) && 4 <= strArray.Length) {
                int iLeft;
                // A field that fails to parse becomes 0, so one bad field shifts or resizes the
                // form but does not stop the others from being applied.
                int.TryParse(strArray[0], out iLeft);  // if failed, iLeft = 0
                int iTop;
                int.TryParse(strArray[1], out iTop);
                int iRight;
                int.TryParse(strArray[2], out iRight);
                int iBottom;
                int.TryParse(strArray[3], out iBottom);
                SetDialogBoxBounds(form, iLeft, iTop, iRight - iLeft, iBottom - iTop);
            }
        }

        /// <summary>
        /// Sets a form's bounds, passing the call to the form's UI thread when needed.
        /// </summary>
        private void SetDialogBoxBounds(System.Windows.Forms.Form form, int left, int top, int width, int height) {
            // BeginInvoke queues this same method on the form's thread and returns at once, so on
            // that path the bounds are applied later and not by the time the method returns.
            if (form.InvokeRequired) {
                // We're not in the UI thread, so we need to call BeginInvoke
                form.BeginInvoke(new SetDialogBoxBoundsDelegate(SetDialogBoxBounds), new object[] { form, left, top, width, height });
                return;
            }
            form.Bounds = new System.Drawing.Rectangle(left, top, width, height);
        }

        /// <summary>
        /// In modal mode a fresh dialog is created, shown blocking, and disposed afterwards. In
        /// modeless mode a single dialog is kept in formSetRTEIntegratorParameters, placed from the
        /// saved INI coordinates, and shown without blocking.
        /// </summary>
        private void DisplayMsintDlg(CommandProcessor cp, bool bModeless) {
            FormSetRTEINTParameters formSetRTEParms;

            string strHelpFilepath = Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetHelpPathName(cp);
            if (!bModeless) {
                formSetRTEParms = NewRTEIntParamsDialog( strHelpFilepath );
            }
            else {
                // If a modeless dialog is already held, the method returns without creating or
                // showing a second one.
                if ( null != formSetRTEIntegratorParameters )
                    return;

                formSetRTEIntegratorParameters = NewRTEIntParamsDialog( strHelpFilepath);
                if ( null != formSetRTEIntegratorParameters)
                    formSetRTEParms = formSetRTEIntegratorParameters;
                else
                    return;
            }
            formSetRTEParms.m_bIsModeless = bModeless;
            if (bModeless) {
                formSetRTEIntegratorParameters.m_bIsModeless = true;
                // Saved coordinates are applied only to the modeless dialog, before it is
                // displayed.
                RetrieveDialogBoxCoordinates(cp, formSetRTEIntegratorParameters);
                cp.DisplayCPDialog(formSetRTEParms, false);
            }
            else {
                try {
                    // The finally block disposes the modal dialog even when displaying it throws.
                    cp.DisplayCPDialog(formSetRTEParms, true);
                }
                finally {
                    if (null != formSetRTEParms) {
                        formSetRTEParms.Dispose();
                        formSetRTEParms = null;
                    }
                }
            }
        }

        //************************************************************************
        //*
        //* _da_saveevents Filename - saves the timed events to the specified
        //*     file.
        //*
        //* input   : Filename - string giving name of file to save to
        //*
        //* return  : none
        //*
        //* modifies: events file is rewritten
        //*
        //* globals:  none
        //*
        //************************************************************************/
        public static void da_command_saveevents(
                CCpClient cpClient,
                OBJ_BASECLASS[] args ) {
            CommandProcessor cp = cpClient.CP;
            CoreDA coreDA = cpClient.DORMEREXModule as CoreDA;

            // A filename argument is required; MakeEventsFileName adds .E.xml to it when it
            // contains no '.'.
            if( null == OBJ_BASECLASS.CP_PARAM(args, 1) )
                throw new CommandProcessorException( "ERR_CP_MUST_GIVE_FILENAME",
                    global::CoreDA.Properties.Resources.ERR_CP_MUST_GIVE_FILENAME );
            string filename = OBJ_STRING.CP_STRINGPARAM( args, 1);
            coreDA.da_commands_saveevents(cp, filename);
        }

        private void da_commands_saveevents(
                CommandProcessor cp,
                string filename) {
            // For example, "run1" becomes "run1.E.xml" and "run1.txt" is left as is. Any '.'
            // counts, including one in a directory part of the path.
            MakeEventsFileName(ref filename);
            SaveEventsToFile(cp, filename);
            cp.PutMsg(CPMessageType.STATUS_MSG, global::CoreDA.Properties.Resources.IDS_DACOR_DONE);
        }

        //************************************************************************
        //*
        //* Save_events - saves the timed events for the current data file
        //*     to disk.
        //*
        //* input   : filename - the name of the disk file to write
        //*
        //* return  : none
        //*
        //* modifies: events file is written
        //*
        //* globals:  none
        //*
        //*************************************************************************
        private void SaveEventsToFile(
                CommandProcessor cp,
                string filename) {
            StreamWriter streamWriter;
            // Relative file names are created in the method directory.
            string strMethodPathName;
            // The change of current directory applies to the whole process and lasts after this
            // method returns. If the method directory does not exist, relative names resolve
            // against whatever the current directory already was.
            damtd_MethodPathName(cp, out strMethodPathName);
            if (Directory.Exists(strMethodPathName)) {
                Directory.SetCurrentDirectory(strMethodPathName);
            }
            try {
                // StreamWriter replaces an existing file. An IOException while opening is reported
                // as SYSERR_OPENFILE_FAILED with the filename.
                streamWriter = new StreamWriter(filename);
            }
            catch (IOException ) {
                throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", string.Format(
                    global::CoreDA.Properties.Resources.SYSERR_OPENFILE_FAILED, filename));
            }
            try {
                // The file is a command script. It opens with the NAME and CLREVENTS lines, then
                // the initial settings, then one line per timed event, and closes with the REMOVE
                // and RETURN lines.
                streamWriter.WriteLine("NAME IEvents");
                streamWriter.WriteLine("  CLREVENTS");

                Write_initial(cp, streamWriter);
                Write_events(cp, streamWriter);

                streamWriter.WriteLine("  REMOVE IEvents");
                streamWriter.WriteLine("  RETURN");
            }
            catch (IOException) {
                throw new CommandProcessorException("SYSERR_FILE_IO_FAILED", string.Format(
                    global::CoreDA.Properties.Resources.SYSERR_FILE_IO_FAILED, filename));
            }
            finally {
                // The writer is closed on every path after it was opened, including when a write
                // error is turned into SYSERR_FILE_IO_FAILED.
                streamWriter.Close();
            }
        }

        //*************************************************************************
        //*
        //* Write_initial - saves the initial event definitions to a basic object
        //*     file.
        //*
        //* input   : streamWriter      - the object file stream
        //*
        //* return  : none
        //*
        //* defines : basic object
        //*************************************************************************
        private void Write_initial(CommandProcessor cp, StreamWriter streamWriter) {
            string shoulder;
            string line;

            if (genie.m_pGenieGetAndSet.shoulders_enabled) shoulder = "ON";
            else shoulder = "OFF";
            // Values are right-aligned in 8 columns, with 3 decimals for the width and 1 for the
            // threshold and the reject area. For example, a width of 0.05 is written as "
            // INITWIDTH    0.050".
            line = string.Format("  INITWIDTH {0,8:F3}", genie.m_pGenieGetAndSet.exp_pk_width); streamWriter.WriteLine(line);
            line = string.Format("  INITTHRESH {0,8:F1}", genie.m_pGenieGetAndSet.detect_threshold); streamWriter.WriteLine(line);
            line = string.Format("  INITREJECT {0,8:F1}", genie.m_pGenieGetAndSet.area_reject); streamWriter.WriteLine(line);
            streamWriter.WriteLine(string.Format("  SHOULDERS {0}", shoulder));
        }

        //*************************************************************************
        //*
        //* Write_events - saves the event definitions to a basic object file.
        //*
        //* input   : streamWriter      - the object file stream
        //*
        //* return  : none
        //*
        //* defines : basic object
        //*************************************************************************
        private void Write_events(CommandProcessor cp, StreamWriter streamWriter) {
            string eventName = null;
            // Each line is the keyword, then an optional value with a trailing comma, then the
            // time in F3 over 8 columns. For example, THRESHOLD 12.5 at time 1.2 is written as "
            // THRESHOLD    12.5,   1.200".
            for( int i = 0; i < genie.m_TimedEventList.Count; i++ ) {
                TimedEvent tEvent = genie.m_TimedEventList[i];
                string value = string.Empty;
                switch( tEvent.event_code ) {
                    case TimedEventCode.AREA_REJECT:
                        eventName = "  AREAREJECT ";
                        value = string.Format( "{0,8:F1},", tEvent.value);
                        break;
                    case TimedEventCode.AREA_SUM_ON:
                        eventName = "  AREASUM ON,";
                        break;
                    case TimedEventCode.AREA_SUM_OFF:
                        eventName = "  AREASUM OFF,";
                        break;
                    case TimedEventCode.BASELINE_ALLVALLEY_ON:
                        eventName = "  BASELINE ALLVALLEY, ON,";
                        break;
                    case TimedEventCode.BASELINE_ALLVALLEY_OFF:
                        eventName = "  BASELINE ALLVALLEY, OFF,";
                        break;
                    case TimedEventCode.BASELINE_BACK:
                        eventName = "  BASELINE BACK,";
                        break;
                    case TimedEventCode.BASELINE_HOLD_ON:
                        eventName = "  BASELINE HOLD, ON,";
                        break;
                    case TimedEventCode.BASELINE_HOLD_OFF:
                        eventName = "  BASELINE HOLD, OFF,";
                        break;
                    case TimedEventCode.BASELINE_NEXTVALLEY:
                        eventName = "  BASELINE NEXTVALLEY,";
                        break;
                    case TimedEventCode.BASELINE_NOW:
                        eventName = "  BASELINE NOW,";
                        break;
                    case TimedEventCode.INTEGRATOR_OFF:
                        eventName = "  INTEGRATOR OFF,";
                        break;
                    case TimedEventCode.INTEGRATOR_ON:
                        eventName = "  INTEGRATOR ON,";
                        break;
                    case TimedEventCode.NEGATIVE_PEAKS_ON:
                        eventName = "  NEGPEAKS ON,";
                        break;
                    case TimedEventCode.NEGATIVE_PEAKS_OFF:
                        eventName = "  NEGPEAKS OFF,";
                        break;
                    case TimedEventCode.PEAK_WIDTH:
                        eventName = "  PEAKWIDTH";
                        // The value is divided by 60 before writing, so a 6-second width is
                        // written as "    0.10,".
                        value = string.Format("{0,8:F2},", tEvent.value/60.0);  // convert seconds to minutes
                        break;
                    case TimedEventCode.SOLVENTS_ON:
                        eventName = "  SOLVENTS ON,";
                        break;
                    case TimedEventCode.SOLVENTS_OFF:
                        eventName = "  SOLVENTS OFF,";
                        break;
                    case TimedEventCode.TANGENT_SKIM:
                        eventName = "  TANSKIM";
                        break;
                    case TimedEventCode.THRESHOLD:
                        eventName = "  THRESHOLD";
                        value = string.Format( "{0,8:F1},", tEvent.value);
                        break;
                }
                string line = eventName;
                line += value;
                streamWriter.Write(line);

                line = string.Format("{0,8:F3}", tEvent.time);
                streamWriter.WriteLine(line);
            }
        }

        //*****************************************************************************
        //*
        //* MakeEventsFileName - if the file name contains no '.', the function
        //*     gives it the .E.xml file type.
        //*
        //* inputs  : pathName - a chunk where the file name is stored
        //*
        //* return  : none
        //*
        //* modifies: pathName - file extension may change
        //*
        //* globals : none
        //*
        //*********************************************************************/
        private static void MakeEventsFileName(ref string pathName) {
            if (-1 == pathName.IndexOf('.')) {
                pathName = Path.ChangeExtension( pathName, ".E.xml");
            }
        }


        /// <summary>
        /// Argument 1, the file name, is required. Argument 2, when present and rounding to a
        /// non-zero value, sets useQuantIntegrator, which otherwise defaults to false. Both are
        /// passed to SaveMiscParams, and a done status message follows.
        /// </summary>
        public static void da_command_savemisc(
            CCpClient cpClient,
            OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA da = cpClient.DORMEREXModule as CoreDA;
            if (null == OBJ_BASECLASS.CP_PARAM(args, 1))
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(
                    global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 1));
            string metFileName = OBJ_STRING.CP_STRINGPARAM(args, 1);
            bool useQuantIntegrator;
            if (null == OBJ_BASECLASS.CP_PARAM(args, 2)) {
                useQuantIntegrator = false;
            }
            else {
                useQuantIntegrator = 0 !=
                    (ushort)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));
            }
            da.SaveMiscParams(cp, metFileName, useQuantIntegrator);
            cp.PutMsg(CPMessageType.STATUS_MSG, global::CoreDA.Properties.Resources.IDS_DACOR_DONE);
        }

    }
}
