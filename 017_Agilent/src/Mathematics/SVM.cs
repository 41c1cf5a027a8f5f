/*
 * Base for SVM classifiers with a linear decision value. Initialize creates the Hyperplane (w, b)
 * sized by the dimension. Test scales the input by the subclass's NormalizationFactor and returns
 * w·v − b. TheHyperplane exports a copy with the factor folded into w, so it works on unscaled
 * vectors. Initialize must run before Test or TheHyperplane, because m_hyperplane is created
 * there.
 */
namespace Mathematics
{
    /// <summary>
    /// Generalized SVM (polynomial kernel supprt decision rule)
    /// </summary>
    abstract class SVM : Classifier2
    {
        public class Hyperplane : IClassifierDiscrimativeRule
        {
            public Hyperplane(int iDimension)
            {
                w = new Vector(iDimension);
            }
            public void Initialize()
            {
                b = 0;
                w.AllElements = 0;
            }
            /// <summary>
            /// Negating both w and b flips the sign of Test for every input: w·v−b becomes −w·v+b.
            /// </summary>
            public IClassifierDiscrimativeRule Reversed
            {
                get
                {
                    Hyperplane r = new Hyperplane(w.Size);
                    r.b = -b;
                    r.w = -1.0 * w;
                    return r;
                }
            }
            public float Test(Vector unknown)
            {
                return (float)(unknown * w - b);
            }
            public Vector w;
            public double b;
        }

        public SVM(ISVMKernelProvider kernel)
        {
            m_kernel = kernel;
        }
        public override void Initialize(int iDimension, int iNumVectors)
        {
            base.Initialize(iDimension, iNumVectors);
            m_hyperplane = new Hyperplane(iDimension);
        }
        /// <summary>
        /// Folding the factor into w gives the same value on raw input, (f·w)·v − b = w·(f·v) − b,
        /// and w is built from a clone rather than from m_hyperplane's own vector.
        /// </summary>
        public Hyperplane TheHyperplane
        {
            get
            {
                Hyperplane hyperplane = new Hyperplane(m_hyperplane.w.Size);
                hyperplane.b = m_hyperplane.b;
                hyperplane.w = this.NormalizationFactor * m_hyperplane.w.Clone();
                return hyperplane;
            }
        }
        public override float Test(Vector v)
        {
            Vector w = NormalizationFactor * v;
            return m_hyperplane.Test(w);
        }
        public override IClassifierDiscrimativeRule DiscrimativeRule
        {
            get
            {
                return TheHyperplane;
            }
        }
        protected abstract double NormalizationFactor
        {
            get;
        }
        protected ISVMKernelProvider m_kernel;
        protected Hyperplane m_hyperplane;

    }
}
