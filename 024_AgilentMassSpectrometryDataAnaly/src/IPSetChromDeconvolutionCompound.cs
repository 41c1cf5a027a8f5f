/*
 * Holds four thresholds for deconvolved compounds: minimum percent height, minimum absolute
 * height, relative area and absolute area. Each is paired with an Enable flag, and a flag and its
 * value are set separately.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetChromDeconvolutionCompound : IParameterSet

{
  [MsBackedProperty(PropertyName="MinimumPercentHeight", PropertyType="System.Double", UseMsBackingForGet=true)]
  double MinimumPercentHeight
  { get; set; }

  /// <summary>
  /// The backing attributes are uneven here. EnableMinimumPercentHeight, MinimumAbsoluteHeight and
  /// AbsoluteArea have none, while each of their partners does.
  /// </summary>
  bool EnableMinimumPercentHeight
  { get; set; }

  [MsBackedProperty(PropertyName="EnableMinimumAbsoluteHeight", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool EnableMinimumAbsoluteHeight
  { get; set; }

  [MsBackedProperty(PropertyName="RelativeArea", PropertyType="System.Double", UseMsBackingForGet=true)]
  double RelativeArea
  { get; set; }

  [MsBackedProperty(PropertyName="EnableRelativeArea", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool EnableRelativeArea
  { get; set; }

  [MsBackedProperty(PropertyName="EnableAbsoluteArea", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool EnableAbsoluteArea
  { get; set; }

  double MinimumAbsoluteHeight
  { get; set; }

  double AbsoluteArea
  { get; set; }

  new IPSetChromDeconvolutionCompound Clone();
  bool Equals(IPSetChromDeconvolutionCompound other);
  
}; // IPSetChromDeconvolutionCompound
}
