#region Using Directives
using System;
#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.PeakShapeFit
{
public class Gaussian
{
 /// <summary>
 /// Unnormalized Gaussian a0*exp(-0.5*((x-a1)/a2)^2); fills dyda with partials for the fitter, and
 /// dyda must hold at least 3 entries.
 /// </summary>
 public static double Eval(double x, double[] a, double[] dyda)
 {
  // Ref: Numerical Recipes in C, 15.5, Eq. 15.5.16
  // a[0] = amplitude
  // a[1] = center
  // a[2] = sigma

  double h = a[2];
  double arg = (x-a[1])/h;
  double ex = Math.Exp(-0.5*arg*arg);
  double y = a[0]*ex;

  dyda[0] = ex;
  // d/da1 = y*arg/sigma; sigma of zero gives infinity or NaN here.
  dyda[1] = y*arg/h;
  // d/dsigma = y*arg^2/sigma.
  dyda[2] = y*arg*arg/h;

  return y;
 }

 /// <summary>
 /// Gaussian on a straight line; dyda must hold 5 entries, ordered like a.
 /// </summary>
 public static double LinearBaselineEval(double x, double[] a, double[] dyda)
 {
  // Ref: Numerical Recipes in C, 15.5, Eq. 15.5.16
  // a[0] = y0
  // a[1] = slope
  // a[2] = amplitude
  // a[3] = center
  // a[4] = sigma

  double baseline = a[0] + x*a[1];
  double h = a[4];
  double arg = (x-a[3])/h;
  double ex = Math.Exp(-0.5*arg*arg);
  double y = baseline + a[2]*ex;

  dyda[0] = 1.0;
  dyda[1] = x;
  dyda[2] = ex;

  double s = a[2]*ex*arg;
  // The center derivative is a2*ex*arg/sigma.
  dyda[3] = s/h;
  dyda[4] = s*arg/h;

  return y;
 }

 /// <summary>
 /// Uses exp(-arg^2) with no 0.5 factor, so a[3i+2] is sqrt(2) times the standard deviation.
 /// </summary>
 public static double SumOfGaussiansEval(double x, double[] a, double[] dyda)
 {
  // Ref: Numerical Recipes in C, 15.5, Eq. 15.5.16
  // Requires that (a.Length-1) is an integer multiple of 3, i.e.
  // there are three parameters for each component Gaussian plus
  // an ending baseline parameter.
  // For each Gaussian component i,
  // a[3*i+0] = amplitude
  // a[3*i+1] = center
  // a[3*i+2] = sigma
  // The final baseline parameter is at point a[a.Length-1], i.e.
  // there are 3*N+1 total parameters in 'a'.

  int n_terms = a.Length;
  double sum = 0;
  double deriv;
  // The last element is skipped in the loop and added afterwards as the baseline.
  for (int i=0; i<n_terms-1; i+=3)
  {
   double h = a[i+2];
   double arg = (x-a[i+1])/h;
   double ex = Math.Exp(-arg*arg);
   deriv = a[i]*ex*2*arg;
   sum += a[i]*ex;
   dyda[i] = ex;
   dyda[i+1] = deriv/a[i+2];
   dyda[i+2] = deriv*arg/a[i+2];
  }
  sum += a[n_terms-1];
  dyda[n_terms-1] = 1.0;
  return sum;
 }
}
}
