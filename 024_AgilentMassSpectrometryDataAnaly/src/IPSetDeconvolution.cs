/*
 * Gathers the deconvolution inputs. It covers a mass range with an auto-detect option and a mass
 * step, an SNR threshold, an optional m/z range limit, and isotope width by type or specified
 * value. It also holds ion species, average mass, minimum consecutive ion set, protein fit score
 * and percent height threshold, and EIC extraction. The rest are singlet width or resolution,
 * iteration count, algorithm choice, baseline subtraction with a cut-off factor, an
 * isotopically-resolved flag and a charge-state range.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetDeconvolution : IParameterSet

{
  /// <summary>
  /// MassRange and AutoDetectMassRange are separate properties, and only the range carries the
  /// attribute.
  /// </summary>
  [MsBackedProperty(PropertyName="MassRange", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange MassRange
  { get; set; }

  AutoDetectMassRangeOption AutoDetectMassRange
  { get; set; }

  [MsBackedProperty(PropertyName="MassStep", PropertyType="System.Double", UseMsBackingForGet=true)]
  double MassStep
  { get; set; }

  [MsBackedProperty(PropertyName="SnrThreshold", PropertyType="System.Double", UseMsBackingForGet=true)]
  double SnrThreshold
  { get; set; }

  /// <summary>
  /// LimitMzRange has no attribute while MzRange has one. The flag and the range are set
  /// independently.
  /// </summary>
  bool LimitMzRange
  { get; set; }

  [MsBackedProperty(PropertyName="MzRange", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange MzRange
  { get; set; }

  [MsBackedProperty(PropertyName="IsotopeWidthType", PropertyType="Agilent.MassSpectrometry.DataAnalysis.DeconvolutionIsotopeWidthType", UseMsBackingForGet=true)]
  DeconvolutionIsotopeWidthType IsotopeWidthType
  { get; set; }

  /// <summary>
  /// SpecifiedIsotopeWidth sits beside IsotopeWidthType but has no attribute.
  /// </summary>
  double SpecifiedIsotopeWidth
  { get; set; }

  /// <summary>
  /// The attribute spells the full generic type with its argument namespace-qualified, so a change
  /// to the element type must be copied into it by hand.
  /// </summary>
  [MsBackedProperty(PropertyName="IonSpecies", PropertyType="Agilent.MassSpectrometry.DataAnalysis.ICoreList<Agilent.MassSpectrometry.DataAnalysis.ISpeciesDefinition>", UseMsBackingForGet=true)]
  ICoreList<ISpeciesDefinition> IonSpecies
  { get; set; }

  [MsBackedProperty(PropertyName="AverageMass", PropertyType="System.Double", UseMsBackingForGet=true)]
  double AverageMass
  { get; set; }

  long MinimumConsecutiveIonSet
  { get; set; }

  [MsBackedProperty(PropertyName="MinimumProteinFitScore", PropertyType="System.Int64", UseMsBackingForGet=true)]
  long MinimumProteinFitScore
  { get; set; }

  double MinimumPercentHeightThreshold
  { get; set; }

  [MsBackedProperty(PropertyName="ExtractEIC", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ExtractEIC
  { get; set; }

  /// <summary>
  /// SingletIsWidth, WidthType, SingletWidth and SingletResolution all describe singlet handling,
  /// but nothing here ties them together. Only SingletIsWidth has no attribute.
  /// </summary>
  bool SingletIsWidth
  { get; set; }

  [MsBackedProperty(PropertyName="WidthType", PropertyType="Agilent.MassSpectrometry.DataAnalysis.SingletWidthType", UseMsBackingForGet=true)]
  SingletWidthType WidthType
  { get; set; }

  [MsBackedProperty(PropertyName="SingletWidth", PropertyType="System.Double", UseMsBackingForGet=true)]
  double SingletWidth
  { get; set; }

  [MsBackedProperty(PropertyName="SingletResolution", PropertyType="System.Double", UseMsBackingForGet=true)]
  double SingletResolution
  { get; set; }

  /// <summary>
  /// NumberOfIterations is a long tagged System.Int64.
  /// </summary>
  [MsBackedProperty(PropertyName="NumberOfIterations", PropertyType="System.Int64", UseMsBackingForGet=true)]
  long NumberOfIterations
  { get; set; }

  [MsBackedProperty(PropertyName="DeconvolutionAlgorithm", PropertyType="Agilent.MassSpectrometry.DataAnalysis.DeconvolutionAlgorithmType", UseMsBackingForGet=true)]
  DeconvolutionAlgorithmType DeconvolutionAlgorithm
  { get; set; }

  [MsBackedProperty(PropertyName="SubtractBaseline", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool SubtractBaseline
  { get; set; }

  [MsBackedProperty(PropertyName="BaselineCutOffFactor", PropertyType="System.Double", UseMsBackingForGet=true)]
  double BaselineCutOffFactor
  { get; set; }

  bool IsotopicallyResolvedPeaks
  { get; set; }

  /// <summary>
  /// ChargeState here is an IRange, unlike the int ChargeState in IPSetFindByIsotopologue.
  /// </summary>
  [MsBackedProperty(PropertyName="ChargeState", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange ChargeState
  { get; set; }

  new IPSetDeconvolution Clone();
  bool Equals(IPSetDeconvolution other);
  
}; // IPSetDeconvolution
}
