/*
 * Solves weighted least squares for models that are linear in their coefficients. A subclass
 * supplies Basis(x). DoFit accumulates the normal equations, adds damping to the diagonal and
 * solves for m_coeff. Prediction is the dot product of m_coeff with Basis(x).
 */
namespace Mathematics
{
    public abstract class RegressionLinear : Regression
    {
        public RegressionLinear() : base() { }
        public RegressionLinear(ModelSpec userSpec) : base(userSpec) { }

        protected override double DoFit(Vector dampingParam)
        {
            double factor;
            int size = m_coeff.Size;
            MatrixSymmetric normal = new MatrixSymmetric(size);
            Vector vVector = new Vector(size);
            foreach (XYPair p in m_data)
            {
                // The weights hold the square roots stored by AddObservation, rescaled by
                // PrepareData. Multiplying both the row and y by them makes the sums weight each
                // observation by its full weight.
                Vector rowVector = p.m_w * this.Basis(p.m_x);
                normal = (MatrixSymmetric)(normal + MatrixSymmetric.NormMatrix(rowVector));
                vVector += p.m_w * p.m_y * rowVector;
            }
            // Scaling by the diagonal RMS makes damping relative: a damping value of 0.01 adds 1%
            // of a typical diagonal entry, whatever the data's units.
            factor = normal.DiagonalRMS;
            for (int i = 0; i < size; ++i)
            {
                normal[i, i] += dampingParam[i] * factor;
            }
            m_coeff = normal.InverseDot(vVector);
            return this.CalculateRMSMisfit();
        }
        protected override double Prediction(double x)
        {
            return (m_coeff * Basis(x));
        }
        protected abstract Vector Basis(double x);
    }
}
