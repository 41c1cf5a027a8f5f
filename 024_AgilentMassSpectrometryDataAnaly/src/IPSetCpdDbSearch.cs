/*
 * Sets how a compound database is searched. It holds which fields to search, and absolute and
 * relative mass tolerances with UseAbsoluteMassTolerance beside them. It also has a retention-time
 * tolerance, a hit cap, isotope ranking and a peak cap. Three flags say whether a simple ion mass
 * is tried as neutral, cation or anion, and a CCS tolerance percentage closes the list.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetCpdDbSearch : IParameterSet

{
  [MsBackedProperty(PropertyName="SearchFields", PropertyType="Agilent.MassSpectrometry.DataAnalysis.CpdDbSearchFields", UseMsBackingForGet=true)]
  CpdDbSearchFields SearchFields
  { get; set; }

  /// <summary>
  /// Both tolerances are separate properties next to the flag. AbsoluteMassTolerance has no
  /// attribute, while RelativeMassTolerance does.
  /// </summary>
  [MsBackedProperty(PropertyName="UseAbsoluteMassTolerance", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseAbsoluteMassTolerance
  { get; set; }

  double AbsoluteMassTolerance
  { get; set; }

  [MsBackedProperty(PropertyName="RelativeMassTolerance", PropertyType="System.Double", UseMsBackingForGet=true)]
  double RelativeMassTolerance
  { get; set; }

  double RetentionTimeTolerance
  { get; set; }

  [MsBackedProperty(PropertyName="LimitNumberOfHits", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool LimitNumberOfHits
  { get; set; }

  /// <summary>
  /// MaxHits is a long tagged System.Int64, and LimitNumberOfHits is set separately from it.
  /// </summary>
  [MsBackedProperty(PropertyName="MaxHits", PropertyType="System.Int64", UseMsBackingForGet=true)]
  long MaxHits
  { get; set; }

  /// <summary>
  /// UseIsotopeRanking and MaxPeaksToSearch have no backing attribute.
  /// </summary>
  bool UseIsotopeRanking
  { get; set; }

  long MaxPeaksToSearch
  { get; set; }

  /// <summary>
  /// These are three independent flags, so any combination can be set at once. Only the cation flag
  /// has no attribute.
  /// </summary>
  [MsBackedProperty(PropertyName="SearchSimpleIonMassAsNeutral", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool SearchSimpleIonMassAsNeutral
  { get; set; }

  bool SearchSimpleIonMassAsCation
  { get; set; }

  [MsBackedProperty(PropertyName="SearchSimpleIonMassAsAnion", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool SearchSimpleIonMassAsAnion
  { get; set; }

  new IPSetCpdDbSearch Clone();
  bool Equals(IPSetCpdDbSearch other);
  
/// <summary>
/// CCS State CCS tolerance percentage
/// </summary>
  [MsBackedProperty(PropertyName="ImCCSTolerance", PropertyType="System.Double", UseMsBackingForGet=true)]
  double ImCCSTolerance
  { get; set; }


}; // IPSetCpdDbSearch
}
