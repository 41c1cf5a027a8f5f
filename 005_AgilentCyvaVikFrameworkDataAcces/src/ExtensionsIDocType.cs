namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using System;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// Contains methods that allow to use extension on the <see cref="IDocType"/> interface.
  /// </summary>
  public static class ExtensionsIDocType
  {
    /// <summary>
    /// Gets the document id as a Guid.
    /// </summary>
    /// <param name="baseType">The base type, including the document id to convert to Guid.</param>
    /// <returns>The converted value or <see cref="Guid.Empty"/> if base type is null or invalid.</returns>
    [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Guid.TryParse(System.String,System.Guid@)", Justification = "Do logging at some point.")]
    public static Guid GetGuid(this IDocType baseType)
    {
      Guid parsedGuid = Guid.Empty;
      if (baseType != null)
      {
        // out parameter will be set to guid.empty in case the conversion is not possible.
        bool conversionResult = Guid.TryParse(baseType.DocID, out parsedGuid);
      }

      return parsedGuid;
    }
  }
}
