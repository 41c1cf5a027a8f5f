/*
 * Static numerical helpers: a Gaussian bump, scaled Legendre polynomials, Savitzky-Golay filter
 * coefficients, and an incomplete beta function built from LogGamma and the continued fraction in
 * BetaCF. RegressionLegPoly evaluates LegendrePolynomial for its basis, and
 * Statistics.StudentTTest turns a t value into a probability through IncompleteBetaFunction.
 */
using System;

namespace Mathematics
{
    public class SpecialFunction
    {
        public SpecialFunction() { }
        /// <summary>
        /// normal distribution
        /// </summary>
        public static double Gauss(double x, double A, double x0, double sigma, double b)
        {
            // The exponent is -((x-x0)/sigma)^2 with no factor of one half, the same shape
            // RegressionGaussian uses.
            double v = (x - x0) / sigma;
            return A * Math.Exp(-v * v) + b;
        }

        #region Legendre polynomials

        /// <summary>
        /// Legendre polynomial of i-th degree
        /// </summary>
        /// <param name="n"></param>
        /// <param name="x"></param>
        /// <returns></returns>
        public static double LegendrePolynomial(int n, double x)
        {
            // Inputs outside [-1, 1] throw, so callers must map x into that range first, as
            // RegressionLegPoly does using the observed x range.
            if (n < 0 || x < -1 || x > 1)
            {
                ApplicationException e = new ApplicationException("illegal argument");
                e.Source = "Math.SpecialFunction";
                throw e;
            }
            // Degrees 0 to 5 use closed forms, and higher degrees use a three-term recurrence
            // whose square-root factors carry the same per-degree scaling upward.
            switch (n)
            {
                case 0: return 0.7071068;
                case 1: return 1.2247449 * x;
                case 2: return 0.7905694 * (3.0 * x * x - 1.0);
                case 3: return 0.9354143 * x * (5.0 * x * x - 3.0);
                case 4: return 0.265165 * (x * x * (35.0 * x * x - 30.0) + 3.0);
                case 5: return 0.293151 * x * (x * x * (63.0 * x * x - 70.0) + 15);
                default:
                    {
                        // Each level calls itself twice, so the number of calls grows quickly with
                        // n.
                        double n0 = n;
                        return Math.Sqrt(2.0 * n0 + 1) / n0 *
                          (Math.Sqrt(2.0 * n0 - 1) * x * LegendrePolynomial(n - 1, x)
                        - (n0 - 1) / Math.Sqrt(2.0f * n0 - 3.0) * LegendrePolynomial(n - 2, x));
                    }
            }
        }

        #endregion
        #region Savitzky-Golay smoothing filters, for filtering noisy sampled functions

        /// <summary>
        /// Produces fir filter coefficients for Savitzky-Golay filters
        /// to have a local polynomial filter with degree L
        /// </summary>
        /// <param name="maxPolynomialDegree">L</param>
        /// <param name="letfLength"></param>
        /// <param name="rightLength"></param>
        /// <param name="derivativeDeg"></param>
        /// <returns></returns>
        public static double[] SavitzkyGolay(
            int maxPolynomialDegree, int letfLength, int rightLength, int derivativeDeg)
        {
            // Fits a degree-L polynomial by least squares over sample offsets -letfLength to
            // rightLength. The returned weights, applied to those samples, give the fitted
            // coefficient of x^derivativeDeg at offset 0, which is that derivative divided by
            // derivativeDeg factorial. At least L+1 samples are required.
            if (letfLength < 0 || rightLength < 0)
            {
                ApplicationException e = new ApplicationException("lenght cannot be negative");
                e.Source = "Math.SpecialFunction.SavitzkyGolay";
                throw e;
            }
            int iNCoeffs = 1 + letfLength + rightLength;
            if (maxPolynomialDegree + 1 > iNCoeffs)
            {
                ApplicationException e = new ApplicationException("maxPolynomialDegree too large");
                e.Source = "Math.SpecialFunction.SavitzkyGolay";
                throw e;
            }
            // Rows are indexed by sample offset starting at -letfLength; the next loops fill A[j,
            // k] = j^k by repeated multiplication.
            Matrix A = new Matrix(iNCoeffs, maxPolynomialDegree + 1, -letfLength, 0);
            // law equation
            for (int i = -letfLength; i <= rightLength; i++)
            {
                A[i, 0] = 1.0;
            }
            for (int iDeg = 1; iDeg <= maxPolynomialDegree; iDeg++)
            {
                for (int jm = -letfLength; jm <= rightLength; jm++)
                {
                    A[jm, iDeg] = jm * A[jm, iDeg - 1];
                }
            }
            // approximation model equation
            MatrixSymmetric AtA = MatrixSymmetric.NormMatrix(A);
            Vector vd = new Vector( maxPolynomialDegree + 1);
            vd[derivativeDeg] = 1;
            // Solving AtA w = e_d and then forming A w in the next loop yields row d of (AtA)^-1
            // At, which holds the filter weights. Example: with one sample on each side, L = 1 and
            // d = 0, AtA = diag(3, 2) and w = (1/3, 0), so all three weights are 1/3, a moving
            // average.
            Vector w = AtA.InverseDot(vd);

            // coefficients
            double[] aWeights = new double[iNCoeffs];
            int i2 = 0;
            for (int indx = -letfLength; indx <= rightLength; indx++)
            {
                double sum = 0;
                for (int j = 0; j <= maxPolynomialDegree; j++)
                {
                    sum += w[j] * A[indx, j];
                }
                aWeights[i2++] = sum;
            }
            return aWeights;
        }
        #endregion

        /// <summary>
        /// Log-gamma approximation from a fixed six-term series, used only by
        /// IncompleteBetaFunction; it is computed in double but returned as float.
        /// </summary>
        private static float LogGamma(float fX)
        {
            double[] afG = new double[] { 
                    76.18009173, -86.50532033, 24.01409822, 
                    -1.231739516, 0.00120858003, -0.00000536382};
            double dX = fX - 1.0f;
            double dY = dX + 5.5;
            dY = (dX + 0.5) * System.Math.Log(dY) - dY;
            double dTemp = 1.0;
            for (int i = 0; i <= 5; i++)
            {
                dX += 1.0;
                dTemp = dTemp + afG[i] / dX;
            }
            double dLog = dY + Math.Log(2.50662827465 * dTemp);
            return (float)dLog;
        }

        /// <summary>
        /// Evaluates the incomplete beta continued fraction in float, updating its terms by
        /// recurrence and rescaling by dT6t on each pass. It stops once the relative change falls
        /// below 3e-7, with no practical iteration cap.
        /// </summary>
        private static float BetaCF(float fP, float dQ, float fX)
        {
            float iTOL = 0.0000003f;
            float dTA = fP + dQ;
            float dTB = fP + 1.0f;
            float dTC = fP - 1.0f;
            float dT1 = 1.0f;
            float dT3 = 1.0f;
            float dT5 = 1.0f;
            float dT6 = 1.0f - (dTA * fX / dTB);
            float AS, D;
            float dTemp = 0;
            for (int iIterate = 1; iIterate < int.MaxValue; iIterate += 1)
            {
                AS = (float)iIterate;
                D = AS + AS;
                float dA = AS * (dQ - AS) * fX / ((dTC + D) * (fP + D));
                float dT2 = dT5 + dA * dT1;
                float dT4 = dT6 + dA * dT3;
                dA = -(fP + AS) * (dTA + AS) * fX / ((fP + D) * (dTB + D));
                float dT5t = dT2 + dA * dT5;
                float dT6t = dT4 + dA * dT6;
                dTemp = dT5t / dT6t;
                if (Math.Abs(dTemp - dT5) < iTOL * Math.Abs(dTemp))
                {
                    break;
                }
                dT1 = dT2 / dT6t;
                dT3 = dT4 / dT6t;
                dT6 = 1.0f;
                dT5 = dTemp;
            }
            return dTemp;
        }

        /// <summary>
        /// Incomplete Beta function, is monotonically increasing from 0.0 at X=0.0 to 1.0 at X=1.0, is
        /// the probability that a variable from a beta-distribution with parameters A and B will be 
        /// found to have a value less than or equal to X.
        /// </summary>
        /// <param name="fA"></param>
        /// <param name="fB"></param>
        /// <param name="fX"></param>
        /// <returns></returns>
        public static float IncompleteBetaFunction(float fA, float fB, float fX)
        {
            // The prefactor x^a(1-x)^b/B(a,b) is computed in logs. At x = 0 or 1 it is set to 0,
            // so for positive a and b the result is 0 at x = 0 and 1 at x = 1.
            if (fX < 0 || fX > 1)
            {
                throw new Exception("SpecialFunction.IncompleteBetaFunction: illegal input");
            }
            double dBeta;
            if (fX == 0 || fX == 1)
            {
                dBeta = 0;
            }
            else
            {
                dBeta = Math.Exp(
                    LogGamma(fA + fB) - LogGamma(fA) - LogGamma(fB) + fA * Math.Log(fX) + fB * Math.Log(1.0 - fX));
            }
            // Below (a+1)/(a+b+2) the continued fraction is evaluated on x; above it, the symmetry
            // I_x(a, b) = 1 - I_(1-x)(b, a) is used. Example: for a = b = 1 the switch happens at
            // x = 0.5.
            if (fX < (fA + 1.0) / (fA + fB + 2.0))
            {
                return (float)(dBeta * BetaCF(fA, fB, fX) / fA);
            }
            return (float)(1.0 - dBeta * BetaCF(fB, fA, 1.0f - fX) / fB);
        }
    }
}
