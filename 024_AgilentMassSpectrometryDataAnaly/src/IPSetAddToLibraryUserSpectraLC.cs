/*
 * Declares what an LC library entry built from user spectra holds: four strings (name, formula,
 * CAS id, description) and two doubles (retention time, mass). Each is a read/write property whose
 * attribute repeats the member name and its type as strings. The compiler does not check those
 * strings, so a rename or type change must be copied into them by hand.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetAddToLibraryUserSpectraLC : IPSetAddToLibraryLC, IParameterSet

{
  [MsBackedProperty(PropertyName="CompoundName", PropertyType="System.String", UseMsBackingForGet=true)]
  string CompoundName
  { get; set; }

  [MsBackedProperty(PropertyName="Formula", PropertyType="System.String", UseMsBackingForGet=true)]
  string Formula
  { get; set; }

  [MsBackedProperty(PropertyName="CasId", PropertyType="System.String", UseMsBackingForGet=true)]
  string CasId
  { get; set; }

  [MsBackedProperty(PropertyName="Description", PropertyType="System.String", UseMsBackingForGet=true)]
  string Description
  { get; set; }

  [MsBackedProperty(PropertyName="RetentionTime", PropertyType="System.Double", UseMsBackingForGet=true)]
  double RetentionTime
  { get; set; }

  [MsBackedProperty(PropertyName="Mass", PropertyType="System.Double", UseMsBackingForGet=true)]
  double Mass
  { get; set; }

  /// <summary>
  /// The new modifier hides the Clone inherited through the base interfaces, so the result comes
  /// back typed as this interface and needs no cast.
  /// </summary>
  new IPSetAddToLibraryUserSpectraLC Clone();
  /// <summary>
  /// Takes this interface as its parameter, so a call with an argument of this static type binds
  /// here rather than to object.Equals.
  /// </summary>
  bool Equals(IPSetAddToLibraryUserSpectraLC other);
  
}; // IPSetAddToLibraryUserSpectraLC
}
