using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    /// <summary>
    /// Key/value settings kept in one named appSettings section. They are saved on Dispose or
    /// finalization, or the file is deleted if Reset was called.
    /// </summary>
    public class Settings : SettingsBase, IDisposable
    {
        private readonly string sectionName;
        private Configuration configuration;
        private bool mustResetSettings;

        /// <summary>
        /// EnsureSection may call the virtual ProvideDefaults before a derived constructor has run,
        /// so overrides must not depend on fields that constructor sets.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO: Find better solution which does not require virtual function call")]
        protected Settings(Configuration configuration, string sectionName)
        {
            this.configuration = configuration;
            this.sectionName = sectionName;
            EnsureSection();
        }

        ~Settings()
        {
            // The finalizer still saves the settings. Configuration failures are only traced
            // because no caller exists to handle them.
            try
            {
                Dispose(false);
            }
            catch(ConfigurationException ex)
            {
                Trace.WriteLine(ex);
            }
            catch(IOException ex)
            {
                Trace.WriteLine(ex);
            }
            catch(UnauthorizedAccessException ex)
            {
                Trace.WriteLine(ex);
            }            
        }

        private KeyValueConfigurationCollection ConfigurationSettings
        {
            get
            {
                ConfigurationSection section;

                try
                {
                    section = configuration.GetSection(sectionName);
                }
                catch(ConfigurationErrorsException ex)
                {
                    Trace.TraceWarning("{0}", ex.Message);
                    // If the section cannot be read, this switches to the per-user configuration,
                    // and all later reads and saves use that replacement.
                    configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                    section = configuration.GetSection(sectionName);
                }

                // The section must be an AppSettingsSection, or the cast throws.
                return ((AppSettingsSection) section).Settings;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public override bool Exists(string key)
        {
            return ConfigurationSettings[key] != null;
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        /// <param name="disposing">True when called from <see cref="Dispose()"/>, false when called from the finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            SaveSettings();
        }

        protected override string InternalGetValue(string key)
        {
            var item = ConfigurationSettings[key];

            // A missing key throws rather than returning a default, so call Exists first when a
            // key may be absent.
            if(item == null)
                throw new KeyNotFoundException(string.Format(CultureInfo.CurrentUICulture, Errors.SettingKeyDoesNotExist, key));

            return item.Value;
        }

        protected override void InternalSetValue(string key, string value)
        {
            var item = ConfigurationSettings[key];

            // A value set after Reset makes the next save write the file rather than delete it.
            mustResetSettings = false;

            // The first write adds the key; later writes overwrite its value.
            if(item == null)
                ConfigurationSettings.Add(key, value);
            else
                item.Value = value;
        }

        protected virtual void ProvideDefaults()
        {
        }

        protected void SaveSettings()
        {
            // Once Reset has run, every later save deletes the file instead of writing it, until a
            // value is set again.
            if(mustResetSettings)
                File.Delete(configuration.FilePath);
            else
                // Full: a second Modified save (both settings sections share this file) drops the sections saved before it on Mono.
                configuration.Save(ConfigurationSaveMode.Full);
        }

        private void EnsureSection()
        {
            ConfigurationSection section;

            try
            {
                section = configuration.GetSection(sectionName);
            }
            catch(ConfigurationErrorsException ex)
            {
                Trace.TraceWarning("{0}", ex.Message);
                configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                section = configuration.GetSection(sectionName);
            }

            // Defaults are written only when the section is newly created, and they are saved at
            // once so the file holds them.
            if(section == null)
            {
                var newSection = new AppSettingsSection();
                // This allows the section to be defined in per-user configuration files as well as
                // machine and exe files.
                newSection.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                configuration.Sections.Add(sectionName, newSection);
                ProvideDefaults();
                SaveSettings();
            }
        }

        /// <summary>
        /// Clears the settings and marks the settings file for deletion when the settings are saved.
        /// </summary>
        public override void Reset()
        {
            // This empties only the in-memory values; the file goes away at the next SaveSettings
            // unless a value is set before it.
            ConfigurationSettings.Clear();
            mustResetSettings = true;
        }
    }
}
