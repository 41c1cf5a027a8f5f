/*
 * Fits a polynomial to x,y points by least squares: HigherOrderRegression sums powers of x, builds
 * the normal equations in the shared matrix A, and Eliminate solves them in place. The fitted
 * coefficients land in coeff, lowest power first, and residual holds the sum of squared errors;
 * all three public fields are overwritten by each call.
 */
namespace Agilent.MassSpectrometry.MSDChem
{
  public class MAT_REGRESSION
  {
    public const int MAX_ORDER = (5);
    public double[] coeff = new double[MAX_ORDER];
    public double[,] A = new double[MAX_ORDER,MAX_ORDER+1];
    public const double FLT_MIN = 1.175494351e-38;
    public double residual;

    public MAT_REGRESSION()
    {
    }
    /// <summary>
    /// wParam is the polynomial order, and a negative value forces the intercept to zero; its
    /// magnitude must stay at most 4, since coeff and each row of A hold MAX_ORDER entries.
    /// Example: order 1 with points (0,1),(1,3),(2,5) gives 3c0+3c1=9 and 3c0+5c1=13, so coeff =
    /// {1, 2} and residual 0.
    /// </summary>
    public bool HigherOrderRegression(double[] x, double[] y, int numPoints, short wParam)
    {
      double[] sumxpowers = new double[MAX_ORDER + 4];  /* sxp[wParam] is sum of x^wParam */
      double[] sumxpowersy = new double[MAX_ORDER];  /* array containing sums of x raised to a power times y raised to a power */
      double tempd;
      int i;
      bool bIsIntercept0 = wParam < 0;
      if (bIsIntercept0) wParam = (short)(-wParam);  // wParam negative indicates 0 for intercept
      for (i = 0; i <= (wParam << 1); i++)
      {
        sumxpowers[i] = 0.0;
        if (i <= wParam) sumxpowersy[i] = 0.0;
      }
      for (i = 0; i < numPoints; i++)
      {
        tempd = 1.0;
        for (short j = 0; j <= (wParam << 1); j++)
        {
          if (j <= wParam) sumxpowersy[j] += (tempd * y[i]);
          sumxpowers[j] += tempd;
          tempd *= x[i];
        }
      }
      for (short j = 0; j <= wParam; j++)
      {
        for (short k = 0; k <= wParam; k++)
        {
          A[j,k] = sumxpowers[j+k];
        }
        A[j,wParam+1] = sumxpowersy[j];
      }
      // Row 0 becomes 1·c0 = 0, since its right-hand side A[0,wParam+1] is zeroed too, which
      // forces coeff[0] to 0; the 1.0 entries in column 0 only ever multiply that zero.
      if (bIsIntercept0)
      {
        for (short j = 0; j <= wParam; j++)
        {
          A[0,j+1] = 0.0;
          A[j,0] = 1.0;
        }
      }
      if (Eliminate(wParam + 1) == -1)
      {
        return false;
      }
      for (short j = 0; j <= wParam; j++)
      {
        coeff[j] = A[j,wParam+1];
      }
      residual = 0.0;
      for (i = 0; i < numPoints; i++)
      {
        tempd = 1.0;
        double approx = 0.0;
        for (short j = 0; j <= wParam; j++)
        {
          approx += (tempd * coeff[j]);
          tempd *= x[i];
        }
        double diff = y[i] - approx;
        diff *= diff;
        residual += diff;
      }
      return true ;
    }
    /// <summary>
    /// Gauss-Jordan inversion in place with no row swaps: each pivot row is scaled and its column
    /// cleared in every other row, leaving the inverse in the first nRows columns, which then
    /// multiplies the right-hand-side column. Returns -1 when a pivot is below FLT_MIN, which
    /// includes zero and negative values.
    /// </summary>
    private int Eliminate(int nRows)
    {
      double[] results = new double[MAX_ORDER];
      for (short i = 0; i < nRows; i++)
      {
          /*	Get reciprocal of divisor */

          double rdiv;
          if ((rdiv = A[i,i]) < FLT_MIN) return -1;
          
          rdiv = 1.0/rdiv;
          A[i,i] = 1.0;
          short k;
          for (k = 0; k < nRows; k++)
          { A[i,k] *= rdiv; }

          for (short j = 0; j < nRows; j++)
          {
              if (j == i) continue;
              rdiv = A[j,i];
              A[j,i] = 0.0;
              for (k = 0; k < nRows; k++)
              {
                  A[j,k] -= (A[i,k] * rdiv);
              }
          }
      }
      /*	post Muller-Gauss, solution is A * b -- where A is Muller_Gauss A, b is rhs: chop off RHS and make it the result */
      for (short i = 0; i < nRows; i++)
      {
          results[i] = 0.0;
          for (short j = 0; j < nRows; j++)
          {
              results[i] += A[i,j] * A[j,nRows];
          }
      }
      for (short i = 0; i < nRows; i++)
      {
          A[i,nRows] = results[i];
      }
      return 0;
    }
  }
}
