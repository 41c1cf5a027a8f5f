using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI
{
    /// <summary>
    /// Represents an instance of a sample file dialog.
    /// </summary>
    public class SampleFileDialog : ISampleFileDialog, IDisposable
    {
        SampleDirectoriesDialog m_dialog;

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleFileDialog"/> class.
        /// </summary>
        public SampleFileDialog()
        {
            m_dialog = new SampleDirectoriesDialog();
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        ~SampleFileDialog()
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
            // Only the Dispose() path releases m_dialog, and clearing it makes a repeated Dispose
            // a no-op.
            if (disposing && m_dialog != null)
            {
                m_dialog.Dispose();
                m_dialog = null;
            }
        }

        /// <summary>
        /// Gets or sets the dialog box title.
        /// </summary>
        public string Title
        {
            get { return m_dialog.Title; }
            set { m_dialog.Title = value; }
        }

        /// <summary>
        /// Gets or sets the initially displayed folder.
        /// </summary>
        public string InitialFolder
        {
            get { return m_dialog.InitialDir; }
            set { m_dialog.InitialDir = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether multiple folders can be selected. 
        /// </summary>
        public bool MultiSelect
        {
            get { return m_dialog.AllowMultiSelect; }
            set { m_dialog.AllowMultiSelect = value; }
        }

        /// <summary>
        /// Gets the selected folder names.
        /// </summary>
        public string PathName
        {
            // Returns the raw string; with several folders selected it holds all of them joined by
            // ';'.
            get { return m_dialog.Directories; }
        }

        /// <summary>
        /// Gets the selected folder names.
        /// </summary>
        public string[] PathNames
        {
            // For example, "A;B" gives {"A", "B"}. Empty entries are kept, so a trailing ';' adds
            // an empty last element and an empty string gives a one-element array. A null
            // Directories throws NullReferenceException.
            get { return m_dialog.Directories.Split(new char[]{';'}); }
        }

        /// <summary>
        /// Displays the dialog.
        /// </summary>
        /// <param name="parent">The parent window.</param>
        /// <returns>One of the <see cref="DialogResult"/> values that represents the result 
        /// from the <see cref="M:System.Windows.Forms.Form.ShowDialog()"/> method of the dialog box.</returns>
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
