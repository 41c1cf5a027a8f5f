/*
 * Adds QuadDetectorGain and QuadEMV as attributed IRange properties to IPSetExtractSpectrum, as
 * IPSetExtractChrom2 does for chromatograms. It declares no Clone or Equals of its own.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetExtractSpectrum2 : IPSetExtractSpectrum

{
  [MsBackedProperty(PropertyName="QuadDetectorGain", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange QuadDetectorGain
  { get; set; }

  [MsBackedProperty(PropertyName="QuadEMV", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange QuadEMV
  { get; set; }

}; // IPSetExtractSpectrum2
}
