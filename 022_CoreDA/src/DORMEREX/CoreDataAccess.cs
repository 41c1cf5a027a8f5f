using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using MSDChemTypesNS;
using MSDChemDataNS;
using MSDChemDataFile;
using System.Windows.Forms;
using MarshalUtil;
using QuantIntegrator;
using pbm;

namespace DORMEREX
{
     public partial class CoreDA
    {
#if COREDA_OWN_QUANT_RECORDS // The result records stand in MSDChemDataFile (QDB.QUANT_RESULTS, QDB.QUANT_SINGLE_HIT); this copy stays out of the build.
        #region QUANT_SINGLE_HIT
        internal partial class QUANT_SINGLE_HIT : IComparer<QUANT_SINGLE_HIT>
        {
            /// <summary>
            /// Each qualifier array holds three entries; the binary layout depends on these
            /// lengths, so resizing any of them changes the record size on disk.
            /// </summary>
            internal double[] qualifier_resp = new double[3];
            internal UInt32[] qualifier_rt = new UInt32[3];
            internal double[] qualifier_st_bl = new double[3];
            internal double[] qualifier_end_bl = new double[3];
            internal UInt32[] qualifier_st_time = new UInt32[3];
            internal UInt32[] qualifier_end_time = new UInt32[3];

            /// <summary>
            /// Zeroes every field and array element in place; the arrays keep their length of 3,
            /// which the Read and Write loops rely on.
            /// </summary>
            internal void MakeNull()
            {
                identified = 0;
                qdel = 0;
                group_rt = 0;
                tgt_rt = 0;
                response = 0;
                determined_amt = 0;
                int i;
                for (i = 0; i < qualifier_resp.Length; i++)
                    qualifier_resp[i] = 0;
                for (i = 0; i < qualifier_rt.Length; i++)
                    qualifier_rt[i] = 0;
                amtRatio = 0;
                respRatio = 0;
                starting_time = 0;
                ending_time = 0;
                starting_baseline = 0.0;
                ending_baseline = 0.0;
                for (i = 0; i < qualifier_st_bl.Length; i++)
                    qualifier_st_bl[i] = 0;
                for (i = 0; i < qualifier_end_bl.Length; i++)
                    qualifier_end_bl[i] = 0;
                for (i = 0; i < qualifier_st_time.Length; i++)
                    qualifier_st_time[i] = 0;
                for (i = 0; i < qualifier_end_time.Length; i++)
                    qualifier_end_time[i] = 0;
                qValueKey = 0;
                rtDiffKey = 0;
                areaCorrResp = 0;
                groupIndex = 0;
                qValueComputed = 0;
            }
            internal void ReadReallyOld(BinaryReader br)
            {
                identified = br.ReadUInt16();
                qdel = br.ReadUInt16();
                group_rt = br.ReadUInt32();
                tgt_rt = br.ReadUInt32();
                response = br.ReadDouble();
                determined_amt = br.ReadDouble();
                int i;
                for (i = 0; i < qualifier_resp.Length; i++)
                    qualifier_resp[i] = br.ReadDouble();
                for (i = 0; i < qualifier_rt.Length; i++)
                    qualifier_rt[i] = br.ReadUInt32();
                amtRatio = br.ReadDouble();
                respRatio = br.ReadDouble();
                starting_time = br.ReadUInt32();
                // ending_time is read as a signed Int32 while starting_time is unsigned; the width
                // is the same, so changing the field type would shift every following field.
                ending_time = br.ReadInt32();
                starting_baseline = br.ReadDouble();
                ending_baseline = br.ReadDouble();
                qValueKey = br.ReadUInt16();
                rtDiffKey = br.ReadUInt32();
                areaCorrResp = br.ReadDouble();
                groupIndex = br.ReadUInt16();
                qValueComputed = br.ReadUInt16();
            }
            /// <summary>
            /// The newer record layout is the older one followed by the four per-qualifier baseline
            /// and time arrays, so the shared prefix is read by ReadReallyOld and the extra arrays
            /// after it.
            /// </summary>
            internal void Read(BinaryReader br)
            {
                ReadReallyOld(br);
                int i;
                for (i = 0; i < qualifier_st_bl.Length; i++)
                    qualifier_st_bl[i] = br.ReadDouble();
                for (i = 0; i < qualifier_end_bl.Length; i++)
                    qualifier_end_bl[i] = br.ReadDouble();
                for (i = 0; i < qualifier_st_time.Length; i++)
                    qualifier_st_time[i] = br.ReadUInt32();
                for (i = 0; i < qualifier_end_time.Length; i++)
                    qualifier_end_time[i] = br.ReadUInt32();
            }
            /// <summary>
            /// Field order and types must match Read exactly; Write always emits the newer layout,
            /// so a record saved here cannot be read back with ReadReallyOld.
            /// </summary>
            internal void Write(BinaryWriter bw)
            {
                bw.Write(identified);
                bw.Write(qdel);
                bw.Write(group_rt);
                bw.Write(tgt_rt);
                bw.Write(response);
                bw.Write(determined_amt);
                int i;
                for (i = 0; i < qualifier_resp.Length; i++)
                    bw.Write(qualifier_resp[i]);
                for (i = 0; i < qualifier_rt.Length; i++)
                    bw.Write(qualifier_rt[i]);
                bw.Write(amtRatio);
                bw.Write(respRatio);
                bw.Write(starting_time);
                bw.Write(ending_time);
                bw.Write(starting_baseline);
                bw.Write(ending_baseline);
                bw.Write(qValueKey);
                bw.Write(rtDiffKey);
                bw.Write(areaCorrResp);
                bw.Write(groupIndex);
                bw.Write(qValueComputed);

                for (i = 0; i < qualifier_st_bl.Length; i++)
                    bw.Write(qualifier_st_bl[i]);
                for (i = 0; i < qualifier_end_bl.Length; i++)
                    bw.Write(qualifier_end_bl[i]);
                for (i = 0; i < qualifier_st_time.Length; i++)
                    bw.Write(qualifier_st_time[i]);
                for (i = 0; i < qualifier_end_time.Length; i++)
                    bw.Write(qualifier_end_time[i]);
            }

            /// <summary>
            /// Sorts best hit first: higher qValueKey wins, then smaller rtDiffKey, then larger
            /// response, then higher groupIndex. Returns 0 only when all four keys tie.
            /// </summary>
            public int Compare(QUANT_SINGLE_HIT key, QUANT_SINGLE_HIT test)
            {
                QUANT_SINGLE_HIT keyQSH = key;
                QUANT_SINGLE_HIT testQSH = test;

                if (keyQSH.qValueKey > testQSH.qValueKey)
                    return (-1);
                if (keyQSH.qValueKey < testQSH.qValueKey)
                    return (1);

                if (keyQSH.rtDiffKey < testQSH.rtDiffKey)
                    return (-1);
                if (keyQSH.rtDiffKey > testQSH.rtDiffKey)
                    return (1);

                if (keyQSH.response > testQSH.response)
                    return (-1);
                if (keyQSH.response < testQSH.response)
                    return (1);

                if (keyQSH.groupIndex > testQSH.groupIndex)
                    return (-1);
                if (keyQSH.groupIndex < testQSH.groupIndex)
                    return (1);

                return (0);
            }
        }
        #endregion

        #region QUANT_RESULTS
        internal class QUANT_RESULTS
        {
            internal const int QUANT_MI_NONE = 0;
            internal const int QUANT_MI_DIRECT = 1;
            internal const int QUANT_MI_ISTD = 2;
            internal const int QUANT_MI_DIRECT_AND_ISTD = 3;

            internal Int16 modified;
            internal UInt32 cpnd_rt_range_lo;
            internal UInt32 cpnd_rt_range_hi;
            internal double[] qual_ratio_lo = new double[3];
            internal double[] qual_ratio_hi = new double[3];
            internal double[] coeff = new double[3];
            internal double rho;
            /// <summary>
            /// Twenty response-factor slots are written on every save, whatever number are in use.
            /// </summary>
            internal double[] rf = new double[20];
            internal double istdResponse;
            internal Int16 istdCpndLocation;
            internal UInt32 adjustedExpRt;
            internal UInt16 alternateHitIndex;
            internal UInt16 nTotalHits;
            internal UInt16 primaryHitNumber;
            internal QUANT_SINGLE_HIT primaryHit = new QUANT_SINGLE_HIT();

            /// <summary>
            /// Reads the result fields followed by the primary hit in the newer layout; use
            /// ReadReallyOld for records whose hit lacks the qualifier baseline and time arrays.
            /// </summary>
            internal void Read(BinaryReader br)
            {
                ReadResultInformationBeforePrimaryHit(br);
                primaryHit.Read(br);
            }

            internal void ReadReallyOld(BinaryReader br)
            {
                ReadResultInformationBeforePrimaryHit(br);
                primaryHit.ReadReallyOld(br);
            }

            /// <summary>
            /// The fixed prefix is shared by both layouts: 3 coefficients, 20 response factors and
            /// 3 low and high qualifier ratios, all read as doubles.
            /// </summary>
            private void ReadResultInformationBeforePrimaryHit(BinaryReader br)
            {
                modified = br.ReadInt16();
                cpnd_rt_range_lo = br.ReadUInt32();
                cpnd_rt_range_hi = br.ReadUInt32();
                int i;
                for (i = 0; i < qual_ratio_lo.Length; i++)
                    qual_ratio_lo[i] = br.ReadDouble();
                for (i = 0; i < qual_ratio_hi.Length; i++)
                    qual_ratio_hi[i] = br.ReadDouble();
                for (i = 0; i < coeff.Length; i++)
                    coeff[i] = br.ReadDouble();
                rho = br.ReadDouble();
                for (i = 0; i < rf.Length; i++)
                    rf[i] = br.ReadDouble();
                istdResponse = br.ReadDouble();
                istdCpndLocation = br.ReadInt16();
                adjustedExpRt = br.ReadUInt32();
                alternateHitIndex = br.ReadUInt16();
                nTotalHits = br.ReadUInt16();
                primaryHitNumber = br.ReadUInt16();
            }

            /// <summary>
            /// Writes the same prefix as ReadResultInformationBeforePrimaryHit and then the hit in
            /// the newer layout, so the result must be read back with Read.
            /// </summary>
            internal void Write(BinaryWriter bw)
            {
                bw.Write(modified);
                bw.Write(cpnd_rt_range_lo);
                bw.Write(cpnd_rt_range_hi);
                int i;
                for (i = 0; i < qual_ratio_lo.Length; i++)
                    bw.Write(qual_ratio_lo[i]);
                for (i = 0; i < qual_ratio_hi.Length; i++)
                    bw.Write(qual_ratio_hi[i]);
                for (i = 0; i < coeff.Length; i++)
                    bw.Write(coeff[i]);
                bw.Write(rho);
                for (i = 0; i < rf.Length; i++)
                    bw.Write(rf[i]);
                bw.Write(istdResponse);
                bw.Write(istdCpndLocation);
                bw.Write(adjustedExpRt);
                bw.Write(alternateHitIndex);
                bw.Write(nTotalHits);
                bw.Write(primaryHitNumber);
                primaryHit.Write(bw);
            }
        }
        #endregion
#endif

        #region WINATTRIBS
        internal class WINATTRIBS : ICloneable
        {
            internal Int32 UserCode { get; private set; }
            internal string MacroName { get; private set; }
            internal bool SnapToActual { get; private set; }
            internal DRECT position;
            internal System.Drawing.Rectangle m_rectMDIClient;
            internal UInt16 CursorType { get; private set; }
            internal UInt16 MarkerType { get; private set; }
            internal UInt16 RightDragType { get; private set; }
            internal UInt16 LeftDragType { get; private set; }

            /// <summary>
            /// Memberwise copy; position and m_rectMDIClient are structs and MacroName is an
            /// immutable string, so the clone shares no mutable state with the source.
            /// </summary>
            public object Clone()
            {
                return new WINATTRIBS
                {
                    CursorType = CursorType
                                  ,
                    MarkerType = MarkerType
                                  ,
                    RightDragType = RightDragType
                                  ,
                    LeftDragType = LeftDragType
                                          ,
                    UserCode = UserCode,
                    MacroName = MacroName,
                    SnapToActual = SnapToActual,
                    position = position,
                    m_rectMDIClient = m_rectMDIClient
                };
            }

            /// <summary>
            /// Leaves position and m_rectMDIClient unchanged.
            /// </summary>
            internal void MakeDefault()
            {
                this.CursorType = 1;
                this.MarkerType = 1;
                this.RightDragType = 1;
                this.LeftDragType = 1;
                this.UserCode = 0;
                this.SnapToActual = false;
                this.MacroName = "mouseaction";
            }
        }
        #endregion

        internal struct DRECT
        {
            internal double xmin;
            internal double ymin;
            internal double xlen;
            internal double ylen;
        }

        internal struct I64RECT
        {
            internal Int64 left;
            internal Int64 top;
            internal Int64 right;
            internal Int64 bottom;
        }

        internal enum PeakSortMethod
        {
            Compare1Rt2Sig,
            Compare1Sig2Rt,
            // The names the peak sorting and STARTSET use: STARTSET 0 (select) groups the peaks by retention time then signal.
            SortByRtThenSignal = Compare1Rt2Sig, select = Compare1Rt2Sig, sort = Compare1Sig2Rt
        }

        #region TCIQStatistics
        internal class TCIQStatistics
        {
            /// <summary>
            /// The constructor overwrites this with -1, so RelativeStandardError and PercentRSE
            /// report -1 when no value can be computed.
            /// </summary>
            private double BOGUS_VALUE = 1;
            private int m_iCurveFitType;
            private int m_iCurveWeightType;
            private bool m_bCalibCurveValid;

            private List<double> m_y = new List<double>();
            private List<double> m_yPrime = new List<double>();
            private List<double> m_x = new List<double>();
            private List<double> m_coeff = new List<double>();

            internal TCIQStatistics()
            {
                BOGUS_VALUE = -1;
            }

            internal void SetY(List<double> pY)
            {
                m_y.Clear();
                for (int i = 0; i < pY.Count; i++)
                {
                    m_y.Add(pY[i]);
                }
            }

            internal void SetX(List<double> rX)
            {
                m_x.Clear();
                for (int i = 0; i < rX.Count; i++)
                {
                    m_x.Add(rX[i]);
                }
            }

            /// <summary>
            /// Square root of the sum of squared relative residuals ((y' - y) / y') over the
            /// degrees of freedom. Example: residuals 0.1 and -0.1 on 3 points of a linear fit give
            /// sqrt(0.02 / 1), about 0.141.
            /// </summary>
            internal double RelativeStandardError()
            {
                int iLength = m_y.Count;
                int iyPrimeLength = m_yPrime.Count;

                // Only pairs present in both lists are used, so a y list longer than the fitted
                // values is truncated silently.
                int iMinLength = Math.Min(iLength, iyPrimeLength);

                double dVal = 0;
                for (int i = 0; i < iMinLength; i++)
                {
                    // A fitted value of zero would divide by zero, so the whole result is reported
                    // as the sentinel.
                    if (0 == m_yPrime[i])
                    {
                        return BOGUS_VALUE;
                    }
                    double dTmp = (m_yPrime[i] - m_y[i]) / m_yPrime[i];
                    double dSquare = dTmp * dTmp;
                    dVal += dSquare;
                }

                // Subtracts the number of fitted parameters: 1 for average response factor, 2 for
                // linear or through-origin, 3 for quadratic or cubic; unknown fit types keep 1.
                int iDegreesOfFreedom = 1;

                if (1 == m_iCurveFitType) //avg RF
                {
                    iDegreesOfFreedom = 1;
                }
                else if (2 == m_iCurveFitType ||
                         0 == m_iCurveFitType)
                {
                    iDegreesOfFreedom = 2;
                }
                else if (4 == m_iCurveFitType ||
                         3 == m_iCurveFitType)
                {
                    iDegreesOfFreedom = 3;
                }

                int iDF = iMinLength - iDegreesOfFreedom;
                // Too few points for the fit type, for example two points on a quadratic, give the
                // sentinel instead of a division by zero or a negative root.
                if (0 >= iDF)
                {
                    return BOGUS_VALUE;
                }

                return Math.Sqrt(dVal / iDF);
            }

            internal double PercentRSE()
            {
                double dRSE = RelativeStandardError();
                // Checked before scaling so the sentinel is passed on unchanged instead of being
                // multiplied.
                if (BOGUS_VALUE == dRSE)
                {
                    return BOGUS_VALUE;
                }

                return g_d100 * dRSE;
            }

            /// <summary>
            /// Picks the fit routine from the fit type and weighting, runs it over the current x
            /// and y, stores three coefficients and recomputes the fitted y values used by
            /// RelativeStandardError.
            /// </summary>
            internal void ComputeCurveFit(int iCurveFitType, int iCurveWeightType)
            {
                int i;

                TCIQ_FITFN fitFN;

                m_iCurveFitType = iCurveFitType;
                m_iCurveWeightType = iCurveWeightType;

                short sSign = 0;
                switch (m_iCurveFitType)
                {
                    case 1: //AVFLG

                        fitFN = DoAvgRespFactor;
                        break;
                    case 2: //ORGFLG
                        if (0 == m_iCurveWeightType)
                        {
                            fitFN = DoOriginRegr;
                        }
                        else if (1 == m_iCurveWeightType)
                        {
                            fitFN = DoXInvWeightedRegrOrigin;
                        }
                        else
                        {
                            // Through-origin fits with weighting other than 0 or 1 fall back to
                            // average response factor.
                            fitFN = DoAvgRespFactor;
                        }
                        break;
                    case 3: //QDRFLG
                    case 4: //CBEFLG

                        // The sign parameter tells the higher-order routines the fit type: 2 for
                        // quadratic and -2 for cubic; the other fits receive 0.
                        sSign = (short)(3 == m_iCurveFitType ? 2 : -2);
                        if (0 == m_iCurveWeightType)
                        {
                            fitFN = HigherOrderRegression;
                        }
                        else if (1 == m_iCurveWeightType)
                        {
                            fitFN = QuadInverseRegression;
                        }
                        else
                        {
                            fitFN = QuadInvSqRegression;
                        }
                        break;
                    case 0: //LINFLG
                    // Any unknown fit type is handled as linear.
                    default:
                        if (0 == m_iCurveWeightType)
                        {
                            fitFN = DoRegression;
                        }
                        else if (1 == m_iCurveWeightType)
                        {
                            fitFN = DoXInverseWeightedRegr;
                        }
                        else
                        {
                            fitFN = DoXInvSqWeightedRegr;
                        }
                        break;
                }

                string sErrorString;
                double[] dCoeff;
                // The point count is cast to short, so more than 32767 points would wrap.
                bool bGoodCurveFit = fitFN(out sErrorString, m_x.ToArray(), m_y.ToArray(), (short)m_x.Count, out dCoeff, sSign);

                m_bCalibCurveValid = bGoodCurveFit;
                m_coeff.Clear();

                // The fit routine must return at least three coefficients even when the fit fails,
                // since all three are copied regardless of bGoodCurveFit.
                m_coeff.Add(dCoeff[0]);
                m_coeff.Add(dCoeff[1]);
                m_coeff.Add(dCoeff[2]);

                //calculate the Y prime points
                m_yPrime.Clear();
                for (i = 0; i < m_x.Count; i++)
                {
                    m_yPrime.Add(PolyEval(m_x[i]));
                }

            }

            /// <summary>
            /// Horner evaluation with coeff[0] as the constant term. Example: coefficients 1, 2, 3
            /// at x = 2 give (3*2 + 2)*2 + 1 = 17.
            /// </summary>
            private double PolyEval(double operand)
            {
                int i;
                int degree = m_coeff.Count - 1;

                double value = m_coeff[degree];
                for (i = degree - 1; i >= 0; i--)
                {
                    value *= operand;
                    value += m_coeff[i];
                }
                return value;
            }
        }
        #endregion

        internal struct LATTRIBS
        {
            internal Boolean bShowTitles;
            internal Int32 iColorOffset;
            internal Boolean bNoYAxis;
            internal Boolean bSeparated;
        }



        #region delegates
        private delegate void PlotWinCallback
                    (
                    object obj,
                    UInt16 w16,
                    double d1,
                    double d2,
                    double d3,
                    double d4
                    );
        private delegate void SetDialogBoxBoundsDelegate(
            Form form,
            int left,
            int top,
            int width,
            int height);

        private delegate void DestroyGraphicsWindowDelegate(
            ref global::CoreDA.FormInstrumentDataPlot formInstrumentDataPlot);

        private delegate void ShowSIMGroupTableDelegate(Agilent.MassSpectrometry.CommandProcessor cp);
        #endregion
        internal enum QuantApplicationContext
        {
            QAC_EVERYTHING_ELSE,
            QAC_ENHANCED,
            QAC_SIM_SCAN
        }
        internal delegate void TCIQ_GOODNESSOFFITFN(
                                            out string strError,
                                            double[] dX,
                                            double[] dY,
                                            Int16 iLength,
                                            out double rho,
                                            bool fitCurveParam
                                            );

        internal delegate bool TCIQ_FITFN(
                           out string strError,
                           double[] dX,
                           double[] dY,
                           Int16 iLength,
                           out double[] coeff,
                           Int16 fitCurveParam
                           );

        internal enum QuantCPCalISTDValues
        {
            QUANT_ROLE_TARGET_COMPOUND_CPVARIABLE  = 0, /* normal target compound - update response and amount reported  */
            QUANT_ROLE_ISTD_CPVARIABLE             = 1, /* istd - update response factor only                            */
            /// <summary>
            /// Semiquant is the only negative role.
            /// </summary>
            QUANT_ROLE_SEMIQUANT_CPVARIABLE        = -1, /* semiquant - ignore the compound                               */
            Bogus = -999
        }
    }
}
