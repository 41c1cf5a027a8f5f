/*
 * Solves a weighted linear least-squares fit on the vectors returned by Basis. DoFit adds the
 * outer product of each weighted basis vector to a normal matrix and the weighted y times that
 * vector to the right side. It then adds dampingParam, scaled by A.DiagonalRMS, to the diagonal
 * and solves for _coeff. Prediction is the dot product of _coeff and Basis(x).
 */
namespace Mathematics
{
    public abstract class RegressionLinear : Regression
    {
        // user collects observation (x, y) and initializes the basis functions
        // basis[i, j] is the coefficient of modal[j] for the i-th observation
        public RegressionLinear(ModelSpec userSpec) : base(userSpec) {}
        protected override double DoFit(double dampingParam)
        {
            int iMode = _coeff.Size;
            MatrixSymmetric A = new MatrixSymmetric(iMode);
            Vector M = new Vector( iMode);
            foreach (XYPair xy in _data)
            {
                Vector v = xy._w * Basis(xy._x);
                A = (MatrixSymmetric)(A + MatrixSymmetric.NormMatrix(v));
                M += xy._w * xy._y * v;
            }

            dampingParam *= A.DiagonalRMS;

            for (int i = 0; i < iMode; i++)
            {
                A[i, i] += dampingParam;
            }
            _coeff = A.InverseDot(M);
            return CalculateRMSMisfit();
        }
        protected override double Prediction(double x)
        {
            return _coeff * Basis(x);
        }
        protected abstract Vector Basis(double x);
    }
}
