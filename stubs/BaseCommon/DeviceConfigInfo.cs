// Stands in for the data-system DeviceConfigInfo (shared BaseCommon assembly): the device configuration
// that names each device type. The names are the device types' display texts; there is no data file.
using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class DeviceConfigInfo : IBDAFileInformation
    {
        public static IBDAFileInformation GetDeviceConfigInformation()
        {
            return new DeviceConfigInfo();
        }

        public string GetDeviceName(DeviceType deviceType)
        {
            string name = BaseUtilities.GetEnumString(deviceType, true);
            return string.IsNullOrEmpty(name) ? deviceType.ToString() : name;
        }

        public string DataFileName { get { return string.Empty; } }
        public IBDAMSScanFileInformation MSScanFileInformation { get { return null; } }
        public SeparationTechnique SeparationTechnique { get { return default(SeparationTechnique); } }
        public MeasurementType MeasurementType { get { return default(MeasurementType); } }
        public IBDAFileInformation Clone() { return new DeviceConfigInfo(); }
        public bool IsMSDataPresent() { return false; }
        public bool IsNonMSDataPresent() { return false; }
        public DataTable GetDeviceTable(StoredDataType desiredType) { return new DataTable(); }
        public DataTable GetSignalTable(string deviceNameOrdinalNumber, StoredDataType desiredType) { return new DataTable(); }
    }
}
