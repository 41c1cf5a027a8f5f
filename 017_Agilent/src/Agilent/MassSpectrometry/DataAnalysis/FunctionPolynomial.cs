/*
 * Evaluates a polynomial whose coefficients are stored in ascending power order, starting at the
 * constant term. Y and the static GetY add each coefficient times a running power of x. Scale and
 * the multiplication operator build new polynomials with every coefficient multiplied by a factor.
 * Equals treats coefficients as equal within a relative difference of 1e-9. The list passed to a
 * constructor is stored by reference, not copied, so later changes to that list change the
 * polynomial.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Polynomial function of x.
    /// </summary>
    public class FunctionPolynomial : IScaledFunction
    {
        #region Ctors

        /// <summary>
        /// FunctionPolynomial's first coefficient is the constant term, second
        /// is the first order term, etc.
        /// </summary>
        public FunctionPolynomial(IList<double> coeff)
        {
            _coeff = coeff;
        }

        public FunctionPolynomial(double[] coeff)
        {
            _coeff = coeff;
        }

		#endregion Ctors


		/// <summary>
		/// return y for x.
		/// </summary>
		public double Y(double x)
		{
			// For example, coefficients [1, 2, 3] at x = 2 give 1 + 2·2 + 3·4 = 17, and an empty
			// list gives 0.
			double r = 0, xN = 1;
			foreach (double c in _coeff)
			{
				r += c * xN;
				xN *= x;
			}

			return r;
		}

		/// <summary>
		/// calculates the value of the polynomial for x.
		/// usefull for data interpolation.
		/// </summary>
		public static double GetY(IList<double> coefficients, double x)
		{
			// Needs at least one coefficient because coefficients[0] is read first. Otherwise it
			// computes the same sum as Y.
			int i, n = coefficients.Count - 1;
			double r = coefficients[0];
			double xN = 1;
			for (i = 1; i <= n; i++)
			{
				xN *= x;
				r += coefficients[i] * xN;
			}
			return r;
		}

        public bool IsConstant
        {
            // Decided by count alone, so [5, 0] has two coefficients and is reported as not
            // constant.
            get { return _coeff.Count == 1; }
        }

        public static FunctionPolynomial operator *(double multiplier, FunctionPolynomial func)
        {
            int n = func._coeff.Count;
            double[] r = new double[n];
            for (int i = 0; i < n; i++)
            {
                r[i] = multiplier * func._coeff[i];
            }
            return new FunctionPolynomial(r);
        }

        public double[] Coefficients
        {
            get
            {
                // When the stored list is already a double array, that array itself is returned,
                // so writes to the result change this polynomial. Other list types are copied into
                // a new array.
                if (_coeff == null) { return null; }
                else if (_coeff is double[])
                {
                    return (double[])_coeff;
                }
                else
                {
                    double[] r = new double[_coeff.Count];
                    _coeff.CopyTo(r, 0);
                    return r;
                }
            }
        }


        protected IList<double> GetScaledCoefficients(double factor)
        {
            var r = new double[_coeff.Count];
            for (int i = 0; i < _coeff.Count; i++)
            {
                r[i] = factor * _coeff[i];
            }
            return r;
        }

        #region IScaleFunction Members

        public IFunction Scale(double factor)
        {
            return new FunctionPolynomial(GetScaledCoefficients(factor));
        }
        #endregion

        #region Equals etc

        public override bool Equals(object obj)
        {
            // An argument that is not a FunctionPolynomial becomes null here and so compares
            // unequal.
            FunctionPolynomial other = obj as FunctionPolynomial;
            return this.Equals(other);
        }

        public bool Equals(FunctionPolynomial other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (ReferenceEquals(other, null))
            {
                return false;
            }

            // A null list counts as zero coefficients, so it equals an empty list.
            int n = _coeff == null ? 0 : _coeff.Count;
            int m = other._coeff == null ? 0 : other._coeff.Count;

            if (n != m)
            {
                return false;
            }

            bool equal = true;
            for(int i=0; i < m; i++)
            {
                // Exact matches skip the division, so two zero coefficients never reach 0/0.
                if (_coeff[i] != other._coeff[i])
                {
                    double max = Math.Max(Math.Abs(_coeff[i]), Math.Abs(other._coeff[i]));
                    // This is a relative test. 1.0 and 1.0000000005 differ by about 5e-10 of the
                    // larger magnitude, which is under 1e-9, so they count as equal.
                    if (Math.Abs(_coeff[i] - other._coeff[i])/max > 1.0e-9)
                    {
                        equal = false;
                        break;
                    }
                }
            }
            return equal;

        }

      
        public static bool operator ==(FunctionPolynomial p1, FunctionPolynomial p2)
        {
            // Check for null on left side
            if (ReferenceEquals(p1, p2))
            {
                return true;
            }
            
            // Casting to object keeps these null checks from calling this operator recursively.
            if ((object)p1 == null || (object)p2 == null)
            {
                return false;
            }

            return p1.Equals(p2);

        }

        public static bool operator !=(FunctionPolynomial p1, FunctionPolynomial p2)
        {
            return !(p1 == p2);
        }

        public override int GetHashCode()
        {
            if (_coeff == null || _coeff.Count == 0)
            {
                return base.GetHashCode();
            }
            else
            {
                int ret=0;
                foreach (double d in _coeff)
                {
                    ret += d.GetHashCode();
                }
                return ret;
            }
        }

        #endregion Equals etc

        private IList<double> _coeff;
    }
}
