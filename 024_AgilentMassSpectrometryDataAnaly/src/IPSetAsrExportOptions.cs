/*
 * Declares a parameter set with one attributed double, PeakWindow, plus Clone and Equals typed to
 * this interface.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetAsrExportOptions : IParameterSet

{
  [MsBackedProperty(PropertyName="PeakWindow", PropertyType="System.Double", UseMsBackingForGet=true)]
  double PeakWindow
  { get; set; }

  new IPSetAsrExportOptions Clone();
  bool Equals(IPSetAsrExportOptions other);
  
}; // IPSetAsrExportOptions
}
