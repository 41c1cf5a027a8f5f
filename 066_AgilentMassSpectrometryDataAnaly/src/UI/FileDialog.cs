using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI
{
    /// <summary>
    /// Wraps a Windows Forms file dialog chosen by mode.
    /// </summary>
    public class FileDialog : IFileDialog, IDisposable
    {
        FileDialogMode m_mode;
        System.Windows.Forms.FileDialog m_dialog;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileDialog"/> class.
        /// </summary>
        /// <param name="mode">One of the <see cref="FileDialogMode"/> values.</param>
        public FileDialog(FileDialogMode mode)
        {
            m_mode = mode;
            // Save and SaveAs share SaveFileDialog; only Open gets OpenFileDialog. Any other mode
            // leaves m_dialog null.
            switch (mode)
            {
                case FileDialogMode.Save:
                case FileDialogMode.SaveAs:
                    m_dialog = new SaveFileDialog();
                    break;
                case FileDialogMode.Open:
                    m_dialog = new OpenFileDialog();
                    break;
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        ~FileDialog()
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
        /// Gets or sets a value indicating whether the dialog box displays a warning if the user specifies a file name that does not exist.
        /// </summary>
        public bool FileMustExists
        {
            // The Windows Forms default differs by type: true for OpenFileDialog, false for
            // SaveFileDialog.
            get { return m_dialog.CheckFileExists; }
            set { m_dialog.CheckFileExists = value; }
        }

        /// <summary>
        /// Gets or sets the file filters.
        /// </summary>
        public string Filters
        {
            // Uses the Windows Forms format "Text files (*.txt)|*.txt|All files (*.*)|*.*". The
            // setter throws ArgumentException when the pipe-separated parts do not come in pairs.
            get { return m_dialog.Filter; }
            set { m_dialog.Filter = value; }
        }

        /// <summary>
        /// Gets or sets the default file name extension.
        /// </summary>
        public string DefaultExtension
        {
            get { return m_dialog.DefaultExt; }
            set { m_dialog.DefaultExt = value; }
        }

        /// <summary>
        /// Gets or sets the initially displayed folder.
        /// </summary>
        public string InitialFolder
        {
            get { return m_dialog.InitialDirectory; }
            set { m_dialog.InitialDirectory = value; }
        }

        /// <summary>
        /// Gets or sets a string containing the default name of the file.
        /// </summary>
        public string DefaultFileName
        {
            get { return m_dialog.FileName; }
            set { m_dialog.FileName = value; }
        }

        /// <summary>
        /// Gets the mode used by the file dialog.
        /// </summary>
        public FileDialogMode Mode
        {
            get { return m_mode; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether multiple files can be selected.
        /// </summary>
        public bool MultiSelect
        {
            // Valid only in Open mode. In Save or SaveAs mode the cast throws
            // InvalidCastException.
            get { return ((OpenFileDialog)m_dialog).Multiselect; }
            set { ((OpenFileDialog)m_dialog).Multiselect = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog box displays a warning if the user specifies a file name that already exists.
        /// </summary>
        public bool OverwritePrompt
        {
            // Valid only in Save or SaveAs mode. In Open mode the cast throws
            // InvalidCastException.
            get { return ((SaveFileDialog)m_dialog).OverwritePrompt; }
            set { ((SaveFileDialog)m_dialog).OverwritePrompt = value; }
        }

        /// <summary>
        /// Gets the select path name.
        /// </summary>
        public string PathName
        {
            get { return m_dialog.FileName; }
        }

        /// <summary>
        /// Gets the selected paths names.
        /// </summary>
        public string[] PathNames
        {
            // Holds one element for a single selection and is empty when nothing was chosen.
            get { return m_dialog.FileNames; }
        }

        /// <summary>
        /// Displays the dialog.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window parent)
        {
            return m_dialog.ShowDialog(parent);
        }

        /// <summary>
        /// Gets or sets the root folder.
        /// </summary>
        public string RootFolder { get; set; }
    }
}
