/*
 * Declares four attributed boolean drawing options: fill peaks, draw baseline, mark peak start and
 * end, and mark baseline calculation points. IPSetChromAnnotation repeats these four names but
 * does not derive from this interface.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetBaselinePeak : IParameterSet

{
  [MsBackedProperty(PropertyName="FillPeaks", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool FillPeaks
  { get; set; }

  [MsBackedProperty(PropertyName="DrawBaseline", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool DrawBaseline
  { get; set; }

  [MsBackedProperty(PropertyName="IdentifyPeakStartEnd", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool IdentifyPeakStartEnd
  { get; set; }

  /// <summary>
  /// In IPSetChromAnnotation the same-named property has no backing attribute.
  /// </summary>
  [MsBackedProperty(PropertyName="IdentifyBaselineCalcPoints", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool IdentifyBaselineCalcPoints
  { get; set; }


  new IPSetBaselinePeak Clone();
  bool Equals(IPSetBaselinePeak other);
  
}; // IPSetBaselinePeak
}
