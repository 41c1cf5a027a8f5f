using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Miscellaneous support functions mostly relted to numerical projects
    /// </summary>
    public class NumbersUtil
    {
        /// <summary>
        /// Finds the GCD of two integers
        /// </summary>
        public static int FindGreatestCommonDivisor(int a, int b)
        {
            // Math.Abs style negation; int.MinValue stays negative here.
            if (a < 0)
            {
                a = -a;
            }
            if (b < 0)
            {
                b = -b;
            }

            // Ordering the pair lets the zero check below and the Euclid loop assume a >= b.
            if (a < b)
            {
                int c = a;
                a = b;
                b = c;
            }

            // gcd(a, 0) = a; gcd(0, 0) returns 0.
            if (b == 0)
            {
                return a;
            }

            int d;
            // Euclid: e.g. (48, 18) gives remainders 12 and 6, then 0, so 6 is returned.
            while ((d = a % b) != 0)
            {
                a = b;
                b = d;
            }
            return b;
        }

        /// <summary>
        /// Binary GCD algorithm, fast without integer division (based on https://en.wikipedia.org/wiki/Binary_GCD_algorithm)
        /// </summary>
        public static int FindBinaryGreatestCommonDivisor(int a, int b)
        {
            if (a < 0)
            {
                a = -a;
            }
            if (b < 0)
            {
                b = -b;
            }

            if (a == 0)
            {
                return b;
            }
            if (b == 0)
            {
                return a;
            }

            int d = 0;
            // Counts shared factors of two; they are put back at the end as a << d.
            while (((a & 1) == 0) && ((b & 1) == 0))
            {
                a = a >> 1;
                b = b >> 1;
                d++;
            }

            while (a != b)
            {
                if ((a & 1) == 0)
                {
                    a = a >> 1;
                }
                else if ((b & 1) == 0)
                {
                    b = b >> 1;
                }
                else
                {
                    if (a > b)
                    {
                        // Both are odd here, so the difference is even and can be halved at once,
                        // e.g. (9, 3): 3, then 3 == 3.
                        a = (a - b) >> 1;
                    }
                    else
                    {
                        b = (b - a) >> 1;
                    }
                }
            }

            return a << d;
        }

        /// <summary>
        /// Given two real numbers (a, b), findsd integers p, q such that
        /// ( p/q * a ) and ( p/q * b ) can be rounded to integers i, j with precision.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="q"></param>
        /// <returns>( p/q * a ) rounded to an integer i s.t. ( p/q * a ) and ( p/q * b ) rounded to int.</returns>
        public static double FindRationalGCD(double a, double b, double precision, out int p, out int q)
        {
            // Am bm  are integers [numerator, denominator]
            // we want to divide all these into common subparts, if possible
            // p/q * (a) = i
            // p/q * (b) = j
            // then we can normalize these to px/qx so the "normalized" px, qx are their GCDs...
            int pa, pb, qa, qb;
            double na = FindNearestRationalNumber(a, precision, out pa, out qa);
            double nb = FindNearestRationalNumber(b, precision, out pb, out qb);

            // A q of 0 marks a failed approximation in FindNearestRationalNumber.
            if (qa != 0 && qb != 0)
            {
                // Am/Ad = ai/aj
                p = FindGreatestCommonDivisor(pa*qb, pb*qa);
                q = qa*qb;

                int x = FindGreatestCommonDivisor(p, q);
                if (x > 1)
                {
                    p = p/x;
                    q = q/x;
                }
                return ((double)(p))/q;
            }
                // Both set to 0 so that callers can detect failure; the return value is 0.0.
                p = q = 0;
                return 0.0;
        }


        /// <summary>
        /// Finds a rational number > precision that is as close towards zero.
        /// This is a slow convergence and works well only for numbers < 1..
        /// Of course, for all practical applications, e.g., working with m/z values,
        /// they are bounded typically in < 5 digits before the decimal...
        /// </summary>
        /// <param name="a">Any rational number typically between 0 and 1.0...</param>
        /// <param name="precision">Lowest precision of the rational number - typically 1e-7</param>
        /// <returns>The closest rational number as numerator/denominator pair.</returns>
        public static double FindNearestRationalNumber(double a, double precision, out int p, out int q)
        {
            if (a < 0)
            {
                // Solves for |a| and flips the numerator sign, so q stays positive.
                double na = FindNearestRationalNumber(-a, precision, out p, out q);
                p = -p;
                return (-na);
            }

            if (a > 1)
            {
                double fa = Math.Floor(a);

                double ra = a - fa;
                double rb = FindNearestRationalNumber(ra, precision, out p, out q);

                // Adds the integer part back as fa*q, e.g. 2.5 -> 1/2 -> p = 1 + 2*2 = 5, q = 2.
                p = p + ((int) fa)*q;
                return (fa + rb);
            }

            // Values below precision count as 0/1.
            if (a < precision)
            {
                p = 0;
                q = 1;
                return 0.0;
            }
            p = 0;
            // The denominator search is capped at 1/precision, which always leaves a denominator
            // whose rounding error is within precision; e.g. precision 0.1 allows q <= 10.
            int maxPrecision = (int) Math.Round(1d/precision) + 1;

            q = 1;
            while (q < maxPrecision)
            {
                // Tries each denominator in turn, so the first q whose rounded numerator gets
                // within precision gives the smallest such denominator.
                p = (int) Math.Round(a*q);
                if (p > 0)
                {
                    double a1 = ((double) p)/q;
                    double da = a - a1;
                    if (Math.Abs(da) < precision)
                    {
                        return a1;
                    }
                }
                q++;
            }
            // No denominator under the cap got within precision; q = 0 signals failure.
            p = q = 0;
            return 0.0;
        }
    }
}
