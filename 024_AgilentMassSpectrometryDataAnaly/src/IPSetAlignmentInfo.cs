/*
 * Declares alignment tolerances as five attributed doubles: a mass window in ppm and in Da, a
 * retention-time window as a percent and in minutes, and a minimum dot product.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetAlignmentInfo : IParameterSet

{
  /// <summary>
  /// The ppm and Da windows are independent properties, and nothing here says which one applies.
  /// For scale, 10 ppm of 500 is 500 × 10 / 1,000,000 = 0.005.
  /// </summary>
  [MsBackedProperty(PropertyName="MassWindowPpm", PropertyType="System.Double", UseMsBackingForGet=true)]
  double MassWindowPpm
  { get; set; }

  [MsBackedProperty(PropertyName="MassWindowDa", PropertyType="System.Double", UseMsBackingForGet=true)]
  double MassWindowDa
  { get; set; }

  [MsBackedProperty(PropertyName="RTPercent", PropertyType="System.Double", UseMsBackingForGet=true)]
  double RTPercent
  { get; set; }

  [MsBackedProperty(PropertyName="RTMinutes", PropertyType="System.Double", UseMsBackingForGet=true)]
  double RTMinutes
  { get; set; }

  [MsBackedProperty(PropertyName="MinDotProduct", PropertyType="System.Double", UseMsBackingForGet=true)]
  double MinDotProduct
  { get; set; }

  new IPSetAlignmentInfo Clone();
  bool Equals(IPSetAlignmentInfo other);
  
}; // IPSetAlignmentInfo
}
