/*
 * Describes one spectrum extraction. It covers averaging, scan IDs, cycle-based extraction, a scan
 * method number, the spectrum type, and scan and mass ranges. It also carries the MS filters and
 * instrument ranges found in IPSetExtractChrom, a storage type, a mass-units flag, and a UV device
 * name with ordinal.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetExtractSpectrum : IParameterSet

{
  [MsBackedProperty(PropertyName="AverageSpectrum", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool AverageSpectrum
  { get; set; }

  /// <summary>
  /// ScanIds is a List of Int32 with no backing attribute. It is the member the
  /// System.Collections.Generic using serves.
  /// </summary>
  List<Int32> ScanIds
  { get; set; }

  [MsBackedProperty(PropertyName="ExtractByCycle", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool ExtractByCycle
  { get; set; }

  /// <summary>
  /// ScanMethodNumber is a long with no attribute.
  /// </summary>
  long ScanMethodNumber
  { get; set; }

  [MsBackedProperty(PropertyName="SpectrumType", PropertyType="Agilent.MassSpectrometry.DataAnalysis.SpecType", UseMsBackingForGet=true)]
  SpecType SpectrumType
  { get; set; }

  /// <summary>
  /// ScanRange has the same name as IPSetExtractChrom.ScanRange but not the same type:
  /// RangeCollection here, IRange there.
  /// </summary>
  [MsBackedProperty(PropertyName="ScanRange", PropertyType="Agilent.MassSpectrometry.DataAnalysis.RangeCollection", UseMsBackingForGet=true)]
  RangeCollection ScanRange
  { get; set; }

  [MsBackedProperty(PropertyName="MassRange", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange MassRange
  { get; set; }

  [MsBackedProperty(PropertyName="MSLevelFilter", PropertyType="Agilent.MassSpectrometry.DataAnalysis.MSLevel", UseMsBackingForGet=true)]
  MSLevel MSLevelFilter
  { get; set; }

  [MsBackedProperty(PropertyName="MSScanTypeFilter", PropertyType="Agilent.MassSpectrometry.DataAnalysis.MSScanType", UseMsBackingForGet=true)]
  MSScanType MSScanTypeFilter
  { get; set; }

  [MsBackedProperty(PropertyName="MzOfInterestFilter", PropertyType="Agilent.MassSpectrometry.DataAnalysis.RangeCollection", UseMsBackingForGet=true)]
  RangeCollection MzOfInterestFilter
  { get; set; }

  [MsBackedProperty(PropertyName="IonPolarityFilter", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IonPolarity", UseMsBackingForGet=true)]
  IonPolarity IonPolarityFilter
  { get; set; }

  [MsBackedProperty(PropertyName="FragmentorVoltage", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange FragmentorVoltage
  { get; set; }

  [MsBackedProperty(PropertyName="CollisionEnergy", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange CollisionEnergy
  { get; set; }

  [MsBackedProperty(PropertyName="CompensationField", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange CompensationField
  { get; set; }

  /// <summary>
  /// Of the four instrument ranges, only DispersionField has no attribute here.
  /// </summary>
  IRange DispersionField
  { get; set; }

  [MsBackedProperty(PropertyName="IonizationMode", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IonizationMode", UseMsBackingForGet=true)]
  IonizationMode IonizationMode
  { get; set; }

  [MsBackedProperty(PropertyName="DesiredMSStorage", PropertyType="Agilent.MassSpectrometry.DataAnalysis.DesiredMSStorageType", UseMsBackingForGet=true)]
  DesiredMSStorageType DesiredMSStorage
  { get; set; }

  /// <summary>
  /// MassUnits is an unattributed bool. Its name gives no unit, so what true means is left to the
  /// implementation.
  /// </summary>
  bool MassUnits
  { get; set; }

  [MsBackedProperty(PropertyName="UVDeviceName", PropertyType="System.String", UseMsBackingForGet=true)]
  string UVDeviceName
  { get; set; }

  /// <summary>
  /// OrdinalNumber is a long tagged System.Int64, matching IPSetExtractChrom.
  /// </summary>
  [MsBackedProperty(PropertyName="OrdinalNumber", PropertyType="System.Int64", UseMsBackingForGet=true)]
  long OrdinalNumber
  { get; set; }

  new IPSetExtractSpectrum Clone();
  bool Equals(IPSetExtractSpectrum other);
  
}; // IPSetExtractSpectrum
}
