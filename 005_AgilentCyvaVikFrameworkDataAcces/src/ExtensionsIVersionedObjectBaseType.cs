namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

  /// <summary>
  /// Contains methods that allow to use extensions on classes of the type <see cref="IVersionedObjectBaseType"/>.
  /// </summary>
  public static class ExtensionsIVersionedObjectBaseType
  {
    /// <summary>
    /// Increase version of current object and returns updated version number. In case that base type is null, then the returned value represents zero.
    /// </summary>
    /// <param name="baseType">The base type.</param>
    /// <returns>The version number.</returns>
    public static int IncreaseVersion(this IVersionedObjectBaseType baseType)
    {
      int version = 0;

      if (baseType != null)
      {
        // Changes the object in place; a null object leaves nothing changed and gives 0.
        baseType.Ver++;
	      version = baseType.Ver;
      }

      return version;
    }
	}
}
