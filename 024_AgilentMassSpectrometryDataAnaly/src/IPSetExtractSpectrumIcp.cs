/*
 * Extends IPSetExtractSpectrum with an attributed YDataValueType and redeclares Clone with new, so
 * it returns this interface.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetExtractSpectrumIcp : IPSetExtractSpectrum

{
  [MsBackedProperty(PropertyName="YDataValueType", PropertyType="Agilent.MassSpectrometry.DataAnalysis.DataValueType", UseMsBackingForGet=true)]
  DataValueType YDataValueType
  { get; set; }

  new IPSetExtractSpectrumIcp Clone();
  bool Equals(IPSetExtractSpectrumIcp other);
  
}; // IPSetExtractSpectrumIcp
}
