// Stands in for the data-system DeviceConfigInfo (shared BaseCommon assembly): the device configuration
// that names each device type. The names are the device types' display texts. Made for an open data file that
// holds MS data only (a DATA.MS), it names that file and reports MS data and no other devices' data.
using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class DeviceConfigInfo : IBDAFileInformation
    {
        private readonly string m_dataFileName = string.Empty;
        private readonly bool m_msDataPresent;

        public DeviceConfigInfo() { }

        public DeviceConfigInfo(string dataFileName, bool msDataPresent)
        {
            m_dataFileName = dataFileName;
            m_msDataPresent = msDataPresent;
        }

        public static IBDAFileInformation GetDeviceConfigInformation()
        {
            return new DeviceConfigInfo();
        }

        public string GetDeviceName(DeviceType deviceType)
        {
            string name = BaseUtilities.GetEnumString(deviceType, true);
            return string.IsNullOrEmpty(name) ? deviceType.ToString() : name;
        }

        public string DataFileName { get { return m_dataFileName; } }
        public IBDAMSScanFileInformation MSScanFileInformation { get { return null; } }
        public SeparationTechnique SeparationTechnique { get { return default(SeparationTechnique); } }
        public MeasurementType MeasurementType { get { return default(MeasurementType); } }
        public IBDAFileInformation Clone() { return new DeviceConfigInfo(m_dataFileName, m_msDataPresent); }
        public bool IsMSDataPresent() { return m_msDataPresent; }
        public bool IsNonMSDataPresent() { return false; }
        public DataTable GetDeviceTable(StoredDataType desiredType) { return new DataTable(); }
        public DataTable GetSignalTable(string deviceNameOrdinalNumber, StoredDataType desiredType) { return new DataTable(); }
    }
}
