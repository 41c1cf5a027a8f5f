/*
 * Evaluates a weighted sum of basis functions over a domain, with derived classes supplying the x
 * normalization and the basis value for each degree. The constructor fixes the coefficient count
 * at maxDegree + 1, but no coefficients exist until the Coefficients setter runs. Y, Basis-based
 * fitting and GetScaledCoefficients need that setter called first. Y and Basis compute their
 * per-degree terms through Parallelizer.For, with each index writing only its own slot. Equality
 * requires the same coefficient count, domain and out-of-range option, and coefficients that agree
 * within a relative 1e-9.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Polynomial made of arbitrary basis functions (not necessariliy
    /// simple polynomial functions), </summary>
    public abstract class GeneralizedPolynomial: IScaledFunction
    {

        #region Nested Type
        /// <summary>
        /// This class only stores the option and compares it in PolynomialEquals. Its own
        /// evaluation does not branch on it.
        /// </summary>
        public enum XOutRangeOption : byte
        {
            Forbidden,
            Return0,
            UseEndValue
        } 
        #endregion Nested Type

        public GeneralizedPolynomial(Range<double> domain, XOutRangeOption option, int maxDegree)
        {
            m_domain = domain; 
            m_option = option;
            // A maximum degree of 2 needs three coefficients: the constant, first-order and
            // second-order terms.
            m_coefficientCount = maxDegree + 1;
        }

        
        /// <summary>
        /// Returns the vector of basis functions' values for and x.
        /// (First Value of the vector corresponds to the constant term).
        /// </summary>
        public Mathematics.Vector2 Basis(double x)
        {
            Mathematics.Vector2 ret = new Mathematics.Vector2(m_coefficientCount);
            // X is normalized once, so every basis term uses the same transformed value.
            double normalizedX = NormalizeX(x);
            Parallelizer.For(
                0,
                m_coefficientCount, 
                delegate(int i)
                {
                    // Slot 0 holds the constant term's basis value.
                    ret[i] = GetBasis(i, normalizedX); 
                }
            );
            return ret;
        }

        protected IList<double> GetScaledCoefficients(double factor)
        {
            // Reads m_coefficients, so the Coefficients setter must have run before scaling.
            var r = new double[m_coefficientCount];
            for (int i = 0; i < m_coefficientCount; i++)
            {
                r[i] = factor * m_coefficients[i];
            }
            return r;
        }

        public IList<double> Coefficients
        {
            get { return m_coefficients; }
            set 
            {
                // A list of the wrong length is rejected with a plain Exception. An accepted list
                // is kept by reference, not copied.
                if (value.Count != m_coefficientCount)
                {
                    throw new Exception();
                }
                m_coefficients = value;
            }
        }

        public virtual double Y(double x)
        {
            var termValues = new double[m_coefficientCount];
            double normalizedX = NormalizeX(x);
            Parallelizer.For(0, m_coefficientCount,
                delegate(int i)
                {
                    // Each index writes only its own array slot, so the parallel loop needs no
                    // locking.
                    termValues[i] = m_coefficients[i] * GetBasis(i, normalizedX);
                }
            );
            // Parallel.For returns only after all terms are written. Summing afterwards keeps the
            // additions in index order, so the result does not depend on thread scheduling.
            return System.Linq.Enumerable.Sum(termValues);
        }

        #region IScaleFunction Members

        protected abstract double GetBasis(int degree, double normalizedX);

        protected abstract double NormalizeX(double x);

        public abstract IFunction Scale(double factor);
        #endregion

        #region IFunction Members

        public bool IsConstant
        {
            // Reports true when no coefficient beyond the constant term is nonzero.
            get
            {
                // With no coefficients assigned yet, the polynomial is reported as constant.
                if (m_coefficients == null)
                {
                    return true;
                }
                for (int i = 1; i < m_coefficients.Count; i++)
                {
                    if (m_coefficients[i] != 0.0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        #endregion

        #region Equatable Support

        protected bool PolynomialEquals(GeneralizedPolynomial other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // This class declares no == operator, so this is a plain reference null check.
            if (other == null)
            {
                return false;
            }

            int n = this.m_coefficients == null ? 0 : this.m_coefficients.Count;
            int m = other.m_coefficients == null ? 0 : other.m_coefficients.Count;

            if (n != m)
            {
                return false;
            }

            if (this.m_domain != other.m_domain)
            {
                return false;
            }

            if (this.m_option != other.m_option)
            {
                return false;
            }

            bool equal = true;
            for (int i = 0; i < m; i++)
            {
                // Exact equality is tested first, so two zero coefficients never reach the 0/0
                // division below.
                if (this.m_coefficients[i] != other.m_coefficients[i])
                {
                    double max = Math.Max(Math.Abs(this.m_coefficients[i]), Math.Abs(other.m_coefficients[i]));
                    if (Math.Abs(this.m_coefficients[i] - other.m_coefficients[i]) / max > 1.0e-9)
                    {
                        equal = false;
                        break;
                    }
                }
            }
            return equal;
        }

        protected int GetPolyHashCode()
        {
            if (this.m_coefficients == null || this.m_coefficients.Count == 0)
            {
                return base.GetHashCode();
            }
            else
            {
                int ret = 0;
                foreach (double d in this.m_coefficients)
                {
                    ret += d.GetHashCode();
                }
                // The domain hash is added because PolynomialEquals also requires equal domains.
                ret += m_domain.GetHashCode();
                return ret;
            }
        }

        #endregion

        protected Range<double> m_domain;
        protected XOutRangeOption m_option;
        private int m_coefficientCount;
        protected IList<double> m_coefficients;
    }
}
