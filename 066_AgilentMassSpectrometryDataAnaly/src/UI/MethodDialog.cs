using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI
{
    /// <summary>
    /// Represents the instance of a method file dialog.
    /// </summary>
    public class MethodDialog : IMethodDialog, IDisposable
    {
        private FileDialogMode m_mode;
        /// <summary>
        /// Handlers are kept here and attached to a new MethodFileDialog on every ShowDialog call.
        /// </summary>
        private event System.ComponentModel.CancelEventHandler m_saveAsFolder;

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodDialog"/> class.
        /// </summary>
        /// <param name="compliance">A compliance instance.</param>
        /// <param name="mode">The mode of the dialog.</param>
        internal MethodDialog(ComplianceLocal compliance, FileDialogMode mode)
        {
            // Only the mode is kept; every other setting is applied when ShowDialog builds the
            // inner dialog.
            m_mode = mode;
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        ~MethodDialog()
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
        /// Gets the mode used by the method file dialog.
        /// </summary>
        public FileDialogMode FileDialogMode
        {
            get { return m_mode; }
        }

        /// <summary>
        /// Gets or sets the initially displayed folder.
        /// </summary>
        public string InitialFolder { get; set; }

        /// <summary>
        /// Gets the resulting file path selected by the user.
        /// </summary>
        public string PathName { get; private set; }

        /// <summary>
        /// Gets or sets the individual file extensions that can be opened or saved.
        /// </summary>
        public string[] IndividualFileExtensions
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the title of the file dialog.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Not supported.
        /// </summary>
        public bool AllowFileRevisions
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to disable open method file as checked out require.
        /// </summary>
        public bool DisableOpenAsCheckedout { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the file must not exist.
        /// </summary>
        public bool FileMustNotExist { get; set; }

        /// <summary>
        /// Not supported.
        /// </summary>
        public string RevisionNumber
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the read-only value of the file.
        /// </summary>
        /// <remarks>The dialog supports open file as read-only option.</remarks>
        public bool ReadOnly { get; private set; }

        /// <summary>
        /// Raised when the user is choosing a folder to save files to.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler SaveAsFolder
        {
            add { m_saveAsFolder += value; }
            remove { m_saveAsFolder -= value; }
        }

        /// <summary>
        /// Displays the dialog.
        /// </summary>
        /// <param name="parent">The parent window.</param>
        /// <returns>One of the <see cref="DialogResult"/> values that represents the result 
        /// from the <see cref="M:System.Windows.Forms.Form.ShowDialog()"/> method of the dialog box.</returns>
        /// <remarks>"Save As" or "Open As" dialog include a Read-only checkbox.</remarks>
        public DialogResult ShowDialog(IWin32Window parent)
        {
            // A new inner dialog is created and disposed on each call. The first argument is true
            // for Save and SaveAs and false only for Open.
            using (MethodFileDialog dlg = new MethodFileDialog(
                FileDialogMode.Open != m_mode,
                IndividualFileExtensions
            ))
            {
                // An empty or null InitialFolder or Title leaves the inner dialog's own default in
                // place.
                if (!string.IsNullOrEmpty(InitialFolder))
                {
                    dlg.InitialDirectory = InitialFolder;
                }

                if (!string.IsNullOrEmpty(Title))
                {
                    dlg.Title = Title;
                }

                // Hooked only if SaveAsFolder has subscribers when ShowDialog starts. Handlers
                // added while the dialog is open are not hooked when none existed at the start.
                if (m_saveAsFolder != null)
                {
                    dlg.SaveAsFolder += new System.ComponentModel.CancelEventHandler((object s, System.ComponentModel.CancelEventArgs e) =>
                    {
                        if (m_saveAsFolder != null)
                        {
                            //The caller only checks the PathName in the CancelEventHandler.
                            this.PathName = dlg.PathName;

                            Delegate[] listeners = m_saveAsFolder.GetInvocationList();
                            if (listeners != null)
                            {
                                foreach (Delegate l in listeners)
                                {
                                    // Handlers are called one at a time so the first one that sets
                                    // Cancel stops the rest. A plain multicast call would run them
                                    // all and keep only the last Cancel value. DynamicInvoke wraps
                                    // a handler's exception in TargetInvocationException.
                                    l.DynamicInvoke(s, e);
                                    if (e.Cancel)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    });
                }

                var result = dlg.ShowDialog(parent);
                // ReadOnly and PathName change only on OK; any other result keeps their previous
                // values.
                if (DialogResult.OK == result)
                {
                    this.ReadOnly = dlg.Readonly;
                    this.PathName = dlg.PathName;
                }

                return result;
            }
        }
    }
}
