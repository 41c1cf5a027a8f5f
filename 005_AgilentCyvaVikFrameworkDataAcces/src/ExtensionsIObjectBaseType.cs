namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using System;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

  /// <summary>
  /// Contains methods that allow to use extension on the <see cref="IObjectBaseType"/> interface.
  /// </summary>
  public static class ExtensionsIObjectBaseType
  {
    /// <summary>
    /// Sets a new guid each time this method is called.
    /// </summary>
    /// <param name="baseType">The object on which this method is invoked.</param>
    public static void SetNewGuid(this IObjectBaseType baseType)
    {
      if (baseType != null)
      {
        baseType.Id = Guid.NewGuid().ToString();
      }
    }

    /// <summary>
    /// Tries to get the guid of the current object or returns an empty guid if object id is null or invalid.
    /// </summary>
    /// <param name="baseType">The object on which this method is invoked.</param>
    /// <returns>Contains the converted guid on success or <see cref="Guid.Empty"/> if conversion is not possible.</returns>
    public static Guid TryGetGuid(this IObjectBaseType baseType)
    {
      Guid value = new Guid();

      if (baseType != null)
      {
        value = baseType.GetGuid();
      }

      return value;
    }
  }
}
