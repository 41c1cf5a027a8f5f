/*
 * Groups eleven boolean Show flags for an analysis report. Each flag is a read/write property
 * whose attribute gives its own name and System.Boolean. Three Preset methods sit beside the
 * flags, and Clone and Equals overloads are typed to this interface.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetAnalysisReportSettings : IParameterSet

{
  /// <summary>
  /// Each of the eleven flags is independent, so setting one changes no other through this
  /// interface.
  /// </summary>
  [MsBackedProperty(PropertyName="ShowUserChromatograms", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowUserChromatograms
  { get; set; }

  [MsBackedProperty(PropertyName="ShowChromPeakTables", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowChromPeakTables
  { get; set; }

  [MsBackedProperty(PropertyName="ShowUserSpectra", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowUserSpectra
  { get; set; }

  [MsBackedProperty(PropertyName="ShowSpecPeakTables", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowSpecPeakTables
  { get; set; }

  [MsBackedProperty(PropertyName="ShowLibrarySpectrum", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowLibrarySpectrum
  { get; set; }

  [MsBackedProperty(PropertyName="ShowDifferenceSpectrum", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowDifferenceSpectrum
  { get; set; }

  [MsBackedProperty(PropertyName="ShowCpdChromatograms", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowCpdChromatograms
  { get; set; }

  [MsBackedProperty(PropertyName="ShowCpdSpectra", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowCpdSpectra
  { get; set; }

  [MsBackedProperty(PropertyName="ShowCpdChromPeakTables", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowCpdChromPeakTables
  { get; set; }

  [MsBackedProperty(PropertyName="ShowCpdSpectraPeakTables", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowCpdSpectraPeakTables
  { get; set; }

  [MsBackedProperty(PropertyName="ShowSignalToNoiseResultTables", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ShowSignalToNoiseResultTables
  { get; set; }


  /// <summary>
  /// The three Preset methods take no arguments and return nothing. A caller learns what a preset
  /// chose only by reading the Show flags back afterwards. If a caller sets single flags first and
  /// then calls a preset, the result depends on which flags that preset writes.
  /// </summary>
  void PresetSimpleSelections();
  void PresetStandardSelections();
  void PresetDetailedSelections();
  /// <summary>
  /// Hides the inherited Clone so the copy comes back as this interface.
  /// </summary>
  new IPSetAnalysisReportSettings Clone();
  bool Equals(IPSetAnalysisReportSettings other);
  
}; // IPSetAnalysisReportSettings
}
