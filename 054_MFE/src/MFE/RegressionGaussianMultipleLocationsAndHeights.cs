/*
 * A nonlinear regression model that sums K Gaussians, one per entry of norms, with the heights and
 * centers as fitted coefficients and the widths held fixed. Coefficients are interleaved:
 * _coeff[2i] is the height of term i and _coeff[2i+1] is its center. Any term whose x lies more
 * than three widths from its center adds nothing to the prediction or to the derivatives.
 */
using System;
using System.Collections.Generic;

using Mathematics;

namespace Mfe
{
    class RegressionGaussianMultipleLocationsAndHeights: RegressionNonlinear
    {
        /// <summary>
        /// At the cutoff, exp(-9) is about 1.2e-4 of the term's height.
        /// </summary>
        private const double TruncationDistance = 3;

        private IList<double> m_norms;

        public RegressionGaussianMultipleLocationsAndHeights(Regression.ModelSpec userSpe,
                                                        Vector initialMode, IList<double> norms)
            :base (userSpe, initialMode, 4)
        {
            m_norms = norms;
        }

        protected override double Prediction(double x)
        {
            int K = m_norms.Count;
            double pred = 0;
            for (int i = 0; i < K; i++)
            {
                // For example, with center 100, norm 2 and x 103: f = 1.5 and the term contributes
                // height × exp(-2.25).
                double f = (x - _coeff[2 * i + 1]) / m_norms[i];
                if (f < -TruncationDistance || f > TruncationDistance)
                    continue;
                pred += _coeff[2 * i] * Math.Exp(-f * f);
            }
            return pred;
        }

        protected override Vector PartialDerivatives(double x)
        {
            int K = m_norms.Count;
            Vector derivative = new Vector(2 * K);
            for (int i = 0; i < K; i++)
            {
                double f = (x - _coeff[2 * i + 1]) / m_norms[i];
                if (f < -TruncationDistance || f > TruncationDistance)
                    continue;
                double EXP = Math.Exp(-f * f);
                derivative[2 * i] = EXP;
                // The derivative with respect to the center of h·exp(-f²), where f = (x − c)/norm,
                // is 2·h·exp(-f²)·f/norm.
                derivative[2 * i + 1] = 2 * _coeff[2 * i] * EXP * f / m_norms[i];
            }
            return derivative;
        }
    }
}
