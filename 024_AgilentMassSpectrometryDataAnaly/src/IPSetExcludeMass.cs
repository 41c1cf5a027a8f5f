/*
 * Describes masses to exclude. It holds a RangeCollection of ranges, single-m/z expansion widths
 * in m/z, ppm or asymmetric low/high next to an expansion mode, and an ExcludeMasses switch.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetExcludeMass : IParameterSet

{
  [MsBackedProperty(PropertyName="ExcludeMassRanges", PropertyType="Agilent.MassSpectrometry.DataAnalysis.RangeCollection", UseMsBackingForGet=true)]
  RangeCollection ExcludeMassRanges
  { get; set; }

  /// <summary>
  /// These width members repeat those of IPSetExtractChrom. Here SingleMzWidth has no backing
  /// attribute, while there it has one.
  /// </summary>
  double SingleMzWidth
  { get; set; }

  double SinglePpmWidth
  { get; set; }

  [MsBackedProperty(PropertyName="AsymmetricMzWidthLow", PropertyType="System.Double", UseMsBackingForGet=true)]
  double AsymmetricMzWidthLow
  { get; set; }

  double AsymmetricMzWidthHigh
  { get; set; }

  [MsBackedProperty(PropertyName="SingleMzExpansionMode", PropertyType="Agilent.MassSpectrometry.DataAnalysis.SingleMzExpansionMode", UseMsBackingForGet=true)]
  SingleMzExpansionMode SingleMzExpansionMode
  { get; set; }

  bool ExcludeMasses
  { get; set; }

  new IPSetExcludeMass Clone();
  bool Equals(IPSetExcludeMass other);
  
}; // IPSetExcludeMass
}
