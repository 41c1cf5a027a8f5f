/*
 * Describes one chromatogram extraction. It holds the chromatogram type and filters on MS level,
 * scan type, polarity and m/z of interest, with single-m/z expansion widths, include-mass ranges
 * and a scan range. It also has instrument ranges (fragmentor voltage, collision energy,
 * compensation and dispersion fields), ionization mode, charge-state limits and storage type.
 * Device and signal selection and the source file information complete it. IPSetChromDefinitions
 * keeps an ordered list of these, and IPSetExtractChrom2 and IPSetExtractChromIcp extend it.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetExtractChrom : IParameterSet

{
  [MsBackedProperty(PropertyName="YValueInCounts", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool YValueInCounts
  { get; set; }

  /// <summary>
  /// ExtractOneChromatogramPerScanSegment, ScanSegmentNumber and DoCycleSum have no backing
  /// attribute.
  /// </summary>
  bool ExtractOneChromatogramPerScanSegment
  { get; set; }

  IRange ScanSegmentNumber
  { get; set; }

  bool DoCycleSum
  { get; set; }

  /// <summary>
  /// Description has only a getter, so its text comes from the implementation and cannot be set
  /// here.
  /// </summary>
  string Description
  { get; }

  [MsBackedProperty(PropertyName="ChromatogramType", PropertyType="Agilent.MassSpectrometry.DataAnalysis.ChromType", UseMsBackingForGet=true)]
  ChromType ChromatogramType
  { get; set; }

  [MsBackedProperty(PropertyName="MSLevelFilter", PropertyType="Agilent.MassSpectrometry.DataAnalysis.MSLevel", UseMsBackingForGet=true)]
  MSLevel MSLevelFilter
  { get; set; }

  [MsBackedProperty(PropertyName="MSScanTypeFilter", PropertyType="Agilent.MassSpectrometry.DataAnalysis.MSScanType", UseMsBackingForGet=true)]
  MSScanType MSScanTypeFilter
  { get; set; }

  /// <summary>
  /// IonPolarityFilter has no attribute here, while the same property in IPSetExtractSpectrum has
  /// one.
  /// </summary>
  IonPolarity IonPolarityFilter
  { get; set; }

  /// <summary>
  /// The m/z of interest filter and IncludeMassRanges are separate RangeCollections, and nothing
  /// here relates them.
  /// </summary>
  [MsBackedProperty(PropertyName="MzOfInterestFilter", PropertyType="Agilent.MassSpectrometry.DataAnalysis.RangeCollection", UseMsBackingForGet=true)]
  RangeCollection MzOfInterestFilter
  { get; set; }

  /// <summary>
  /// Of the single-m/z width members, SingleMzWidth and AsymmetricMzWidthLow are attributed.
  /// SinglePpmWidth and AsymmetricMzWidthHigh are not.
  /// </summary>
  [MsBackedProperty(PropertyName="SingleMzWidth", PropertyType="System.Double", UseMsBackingForGet=true)]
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

  [MsBackedProperty(PropertyName="IncludeMassRanges", PropertyType="Agilent.MassSpectrometry.DataAnalysis.RangeCollection", UseMsBackingForGet=true)]
  RangeCollection IncludeMassRanges
  { get; set; }

  [MsBackedProperty(PropertyName="ScanRange", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange ScanRange
  { get; set; }

  [MsBackedProperty(PropertyName="Integrate", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool Integrate
  { get; set; }

  [MsBackedProperty(PropertyName="FragmentorVoltage", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange FragmentorVoltage
  { get; set; }

  [MsBackedProperty(PropertyName="CollisionEnergy", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange CollisionEnergy
  { get; set; }

  /// <summary>
  /// CompensationField has no attribute here while DispersionField has one. IPSetExtractSpectrum
  /// has the reverse.
  /// </summary>
  IRange CompensationField
  { get; set; }

  [MsBackedProperty(PropertyName="DispersionField", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange DispersionField
  { get; set; }

  [MsBackedProperty(PropertyName="IonizationMode", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IonizationMode", UseMsBackingForGet=true)]
  IonizationMode IonizationMode
  { get; set; }

  /// <summary>
  /// SingleChromatogram has no backing attribute.
  /// </summary>
  bool SingleChromatogram
  { get; set; }

  [MsBackedProperty(PropertyName="ChargeStateLimits", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange ChargeStateLimits
  { get; set; }

  [MsBackedProperty(PropertyName="DesiredMSStorage", PropertyType="Agilent.MassSpectrometry.DataAnalysis.DesiredMSStorageType", UseMsBackingForGet=true)]
  DesiredMSStorageType DesiredMSStorage
  { get; set; }

  /// <summary>
  /// Get-only yet attributed, so callers can read it but not set it through this interface.
  /// </summary>
  [MsBackedProperty(PropertyName="MultipleDevicesPresent", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool MultipleDevicesPresent
  { get; }

  /// <summary>
  /// Declared int, get-only and unattributed. The DeviceType enum used by IPSetDeviceDelayInfo and
  /// IPSetCpdProcessing is a different type.
  /// </summary>
  int DeviceType
  { get; }

  [MsBackedProperty(PropertyName="DeviceName", PropertyType="System.String", UseMsBackingForGet=true)]
  string DeviceName
  { get; set; }

  /// <summary>
  /// OrdinalNumber is a long tagged System.Int64, while IPSetDeviceDelayInfo.Add takes the ordinal
  /// as an int.
  /// </summary>
  [MsBackedProperty(PropertyName="OrdinalNumber", PropertyType="System.Int64", UseMsBackingForGet=true)]
  long OrdinalNumber
  { get; set; }

  [MsBackedProperty(PropertyName="SignalName", PropertyType="System.String", UseMsBackingForGet=true)]
  string SignalName
  { get; set; }

  [MsBackedProperty(PropertyName="SignalWavelength", PropertyType="Agilent.MassSpectrometry.DataAnalysis.IRange", UseMsBackingForGet=true)]
  IRange SignalWavelength
  { get; set; }

  /// <summary>
  /// UseReference is attributed but ReferenceWavelength is not. The attributed SignalWavelength
  /// above is also an IRange.
  /// </summary>
  [MsBackedProperty(PropertyName="UseReference", PropertyType="System.Boolean", UseMsBackingForGet=true)]
  bool UseReference
  { get; set; }

  IRange ReferenceWavelength
  { get; set; }

  [MsBackedProperty(PropertyName="SignalDescription", PropertyType="System.String", UseMsBackingForGet=true)]
  string SignalDescription
  { get; set; }

  /// <summary>
  /// Holds an IBDAFileInformation, the same type that IPSetDeviceDelayInfo.AddMissingDevices takes
  /// an array of.
  /// </summary>
  IBDAFileInformation FileInformation
  { get; set; }


  new IPSetExtractChrom Clone();
  bool Equals(IPSetExtractChrom other);
  
}; // IPSetExtractChrom
}
