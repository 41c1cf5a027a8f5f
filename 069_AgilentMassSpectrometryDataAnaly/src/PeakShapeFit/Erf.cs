/*
 * Computes the complementary error function and its inverse. Erfc sums a coefficient series with a
 * backward recurrence, and Erfc_Compact uses a single fixed nested polynomial. ErfcInverse starts
 * from a rational approximation and refines it by calling Erfc. Each one works on |x| or a folded
 * argument and uses erfc(-x) = 2 - erfc(x) to restore the sign.
 */
#region Using Directives
using System;
#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.PeakShapeFit
{
public class Erf
{
     public static double Erfc(double x)
     {
      //
      // Numerical Recipes in C, Chapter 6.2
      //
      double z = Math.Abs(x);
      // t maps z from 0 to infinity onto 1 down toward 0, and ty is t rescaled; z = 0 gives t = 1
      // and ty = 2.
      double t = 2.0f / (2.0f+z);
      double ty = 4.0f*t - 2.0f;
      double d = 0.0, dd = 0.0, cerf;
      // This is a Clenshaw recurrence from the last coefficient down to index 1; d and dd hold the
      // two latest partial sums. COEFF[0] is added at half weight in the final expression.
      for (int j = COEFF.Length - 1; j > 0; j--) {
       double term = d;
       d = ty * d - dd + COEFF[j];
       dd = term;
      }
      cerf = t * Math.Exp(-z*z + 0.5*(COEFF[0] + ty*d) - dd);
      // For negative x the result comes from 2 - erfc(|x|), so outputs lie in [0, 2].
      return (x >= 0.0f) ? cerf : 2.0f - cerf;
 }

 public static double Erfc_Compact(double x)
 {
  //
  // Numerical Recipes in C, Chapter 6.2
  //
  double z = Math.Abs(x);
  double t = 2.0f / (2.0f+z);
  double cerf = t * Math.Exp(-z*z - 1.26551223 + t*(1.00002368+t*(0.37409196+t*(0.09678418+
      t*(-0.18628806+t*(0.27886807+t*(-1.13520398+t*(1.48851587+t*(-0.82215223+t*0.17087277)))))))));
  return (x >= 0.0f) ? cerf : 2.0f - cerf;
 }

 public static double ErfcInverse(double y)
 {
  //
  // Numerical Recipes in C, Chapter 6.2
  //
  double yy = y < 1 ? y : 2-y;
  double xx, t, err;
  // yy has been folded into (0, 1]; an input of exactly 0 or 2 makes the logarithm infinite.
  t = Math.Sqrt(-2.0f * Math.Log(0.5f*yy));
  // Initial guess from approximation of Abramowitz and Stegun
  xx = -0.70711 * ((2.30753 + t*0.27061) / (1.0f + t*(0.99229 + t*0.04481)) - t);
  // Two steps of Newton's method refine the guess
  for (int i = 0; i < 2; i++)
  {
      // err is the remaining gap between Erfc at the current guess and the target; the next line
      // divides it by a derivative-based term to correct the guess.
      err = Erfc(xx) - yy;
      xx += err / (1.128379167095512575 * Math.Exp(-xx*xx) - xx*err);
  }
  // Inputs of 1 or more were folded, so the root of the folded value is negated.
  return (y < 1) ? xx : -xx;
 }

 // coefficients for Chebyshev polynomial fitting
 private static readonly double[] COEFF = {
   -1.3026537197817094, 6.4196979235649026e-1,
   1.9476473204185836e-2,-9.561514786808631e-3,-9.46595344482036e-4,
   3.66839497852761e-4,4.2523324806907e-5,-2.0278578112534e-5,
   -1.624290004647e-6,1.303655835580e-6,1.5626441722e-8,-8.5238095915e-8,
   6.529054439e-9,5.059343495e-9,-9.91364156e-10,-2.27365122e-10,
   9.6467911e-11, 2.394038e-12,-6.886027e-12,8.94487e-13, 3.13092e-13,
   -1.12708e-13,3.81e-16,7.106e-15,-1.523e-15,-9.4e-17,1.21e-16,-2.8e-17
 };

}
}
