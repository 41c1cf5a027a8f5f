namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  /// <summary>
  /// Contains methods that allow to use extensions on classes of the type <see cref="ILongType"/>.
  /// </summary>
  public static class ExtensionsILongType
  {
    /// <summary>
    /// Tries the get the value.
    /// </summary>
    /// <param name="baseType">The object on which the method is invoked.</param>
    /// <returns>The value or null if the object itself is null.</returns>
    public static long? TryGetValue(this ILongType baseType)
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
    public static long TryGetValue(this ILongType baseType, long defaultValue)
    {
      if (baseType != null)
      {
        return baseType.Val;
      }

      return defaultValue;
    }

    /// <summary>
    /// Gets the value, if object is not null, otherwise zero.
    /// </summary>
    /// <param name="baseType">The object on which the method is invoked.</param>
    /// <returns>The value, if object is not null, otherwise zero.</returns>
    public static long GetValue(this ILongType baseType)
    {
      long value = 0;

      if (baseType != null)
      {
        value = baseType.Val;
      }

      return value;
    }

    /// <summary>
    /// Gets the value, if object is not null, otherwise the default value.
    /// </summary>
    /// <param name="baseType">The object on which the method is invoked, can be null.</param>
    /// <param name="defaultValue">The value which is returned if the object itself is null.</param>
    /// <returns>The value, if object is not null, otherwise the default value.</returns>
    public static long GetValue(this ILongType baseType, long defaultValue)
    {
      long value = defaultValue;

      if (baseType != null)
      {
        value = baseType.Val;
      }

      return value;
    }
  }
}
