/*
 * Declares part of the CoreDA class: many constants for command keywords, format strings and index
 * codes, and three command handlers. Each static handler takes the client and the argument array,
 * checks the arguments and passes them to an instance method on the client's CoreDA module. The
 * peak handler copies the integrated peaks of each chromatogram into the shared m_qv_Int peak
 * list. The continuous-draw handler sets or toggles the _MSCONT scalar. The annotate handler adds
 * or deletes a record in a window container's doubly linked annotation list, or opens a dialog
 * that sets the annotation font, and then redraws the plot.
 */
namespace DORMEREX
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    using Agilent.MassSpectrometry;
    using Agilent.MassSpectrometry.Diagnostics;
    using Agilent.MassSpectrometry.MSDChem;
    using Agilent.MSD.SDF;
    using Agilent.MassSpectrometry.PBMSearch;
    using Agilent.MassSpectrometry.CorePlotControl;

    using global::CoreDA;
    using global::CoreDA.Properties;
    using System.Diagnostics;

    /// <summary>
    /// CoreDA class.
    /// </summary>
    public partial class CoreDA
    {
        #region Fields

        /// <summary>
        /// ONOFF_FIRST and ONOFF_OFF both hold 0, and ONOFF_LAST is 8, one past ONOFF_YES, so the
        /// named on/off codes run from 0 through 7.
        /// </summary>
        private const short ONOFF_FIRST = 0;
        private const short ONOFF_OFF   = 0;
        private const short ONOFF_FALSE = 1;
        private const short ONOFF_ZERO  = 2;
        private const short ONOFF_NO    = 3;
        private const short ONOFF_ON    = 4;
        private const short ONOFF_TRUE  = 5;
        private const short ONOFF_ONE   = 6;
        private const short ONOFF_YES   = 7;
        private const short ONOFF_LAST  = 8;

        private const int TCIQ_KWD_MS = 1;
        internal const int TCIQ_KWD_MSEQ = 2;
        internal const int TCIQ_KWD_GC = 3;
        private const int TCIQ_KWD_ENHMS = 4;
        private const int TCIQ_KWD_SIMSCAN = 5;

        /// <summary>
        /// Each MIN constant pairs with the MAX constant of the same suffix. MINMW to MAXMW spans 0
        /// to 9999, the same ceiling held by PBM_MAX_MOLWT and MAX_MOLECULAR_WEIGHT.
        /// </summary>
        private const uint MINUA = 1;
        private const uint MAXUA = 9;
        private const uint MINTHRESH = 1;
        private const uint MAXTHRESH = 99;
        private const uint MINBPEAK = 20;
        private const uint MAXBPEAK = 80;
        private const uint MINMW = 0;
        private const uint MAXMW = 9999;
        private const uint MINRPTD = 1;
        private const uint MAXRPTD = 20;

        private Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS objBaseClassCRrow15;

        private const int CASBUFSIZE = 512;
        private const int RETRV_MAX = 20;

        private bool m_bCgramSeparatePlots;
        private bool m_sLabelTimePeaks;
        private bool m_bCgramAutoScaleY;

        private const string g_CondMS = "CONDMS";

        /// <summary>
        /// The five codes 0 to 4 follow the same order as the five keyword strings below them, and
        /// NUM_GETSCALARS_KEYWORDS holds that count of 5.
        /// </summary>
        private const int GETSCALARS_KEYWORD_INFORMATION = 0;
        private const int GETSCALARS_KEYWORD_INDEX = 1;
        private const int GETSCALARS_KEYWORD_POINT = 2;
        private const int GETSCALARS_KEYWORD_RESULTS = 3;
        private const int GETSCALARS_KEYWORD_NEARESTX = 4;

        private const string g_Information = "INFORMATION";
        private const string g_Index = "INDEX";
        private const string g_Point = "POINT";
        private const string g_Results = "RESULTS";
        private const string g_NearestX = "NEARESTX";

        private const string g_Melt_Pt = "MELT_PT";
        private const string g_Boil_Pt = "BOIL_PT";
        private const string g_Ret_Index = "RET_INDEX";
        private const string g_Nearest_Index = "NEAREST_INDEX";

        private const int NUM_GETSCALARS_KEYWORDS = 5;

        private FormLibRslt m_formLibRslt;

        private const string g_NmlCommand = "_NML {0},{1}";

        /// <summary>
        /// Performs database searches based on an input spectrum.
        /// </summary>
        private PBMSearcher searcher;


        /// <summary>
        /// Point on the search chromatogram where threshold percentile was found
        /// </summary>
        private const double fitPercentage = 30.0;

        /// <summary>
        /// Amount to subtract from the apex mass for a search.
        /// </summary>
        private const double massfactor = 20.0;

        /// <summary>
        /// Step interval to insert new Searched Spectra into the search results vw_windows.
        /// </summary>
        private const double step = 0.1;

        private const int NUMBER_TUNE_MASSES = 3;
        private const double g_dHalf = 0.5;
        private const int MSDAT_MASSFACTOR = 100;
        private const double g_dOne = 1.0;
        private const double g_EPS = 0.0000000001;
        private const double g_dZero = 0.0;
        private const double g_d100 = 100.0;

        private const string g_Qual_Lib1Dollar = "QUAL_LIB1$";
        private const string g_Qual_Lib2Dollar = "QUAL_LIB2$";
        private const string g_Qual_Lib3Dollar = "QUAL_LIB3$";
        private const string g_Qual_Hit1 = "QUAL_HIT1";
        private const string g_Qual_Hit2 = "QUAL_HIT2";
        private const string g_Qual_EventsDollar = "QUAL_EVENTS$";
        private const string g_Qual_Apex = "QUAL_APEX";
        private const string g_Qual_Time = "QUAL_TIME";
        private const string g_Qual_Method = "QUAL_METHOD";
        private const string g_Qual_RepType = "QUAL_REPTYPE";
        private const string g_Qual_Screen = "QUAL_SCREEN";
        private const string g_Qual_Printer = "QUAL_PRINTER";
        private const string g_Qual_FileDollar = "QUAL_FILE$";
        private const string g_Qual_ToFile = "QUAL_TOFILE";
        private const int MAX_PEAKSEP_POINTS = 500;

        private const int MSINT_RSLT_SIZE = 250;
        private FormSetRTEINTParameters formSetRTEIntegratorParameters;

        /// <summary>
        /// The doubled quotes in the verbatim string produce literal quote marks. A name TITLE and
        /// a value abc therefore format as   TITLE$="abc" with two leading spaces.
        /// </summary>
        private const string g_MsdaMisc_StrVars = @"  {0}$=""{1}""";

        internal const int DAWIN_OUTLINE_COLOR = 0;
        internal const int DAWIN_GRAPH_INFO_COLOR = 1;
        internal const int DAWIN_AXES_COLOR = 2;
        internal const int DAWIN_DATA_COLOR1 = 3;

        internal const int DAWIN_ANNOTATION_COLOR = 12;
        internal const int DAWIN_BASELN_COLOR = 13;
        internal const int DAWIN_RTIMES_COLOR = 14;
        internal const int DAWIN_BACKGROUND_COLOR = 15;
        internal const int DAWIN_BARLINE_COLOR = 16;


        // Number of coreda colors..
        private const int COREDA_NUMBER_OF_COLORS = DAWIN_BARLINE_COLOR + 1;

        /// <summary>
        /// Equals COREDA_NUMBER_OF_COLORS, which is DAWIN_BARLINE_COLOR + 1 = 17. The color indices
        /// the annotation code accepts therefore run from 0 through 16, and anything outside that
        /// range is replaced by DAWIN_ANNOTATION_COLOR (12).
        /// </summary>
        internal const int DAWIN_NUMBER_COLORS = COREDA_NUMBER_OF_COLORS;

        private const int TABUL_OBJ_DATA = 5;

        private const int TAB_KWD_NO_MATCH = -1;
        private const int TAB_KWD_HEADER = 0;
        private const int TAB_KWD_EVENTS = 1;
        private const int TAB_KWD_PERCENT = 2;
        private const int TAB_KWD_RESULTS = 3;

        private const int TAB_TO_SCREEN = 0;
        private const int TAB_TO_PRINTER = 1;
        private const int TAB_TO_FILE = 2;

        internal const int TAB_OPCODE_HEADER = 0;
        internal const int TAB_OPCODE_INTEG_EVENTS = 1;
        internal const int TAB_OPCODE_MS_RESULTS = 2;
        internal const int TAB_OPCODE_CHRO_RESULTS = 3;
        internal const int TAB_OPCODE_MS_DATA = 4;
        internal const int TAB_OPCODE_CHRO_DATA = 5;
        internal const int TAB_OPCODE_SEARCH_TEXT_RESULTS = 6;
        /// <summary>
        /// The tabulate commands are built with string.Format. Arguments 1, 2, 3, 4 give "_TAB
        /// 1,2,3,4", and the header form wraps its one value between a comma and an underscore, so
        /// X gives "_TABH ,X,_".
        /// </summary>
        private const string g_TabPercentCommandFormat = "_TABP {0},{1}";
        private const string g_TabCommandFormat = "_TAB {0},{1},{2},{3}";
        private const string g_TabHeaderCommandFormat = "_TABH ,{0},_";

        private const string g_TabTempFileName = "TAB.TMP";
        private int m_sTabOpCode;
        private object m_oTabParam;

        /// <summary>
        /// File to tabulate
        /// </summary>
        private Agilent.MassSpectrometry.MSDChem.IChromatographicDataFile m_FileToTabulate;


        private const double TAB_HUGE_VAL = 1e+300;
        private const int TABUL_PAIRS_PER_LINE = 4;
        private const int LINESPERPAGE = 11;

        private Agilent.MassSpectrometry.MSDChem.Chromatogram m_ChromatogramToTabulate;
        private Agilent.MassSpectrometry.MSDChem.MassSpectrum m_MassSpectrumToTabulate;
        private double m_dTabRangeLow;
        private double m_dTabRangeHigh;

        private const string g_TabMassSpecDataFormat = "{0,9} {1,9}";
        private const string g_XfmCommand = "_XFM {0},{1},{2},{3},{4}";

        private const int QUANT_MI_NONE = 0;
        private const int QUANT_MI_DIRECT = 1;
        private const int QUANT_MI_ISTD = 2;
        private const int QUANT_MI_DIRECT_AND_ISTD = 3;

        private const int _YUPPERMIN = 0;
        private const int _YUPPERMAX = 1;
        private const int _XLEFTMAX = 2;
        private const int _XRIGHTMIN = 3;
        private const int _MAXWIDTH = 4;
        private const int _MAXHEIGHT = 5;

        private const double MS_XFM_HUGE = 1e+100;
        private const int CGRAM_SCALE_OP_MULT = 1;
        private const int CGRAM_SCALE_OP_TRANSFORM = 2;
        private const int CGRAM_SCALE_OP_NORM = 3;

        private const int CGRAM_XFM_TIME = 0;
        private const int CGRAM_XFM_RESPONSE = 1;

        private const string g_MsCont = "_MSCONT";


        private const int MS_SCALE_OP_MULT = 1;
        private const int MS_SCALE_OP_TRANSFORM = 2;
        private const int MS_SCALE_OP_NORM = 3;

        private const int MS_XFM_MZ = 0;
        private const int MS_XFM_ABUND = 1;

        private const int MSDA_ADD = 0;
        private const int MSDA_SUBTRACT = 1;
        private const int MSDA_SUBTRACT_SUPPRESS = 2;

        private const double DEF_SW_AMU = 0.2;
        /// <summary>
        /// The annotate command accepts window ids 1 through 30. Its check rejects ids below 1 and
        /// ids equal to or above this count of 31.
        /// </summary>
        private const int VW_NUMWIN = 31;

        private WINATTRIBS[] m_winAttribsCollection;


        /// <summary>
        /// The menu ids are offsets from DAMENU_BASE, which gives 500, 501 and 502.
        /// </summary>
        private const int DAMENU_BASE = 500;
        private const int DAMENU_OVERLAYPLOTS = DAMENU_BASE + 0;
        private const int DAMENU_LABELPEAKS = DAMENU_BASE + 1;
        private const int DAMENU_AUTOSCALEY = DAMENU_BASE + 2;


        private bool m_bMsSeparatePlots;
        private bool m_sLabelMassPeaks;
        private bool m_bMsAutoScaleY;

        internal const int LEDUI_OP_ADD = 0;
        private const int LEDUI_OP_CHANGE = 1;
        internal const int LEDUI_OP_VIEW = 2;

        private const int LEDUI_SELECT = 1;
        private const int LEDUI_ADD = 2;
        internal const int LEDUI_EDIT = 3;
        private const int LEDUI_CREATE = 4;
        private const int LEDUI_DELETE = 5;
        private const int LEDUI_BATCHINSERT = 6;
        private const int LEDUI_BATCHCREATE = 7;

        private const int LEDUI_ADD_NEW_ENTRY = -1;
        private const int LEDUI_INVALID_ENTRY_NO = -2;

        internal const double MAX_MOLECULAR_WEIGHT = 9999.0;
        internal const double MAX_RETENTION_INDEX = 100000.0;

        internal const int LEDUI_USE_COMPUTED_MW = 0;
        private const int LEDUI_USE_ENTERED_MW = 1;

        private const double NULL_TEMPERATURE = -300.0;

        private const string g_Qual_EditDollar = "QUAL_EDIT$";

        private const int MAX_DATA_PATH_PRESENTATION_LEN = 120;
        private const int MAX_DATA_FILE_PRESENTATION_LEN = 50;

        private const int LIBMT_LOMASSINDEX = 15;
        private const int LIBMT_HIMASSINDEX = 26;

        private const int PBMDF_PBMSPECTRUMARRAYSIZE = 1000;

        private const int LIBMT_KEY = 1;
        private const int LIBMT_MASSINDEX = 2;
        private const int LIBMT_ABUNINDEX = 3;
        /// <summary>
        /// The KILL values here and in the PBMSP group equal short.MinValue (-32768). Both KEEP
        /// values hold 0x7C00, which is 31744.
        /// </summary>
        private const int LIBMT_KEEP = 0x7C00;
        private const int LIBMT_KILL = -0x8000;

        private const int PBM_MAX_MOLWT = 9999;

        private const int ASCENDINGORDER = 0;
        private const int DESCENDINGORDER = 1;

        private const int PBMSP_A = 3;
        private const int NEUTRALLOSSARRAYSIZE = 38;
        private const int PBMSP_KILL = -0x8000;
        private const int PBMSP_KEEP = 0x7C00;

        private const int NUM_ARRAYS_COLLECTED = 7;

        /// <summary>
        /// Equals int.MaxValue.
        /// </summary>
        private const int MAXINT = 2147483647;

        /// <summary>
        /// Builds one segment of a WinForms file-dialog filter: a description, then a pattern, each
        /// followed by a bar. For example, "Text", ".txt", ".txt" give "Text (*.txt)|*.txt|".
        /// </summary>
        private const string g_filterFormat = "{0} (*{1})|*{2}|";

        private const int BAD_KEYWORD = -1;
        private const int START_KEYWORD = 0;
        private const int TOP_KEYWORD = 1;
        private const int END_KEYWORD = 2;

        private const string g_Top = "TOP";
        private const string g_Start = "START";
        private const string g_End = "END";

        private const string g_Start_Time = "START_TIME";
        private const string g_End_Time = "END_TIME";
        private const string g_Peak_Width = "PEAK_WIDTH";
        private const string g_AbsPeakHeight = "ABSPEAKHEIGHT";
        private const string g_Start_Scan = "START_SCAN";
        private const string g_Scan_Num = "SCAN_NUM";
        private const string g_Stop_Scan = "STOP_SCAN";
        private const string g_Peak_TypeDollar = "PEAK_TYPE$";
        private const string g_Pk_Start_Bline = "PK_START_BLINE";
        private const string g_Pk_End_Bline = "PK_END_BLINE";

        private bool m_pbm_SortScheme;
        private uint m_pbm_LowMW;
        private bool m_pbm_DelDupCAS;

        private QUANT_EDITCPND_INFO m_qv_EditCpndInfo;

        internal const int QUANT_UPDATING = 0;
        internal const int QUANT_INSERTING = 1;
        internal const int QUANT_DELETING = 2;

        /// <summary>
        /// The unchecked cast of -1 to ushort wraps to 65535, which is ushort.MaxValue and the same
        /// number as QUANT_NONE_FOUND.
        /// </summary>
        internal const ushort QDBMS_NEW_COMPOUND = unchecked((ushort)(-1L));


        internal const int QUANT_NOIDENT = 0;
        internal const int QUANT_IDENTNOQUAL = 1;
        internal const int QUANT_IDENTQUAL = 2;
        internal const int QUANT_HIGHEST_REGR_ORDER = 2;

        private const string g_TR_Corr = "TR_CORR";
        private const string g_CalPeaks = "CAL_PEAKS";
        private const string g_NTimeRefs = "NTIMEREFS";

        private const int QUANT_CLOSED_SET = 0;
        private const int QUANT_OPEN_SET = 1;

        private const int QUANT_CPND_IS_ESTD = (-1);

        private const uint QUANT_NONE_FOUND = 65535;

        internal FormQuantSetup m_formCompoundDatabaseSetupDlg;

        internal const int QUANT_RECAL_NEW_LVL = 0;
        internal const int QUANT_RECAL_EXISTING_LVL = 1;
        internal const int QUANT_RECAL_DELETE_LVL = 2;

        internal const int QUANT_NO_UPDATE = 0;
        internal const int QUANT_RECAL_AVERAGE = 1;
        internal const int QUANT_RECAL_REPLACE = 2;

        internal const int QUANT_RECAL_UPDATE_MZ = 0x00000001;
        private const string g_Pk_Area = "PK_AREA";
        private const string g_Cal_Pk_Found = "CAL_PK_FOUND";
        private const string g_Rho = "RHO";
        private const string g_Q_XCResp = "Q_XCRESP";

        /// <summary>
        /// Each BIFF flag is a distinct single bit from 0x1 to 0x10, so the flags can be combined
        /// with bitwise OR and tested separately.
        /// </summary>
        private const int BIFF_BLANK = 0x0001;
        private const int BIFF_INTEGER = 0x0002;
        private const int BIFF_NUMBER = 0x0004;
        private const int BIFF_LABEL = 0x0008;
        private const int BIFF_BOOLERR = 0x0010;

        internal const int MAX_ORDER = 5;

        private const string g_RefWin_Tp = "REFWIN_TP";
        private const string g_RefWin = "REFWIN";
        private const string g_NrfWin_Tp = "NRFWIN_TP";
        private const string g_NrfWin = "NRFWIN";
        private const string g_SCWin = "SCWIN";
        private const string g_Multiplier = "MULTIPLIER";
        private const string g_DefSampAmt = "DEFSAMPAMT";

        private const string g_Quant_Detailed = "QUANT_DETAILED";
        private const string g_Quant_Screen = "QUANT_SCREEN";
        private const string g_Quant_Printer = "QUANT_PRINTER";
        private const string g_Quant_FileDollar = "QUANT_FILE$";
        private const string g_Quant_ToFile = "QUANT_TOFILE";
        private const string g_Quant_Method = "QUANT_METHOD";
        private const string g_Quant_Select = "QUANT_SELECT";
        private const string g_ClFlDollar = "CLFL$";
        private const string g_ClIDDollar = "CLID$";
        private const string g_Cal_TitleDollar = "CAL_TITLE$";
        private const string g_UseRTEInt = "USERTEINT";

        private const string g_QuantItems = "QUANTITEMS";
        private const string g_AutoIntItem = "AUTOINTITEM";
        private const string g_RT_Delta = "RT_DELTA";

        private const string g_Cal_UpdTimeDollar = "CAL_UPDTIME$";

        /// <summary>
        /// These write flags are the single bits 1, 2, 4 and 8, so a caller can OR several of them
        /// into one request.
        /// </summary>
        internal const int QUANT_WRITE_QUANTPARMS = (0x0001);
        internal const int QUANT_WRITE_QUANTRPTOPT = (0x0002);

        internal const int QUANT_WRITE_UPDATECALIB = (0x0004);
        internal const int QUANT_WRITE_SETUPCALIB = (0x0008);


        private const int QUANT_MAX_PARTSPER1000 = 60000;

        private const string g_Button = "_BUTTON";

        private const string g_NPeaks = "NPEAKS";
        private const string g_BslPeakHeight = "BSLPEAKHEIGHT";
        private const string g_Ret_Time = "RET_TIME";
        private const string g_Peak_Area = "PEAK_AREA";
        private const string g_Mol_Wt = "MOL_WT";
        private const string g_NPoints = "NPOINTS";
        private const string g_XAxis = "XAXIS";
        private const string g_YAxis = "YAXIS";
        private const string g_Suppress = "SUPPRESS";
        private const string g_SpectralWindow = "SPECTRAL_WINDOW";
        private const string g_Cas_NumDollar = "CAS_NUM$";
        private const string g_Hit_NameDollar = "HIT_NAME$";

        /// <summary>
        /// Zero-pads three integer parts to six, two and one digits. For example, 123, 4 and 5 give
        /// "000123-04-5".
        /// </summary>
        internal const string g_CasFormat = "{0:D6}-{1:D2}-{2:D1}";

        #endregion Fields

        /// <summary>
        /// Gets a string from the app's INI file
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA", CharSet = CharSet.Ansi)]
        internal static extern uint GetPrivateProfileString(string lpAppName,
           string lpKeyName, string lpDefault, StringBuilder lpReturnedString,
           int nSize, string lpFileName);


        /// <summary>
        /// Takes the module and the command processor from the client and requires parameter 1; a
        /// null parameter 1 throws CommandProcessorException with index 1. It reads the m/z
        /// resolution in amu from the processor and passes the chromatogram object and that
        /// resolution to AddPeaks.
        /// </summary>
        public static void da_command_addpeaks(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA module = cpClient.DORMEREXModule as CoreDA;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(
                    Resources.ERR_CP_NULL_PARAM, 1));
            }
            OBJ_CHROMATOGRAM objChromatogram = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_CHROMATOGRAM;
            double amuResolution = DataFileUtilities.GetMZResolutionInAMU(cp);
            module.AddPeaks(objChromatogram, amuResolution);
        }

        /// <summary>
        /// Walks every chromatogram in the object and skips those that are not integrated. For each
        /// peak it appends one QUANT_INDIV_PEAK to m_qv_Int.listOfIndividualPeaks and increments
        /// m_qv_Int.nPeaks, so the list and the count grow together. Entries build up across calls,
        /// because nothing here clears the list.
        /// </summary>
        private void AddPeaks(OBJ_CHROMATOGRAM objChromatogram, double amuResolution)
        {
            for (int i = 0; i < objChromatogram.pChromatograms.Count; i++)
            {
                Chromatogram theChromatogram = objChromatogram.pChromatograms[i];
                if (theChromatogram.HasBeenIntegrated)
                {
                    // Peak numbers are 1-based, so the loop runs from 1 to the count inclusive. A
                    // chromatogram with zero peaks adds nothing.
                    short peakCount = (short)theChromatogram.GetNumIntegrationPeaks();
                    for (short peakNumber = 1; peakNumber <= peakCount; peakNumber++)
                    {
                        INTEGRATED_PEAK integratedPeak;
                        theChromatogram.GetIntegrationPeak(out integratedPeak, peakNumber);
                        QUANT_INDIV_PEAK individualPeakEntry = new QUANT_INDIV_PEAK();
                        // Times are multiplied by 60000 and rounded to whole numbers. A retention
                        // time of 2.5 becomes 150000, and the start and end times are scaled the
                        // same way into signed ints.
                        individualPeakEntry.individual_rt = (uint)Math.Round(integratedPeak.retent_time * 60000);
                        double eicCenter;
                        // The EIC center is asked for on every peak, but it belongs to the
                        // chromatogram, so every peak from one chromatogram gets the same signal
                        // value.
                        theChromatogram.GetEicCenterMz(out eicCenter);
                        // Dividing by the resolution and adding 0.5 before the cast truncates
                        // rounds positive values to the nearest step. A center of 69.04 at 0.05
                        // amu gives 1380.8 + 0.5 = 1381.3, which is stored as 1381.
                        individualPeakEntry.signal = (ushort)(eicCenter / amuResolution + 0.5);
                        individualPeakEntry.raw_area = integratedPeak.area;
                        individualPeakEntry.height = integratedPeak.height;
                        individualPeakEntry.starting_time = (int)Math.Round(integratedPeak.peak_starting_time * 60000);
                        individualPeakEntry.ending_time = (int)Math.Round(integratedPeak.peak_ending_time * 60000);
                        individualPeakEntry.starting_baseline = integratedPeak.peak_starting_baseline;
                        individualPeakEntry.ending_baseline = integratedPeak.peak_ending_baseline;
                        m_qv_Int.listOfIndividualPeaks.Add(individualPeakEntry);
                        m_qv_Int.nPeaks++;
                    }

                    // After each integrated chromatogram the whole accumulated list is traced, so
                    // entries from earlier chromatograms or earlier calls are written out again.
                    for (int j = 0; j < m_qv_Int.listOfIndividualPeaks.Count; j++)
                    {
                        System.Diagnostics.Trace.WriteLine(m_qv_Int.listOfIndividualPeaks[j].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Sets the _MSCONT scalar to 1 or 0 and posts a matching on or off message. If parameter 1
        /// is given, any nonzero value turns the setting on and zero turns it off. Otherwise the
        /// stored value is toggled. For example, a stored 1 becomes 0 with the off message, and a
        /// missing scalar becomes 1 with the on message.
        /// </summary>
        public static void da_command_allcont(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            string key = g_MsCont;

            string strMessage;
            double drawContinuous;

            if (null != OBJ_BASECLASS.CP_PARAM(args, 1))
            {
                int drawCont = OBJ_SCALAR.CP_SCALARPARAM(args, 1) != 0 ? 1 : 0;

                if (1 == drawCont)
                {
                    strMessage = Resources.IDS_DRAWCONT_ON;
                    drawContinuous = g_dOne;
                }
                else
                {
                    strMessage = Resources.IDS_DRAWCONT_OFF;
                    drawContinuous = g_dZero;
                }
            }
            else
            {
                // A scalar that does not exist yet is treated as off, so the first toggle turns
                // drawing on.
                if (!cp.TryGetScalar(key, out drawContinuous))
                {
                    drawContinuous = g_dOne;
                    strMessage = Resources.IDS_DRAWCONT_ON;
                }
                else if (g_dZero == drawContinuous)
                {
                    drawContinuous = g_dOne;
                    strMessage = Resources.IDS_DRAWCONT_ON;
                }
                else
                {
                    drawContinuous = g_dZero;
                    strMessage = Resources.IDS_DRAWCONT_OFF;
                }
            }

            // The scalar is written even when it already holds the chosen value, and then the
            // message is posted.
            cp.SetScalar(key, drawContinuous);
            cp.PutMsg(0, strMessage);
        }

        /// <summary>
        /// Holds the alignment chosen in the annotation dialog. It is passed into the next
        /// FormAnnotate and changed only when that dialog returns OK, so the choice carries over
        /// between interactive calls on this module.
        /// </summary>
        private int IDAnnAlign { get; set; }

        /// <summary>
        /// Parameters 1 to 4 (window, object, x, y) are required, and the first null one throws
        /// with its index. Optional parameters 5 to 9 default to empty text, alignment 1, an empty
        /// option string, color -1 and a delete flag of 0.
        /// </summary>
        public static void da_command_annotate(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CoreDA module = cpClient.DORMEREXModule as CoreDA;
            CommandProcessor cp = cpClient.CP;

            for (ushort i = 1; i <= 4; i++)
            {
                if (OBJ_BASECLASS.CP_PARAM(args, i) == null)
                {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(
                        Resources.ERR_CP_NULL_PARAM, i));
                }
            }

            // Math.Round rounds halves to the even neighbour, so a window value of 2.5 becomes 2
            // and 3.5 becomes 4.
            int winId = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            // Rejects ids below 1 and ids at or above VW_NUMWIN (31), so 30 is the highest window
            // id accepted.
            if (winId < 1 || winId >= VW_NUMWIN)
            {
                throw new CommandProcessorException(
                    "IDS_APLIC_WINNUM_OUTOFRANGE", Resources.IDS_APLIC_WINNUM_OUTOFRANGE);
            }

            int objNum = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));
            int x = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 3));
            int y = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 4));
            // Empty text, which is the default, sends the instance method down the dialog path
            // instead of adding or deleting directly.
            string str = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 5, string.Empty);
            int val1 = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 6, 1));
            string strParam7 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 7, string.Empty); // Font or NOREFRESH
            int i32Param8 = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 8, -1));
            int iDelete = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 9, 0));

            module.da_command_annotate(
                cp, winId, objNum, x, y, str, val1, strParam7, i32Param8, iDelete);
        }

        private void da_command_annotate(
            CommandProcessor cp,
            int winId,
            int objNum,
            int x,
            int y,
            string str,
            int val1,
            string strParam7,
            int i32Param8,
            int iDelete)
        {
            // Throws when no container has this id. Every later step works on the container
            // returned here.
            CONTAINER container = Ctnr_GetContainerById(winId);
            if (container == null)
            {
                throw new CommandProcessorException("IDS_WINDOWDOESNOTEXIST", string.Format(Resources.IDS_WINDOWDOESNOTEXIST, winId));
            }

            // objNum must index an existing child of the container, from 0 to numChildren - 1.
            if (objNum < 0 || objNum >= container.objAttribs.numChildren)
            {
                throw new CommandProcessorException("IDS_APLIC_OBJ_SHOULD_BE_GT_0", Resources.IDS_APLIC_OBJ_SHOULD_BE_GT_0);
            }

            bool interactive = string.IsNullOrEmpty(str);

            // Coordinates are checked against the data rectangle, edges included, only when text
            // was supplied; the dialog path skips the check. With left 50 and right 400, x = 400
            // passes, while 401 throws with "401" in the message.
            if (interactive == false)
            {
                if (x < container.layout.lrectData.left || x > container.layout.lrectData.right)
                {
                    string format = x.ToString();
                    throw new CommandProcessorException(
                        "IDS_DACOR_VAL_OUTOFRANGE", string.Format(Resources.IDS_DACOR_VAL_OUTOFRANGE, format));
                }
                if (y < container.layout.lrectData.top || y > container.layout.lrectData.bottom)
                {
                    string format = y.ToString();
                    throw new CommandProcessorException(
                        "IDS_DACOR_VAL_OUTOFRANGE", string.Format(Resources.IDS_DACOR_VAL_OUTOFRANGE, format));
                }
            }

            // The color passed by the caller is kept unless it is -1, which selects the annotation
            // color; out-of-range values are later mapped to the annotation color as well.
            int color = -1 != i32Param8 ? i32Param8 : DAWIN_ANNOTATION_COLOR;
            // Redraw is on by default. Only a NOREFRESH option, and only on the path where text
            // was given, turns it off.
            bool bUpdate = true;

            if (string.IsNullOrEmpty(str) == false)
            {
                if (interactive == false)
                {
                    // Values that InRangeI rejects for the range 0 to 2 fall back to 1, which
                    // AnnBoundary centres on x.
                    if (InRangeI(val1, 0, 2) == false)
                    {
                        val1 = 1;
                    }
                    int alignment = val1;

                    if (color < 0 || color >= COREDA_NUMBER_OF_COLORS)
                    {
                        color = DAWIN_ANNOTATION_COLOR;
                    }

                    // Deletion is a hit test: it removes the record of this object whose box
                    // contains (x, y), and the supplied text is not compared. If no box matches,
                    // the list is unchanged and the plot is still redrawn.
                    if (iDelete != 0)
                    {
                        ANNREC annotationToDelete;
                        MatchAnnotationRecord(container, objNum, x, y, out annotationToDelete);
                        if (annotationToDelete != null)
                        {
                            AnnDelete(ref container.annRec, annotationToDelete);
                        }
                    }
                    else
                    {
                        // color is passed by ref, so any clamping done in ann_add is written back
                        // here.
                        ann_add(winId, ref color, str, objNum, x, y, alignment);
                    }
                }

                if (string.IsNullOrEmpty(strParam7) == false)
                {
                    // The comparison ignores case, so "norefresh" also suppresses the redraw. Any
                    // other non-empty value leaves bUpdate true.
                    bUpdate = String.Compare(strParam7, "NOREFRESH", true) != 0;
                }
            }

            else
            {
                // The dialog path adds no annotation record itself. It only stores and applies the
                // font the user picked.
                string helpPath = MSDChemCPUtil.GetHelpPathName(cp);

                string fontFaceName = null;
                int fontSize = 0;
                int fontEscapement = 0;
                int fontWeight = 0;
                bool addOperationChosen = false;
                // FormAnnotate receives the remembered alignment, the color, the empty text, the
                // object and the coordinates. Its results are copied out inside the using block,
                // before the form is disposed.
                using (FormAnnotate fanno = new FormAnnotate(cp, container, IDAnnAlign, color, str, objNum, x, y, helpPath))
                {
                    DialogResult result = cp.DisplayCPDialog(fanno, true);
                    if (DialogResult.OK == result)
                    {
                        IDAnnAlign = fanno.AnnotationAlignment;
                        fontFaceName = fanno.FontFaceName;
                        fontSize = fanno.FontSize;
                        // Vertical text maps to an escapement of 900 and horizontal to 0. Bold is
                        // reduced to a weight flag of 1, and 0 otherwise.
                        fontEscapement = fanno.FontIsVertical ? 900 : 0;
                        fontWeight = fanno.FontIsBold ? 1 : 0;
                        addOperationChosen = fanno.AddOperationChosen;
                    }
                }

                // Runs only when the dialog returned OK and add was chosen. A cancelled dialog
                // leaves FONTANN and the container font unchanged.
                if (addOperationChosen)
                {
                    string key = "FONTANN";
                    // Arial at size 10, vertical and bold gives "Arial,10,900,1". The string is
                    // stored under FONTANN and then parsed back by GetUserFontInfo, so the
                    // container receives the values in the form that helper produces.
                    string userFontSpec = string.Format("{0},{1},{2},{3}", fontFaceName, fontSize, fontEscapement, fontWeight);
                    cp.SetString(key, userFontSpec);

                    string faceName;
                    int userFontWeight, userFontHeight, userFontEscapement;
                    MSDChemCPUtil.GetUserFontInfo(cp, key, out faceName, out userFontWeight, out userFontHeight, out userFontEscapement);
                    container.SetUserAnnotationFont(userFontWeight, userFontHeight, userFontEscapement, faceName);
                }
            }

            // The redraw comes last, so an addition, deletion or font change appears on screen in
            // one update.
            if (bUpdate)
            {
                container.formInstrumentDataPlot.UpdatePlot();
            }
        }

        /// <summary>
        /// Steps one record along the forward link, and returns null at the end of the list.
        /// </summary>
        private static ANNREC VW_NEXTANN(ANNREC x)
        {
            return x.next;
        }

        /// <summary>
        /// Scans the whole list without stopping early. When several boxes of the same object
        /// contain the point, the one nearest the tail wins; since ann_add adds records at the
        /// head, that is the earliest-added match. The out value is null when nothing matches.
        /// </summary>
        private static void MatchAnnotationRecord(CONTAINER container, int objnum, int x, int y, out ANNREC annotationToDelete)
        {
            annotationToDelete = null;
            for (ANNREC ann = container.annRec; ann != null; ann = VW_NEXTANN(ann))
            {
                if (ann.ObjectNumber == objnum && InRectI(ann.boundary, x, y))
                {
                    annotationToDelete = ann.Annotation;
                }
            }
        }

        /// <summary>
        /// Unlinks one record from the doubly linked list. The list head is passed by ref because
        /// removing the first record moves it. Returns the record that followed the removed one, or
        /// null; a null record returns null and leaves the list as it was.
        /// </summary>
        private static ANNREC AnnDelete(ref ANNREC annotationList, ANNREC annotationToDelete)
        {
            if (annotationToDelete == null)
            {
                return null;
            }

            ANNREC nextAnnotation = annotationToDelete.next;
            // Head case: the list head moves to the successor, and that successor's back link is
            // cleared. If the record was the only one, the list becomes null.
            if (annotationToDelete.prev == null)
            {
                annotationList = annotationToDelete.next;
                if (annotationToDelete.next != null)
                {
                    ANNREC an = annotationToDelete.next;
                    if (an != null)
                    {
                        { an.prev = null; }
                    }
                }
            }
            else if (annotationToDelete.next == null)
            {
                // Tail case: only the predecessor's forward link is cleared, because no record
                // follows.
                ANNREC an = annotationToDelete.prev;
                if (an != null)
                {
                    { an.next = null; }
                }
            }
            else
            {
                // Middle case: the two neighbours are linked to each other, each across the
                // removed record.
                ANNREC an = annotationToDelete.next;
                if (an != null)
                {
                    { an.prev = annotationToDelete.prev; }
                }
                an = annotationToDelete.prev;
                if (an != null)
                {
                    { an.next = annotationToDelete.next; }
                }
            }
            annotationToDelete = null;
            return nextAnnotation;
        }

        /// <summary>
        /// Clamps the color, builds the record and computes its hit box before linking it, so the
        /// new annotation can be found by MatchAnnotationRecord straight away. The record is then
        /// pushed onto the head of the container's list.
        /// </summary>
        private void ann_add(int winId, ref int color, string str, int objNum, int x, int y, int alignment)
        {
            CONTAINER container = Ctnr_GetContainerById(winId);
            // Colors outside 0 to 16 become DAWIN_ANNOTATION_COLOR (12). The change goes back to
            // the caller through ref.
            if (DAWIN_OUTLINE_COLOR > color || COREDA_NUMBER_OF_COLORS <= color)
            {
                color = DAWIN_ANNOTATION_COLOR;
            }
            ANNREC annotationRecord = new ANNREC(x, y, str, color, alignment, objNum);
            AnnBoundary(container, annotationRecord);
            ANNREC nextAnnotation = container.annRec;
            // When the list already has records, the old head gets a back link to the new record
            // and becomes its successor. An empty list simply gets the new record as its head.
            if (nextAnnotation != null)
            {
                nextAnnotation.prev = annotationRecord.Annotation;
                annotationRecord.next = nextAnnotation.Annotation;
            }
            container.annRec = annotationRecord;
        }

        /// <summary>
        /// Sizes the box from the plot's text extents for the annotation's object and text. Top is
        /// always Y and bottom is Y + height, while the horizontal placement depends on the
        /// alignment.
        /// </summary>
        private static void AnnBoundary(CONTAINER container, ANNREC ann)
        {
            long width;
            long height;
            container.formInstrumentDataPlot.GetDataExtents(ann.ObjectNumber, ann.AnnotationText, out width, out height);

            switch (ann.Alignment)
            {
                // Alignments other than 0, 1 and 2 leave the boundary as the record was
                // constructed.
                default:
                    break;

                // x is the left edge: X = 100 with width 40 gives a box from 100 to 140.
                case 0:
                    ann.boundary.left = ann.X;
                    ann.boundary.top = ann.Y;
                    ann.boundary.right = width + ann.X;
                    ann.boundary.bottom = height + ann.Y;
                    break;

                // Centred on x using integer division: X = 100 with width 41 gives 80 to 120, so
                // an odd width loses one unit.
                case 1:
                    ann.boundary.left = ann.X - (width / 2);
                    ann.boundary.top = ann.Y;
                    ann.boundary.right = (width / 2) + ann.X;
                    ann.boundary.bottom = height + ann.Y;
                    break;

                // x is the right edge: X = 100 with width 40 gives a box from 60 to 100.
                case 2:
                    ann.boundary.left = ann.X - width;
                    ann.boundary.top = ann.Y;
                    ann.boundary.right = ann.X;
                    ann.boundary.bottom = height + ann.Y;
                    break;
            }
        }
    }    
}
