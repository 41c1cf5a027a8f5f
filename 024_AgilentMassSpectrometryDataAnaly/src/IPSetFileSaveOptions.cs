/*
 * Holds one attributed boolean, SaveCompleteResults, plus Clone and Equals overloads typed to this
 * interface.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetFileSaveOptions : IParameterSet

{
  [MsBackedProperty(PropertyName="SaveCompleteResults", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool SaveCompleteResults
  { get; set; }

  new IPSetFileSaveOptions Clone();
  bool Equals(IPSetFileSaveOptions other);
  
}; // IPSetFileSaveOptions
}
