/*
 * Gathers charge-state assignment options: absolute and relative tolerances, a min/max charge pair
 * with a limit switch, the C13 restriction, an isotope model, and deisotoping switches with an
 * abundance-summing flag. It also holds an ion-count threshold and limits on component and largest
 * peaks. Most members carry the backing attribute, typed System.Int64 for long and System.Double
 * for double. ChargeStateRange and PeptideAdduct have no attribute. MinimumChargeState,
 * MaximumChargeState and ChargeStateRange all describe charge bounds, but the interface does not
 * tie them together.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetChargeStateAssignment : IParameterSet

{
  [MsBackedProperty(PropertyName="AbsoluteTolerance", PropertyType="System.Double", UseMsBackingForGet=true)]
  double AbsoluteTolerance
  { get; set; }

  [MsBackedProperty(PropertyName="RelativeTolerance", PropertyType="System.Double", UseMsBackingForGet=true)]
  double RelativeTolerance
  { get; set; }

  /// <summary>
  /// The switch and MaximumChargeState are separate properties. Reading the maximum does not tell
  /// you whether the limit is on.
  /// </summary>
  [MsBackedProperty(PropertyName="LimitMaxChargeState", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool LimitMaxChargeState
  { get; set; }

  /// <summary>
  /// Declared long and tagged System.Int64. The compiler does not check the string, so the two must
  /// be changed together.
  /// </summary>
  [MsBackedProperty(PropertyName="MaximumChargeState", PropertyType="System.Int64", UseMsBackingForGet=true)]
  long MaximumChargeState
  { get; set; }

  [MsBackedProperty(PropertyName="MinimumChargeState", PropertyType="System.Int64", UseMsBackingForGet=true)]
  long MinimumChargeState
  { get; set; }

  [MsBackedProperty(PropertyName="RestrictToC13", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool RestrictToC13
  { get; set; }

  [MsBackedProperty(PropertyName="Deisotope", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool Deisotope
  { get; set; }

  [MsBackedProperty(PropertyName="RecomputeOnChangedPeakList", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool RecomputeOnChangedPeakList
  { get; set; }

  [MsBackedProperty(PropertyName="TreatUnknownAsSinglyCharged", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool TreatUnknownAsSinglyCharged
  { get; set; }

  [MsBackedProperty(PropertyName="IsotopeModel", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IsotopeModelType", UseMsBackingForGet=true)]
  IsotopeModelType IsotopeModel
  { get; set; }

  /// <summary>
  /// Clone and Equals sit in the middle of the member list. In an interface their position has no
  /// effect.
  /// </summary>
  new IPSetChargeStateAssignment Clone();
  bool Equals(IPSetChargeStateAssignment other);

/// <summary>
/// For deisotope
/// </summary>
  [MsBackedProperty(PropertyName="SumDeisotopedAbundances", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool SumDeisotopedAbundances
  { get; set; }

  [MsBackedProperty(PropertyName="IonCountThreshold", PropertyType="System.Int64", UseMsBackingForGet=true)]
  long IonCountThreshold
  { get; set; }

  [MsBackedProperty(PropertyName="LimitComponentPeak", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool LimitComponentPeak
  { get; set; }

  /// <summary>
  /// LimitLargestPeakPeak is a boolean and LargestPeakPeak a double. Like the charge limit, the
  /// switch and its value are read separately.
  /// </summary>
  [MsBackedProperty(PropertyName="LimitLargestPeakPeak", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool LimitLargestPeakPeak
  { get; set; }

  [MsBackedProperty(PropertyName="LargestPeakPeak", PropertyType="System.Double", UseMsBackingForGet=true)]
  double LargestPeakPeak
  { get; set; }


  /// <summary>
  /// ChargeStateRange also describes charge bounds but has no backing attribute, unlike
  /// MinimumChargeState and MaximumChargeState.
  /// </summary>
  IRange ChargeStateRange
  { get; set; }

  /// <summary>
  /// PeptideAdduct has no backing attribute either.
  /// </summary>
  PeptideAdduct PeptideAdduct
  { get; set; }

}; // IPSetChargeStateAssignment
}
