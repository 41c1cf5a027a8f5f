/*
 * Keeps per-user settings across runs through one shared instance. The input path, the output path
 * and the in-place flag can be read and written; DOPDump is application-scoped and read-only.
 */
using System;

namespace GCMSTranslator.Properties
{
    /// <summary>The user settings the translator keeps between runs (user.config).</summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Every caller shares this single instance, which is wrapped with Synchronized and
        /// returned by Default.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string MSDChemDataInputPath
        {
            // Values are looked up in the settings base by property name; before anything is
            // saved, the default is an empty string.
            get { return (string)this["MSDChemDataInputPath"]; }
            set { this["MSDChemDataInputPath"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string MSDChemDataOutputPath
        {
            get { return (string)this["MSDChemDataOutputPath"]; }
            set { this["MSDChemDataOutputPath"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool MSDChemDataInPlaceTranslation
        {
            get
            {
                // A value stored empty reads as the default (false).
                try { return (bool)this["MSDChemDataInPlaceTranslation"]; }
                catch (FormatException) { return false; }
            }
            // A set changes the value in memory; the settings base saves it to user.config only
            // when asked.
            set { this["MSDChemDataInPlaceTranslation"] = value; }
        }

        /// <summary>Dumps each register file read (DOP tree) to text beside it.</summary>
        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool DOPDump
        {
            // Application-scoped settings have no setter because they cannot be changed at run
            // time.
            get { return (bool)this["DOPDump"]; }
        }
    }
}
