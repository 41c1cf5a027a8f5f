namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using System.Linq;

  /// <summary>
  /// Contains methods that allow to use extensions on the <see cref="ISamplesType"/> interface.
  /// </summary>
  public static class ExtensionsISamplesType
  {
    /// <summary>
    /// Counts the referenced injection measurement data in this ACAML samples collection. Handles null references.
    /// </summary>
    /// <param name="samples">The <see cref="ISamplesType"/> object on which the method works.</param>
    /// <returns>The number of referenced injection measurement data if that collection has been created, otherwise zero.</returns>
    public static int CountInjectionMeasDataRefItems(this ISamplesType samples)
    {
      var result = 0;
      if (samples != null && samples.MeasData != null)
      {
        // Entries with a null ID list are skipped instead of throwing.
        result = samples.MeasData.Where(s => s.InjectionMeasData_IDs != null).ToList().Sum(s => s.InjectionMeasData_IDs.Count());
      }

      return result;
    }
  }
}
