/*
 * Static helpers that read and write per-instrument settings in an ini file. Each instrument's
 * settings live in a section named "PCS,n", and keys come from BuildKeyName. Reads go through
 * MSDChemUtil's profile-string and profile-int calls. The file's location depends on the
 * MSDChemUtil mode. Built on these reads are instrument and customer-home paths, GC and MS address
 * lookups, checks for MS type and sampler, a source-availability map, and pressure-unit labels.
 * Writes are limited to a small set of items that OKToUpdate allows.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class ic
    {
        // IC_ALS_TYPE
        public const int IC_ALS_NONE = 0;
        public const int IC_ALS_7673 = 1;
        public const int IC_ALS_PREP_AND_LOAD = 2;
        public const int IC_ALS_HS = 3;
        public const int IC_ALS_PREP_AND_LOAD_MODEL_3 = 4;

        // IC_MS_TYPE 
        public const int IC_MS_5973N = 4;
        public const int IC_MS_5975 = 5;
        public const int IC_MS_5977 = 7;
        public const int IC_MS_7000 = 33;
        public const int IC_MS_7005 = 31;
        public const int IC_MS_7010 = 34;
        public const int IC_MS_7015 = 32;
        public const int IC_MS_7200 = 38;
        public const int IC_MS_7250A = 39;
        public const int IC_MS_7250B = 40;
        public const int IC_MS_NONE = 99;

        // IC_MS_DCPOL
        public const int IC_MS_220 = 220;
        public const int IC_MS_240 = 240;

        // IC_AUXINLET_ENABLED
        public const int IC_NOT_INSTALLED = 0;
        public const int IC_INSTALLED = 1;

        // IC_GC_STATUS_PANEL_STATE & IC_INJECTOR_STATUS_PANEL_STATE
        public const int DEV_LOAD_INACTIVE = 0;
        public const int DEV_LOAD_ACTIVE = 1;
        public const int DEV_EDIT_INACTIVE = 2;
        public const int DEV_EDIT_ACTIVE = 3;

        // IC_INSTR_OFFLINE
        public static int IC_OFFLINE = 1;
        public static int IC_ONLINE = 0;

        // IC_GC_TOWER
        public const int TOWER_TYPE_7683 = 0;
        public const int TOWER_TYPE_7693 = 1;


        /// <summary>
        /// In MSDChemUtil's IsMsinsctlNet mode the ini file sits in the executables folder.
        /// Otherwise it sits in the parent of the system directory.
        /// </summary>
        private static string GetIniFileFullPathName()
        {
            string strIniFile;
            if (MSDChemUtil.IsMsinsctlNet())
            {
                strIniFile = Path.Combine(MSDChemUtil.GetExecutablesPath(), "msdchem.ini");
            }
            else
            {
                strIniFile = Path.Combine(Directory.GetParent(Environment.SystemDirectory).FullName, "msdchem.ini");
            }
            return strIniFile;
        }


        /// <summary>
        /// Returns an empty string in three cases: the registry value under HKEY_LOCAL_MACHINE is
        /// missing or is not a string, the derived subfolder does not exist, or the IsMsinsctlNet
        /// mode is off. Callers treat empty as "no customer home".
        /// </summary>
        public static string GetCustomerHome()
        {
            object CustomerHome = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Agilent\\MassHunter", "CustomerHome", null);

            string CustomerHomePath;
            if (null != CustomerHome && typeof(string) == CustomerHome.GetType())
            {
                CustomerHomePath = (string)CustomerHome;
            }
            else
            {
                return string.Empty;
            }

            // Secure local file-system mode selects the GCMSSECURE subfolder; otherwise GCMS is
            // used.
            string SubDirectory = MSDChemUtil.SecureLocalFileSystemMode() ? "GCMSSECURE" : "GCMS";

            string CustomerHome_GCMSPath = Path.Combine(CustomerHomePath, SubDirectory);
            if (Directory.Exists(CustomerHome_GCMSPath) && MSDChemUtil.IsMsinsctlNet())
            {
                return CustomerHome_GCMSPath;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Appends the instrument number as a folder name to the customer home, or to the install
        /// path when there is no customer home. For example, instrument 1 with a customer home of
        /// home\GCMS gives home\GCMS\1.
        /// </summary>
        public static string GetInstrumentPath(int instrumentNumber)
        {
            string myPath;
            string strCustomerHome = GetCustomerHome();
            if (0 < strCustomerHome.Length)
            {
                myPath = strCustomerHome;
            }
            else
            {

                myPath = MSDChemUtil.GetInstallPath();
            }

            return Path.Combine(myPath, instrumentNumber.ToString());
        }

        /// <summary>
        /// Dispatches by item. GC and MS addresses have their own lookups, and the five listed
        /// items are read as raw strings. All other items are read as integers and formatted, so a
        /// missing key comes back as "-1".
        /// </summary>
        public static string GetInstrConfigString(int InstrumentNumber, InstConfigItem ItemId)
        {
            if (InstConfigItem.IC_GC_NETWORK_ADDRESS == ItemId)
            {
                return GetGCIPAddress(GetInstrumentPath(InstrumentNumber), InstrumentNumber);
            }
            else if (InstConfigItem.IC_MS_NETWORK_ADDRESS == ItemId)
            {
                return GetMSIPAddress(InstrumentNumber);
            }
            else if (InstConfigItem.IC_AVAILABLE_SOURCES == ItemId
                || InstConfigItem.IC_HS_IP == ItemId
                || InstConfigItem.IC_PALALS_IP == ItemId
                || InstConfigItem.IC_SEQUENCE_PATH == ItemId
                || InstConfigItem.IC_SEQUENCE_FILE == ItemId)
            {
                return GetStringConfigurationItem(InstrumentNumber, ItemId);
            }
            else
            {
                return GetInstrConfig(InstrumentNumber, ItemId).ToString();
            }
        }

        /// <summary>
        /// Reads any key by its literal name from the instrument's section. The result is limited
        /// by the 255-character buffer, and a missing key gives an empty string.
        /// </summary>
        public static string GetInstrConfigString(int InstrumentNumber, string strAdHocString)
        {
            string myAppName;
            BuildAppName(InstrumentNumber, out myAppName);
            StringBuilder result = new StringBuilder(255);
            string strIniFile = GetIniFileFullPathName();

            MSDChemUtil.GetPrivateProfileString(myAppName, strAdHocString, string.Empty, result, 255, strIniFile);
            return result.ToString();
        }

        private static string GetStringConfigurationItem(int InstrumentNumber, InstConfigItem ItemId)
        {
            string myAppName;
            BuildAppName(InstrumentNumber, out myAppName);
            string myKeyName;
            BuildKeyName(ItemId, out myKeyName);
            StringBuilder result = new StringBuilder(255);
            string strIniFile = GetIniFileFullPathName();
            MSDChemUtil.GetPrivateProfileString(myAppName, myKeyName, string.Empty, result, 255, strIniFile);
            return result.ToString();

        }


        /// <summary>
        /// Passes -1 as the default, so a missing or unreadable key is reported as -1 rather than
        /// 0.
        /// </summary>
        public static int GetInstrConfig(int InstrumentNumber, InstConfigItem ItemId)
        {
            string myAppName;
            BuildAppName(InstrumentNumber, out myAppName);
            string myKeyName;
            BuildKeyName(ItemId, out myKeyName);
            string strIniFile = GetIniFileFullPathName();

            return (int)MSDChemUtil.GetPrivateProfileInt(myAppName, myKeyName, -1, strIniFile);
        }


        /// <summary>
        /// Reads from the plain "PCS" section, which is shared by all instruments rather than being
        /// per-instrument.
        /// </summary>
        public static string GetApplicationConfigString(string key)
        {
            StringBuilder result = new StringBuilder(255);
            MSDChemUtil.GetPrivateProfileString("PCS", key, string.Empty, result, 255, GetIniFileFullPathName());
            return result.ToString();
        }


        /// <summary>
        /// Maps an item to its key name in the ini file. Items with no case fall through to the
        /// default key name, so a read of them finds that key instead of failing.
        /// </summary>
        private static void BuildKeyName(InstConfigItem i, out string strKeyName)
        {
            switch (i)
            {
                case InstConfigItem.IC_MS_EI_OFFSET:
                    {
                        strKeyName = "GC_ID";
                        break;
                    }
                case InstConfigItem.IC_MS_CI_OFFSET:
                    {
                        strKeyName = "MS_ID";
                        break;
                    }
                case InstConfigItem.IC_ALS_ID:
                    {
                        strKeyName = "ALS_ID";
                        break;
                    }
                case InstConfigItem.IC_INLET_GC:
                    {
                        strKeyName = "INLET_GC";
                        break;
                    }
                case InstConfigItem.IC_MS_TYPE:
                    {
                        strKeyName = "MS_TYPE";
                        break;
                    }
                case InstConfigItem.IC_MS_OPTIONS_START:
                    {
                        strKeyName = "MS_EI";
                        break;
                    }
                case InstConfigItem.IC_MS_CI:
                    {
                        strKeyName = "MS_CI";
                        break;
                    }

                case InstConfigItem.IC_MS_DCPOL:
                    {
                        strKeyName = "MS_DCPOL";
                        break;
                    }
                case InstConfigItem.IC_ALS_TYPE:
                    {
                        strKeyName = "ALS_TYPE";
                        break;
                    }
                case InstConfigItem.IC_INSTR_OFFLINE:
                    {
                        strKeyName = "OFFLINE";
                        break;
                    }
                case InstConfigItem.IC_MS_CONNECTION:
                    {
                        strKeyName = "MSCONNECTION";
                        break;
                    }
                case InstConfigItem.IC_AUXINLET_ENABLED:
                    {
                        strKeyName = "AUXINLET_ENABLED";
                        break;
                    }
                case InstConfigItem.IC_APPLICATION:
                    {
                        strKeyName = "APPLICATION";
                        break;
                    }
                case InstConfigItem.IC_AVAILABLE_SOURCES:
                    {
                        strKeyName = "AvailableSources";
                        break;
                    }
                case InstConfigItem.IC_DETECTOR_IRIS:
                    {
                        strKeyName = "DetectorIris";
                        break;
                    }
                case InstConfigItem.IC_GC_TOWER:
                    {
                        strKeyName = "GC68x0TYPE";
                        break;
                    }
                case InstConfigItem.IC_HS_IP:
                    {
                        strKeyName = "HS_IP";
                        break;
                    }
                case InstConfigItem.IC_HS_PORT:
                    {
                        strKeyName = "HS_PORT";
                        break;
                    }
                case InstConfigItem.IC_HS_TYPE:
                    {
                        strKeyName = "HS_TYPE";
                        break;
                    }
                case InstConfigItem.IC_PALALS_IP:
                    {
                        strKeyName = "PALALS_IP";
                        break;
                    }
                case InstConfigItem.IC_GC_STATUS_PANEL_STATE:
                    {
                        strKeyName = "GC_STATUS_PANEL";
                        break;
                    }
                case InstConfigItem.IC_INJECTOR_STATUS_PANEL_STATE:
                    {
                        strKeyName = "INJECTOR_STATUS_PANEL";
                        break;
                    }
                case InstConfigItem.IC_SEQUENCE_PATH:
                    {
                        strKeyName = "_SEQPATH$";
                        break;
                    }
                case InstConfigItem.IC_SEQUENCE_FILE:
                    {
                        strKeyName = "_SEQFILE$";
                        break;
                    }
                default:
                    {
                        strKeyName = "JUNK579";
                        break;
                    }
            }
        }

        /// <summary>
        /// For example, instrument 3 gives the section name "PCS,3".
        /// </summary>
        private static void BuildAppName(int InstrDigit, out string rAppName)
        {
            rAppName = string.Format("PCS,{0}", InstrDigit);
        }


        public static bool IsConfigOnline(int InstrumentNumber)
        {
            return (ic.GetInstrConfig(InstrumentNumber, InstConfigItem.IC_INSTR_OFFLINE) == IC_ONLINE);
        }


        /// <summary>
        /// Any MS type other than 5973N reads MS_IP directly. For a 5973N the address is found
        /// through two entries in the PCS_32 section. The MS_ID device number selects the "DeviceN"
        /// entry, and the text before its first comma names a port. The "link" entry for that port
        /// is then read and the text between its square brackets is returned.
        /// </summary>
        public static string GetMSIPAddress(int InstrumentNumber)
        {
            StringBuilder IP = new StringBuilder(255);
            string strIniFile = GetIniFileFullPathName();

            string InstrAppName;
            BuildAppName(InstrumentNumber, out InstrAppName);

            int msType = ic.GetInstrConfig(InstrumentNumber, InstConfigItem.IC_MS_TYPE);
            if (ic.IC_MS_5973N != msType)
            {
                MSDChemUtil.GetPrivateProfileString(InstrAppName, "MS_IP", "", IP, 255, strIniFile);
                return IP.ToString();
            }

            // A missing MS_ID gives device 0, so the "Device0" entry is read.
            uint uiDevice = MSDChemUtil.GetPrivateProfileInt(InstrAppName, "MS_ID", 0, strIniFile);

            string PCS_32_App = "PCS_32";
            string strPort = string.Empty;
            int idx;
            string PortString = string.Empty;

            string keyName = string.Format("Device{0}", uiDevice);
            MSDChemUtil.GetPrivateProfileString(PCS_32_App, keyName, "", IP, 255, strIniFile);

            string DevString = IP.ToString();
            idx = DevString.IndexOf(',');
            // Requires a comma after at least one character; an entry that starts with a comma or
            // has none gives an empty result.
            if (idx > 0)
            {
                strPort = DevString.Substring(0, idx);
            }
            else
            {
                return string.Empty;
            }

            keyName = "link" + strPort;
            MSDChemUtil.GetPrivateProfileString(PCS_32_App, keyName, "", IP, 255, strIniFile);
            DevString = IP.ToString();

            //locate arbitrary string between []
            idx = DevString.IndexOf('[');
            int len = DevString.IndexOf(']');
            // The '[' must not be the first character and at least one character must lie between
            // the brackets; otherwise the empty PortString is returned. For example, "x[abc]" has
            // idx 1 and len 5, which gives Substring(2, 3) = "abc".
            if (idx > 0 && len > 0 && len > idx + 1)
            {
                PortString = DevString.Substring(idx + 1, (len - 1 - idx));
            }
            return PortString;
        }


        /// <summary>
        /// Always reads exactly fieldLength characters so the reader ends past the whole
        /// fixed-width field, but keeps only the characters before the first NUL. For example, a
        /// field of length 8 holding "ab" and then NULs yields "ab".
        /// </summary>
        private static string ReadString(BinaryReader br, int fieldLength)
        {
            bool StillCopying = true;
            StringBuilder sb = new StringBuilder(fieldLength);

            for (int cIndex = 0; cIndex < fieldLength; cIndex++)
            {
                char c = br.ReadChar();
                if (0 == c)
                {
                    StillCopying = false;
                }
                if (StillCopying)
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }


        /// <summary>
        /// Reads the instrument's GC_ID. It then reads the "Device" entry for that id in the shared
        /// PCS section and returns the text after "IP:", which is searched for case-insensitively
        /// through ToUpper. An empty GC_ID, a missing marker, or a marker found at position 0 or 1
        /// all give an empty string.
        /// </summary>
        internal static string GetGCIPAddressAliceStyle(int InstrumentNumber)
        {
            StringBuilder result = new StringBuilder(256);
            string strIniFile = GetIniFileFullPathName();
            string pcsInstrument = string.Format("PCS,{0}", InstrumentNumber);
            MSDChemUtil.GetPrivateProfileString(pcsInstrument, "GC_ID", string.Empty, result, 256, strIniFile);
            string str1 = result.ToString();

            if (string.Empty == str1)
            {
                return string.Empty;
            }

            string key = "Device" + str1;
            MSDChemUtil.GetPrivateProfileString("PCS", key, string.Empty, result, 256, strIniFile);
            string str2 = result.ToString();

            int index = str2.ToUpper().IndexOf("IP:");
            if (1 < index)
            {
                int len = str2.Length;

                //locate arbitrary string after 'IP:'
                if (0 < index && 0 < len && len > index + 1)
                {
                    // Takes everything after the three marker characters. For example,
                    // "GC,IP:host" has index 3, which returns "host".
                    return str2.Substring(index + 3, len - index - 3);
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }

        }


        /// <summary>
        /// When the inlet GC is none or 6850 and the tower type is 7683 (value 0), the device-entry
        /// lookup is used; otherwise the instrument's GC_IP key is read directly.
        /// </summary>
        public static string GetGCIPAddress(string InstPath, int InstrumentNumber)
        {
            string strGCIPAddress = string.Empty;

            InletGCIdentifier ID = (InletGCIdentifier)ic.GetInstrConfig(InstrumentNumber, InstConfigItem.IC_INLET_GC);
            int iGCTower = ic.GetInstrConfig(InstrumentNumber, InstConfigItem.IC_GC_TOWER);

            if ((InletGCIdentifier.NONE == ID || InletGCIdentifier._6850 == ID) && (TOWER_TYPE_7683 == iGCTower))
            {
                strGCIPAddress = GetGCIPAddressAliceStyle(InstrumentNumber);
            }
            else
            {
                StringBuilder result = new StringBuilder(256);
                string strIniFile = GetIniFileFullPathName();
                string pcsInstrument = string.Format("PCS,{0}", InstrumentNumber);

                MSDChemUtil.GetPrivateProfileString(pcsInstrument, "GC_IP", string.Empty, result, 256, strIniFile);
                strGCIPAddress = result.ToString();
            }

            return strGCIPAddress;
        }


        /// <summary>
        /// Items refused by OKToUpdate are not written and 0 is returned. With bBad set, the key
        /// gets a "BAD:" prefix, so the value is stored under a separate key and the normal key is
        /// left untouched.
        /// </summary>
        public static int SetInstrConfig(int InstrumentNumber, InstConfigItem ItemId, string strValue, bool bBad = false)
        {
            string myAppName;
            string myKeyName;

            int InstrInstance = InstrumentNumber;

            if (!OKToUpdate(ItemId))
            {
                return 0;
            }

            BuildAppName(InstrInstance, out myAppName);
            BuildKeyName(ItemId, out myKeyName);

            if (bBad)
            {
                myKeyName = "BAD:" + myKeyName;
            }

            string strIniFile = GetIniFileFullPathName();

            return (int)MSDChemUtil.WritePrivateProfileString(myAppName,
                                                              myKeyName,
                                                              strValue,
                                                              strIniFile);
        }


        /// <summary>
        /// Only these five items may be written back; every other configuration item is treated as
        /// read-only.
        /// </summary>
        private static bool OKToUpdate(InstConfigItem ItemId)
        {
            if (InstConfigItem.IC_APPLICATION == ItemId
                || InstConfigItem.IC_GC_STATUS_PANEL_STATE == ItemId
                || InstConfigItem.IC_INJECTOR_STATUS_PANEL_STATE == ItemId
                || InstConfigItem.IC_SEQUENCE_PATH == ItemId
                || InstConfigItem.IC_SEQUENCE_FILE == ItemId)
            {
                return true;
            }
            return false;

        }


        /// <summary>
        /// Builds a map from each queried name to whether it appears in the comma-separated
        /// AvailableSources value. String.Compare here is culture-sensitive and case-sensitive, and
        /// parts are not trimmed, so " EI" does not match "EI". An empty value splits into one
        /// empty part, which makes every non-empty name false. A name queried twice makes
        /// Dictionary.Add throw.
        /// </summary>
        public static Dictionary<string, bool> GetAvailableSources(int i32InstrumentNumber, IEnumerable<string> queriedSourceNames)
        {
            var result = new Dictionary<string, bool>();
            string availableSourceNames = ic.GetInstrConfigString(i32InstrumentNumber, InstConfigItem.IC_AVAILABLE_SOURCES);
            string[] availableSources = availableSourceNames.Split(',');

            foreach (string item in queriedSourceNames)
            {
                bool bIsAvailable = false;

                foreach (var availableSource in availableSources)
                {
                    if (0 == String.Compare(item, availableSource))
                    {
                        bIsAvailable = true;
                    }
                }

                result.Add(item, bIsAvailable);
            }

            return result;
        }


        /// <summary>
        /// True for either of the two prep-and-load ALS types (2 or 4).
        /// </summary>
        public static bool ContainsSomeTypeOfPALSampler(int i32InstrumentNumber)
        {
            int i32ALSType = ic.GetInstrConfig(i32InstrumentNumber, InstConfigItem.IC_ALS_TYPE);
            return (i32ALSType == ic.IC_ALS_PREP_AND_LOAD)
                | (i32ALSType == ic.IC_ALS_PREP_AND_LOAD_MODEL_3);
        }


        /// <summary>
        /// True for MS types 7000, 7005, 7010 and 7015; a missing key (-1) gives false here and in
        /// the two checks below.
        /// </summary>
        public static bool TripleQuadrupoleMSConfigured(int i32InstrumentNumber)
        {
            int i32MSType = ic.GetInstrConfig(i32InstrumentNumber, InstConfigItem.IC_MS_TYPE);
            return (ic.IC_MS_7000 == i32MSType)
                || (ic.IC_MS_7010 == i32MSType)
                || (ic.IC_MS_7005 == i32MSType)
                || (ic.IC_MS_7015 == i32MSType);
        }


        public static bool SingleQuadrupoleMSConfigured(int i32InstrumentNumber)
        {
            int i32MSType = ic.GetInstrConfig(i32InstrumentNumber, InstConfigItem.IC_MS_TYPE);
            return (ic.IC_MS_5977 == i32MSType)
                || (ic.IC_MS_5973N == i32MSType)
                || (ic.IC_MS_5975 == i32MSType);
        }


        public static bool QuadrupoleTOFMSConfigured(int i32InstrumentNumber)
        {
            int i32MSType = ic.GetInstrConfig(i32InstrumentNumber, InstConfigItem.IC_MS_TYPE);
            return (ic.IC_MS_7200 == i32MSType)
                || (ic.IC_MS_7250A == i32MSType)
                || (ic.IC_MS_7250B == i32MSType);
        }

        /// <summary>
        /// Numbering starts at 1, so GCDevice is 1 and OPDevice is 10.
        /// </summary>
        public enum InstrumentButtons
        {
            GCDevice = 1,
            MSDevice,
            MSTune,
            CTCDevice,
            Tools,
            Inlet,
            Vacuum,
            HSDevice,
            ALSDevice,
            OPDevice
        }

        /// <summary>
        /// The stored unit codes run in blocks: foreline units take 1009 to 1013, high-vacuum units
        /// 1014 to 1018, and the general units 1101 to 1106.
        /// </summary>
        public enum PressureUnits
        {
            None = -1,
            ForelineMilliTorr = 1009,
            ForelineBar,
            ForelineMilliBar,
            ForelinePascal,
            ForelineKiloPascal,
            HighVacuumTorr,
            HighVacuumBar,
            HighVacuumMilliBar,
            HighVacuumPascal,
            HighVacuumKiloPascal,

            Torr = 1101,
            MilliTorr,
            Bar,
            MilliBar,
            Pascal,
            KiloPascal
        };

        /// <summary>
        /// Only the exact, case-sensitive names "HighVac" and "Foreline" are accepted; any other
        /// name throws an ApplicationException.
        /// </summary>
        public static string GetPressureUnit(string strElementUnderPressure)
        {
            if (0 == string.Compare(strElementUnderPressure, "HighVac"))
            {
                return GetHighVacPressureUnit();
            }
            else if (0 == string.Compare(strElementUnderPressure, "Foreline"))
            {
                return GetForelinePressureUnit();
            }
            else
            {
                throw new ApplicationException(string.Format("There is no such animal as {0} in the realm of components for which Pressure is measured.", strElementUnderPressure));
            }

        }

        /// <summary>
        /// An empty setting defaults to mTorr. Text that fails to parse leaves 0, which also falls
        /// to the mTorr default, and so does a high-vacuum code such as 1014. For example, a stored
        /// "1012" gives "Pa".
        /// </summary>
        private static string GetForelinePressureUnit()
        {
            uint PressureUnit;
            string strPressureUnit = ic.GetApplicationConfigString("Foreline");
            if (string.IsNullOrEmpty(strPressureUnit))
            {
                PressureUnit = (uint)PressureUnits.ForelineMilliTorr;
            }
            else
            {
                uint.TryParse(strPressureUnit, out PressureUnit);
            }

            switch (PressureUnit)
            {
                case (uint)PressureUnits.ForelineMilliTorr:
                    {
                        return "mTorr";
                    }
                case (uint)PressureUnits.ForelineBar:
                    {
                        return "bar";
                    }
                case (uint)PressureUnits.ForelineMilliBar:
                    {
                        return "mbar";
                    }
                case (uint)PressureUnits.ForelinePascal:
                    {
                        return "Pa";
                    }
                case (uint)PressureUnits.ForelineKiloPascal:
                    {
                        return "kPa";
                    }
                default:
                    {
                        return "mTorr";
                    }
            }
        }

        /// <summary>
        /// Same scheme as the foreline lookup with Torr as the fallback. For example, a stored
        /// "1016" gives "mbar", while an empty, unparsable or foreline code gives "Torr".
        /// </summary>
        private static string GetHighVacPressureUnit()
        {
            uint PressureUnit;
            string strPressureUnit = ic.GetApplicationConfigString("HighVac");
            if (string.IsNullOrEmpty(strPressureUnit))
            {
                PressureUnit = (uint)PressureUnits.HighVacuumTorr;
            }
            else
            {
                uint.TryParse(strPressureUnit, out PressureUnit);
            }

            switch (PressureUnit)
            {
                case (uint)PressureUnits.HighVacuumTorr:
                    {
                        return "Torr";
                    }
                case (uint)PressureUnits.HighVacuumBar:
                    {
                        return "bar";
                    }
                case (uint)PressureUnits.HighVacuumMilliBar:
                    {
                        return "mbar";
                    }
                case (uint)PressureUnits.HighVacuumPascal:
                    {
                        return "Pa";
                    }
                case (uint)PressureUnits.HighVacuumKiloPascal:
                    {
                        return "kPa";
                    }
                default:
                    {
                        return "Torr";
                    }
            }
        }
    }
}
