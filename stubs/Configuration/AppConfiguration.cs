// Stands in for the data-system configuration class AppConfiguration: reads the local and the per-user
// Settings.config, laid out as <configuration><group name=".."><section name=".."><setting name=".." value=".."/>.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class AppConfiguration
    {
        private const string FileName = "Settings.config";

        private readonly XmlDocument document;

        private AppConfiguration(XmlDocument document)
        {
            this.document = document;
        }

        /// <summary>Folder of the local Settings.config: AGILENT_SETTINGS_DIR, else the program's folder.</summary>
        private static string LocalFolder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("AGILENT_SETTINGS_DIR");
                return string.IsNullOrEmpty(dir) ? AppDomain.CurrentDomain.BaseDirectory : dir;
            }
        }

        private static string UserFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MassSpectrometry"); }
        }

        public static string TempFolder
        {
            get { return Path.GetTempPath(); }
        }

        /// <summary>The machine-wide configuration; null when no Settings.config exists.</summary>
        public static AppConfiguration GetLocalConfiguration()
        {
            return Load(Path.Combine(LocalFolder, FileName));
        }

        /// <summary>The current user's configuration; null when no Settings.config exists.</summary>
        public static AppConfiguration GetUserConfiguration()
        {
            return Load(Path.Combine(UserFolder, FileName));
        }

        private static AppConfiguration Load(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return new AppConfiguration(doc);
        }

        /// <summary>The setting's text; null when the group, section or setting is absent.</summary>
        public string GetString(string group, string section, string setting)
        {
            foreach (XmlElement g in document.DocumentElement.SelectNodes("group"))
            {
                if (g.GetAttribute("name") != group)
                {
                    continue;
                }
                foreach (XmlElement s in g.SelectNodes("section"))
                {
                    if (s.GetAttribute("name") != section)
                    {
                        continue;
                    }
                    foreach (XmlElement v in s.SelectNodes("setting"))
                    {
                        if (v.GetAttribute("name") == setting)
                        {
                            return v.HasAttribute("value") ? v.GetAttribute("value") : v.InnerText;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>The setting converted to T (invariant culture); defaultValue when absent or not convertible.</summary>
        public T GetValue<T>(string group, string section, string setting, T defaultValue)
        {
            string text = GetString(group, section, setting);
            if (text == null)
            {
                return defaultValue;
            }
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, CultureInfo.InvariantCulture, text);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
