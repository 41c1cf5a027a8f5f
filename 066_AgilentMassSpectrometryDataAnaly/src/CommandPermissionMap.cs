/*
 * Builds a table of permissions for each command from the compliance configuration file and
 * exposes it along with four application-wide settings. Initialize loads the configuration and
 * follows one Redirect to a second file. It copies the logon, audit-trail and lock settings, then
 * rebuilds the table from every command in every group. Last, it marks the hidden commands by
 * clearing their roles or by inserting empty entries for them. Contains and the indexer read the
 * table afterwards. Dispose clears the table and drops the reference, so lookups belong before
 * disposal.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
    /// <summary>
    /// Permission entry for one command name: the group it was read from, the roles listed for it,
    /// and whether running it needs user validation or a reason. Entries created only for hidden
    /// commands keep every default: null group and roles, and both flags false.
    /// </summary>
    internal sealed class CommandPermissionInfo
    {
        string m_group;
        bool m_requireUserValidation;
        bool m_requireReason;
        string[] m_roles;

        internal string Group
        {
            get { return m_group; }
            set { m_group = value; }
        }

        internal bool RequireUserValidation
        {
            get { return m_requireUserValidation; }
            set { m_requireUserValidation = value; }
        }

        internal bool RequireReason
        {
            get { return m_requireReason; }
            set { m_requireReason = value; }
        }

        internal string[] Roles
        {
            get { return m_roles; }
            set { m_roles = value; }
        }
    }

    internal sealed class CommandPermissionMap : IDisposable
    {
        private const string CatWarning = "[WARNING] CommandPermissionMap";

        /// <summary>
        /// Keyed by command name with the default string comparer, which is ordinal and
        /// case-sensitive, so "Save" and "save" would be separate entries.
        /// </summary>
        Dictionary<string, CommandPermissionInfo> m_dic;
        bool m_logonRequired;
        bool m_alwaysAuditTrail;
        bool m_lockApplication;
        int m_lockApplicationInterval;

        internal CommandPermissionMap()
        {
            m_dic = new Dictionary<string, CommandPermissionInfo>();
        }

        ~CommandPermissionMap()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed table is released here; the finalizer path passes false and releases
        /// nothing.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (disposing)
            {
                // free managed resources
                if (m_dic != null)
                {
                    m_dic.Clear();
                    m_dic = null;
                }
            }
        }

        internal void Initialize()
        {
            Compliance.ComplianceConfiguration txt = ComplianceConfigurationFile.Load(ComplianceConfigurationFile.DefaultFilePath, true, true);
            // Redirect is followed once only: a Redirect inside the redirected file is not
            // followed again.
            if (!String.IsNullOrEmpty(txt.Redirect))
            {
                txt = ComplianceConfigurationFile.Load(txt.Redirect, true, true);
            }
            m_logonRequired = txt.LogonRequired;
            m_alwaysAuditTrail = txt.AlwaysAuditTrail;
            m_lockApplication = txt.LockApplication;
            m_lockApplicationInterval = txt.LockApplicationInterval;

            // Clearing first lets Initialize be called again to reload, without stale commands
            // left from an earlier configuration.
            m_dic.Clear();
            if (txt.Groups != null)
            {
                foreach (CommandGroup g in txt.Groups)
                {
                    if (g.Commands != null)
                    {
                        foreach (Command cmd in g.Commands)
                        {
                            CommandPermissionInfo info = new CommandPermissionInfo();
                            info.Group = g.Name;
                            info.Roles = cmd.Roles;
                            info.RequireUserValidation = cmd.RequireUserValidation;
                            info.RequireReason = cmd.RequireReason;
                            // The first definition of a name wins. For example, "Print" in group A
                            // and again in group B keeps A's group, roles and flags, and B's entry
                            // is ignored.
                            if (!m_dic.ContainsKey(cmd.Name))
                            {
                                m_dic.Add(cmd.Name, info);
                            }
                        }
                    }
                }
            }
            // Hidden commands are applied after all groups, so they override a role list
            // configured for the same name.
            string[] hiddenCommands = ComplianceConfigurationFile.GetHiddenCommands();
            foreach (string hiddenCommand in hiddenCommands)
            {
                if (m_dic.ContainsKey(hiddenCommand))
                {
                    // Set the role definition to null to hide the command
                    m_dic[hiddenCommand].Roles = null;
                }
                else
                {
                    // Add a new empty definition that equals to hidding the command
                    CommandPermissionInfo info = new CommandPermissionInfo();
                    m_dic.Add(hiddenCommand, info);
                }
            }
        }

        internal Boolean Contains(String name)
        {
            return m_dic.ContainsKey(name);
        }

        internal CommandPermissionInfo this[String name]
        {
            // Dictionary throws KeyNotFoundException for an unknown name, so callers check
            // Contains first.
            get { return m_dic[name]; }
        }

        internal Boolean LogonRequired
        {
            get { return m_logonRequired; }
        }

        internal Boolean AlwaysAuditTrail
        {
            get { return m_alwaysAuditTrail; }
        }

        internal Boolean LockApplication
        {
            get { return m_lockApplication; }
        }

        internal Int32 LockApplicationInterval
        {
            get { return m_lockApplicationInterval; }
        }
    }
}
