/*
 * Reads the device list of one sample folder from AcqData/Devices.xml into DeviceInfo entries
 * keyed by name plus ordinal number. While reading, it records whether any MS device or any non-MS
 * signal device is present, using two fixed type lists filled by the static constructor. After
 * Read, callers can list all keys, list only detector keys, or look up one device by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Purpose here is to find out what's in the AcqData folder for each sample/*.d folder. 
    /// </summary>

    public class DeviceInfo
    {
        int m_deviceId;
        string m_deviceName;
        int m_ordinalNumber;
        string m_key;
        string m_modelNumber;
        string m_serialNumber;
        DeviceType m_deviceType;
        StoredDataType m_storedDataType;

        internal DeviceInfo(int deviceId, string deviceName, int ordinalNumber,
            string modelNumber, string serialNumber, int intDeviceType, int intStoredDataType)
        {
            m_deviceId = deviceId;
            m_deviceName = deviceName;
            m_ordinalNumber = ordinalNumber;
            // The key joins name and ordinal with no separator, so "DAD" and 1 give "DAD1". It is
            // the dictionary key used by DevicesXmlReader.
            m_key = deviceName + ordinalNumber;
            m_modelNumber = modelNumber;
            m_serialNumber = serialNumber;

            // A device with ID 1 named "Unknown" is treated as a tandem quadrupole whatever its
            // stored type. Every other device takes the cast type value without checking it.
            if (deviceId == 1 && deviceName == "Unknown")
                m_deviceType = DeviceType.TandemQuadrupole;
            else
                m_deviceType = (DeviceType)intDeviceType;
            
            m_storedDataType = (StoredDataType)intStoredDataType;
        }

        public int DeviceID { get { return m_deviceId; } }

        public string DeviceName { get { return m_deviceName; } }

        public int OrdinalNumber { get { return m_ordinalNumber; } }

        public string Key { get { return m_key; } }

        public string ModelNumber { get { return m_modelNumber; } }

        public string SerialNumber { get { return m_serialNumber; } }

        public DeviceType DeviceType { get { return m_deviceType; } }

        public StoredDataType StoredDataType { get { return m_storedDataType; } }
    }

    public class DevicesXmlReader
    {
        /// <summary>
        /// Filled once by the static constructor. A device type found in neither list sets neither
        /// presence flag.
        /// </summary>
        static readonly List<DeviceType> s_MsDevices = new List<DeviceType>();
        static readonly List<DeviceType> s_nonMsSignalDevices = new List<DeviceType>();

        string m_sampleDataPath;
        Dictionary<string, DeviceInfo> m_deviceTable;
        bool m_nonMsSignalsPresent;
        bool m_msDataPresent;

        static DevicesXmlReader()
        {
            s_MsDevices.Add(DeviceType.IonTrap);
            s_MsDevices.Add(DeviceType.Quadrupole);
            s_MsDevices.Add(DeviceType.QuadrupoleTimeOfFlight);
            s_MsDevices.Add(DeviceType.TandemQuadrupole);
            s_MsDevices.Add(DeviceType.TimeOfFlight);

            s_nonMsSignalDevices.Add(DeviceType.AnalogDigitalConverter);
            s_nonMsSignalDevices.Add(DeviceType.ElectronCaptureDetector);
            s_nonMsSignalDevices.Add(DeviceType.EvaporativeLightScatteringDetector);
            s_nonMsSignalDevices.Add(DeviceType.FluorescenceDetector);
            s_nonMsSignalDevices.Add(DeviceType.FlameIonizationDetector);
            s_nonMsSignalDevices.Add(DeviceType.GCDetector);
            s_nonMsSignalDevices.Add(DeviceType.PumpValveCluster);
            s_nonMsSignalDevices.Add(DeviceType.MultiWavelengthDetector);
            s_nonMsSignalDevices.Add(DeviceType.RefractiveIndexDetector);
            s_nonMsSignalDevices.Add(DeviceType.ThermalConductivityDetector);
            s_nonMsSignalDevices.Add(DeviceType.VariableWavelengthDetector);
            s_nonMsSignalDevices.Add(DeviceType.GcGcDetector);
            s_nonMsSignalDevices.Add(DeviceType.Gc33);
            s_nonMsSignalDevices.Add(DeviceType.Gc35);
            s_nonMsSignalDevices.Add(DeviceType.Fpd);
        }

        public DevicesXmlReader(string sampleDataPath)
        {
            m_sampleDataPath = sampleDataPath;
            m_deviceTable = new Dictionary<string, DeviceInfo>();
        }

        public string SampleDataPath { get { return m_sampleDataPath; } }

        public bool NonMsSignalsPresent { get { return m_nonMsSignalsPresent; } }

        public bool MsDataPresent { get { return m_msDataPresent; } }

        public void Read(IStreamProvider streamProvider)
        {
            Read();
        }

        public void Read()
        {
            // The flags are reset on every call but the device table is not, so call Read once per
            // instance. Reading the same file again adds existing keys, which Dictionary.Add
            // rejects.
            m_nonMsSignalsPresent = false;
            m_msDataPresent = false;
            try
            {
                // The path is relative to the sample folder given to the constructor.
                string devicesXmlPath = Path.Combine(m_sampleDataPath, "AcqData/Devices.xml");
                XmlDocument doc = new XmlDocument();
                // Clearing XmlResolver stops the document from fetching external DTDs or entities
                // while it loads.
                doc.XmlResolver = null;
                doc.Load(devicesXmlPath);

                // Only direct Device children of the root are read. Int32.Parse throws on a
                // non-numeric value and Dictionary.Add throws on a duplicate key, and either one
                // ends the whole read through the catch below.
                foreach (XmlNode node in doc.DocumentElement.SelectNodes("Device"))
                {
                    int deviceId = Int32.Parse(XmlUtil.GetAttributeText(node, "DeviceID"));
                    string deviceName = XmlUtil.GetElementText(node, "Name", true);
                    string modelNumber = XmlUtil.GetElementText(node, "ModelNumber", false);
                    int ordinalNumber = Int32.Parse(XmlUtil.GetElementText(node, "OrdinalNumber", true));
                    string serialNumber = XmlUtil.GetElementText(node, "SerialNumber", false);
                    int intDeviceType = Int32.Parse(XmlUtil.GetElementText(node, "Type", true));
                    int intStoredDataType = Int32.Parse(XmlUtil.GetElementText(node, "StoredDataType", true));

                    DeviceInfo devInfo = new DeviceInfo(deviceId, deviceName,
                        ordinalNumber, modelNumber, serialNumber, intDeviceType, intStoredDataType);
                    m_deviceTable.Add(devInfo.Key, devInfo);

                    // Because of the else, a device counts toward at most one flag, and MS
                    // membership is checked first.
                    if (s_MsDevices.Contains(devInfo.DeviceType))
                        m_msDataPresent = true;
                    else if (s_nonMsSignalDevices.Contains(devInfo.DeviceType))
                        m_nonMsSignalsPresent = true;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a missing file, surfaces as an ApplicationException
                // naming the sample path, with the cause as the inner exception. Devices added
                // before the failure stay in the table.
                throw new ApplicationException("Failed to parse Devices.xml for sample " + m_sampleDataPath, ex);
            }
        }

        public string[] GetDeviceList()
        {
            List<string> devices = new List<string>(m_deviceTable.Keys);
            return devices.ToArray();
        }

        /// <summary>
        /// Returns keys of non-MS signal devices only. MS devices and unlisted types are left out.
        /// </summary>
        public string[] GetDetectorDeviceList()
        {
            List<string> devices = new List<string>(m_deviceTable.Count);

            foreach (DeviceInfo devInfo in m_deviceTable.Values)
            {
                if (s_nonMsSignalDevices.Contains(devInfo.DeviceType))
                {
                    devices.Add(devInfo.Key);
                }
            }
            return devices.ToArray();
        }

        /// <summary>
        /// Returns null when the key is absent rather than throwing.
        /// </summary>
        public DeviceInfo GetDeviceByNameAndOrdinalNumber(string nameOrdinalNumber)
        {
            DeviceInfo dev = null;
            if (m_deviceTable.ContainsKey(nameOrdinalNumber))
            {
                dev = m_deviceTable[nameOrdinalNumber];
            }
            return dev;
        }
    }
}
