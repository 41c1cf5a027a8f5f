/*
 * Configures a find-by-isotopologue run. It holds the target source, default positive and negative
 * ion species strings, abundance metric and EIC baseline enums, and a core-area threshold. It also
 * has the label atom and its purity, m/z tolerances in ppm and mDa, retention-time and coelution
 * thresholds, and charge and ion-count thresholds. Display preferences, a compound and time range
 * for manual extraction, and a logging switch complete it.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetFindByIsotopologue : IParameterSet

{
  [MsBackedProperty(PropertyName="TargetSource", PropertyType="System.String", UseMsBackingForGet=true)]
  string TargetSource
  { get; set; }

  [MsBackedProperty(PropertyName="DefaultIonSpeciesPos", PropertyType="System.String", UseMsBackingForGet=true)]
  string DefaultIonSpeciesPos
  { get; set; }

  [MsBackedProperty(PropertyName="DefaultIonSpeciesNeg", PropertyType="System.String", UseMsBackingForGet=true)]
  string DefaultIonSpeciesNeg
  { get; set; }

  [MsBackedProperty(PropertyName="IsotopologueAbundanceMetric", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IsotopologueAbundanceMetric", UseMsBackingForGet=true)]
  IsotopologueAbundanceMetric IsotopologueAbundanceMetric
  { get; set; }

  [MsBackedProperty(PropertyName="IsotopologueEicBaselineType", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IsotopologueEicBaselineType", UseMsBackingForGet=true)]
  IsotopologueEicBaselineType IsotopologueEicBaselineType
  { get; set; }

  [MsBackedProperty(PropertyName="EicCoreAreaThresholdPct", PropertyType="System.Double", UseMsBackingForGet=true)]
  double EicCoreAreaThresholdPct
  { get; set; }

  /// <summary>
  /// From LabelAtom onward only RtMatchTolerance carries the backing attribute, and the rest are
  /// plain properties.
  /// </summary>
  string LabelAtom
  { get; set; }

  double LabelIsotopePurity
  { get; set; }

  /// <summary>
  /// The two tolerances are doubles in different units. For scale, 5 ppm of m/z 400 is 400 × 5 /
  /// 1,000,000 = 0.002, which is 2 mDa.
  /// </summary>
  double MzMatchTolerancePpm
  { get; set; }

  double MzMatchToleranceMDa
  { get; set; }

  [MsBackedProperty(PropertyName="RtMatchTolerance", PropertyType="System.Double", UseMsBackingForGet=true)]
  double RtMatchTolerance
  { get; set; }

  double CoelutionThreshold
  { get; set; }

  /// <summary>
  /// ChargeState here is an int, while IPSetDeconvolution's ChargeState is an IRange.
  /// </summary>
  int ChargeState
  { get; set; }

  int AnchorIonThreshold
  { get; set; }

  int SumIonThreshold
  { get; set; }

  bool PreferProfile
  { get; set; }

  bool PreferRawSpectrumDisplay
  { get; set; }

  /// <summary>
  /// ManualExtractCompound and ManualExtractRtRange are reference-typed, unattributed, and set
  /// independently of each other.
  /// </summary>
  ICompound ManualExtractCompound
  { get; set; }

  IRange ManualExtractRtRange
  { get; set; }

  bool DoDetailLogging
  { get; set; }

  new IPSetFindByIsotopologue Clone();
  bool Equals(IPSetFindByIsotopologue other);
  
}; // IPSetFindByIsotopologue
}
