/*
 * Fits a Gaussian peak on a constant background, a0*exp(-((x-a1)/a2)^2)+a3, through the iterative
 * solver in RegressionNonlinear. That solver calls Prediction for the residuals and
 * PartialDerivatives for each observation's row of the normal equations. The coefficient vector
 * holds a0..a3 in that order, and a2 is a divisor.
 */
using System;

namespace Mathematics
{
    /// <summary>
    /// assuming a Gaussian peak of unknown location and unknown width, and a constant background.
    /// </summary>
    public class RegressionGaussian:RegressionNonlinear
    {
        public RegressionGaussian(Regression.ModelSpec userSpe,Vector initialMode, int maxIterationCount)
            : base(userSpe,initialMode, maxIterationCount)
        { 
        }
        public RegressionGaussian(Vector initialMode, int maxIterationCount)
            : base(initialMode, maxIterationCount) 
        {
        }
        public static Regression.ModelSpec ModelSpecification
        {
            get
            {
                Regression.ModelSpec spec = new Regression.ModelSpec();
                spec.equation = "y = a0*exp(-(x-a1)^2/a2/a2) + a3";
                return spec;
            }
        }
        protected override double Prediction(double x)
        {
            double d = (x - m_coeff[1]) / m_coeff[2];
            return ((m_coeff[0] * Math.Exp(-d * d)) + m_coeff[3]);
        }
        /// <summary>
        /// The entries are the derivatives with respect to a0..a3; the a2 entry reuses the a1 entry
        /// times d, because differentiating -d*d by a2 gives 2*d*d/a2. At x equal to a1, d is 0 and
        /// the vector is [1,0,0,1].
        /// </summary>
        protected override Vector PartialDerivatives(double x)
        {
            double d = (x - m_coeff[1]) / m_coeff[2];
            double exp = Math.Exp(-d * d);
            Vector vector = new Vector(4);
            vector[0] = exp;
            vector[1] = ((m_coeff[0] * exp) * 2.0) * d / m_coeff[2];
            vector[2] = vector[1] * d;
            vector[3] = 1.0;
            return vector;
        }
    }
}
