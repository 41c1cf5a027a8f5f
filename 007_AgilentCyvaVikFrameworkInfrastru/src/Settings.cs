namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
   using System;
   using System.Collections.Generic;
   using System.Configuration;
   using System.Diagnostics;
   using System.Diagnostics.CodeAnalysis;
   using System.Globalization;
   using System.IO;

   using Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces;

   /// <summary>
   /// Base for settings kept as key/value pairs in one named section of a configuration file.
   /// Changes stay in memory until SaveSettings runs on disposal or finalization.
   /// </summary>
   public class Settings : Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces.SettingsBase, IDisposable
   {
      private readonly string sectionName;
      private Configuration configuration;
      private bool mustResetSettings;

      /// <summary>
      /// EnsureSection calls the virtual ProvideDefaults or MigrateSettings before a derived
      /// constructor body has run, so overrides must not depend on fields that constructor sets.
      /// </summary>
      [SuppressMessage(
         "Microsoft.Usage",
         "CA2214:DoNotCallOverridableMethodsInConstructors",
         Justification = "TODO: Find better solution which does not require virtual function call")]
      protected Settings(Configuration configuration, string sectionName)
      {
         this.configuration = configuration;
         this.sectionName = sectionName;
         this.EnsureSection();
      }

      /// <summary>
      /// Finalization still saves; configuration errors are only traced so the finalizer never
      /// throws.
      /// </summary>
      ~Settings()
      {
         try
         {
            this.Dispose(false);
         }
         catch (ConfigurationException ce)
         {
            // Ignore configuration exceptions, but log a trace message for debugging purposes
            Trace.WriteLine(ce);
         }
         catch (IOException ioe)
         {
            Trace.WriteLine(ioe);
         }
         catch (UnauthorizedAccessException uae)
         {
            Trace.WriteLine(uae);
         }
      }

      private KeyValueConfigurationCollection ConfigurationSettings
      {
         get
         {
            ConfigurationSection section;
            // If the file cannot be read, the default per-user configuration replaces it and is
            // read once more; a second failure propagates.
            try
            {
               section = this.configuration.GetSection(this.sectionName);
            }
            catch (ConfigurationErrorsException e)
            {
               Trace.TraceWarning("{0}", e.Message);
               this.configuration = ConfigurationManager.OpenExeConfiguration(
                  ConfigurationUserLevel.PerUserRoamingAndLocal);
               section = this.configuration.GetSection(this.sectionName);
            }

            // Relies on EnsureSection having added this section as an AppSettingsSection.
            return ((AppSettingsSection) section).Settings;
         }
      }

      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// True only if the base check passes and the key is present in the section.
      /// </summary>
      public override bool Exists(string key)
      {
         return (base.Exists(key)) && (this.ConfigurationSettings[key] != null);
      }

      protected virtual void Dispose(bool disposing)
      {
         this.SaveSettings();
      }

      protected override string InternalGetValue(string key)
      {
         KeyValueConfigurationElement element = this.ConfigurationSettings[key];
         if (element == null)
         {
            throw new KeyNotFoundException(
               string.Format(
                  CultureInfo.CurrentUICulture,
                  Errors.SettingKeyDoesNotExist,
                  key));
         }

         return element.Value;
      }

      /// <summary>
      /// Adds the key if absent, otherwise overwrites it; nothing is written to disk here. A value
      /// set after Reset makes the next save write the file rather than delete it.
      /// </summary>
      protected override void InternalSetValue(string key, string value)
      {
         this.mustResetSettings = false;
         KeyValueConfigurationElement element = this.ConfigurationSettings[key];
         if (element == null)
         {
            this.ConfigurationSettings.Add(key, value);
         }
         else
         {
            element.Value = value;
         }
      }

      protected virtual void ProvideDefaults()
      {
      }

      protected virtual void MigrateSettings()
      {
      }

      protected void SaveSettings()
      {
         // After Reset, with no value set since, the whole file is deleted rather than saved,
         // taking any other sections in it too. The next open then finds no section and applies
         // defaults again.
         if (this.mustResetSettings)
         {
            File.Delete(this.configuration.FilePath);
         }
         else
         {
            // Full: a second Modified save (both settings sections share this file) drops the sections saved before it on Mono.
            this.configuration.Save(ConfigurationSaveMode.Full);
         }
      }

      private void EnsureSection()
      {
         ConfigurationSection section;
         try
         {
            section = this.configuration.GetSection(this.sectionName);
         }
         catch (ConfigurationErrorsException e)
         {
            Trace.TraceWarning("{0}", e.Message);
            this.configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            section = this.configuration.GetSection(this.sectionName);
         }

         // An existing section is only migrated, not saved here.
         if (section != null)
         {
            this.MigrateSettings();
            return;
         }

         AppSettingsSection appSection = new AppSettingsSection();
         // Lets the section be defined in the per-user file.
         appSection.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
         this.configuration.Sections.Add(this.sectionName, appSection);
         this.ProvideDefaults();
         this.SaveSettings();
      }

      /// <summary>
      /// Clears only in memory; every later save deletes the file until a value is set again.
      /// </summary>
      public override void Reset()
      {
         this.ConfigurationSettings.Clear();
         this.mustResetSettings = true;
      }
   }
}
