namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using System.Threading;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Properties;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math;

  /// <summary>
  /// Contains methods that allow to use extensions on classes of the type <see cref="ITimePeriodType"/>.
  /// </summary>
  public static class ExtensionsITimePeriodType
  {
    /// <summary>
    /// Gets the time unit enum as string, which can be used for display.
    /// </summary>
    /// <param name="timeUnitEnum">The time unit enum.</param>
    /// <returns>The time unit enum translated to a string which can be used for display purpose.</returns>
    public static string GetTimeUnitEnumString(TimeUnitEnum timeUnitEnum)
    {
      switch (timeUnitEnum)
      {
        case TimeUnitEnum.Min:
          return Resources.TimeUnit_Minutes;
        case TimeUnitEnum.S:
          return Resources.TimeUnit_Seconds;
        case TimeUnitEnum.Ms:
          return Resources.TimeUnit_Milliseconds;
        // Any value not listed is shown as seconds.
        default:
          return Resources.TimeUnit_Seconds;
      }
    }

    /// <summary>
    /// Gets the value of the ITimePeriodType.
    /// </summary>
    /// <param name="baseType">The base type.</param>
    /// <returns>double.</returns>
    public static double GetValue(this ITimePeriodType baseType)
    {
      if (baseType == null)
      {
        return 0;
      }

      return baseType.Val;
    }

    /// <summary>
    /// Gets the value of the ITimePeriodType.
    /// </summary>
    /// <param name="baseType">The base type.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns>System.Double.</returns>
    public static double GetValue(this ITimePeriodType baseType, double defaultValue)
    {
      if (baseType == null)
      {
        return defaultValue;
      }

      return baseType.Val;
    }

    /// <summary>
    /// Tries the get the value.
    /// </summary>
    /// <param name="baseType">The object on which the method is invoked.</param>
    /// <returns>The value or null if the object itself is null.</returns>
    public static double? TryGetValue(this ITimePeriodType baseType)
    {
      if (baseType == null)
      {
        return null;
      }

      return baseType.Val;
    }

    /// <summary>
    /// Tries the get the value.
    /// </summary>
    /// <param name="baseType">The object on which the method is invoked.</param>
    /// <param name="defaultValue">The value which is returned if the object itself is null.</param>
    /// <returns>The value or the default value in case the object itself is null.</returns>
    public static double TryGetValue(this ITimePeriodType baseType, double defaultValue)
    {
      return ExtensionsITimePeriodType.GetValue(baseType, defaultValue);
    }

    /// <summary>
    /// Tries the get the unit of the ITimePeriodType.
    /// </summary>
    /// <param name="baseType">The base type.</param>
    /// <returns>TimeUnitEnum.</returns>
    public static TimeUnitEnum TryGetUnit(this ITimePeriodType baseType)
    {
      if (baseType == null)
      {
        // A null period reports minutes, while GetValue reports 0 for null.
        return TimeUnitEnum.Min;
      }

      return baseType.Unit;
    }

    /// <summary>
    /// Compares both timePeriods whether they are equal or not.
    /// </summary>
    /// <param name="timePeriod1">The first timePeriod parameter.</param>
    /// <param name="timePeriod2">The second timePeriod parameter.</param>
    /// <returns>true if both parameters are equal, false otherwise.</returns>
    public static bool TimePeriodEquals(this ITimePeriodType timePeriod1, ITimePeriodType timePeriod2)
    {
      if (ReferenceEquals(timePeriod1, timePeriod2))
      {
        return true;
      }

      if (timePeriod1 == null || timePeriod2 == null)
      {
        return false;
      }

      // Only the first period's UnitSpecified is checked; when it is false the units are ignored,
      // so the comparison is not symmetric.
      return timePeriod1.Val == timePeriod2.Val && ((!timePeriod1.UnitSpecified) || ((timePeriod1.UnitSpecified) && (timePeriod1.Unit == timePeriod2.Unit)));
    }

    /// <summary>
    /// Compares both timePeriods whether they are equal or not.
    /// </summary>
    /// <param name="timePeriod1">The first timePeriod parameter.</param>
    /// <param name="timePeriod2">The second timePeriod parameter.</param>
    /// <param name="comparisonMode">Specifies how the comparison is to be performed.</param>
    /// <param name="precision">Defines the absolute precision of the real number value that should be taken into account when comparing floating point numbers.</param>
    /// <returns>true if both parameters are equal, false otherwise.</returns>
    public static bool TimePeriodEquals(this ITimePeriodType timePeriod1, ITimePeriodType timePeriod2, NumericComparison comparisonMode, double precision)
    {
      if (TimePeriodEquals(timePeriod1, timePeriod2))
      {
        return true;
      }

      if (comparisonMode == NumericComparison.Exact)
      {
        return false;
      }

      if (timePeriod1 != null && timePeriod2 != null)
      {
        // Unlike the exact overload, both sides must agree on whether a unit is specified.
        if ((timePeriod1.UnitSpecified != timePeriod2.UnitSpecified) || (timePeriod1.UnitSpecified && (timePeriod1.Unit != timePeriod2.Unit)))
        {
          return false;
        }

        return FloatingPointOperations.AreNumbersEqual(timePeriod1.Val, timePeriod2.Val, comparisonMode, precision);
      }

      return false;
    }

    /// <summary>
    /// Returns the string representation of time period.
    /// </summary>
    /// <param name="timePeriod">The given parameter.</param>
    /// <returns>String containing the time period value, followed by its unit if one is specified.</returns>
    public static string TimePeriodToString(this ITimePeriodType timePeriod)
    {
      if (timePeriod == null)
      {
        return Resources.NullValue;
      }

      if (timePeriod.UnitSpecified)
      {
        // The unit is shown as its display text, and only when it is specified.
        return string.Format(Thread.CurrentThread.CurrentCulture.NumberFormat, "{0} {1}", timePeriod.Val, GetTimeUnitEnumString(timePeriod.Unit));
      }

      return timePeriod.Val.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat);
    }
  }
}
