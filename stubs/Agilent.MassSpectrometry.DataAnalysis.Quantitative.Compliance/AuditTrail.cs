// Stands in for the quantitative compliance assembly's audit-trail engine: the trail of the batch that the application
// commands work on, kept beside the batch file as a hashed audit-trail file of the audit trail service (063), and the
// file-name handling of batch, method and trail files.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    using System;
    using System.Data;
    using System.IO;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService;

    public class AuditTrail : IDisposable
    {
        private static readonly string[] BatchExtensions = { ".batch.bin.ssizip", ".batch.bin", ".batch.xml" };

        private ICompliance m_compliance;
        private IAuditTrailFile m_file;
        private IAuditTrailView m_view;

        public AuditTrail(ICompliance compliance)
        {
            m_compliance = compliance;
        }

        /// <summary>The batch whose trail is open; null before the first command on a batch.</summary>
        public string BatchFilePath { get; private set; }

        public bool IsTrailing
        {
            get { return m_file != null; }
        }

        public bool IsReadOnly
        {
            get { return m_file != null && m_file.IsReadOnly; }
        }

        /// <summary>True while the entries are handed out (between Lock and Unlock).</summary>
        public bool IsLocked
        {
            get { return m_view != null; }
        }

        public static string GetAuditTrailFilePath(string batchFilePath)
        {
            return RemoveExtension(batchFilePath, BatchExtensions) + AuditTrailService.ATEXT;
        }

        /// <summary>
        /// Records the command on the trail of the batch it works on (its EntityName). The trail of another batch is
        /// saved and closed first; an existing trail is opened only when its hash is right.
        /// </summary>
        public void AddEntry(IComplianceCommand command, Exception exception, string reason)
        {
            string batch = command.EntityName;
            if (string.IsNullOrEmpty(batch))
                return;
            if (!string.Equals(batch, BatchFilePath, StringComparison.OrdinalIgnoreCase))
                Open(batch);

            string[] actions = null;
            IComplianceCommandEx commandEx = command as IComplianceCommandEx;
            if (commandEx != null)
                actions = commandEx.ActionStrings;
            if (actions == null || actions.Length == 0)
            {
                IComplianceLightCommand light = command as IComplianceLightCommand;
                actions = new string[] { light != null ? light.ActionString : command.Name };
            }
            foreach (string action in actions)
                m_file.AddEntry(batch, command.EntityRevisionNumber, command.EntityAppVersion, command.Name, action, reason, exception);
        }

        private void Open(string batchFilePath)
        {
            Close();
            string path = GetAuditTrailFilePath(batchFilePath);
            bool exists = File.Exists(path);
            bool readOnly = exists && (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;
            Stream stream = new FileStream(path, exists ? FileMode.Open : FileMode.CreateNew, readOnly ? FileAccess.Read : FileAccess.ReadWrite, FileShare.Read);
            try
            {
                if (exists)
                {
                    m_file = AuditTrailService.Open(stream);
                    m_file.CheckHashCode();
                }
                else
                {
                    m_file = AuditTrailService.New(stream);
                }
            }
            catch
            {
                if (m_file != null)
                    m_file.Dispose();
                m_file = null;
                stream.Dispose();
                throw;
            }
            m_file.SetCommonInfo(m_compliance.UserName, m_compliance.UserFullName, m_compliance.ClientHostName, 0, null,
                m_compliance.ApplicationName, m_compliance.Version, null, null);
            BatchFilePath = batchFilePath;
        }

        /// <summary>
        /// Writes the recorded entries into the trail file with its hash. The local trail is one XML file whatever the
        /// type of its batch file, so fileType does not change it.
        /// </summary>
        public string Save(string fileType)
        {
            if (m_file == null)
                return null;
            return m_file.Save();
        }

        /// <summary>The entries of the trail (saved and new) for viewing; they stay until Unlock.</summary>
        public AuditTrailDataSet Lock()
        {
            Unlock();
            AuditTrailDataSet dataSet = new AuditTrailDataSet();
            if (m_file == null)
                return dataSet;
            m_view = m_file.GetView();
            DataTable table = dataSet.Tables["Entry"];
            foreach (IAuditTrailEntry entry in m_view.GetEntries())
            {
                table.Rows.Add(entry.ID, entry.CommandName, entry.UserName, entry.LocalTime.LocalDateTime, entry.Description, entry.Reason,
                    entry.ReviewComment, entry.Succeeded, entry.Error, entry.Exception, entry.IsNew);
            }
            dataSet.AcceptChanges();
            return dataSet;
        }

        public void Unlock()
        {
            if (m_view != null)
            {
                m_view.Dispose();
                m_view = null;
            }
        }

        private void Close()
        {
            Unlock();
            if (m_file != null)
            {
                m_file.Dispose();
                m_file = null;
            }
            BatchFilePath = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>The path without the first of the extensions it ends with (case ignored); unchanged when none fits.</summary>
        public static string RemoveExtension(string path, params string[] extensions)
        {
            if (path == null || extensions == null)
                return path;
            foreach (string ext in extensions)
            {
                if (!string.IsNullOrEmpty(ext) && path.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                    return path.Substring(0, path.Length - ext.Length);
            }
            return path;
        }
    }
}
