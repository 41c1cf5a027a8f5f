/*
 * Extends IPSetExtractChrom with two attributed IRange properties, QuadDetectorGain and QuadEMV.
 * It declares no Clone or Equals of its own, so the inherited ones are typed to the base
 * interface.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetExtractChrom2 : IPSetExtractChrom

{
  [MsBackedProperty(PropertyName="QuadDetectorGain", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange QuadDetectorGain
  { get; set; }

  [MsBackedProperty(PropertyName="QuadEMV", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange QuadEMV
  { get; set; }

}; // IPSetExtractChrom2
}
