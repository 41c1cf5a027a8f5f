/*
 * Pairs a plot item type and a chromatogram/spectrum type string with an ILineDefinition. All
 * three are attributed, and Clone and Equals are typed to this interface.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetColorByPlots : IParameterSet

{
  [MsBackedProperty(PropertyName="PlotItemType", PropertyType="Agilent.MassSpectrometry.DataAnalysis.ItemType", UseMsBackingForGet=true)]
  ItemType PlotItemType
  { get; set; }

  /// <summary>
  /// ChromSpecType is a plain string, so any matching against it happens in the implementation.
  /// </summary>
  [MsBackedProperty(PropertyName="ChromSpecType", PropertyType="System.String", UseMsBackingForGet=true)]
  string ChromSpecType
  { get; set; }

  [MsBackedProperty(PropertyName="PlotLineDefinition", PropertyType="Agilent.MassSpectrometry.DataAnalysis.ILineDefinition", UseMsBackingForGet=true)]
  ILineDefinition PlotLineDefinition
  { get; set; }


  new IPSetColorByPlots Clone();
  bool Equals(IPSetColorByPlots other);
  
}; // IPSetColorByPlots
}
