/*
 * Holds options shared across reports. It covers orientation and page size, and caps on
 * chromatogram peaks, spectrum peaks and identification hits, each with a Limit flag beside a long
 * maximum. It also has hide-empty-columns and sample-information toggles, and six plot-limit
 * ranges, each paired with a Use flag. Most members carry the backing attribute.
 * LimitIdentificationHits, MaxIdentificationHits and CpdChromPlotLimits do not, although their
 * siblings do.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetCommonReportSettings : IParameterSet

{
  [MsBackedProperty(PropertyName="Orientation", PropertyType="Agilent.MassSpectrometry.DataAnalysis.ReportOrientationType", UseMsBackingForGet=true)]
  ReportOrientationType Orientation
  { get; set; }

  [MsBackedProperty(PropertyName="PageSize", PropertyType="Agilent.MassSpectrometry.DataAnalysis.ReportPageSize", UseMsBackingForGet=true)]
  ReportPageSize PageSize
  { get; set; }

  /// <summary>
  /// LimitChromPeaks and MaxChromPeaks are separate properties, so reading the maximum does not
  /// tell you whether the cap is on.
  /// </summary>
  [MsBackedProperty(PropertyName="LimitChromPeaks", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool LimitChromPeaks
  { get; set; }

  /// <summary>
  /// Declared long and tagged System.Int64. The compiler does not check the string, so a type
  /// change must be copied into it by hand.
  /// </summary>
  [MsBackedProperty(PropertyName="MaxChromPeaks", PropertyType="System.Int64", UseMsBackingForGet=true)]
  long MaxChromPeaks
  { get; set; }

  [MsBackedProperty(PropertyName="LimitSpectrumPeaks", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool LimitSpectrumPeaks
  { get; set; }

  [MsBackedProperty(PropertyName="MaxSpectrumPeaks", PropertyType="System.Int64", UseMsBackingForGet=true)]
  long MaxSpectrumPeaks
  { get; set; }

  [MsBackedProperty(PropertyName="HideEmptyColumns", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool HideEmptyColumns
  { get; set; }

  [MsBackedProperty(PropertyName="ShowSampleInformation", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowSampleInformation
  { get; set; }

  /// <summary>
  /// The six Use flags match by name the six IRange properties declared below. Adding a new plot
  /// kind takes both halves.
  /// </summary>
  [MsBackedProperty(PropertyName="UseUserChromPlotLimits", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseUserChromPlotLimits
  { get; set; }

  [MsBackedProperty(PropertyName="UseCpdChromPlotLimits", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseCpdChromPlotLimits
  { get; set; }

  [MsBackedProperty(PropertyName="UseMsSpectrumPlotLimits", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseMsSpectrumPlotLimits
  { get; set; }

  [MsBackedProperty(PropertyName="UseMsMsSpectrumPlotLimits", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseMsMsSpectrumPlotLimits
  { get; set; }

  [MsBackedProperty(PropertyName="UseDeconvolutedSpectrumPlotLimits", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseDeconvolutedSpectrumPlotLimits
  { get; set; }

  [MsBackedProperty(PropertyName="UseUvSpectrumPlotLimits", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseUvSpectrumPlotLimits
  { get; set; }

  /// <summary>
  /// This pair has no backing attribute, unlike the chromatogram and spectrum caps above.
  /// </summary>
  bool LimitIdentificationHits
  { get; set; }

  long MaxIdentificationHits
  { get; set; }

  /// <summary>
  /// The ranges are typed as the IRange interface, so a setter receives whatever implementation the
  /// caller passes.
  /// </summary>
  [MsBackedProperty(PropertyName="UserChromPlotLimits", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange UserChromPlotLimits
  { get; set; }

  /// <summary>
  /// Of the six ranges, only CpdChromPlotLimits has no backing attribute.
  /// </summary>
  IRange CpdChromPlotLimits
  { get; set; }

  [MsBackedProperty(PropertyName="MsSpectrumPlotLimits", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange MsSpectrumPlotLimits
  { get; set; }

  [MsBackedProperty(PropertyName="MsMsSpectrumPlotLimits", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange MsMsSpectrumPlotLimits
  { get; set; }

  [MsBackedProperty(PropertyName="DeconvolutedSpectrumPlotLimits", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange DeconvolutedSpectrumPlotLimits
  { get; set; }

  [MsBackedProperty(PropertyName="UvSpectrumPlotLimits", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange UvSpectrumPlotLimits
  { get; set; }


  new IPSetCommonReportSettings Clone();
  bool Equals(IPSetCommonReportSettings other);
  
}; // IPSetCommonReportSettings
}
