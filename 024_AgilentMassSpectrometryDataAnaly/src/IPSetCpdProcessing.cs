/*
 * Collects the compound-processing switches. It covers the mining algorithm and workflow, and
 * whether to run database search, DoMfg, sequence matching and library search. It also says which
 * chromatograms to extract (TIC, BPC, TWC, signal), with a BPC m/z range and a signal device type.
 * Finally it holds the chromatogram polarity, a show-only-identified switch and the overall ID
 * score choice.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetCpdProcessing : IParameterSet

{
  [MsBackedProperty(PropertyName="CpdMiningAlgorithm", PropertyType="Agilent.MassSpectrometry.DataAnalysis.CpdMiningAlgorithm", UseMsBackingForGet=true)]
  CpdMiningAlgorithm CpdMiningAlgorithm
  { get; set; }

  [MsBackedProperty(PropertyName="QualWorkflows", PropertyType="Agilent.MassSpectrometry.DataAnalysis.QualWorkflows", UseMsBackingForGet=true)]
  QualWorkflows QualWorkflows
  { get; set; }

  [MsBackedProperty(PropertyName="DoDbSearch", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool DoDbSearch
  { get; set; }

  [MsBackedProperty(PropertyName="DoMfg", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool DoMfg
  { get; set; }

  /// <summary>
  /// SkipMfgForPeaksWithFormulas sits next to DoMfg but is a separate boolean. Like
  /// ChromatogramPolarity, ExtractTWC and ShowOnlyIdentifiedCpds, it has no backing attribute.
  /// </summary>
  bool SkipMfgForPeaksWithFormulas
  { get; set; }

  IonPolarity ChromatogramPolarity
  { get; set; }

  [MsBackedProperty(PropertyName="ExtractTIC", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ExtractTIC
  { get; set; }

  [MsBackedProperty(PropertyName="ExtractBPC", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ExtractBPC
  { get; set; }

  bool ExtractTWC
  { get; set; }

  [MsBackedProperty(PropertyName="ExtractSignal", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ExtractSignal
  { get; set; }

  /// <summary>
  /// The attribute names the concrete RangeCollection class, not an interface, so changing the
  /// declared type also means editing that string.
  /// </summary>
  [MsBackedProperty(PropertyName="BpcMzRange", PropertyType="Agilent.MassSpectrometry.DataAnalysis.RangeCollection", UseMsBackingForGet=true)]
  RangeCollection BpcMzRange
  { get; set; }

  [MsBackedProperty(PropertyName="SignalDeviceType", PropertyType="Agilent.MassSpectrometry.DataAnalysis.DeviceType", UseMsBackingForGet=true)]
  DeviceType SignalDeviceType
  { get; set; }

  [MsBackedProperty(PropertyName="MatchSequences", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool MatchSequences
  { get; set; }

  bool ShowOnlyIdentifiedCpds
  { get; set; }

  [MsBackedProperty(PropertyName="DoLibrarySearch", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool DoLibrarySearch
  { get; set; }

  [MsBackedProperty(PropertyName="OverallIDScoreChoice", PropertyType="Agilent.MassSpectrometry.DataAnalysis.OverallIDScoreChoice", UseMsBackingForGet=true)]
  OverallIDScoreChoice OverallIDScoreChoice
  { get; set; }



  new IPSetCpdProcessing Clone();
  bool Equals(IPSetCpdProcessing other);
  
}; // IPSetCpdProcessing
}
