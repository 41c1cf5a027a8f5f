#region Using Directives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Diagnostics;
using Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces;

#endregion

namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
    /// <summary>
    /// The Project Settings. Also see ApplicationSettings.
    /// </summary>
    public class ProjectSettings : Settings, IProjectSettings
    {
        /// <summary>
        /// The key for the Project Path.
        /// </summary>
        private const string ProjectPathKey = "ProjectPath";

        /// <summary>
        /// The key for the Base Data path.
        /// </summary>
        private const string DataBasePathKey = "DataBasePath";

        /// <summary>
        /// The key for the Base Method path.
        /// </summary>
        private const string MethodBasePathKey = "MethodBasePath";

        /// <summary>
        /// The name of the section in the <see cref="Configuration"/> file.
        /// </summary>
        private const string ProjectSettingsSectionName = "ProjectSettingsSection";

        /// <summary>
        /// The key for the Base Template path.
        /// </summary>
        private const string TemplateBasePathKey = "TemplateBasePath";

        /// <summary>
        /// The key for the Base Sequence path.
        /// </summary>
        private const string AnalysisTemplateBasePathKey = "AnalysisTemplateBasePath";

        /// <summary>
        /// The key for the MethodAudit Trail Enabled configuration setting. Read only in this version of CyvaVik Data Analysis.
        /// </summary>
        private const string MethodAuditTrailEnabledKey = "MethodAuditTrailEnabled";

        /// <summary>
        /// The key for the projects Allow to print modified results configuration. Enabled by default.
        /// </summary>
        private const string AllowToPrintModifiedResultsKey = "AllowToPrintModifiedResults";

        /// <summary>
        /// The key for the projects Update master method during acquisition configuration setting. Enabled by default.
        /// </summary>
        private const string UpdateMasterMethodDuringAcquisitionKey = "UpdateMasterMethodDuringAcquisition";

        /// <summary>
        /// Initializes a new instance of the ProjectSettings class.
        /// </summary>
        /// <param name="configuration">The application configuration.</param>
        public ProjectSettings(Configuration configuration) : base(configuration, ProjectSettingsSectionName)
        {
        }

        #region IProjectSettings Members

        /// <summary>
        /// Gets the path of the project as defined in the configuration file.
        /// </summary>
        /// <value>
        /// The project path as a string.
        /// </value>
        public string ProjectPath
        {
            // Derived from the method path, not read from ProjectPath: for
            // "C:\Users\x\Documents\method" the result is "C:\Users\x\Documents". The derived
            // value is written back under ProjectPath on every read.
            get
            {
                var methodPath = InternalGetValue(MethodBasePathKey);
                if (string.IsNullOrWhiteSpace(methodPath))
                {
                    methodPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "method");
                }
                // DirectoryInfo.Parent ignores a trailing separator and is null for a root path
                // such as "C:\", in which case the root itself is used.
                var methodDirectory = new DirectoryInfo(methodPath);
                var projectPath = methodDirectory.Parent != null ? methodDirectory.Parent.FullName : methodDirectory.FullName;
                InternalSetValue(ProjectPathKey, projectPath);
                return projectPath;
            }
        }

        /// <summary>
        /// Gets or sets the base path for data in the project as defined in the configuration file.
        /// </summary>
        /// <value>
        /// The base path for data as a string.
        /// </value>
        public string DataBasePath
        {
            get { return InternalGetValue(DataBasePathKey); }
            set { InternalSetValue(DataBasePathKey, value); }
        }

        /// <summary>
        /// Gets or sets the base path for methods in the project as defined in the configuration file.
        /// </summary>
        /// <value>
        /// The base path for methods as a string.
        /// </value>
        public string MethodBasePath
        {
            get { return InternalGetValue(MethodBasePathKey); }
            set { InternalSetValue(MethodBasePathKey, value); }
        }

        /// <summary>
        /// Gets or sets the base path for Template in the project as defined in the configuration file.
        /// </summary>
        /// <value>
        /// The base path for Template as a string.
        /// </value>
        public string TemplateBasePath
        {
            get { return InternalGetValue(TemplateBasePathKey); }
            set { InternalSetValue(TemplateBasePathKey, value); }
        }

        public string AnalysisTemplateBasePath
        {
            get { return InternalGetValue(AnalysisTemplateBasePathKey); }
            set { InternalSetValue(AnalysisTemplateBasePathKey, value); }
        }

        public bool MethodAuditTrailEnabled
        {
            get
            {
                // Only "true" in any letter case counts as enabled; a missing or other value reads
                // as false.
                return string.Compare(InternalGetValue(MethodAuditTrailEnabledKey), "true", StringComparison.OrdinalIgnoreCase) == 0;
            }
        }

        public bool AllowToPrintModifiedResultsOnClient
        {
            get
            {
                return string.Compare(InternalGetValue(AllowToPrintModifiedResultsKey), "true", StringComparison.OrdinalIgnoreCase) == 0;
            }
        }

        public bool UpdateMasterMethodDuringAcquisition
        {
            get
            {
                return string.Compare(InternalGetValue(UpdateMasterMethodDuringAcquisitionKey), "true", StringComparison.OrdinalIgnoreCase) == 0;
            }
        }

        /// <summary>
        /// Each audit trail property returns a fresh, disabled settings object rather than reading
        /// the configuration.
        /// </summary>
        public IProjectAuditTrailSettings AllAuditTrailSettings
        {
            get { return new DefaultAuditTrailSettings(); }
        }

        public IProjectAuditTrailSettings MethodAuditTrailSettings
        {
            get { return new DefaultAuditTrailSettings(); }
        }

        public IProjectAuditTrailSettings ResultsAuditTrailSettings
        {
            get { return new DefaultAuditTrailSettings(); }
        }

        public IProjectAuditTrailSettings SequenceAuditTrailSettings
        {
            get { return new DefaultAuditTrailSettings(); }
        }

        /// <summary>
        /// The custom parameter and signature lists are always empty, and a new list is made on
        /// each read.
        /// </summary>
        public IEnumerable<IProjectCustomParamsSettings> SampleCustomParamsSettings
        {
            get { return new List<IProjectCustomParamsSettings>(); }
        }

        public IEnumerable<IProjectCustomParamsSettings> CompoundsCustomParamsSettings
        {
            get { return new List<IProjectCustomParamsSettings>(); }
        }

        public ISignatureLevel SignatureLevelOfCurrentUser
        {
            get { return new DefaultSignatureLevel(); }
        }

        public IEnumerable<string> SignatureReasons
        {
            get { return new List<string>(); }
        }

        public bool LockResultsAfterSigning
        {
            get { return false; }
        }

        /// <summary>
        /// Locking after signing is off and its level is 0.
        /// </summary>
        public int LockResultsLevel
        {
            get { return 0; }
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// Serialization yields an empty stream, and Deserialize ignores its input.
        /// </summary>
        public Stream Serialize()
        {
            return new MemoryStream();
        }

        public void Deserialize(Stream stream)
        {

        }

        #endregion

        /// <summary>
        /// Provide default settings in case they could not be found.
        /// </summary>
        protected override void ProvideDefaults()
        {
            // Defaults come first from a settings.ida next to the assembly, then from
            // MigrateSettings for any keys still missing.
            LoadSettingsFromOldSettingsIda();
        }

        /// <summary>
        /// Keys are only added, never overwritten, so values from the config file or settings.ida
        /// always win. Paths are folders under the user's Documents folder.
        /// </summary>
        protected override void MigrateSettings()
        {
            AddIfMissing(MethodBasePathKey, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "method"));
            AddIfMissing(TemplateBasePathKey, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "template"));
            AddIfMissing(DataBasePathKey, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "data"));
            AddIfMissing(AnalysisTemplateBasePathKey, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "sequence"));
            // Written here but ignored on read; ProjectPath recomputes it from MethodBasePath.
            AddIfMissing(ProjectPathKey, Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            AddIfMissing(MethodAuditTrailEnabledKey, "false");
            AddIfMissing(AllowToPrintModifiedResultsKey, "true");
            AddIfMissing(UpdateMasterMethodDuringAcquisitionKey, "true");
        }

        /// <summary>
        /// Adds a setting to the <see cref="ProjectSettings"/>; if a setting with the same key already exists, nothing is added.
        /// </summary>
        /// <param name="key">The key of the setting to add.</param>
        /// <param name="value">The value of the setting to add.</param>
        private void AddIfMissing(string key, string value)
        {
            // Existence is checked by key, so a key present with an empty value is kept as it is.
            if (!Exists(key))
            {
                SetValue(key, value);
            }
        }

        /// <summary>
        /// Fills the project properties with values from a line of the old settings.ida file.
        /// </summary>
        /// <param name="line">The line that contains a property.</param>
        private void FillProjectProperties(string line)
        {
            // Lines without exactly one '=' are skipped; a value that itself contains '=' splits
            // into three parts and is dropped too.
            if (line != null)
            {
                var values = line.Split(new char[] { '=' });
                if (values.Length == 2)
                {
                    // Matching is by substring of the key, so one line can set more than one
                    // setting. The audit-trail key also contains "Method", hence the exclusion, so
                    // it does not overwrite the method path.
                    if (values[0].Contains("Method") && !values[0].Contains(MethodAuditTrailEnabledKey))
                        SetValue(MethodBasePathKey, values[1]);
                    if (values[0].Contains("Template"))
                        SetValue(TemplateBasePathKey, values[1]);
                    if (values[0].Contains("Data"))
                        SetValue(DataBasePathKey, values[1]);
                    // Stored verbatim; only a case-insensitive "true" later reads as enabled.
                    if (values[0].Contains(MethodAuditTrailEnabledKey))
                        SetValue(MethodAuditTrailEnabledKey, values[1]);
                }
            }
        }

        /// <summary>
        /// Load project configuration from old settings.ida file if present
        /// </summary>
        private void LoadSettingsFromOldSettingsIda()
        {
            //Startup directory of the application
            var startupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var projectSettingsPath = Path.Combine(startupPath, "settings.ida");
            if (File.Exists(projectSettingsPath))
            {
                using (var sr = new StreamReader(projectSettingsPath))
                {
                    while (!sr.EndOfStream)
                    {
                        FillProjectProperties(sr.ReadLine());
                    }
                }
                // After reading the file, a missing audit flag is pinned to "false" before the
                // general defaults are applied.
                if (!Exists(MethodAuditTrailEnabledKey))
                {
                    SetValue(MethodAuditTrailEnabledKey, "false");
                }
            }
            // Runs whether or not settings.ida exists, so all keys are present afterwards.
            MigrateSettings();
        }
    }
}
