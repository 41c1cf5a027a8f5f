/*
 * Fits models that are nonlinear in their coefficients by repeated linearised steps. Each
 * iteration builds normal equations from the subclass's PartialDerivatives and from the residuals
 * against Prediction. It adds damping that also pulls the coefficients back toward the initial
 * mode, then moves m_coeff by 0.7 of the solved step. The coefficient vector with the lowest
 * damped total seen is kept and restored at the end. Regression.Fit calls DoFit after PrepareData,
 * and Initialize must already have put the initial mode into m_coeff.
 */
using System;

namespace Mathematics
{
    /// <summary>
    /// regression of an artibrary nonlinear function
    /// </summary>
    public abstract class RegressionNonlinear:Regression
    {
        /// <summary>
        /// Only this fraction of each solved step is applied, which shortens steps so the iteration
        /// overshoots less.
        /// </summary>
        double STEP_DAMPING = .7;
        int m_maxIterationCount = Int32.MaxValue; // iterate to minimum misfit
        public RegressionNonlinear(Vector initialMode, int maxIterationCount)
        {
            Initialize(initialMode, maxIterationCount);
        }
        public RegressionNonlinear(ModelSpec userSpe, Vector initialMode, int maxIterationCount)
            : base(userSpe)
        {
            Initialize(initialMode,maxIterationCount);
        }
        private void Initialize(Vector initialMode, int maxIterationCount)
        {
            m_initialMode = initialMode;
            m_coeff = m_initialMode.Clone();
            // A count of 1 or less keeps the Int32.MaxValue default. Iteration then ends only on
            // convergence, on a zero total, or on the exception raised once the counter passes 50.
            if (maxIterationCount > 1)
                m_maxIterationCount = maxIterationCount;
        }
        /// <summary>
        /// Left empty because the coefficients come from the initial mode in Initialize, which runs
        /// after the base constructor has called this.
        /// </summary>
        protected override void InitModelVector(ModelSpec userSpec)
        {
        }
        protected override double DoFit(Vector dampingParam)
        {
            double power, total, bestPower = double.MaxValue;
            double previousTotal = -1;
            Vector bestMode = null;
            // Holds the offset from the initial mode. It is zero on a first fit because m_coeff
            // starts as a clone of that mode, while a refit starts from the last fitted
            // coefficients.
            Vector gradient = m_coeff - m_initialMode;
            int size = m_coeff.Size; // number of parameters
            for (int iteration = 0; iteration < m_maxIterationCount; ++iteration)
            {
                MatrixSymmetric hessian = new MatrixSymmetric(size);
                Vector bVector = new Vector(size);
                foreach (XYPair p in m_data)
                {
                    Vector rowVector = p.m_w*PartialDerivatives(p.m_x);
                    hessian = (MatrixSymmetric)(hessian + MatrixSymmetric.NormMatrix(rowVector));
                    bVector += p.m_w*(p.m_y - Prediction(p.m_x)) * rowVector;
                }
                double factor = 1;
                // Only the first iteration scales the damping by the diagonal RMS; later
                // iterations add the raw damping values.
                if (iteration == 0)
                    factor = hessian.DiagonalRMS;
                for (int n = 0; n < size; ++n)
                {
                    hessian[n, n] += dampingParam[n] * factor;
                }
                Vector A = new Vector(gradient.Size, gradient.IndexStart); 
                for (int i = 0; i < size; ++i)
                {
                    // Subtracting damping times the offset from the right-hand side pulls each
                    // step back toward the initial mode; the same terms are added to the total
                    // below.
                    A[i] = dampingParam[i] * gradient[i];
                }
                m_coeff += STEP_DAMPING * hessian.InverseDot(bVector - A);
                gradient = m_coeff - m_initialMode;
                power = this.CalclateMisfitPower();
                m_rmsMisfit = Math.Sqrt(power / m_data.Count);
                total = power;
                for (int n = 0; n < size; ++n)
                {
                    total += A[n] * gradient[n];
                }
                // From the third iteration on, the loop stops when the total changes by less than
                // 1% relative to the previous one, e.g. from 100 to 99.5 gives 0.005.
                if (iteration >= 2 && Math.Abs((total - previousTotal) / previousTotal) < 0.01f)
                {
                    break;
                }
                if (total < bestPower) // will bestPower always get better? no, we use damping
                {
                    bestPower = total;
                    bestMode = m_coeff.Clone();
                }
                if (bestPower == 0.0)
                    break;
                previousTotal = total;
                // adding exception handling to avoid being locked in the infinite loop
                if (iteration > 50)
                {
                    // beyond 50 iterations the dataset is not able to be fitted in this iterative way
                    throw new ApplicationException("dead loop in nonlinear regression");
                }
            }
            // Restores the coefficients with the lowest total, which can come from an earlier
            // iteration than the last step.
            m_coeff = bestMode;
            return m_rmsMisfit;
        }
        protected abstract Vector PartialDerivatives(double x);
        Vector m_initialMode;
    }
}
