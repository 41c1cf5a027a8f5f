/*
 * Keeps the list of devices for one acquisition in a Devices.xml file under the acquisition data
 * folder. Init stores the folder, finds the schema folder and opens the file, creating it from an
 * example file with its devices stripped when it does not exist. It then reads the file version,
 * the device count and the ID of each device. AddDevice collects devices in memory keyed by name
 * plus ordinal number and reuses IDs already in the file, and GetDeviceID answers from the same
 * data. Write merges the in-memory devices into the file and saves it, but only when something
 * changed; Init must run before AddDevice, GetDeviceID or Write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
namespace Agilent.MassSpectrometry.Acquisition
{
    using TraceMe = Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe;

    /// <summary>
    /// Owns one devices file per instance. Once set, m_DevicesFileName marks the file as open, so
    /// Init can succeed only once per instance.
    /// </summary>
    public class DevicesManager
    {
        #region Constructors
        /// <summary>
        /// Only the in-memory list is created here. The file name, the counts and the template node
        /// are filled in by Init.
        /// </summary>
        public DevicesManager()
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::DevicesManager");
                m_AddedDevices = new Dictionary<string, DeviceInfo>();
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::DevicesManager");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clears and drops the in-memory device list. It does not touch the file, the file-name
        /// marker or the IDs read from the file, and a second call does nothing because of the null
        /// check.
        /// </summary>
        public void Close()
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::Close");
                if (m_AddedDevices != null)
                {
                    m_AddedDevices.Clear();
                    m_AddedDevices = null;
                }
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::Close");
            }
        }

        public void Init(string acqDataPath)
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::Init");
                // A null path is rejected before anything is stored. An empty string passes here,
                // and Path.Combine later turns it into the relative path Devices.xml.
                if (acqDataPath == null)
                {
                    TraceMe.TracePrint(1, "", "Null Data file path");
                    throw new InvalidOperationException(Properties.Resources.IDS_ACQDIR_NOTEXIST);
                }
                m_AcqDataPath = acqDataPath;
                try
                {
                    // The schema folder, where devices_example.xml is read, comes from a COM
                    // utility. Any failure of that call falls back to the folder of the running
                    // assembly.
                    AGTPICSYSSERVICESLib.Utility utility = new AGTPICSYSSERVICESLib.UtilityClass();
                    m_SchemasDefaultDir = utility.GetSchemasDefaultFolder();
                }
                catch
                {
                    // Fall back to the folder of this assembly
                    m_SchemasDefaultDir = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
                }
                TraceMe.TracePrint(1, "", "LCDW:InsideInit" + m_SchemasDefaultDir);
                // Opens and reads Devices.xml. A second Init on the same instance throws from
                // ReadDevicesInformation, because the file is already marked open.
                ReadDevicesInformation();
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::Init");
            }
        }

        public void AddDevice(string Name, string ModelNumber, int OrdinalNumber, string SerialNumber,
            int Type, int StoredDataType, double Delay, int VendorId, string DriverVersion, string FirmwareVersion)
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::AddDevice");
                // The key joins name and ordinal without a separator, so Pump with ordinal 2
                // becomes Pump2. ReadDevicesXMLFile builds the same form from the Name and
                // OrdinalNumber element text.
                string key = Name + OrdinalNumber.ToString();
                if (!m_AddedDevices.ContainsKey(key))
                {
                    // A device already in the file keeps its ID there. Other IDs continue from the
                    // count of devices in the file. With 3 in the file, the first new device gets 4.
                    int deviceID;
                    if (!m_FileDeviceIDs.TryGetValue(key, out deviceID))
                        deviceID = ++m_DevicesCount;
                    DeviceInfo deviceInfo = new DeviceInfo(deviceID, Name, ModelNumber, OrdinalNumber,
                        SerialNumber, Type, StoredDataType, Delay, VendorId, DriverVersion, FirmwareVersion);
                    m_AddedDevices.Add(key, deviceInfo);
                    m_bIsDirty = true;
                }
                else
                {
                    DeviceInfo existingDevice;
                    m_AddedDevices.TryGetValue(key, out existingDevice);
                    // The update is skipped only when the device already holds every new flag.
                    // When the update runs, the OR keeps earlier flags.
                    if ((existingDevice.StoredDataType & StoredDataType) == StoredDataType)
                    {
                        TraceMe.TracePrint(1, "", "Stored Data Type is the same");
                    }
                    else
                    {
                        // With 3 stored and 4 passed, 3 & 4 is 0, so the entry becomes 7. The
                        // vendor ID is replaced only on this path, and the model, serial number,
                        // type, delay and versions from the first call are kept.
                        existingDevice.StoredDataType |= StoredDataType;
                        existingDevice.VendorId = VendorId;
                        m_bIsDirty = true;
                    }
                }
            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + e.Message);
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::AddDevice");
            }
        }

        /// <summary>
        /// Adds a device with no driver or firmware version. On Write, these empty versions remove
        /// any DriverVersion and FirmwareVersion element from a matching device already in the
        /// file.
        /// </summary>
        public void AddDevice(string Name, string ModelNumber, int OrdinalNumber, string SerialNumber,
            int Type, int StoredDataType, double Delay, int VendorId)
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::AddDevice");
                AddDevice(Name, ModelNumber, OrdinalNumber, SerialNumber, Type, StoredDataType, Delay, VendorId,
                    String.Empty, String.Empty);
            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + e.Message);
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::AddDevice");
            }
        }

        public void Write()
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::Write");
                // Nothing is written unless an AddDevice call added a device or new flags. When it
                // is, WriteDevicesXMLFile reloads the whole file, merges the devices and saves it.
                if (m_bIsDirty)
                {
                    WriteDevicesXMLFile(m_DevicesFileName);
                }
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::Write");
            }
        }

        /// <summary>
        /// Looks in three places in order: the devices added in memory, the IDs read from the file,
        /// and then a forecast. For example, with 3 devices counted and an unknown key, it returns
        /// 4, which is what the next new AddDevice would assign, but that number is not reserved.
        /// </summary>
        public int GetDeviceID(string Name, int OrdinalNumber)
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::GetDeviceID");
                string key = Name + OrdinalNumber.ToString();
                if (m_AddedDevices.ContainsKey(key))
                {
                    DeviceInfo deviceInfo;
                    m_AddedDevices.TryGetValue(key, out deviceInfo);
                    return deviceInfo.DeviceID;
                }
                int deviceID;
                if (m_FileDeviceIDs.TryGetValue(key, out deviceID))
                    return deviceID;
                // The next device to be added gets this ID
                return m_DevicesCount + 1;
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::GetDeviceID");
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Allows a single open per instance. m_DevicesFileName is set only after a successful
        /// open, so any later call sees it and throws.
        /// </summary>
        private void ReadDevicesInformation()
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::ReadDevicesInformation");
                if (m_DevicesFileName == null)
                {
                    OpenDevicesXmlFile();
                }
                else
                {
                    TraceMe.TracePrint(1, "", "Exception:- " + Properties.Resources.IDS_NEED_TO_CLOSE_FILE);
                    throw new InvalidOperationException(Properties.Resources.IDS_NEED_TO_CLOSE_FILE);
                }
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::ReadDevicesInformation");
            }
        }

        private void ValidateFileOpen()
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::ValidateFileOpen");
                if (m_DevicesFileName == null)
                {
                    TraceMe.TracePrint(1, "", "Exception:- Need to call Read function before accessing data");
                    throw new InvalidOperationException("Need to call Read function before accessing data ");
                }
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::ValidateFileOpen");
            }
        }

        /// <summary>
        /// Makes sure Devices.xml exists and the template device node is loaded, then reads the
        /// file. Any failure is traced, the in-memory list is cleared through Close, and the
        /// exception is rethrown. The file name is recorded only after the read succeeds.
        /// </summary>
        private void OpenDevicesXmlFile()
        {
            string devicesFileName = Path.Combine(m_AcqDataPath, "Devices.xml");
            try
            {
                TraceMe.Entry(1, "DevicesManager::OpenDevicesXmlFile");
                if (m_DevicesFileName != null && m_DevicesFileName != devicesFileName)
                {
                    Close();
                }
                try
                {
                    // For a new file, the example document is copied with all its Device entries
                    // removed, so the file starts with the example's structure and no devices. The
                    // first Device is kept as the template for new entries, and the device count
                    // starts at 0.
                    if (!File.Exists(devicesFileName))
                    {
                        // Create an empty devices file from the example file
                        TraceMe.TracePrint(1, "", "DevicexXML does not exist");
                        XmlDocument exampleDoc = new XmlDocument();
                        // A null resolver stops the loader from resolving external resources such
                        // as a DTD.
                        exampleDoc.XmlResolver = null;
                        exampleDoc.Load(Path.Combine(m_SchemasDefaultDir, "devices_example.xml"));
                        m_ExampleDeviceNode = exampleDoc.SelectSingleNode("//Devices//Device");
                        m_DevicesCount = 0;
                        XmlNode devicesNode = exampleDoc.DocumentElement;
                        XmlNodeList deviceNodes = exampleDoc.SelectNodes("//Devices//Device");
                        int count = deviceNodes.Count;
                        for (int index = 0; index < count; index++)
                        {
                            devicesNode.RemoveChild(deviceNodes[index]);
                        }
                        exampleDoc.Save(devicesFileName);
                    }
                    else if (m_ExampleDeviceNode == null)
                    {
                        // An existing file still needs the template node, because
                        // WriteDevicesXMLFile builds every new entry from it. The node is loaded
                        // once per instance from the same example file.
                        XmlDocument exampleDoc = new XmlDocument();
                        exampleDoc.XmlResolver = null;
                        exampleDoc.Load(Path.Combine(m_SchemasDefaultDir, "devices_example.xml"));
                        m_ExampleDeviceNode = exampleDoc.SelectSingleNode("//Devices//Device");
                    }
                }
                catch (Exception e)
                {
                    TraceMe.TracePrint(1, "", "Exception:- " + e.ToString());
                    throw;
                }
                ReadDevicesXMLFile(devicesFileName);
                m_DevicesFileName = devicesFileName;
            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + e.ToString());
                Close();
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::OpenDevicesXmlFile");
            }
        }

        /// <summary>
        /// Reads the file through XPath. It checks the version, then counts every Device and
        /// records each parsable DeviceID attribute under the name-plus-ordinal key.
        /// </summary>
        private void ReadDevicesXMLFile(string devicesFileName)
        {
            TraceMe.Entry(1, "DevicesManager::ReadDevicesXMLFile");
            if (String.IsNullOrEmpty(devicesFileName))
            {
                TraceMe.TracePrint(1, "", "Exception:- ReadDevicesXMLFile");
                throw new ArgumentNullException("devicesFileName", "ReadDevicesXMLFile");
            }
            XmlTextReader deviceReader = null;
            try
            {
                TraceMe.TracePrint(1, "", "Creating Device reader from file :-" + devicesFileName);
                deviceReader = new XmlTextReader(new StreamReader(devicesFileName));
                deviceReader.XmlResolver = null;
                TraceMe.TracePrint(1, "", "DeviceReader Created successfully");
                XPathDocument document = new XPathDocument(deviceReader);
                XPathNavigator navigator = document.CreateNavigator();
                XPathNavigator versionNode = navigator.SelectSingleNode("//Version");
                // A file with no Version element is accepted. One whose Version differs from
                // m_CurFileVersion throws an InvalidDataException that names both versions.
                if (versionNode != null)
                {
                    int fileVersion = versionNode.ValueAsInt;
                    if (m_CurFileVersion != fileVersion)
                    {
                        throw new InvalidDataException(Properties.Resources.IDS_GIVEN_FILE_VERSION + " " + fileVersion +
                            ". " + Properties.Resources.IDS_EXPECTED_FILE_VERSION + " " + m_CurFileVersion);
                    }
                }
                // Count the devices already in the file
                XPathNodeIterator deviceIterator = navigator.Select("//Devices//Device");
                while (deviceIterator.MoveNext())
                {
                    // Every Device counts, even one whose DeviceID attribute is missing or not a
                    // number and so has no entry in m_FileDeviceIDs. A device with Name Pump and
                    // OrdinalNumber 2 is stored under Pump2, and a missing element adds nothing to
                    // the key.
                    m_DevicesCount++;
                    // Each device's ID is kept by name and ordinal, so that adding it again reuses it.
                    XPathNavigator device = deviceIterator.Current;
                    int deviceID;
                    if (Int32.TryParse(device.GetAttribute("DeviceID", String.Empty), out deviceID))
                        m_FileDeviceIDs[device.SelectSingleNode("Name")?.Value + device.SelectSingleNode("OrdinalNumber")?.Value] = deviceID;
                }
            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + e.Message);
                throw;
            }
            finally
            {
                // The reader is closed even when parsing or the version check fails.
                if (deviceReader != null)
                {
                    deviceReader.Close();
                }
                TraceMe.Exit(1, "DevicesManager::ReadDevicesXMLFile");
            }
        }

        /// <summary>
        /// Reloads the saved file. For each device held in memory, it updates the Device with the
        /// same Name and OrdinalNumber or appends a new one cloned from the template, and then
        /// saves the whole document over the file.
        /// </summary>
        private void WriteDevicesXMLFile(string devicesFileName)
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::WriteDevicesXMLFile");
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(devicesFileName);
                XmlNode devicesNode = doc.SelectSingleNode("//Devices");
                XmlNode rootNode = doc.DocumentElement;

                foreach (KeyValuePair<string, DeviceInfo> pair in m_AddedDevices)
                {
                    DeviceInfo deviceInfo = pair.Value;
                    XmlNode deviceNode = null;
                    bool deviceFound = false;
                    // The name goes through ToXPathLiteral, so quotes in it cannot break the XPath
                    // expression.
                    XmlNodeList sameNameNodes = rootNode.SelectNodes("//Devices//Device[Name=" + ToXPathLiteral(deviceInfo.Name) + "]");
                    if (sameNameNodes.Count > 0)
                    {
                        // A value of -1 means no ordinal has been read yet. While it stays -1, a
                        // same-name node whose OrdinalNumber is missing or not an integer stops
                        // the write with an InvalidDataException. The loop stops at the first node
                        // whose ordinal matches.
                        int ordinalNumber = -1;
                        foreach (XmlNode node in sameNameNodes)
                        {
                            deviceNode = node;
                            XmlNode ordinalNode = node.SelectSingleNode("OrdinalNumber");
                            if (ordinalNode != null)
                            {
                                try
                                {
                                    ordinalNumber = XmlConvert.ToInt32(ordinalNode.InnerText);
                                }
                                catch
                                {
                                }
                            }
                            if (-1 == ordinalNumber)
                            {
                                throw new InvalidDataException(Properties.Resources.IDS_INVALID_ORDINAL_NUM + " " + deviceInfo.Name);
                            }
                            if (deviceInfo.OrdinalNumber == ordinalNumber)
                            {
                                deviceFound = true;
                                break;
                            }
                        }
                    }

                    if (deviceFound)
                    {
                        // Update the existing device entry
                        int storedDataType = Convert.ToInt32(deviceNode.SelectSingleNode("StoredDataType").FirstChild.Value);
                        // Flags are ORed with those already in the file, so none are lost: 2 in
                        // the file and 5 in memory gives 7. The vendor is overwritten.
                        int newStoredDataType = deviceInfo.StoredDataType | storedDataType;
                        deviceNode.SelectSingleNode("StoredDataType").FirstChild.Value = newStoredDataType.ToString();
                        deviceNode.SelectSingleNode("Vendor").FirstChild.Value = deviceInfo.VendorId.ToString();

                        // Removals are collected first and done after the loop, so ChildNodes is
                        // not changed while it is being enumerated. Known elements are kept as
                        // they are. Version elements are updated, or removed when the new value is
                        // empty, and any other element is dropped.
                        List<XmlNode> nodesToRemove = new List<XmlNode>();
                        bool hasDriverVersion = false;
                        bool hasFirmwareVersion = false;
                        foreach (XmlNode childNode in deviceNode.ChildNodes)
                        {
                            switch (childNode.Name)
                            {
                                case "DriverVersion":
                                    hasDriverVersion = true;
                                    if (deviceInfo.DriverVersion == String.Empty)
                                        nodesToRemove.Add(childNode);
                                    else
                                        childNode.FirstChild.Value = deviceInfo.DriverVersion;
                                    break;
                                case "FirmwareVersion":
                                    hasFirmwareVersion = true;
                                    if (deviceInfo.FirmwareVersion == String.Empty)
                                        nodesToRemove.Add(childNode);
                                    else
                                        childNode.FirstChild.Value = deviceInfo.FirmwareVersion;
                                    break;
                                case "Name":
                                case "DeviceID":
                                case "ModelNumber":
                                case "OrdinalNumber":
                                case "SerialNumber":
                                case "Type":
                                case "StoredDataType":
                                case "Delay":
                                case "Vendor":
                                    break;
                                default:
                                    nodesToRemove.Add(childNode);
                                    break;
                            }
                        }
                        foreach (XmlNode node in nodesToRemove)
                        {
                            deviceNode.RemoveChild(node);
                        }
                        // A version element missing from the file entry is appended only when
                        // there is a value to write.
                        if (!hasDriverVersion && deviceInfo.DriverVersion != String.Empty)
                        {
                            XmlElement driverVersionElement = doc.CreateElement("DriverVersion");
                            driverVersionElement.InnerText = deviceInfo.DriverVersion;
                            deviceNode.AppendChild(driverVersionElement);
                        }
                        if (!hasFirmwareVersion && deviceInfo.FirmwareVersion != String.Empty)
                        {
                            XmlElement firmwareVersionElement = doc.CreateElement("FirmwareVersion");
                            firmwareVersionElement.InnerText = deviceInfo.FirmwareVersion;
                            deviceNode.AppendChild(firmwareVersionElement);
                        }
                    }
                    else
                    {
                        // Add a new device entry based on the example device
                        XmlNode newDeviceNode = doc.ImportNode(m_ExampleDeviceNode, true);
                        // The first attribute of the template copy gets the device ID as text.
                        // ImportNode with true copies the template's children as well, and the
                        // template itself stays unchanged for later devices.
                        newDeviceNode.Attributes.Item(0).Value = deviceInfo.DeviceID.ToString();
                        List<XmlNode> nodesToRemove = new List<XmlNode>();
                        foreach (XmlNode childNode in newDeviceNode.ChildNodes)
                        {
                            switch (childNode.Name)
                            {
                                case "DeviceID":
                                    childNode.FirstChild.Value = deviceInfo.DeviceID.ToString();
                                    break;
                                case "Name":
                                    childNode.FirstChild.Value = deviceInfo.Name;
                                    break;
                                case "ModelNumber":
                                    childNode.FirstChild.Value = deviceInfo.ModelNumber;
                                    break;
                                case "OrdinalNumber":
                                    childNode.FirstChild.Value = deviceInfo.OrdinalNumber.ToString();
                                    break;
                                case "SerialNumber":
                                    // An empty SerialNumber element in the template has no text
                                    // child, so the text is set through InnerText instead.
                                    if (childNode.FirstChild == null)
                                        childNode.InnerText = deviceInfo.SerialNumber;
                                    else
                                        childNode.FirstChild.Value = deviceInfo.SerialNumber;
                                    break;
                                case "Type":
                                    childNode.FirstChild.Value = deviceInfo.Type.ToString();
                                    break;
                                case "StoredDataType":
                                    childNode.FirstChild.Value = deviceInfo.StoredDataType.ToString();
                                    break;
                                case "Delay":
                                    childNode.FirstChild.Value = deviceInfo.Delay.ToString();
                                    break;
                                case "Vendor":
                                    childNode.FirstChild.Value = deviceInfo.VendorId.ToString();
                                    break;
                                case "DriverVersion":
                                    if (deviceInfo.DriverVersion == String.Empty)
                                        nodesToRemove.Add(childNode);
                                    else
                                        childNode.FirstChild.Value = deviceInfo.DriverVersion;
                                    break;
                                case "FirmwareVersion":
                                    if (deviceInfo.FirmwareVersion == String.Empty)
                                        nodesToRemove.Add(childNode);
                                    else
                                        childNode.FirstChild.Value = deviceInfo.FirmwareVersion;
                                    break;
                                // Elements not listed here are traced and dropped, so a new entry
                                // carries only the listed fields.
                                default:
                                    TraceMe.TracePrint(1, "", "Removing invalid element " + childNode.Name + " in devices.xml file");
                                    nodesToRemove.Add(childNode);
                                    break;
                            }
                        }
                        foreach (XmlNode node in nodesToRemove)
                        {
                            newDeviceNode.RemoveChild(node);
                        }
                        // New entries go under the first Devices element, after any devices
                        // already there.
                        devicesNode.AppendChild(newDeviceNode);
                    }
                }
                // The document is saved only once, after all devices are merged, so an exception
                // before this point leaves the file on disk unchanged.
                doc.Save(devicesFileName);
            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + e.Message);
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::WriteDevicesXMLFile");
            }
        }

        /// <summary>
        /// Builds an XPath string literal for any value. A value with no single quote is wrapped in
        /// single quotes, and one with single but no double quotes is wrapped in double quotes. A
        /// value with both is split at each single quote inside a concat call, so a'b"c becomes
        /// concat('a',"'",'b"c'). Null gives an empty literal.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (value == null)
                return "''";
            if (value.IndexOf('\'') < 0)
                return "'" + value + "'";
            if (value.IndexOf('"') < 0)
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
        #endregion

        #region Private members
        /// <summary>
        /// Only Devices.xml files with Version 1, or with no Version at all, can be read.
        /// </summary>
        private const int m_CurFileVersion = 1;
        private const string DeviceConst = "Device";
        private const string TRACEKEY_LCDATAWRITER = "LCDW";
        private string m_AcqDataPath;
        /// <summary>
        /// Full path of the open devices file. It stays null until OpenDevicesXmlFile has read the
        /// file, and once set it blocks a second open.
        /// </summary>
        private string m_DevicesFileName;
        private XmlReaderSettings m_xmlReaderSettings;
        /// <summary>
        /// The first Device from devices_example.xml, kept as the template for new entries.
        /// </summary>
        private XmlNode m_ExampleDeviceNode;
        /// <summary>
        /// The number of Device entries read from the file plus the devices added since. It is the
        /// base for new IDs.
        /// </summary>
        private int m_DevicesCount;
        private bool m_bIsDirty;
        private string m_SchemasDefaultDir;
        /// <summary>
        /// Devices added in this session, keyed by name plus ordinal. The field is null after
        /// Close.
        /// </summary>
        private Dictionary<string, DeviceInfo> m_AddedDevices;
        /// <summary>
        /// DeviceID attribute values from the file, stored under the same key, so a device that is
        /// added again keeps its ID.
        /// </summary>
        private Dictionary<string, int> m_FileDeviceIDs = new Dictionary<string, int>();
        #endregion
    }
}
