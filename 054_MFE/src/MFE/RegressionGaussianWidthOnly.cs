/*
 * A nonlinear regression model that fits only the width: height·exp(-(x/w)²), centered at zero,
 * with the height fixed and _coeff[0] as w.
 */
using System;

using Mathematics;

namespace Mfe
{
    class RegressionGaussianWidthOnly: RegressionNonlinear
    {
        private double m_height;

        public RegressionGaussianWidthOnly(double height, Regression.ModelSpec userSpe, Vector initialMode)
            :base (userSpe, initialMode, 3)
        {
            m_height = height;   
        }
        protected override double Prediction(double x)
        {
            double f = x / _coeff[0];
            return m_height * Math.Exp(-f * f);
        }

        protected override Vector PartialDerivatives(double x)
        {
            Vector derivative = new Vector(1);
            double f = x / _coeff[0];
            double ff = f * f;
            double EXP = Math.Exp(-ff);
            // The derivative with respect to w of h·exp(-(x/w)²) is 2·h·exp(-f²)·f²/w, where f =
            // x/w.
            derivative[0] = 2 * m_height * EXP * ff / _coeff[0];
            return derivative;
        }
    }
}
