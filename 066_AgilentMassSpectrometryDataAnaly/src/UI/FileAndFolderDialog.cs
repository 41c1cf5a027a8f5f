using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI
{
    /// <summary>
    /// Represents an instance of a file and folder dialog.
    /// </summary>
    public class FileAndFolderDialog : IFileAndFolderDialog, IDisposable
    {
        FileDialogMode m_mode;
        ShellFileDialogBase m_dialog;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileAndFolderDialog"/> class.
        /// </summary>
        /// <param name="mode">One of the <see cref="FileDialogMode"/> values.</param>
        internal FileAndFolderDialog(FileDialogMode mode)
        {
            // Only the three FileDialogMode values below create a dialog. Any other value leaves
            // m_dialog null, and every forwarding member then throws NullReferenceException.
            m_mode = mode;
            switch (mode)
            {
                case FileDialogMode.Save:
                    m_dialog = new ShellFileDialogBase(ShellFileDialogType.Save);
                    break;
                case FileDialogMode.Open:
                    m_dialog = new ShellFileDialogBase(ShellFileDialogType.Open);
                    break;
                case FileDialogMode.SaveAs:
                    m_dialog = new ShellFileDialogBase(ShellFileDialogType.SaveAs);
                    break;
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        ~FileAndFolderDialog()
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
            // Only the Dispose() path touches m_dialog. A finalizer must not use other managed
            // objects. Clearing the field makes a second Dispose a no-op.
            if (disposing && m_dialog != null)
            {
                m_dialog.Dispose();
                m_dialog = null;
            }
        }

        /// <summary>
        /// Gets or sets the filters that specify which file types the dialog can open.
        /// </summary>
        public FileAndFolderFilter[] Filters { get; set; }

        /// <summary>
        /// Gets or sets the initially displayed folder.
        /// </summary>
        public string InitialFolder
        {
            get { return m_dialog.InitialDirectory; }
            set { m_dialog.InitialDirectory = value; }
        }

        /// <summary>
        /// Gets the mode used by the file dialog.
        /// </summary>
        public FileDialogMode Mode
        {
            get { return m_mode; }
        }

        /// <summary>
        /// Gets the select path name.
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
        /// Displays the dialog.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window parent)
        {
            // The filters are rebuilt on every call. Clearing first stops repeated ShowDialog
            // calls from stacking duplicate filters, and changes to Filters take effect on the
            // next call.
            m_dialog.ClearFilters();
            if (Filters != null)
            {
                // Iterate through the predefined filters
                foreach (var predefinedFilter in Filters)
                {
                    // Iterate through each type of filter items in the filter
                    var dialogFilters = new List<ShellFileDialogFilter>();
                    // Each FileAndFolderFilter becomes one named dialog filter that groups all of
                    // its items. A null FilterItems throws here.
                    foreach (var filterItem in predefinedFilter.FilterItems)
                    {
                        dialogFilters.Add(new ShellFileDialogFilter(filterItem.Extensions, filterItem.IsFolder));
                    }

                    // Add them to the dialog's filters
                    m_dialog.AddFilter(predefinedFilter.Name, dialogFilters);
                }
            }

            return m_dialog.ShowDialog(parent);
        }
    }
}
