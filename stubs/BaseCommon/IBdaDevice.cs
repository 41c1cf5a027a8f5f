// Stands in for the data-system device record written into Devices.xml (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBdaDevice
    {
        string Name { get; }
        string ModelNumber { get; }
        int OrdinalNumber { get; }
        string SerialNumber { get; }
        DeviceType DeviceType { get; }
        StoredDataType StoredDataType { get; }
        double Delay { get; }
        DeviceVendor Vendor { get; }
        string DriverVersion { get; }
        string FirmwareVersion { get; }
    }
}
