#region Using Directives
using System;
#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.NLR
{
    public interface INewtonRaphsonFunc
    {
        double Value(double x);		
        double ValueDF(double x, out double df);						
    }

    /// <summary>
    /// NewtonRaphson finds root of any function in bracket xLow..xHigh
    /// func must support the INewtonRaphsonFunc
    /// </summary>
    public class NewtonRaphson
    {
        private const int MAX_ITER = 20;

        //
        // Find root of any function, bracketed between xLow and xHigh
        // func must implement INewtonRaphsonFunc interface, i.e it 
        // must provide a method that returns the functional value and its derivative
        // at any value of argument 'x'.
        // 
        public static double FindRoot(INewtonRaphsonFunc func, double xLow, double xHigh, double xTolerance)
        {
            // Initial guess for root is midpoint of brackets
            double root = 0.5f * (xLow + xHigh);

            // Find root by Newton-Rhapson method
            for (int j = 0; j < MAX_ITER; j++)
            {
                double df;
                double f = func.ValueDF(root, out df);
                double dx = f / df;
                root -= dx;			// subtract correction term
                if ((root < xLow) || (root > xHigh))
                    throw new ApplicationException("NewtonRaphson.FindRoot: jumped out of bracket");
                if (Math.Abs(dx) < xTolerance)
                    return root;		// Convergence
            }

            throw new ApplicationException("NewtonRaphson.FindRoot: exceeded max number of iterations");
         }


        //
        // Numerically safer and faster root finder using Newton-Raphson
        // This method combines bisection and Newton's method, and is
        // much safer than the original version. This version checks to
        // make sure that Newton will not take us outside the prescribed
        // limits, and falls back on bisection whenever this condition
        // occurs. This version requires function values at the bracketing
        // limits, xLow and xHigh as well.
        // Modified from "Numerical Recipes in C", Chapter 9.4
        //
        public static double SafeFindRoot(INewtonRaphsonFunc func, double xLow, double xHigh, double xTolerance)
        {
            double df, root, dxold, temp;

            //
            // Define exact function values at bracketing limits
            //
            double fHigh = func.Value(xHigh);
            double fLow = func.Value(xLow);

            //
            // These two conditions should not happen!
            //
            if ((fHigh > 0.0f && fLow > 0.0f) || (fHigh < 0.0f && fLow < 0.0f))
                throw new ApplicationException("Bad bracket in NewtonRaphson.SafeFindRoot");

            // special cases - bracket is a zero
            if (fLow == 0.0f) return xLow;
            if (fHigh == 0.0f) return xHigh;

            // Orient the search such that f(xLow) < 0.
            if (fLow > 0.0f)
            {
                // swap limits so we always search from negative to positive
                temp = xLow; xLow = xHigh; xHigh = temp;
            }

            // Initial guess for root is midpoint of brackets
            root = 0.5f * (xLow + xHigh);

            // Stepsize before last. We need it for cheap convergence checking
            dxold = Math.Abs(xHigh - xLow);

            // Stepsize before current. We need it for complex convergence checking
            double dx = dxold;
            double f = func.ValueDF(root, out df);

            // Newton-Raphson root finding
            for (int j = 0; j < MAX_ITER; j++)
            {
                // test again bi-section method first. 
                // accept this method if Newton is trying to 
                // jump outside the bracket or if Newton is not
                // converging fast enough
                if ((((root - xHigh) * df - f) * ((root - xLow) * df - f) > 0.0f)
                    || (Math.Abs(2.0f * f) > Math.Abs(dxold * df)))
                {
                    // Newton step is out of range or not converging fast enough,
                    // so do a bisection step
                    dxold = dx;
                    dx = 0.5f * (xHigh - xLow);
                    root = xLow + dx;								// xLow + dx is midpoint

                    // Make sure we are done if the bisection limits are so close
                    // together that dx is below the floating point precision.
                    if (xLow == root) return root;
                }
                else
                {
                    // Newton step limits are ok, but make sure we are
                    // still converging fast enough
                    // save the current dx for the next check
                    dxold = dx;
                    dx = f / df;
                    double temp1 = root;
                    root -= dx;
                    // The Newton step is too small to change root.
                    if (temp1 == root)
                        return root;
                }

                // Test for convergence: Single precision algorithms hit this 
                // when function minimum is determined
                if (Math.Abs(dx) < xTolerance)
                    return root;

                f = func.ValueDF(root, out df);
                // Maintain signs of bracket the root lies in
                // Single precision algorithms sometimes catch this
                // as an error, when if fact they are at a 
                // minimum, and are protected by the test above
                if (f < 0.0f)
                    xLow = root;
                else
                    xHigh = root;
            }
            throw new NewtonRaphsonConvergenceException(String.Format("NewtonRaphson.SafeFindRoot failed: no convergence after {0} iterations", MAX_ITER));
        }
    }

    public class NewtonRaphsonConvergenceException : ApplicationException
    {
        public NewtonRaphsonConvergenceException()
            : base()
        {
        }
        public NewtonRaphsonConvergenceException(String msg)
            : base(msg)
        {
        }
    }

}
