/*
 * Fits y = a0*exp(-((x-a1)/a2)^2) + a3 through the iterative nonlinear base, which calls
 * Prediction for residuals and PartialDerivatives for the slope by each of the four coefficients.
 * The initial mode therefore needs four entries, and a2 must be nonzero.
 */
using System;

namespace Mathematics
{
    public class RegressionGaussian : RegressionNonlinear
    {
        public RegressionGaussian(ModelSpec userSpe, Vector initialMode, int maxIterationCount)
            : base(userSpe, initialMode, maxIterationCount)
        { }

        public static ModelSpec ModelSpecification
        {
            get
            {
                ModelSpec spec = new ModelSpec();
                // not the regular equation
                spec.equation = "y = a0*exp(-(x-a1)^2/a2/a2) + a3";
                return spec;
            }
        }
        protected override double Prediction(double x)
        {
            double d = (x - _coeff[1]) / _coeff[2];
            return _coeff[0] * Math.Exp(-d * d) + _coeff[3];
        }
        /// <summary>
        /// With d = (x-a1)/a2 and e = exp(-d*d), the entries are e, a0*e*2d/a2, that value times d,
        /// and 1: the derivatives by a0 to a3 in order.
        /// </summary>
        protected override Vector PartialDerivatives(double x)
        {
            double d = (x - _coeff[1]) / _coeff[2];
            double e = Math.Exp(-d * d);
            Vector v = new Vector(4);
            v[0] = e;
            v[1] = _coeff[0] * e * 2 * d / _coeff[2];
            v[2] = v[1] * d;
            v[3] = 1.0;
            return v;
        }
    }
}
