/*
 * Wraps an AnalysisFileDialog behind the IUnknownsFileDialog interface, turning a FileDialogMode
 * into the matching dialog mode. The constructor sets up the inner dialog once, including
 * audit-trail options when saving an analysis and the read-only option when opening one. Most
 * properties then read or write the inner dialog directly. A few interface members return fixed
 * values and ignore writes. Disposing releases the inner dialog and clears the field.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII.UI;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI
{
    public class UnknownsFileDialog :
        IUnknownsFileDialog,
        IDisposable
    {
        private FileDialogMode m_mode;

        private AnalysisFileDialog m_dialog = null;

        public UnknownsFileDialog(ICompliance compliance, FileDialogMode mode)
        {
            m_mode = mode;

            // Any mode without a case below keeps this OpenAnalysis default.
            AnalysisFileDialogMode fdMode = AnalysisFileDialogMode.OpenAnalysis;
            switch (mode)
            {
                case FileDialogMode.OpenAnalysis:
                    fdMode = AnalysisFileDialogMode.OpenAnalysis;
                    break;
                case FileDialogMode.SaveAnalysis:
                    fdMode = AnalysisFileDialogMode.SaveAnalysis;
                    break;
                case FileDialogMode.SaveBatch:
                    fdMode = AnalysisFileDialogMode.SaveBatch;
                    break;
			}

            m_dialog = new AnalysisFileDialog(fdMode);

            // compliance is only dereferenced in SaveAnalysis mode, so it must be non-null there.
            // If the audit-trail settings require data-file auditing, the option is forced on and
            // its checkbox locked.
            if (mode == FileDialogMode.SaveAnalysis)
            {

                m_dialog.AllowAuditTrail = compliance.IsActive;
                IAuditTrailSettings auditTrailSettings = compliance.GetService<IAuditTrailSettings>();
                if (auditTrailSettings != null && auditTrailSettings.IsAlwaysEnabled(AuditTrailTarget.DataFile))
                {
                    m_dialog.AuditTrail = true;
                    m_dialog.AuditTrailCheckboxEnabled = false;
                }
            }

            // Only OpenAnalysis offers read-only opening; both save modes turn the option off.
            m_dialog.AllowReadOnly = (FileDialogMode.OpenAnalysis == mode);
        }

        /// <summary>
        /// Calls Dispose(false), which frees nothing, because the inner dialog is managed and is
        /// released only on an explicit Dispose.
        /// </summary>
        ~UnknownsFileDialog()
        {
            Dispose(false);
        }

        #region IDisposable Implementation
        public void Dispose()
        {
            // Dispose of the managed and unmanaged resources
            Dispose(true);

            // Tell the GC that the Finalize process no longer needs
            // to be run for this object.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Setting m_dialog to null makes a second Dispose a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Process only if mananged and unmanaged resources have
            // not been disposed of.
            if (disposing && m_dialog != null)
            {
                m_dialog.Dispose();
                m_dialog = null;
            }
        }
        #endregion

        #region IUnknownsFileDialog Implementation
        public string Title
        {
            // Title is fixed and writes to it are ignored.
            get { return string.Empty; }
            set { }
        }

        public string AnalysisFile
        {
            // Members that forward to m_dialog throw once Dispose has set it to null.
            get { return m_dialog.AnalysisFile; }
        }

        public string BatchFolder
        {
            get { return m_dialog.BatchFolder; }
        }

        public FileDialogMode FileDialogMode
        {
            get { return m_mode; }
        }

        public bool ReadOnly
        {
            get { return m_dialog.ReadOnly; }
        }

        public bool AuditTrail
        {
            get { return m_dialog.AuditTrail; }
            set { m_dialog.AuditTrail = value; }
        }

        public bool AllowFileRevisions
        {
            // File revisions are never offered, so RevisionNumber below is always null.
            get { return false; }
            set { }
        }

        public string RevisionNumber
        {
            get { return null; }
        }

        public string InitialFolder
        {
            get { return m_dialog.InitialDir; }
            set { m_dialog.InitialDir = value; }
        }

        public DialogResult ShowDialog(IWin32Window parent)
        {
            // Only a result equal to false maps to Cancel; any other result maps to OK.
            return m_dialog.ShowDialog(parent) == false ? DialogResult.Cancel : DialogResult.OK;
        }
        #endregion
    }
}
