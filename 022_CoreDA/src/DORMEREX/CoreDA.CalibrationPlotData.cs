/*
 * Calibration plot data for the plot control, plus a block of shared CoreDA state.
 * CalibrationPointPeakData holds calibration points as two parallel lists, concentration as x and
 * response as y, and serves them through IPeakData so each point is drawn as a numbered marker.
 * CalibrationCurvePlotData holds curve points as parallel abscissa and ordinate lists and serves
 * them through IPlotData as one series. Both classes fill their lists with AddPoint, which keeps
 * the lists the same length. Out-of-range queries return zeros, 0 or false. The rest declares
 * fields such as m_Qdb, the quantitation database handle that the quant statistics command and
 * quant_SetCPStateVars read, along with static keyword strings and fixed-size arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;

namespace DORMEREX
{
    public partial class CoreDA
    {
        /// <summary>
        /// Calibration points as two parallel lists, where index i of dConcentrations pairs with
        /// index i of dResponses. Both lists stay null until the first AddPoint or
        /// SetCalibrationPoints.
        /// </summary>
        internal class CalibrationPointPeakData : IPeakData
        {
            List<double> dResponses;

            List<double> dConcentrations;

            bool m_bIsISTDAnalyte;

            /// <summary>
            /// Empties both lists and then drops them, so GetPeakCount returns 0 afterwards. If the
            /// lists came from SetCalibrationPoints, Clear also empties the caller's own lists,
            /// because they are the same objects.
            /// </summary>
            private void MakeNull()
            {
                if (dResponses != null)
                {
                    dResponses.Clear();
                    dResponses = null;
                }

                if (dConcentrations != null)
                {
                    dConcentrations.Clear();
                    dConcentrations = null;
                }

            }

            /// <summary>
            /// Creates each list on first use and appends to both, so the two lists always grow
            /// together and keep their pairing.
            /// </summary>
            internal void AddPoint(double dConcentration, double dResponse)
            {
                if (dResponses == null)
                    dResponses = new List<double>();

                dResponses.Add(dResponse);

                if (dConcentrations == null)
                    dConcentrations = new List<double>();

                dConcentrations.Add(dConcentration);
            }

            /// <summary>
            /// Returns 0.0 for a null or empty list rather than letting Max throw on an empty
            /// sequence. For concentrations {0.5, 2, 10}, MaxConcentration is 10 and
            /// MinConcentration is 0.5.
            /// </summary>
            internal double MaxConcentration
            {
                get { if (dConcentrations == null || dConcentrations.Count == 0) return 0.0; else return dConcentrations.Max(); }
            }

            internal double MinConcentration
            {
                get { if (dConcentrations == null || dConcentrations.Count == 0) return 0.0; else return dConcentrations.Min(); }
            }

            /// <summary>
            /// Stores references to the caller's lists; nothing is copied. The two lists must be
            /// the same length, because GetPeak and DisplayMarker index both with one index.
            /// </summary>
            internal void SetCalibrationPoints(List<double> dConcentrations, List<double> dResponses)
            {
                this.dConcentrations = dConcentrations;
                this.dResponses = dResponses;
            }

            #region IPeakData Members

            internal bool IsISTDAnalyte { get { return this.m_bIsISTDAnalyte; } set { this.m_bIsISTDAnalyte = value; } }

            /// <summary>
            /// Only series 0 gets labels. The label is the zero-based point index, so the third
            /// point is labelled "2".
            /// </summary>
            public bool DisplayLabel(int series, int peak, ref string label, ref System.Drawing.Color color)
            {
                if (series != 0)
                    return false;

                label = peak.ToString();
                color = System.Drawing.Color.Red;
                return true;
            }

            /// <summary>
            /// Indexes both lists directly, so peak must be a valid index and the lists must be
            /// set. A bad index makes the List indexer throw.
            /// </summary>
            public bool DisplayMarker(int series, int peak, ref Marker marker)
            {
                if (series != 0)
                    return false;

                marker.Color = System.Drawing.Color.Blue;
                marker.X = this.dConcentrations[peak];
                marker.Y = this.dResponses[peak];
                marker.Size = 9;
                return true;
            }

            /// <summary>
            /// Accepts only series 0 with an index inside the list. It changes none of the ref
            /// arguments, so the caller's values come back unchanged.
            /// </summary>
            public bool Fill(int series, int peak, ref int startPlotIndex, ref int endPlotIndex, ref double startBaselineX, ref double startBaselineY, ref double endBaselineX, ref double endBaselineY, ref System.Drawing.Color baselineColor, ref System.Drawing.Color fillColor)
            {
                if (this.dConcentrations == null ||
                    this.dResponses == null ||
                    series != 0)
                    return false;

                if (0 > peak ||
                    this.dConcentrations.Count <= peak)
                    return false;

                return true;
            }

            /// <summary>
            /// Checks the range through GetPeakCount, which ignores series, so every series reads
            /// the same points. An out-of-range index gives (0, 0) instead of throwing.
            /// </summary>
            public void GetPeak(int series, int pointIndex, out double x, out double y)
            {
                if (pointIndex < 0 || pointIndex >= GetPeakCount(series))
                {
                    x = 0.0;
                    y = 0.0;
                }
                else
                {
                    x = this.dConcentrations[pointIndex];
                    y = this.dResponses[pointIndex];
                }
            }

            public int GetPeakCount(int series)
            {
                if (dConcentrations == null)
                    return 0;

                return dConcentrations.Count;
            }

            #endregion

        }

        /// <summary>
        /// Quantitation database handle. quant_SetCPStateVars reads its env, and the quant
        /// statistics command walks its dbRec list.
        /// </summary>
        internal QUANT_QDB_MEMHANDLE m_Qdb = new QUANT_QDB_MEMHANDLE();

        QUANT_PEAKLIST_HEADER m_qv_Int = new QUANT_PEAKLIST_HEADER();

        QUANT_STATE m_QuantState = new QUANT_STATE();

        internal QUANT_RECALIB_PARMS m_RecalibParms = new QUANT_RECALIB_PARMS();

        internal partial class CalibrationCurvePlotData : IPlotData
        {
            /// <summary>
            /// Curve points as parallel lists, where x is dAbscissas[i] and y is dOrdinates[i].
            /// Both stay null until AddPoint or after MakeNull.
            /// </summary>
            List<double> dAbscissas = null;

            List<double> dOrdinates = null;

            int m_iCurveFitType;

            /// <summary>
            /// Clears and drops both lists, so the plot reports zero points until AddPoint is
            /// called again.
            /// </summary>
            internal void MakeNull()
            {
                if (dAbscissas != null)
                {
                    dAbscissas.Clear();
                    dAbscissas = null;
                }

                if (dOrdinates != null)
                {
                    dOrdinates.Clear();
                    dOrdinates = null;
                }

            }

            /// <summary>
            /// Appends to both lists together, creating each list on first use, so their counts
            /// stay equal.
            /// </summary>
            internal void AddPoint(double dAbscissa, double dOrdinate)
            {
                if (dAbscissas == null)
                    dAbscissas = new List<double>();

                dAbscissas.Add(dAbscissa);

                if (dOrdinates == null)
                    dOrdinates = new List<double>();

                dOrdinates.Add(dOrdinate);
            }

            internal void SetCurveFitType(int iCurveFitType)
            {
                this.m_iCurveFitType = iCurveFitType;
            }

            #region IPlotData Members

            /// <summary>
            /// Only series 0 is shown, matching GetSeriesCount returning 1.
            /// </summary>
            public bool DisplaySeries(int series)
            {
                return (0 == series);
            }

            /// <summary>
            /// Zeroes the outputs first, so any null list, other series or out-of-range index
            /// yields (0, 0).
            /// </summary>
            public void GetPoint(int series, int pointIndex, out double x, out double y)
            {
                x = 0;
                y = 0;

                if (this.dAbscissas == null ||
                    this.dOrdinates == null ||
                    series != 0 ||
                    0 > pointIndex ||
                    pointIndex >= this.dAbscissas.Count)
                    return;

                x = dAbscissas[pointIndex];
                y = dOrdinates[pointIndex];

            }

            /// <summary>
            /// Counts dAbscissas only, so it relies on AddPoint keeping both lists the same length.
            /// </summary>
            public int GetPointCount(int series)
            {
                if (this.dAbscissas == null ||
                    this.dOrdinates == null ||
                    series != 0)
                    return 0;

                return this.dAbscissas.Count;
            }

            public int GetSeriesCount()
            {
                return 1;
            }

            #endregion
        }

        internal bool m_bNeedNewLibRsltDlg = true;

        /// <summary>
        /// Keyword strings, held as static fields and compared by value.
        /// </summary>
        internal static String g_AllValley = "ALLVALLEY";
        internal static String g_Back = "BACK";
        internal static String g_Hold = "HOLD";
        internal static String g_NextValley = "NEXTVALLEY";
        internal static String g_Now = "NOW";

        internal static String g_Separated = "SEPARATED";
        internal static String g_Merged = "MERGED";

        internal static String g_LabelPeaks = "LABELPEAKS";
        internal static String g_NoLabelPeaks = "NOLABELPEAKS";

        internal static String g_TimePeaks = "TIMEPEAKS";
        internal static String g_NoTimePeaks = "NOTIMEPEAKS";
        internal static String g_Percent_Type = "PERCENT_TYPE";
        internal static String g_Percent_Screen = "PERCENT_SCREEN";
        internal static String g_Percent_Printer = "PERCENT_PRINTER";
        internal static String g_Percent_Method = "PERCENT_METHOD";
        internal static String g_Percent_FileDollar = "PERCENT_FILE$";
        internal static String g_Percent_ToFile = "PERCENT_TOFILE";
        internal static String g_Percent_EventsDollar = "PERCENT_EVENTS$";
        internal static String g_RteInt_X = "RTEINT X";

        internal static double[] g_WinBounds = new double[6] {
    0.04, 1.03, 0.95, 0.04, 1.025, 1.5
    };

        internal double[] m_dCachedMz = new double[10];
        GeneralIntegrator rteint = new GeneralIntegrator();
        double rteintScaleFactor = 1.0;
        PSetChromPeakFilter chromPeakFilter = new PSetChromPeakFilter();
        PSetRTEIntegrator rteIntParms = new PSetRTEIntegrator();
        /// <summary>
        /// Four tab keywords in this order. A prefix lookup such as DetermineKeyword returns the
        /// first match in this order.
        /// </summary>
        internal static String[] g_TabKeywords = {"HEADER", "EVENTS", "PERCENT", "RESULTS"};

        uint[] m_dwUserColorChoice = new uint[17];

        // View management data
        Dictionary<int, CONTAINER> m_ViewWnd
            = new Dictionary<int, CONTAINER>();
        private LATTRIBS[] m_LayoutAttribs = new LATTRIBS[31];

        System.Drawing.Color[] m_dwColor = new System.Drawing.Color[17];

        // performance cache
        System.Drawing.Pen[] m_hPen = new System.Drawing.Pen[17];

        internal static String g_FSho = "FSho";
        internal static String g_RSho = "RSho";
        internal static String g_Value = "VALUE";

        internal static String g_SelectorFunc = "_[]";
        internal static String g_AssignmentFunc = "_=";

        GenieIntegrator.GenieIntegrator genie = new GenieIntegrator.GenieIntegrator();

        global::CoreDA.MSDA_LIBSRCHRPT_INFO m_LibSrchRptInfo = new global::CoreDA.MSDA_LIBSRCHRPT_INFO();

        uint m_pbmDeltaUA = 2;

        uint m_pbmThreshold = 3;

        bool m_pbmQuadFit = true;

        uint m_pbmBasePeakLvl = 50;

        uint m_pbm_HighMW = 9999;

        uint m_pbm_MaxList = 20;
    }
}
