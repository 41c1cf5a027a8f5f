/*
 * Extends IPSetExtractChrom with an attributed YDataValueType, and redeclares Clone with new so it
 * returns this interface.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetExtractChromIcp : IPSetExtractChrom

{
  [MsBackedProperty(PropertyName="YDataValueType", PropertyType="Agilent.MassSpectrometry.DataAnalysis.DataValueType", UseMsBackingForGet=true)]
  DataValueType YDataValueType
  { get; set; }

  new IPSetExtractChromIcp Clone();
  bool Equals(IPSetExtractChromIcp other);
  
}; // IPSetExtractChromIcp
}
