/*
 * Fits y as a sum of C_i*x^i for i from N1 to N2 using the linear least squares of
 * RegressionLinear. InitModelVector reads both degrees from the spec, and Basis produces the
 * powers that DoFit and Prediction consume.
 */
using System;

namespace Mathematics
{
    /// <summary>
    /// finding the polynomial equation that best approximate
    /// a least square mapping from x to y.
    /// </summary>
    public class RegressionPolynomial : RegressionLinear
    {
        public static ModelSpec ModelSpecification
        {
            get
            {
                ModelSpec spec = new ModelSpec();
                spec.equation = "y = sum(i:N1, N2)Ci*x**i)";
                spec.spec.Add("min degree N1", null);
                spec.spec.Add("max degree N2", null);
                return spec;
            }
        }
        private int _minDeg = -1;
        private int _maxDeg = -1;

        public RegressionPolynomial(ModelSpec userSpec)
            : base(userSpec) { }

        /// <summary>
        /// Starts at x^N1 and multiplies by x for each higher degree; example: N1 = 1, N2 = 3 and x
        /// = 2 give [2, 4, 8].
        /// </summary>
        protected override Vector Basis(double x)
        {
            double xx = Math.Pow(x, _minDeg);
            Vector v = new Vector(_maxDeg - _minDeg + 1);
            for (int i = _minDeg; i <= _maxDeg; i++)
            {
                v[i - _minDeg] = xx;
                xx *= x;
            }
            return v;
        }
        /// <summary>
        /// Both values must be boxed ints; the nulls left by ModelSpecification make these casts
        /// throw. Equal degrees give a single-term model.
        /// </summary>
        protected override void InitModelVector(ModelSpec userSpec)
        {
            _minDeg = (int)userSpec.spec["min degree N1"];
            _maxDeg = (int)userSpec.spec["max degree N2"];
            if (_minDeg > _maxDeg)
            {
                throw new ApplicationException("Math.RegressionPolynomial.InitModelVector: min deg is larger than max deg");
            }
            _coeff = new Vector(_maxDeg - _minDeg + 1);
        }
    }
}
