namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  /// <summary>
  /// Contains methods that allow to use extensions on the <see cref="IACAML"/> interface.
  /// </summary>
  public static partial class ExtensionsIACAML
  {
    /// <summary>
    /// Gets a value indicating whether this ACAML was created for a single injection or not.
    /// </summary>
    /// <param name="acaml">The ACAML file in which to check.</param>
    /// <returns>Boolean value indicating whether this ACAML was created for a single injection or not, returns false if null has been provided.</returns>
    public static bool IsSingleInjectionAcaml(this IACAML acaml)
    {
      // True only for exactly one measurement entry; zero or several give false, as does any null
      // step in the chain.
      return acaml != null && acaml.Doc != null && acaml.Doc.Content != null && acaml.Doc.Content.Injections != null && acaml.Doc.Content.Injections.MeasData != null && acaml.Doc.Content.Injections.MeasData.Count == 1;
    }
  }
}
