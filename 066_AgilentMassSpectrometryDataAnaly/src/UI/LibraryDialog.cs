using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using DialogsNS = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI
{
    /// <summary>
    /// Represents an instance of a library dialog.
    /// </summary>
    public class LibraryDialog : ILibraryDialog, IDisposable
    {
        FileDialogMode m_mode;
        DialogsNS.LibraryDialog m_dialog;

        /// <summary>
        /// Initializes a new instance of the <see cref="LibraryDialog"/> class.
        /// </summary>
        /// <param name="mode">One of the <see cref="FileDialogMode"/> values.</param>
        public LibraryDialog(FileDialogMode mode)
        {
            m_mode = mode;
            // Open is the fallback, so a mode outside the switch still builds a dialog instead of
            // leaving m_dialog null.
            DialogsNS.ShellFileDialogType type = DialogsNS.ShellFileDialogType.Open;
            switch (mode)
            {
                case FileDialogMode.Save:
                    type = DialogsNS.ShellFileDialogType.Save;
                    break;
                case FileDialogMode.Open:
                    type = DialogsNS.ShellFileDialogType.Open;
                    break;
                case FileDialogMode.SaveAs:
                    type = DialogsNS.ShellFileDialogType.SaveAs;
                    break;
            }
            m_dialog = new DialogsNS.LibraryDialog(type);
            // The read-only checkbox is offered only when opening; Save and SaveAs never show it.
            m_dialog.ReadonlyCheckbox = (mode == FileDialogMode.Open);
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        ~LibraryDialog()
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
            // harmless.
            if (disposing && m_dialog != null)
            {
                m_dialog.Dispose();
                m_dialog = null;
            }
        }

        /// <summary>
        /// Gets the mode used by the library dialog.
        /// </summary>
        public FileDialogMode Mode
        {
            get { return m_mode; }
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
        /// Gets the selected path name.
        /// </summary>
        public string PathName
        {
            get { return m_dialog.PathName; }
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
        /// Gets or sets an extra filter.
        /// </summary>
        public string ExtraFileFilter
        {
            get { return m_dialog.ExtraFileFilter; }
            set { m_dialog.ExtraFileFilter = value; }
        }

        /// <summary>
        /// Allows reference libraries.
        /// </summary>
        public void AllowReferenceLibrary()
        {
            m_dialog.AllowReferenceLibrary();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the file dialog allows NIST libraries.
        /// </summary>
        public bool AllowNistLibraries
        {
            get { return m_dialog.AllowNistLibraries; }
            set { m_dialog.AllowNistLibraries = value; }
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public bool AllowCheckout
        {
            // Checkout is not available here. The getter is fixed at false and the setter discards
            // the value, so callers may assign it without checking support.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Not suported.
        /// </summary>
        public bool AllowFileRevisions
        {
            // File revisions are not available here. The value is always false and assignments are
            // ignored.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public string RevisionNumber
        {
            // Always null because revisions are not tracked.
            get { return null; }
        }

        /// <summary>
        /// Gets a value indicating whether the file dialog was open in read-only mode.
        /// </summary>
        public bool Readonly
        {
            // Reflects the choice made in the dialog, so it is meaningful only after ShowDialog
            // returns.
            get { return m_dialog.Readonly; }
        }

        /// <summary>
        /// Displays the dialog.
        /// </summary>
        /// <param name="parent">The parent dialog.</param>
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
