/*
 * Fits y as a weighted sum of Legendre polynomials of degrees 0 to maxDegree, using
 * RegressionLinear's least squares, which calls Basis for every observation. Basis maps x linearly
 * from the data range [m_minX, m_maxX], gathered by AddObservation, onto [-1,1]. Observations must
 * therefore be added before Basis is used. XOutRangeOption decides what happens when x falls
 * outside that range during prediction.
 */
using System;

namespace Mathematics
{
    /// <summary>
    /// regression of an arbirary function using orthogonal Legendre polynomials. P=sum(i)(Ci*Pi(x)), where Pi(x) is the ith order Legendre polynomial,
    /// x is scaled to [-1,+1] 
    /// </summary>
    public class RegressionLegPoly:RegressionLinear
    {
        public enum XOutRangeOption
        {
            Forbidden,
            Return0,
            UseEndValue
        }
        public static Regression.ModelSpec ModelSpecification
        {
            get
            {
                Regression.ModelSpec spec = new Regression.ModelSpec();
                spec.equation = "y = sum(i:0, N)Ci*P(x)";
                spec.spec["max degree"]=null;
                return spec;
            }
        }
        public RegressionLegPoly(Regression.ModelSpec userSpec)
            : base(userSpec)
        {
        }
        public RegressionLegPoly(int maxDegree, XOutRangeOption option)
        {
            m_xOutRangeOption = option;
            m_maxDegree = maxDegree;
            m_coeff = new Vector(m_maxDegree+1);
        }
        protected override Vector Basis(double x)
        {
            // With a data range of [10,20], x=15 maps to 0, x=10 maps to -1, and x=25 maps to 2,
            // which is out of range.
            double d = (-1.0 + ((2.0 * (x - m_minX)) / (m_maxX - m_minX)));
            if ((d < -1.0) || (d > 1.0))
            {
                switch (m_xOutRangeOption)
                {
                    case XOutRangeOption.Forbidden:
                        throw new Exception("RegressionLegPoly:x out of range");
                    // Clamping evaluates the polynomials at the nearer end, so predictions beyond
                    // the data range repeat the value at that end.
                    case XOutRangeOption.UseEndValue:
                        if (d < -1.0)
                        {
                            d = -1.0;
                        }
                        else
                        {
                            d = 1.0;
                        }
                        break;
                    case XOutRangeOption.Return0:
                        // An all-zero basis makes Prediction, the dot product of coefficients and
                        // basis, return 0.
                        return new Vector(m_maxDegree + 1);
                    default:
                        throw new Exception();
                }
            }
            Vector vector = new Vector(m_maxDegree + 1);
            for (int i = 0; i <= m_maxDegree; i++)
            {
                vector[i] = SpecialFunction.LegendrePolynomial(i, d);
            }
            return vector;
        }
        /// <summary>
        /// The caller must have set "max degree" to a boxed int, because ModelSpecification leaves
        /// it null; the vector then holds maxDegree+1 coefficients.
        /// </summary>
        protected override void InitModelVector(Regression.ModelSpec userSpec)
        {
            m_maxDegree = (int)userSpec.spec["max degree"];
            m_coeff = new Vector(m_maxDegree + 1);
        }
        /// <summary>
        /// Only the two-argument constructor assigns this, so an instance built from a ModelSpec
        /// keeps the enum default, Forbidden.
        /// </summary>
        private XOutRangeOption m_xOutRangeOption;
        private int m_maxDegree=-1;
    }
}
