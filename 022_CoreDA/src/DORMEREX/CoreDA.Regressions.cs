/*
 * Three straight-line calibration fits: unweighted least squares, weighted by 1/x, and weighted by
 * 1/x². Each one returns true with coeff[0] as the intercept and coeff[1] as the slope. On failure
 * it sets both coefficients to 0, sets strError to the infinite-slope message, and returns false.
 * A fit with exactly one point is handed to DoOriginRegr, which receives i16Param. The weighted
 * fits fail if any x is zero, because every weight divides by x.
 */
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.GUI.Plot;

using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

using Properties = global::CoreDA.Properties;

namespace DORMEREX
{
    public partial class CoreDA
    {
        internal static bool DoRegression(out string strError, double[] x, double[] y, short numPoints, out double[] coeff, short i16Param)
        {
            double xSum, ySum, xySum, xSqSum, xAvg, yAvg, denom;
            double slope;
            double intercept;

            strError = string.Empty;
            short i;

            coeff = new double[2];
            if (numPoints <= 0)
            {
                coeff[1] = coeff[0] = 0.0;
                strError = Properties.Resources.IDS_QUANT_INFINITE_SLOPE.ToString();
                return false;
            }

            if (numPoints == 1)
            {
                // A single point cannot fix both slope and intercept.
                return DoOriginRegr(out strError, x, y, numPoints, out coeff, i16Param);
            }

            // initialize accumulated sums
            xSum = 0.0;
            ySum = 0.0;
            xySum = 0.0;
            xSqSum = 0.0;
            double num = (double)numPoints;

            // accumulate sums
            for (i = 0; i < numPoints; i++)
            {
                xSum += x[i];
                ySum += y[i];
                xySum += x[i] * y[i];
                xSqSum += x[i] * x[i];
            }

            // calculate average x and y values
            xAvg = xSum / num;
            yAvg = ySum / num;

            // denominator = n*sum[x^2] - sum[x]*sum[x] 
            denom = num * xSqSum - xSum * xSum;

            // denom is zero when all x values are equal, which would make the line vertical.
            if (denom != 0)
            {
                coeff[1] = slope = (num * xySum - xSum * ySum) / denom;
                coeff[0] = intercept = yAvg - slope * xAvg;
                return true;
            }
            else
            {
                coeff[1] = coeff[0] = 0.0;
                strError = Properties.Resources.IDS_QUANT_INFINITE_SLOPE.ToString();

                return false;
            }

        }

        internal static bool DoXInverseWeightedRegr(out string strError, double[] x, double[] y, short numPoints, out double[] coeff, short i16Param)
        {
            double xSum, ySum, wySum, wSum, denom;
            double slope;
            double intercept;
            double num;

            strError = string.Empty;
            short i;

            coeff = new double[2];
            if (numPoints > 0)
            {
                if (numPoints == 1)
                {
                    return DoOriginRegr(out strError, x, y, numPoints, out coeff, i16Param);
                }

                // initialize accumulated sums
                xSum = 0.0;
                ySum = 0.0;
                wySum = 0.0;
                wSum = 0.0;
                num = (double)numPoints;

                // accumulate sums
                for (i = 0; i < numPoints; i++)
                {
                    // A zero x stops the loop early, so i stays below numPoints and the fit falls
                    // through to the failure path.
                    if (x[i] == 0)
                        break;

                    xSum += x[i];
                    ySum += y[i];
                    wySum += y[i] / x[i];
                    wSum += 1.0 / x[i];
                }

                if (i == numPoints)
                {
                    // With weight w = 1/x: Σw = wSum, Σwx = n, Σwy = wySum, Σwx² = xSum and Σwxy =
                    // ySum. These give this denominator and the slope and intercept formulas
                    // below.
                    denom = wSum * xSum - num * num;

                    if (denom != 0)
                    {
                        coeff[1] = slope = (wSum * ySum - num * wySum) / denom;
                        coeff[0] = intercept = (wySum * xSum - num * ySum) / denom;
                        return true;
                    }
                }
            }
            coeff[1] = coeff[0] = 0.0;
            strError = Properties.Resources.IDS_QUANT_INFINITE_SLOPE.ToString();
            return false;

        }

        internal static bool DoXInvSqWeightedRegr(out string strError, double[] x, double[] y, short numPoints, out double[] coeff, short i16Param)
        {
            double xSum, ySum, wySum, wSum, wwSum, wwySum, denom;
            double slope;
            double intercept;
            double num;

            strError = string.Empty;
            short i;

            coeff = new double[2];
            if (numPoints > 0)
            {
                if (numPoints == 1)
                {
                    return DoOriginRegr(out strError, x, y, numPoints, out coeff, i16Param);
                }

                // initialize accumulated sums
                xSum = 0.0;
                ySum = 0.0;
                wySum = 0.0;
                wSum = 0.0;
                wwSum = 0.0;
                wwySum = 0.0;
                num = (double)numPoints;

                // accumulate sums
                for (i = 0; i < numPoints; i++)
                {
                    // A zero x would make every weight infinite, so the fit fails, just as in the
                    // 1/x fit.
                    if (x[i] == 0)
                        break;

                    xSum += x[i];
                    ySum += y[i];
                    wySum += (y[i] / x[i]);
                    wSum += (1.0 / x[i]);
                    wwSum += (1.0 / x[i]) / x[i];
                    wwySum += y[i] / x[i] / x[i];
                }

                if (i == numPoints)
                {
                    // With weight w = 1/x²: Σw = wwSum, Σwx = wSum, Σwx² = n, Σwy = wwySum and
                    // Σwxy = wySum. Putting these into the weighted least-squares solution gives
                    // the expressions below.
                    denom = num * wwSum - wSum * wSum;

                    if (denom != 0)
                    {
                        coeff[1] = slope = (wwSum * wySum - wwySum * wSum) / denom;
                        coeff[0] = intercept = (num * wwySum - wSum * wySum) / denom;
                        return true;
                    }
                }
            }
            coeff[1] = coeff[0] = 0.0;
            strError = Properties.Resources.IDS_QUANT_INFINITE_SLOPE.ToString();
            return false;
        }
    }
}
