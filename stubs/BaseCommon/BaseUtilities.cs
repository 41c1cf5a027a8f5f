// Stands in for the data-system base utilities (shared BaseCommon assembly): resource and enum display texts
// through the DisplayTextResource attributes, path, CSV, stream and XML helpers, and application settings.
// Written from what the callers use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class BaseUtilities
    {
        /// <summary>The resource table of the Qual core, which holds the shared keys.</summary>
        private const string CoreResourceBaseName = "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources";

        private static readonly Dictionary<string, ResourceManager> s_managers = new Dictionary<string, ResourceManager>();

        /// <summary>
        /// The text of a resource key: from the calling assembly's resource table, else from the Qual core's.
        /// localize selects the current UI culture; otherwise the neutral (invariant) text is returned.
        /// A key found nowhere is returned as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetResourceString(string key)
        {
            return GetResourceString(Assembly.GetCallingAssembly(), key, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetResourceString(string key, bool localize)
        {
            return GetResourceString(Assembly.GetCallingAssembly(), key, localize);
        }

        private static string GetResourceString(Assembly caller, string key, bool localize)
        {
            CultureInfo culture = localize ? CultureInfo.CurrentUICulture : CultureInfo.InvariantCulture;
            foreach (ResourceManager rm in CandidateManagers(caller, null))
            {
                string text = rm.GetString(key, culture);
                if (text != null)
                    return text;
            }
            return key;
        }

        /// <summary>
        /// The display text of an enum value, named by its DisplayTextResource attribute in the resource table its
        /// type's DisplayTextResourceAssembly attribute names. A value without attribute gives its name.
        /// </summary>
        /// <summary>MS/MS scan types (product, precursor, neutral loss/gain, MRM) are MSMS; the others MS.</summary>
        public static MSLevel MapScanTypeToMSLevel(MSScanType scanType)
        {
            return (scanType & MSScanType.AllMSN) != 0 ? MSLevel.MSMS : MSLevel.MS;
        }

        public static string GetEnumString(object enumValue, bool localize)
        {
            if (enumValue == null)
                return string.Empty;
            string text = LookupEnumText(enumValue, string.Empty, localize);
            return text ?? enumValue.ToString();
        }

        /// <summary>
        /// The text of a unit: its display text, abbreviation (key suffix _A) or description (_D), in the
        /// casing asked for.
        /// </summary>
        public static string GetEnumString(DataUnit unit, DataValueType valueType, StringType stringType, StringCasing casing, bool localize)
        {
            string suffix = stringType == StringType.ABBREVIATION ? "_A" : stringType == StringType.DESCRIPTION ? "_D" : string.Empty;
            string text = LookupEnumText(unit, suffix, localize) ?? LookupEnumText(unit, string.Empty, localize) ?? unit.ToString();
            CultureInfo culture = localize ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
            switch (casing)
            {
                case StringCasing.LOWER:
                    return text.ToLower(culture);
                case StringCasing.UPPER:
                    return text.ToUpper(culture);
                default:
                    return text;
            }
        }

        private static string LookupEnumText(object enumValue, string suffix, bool localize)
        {
            Type type = enumValue.GetType();
            if (!type.IsEnum)
                return null;
            // Aliases share a value: the text is the one of the name that carries the attribute.
            DisplayTextResourceAttribute key = null;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (key == null && Equals(field.GetValue(null), enumValue))
                    key = (DisplayTextResourceAttribute)Attribute.GetCustomAttribute(field, typeof(DisplayTextResourceAttribute));
            }
            if (key == null)
                return null;
            DisplayTextResourceAssemblyAttribute table =
                (DisplayTextResourceAssemblyAttribute)Attribute.GetCustomAttribute(type, typeof(DisplayTextResourceAssemblyAttribute));
            CultureInfo culture = localize ? CultureInfo.CurrentUICulture : CultureInfo.InvariantCulture;
            foreach (ResourceManager rm in CandidateManagers(type.Assembly, table == null ? null : table.ResourceBaseName))
            {
                string text = rm.GetString(key.ResourceKey + suffix, culture);
                if (text != null)
                    return text;
            }
            return null;
        }

        /// <summary>
        /// The resource tables to search: the named table (in the given assembly, or in the assembly its base
        /// name starts with), the given assembly's own Properties.Resources tables, then the Qual core's.
        /// </summary>
        private static IEnumerable<ResourceManager> CandidateManagers(Assembly assembly, string baseName)
        {
            if (baseName != null)
            {
                ResourceManager named = Manager(FindAssemblyOf(baseName, assembly), baseName);
                if (named != null)
                    yield return named;
            }
            foreach (string res in assembly.GetManifestResourceNames())
            {
                if (res.EndsWith(".Properties.Resources.resources", StringComparison.Ordinal) || res.EndsWith(".Properties.Resource.resources", StringComparison.Ordinal))
                {
                    ResourceManager own = Manager(assembly, res.Substring(0, res.Length - ".resources".Length));
                    if (own != null)
                        yield return own;
                }
            }
            ResourceManager core = Manager(FindAssemblyOf(CoreResourceBaseName, assembly), CoreResourceBaseName);
            if (core != null)
                yield return core;
        }

        private static Assembly FindAssemblyOf(string baseName, Assembly first)
        {
            string resource = baseName + ".resources";
            if (HasResource(first, resource))
                return first;
            foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (HasResource(loaded, resource))
                    return loaded;
            }
            // The table of "A.B.Properties.Resources" lives in assembly "A.B" (or a shorter prefix of it).
            string name = baseName;
            while (name.LastIndexOf('.') > 0)
            {
                name = name.Substring(0, name.LastIndexOf('.'));
                try
                {
                    Assembly candidate = Assembly.Load(name);
                    if (HasResource(candidate, resource))
                        return candidate;
                }
                catch (IOException)
                {
                }
                catch (BadImageFormatException)
                {
                }
            }
            return null;
        }

        private static bool HasResource(Assembly assembly, string resource)
        {
            if (assembly == null || assembly.IsDynamic)
                return false;
            return Array.IndexOf(assembly.GetManifestResourceNames(), resource) >= 0;
        }

        private static ResourceManager Manager(Assembly assembly, string baseName)
        {
            if (assembly == null)
                return null;
            string id = assembly.FullName + "|" + baseName;
            lock (s_managers)
            {
                ResourceManager rm;
                if (!s_managers.TryGetValue(id, out rm))
                {
                    rm = new ResourceManager(baseName, assembly);
                    s_managers.Add(id, rm);
                }
                return rm;
            }
        }

        /// <summary>
        /// The part of a path up to and including the last folder or file whose name ends with the extension
        /// (for example the ".m" method folder of a path inside it), or empty when no part has it.
        /// </summary>
        public static string StripPathToExtension(string path, string extension)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(extension))
                return string.Empty;
            string trimmed = path.TrimEnd('\\', '/');
            int end = trimmed.Length;
            while (end > 0)
            {
                int start = trimmed.LastIndexOfAny(new char[] { '\\', '/' }, end - 1) + 1;
                string part = trimmed.Substring(start, end - start);
                if (part.Length > extension.Length && part.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                    return trimmed.Substring(0, end);
                end = start - 1;
            }
            return string.Empty;
        }

        /// <summary>Splits a line of comma-separated values; double quotes enclose values holding commas ("" is a quote).</summary>
        public static string[] ParseCsvString(string s)
        {
            List<string> values = new List<string>();
            if (s == null)
                return values.ToArray();
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '"')
                {
                    if (quoted && i + 1 < s.Length && s[i + 1] == '"')
                    {
                        current.Append('"');
                        i++;
                    }
                    else
                        quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    values.Add(current.ToString().Trim());
                    current.Length = 0;
                }
                else
                    current.Append(c);
            }
            values.Add(current.ToString().Trim());
            return values.ToArray();
        }

        public static XmlReader XmlStreamReader(Stream stream, ConformanceLevel conformance)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = conformance;
            settings.IgnoreWhitespace = true;
            return XmlReader.Create(stream, settings);
        }

        public static XmlWriter XmlStreamWriter(Stream stream, bool omitXmlDeclaration)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = omitXmlDeclaration;
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);
            return XmlWriter.Create(stream, settings);
        }

        public static MemoryStream StringToStream(string source)
        {
            return new MemoryStream(new UTF8Encoding(false).GetBytes(source ?? string.Empty));
        }

        public static string StreamToString(Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, true, 1024, true))
                return reader.ReadToEnd();
        }

        /// <summary>An application setting (appSettings) converted to T, or the default when absent or unreadable.</summary>
        public static T GetAppConfigSetting<T>(string key, T defaultValue)
        {
            string text = ConfigurationManager.AppSettings[key];
            if (text == null)
                return defaultValue;
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>MS chromatograms: built from the mass spectra of a data file.</summary>
        public static bool IsMSChromType(ChromType chromType)
        {
            switch (chromType)
            {
                case ChromType.TotalIon:
                case ChromType.BasePeak:
                case ChromType.ExtractedIon:
                case ChromType.ExtractedCompound:
                case ChromType.NeutralLoss:
                case ChromType.MeasuredMassRange:
                case ChromType.ScanSegment:
                case ChromType.TimeSegment:
                case ChromType.EIC_SIC:
                case ChromType.TotalMassChromatogram:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Chromatograms of a wavelength (UV) spectral device.</summary>
        private static bool IsSpectralChromType(ChromType chromType)
        {
            return chromType == ChromType.ExtractedWavelength || chromType == ChromType.TotalWavelength
                || chromType == ChromType.WavelengthRange;
        }

        /// <summary>Chromatograms summed from spectra (mass or wavelength), as opposed to a device signal.</summary>
        public static bool IsSpectrumBasedChromType(ChromType chromType)
        {
            return IsMSChromType(chromType) || IsSpectralChromType(chromType);
        }

        public static void GetChromTypeFlags(ChromType chromType, ref bool isMSChrom, ref bool isNonMSChrom, ref bool isSpectralChrom)
        {
            isMSChrom = IsMSChromType(chromType);
            isSpectralChrom = IsSpectralChromType(chromType);
            isNonMSChrom = !isMSChrom && !isSpectralChrom;
        }

        /// <summary>Devices that record wavelength (UV) spectra.</summary>
        public static bool DoesDeviceStoreUVSpectra(DeviceType deviceType)
        {
            return deviceType == DeviceType.DiodeArrayDetector || deviceType == DeviceType.MultiWavelengthDetector
                || deviceType == DeviceType.FluorescenceDetector;
        }

        /// <summary>Scan types with a fragmentation stage.</summary>
        public static bool IsScanTypeMSMS(MSScanType scanType)
        {
            return scanType != MSScanType.Unspecified && (scanType & MSScanType.AllMSN) == scanType;
        }
    }
}
