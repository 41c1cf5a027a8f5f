using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI
{
    /// <summary>
    /// Represents an instance of a folder dialog.
    /// </summary>
    public class FolderDialog : IFolderDialog, IDisposable
    {
        DirectoriesDialog m_dialog;

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderDialog"/> class.
        /// </summary>
        public FolderDialog()
        {
            m_dialog = new DirectoriesDialog();
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        ~FolderDialog()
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
        protected virtual void Dispose(bool disposing)
        {
            // Only the Dispose() path releases m_dialog. Clearing the field makes a second Dispose
            // a no-op.
            if (disposing && m_dialog != null)
            {
                m_dialog.Dispose();
                m_dialog = null;
            }
        }

        /// <summary>
        /// Gets or sets the initially displayed folder.
        /// </summary>
        public string InitialFolder
        {
            // RootFolder below is only stored on this wrapper; it is never passed to m_dialog.
            get { return m_dialog.InitialDir;  }
            set { m_dialog.InitialDir = value; }
        }

        /// <summary>
        /// Gets or sets the root folder in the browse dialog.
        /// </summary>
        public string RootFolder { get; set; }

        /// <summary>
        /// Gets or sets the dialog box title.
        /// </summary>
        public string Title
        {
            get { return m_dialog.Title; }
            set { m_dialog.Title = value; }
        }

        /// <summary>
        /// Gets the selected folder name.
        /// </summary>
        public string PathName
        {
            get { return m_dialog.Directories; }
        }

        /// <summary>
        /// Displays the dialog.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window parent)
        {
            // The inner dialog reports only success or failure, so every outcome other than
            // success becomes Cancel.
            if(m_dialog.ShowDialog(parent))
                return System.Windows.Forms.DialogResult.OK;
            return System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
