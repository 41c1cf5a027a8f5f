/*
 * Configures compound correlation. It holds relative and absolute windows for retention-time and
 * mass alignment, and retention-time correction with relative and absolute tolerances and a
 * standards switch. It also has abundance normalization with a standards switch and a standard's
 * mass and time, and a caller-typed list of IPSetMassRT entries. Each relative value here has no
 * backing attribute while its absolute partner has one.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetCpdCorrelation : IParameterSet

{
  double RelativeRTAlignWindow
  { get; set; }

  [MsBackedProperty(PropertyName="AbsoluteRTAlignWindow", PropertyType="System.Double", UseMsBackingForGet=true)]
  double AbsoluteRTAlignWindow
  { get; set; }

  double RelativeMassAlignWindow
  { get; set; }

  [MsBackedProperty(PropertyName="AbsoluteMassAlignWindow", PropertyType="System.Double", UseMsBackingForGet=true)]
  double AbsoluteMassAlignWindow
  { get; set; }

  [MsBackedProperty(PropertyName="DoRTCorrection", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool DoRTCorrection
  { get; set; }

  double RelativeRTTolerance
  { get; set; }

  [MsBackedProperty(PropertyName="AbsoluteRTTolerance", PropertyType="System.Double", UseMsBackingForGet=true)]
  double AbsoluteRTTolerance
  { get; set; }

  [MsBackedProperty(PropertyName="UseStdsForRTCorrection", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseStdsForRTCorrection
  { get; set; }

  bool DoAbundNormalization
  { get; set; }

  [MsBackedProperty(PropertyName="UseStdsForNormalization", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseStdsForNormalization
  { get; set; }

  /// <summary>
  /// NormStdMass and NormStdRT together locate one standard. Only NormStdRT is attributed.
  /// </summary>
  double NormStdMass
  { get; set; }

  [MsBackedProperty(PropertyName="NormStdRT", PropertyType="System.Double", UseMsBackingForGet=true)]
  double NormStdRT
  { get; set; }


  /// <summary>
  /// Get and Set are separate calls, with the element type chosen by the caller. The interface does
  /// not say whether edits to the returned list reach this object without SetMassRTs.
  /// </summary>
  ICoreList<T> GetMassRTs<T>() where T : IPSetMassRT;

  void SetMassRTs<T>(ICoreList<T> rTCorrStdListList) where T : IPSetMassRT;


  new IPSetCpdCorrelation Clone();
  bool Equals(IPSetCpdCorrelation other);
  
}; // IPSetCpdCorrelation
}
