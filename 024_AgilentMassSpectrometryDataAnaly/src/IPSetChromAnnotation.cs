/*
 * Controls chromatogram annotation. It covers peak filling with a style and a fill-by-status flag,
 * baseline and peak-boundary marks, highlight and time-segment annotation enums, a line
 * preference, a second-title flag and bold noise regions. It repeats the four drawing flags of
 * IPSetBaselinePeak without deriving from it.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetChromAnnotation : IParameterSet

{
  /// <summary>
  /// FillPeaks, PeakFillStyle and PeakFillByStatus are separate properties. The interface does not
  /// say which one governs when they disagree.
  /// </summary>
  [MsBackedProperty(PropertyName="FillPeaks", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool FillPeaks
  { get; set; }

  [MsBackedProperty(PropertyName="PeakFillStyle", PropertyType="Agilent.MassSpectrometry.DataAnalysis.PeakFillStyle", UseMsBackingForGet=true)]
  PeakFillStyle PeakFillStyle
  { get; set; }

  [MsBackedProperty(PropertyName="DrawBaseline", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool DrawBaseline
  { get; set; }

  [MsBackedProperty(PropertyName="IdentifyPeakStartEnd", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool IdentifyPeakStartEnd
  { get; set; }

  /// <summary>
  /// Unlike the same-named property in IPSetBaselinePeak, this one has no backing attribute.
  /// </summary>
  bool IdentifyBaselineCalcPoints
  { get; set; }

  [MsBackedProperty(PropertyName="PeakFillByStatus", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool PeakFillByStatus
  { get; set; }

  [MsBackedProperty(PropertyName="PeakHighlightAnnotation", PropertyType="Agilent.MassSpectrometry.DataAnalysis.PeakHighlightAnnotations", UseMsBackingForGet=true)]
  PeakHighlightAnnotations PeakHighlightAnnotation
  { get; set; }

  [MsBackedProperty(PropertyName="TimeSegmentAnnotation", PropertyType="Agilent.MassSpectrometry.DataAnalysis.TimeSegmentAnnotations", UseMsBackingForGet=true)]
  TimeSegmentAnnotations TimeSegmentAnnotation
  { get; set; }

  /// <summary>
  /// The property is named LinePreferenceType but is typed LinePreference. It has no backing
  /// attribute.
  /// </summary>
  LinePreference LinePreferenceType
  { get; set; }

  /// <summary>
  /// ShowSecondTitle has no backing attribute either.
  /// </summary>
  bool ShowSecondTitle
  { get; set; }

  [MsBackedProperty(PropertyName="ShowNoiseRegionsInBold", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowNoiseRegionsInBold
  { get; set; }


  new IPSetChromAnnotation Clone();
  bool Equals(IPSetChromAnnotation other);
  
}; // IPSetChromAnnotation
}
