/*
 * Chooses what a compound report shows. That includes a compound table sorted by a ResultAttribute
 * in either direction, and user and compound chromatograms that can be overlaid. It also covers
 * full, library, difference and zoomed MS spectra with left and right zoom padding, MS and MS/MS
 * peak tables, predicted isotope tables and overlays, and whether unidentified compounds get
 * details. Three Preset methods match those on IPSetAnalysisReportSettings.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetCompoundReportSettings : IParameterSet

{
  /// <summary>
  /// ShowCompoundTable is the only member here without the backing attribute.
  /// </summary>
  bool ShowCompoundTable
  { get; set; }

  [MsBackedProperty(PropertyName="SortCpdTableBy", PropertyType="Agilent.MassSpectrometry.DataAnalysis.ResultAttribute", UseMsBackingForGet=true)]
  ResultAttribute SortCpdTableBy
  { get; set; }

  /// <summary>
  /// SortCpdTableBy and SortIncreasing are independent properties. One holds the sort key and the
  /// other a direction flag.
  /// </summary>
  [MsBackedProperty(PropertyName="SortIncreasing", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool SortIncreasing
  { get; set; }

  [MsBackedProperty(PropertyName="ShowUserChromatograms", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowUserChromatograms
  { get; set; }

  [MsBackedProperty(PropertyName="ShowCpdChroms", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowCpdChroms
  { get; set; }

  [MsBackedProperty(PropertyName="OverlayCpdChroms", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool OverlayCpdChroms
  { get; set; }

  [MsBackedProperty(PropertyName="ShowFullMSSpectrum", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowFullMSSpectrum
  { get; set; }

  [MsBackedProperty(PropertyName="ShowLibrarySpectrum", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowLibrarySpectrum
  { get; set; }

  [MsBackedProperty(PropertyName="ShowDifferenceSpectrum", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowDifferenceSpectrum
  { get; set; }

  [MsBackedProperty(PropertyName="ShowMSPeakTable", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowMSPeakTable
  { get; set; }

  [MsBackedProperty(PropertyName="ShowPredictedIsotopeTable", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowPredictedIsotopeTable
  { get; set; }

  [MsBackedProperty(PropertyName="ShowZoomedInMSSpectrum", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowZoomedInMSSpectrum
  { get; set; }

  /// <summary>
  /// Left and right padding are separate doubles, so the zoomed spectrum's window can be padded by
  /// different amounts on each side.
  /// </summary>
  [MsBackedProperty(PropertyName="LeftZoomPadding", PropertyType="System.Double", UseMsBackingForGet=true)]
  double LeftZoomPadding
  { get; set; }

  [MsBackedProperty(PropertyName="RightZoomPadding", PropertyType="System.Double", UseMsBackingForGet=true)]
  double RightZoomPadding
  { get; set; }

  [MsBackedProperty(PropertyName="OverlayIsotopePredictions", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool OverlayIsotopePredictions
  { get; set; }

  [MsBackedProperty(PropertyName="ShowFullMSMSSpectrum", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowFullMSMSSpectrum
  { get; set; }

  [MsBackedProperty(PropertyName="ShowMSMSPeakTable", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowMSMSPeakTable
  { get; set; }

  [MsBackedProperty(PropertyName="ExcludeUnIdentifiedCompoundsDetails", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ExcludeUnIdentifiedCompoundsDetails
  { get; set; }


  /// <summary>
  /// Like the analysis-report presets, these take nothing and return nothing. Whatever they change
  /// shows only in the flags read afterwards.
  /// </summary>
  void PresetSimpleSelections();
  void PresetStandardSelections();
  void PresetDetailedSelections();
  new IPSetCompoundReportSettings Clone();
  bool Equals(IPSetCompoundReportSettings other);
  
}; // IPSetCompoundReportSettings
}
