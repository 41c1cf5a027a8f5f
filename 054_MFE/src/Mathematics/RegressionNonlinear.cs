/*
 * Damped Gauss-Newton fit of a model that a subclass supplies through Prediction and
 * PartialDerivatives. Each pass rebuilds the normal matrix from weighted derivatives and weighted
 * residuals. It adds damping that also pulls the coefficients toward the initial mode, then takes
 * 0.7 of the solved step. The coefficients with the lowest damped objective seen are kept. The
 * loop stops on a small relative change, a zero objective or the iteration cap, and throws after
 * too many passes.
 */
using System;

namespace Mathematics
{
    public abstract class RegressionNonlinear : Regression
    {
        private Vector _initialMode;
        private double STEP_DAMPING = 0.7;
        private int m_maxIterationCount = int.MaxValue;

        /// <summary>
        /// A cap of 1 or less keeps the default of int.MaxValue. The starting coefficients are a
        /// clone, so _initialMode stays untouched as the damping anchor.
        /// </summary>
        public RegressionNonlinear(ModelSpec userSpe, Vector initialMode, int maxIterationCount)
            :base(userSpe)
        {
            _initialMode = initialMode;
            _coeff = (Vector)_initialMode.Clone();
            if (maxIterationCount > 1)
            {
                m_maxIterationCount = maxIterationCount;
            }
        }
        protected override void InitModelVector(ModelSpec userSpec)
        {}
        protected override double DoFit(double dampingParam)
        {
            double m = double.MaxValue; //minimum spectral power

            double misfitOld = -1.0; // measures the convergence rate
            Vector bestMode = null;

            // Deviation from the initial mode; damping penalizes it and so pulls the solution back
            // toward where it started.
            Vector misfit = _coeff - _initialMode;
            int iMode = _coeff.Size;
            for (int iT = 0; iT < m_maxIterationCount; iT++)
            {
                MatrixSymmetric A = new MatrixSymmetric(iMode);
                Vector M = new Vector( iMode);
                foreach (XYPair xy in _data)
                {
                    Vector partialD = xy._w * PartialDerivatives(xy._x);
                    A = (MatrixSymmetric)(A + MatrixSymmetric.NormMatrix(partialD));
                    M += xy._w * (xy._y - Prediction(xy._x)) * partialD;
                }
                if (iT == 0)
                {
                    // Scaled only on the first pass, so the same absolute damping applies in later
                    // passes.
                    dampingParam *= A.DiagonalRMS;
                }
                for (int ii = 0; ii < iMode; ii++)
                {
                    A[ii, ii] += dampingParam;
                }
                // Subtracting dampingParam*misfit makes the step reduce the residuals plus
                // dampingParam times the squared distance to the initial mode.
                _coeff += STEP_DAMPING * A.InverseDot(M - dampingParam * misfit);
                misfit = _coeff - _initialMode;

                double p = CalclateMisfitPower();
                _rmsMisfit = Math.Sqrt(p / _data.Count);
                double misfitP = p + dampingParam * (misfit * misfit);
                // From the third pass on, stops when the damped objective changes by less than 1%
                // relative to the previous pass. This check runs before the best-so-far update, so
                // the iterate that triggers the stop is not compared against the best.
                if (iT >= 2)
                {
                    double misfitNew = (misfitP - misfitOld) / misfitOld;
                    if (Math.Abs(misfitNew) < 0.01f)
                    {
                        break;
                    }
                }
                if (misfitP < m)
                {
                    m = misfitP;
                    bestMode = (Vector)_coeff.Clone();
                }
                if (m == 0)
                {
                    break;
                }
                misfitOld = misfitP;

                // Reached when iT is 51, the 52nd pass without convergence, unless the cap has
                // already ended the loop.
                if (iT > 50)
                {
                    throw new ApplicationException("dead loop in nonlinear regression");
                }
            }
            _coeff = bestMode;
            return _rmsMisfit;
        }
        /// <summary>
        /// partial derivatives on (x, m) for modal parameters
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        protected abstract Vector PartialDerivatives(double x);
    }
}
