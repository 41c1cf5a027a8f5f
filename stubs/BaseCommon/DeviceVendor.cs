// Stands in for the data-system maker of a device, kept in Devices.xml (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum DeviceVendor
    {
        Unknown = 0,
        Agilent = 1,
        Other = 2,
    }
}
