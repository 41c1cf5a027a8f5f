namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using System.Threading;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Properties;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math;
  using System;

  /// <summary>
  /// Contains methods that allow to use extensions on classes of the type <see cref="IDoubleUnitType"/>.
  /// </summary>
  public static class ExtensionsIDoubleUnitType
  {
    /// <summary>
    /// Compares both value parameters whether they are equal or not.
    /// </summary>
    /// <param name="double1">The first value parameter.</param>
    /// <param name="double2">The second value parameter.</param>
    /// <returns>true if both parameters are equal, false otherwise.</returns>
    public static bool DoubleUnitTypeEquals(IDoubleUnitType double1, IDoubleUnitType double2)
    {
      // Also covers both being null, which counts as equal.
      if (ReferenceEquals(double1, double2))
      {
        return true;
      }

      if (double1 == null || double2 == null)
      {
        return false;
      }

      // Exact double comparison: NaN never equals itself here unless the same instance is passed,
      // and a null unit equals an empty unit.
      return double1.Val == double2.Val && StringEquals(double1.Unit, double2.Unit);
    }

    /// <summary>
    /// Determines whether both parameters correspond to each other or not.
    /// </summary>
    /// <param name="double1">The first value parameter.</param>
    /// <param name="double2">The second value parameter.</param>
    /// <param name="comparisonMode">Specifies how the comparison is to be performed.</param>
    /// <param name="precision">Defines the absolute precision of the real number value that should be taken into account when comparing floating point numbers.</param>
    /// <returns>true if both parameters are equal, false otherwise.</returns>
    public static bool DoubleUnitTypeEquals(IDoubleUnitType double1, IDoubleUnitType double2, NumericComparison comparisonMode, double precision)
    {
      // An exact match short-circuits before any tolerance is applied.
      if (DoubleUnitTypeEquals(double1, double2))
      {
        return true;
      }

      if (comparisonMode == NumericComparison.Exact)
      {
        return false;
      }

      // Tolerance applies only to the value; units must still match exactly.
      return double1 != null && double2 != null && StringEquals(double1.Unit, double2.Unit) && FloatingPointOperations.AreNumbersEqual(double1.Val, double2.Val, comparisonMode, precision);
    }

    /// <summary>
    /// Returns the string representation of double unit type.
    /// </summary>
    /// <param name="doubleUnitType">The given parameter.</param>
    /// <returns>String containing the value, followed by its unit if one is set.</returns>
    public static string DoubleUnitTypeToString(IDoubleUnitType doubleUnitType)
    {
      if (doubleUnitType == null)
      {
        return Resources.NullValue;
      }

      if (!string.IsNullOrEmpty(doubleUnitType.Unit))
      {
        // Uses the current thread culture, so the decimal separator varies by user locale and the
        // text is not meant for parsing.
        return string.Format(Thread.CurrentThread.CurrentCulture.NumberFormat, "{0} {1}", doubleUnitType.Val, doubleUnitType.Unit);
      }

      return doubleUnitType.Val.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat);
    }

    /// <summary>
    /// Returns a value indicating whether the given doubleUnitTypes are equal.
    /// </summary>
    /// <param name="double1">The first value parameter.</param>
    /// <param name="double2">The second value parameter.</param>
    /// <returns>Boolean value indicating whether the given double unit types are equal.</returns>
    public static bool Equals(this IDoubleUnitType double1, IDoubleUnitType double2)
    {
      // A call written as a.Equals(b) on an instance normally binds to object.Equals, not to this
      // extension, unless it is called statically.
      return DoubleUnitTypeEquals(double1, double2);
    }

    /// <summary>
    /// Returns a value indicating whether the given doubleUnitTypes are equal.
    /// </summary>
    /// <param name="double1">The first value parameter.</param>
    /// <param name="double2">The second value parameter.</param>
    /// <param name="comparisonMode">Specifies how the comparison is to be performed.</param>
    /// <param name="precision">Defines the absolute precision of the real number value that should be taken into account when comparing floating point numbers.</param>
    /// <returns>Boolean value indicating whether the given double unit types are equal.</returns>
    public static bool Equals(this IDoubleUnitType double1, IDoubleUnitType double2, NumericComparison comparisonMode, double precision)
    {
      return DoubleUnitTypeEquals(double1, double2, comparisonMode, precision);
    }

    /// <summary>
    /// Determines whether both strings are equal or not.
    /// </summary>
    /// <param name="first">First given string.</param>
    /// <param name="second">Second given string.</param>
    /// <returns>true if both strings are "identical".</returns>
    public static bool StringEquals(string first, string second)
    {
      // Null and empty are treated as the same value; only one side empty gives false.
      if (string.IsNullOrEmpty(first) != string.IsNullOrEmpty(second))
      {
        return false;
      }

      if (string.IsNullOrEmpty(first) && string.IsNullOrEmpty(second))
      {
        return true;
      }

      // Ordinal and case-sensitive, so "mAU" and "MAU" differ.
      return !string.IsNullOrEmpty(first) && first.Equals(second, StringComparison.Ordinal);
    }

    /// <summary>
    /// Tries to get the unit of the specified double unit type.
    /// </summary>
    /// <param name="baseType">The object on which the method is invoked.</param>
    /// <returns>The unit of the specified double unit type or empty string if base type is null.</returns>
    public static string TryGetUnit(this IDoubleUnitType baseType)
    {
      if (baseType == null)
      {
        return string.Empty;
      }

      // Can still return null when the unit itself is null.
      return baseType.Unit;
    }

    /// <summary>
    /// Tries to get the value of the specified double unit type.
    /// </summary>
    /// <param name="baseType">The object on which the method is invoked.</param>
    /// <returns>The value of the specified double unit type or null if base type is null.</returns>
    public static double? TryGetValue(this IDoubleUnitType baseType)
    {
      if (baseType == null)
      {
        return null;
      }

      return baseType.Val;
    }

    /// <summary>
    /// Tries to get the value of the specified double unit type.
    /// </summary>
    /// <param name="baseType">The object on which the method is invoked.</param>
    /// <param name="defaultValue">The default value which is used if base type is null.</param>
    /// <returns>The value of the specified double unit type or default value if base type is null.</returns>
    public static double TryGetValue(this IDoubleUnitType baseType, double defaultValue)
    {
      if (baseType == null)
      {
        return defaultValue;
      }

      return baseType.Val;
    }
  }
}
