using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI
{
    /// <summary>
    /// Edits the compliance configuration kept in ComplianceConfigurationFile.DefaultFilePath. The
    /// role list reported by GetAvailableRoles is a cache that only Load and ResetToDefault
    /// refresh.
    /// </summary>
    public class ComplianceConfigurationEdit : IComplianceConfigurationEdit, IDisposable
    {
        /// <summary>
        /// The trace category that identifies error messages
        /// </summary>
        private const string CatError = "[ERROR] ComplianceConfigurationEdit";
        private ComplianceLocal m_compliance;
        /// <summary>
        /// Role names from the most recent Load or ResetToDefault. It stays empty until one of them
        /// has run.
        /// </summary>
        private List<string> m_roles;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplianceConfigurationEdit"/> class.
        /// </summary>
        /// <param name="compliance">A compliance instance.</param>
        public ComplianceConfigurationEdit(ComplianceLocal compliance)
        {
            m_compliance = compliance;
            m_roles = new List<string>();
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        ~ComplianceConfigurationEdit()
        {
            Dispose(false);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        /// <param name="disposing">If true, then this method was called by the <see cref="Dispose()"/> method; otherwise this 
        /// method was called by the finalizer.</param>
        public void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the roles supported by the compliance can be edited.
        /// </summary>
        public bool CanEditRoles
        {
            get { return true; }
        }

        /// <summary>
        /// Converts a user role name to a valid ASP.NET user role name.
        /// </summary>
        /// <param name="roleName">A role name.</param>
        public string PreprocessNewRoleName(string roleName)
        {
            return roleName;
        }

        /// <summary>
        /// Gets a value indicating whether the administrative privilege is required to maintain the 
        /// configuration.
        /// </summary>
        /// <value><c>true</c> if administrative privilege is required to maintain the configuration;
        /// otherwise <c>false</c>.</value>
        public bool AdministrativePrivilegeRequired
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the configuration of AlwaysAuditTrail is supported.
        /// </summary>
        /// <value><c>true</c> if the configuration of AlwaysAuditTrail is supported; otherwise <c>false</c>.
        /// </value>
        public bool CanConfigureAlwaysAuditTrail
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the configuration of LogonRequired is supported.
        /// </summary>
        /// <value><c>true</c> if the configuration of LogonRequired is supported; otherwise <c>false</c>.
        /// </value>
        public bool CanConfigureLogonRequired
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the configuration of Redirect is supported.
        /// </summary>
        /// <value><c>true</c> if the configuration of Redirect is supported; otherwise <c>false</c>.
        /// </value>
        public bool CanConfigureRedirect
        {
            get { return true; }
        }

        /// <summary>
        /// Runs the application that is used to edit compliance configuration.
        /// </summary>
        /// <param name="args">Arguments passed on the command line.</param>
        public void Run(string[] args)
        {
            // Blocks in a message loop until the editor form closes. The form gets the same
            // compliance instance given to the constructor.
            System.Windows.Forms.Application.Run(new Quantitative.ComplianceConfiguration.EditorForm(m_compliance));
        }

        /// <summary>
        /// Loads the compliance configuration from permanent storage.
        /// </summary>
        /// <returns>The configuration.</returns>
        public Quantitative.Compliance.ComplianceConfiguration Load()
        {
            var config = Quantitative.Compliance.ComplianceConfigurationFile.Load(
                Quantitative.Compliance.ComplianceConfigurationFile.DefaultFilePath, true, true);
            // Cleared before refilling so roles from an earlier load or reset never linger. A
            // configuration whose Roles is null leaves the list empty.
            m_roles.Clear();
            if (config.Roles != null)
            {
                m_roles.AddRange(config.Roles);
            }
            return config;
        }

        /// <summary>
        /// Gets the available roles.
        /// </summary>
        /// <returns>An array of role names.</returns>
        public string[] GetAvailableRoles()
        {
            // Returns a copy, so callers cannot change the cached roles through it.
            return m_roles.ToArray();
        }

        /// <summary>
        /// Resets the configuration to the default.
        /// </summary>
        /// <returns>The configuration.</returns>
        public Quantitative.Compliance.ComplianceConfiguration ResetToDefault()
        {
            // Nothing is written to disk here; the default only becomes permanent when it is
            // passed to Save.
            var config = Quantitative.Compliance.ComplianceConfigurationFile.CreateDefault();
            m_roles.Clear();
            if (config.Roles != null)
            {
                m_roles.AddRange(config.Roles);
            }
            return config;
        }

        /// <summary>
        /// Saves the compliance configuration to permanent storage.
        /// </summary>
        /// <param name="config">The configuration to be saved.</param>
        public void Save(Quantitative.Compliance.ComplianceConfiguration config)
        {
            // The order matters: the existing file is copied to a backup first, then overwritten.
            // With no existing file there is nothing to back up. A failed backup is only traced
            // and the save still goes ahead.
            string configFilePath = ComplianceConfigurationFile.DefaultFilePath;
            try
            {
                if (File.Exists(configFilePath))
                {
                    var configBackupFolder = Quantitative.UIUtils.FileUtilities.GetFullPathName(@"$(CustomerHome)\log\quant");
                    if (!Directory.Exists(configBackupFolder))
                    {
                        Directory.CreateDirectory(configBackupFolder);
                    }

                    DateTime now = DateTime.Now;
                    // The name follows the pattern ComplianceConfiguration-yyyyMMdd-HHmmss-fff.xml
                    // in local time, for example month 3 and day 7 become "0307". Zero padding
                    // makes names sort in time order, and the invariant culture keeps the digits
                    // independent of the user's locale.
                    var configBackupFileName = string.Format(CultureInfo.InvariantCulture, "ComplianceConfiguration-{0}{1:D2}{2:D2}-{3:D2}{4:D2}{5:D2}-{6:D3}.xml", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond);
                    var configBackupFilePath = Path.Combine(configBackupFolder, configBackupFileName);
                    // File.Copy without the overwrite flag throws IOException if a backup with
                    // this name already exists, for example two saves in the same millisecond.
                    // That lands in the handler below.
                    File.Copy(configFilePath, configBackupFilePath);
                }
            }
            catch (IOException ex)
            {
                // Both handlers only trace the exception under CatError, so no backup error
                // reaches the caller.
                System.Diagnostics.Trace.WriteLineIf(TraceLevels.TraceError, ex, CatError);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLineIf(TraceLevels.TraceError, ex, CatError);
            }

            // Outside the try block, so a failure to write the configuration itself propagates to
            // the caller.
            ComplianceConfigurationFile.Save(configFilePath, config);
        }
    }
}
