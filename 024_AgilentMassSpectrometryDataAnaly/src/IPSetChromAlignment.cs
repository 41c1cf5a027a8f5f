/*
 * Configures chromatogram alignment. It holds source strings for the alignment mode from a
 * database and from a data file, and switches for a user standard and an alignment time range. It
 * also holds a peak-height threshold, an isotope model, time-shift parameters, shift limits in
 * minutes and in percent, and a model switch.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetChromAlignment : IParameterSet

{
  /// <summary>
  /// Neither source string has the backing attribute.
  /// </summary>
  string AlignmentModeDBSource
  { get; set; }

  string AlignmentModeDataFileSource
  { get; set; }

  [MsBackedProperty(PropertyName="UseUserStandard", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseUserStandard
  { get; set; }

  bool UseAlignmentTimeRange
  { get; set; }

  double AlignmentPeakHeightThreshold
  { get; set; }

  [MsBackedProperty(PropertyName="IsotopoModel", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IsotopeModelType", UseMsBackingForGet=true)]
  IsotopeModelType IsotopoModel
  { get; set; }

  /// <summary>
  /// The attribute spells the generic type as ICoreList&lt;System.Double&gt;, so a change to the
  /// element type must be copied into it.
  /// </summary>
  [MsBackedProperty(PropertyName="TimeShiftParams", PropertyType="Agilent.MassSpectrometry.DataAnalysis.ICoreList<System.Double>", UseMsBackingForGet=true)]
  ICoreList<double> TimeShiftParams
  { get; set; }

  /// <summary>
  /// The minute and percent limits are separate doubles. Only the percent limit carries the
  /// attribute.
  /// </summary>
  double MaxTimeShiftinMinute
  { get; set; }

  [MsBackedProperty(PropertyName="MaxTimeShiftinPercent", PropertyType="System.Double", UseMsBackingForGet=true)]
  double MaxTimeShiftinPercent
  { get; set; }

  [MsBackedProperty(PropertyName="UseCeSpecicModel", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseCeSpecicModel
  { get; set; }

  /// <summary>
  /// AlignmentTimeRangeMin has no attribute while AlignmentTimeRangeMax has one.
  /// UseAlignmentTimeRange, also without an attribute, is the boolean that sits beside them.
  /// </summary>
  double AlignmentTimeRangeMin
  { get; set; }

  [MsBackedProperty(PropertyName="AlignmentTimeRangeMax", PropertyType="System.Double", UseMsBackingForGet=true)]
  double AlignmentTimeRangeMax
  { get; set; }

  new IPSetChromAlignment Clone();
  bool Equals(IPSetChromAlignment other);
  
}; // IPSetChromAlignment
}
