/*
 * Fits y as a sum of C_i*x^i over the degrees N1 to N2, using RegressionLinear's least squares.
 * The coefficient vector has N2-N1+1 entries, and entry k belongs to power N1+k. The degrees come
 * either from the two-integer constructor or from the ModelSpec keys, which the caller must fill.
 */
using System;

namespace Mathematics
{
    /// <summary>
    /// polynomial regression
    /// </summary>
    public class RegressionPolynomial:RegressionLinear
    {
        public static Regression.ModelSpec ModelSpecification
        {
            get
            {
                Regression.ModelSpec spec = new Regression.ModelSpec();
                spec.equation = "y = sum(i:N1, N2)Ci*x**i)";
                spec.spec["min degree N1"]=null;
                spec.spec["max degree N2"]=null;
                return spec;
            }
        }
        public RegressionPolynomial(Regression.ModelSpec userSpec)
            : base(userSpec)
        {
        }
        public RegressionPolynomial(int minDegree, int maxDegree)
        {
            m_minDegree = minDegree;
            m_maxDegree = maxDegree;
            if (m_minDegree > m_maxDegree)
            {
                throw new ApplicationException("Math.RegressionPolynomial.InitModelVector: min deg is larger than max deg");
            }
            m_coeff = new Vector(m_maxDegree - m_minDegree + 1);
        }
        /// <summary>
        /// Computes x^N1 once with Math.Pow and then multiplies by x for each higher power: N1=2,
        /// N2=4, x=3 gives [9,27,81].
        /// </summary>
        protected override Vector Basis(double x)
        {
            double xPowerofMinDegree = Math.Pow(x, m_minDegree); // one time
            Vector basisVector = new Vector(m_maxDegree - m_minDegree + 1);
            for (int n = m_minDegree; n <= m_maxDegree; ++n)
            {
                basisVector[n - m_minDegree] = xPowerofMinDegree;
                xPowerofMinDegree *= x;
            }
            return basisVector;
        }
        /// <summary>
        /// Both keys must hold boxed ints, since ModelSpecification leaves them null;
        /// ConstantZeroModel in Regression sets both to 0, giving a single coefficient.
        /// </summary>
        protected override void InitModelVector(ModelSpec userSpec)
        {
            m_minDegree = (int)userSpec.spec["min degree N1"];
            m_maxDegree = (int)userSpec.spec["max degree N2"];
            if (m_minDegree > m_maxDegree)
            {
                throw new ApplicationException("Math.RegressionPolynomial.InitModelVector: min deg is larger than max deg");
            }
            m_coeff = new Vector(m_maxDegree - m_minDegree + 1);
        }

        private int m_minDegree=-1;
        private int m_maxDegree=-1;
    }
}
