/*
 * Stateless numeric helpers: a Gaussian with an offset, the Legendre polynomials used by
 * RegressionLegPoly, least-squares Savitzky-Golay weights, and an incomplete beta function. The
 * incomplete beta function combines LogGamma with the BetaCF continued fraction and is used by
 * Statistics.StudentTTest.
 */
using System;

namespace Mathematics
{
	/// <summary>
	/// special mathematical functions
	/// </summary>
	public class SpecialFunction
	{
		public SpecialFunction()
		{
		}

        /// <summary>
        /// The exponent is -((x-x0)/sigma)^2 with no factor of one half, so at x = x0+sigma the
        /// value is A/e + b.
        /// </summary>
        public static double Gauss(double x, double A, double x0, double sigma, double b)
        {
            double xscaled=(x-x0)/sigma;
            return A*Math.Exp(-xscaled*xscaled)+b;
        }

        /// <summary>
        /// calculate the Legendre polynomial of degree n at x
        /// </summary>
        public static double LegendrePolynomial(int n, double x)
        {
            // Callers such as RegressionLegPoly map x into [-1,1] before calling.
            if (n < 0 || x < -1.0 || x > 1.0)
            {
                throw new ApplicationException("illegal argument") { Source = "Math.SpecialFunction" };
            }
            double result; // the return value
            switch (n)
            {
                case 0:
                    result = 0.7071068;
                    break;
                case 1:
                    result = 1.2247449 * x;
                    break;
                case 2:
                    result = (3.0 * x * x - 1.0) * 0.7905694;
                    break;
                case 3:
                    result = 0.9354143 * x * (5 * x * x - 3.0);
                    break;
                case 4:
                    result = (x * x * (35.0 * x * x - 30.0) + 3.0) * 0.265165;
                    break;
                case 5:
                    result = 0.293151 * x * (x * x * (63.0 * x * x - 70.0) + 15.0);
                    break;
                // Degrees 0 to 5 use closed forms; each higher degree makes two further calls, for
                // n-1 and n-2, until those forms are reached.
                default:
                    {
                        double db = n;
                        // the case n > 5, the recurrence identity
                        result = Math.Sqrt(2.0 * db + 1.0) / db * (Math.Sqrt(2.0 * db - 1.0) * x * LegendrePolynomial(n - 1, x)
                        - (db - 1.0) / (Math.Sqrt(2.0 * db - 3.0)) * LegendrePolynomial(n - 2, x));
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fits a polynomial to offsets -left..right with unit data and returns one weight per
        /// offset, index 0 for offset -left. It solves (aᵀa)c = e_d and sums c times the powers of
        /// each offset. With left=right=1, degree 0 and derivative 0, the normal matrix is 3 and
        /// the weights are [1/3,1/3,1/3]. The weights estimate the coefficient of the derivativeDeg
        /// power, so a derivative above the first equals that coefficient times derivativeDeg
        /// factorial.
        /// </summary>
        public static double[] SavitzkyGolay(int maxPolynomialDegree, int letfLength, int rightLength, int derivativeDeg)
        {
            if (letfLength < 0 || rightLength < 0)
            {
                throw new ApplicationException("lenght cannot be negative") { Source = "Math.SpecialFunction.SavitzkyGolay" };
            }
            int totalLength = 1 + letfLength + rightLength;
            if ((maxPolynomialDegree + 1) > totalLength)
            {
                throw new ApplicationException("maxPolynomialDegree too large") { Source = "Math.SpecialFunction.SavitzkyGolay" };
            }
            // Rows start at -letfLength, so a[i, ii] is addressed by the offset itself and holds
            // i^ii.
            Matrix a = new Matrix(totalLength, maxPolynomialDegree + 1, -letfLength, 0);
            int i, ii;
            for (i = -letfLength; i <= rightLength; i++)
            {
                a[i, 0] = 1.0;
            }
            for (ii = 1; ii <= maxPolynomialDegree; ii++)
            {
                for (i = -letfLength; i <= rightLength; i++)
                {
                    a[i, ii] = i * a[i, ii - 1];
                }
            }
            MatrixSymmetric normalMatrix = MatrixSymmetric.NormMatrix(a);
            Vector bVector = new Vector(maxPolynomialDegree + 1);
            // derivativeDeg must lie in 0..maxPolynomialDegree to index this vector.
            bVector[derivativeDeg] = 1.0;
            Vector coeff = normalMatrix.InverseDot(bVector);
            double[] deConvolutCoeffs = new double[totalLength];
            for (i = -letfLength, ii = 0; i <= rightLength; i++, ii++)
            {
                double sum = 0.0;
                for (int iii = 0; iii <= maxPolynomialDegree; iii++)
                {
                    sum += (coeff[iii] * a[i, iii]);
                }
                deConvolutCoeffs[ii] = sum;
            }
            return deConvolutCoeffs;
        }
        /// <summary>
        /// IncompleteBetaFunction
        /// </summary>
        /// <param name="fA">input>0</param>
        /// <param name="fB">input>0</param>
        /// <param name="fX">input in [0,1]</param>
        /// <returns></returns>
        public static float IncompleteBetaFunction(float fA, float fB, float fX)
        {
            if (fX < 0.0f || fX > 1.0f)
            {
                throw new Exception("SpecialFunction.IncompleteBetaFunction: illegal input");
            }
            // Despite its name, logBeta holds the exponentiated front factor x^a(1-x)^b/B(a,b); it
            // is set to 0 at the endpoints, so x=0 yields 0 and x=1 yields 1.
            double logBeta;
            if (fX == 0.0f || fX == 1.0f)
            {
                logBeta = 0.0f;
            }
            else
            {
                logBeta = Math.Exp(LogGamma(fA + fB) - LogGamma(fA) - LogGamma(fB) +
                    fA * Math.Log(fX) + fB * Math.Log(1.0 - fX)); // F.I.N. page 211
            }

            // Below (a+1)/(a+b+2) the continued fraction is evaluated directly; above it, the
            // symmetry I_x(a,b) = 1 − I_{1−x}(b,a) is used so that BetaCF runs where it converges
            // quickly.
            if (fX < (fA + 1.0) / (fA + fB + 2.0))
            {
                return (float)(logBeta * BetaCF(fA, fB, fX) / fA);
            }
            else
            {
                return (float)(1.0f - logBeta * BetaCF(fB, fA, 1.0f - fX) / fB);
            }
        }
        /// <summary>
        /// Returns ln Γ(x) for x &gt; 0 by the Lanczos series, rounded to float.
        /// </summary>
        static float LogGamma(float fX)
        {
            double[] aDCof =
			{
				// the constants are required by the Lanczos algorithm
				76.18009173, -86.50532033, 24.01409822, -1.231739516,
				.120858003e-2, -.536382e-5
			};
            double tX = fX - 1.0;
            double dTemp = tX + 5.5;
            dTemp = (tX + 0.5) * Math.Log(dTemp) - dTemp;
            double dSeries = 1.0;
            for (int i = 0; i < 6; i++)
            {
                tX += 1.0;
                dSeries += aDCof[i] / tX;
            }
            return (float)(dTemp + Math.Log(2.50662827465 * dSeries));
        }
        /// <summary>
        /// Beta Continued Fraction (The Scientific C Quanlibrary)
        /// </summary>
        /// <param name="fP"></param>
        /// <param name="fQ"></param>
        /// <param name="fX">x=(p+1)/(p+q+2); I=1/pbeta(p,q)*x^p*(1-x)^(q-1) is fast converging, the series is rapid converging, pbeta(p,q) is the Beta function</param>
        /// <returns></returns>
        static float BetaCF(float fP, float fQ, float fX) // the Lentz algorithm
        {
            // With the iteration cap at int.MaxValue, the loop ends only when the relative change
            // drops below fEpsilon.
            const int iMaxM = int.MaxValue;
            const double fEpsilon = 3e-7;
            float fPPlusQ = fP + fQ;
            float fPPlusOne = fP + 1.0f;
            float fPMinusOne = fP - 1.0f;
            float fPreviousD = 1.0f, fPreviousC = 1.0f, fD = 1.0f, fC, fA, fB, fAA, fDEven, fCEven, fDOdd, fAB, fResult;
            fC = 1 - fPPlusQ * fX / fPPlusOne;
            fResult = 0;
            for (int i = 1; i < iMaxM; i++)
            {
                fA = i; // a_i
                fAA = fA + fA;
                fB = fA * (fQ - fA) * fX / ((fPMinusOne + fAA) * (fP + fAA)); // d_2m
                fDEven = fD + fB * fPreviousD; // numerator until 2m
                fCEven = fC + fB * fPreviousC; // denominator until 2m
                fB = -(fP + fA) * (fPPlusQ + fA) * fX / ((fP + fAA) * (fPPlusOne + fAA)); // d_2m+1
                fDOdd = fDEven + fB * fD; // numerator until 2m+1
                fAB = fCEven + fB * fC; // denominator until 2m+1
                fResult = fDOdd / fAB; // the result until m
                if (Math.Abs(fResult - fD) < fEpsilon * Math.Abs(fResult)) // converge criterion
                    break;
                // Dividing by fAB rescales the stored numerators and denominators so the next pass
                // starts from denominator 1 (fC = 1), keeping the float values bounded.
                fPreviousD = fDEven / fAB;
                fPreviousC = fCEven / fAB;
                fC = 1; // prepare for m+1
                fD = fResult;
            }
            return fResult;
        }
    }
}
