/*
 * Holds one attributed string, DatabasePath, plus Clone and Equals overloads typed to this
 * interface.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetCpdDatabase : IParameterSet

{
  [MsBackedProperty(PropertyName="DatabasePath", PropertyType="System.String", UseMsBackingForGet=true)]
  string DatabasePath
  { get; set; }

  new IPSetCpdDatabase Clone();
  bool Equals(IPSetCpdDatabase other);
  
}; // IPSetCpdDatabase
}
