/*
 * Tracks device delay entries keyed by device type and ordinal number. Entries can be added,
 * removed, or filled in from an array of file information, and CalculateDeviceDelay computes the
 * delay.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetDeviceDelayInfo : IParameterSet

{
/// <summary>
/// Only Add carries MsBackedMethod. Its Params string lists DeviceType and System.Int32 in
/// parameter order and must change with the signature.
/// </summary>
[MsBackedMethod(MethodName="Add", ReturnType="System.Boolean", UseMsBackingMethod=true, Params="Agilent.MassSpectrometry.DataAnalysis.DeviceType,System.Int32")]
  bool Add(DeviceType devType, int ordinalNumber);
  /// <summary>
  /// Remove returns nothing, while Add returns a bool.
  /// </summary>
  void Remove(DeviceType devType, int ordinalNumber);
  bool AddMissingDevices(IBDAFileInformation[] fileInfoArray);
  void CalculateDeviceDelay();

  new IPSetDeviceDelayInfo Clone();
  bool Equals(IPSetDeviceDelayInfo other);
  
}; // IPSetDeviceDelayInfo
}
