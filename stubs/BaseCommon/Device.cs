// Stands in for the data-system description of a device of an acquisition (shared BaseCommon assembly).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class Device : IBdaDevice
    {
        public Device()
        {
            DeviceName = string.Empty;
            ModelName = string.Empty;
            SerialNumber = string.Empty;
            DriverVersion = string.Empty;
            FirmwareVersion = string.Empty;
            OrdinalNumber = 1;
            DeviceVendor = DeviceVendor.Agilent;
        }

        public string DeviceName { get; set; }
        public string ModelName { get; set; }
        public int OrdinalNumber { get; set; }
        public string SerialNumber { get; set; }
        public DeviceType DeviceType { get; set; }
        public StoredDataType StoredDataType { get; set; }
        public double Delay { get; set; }
        public DeviceVendor DeviceVendor { get; set; }
        public string DriverVersion { get; set; }
        public string FirmwareVersion { get; set; }

        public IBdaDevice BdaDevice
        {
            get { return this; }
        }

        string IBdaDevice.Name { get { return DeviceName; } }
        string IBdaDevice.ModelNumber { get { return ModelName; } }
        DeviceVendor IBdaDevice.Vendor { get { return DeviceVendor; } }

        public void Validate()
        {
            if (string.IsNullOrEmpty(DeviceName))
                throw new ArgumentException("DeviceName");
            if (OrdinalNumber < 1)
                throw new ArgumentOutOfRangeException("OrdinalNumber");
        }
    }
}
