using System;

namespace Agilent.MassSpectrometry.DataAnalysis
  {
  /// <summary>
  /// General polynomial function.
  /// </summary>
  public class FunctionPolynomial : IFunction
    {
    double[] _coeff;

    /// <summary>
    /// Constructor for general polynomial; pass coefficient vector.
    /// </summary>
    /// <param name="coeff">Coefficients for polynomial, starting at zero power.</param>
    public FunctionPolynomial(double[] coeff)
      {
      // Stores the caller's array without copying, so later changes to that array, or to the one
      // returned by Coefficients, change this polynomial.
      this._coeff = coeff;
      }

    /// <summary>
    /// Return value as a function of a single input.
    /// </summary>
    /// <param name="x">Input to be evaluated.</param>
    /// <returns>Calculated output.</returns>
    public double Y(double x)
      {
      double sum = 0;
      double curP = 1.0;

      // Accumulates powers of x term by term. For example, {1, 2, 3} at x = 2 gives 1 + 2*2 + 3*4
      // = 17. An empty array gives 0.
      foreach (double val in _coeff)
        {
        double term = (double) val;
        sum += term*curP;
        curP *= x;
        } // foreach coefficient

      return sum;
      } // Y

    /// <summary>
    /// True if this is equivalent to a single constant value.
    /// </summary>
    public bool IsConstant
      {
      get
        {
        // Only a one-element array counts, so an empty array, or {5, 0} with a trailing zero, is
        // reported as not constant.
        return _coeff.Length == 1;
        } // get constant
      }

    /// <summary>
    /// Scale polynomial by constant value.
    /// </summary>
    /// <param name="multiplier">Scale factor.</param>
    /// <param name="func">Function to scale.</param>
    /// <returns>Rescaled function.</returns>
    public static FunctionPolynomial operator *(double multiplier, FunctionPolynomial func)
      {
      int length = func._coeff.Length;
      // Builds a fresh array, so the scaled result shares nothing with func. For example, 2 * {1,
      // 3} gives {2, 6}.
      double[] newCoeff = new double[length];
      
      for (int i = 0; i < length; ++i)
        {
        newCoeff[i] = multiplier * func._coeff[i];
        } // for each coefficient

      return new FunctionPolynomial(newCoeff);
      } // operator *

    /// <summary>
    /// Polynomial coefficients, from least to most significant.
    /// </summary>
    public double[] Coefficients
      {
      get {return _coeff;}
      } // Coefficients

    #region Equality and GetHashCode

    /// <summary>
    /// Return true if same reference or same coefficients.
    /// </summary>
    /// <param name="obj">Watch out, can be null.</param>
    /// <returns>True if equal.</returns>
    public override bool Equals(object obj)
      {
      FunctionPolynomial p = obj as FunctionPolynomial;
      // A non-polynomial obj becomes null here and so compares unequal.
      return Equals(p);
      } // Equals override

    /// <summary>
    /// Return true if same reference or same coefficients.
    /// </summary>
    /// <param name="other">Watch out, can be null.</param>
    /// <returns>True if equal.</returns>
    public bool Equals(FunctionPolynomial other)
      {
      // Two null references are equal. Two of the same reference are equal. Neither of those would get here.
      if (object.ReferenceEquals(this, other))
        return true;
      // Other is null; this isn't. They're not equal.
      if ((object)other == null)
        return false;

      // Defaults for case when coefficients are null. 
      int thisCoeffLen = _coeff == null ? 0 : _coeff.Length;
      // Null coefficients count as length zero, so null and empty arrays compare equal.
      int otherCoeffLen = other._coeff == null ? 0 : other._coeff.Length;

      // They are unequal if the lengths are different.
      if (thisCoeffLen != otherCoeffLen)
        return false;
      bool isAllEqual = true;
      // Trailing zeros count, so {1} and {1, 0} differ. A NaN coefficient makes a polynomial
      // unequal to a separate copy of itself.
      for (int coeffIndex = 0; coeffIndex < otherCoeffLen; coeffIndex++)
        {
        if (this._coeff[coeffIndex] != other._coeff[coeffIndex])
        {
          isAllEqual = false;
          break;
        }
        }

      return isAllEqual;
      } // Equals

    /// <summary>
    /// Equivalent with matching of null.
    /// </summary>
    /// <param name="p1">First is null or value.</param>
    /// <param name="p2">Second is null or value.</param>
    /// <returns>True if equivalent or both null.</returns>
    public static bool operator ==(FunctionPolynomial p1, FunctionPolynomial p2)
      {
      // First win for two null or two same reference. May kick in when both null.
      if (object.ReferenceEquals(p1, p2))
        return true;
      // We end up here when not the same reference. At least one is not null.
      if ((object)p1 == null || (object)p2 == null)
        return false;

      // Both are not null. Compare at the next level.
      return p1.Equals(p2);
      } // operator ==

    /// <summary>
    /// Thwart warning for override of ==.
    /// </summary>
    /// <param name="p1">First item in comparison.</param>
    /// <param name="p2">Second and last item in comparison.</param>
    /// <returns>Whether unequal.</returns>
    public static bool operator !=(FunctionPolynomial p1, FunctionPolynomial p2)
      {
      // Reuses == so null handling stays in one place.
      return !(p1 == p2);
      } // operator !=

    /// <summary>
    /// Sum of hash codes of coefficients, or if null base result.
    /// </summary>
    /// <returns>Hash code.</returns>
    public override int GetHashCode()
      {
      // Default to base if coefficient list is null or empty.
      if (this._coeff == null || this._coeff.Length == 0)
        return base.GetHashCode();

      // Summing ignores order, so {1, 2} and {2, 1} share a hash code.
      int result = 0;
      foreach (double val in this._coeff)
        {
        double term = (double) val;
        result += term.GetHashCode();
        } // foreach coefficient

      return result;
      } // GetHashCode

    #endregion // Equality and GetHashCode

    } // FunctionPoynomial class
  } // namespace
