namespace Mathematics
{
    public class RegressionLegPoly : RegressionLinear
    {
        // maximum degree
        // the basis function for x is
        // P[0](S(x)), ..., P[maxdeg](S(x))
        // where S is a linear function of [X0, X1], the range of X
        // and P[i] if the Legendre polynomial of i-th degree
        private int _maxDeg = -1;
        public RegressionLegPoly(ModelSpec userSpec)
            : base(userSpec) 
        {        }
        /// <summary>
        /// Maps x from [_minX, _maxX] onto [-1, 1], for example x=5 in [0, 10] maps to 0. It needs
        /// at least two distinct x values, and prediction outside the observed range throws inside
        /// LegendrePolynomial.
        /// </summary>
        protected override Vector Basis(double x)
        {
            // map range of x
            double y = -1 + 2 * (x - _minX) / (_maxX - _minX);
            Vector v = new Vector(_maxDeg + 1);
            for (int i = 0; i <= _maxDeg; i++)
            {
                v[i] = SpecialFunction.LegendrePolynomial(i, y);
            }
            return v;
        }
        protected override void InitModelVector(ModelSpec userSpec)
        {
            // The spec value must be a boxed int; the null left by ModelSpecification throws
            // unless it is replaced.
            _maxDeg = (int)userSpec.spec["max degree"];
            _coeff = new Vector(_maxDeg + 1);
        }
        public static ModelSpec ModelSpecification
        {
            get
            {
                ModelSpec spec = new ModelSpec();
                spec.equation = "y = sum(i:0, N)Ci*P(x)";
                spec.spec.Add("max degree", null);
                return spec;
            }
        }
    }
}
