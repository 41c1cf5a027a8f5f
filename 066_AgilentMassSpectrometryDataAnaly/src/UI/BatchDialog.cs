/*
 * Wraps a BatchFileDialog behind the IBatchDialog interface for local storage. The constructor
 * maps the requested FileDialogMode onto the dialog's own mode and sets the audit-trail and
 * read-only options from the compliance object, so these are fixed before ShowDialog runs. Most
 * properties read or write straight through to the wrapped dialog, while the checkout and revision
 * members return constants. Dispose releases the wrapped dialog and sets the field to null.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI
{
    public class BatchDialog : IBatchDialog, IDisposable

    {
        FileDialogMode m_mode;
        BatchFileDialog m_dialog =null;

        public BatchDialog(ICompliance compliance, FileDialogMode mode)
        {
            m_mode = mode;
            // Open stays the result for any mode value not handled by the switch.
            BatchFileDialogMode batchMode = BatchFileDialogMode.Open;
            switch (mode)
            {
                case FileDialogMode.New:
                    batchMode = BatchFileDialogMode.New;
                    break;
                case FileDialogMode.Read:
                    batchMode = BatchFileDialogMode.Open;
                    break;
                case FileDialogMode.Save:
                    batchMode = BatchFileDialogMode.SaveAs;
                    break;
            }
            m_dialog = new BatchFileDialog(batchMode);
            // The audit-trail option is offered only while compliance is active.
            m_dialog.AllowAuditTrail = compliance.IsActive;
            IAuditTrailSettings audit = compliance.GetService<IAuditTrailSettings>();
            if (audit != null)
            {
                // When the audit trail is always on for batch files, the box is forced on and
                // locked so the user cannot clear it. With no settings service, the dialog keeps
                // its defaults.
                if (audit.IsAlwaysEnabled(AuditTrailTarget.BatchFile))
                {
                    m_dialog.AuditTrail = true;
                    m_dialog.AuditTrailCheckboxEnabled = false;
                }
            }
            // The read-only choice is offered only when opening an existing batch in Read mode.
            m_dialog.AllowReadonly = FileDialogMode.Read == mode;
        }

        ~BatchDialog()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_dialog != null)
                {
                    m_dialog.Dispose();
                    m_dialog = null;
                }
           }
        }

        public string Title
        {
            get
            {
                return m_dialog.Title;

            }
            set
            {
                m_dialog.Title = value;
            }
        }

        public bool AuditTrail
        {
            get
            {
                return m_dialog.AuditTrail;
            }
            set
            {
                m_dialog.AuditTrail = value;
            }
        }

        public string BatchFile
        {
            get
            {
                return m_dialog.BatchFile;
            }
        }

        public string BatchFolder
        {
            get
            {
                return m_dialog.BatchFolder;
            }
        }

        public FileDialogMode FileDialogMode
        {
            get
            {
                return m_mode;
            }
        }

        public string InitialFolder
        {
            get
            {
                return m_dialog.InitialDir;
            }
            set
            {
                m_dialog.InitialDir = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return m_dialog.Readonly;
            }
        }
        /// <summary>
        /// Checkout, AllowFileRevisions and AllowCheckout always report false, and their setters
        /// discard the value. RevisionNumber and CheckOut below always return null.
        /// </summary>
        public bool Checkout
        {
            get
            {
                return false;
            }
        }
        
        public bool AllowFileRevisions
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public bool AllowCheckout
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public string RevisionNumber
        {
            get { return null; }
        }

        public bool? CheckOut
        {
            get { return null; }
        }

        public DialogResult ShowDialog(IWin32Window parent)
        {
            // An initial folder set by the caller is kept. Only an empty one falls back to the
            // customer home folder, and only if that lookup returns a non-empty path.
            if (string.IsNullOrEmpty(m_dialog.InitialDir))
            {
                string initial = UIUtils2.Utilities.GetFolder(UIUtils2.Utilities.CustomerHome);
                if (!string.IsNullOrEmpty(initial))
                {
                    m_dialog.InitialDir = initial;
                }
            }

            // Only a false result maps to Cancel. Any other result, such as true, maps to OK.
            if (m_dialog.ShowDialog(parent) == false)
            {
                return DialogResult.Cancel;
            }
            else
            {
                return DialogResult.OK;
            }
        }
    }

}
