/*
 * Fits model parameters by Levenberg-Marquardt least squares. The constructor keeps the data, the
 * caller's parameter array (refined in place) and per-point variances, which default to 1, and it
 * marks every parameter free. Fit alternates between ComputeLocalGradientsAndCurvature, which
 * builds the curvature matrix, gradient vector and chi-square, and a Gauss-Jordan solve of the
 * damped system. The damping factor falls after accepted steps and rises after rejected ones.
 * After NDONE small chi-square changes, one undamped solve gives the covariance, which is expanded
 * to full size before Fit returns. FitParams, ChiSquare and Covariance are meaningful only after
 * Fit.
 */
#region Using Directives

using System;

#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.NLR
{
   ///<summary>Levenberg-Marquardt minimization algorithm.  
   /// Solves Non-Linear Regression equations of the form N(x;a) = y(x)
   /// where N is an arbitrary function of training values x,
   /// y is a dependent variable, and the parameters 'a' are
   /// to be adjusted such that y-N is minimal (least square fit).</summary>
   public class LevenbergMarquardt
   {
       /// <summary>
       /// Count of passes whose chi-square change is under the tolerance before the final undamped
       /// pass. jTry is never reset, so these passes need not be consecutive.
       /// </summary>
       private const int NDONE = 4;
       /// <summary>
       /// Cap on main-loop passes; reaching it makes Fit throw
       /// LevenbergMarquartdConvergenceException.
       /// </summary>
       private const int MAX_ITER = 1000;
       /// <summary>
       /// sig2 holds per-point variances: each squared residual and derivative product is
       /// multiplied by 1/sig2[i].
       /// </summary>
       private double[] x, y, sig2;
       /// <summary>
       /// Called as funcs(x, a, dyda): returns the model value at x and fills dyda with one partial
       /// derivative per parameter.
       /// </summary>
       private Funcs funcs;
       private double   tol;
       private int nPts;
       /// <summary>
       /// nParams counts all parameters; mfit counts only the free ones and is recomputed at the
       /// start of every Fit.
       /// </summary>
       private int nParams,mfit;
       private double[]   a;
       private double[][] covar;
       /// <summary>
       /// Both matrices are nParams by nParams, but during iterations only the top-left mfit by
       /// mfit block is used, in compact free-parameter order.
       /// </summary>
       private double[][] alpha;
       private double  chisq;
       private bool[] ia;
       
       public LevenbergMarquardt(double[] xx, double[] yy, double[] ssig2, double[] aa, Funcs funks, double  TOL)
       {
           nPts = xx.Length;
           x = xx;
           y = yy;
           tol = TOL;
           funcs = funks;
           nParams = aa.Length;
           // The caller's own array is written on every accepted step, so it holds the best values
           // so far even if Fit later throws.
           a = aa;                     // will refine these parameters on completion
           ia = new bool[nParams];     // holds which parameters are free and which are fixed
           for (int i=0; i<nParams; i++)
               ia[i] = true;           // all are free initially

           alpha = new double[nParams][];   
           covar = new double[nParams][];
           for (int i=0; i<nParams; i++)
           {
               alpha[i] = new double[nParams];
               covar[i] = new double[nParams];    // will hold covariance matrix
           }

           sig2 = ssig2;
           if (sig2 == null)       // no inverse weights provided, so all values count equally in fit
           {
               sig2 = new double[nPts];
               for (int i=0; i<nPts; i++)
                   sig2[i] = 1.0f;
           }
       }


       public double[] FitParams
       {
           get { return a; }
       }

       public double ChiSquare
       {
           get { return chisq; }
       }

       public double[][] Covariance
       {
           get { return covar; }
       }

       public void Fit()
       {
           int jTry=0;
           // Starting damping factor. Two rejected steps followed by one accepted step take it
           // 0.001, 0.01, 0.1, 0.01.
           double alambda = 0.001;
           double ochisq;
           double[] atry = new double[nParams];
           double[] beta = new double[nParams];
           double[] da   = new double[nParams];
           mfit = 0;
           for (int j=0; j<nParams; j++)
               if (ia[j]) mfit++;

           // Column right-hand side for the solver: one row per free parameter, one column.
           double[][] oneda = new double[mfit][];
           double[][] temp  = new double[mfit][];
           for (int i=0; i<mfit; i++)
           {
               oneda[i] = new double[1];
               temp [i] = new double[mfit];
           }

           // Gives the starting alpha, beta and chi-square for the initial parameters; ochisq
           // keeps that chi-square as the value to beat.
           ComputeLocalGradientsAndCurvature(a, alpha, beta);
           for (int j=0; j<nParams; j++)
               atry[j] = a[j];
           ochisq = chisq;

           // main fitting loop
           for (int iter=0; iter<MAX_ITER; iter++)
           {
               // Zero damping makes the next solve use the plain curvature matrix, so its inverse
               // can serve as the covariance.
               if (jTry == NDONE)
                   alambda = 0.0f;

               //-------------------------------------
               // calc new covariance matrix
               for (int j=0; j<mfit; j++)
               {
                   for (int k=0; k<mfit; k++)
                       covar[j][k] = alpha[j][k];
                   // Damping scales only the diagonal: with alpha[j][j] = 4 and alambda = 0.001
                   // the entry becomes 4.004. A large alambda makes the step short and close to
                   // steepest descent.
                   covar[j][j] = alpha[j][j]*(1.0f+alambda);
                   for (int k=0; k<mfit; k++)
                       temp[j][k] = covar[j][k];
                   oneda[j][0] = beta[j];
               }

               // matrix solution
               MatrixAlgorithms.GaussJordan(temp, oneda);
               for (int j=0; j<mfit; j++)
               {
                   for (int k=0; k<mfit; k++)
                       covar[j][k] = temp[j][k];
                   da[j] = oneda[j][0];
               }

               // done when alambda = 0.0
               if (jTry == NDONE)
               {
                   // Both matrices are moved from compact free-parameter order into full parameter
                   // order, with zeros for held parameters.
                   ExpandCovarianceMatrix(covar);
                   ExpandCovarianceMatrix(alpha);
                   return;              // success
               }
               
               // add da vector to old coefficients, 
               // calculate new chisq and derivs, get new beta[j]
               int jj = 0;
               // j walks all parameters while jj walks the compact step vector, so held parameters
               // keep their current value in atry.
               for (int j=0; j<nParams; j++)
                  if (ia[j]) atry[j] = a[j]+da[jj++];
               // covar and da serve as scratch for the trial alpha and beta. This is safe because
               // covar is rebuilt from alpha and da is re-solved at the top of the next pass. It
               // also sets the chisq field to the trial value.
               ComputeLocalGradientsAndCurvature(atry,covar,da);

               // done when change in chisq is small
               if (Math.Abs(chisq-ochisq) < Math.Max(tol,tol*chisq)) ++jTry;

               if (chisq < ochisq)  // or success, accept new solution
               {
                   // Accepted step: damping drops tenfold and the trial curvature and gradient
                   // become current.
                   alambda *= 0.1;
                   ochisq = chisq;
                   for (int j=0; j<mfit; j++)
                   {
                       for (int k=0; k<mfit; k++)
                           alpha[j][k] = covar[j][k];
                       beta[j] = da[j];
                   }
                   for (int l=0; l<nParams; l++)
                       a[l] = atry[l];
               }
               else 
               {
                   alambda *= 10.0f;
                   // Rejected step: chisq is put back, so ChiSquare always reports the accepted
                   // parameters.
                   chisq = ochisq;
               }
           }

           // too many iterations
           throw new LevenbergMarquartdConvergenceException(String.Format("LevenbergMarquardtFit failed: no convergence after {0} iterations",MAX_ITER)); 
       }


       /// <summary>
       /// For the given parameters, accumulates the sum of dyda[j]*dyda[k]/sig2 into alpha,
       /// dy*dyda[j]/sig2 into beta (both over free parameters only) and the weighted squared
       /// residuals into chisq. The parameters a and alpha hide the fields, so trial values can be
       /// evaluated without touching the accepted ones.
       /// </summary>
       private void ComputeLocalGradientsAndCurvature(double[] a, double[][] alpha, double[] beta)
       {
           double ymod, wt, sig2i, dy;
           double[] dyda = new double[nParams];

           for (int j=0; j<mfit; j++)
           {
               // Only the lower triangle is cleared because only that triangle is summed; the
               // upper half is copied from it at the end.
               for (int k=0; k<=j; k++)
                   alpha[j][k] = 0.0f;
               beta[j] = 0.0f;
           }

           chisq = 0.0f;
           for (int i=0; i<nPts; i++)
           {
               ymod = funcs(x[i], a, dyda);
               sig2i = 1.0f / sig2[i];
               dy = y[i] - ymod;
               int j=0;
               for (int l=0; l<nParams; l++)
               {
                   if (ia[l])
                   {
                       wt = dyda[l]*sig2i;
                       int k=0;
                       // m stops at l, so each row j gets entries only for columns k <= j.
                       for (int m=0; m<l+1; m++)
                           if (ia[m])
                               alpha[j][k++] += wt*dyda[m];
                       beta[j++] += dy*wt;
                   }
               }

               // and find chisq
               chisq += dy*dy*sig2i;
           }

           // fill in symmetric side
           for (int j=1; j<mfit; j++)
               for (int k=0; k<j; k++)
                   alpha[k][j] = alpha[j][k];
       }

       /// <summary>
       /// Zeroes the rows and columns past mfit, then walks the parameters from last to first. For
       /// each free parameter it swaps compact row and column k into position j. With three
       /// parameters and parameter 1 held, compact indices 0 and 1 end at 0 and 2, and row and
       /// column 1 stay zero.
       /// </summary>
       private void ExpandCovarianceMatrix(double[][] covar)
       {
           int k;

           for (int i=mfit; i<nParams; i++)
               for (int j=0; j<i+1; j++)
                   covar[i][j] = covar[j][i] = 0.0f;

           k = mfit-1;
           for (int j=nParams-1; j>=0; j--)
           {
               if (ia[j])
               {
                   for (int i=0; i<nParams; i++)
                   {
                       double someval = covar[i][k];
                       covar[i][k] = covar[i][j];
                       covar[i][j] = someval;
                   }
                   for (int i=0; i<nParams; i++)
                   {
                       double someval = covar[k][i];
                       covar[k][i] = covar[j][i];
                       covar[j][i] = someval;
                   }
                   k--;
               }
           }
       }

       // holds parameter i at "val"
       private void Hold(int i, double val)
       {
           // Takes effect only at the next Fit, which recounts mfit from ia; the held value goes
           // into the caller's array as well.
           ia[i]=false;
           a[i] = val;
       }

       // frees parameter i
       private void Free(int i)
       {
           // Like Hold, this changes nothing until Fit recounts the free parameters.
           ia[i]=true;
       }
   }

    /// <summary>
    /// Thrown by Fit when MAX_ITER passes finish without reaching the final undamped pass.
    /// </summary>
    public class LevenbergMarquartdConvergenceException : ApplicationException
    {
        public LevenbergMarquartdConvergenceException()
            : base()
        {
        }
        public LevenbergMarquartdConvergenceException(String msg)
            : base(msg)
        {
        }
    }
}
