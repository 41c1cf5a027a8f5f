namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

  /// <summary>
  /// Contains methods that allow to use extensions on classes of the type <see cref="IIntegerType"/>.
  /// </summary>
  public static class ExtensionsIIntegerType
  {
    /// <summary>
    /// Tries the get the value.
    /// </summary>
    /// <param name="baseType">The object on which the method is invoked.</param>
    /// <returns>The value or null if the object itself is null.</returns>
    public static int? TryGetValue(this IIntegerType baseType)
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
    public static int TryGetValue(this IIntegerType baseType, int defaultValue)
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
    public static int GetValue(this IIntegerType baseType)
    {
      int value = default(int);

      if (baseType != null)
      {
        value = baseType.Val;
      }

      return value;
    }

    /// <summary>
    /// Gets the value, if object is not null, otherwise the default value.
    /// </summary>
    /// <param name="baseType">The object on which the method is invoked.</param>
    /// <param name="defaultValue">The value which is returned if the object itself is null.</param>
    /// <returns>The value, if object is not null, otherwise the default value.</returns>
    public static int GetValue(this IIntegerType baseType, int defaultValue)
    {
      int value = defaultValue;

      if (baseType != null)
      {
        value = baseType.Val;
      }

      return value;
    }
  }
}
