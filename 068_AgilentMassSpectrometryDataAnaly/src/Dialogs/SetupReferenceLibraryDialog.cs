////////////////////////////////////////////////////////////////////////////////
// Namespace Declaration:
////////////////////////////////////////////////////////////////////////////////

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    ////////////////////////////////////////////////////////////////////////////////
    // Using Directives:
    ////////////////////////////////////////////////////////////////////////////////

    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    using Agilent.MassSpectrometry.DataAnalysis;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
    using Properties = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
    #endregion Using Directives

    ////////////////////////////////////////////////////////////////////////////////
    // SetupReferenceLibraryDialog Class Definition:
    ////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// This dialog prompts the user for the path to the reference library file.
    /// It then sets up the reference spectra of the method, either from the
    /// acquisition sample or from a lookup library, and shows any resulting
    /// method messages.
    /// </summary>
    public class SetupReferenceLibraryDialog : System.Windows.Forms.Form
    {
        #region Definitions

        /// <summary>Configuration file trace error tracing category.</summary>
        private const string CatError = "[ERROR] SetupReferenceLibraryDialog";
        #endregion Definitions

        #region Data

        /// <summary>
        /// UI state.
        /// </summary>
        IUIState m_state;

        /// <summary>
        /// Component container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// When this option is checked, ButtonOk_Click passes null instead of the lookup library
        /// path, and EnableControls disables the lookup text box and its browse button.
        /// </summary>
        private System.Windows.Forms.RadioButton m_radioButtonFromSample;
        private System.Windows.Forms.RadioButton m_radioButtonFromLibrary;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds the lookup library path. It is prefilled from the last library picked through the
        /// browse button, and it must be non-empty for OK only while the library option is checked.
        /// </summary>
        private System.Windows.Forms.TextBox m_textBoxLookupLibrary;
        private System.Windows.Forms.Button m_buttonBrowseLookupLibrary;
        /// <summary>
        /// Holds the target reference library file. GetReferenceLibraryPath may rewrite this text
        /// by appending an extension before the command runs.
        /// </summary>
        private System.Windows.Forms.TextBox m_textBoxReferenceLibrary;
        private System.Windows.Forms.Button m_buttonBrowseReferenceLibrary;
        #endregion Data

        /// <summary>
        /// Initializes a new instance of the SetupReferenceLibraryDialog class.
        /// </summary>
        public SetupReferenceLibraryDialog(IUIState uiState)
        {
            // This must run first, because every following line reads or sets controls that it
            // creates.
            InitializeComponent();

            m_state = uiState;

            // The sample option is usable only when the method has an acquisition sample path; a
            // null or empty path disables it.
            m_radioButtonFromSample.Enabled = !String.IsNullOrEmpty(m_state.EditMethodState.AcquisitionSamplePath);
            // The library source is the default even when the sample option is available. Setting
            // Checked raises CheckedChanged, which already calls EnableControls.
            m_radioButtonFromLibrary.Checked = true;
            // Assigning Text raises TextChanged, so EnableControls runs again here.
            m_textBoxLookupLibrary.Text = Configuration.UIConfiguration.LastLibraryPath;

            // Without a batch, the reference library box stays empty, so OK stays disabled until
            // the user types or browses to a path.
            if (m_state.HasBatch)
            {
                string referenceDir = m_state.BatchDirectory;
                string referenceFile = m_state.BatchFileName;

                // This finds the last case-insensitive occurrence of "." plus the batch extension.
                // The occurrence need not be at the end: with that extension written as ext,
                // "Run1.ext" and "Run1.ext.old" both become "Run1".
                int ndx = referenceFile.LastIndexOf("." + FileUtilities.BinBatchFileExtension, StringComparison.OrdinalIgnoreCase);
                if (0 <= ndx)
                {
                    referenceFile = referenceFile.Substring(0, ndx);
                }

                // The reference library extension is appended whether or not anything was
                // stripped, so a batch file named "Run1" also gives "Run1." plus that extension.
                referenceFile += ".";
                referenceFile += FileUtilities.RefLibraryExtension;

                // The default reference library sits in the batch directory, next to the batch
                // file.
                m_textBoxReferenceLibrary.Text = Path.Combine(referenceDir, referenceFile);
            }

            // This settles enabling once all the text and checked states above are in place.
            EnableControls();
        }

        /// <summary>
        /// Enable or disable controls based on the state of other controls.
        /// </summary>
        private void EnableControls()
        {
            // The lookup controls are active only for the library source.
            m_textBoxLookupLibrary.Enabled = m_radioButtonFromLibrary.Checked;
            m_buttonBrowseLookupLibrary.Enabled = m_radioButtonFromLibrary.Checked;

            // OK always needs a non-empty reference path, and also a non-empty lookup path when
            // the library source is chosen. Only emptiness is checked here;
            // GetReferenceLibraryPath checks the folder later.
            bool isOkEnabled = !String.IsNullOrEmpty(m_textBoxReferenceLibrary.Text);
            if (m_radioButtonFromLibrary.Checked)
            {
                isOkEnabled = isOkEnabled && !String.IsNullOrEmpty(m_textBoxLookupLibrary.Text);
            }

            m_buttonOk.Enabled = isOkEnabled;
        }

        #region UI Events

        /// <summary>
        /// Display the library open dialog, and if the user chooses a library file, plot that library's file path into m_textBoxLookupLibrary.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonBrowseLookupLibrary_Click(object sender, System.EventArgs e)
        {
            // Folder checks and dialogs go through the compliance layer's data storage and UI, not
            // through System.IO or the WinForms file dialogs.
            Compliance.ICompliance compliance = m_state._AppCommandContext.Compliance;
            Compliance.IDataStorage dataStorage = compliance.DataStorage;
            ComplianceUI.IComplianceUI UI = compliance.GetUI<ComplianceUI.IComplianceUI>();

            // The starting folder is chosen in this order: the folder of the current text, if that
            // folder exists; otherwise the folder of the method file, if it exists; otherwise
            // none.
            string currentDirectory = m_textBoxLookupLibrary.Text;

            // clean up the string for passing in:
            if (!(string.IsNullOrEmpty(currentDirectory)))
            {
                // GetFolderPathName gives the folder part of the typed path. A folder that does
                // not exist is dropped, so the method-file fallback below is tried.
                currentDirectory =  dataStorage.GetFolderPathName(currentDirectory);
                if (!dataStorage.FolderExists(currentDirectory))
                {
                    currentDirectory = null;
                }
            }

            if (string.IsNullOrEmpty(currentDirectory))
            {
                // This fallback is used when the text box is empty or its folder does not exist.
                currentDirectory = m_state.EditMethodState.MethodFilePathName;
                if (!string.IsNullOrEmpty(currentDirectory))
                {
                    currentDirectory = dataStorage.GetFolderPathName(currentDirectory);
                    if (!dataStorage.FolderExists(currentDirectory))
                    {
                        currentDirectory = null;
                    }
                }
            }

            // The library dialog opens in Open mode and is disposed by the using block when the
            // handler leaves.
            using (ComplianceUI.ILibraryDialog dlg = UI.CreateLibraryDialog(ComplianceUI.FileDialogMode.Open))
            {
                // With no usable folder, the dialog keeps its own default start location.
                if (!string.IsNullOrEmpty(currentDirectory))
                {
                    dlg.InitialFolder = currentDirectory;
                }

                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    // The chosen path is also stored as LastLibraryPath, which the constructor
                    // reads to prefill the lookup box next time. Setting Text raises TextChanged,
                    // which re-enables OK as needed.
                    m_textBoxLookupLibrary.Text = dlg.PathName;
                    Configuration.UIConfiguration.LastLibraryPath = dlg.PathName;
                }
            }
        }

        /// <summary>
        /// Display the reference library save dialog, and if the user chooses a save file point, place that save file path into m_textBoxReferenceLibrary.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonBrowseReferenceLibrary_Click(object sender, System.EventArgs e)
        {
            Compliance.ICompliance compliance = m_state._AppCommandContext.Compliance;
            Compliance.IDataStorage dataStorage = compliance.DataStorage;
            ComplianceUI.IComplianceUI UI = compliance.GetUI<ComplianceUI.IComplianceUI>();

            // This uses the same folder fallback as ButtonBrowseLookupLibrary_Click: the folder of
            // the current text, then the method file's folder, then none.
            string currentDirectory = m_textBoxReferenceLibrary.Text;

            // clean up the string for passing in:
            if (!(string.IsNullOrEmpty(currentDirectory)))
            {
                currentDirectory = dataStorage.GetFolderPathName(currentDirectory);
                if (!dataStorage.FolderExists(currentDirectory))
                {
                    currentDirectory = null;
                }
            }

            if (string.IsNullOrEmpty(currentDirectory))
            {
                currentDirectory = m_state.EditMethodState.MethodFilePathName;
                if (!string.IsNullOrEmpty(currentDirectory))
                {
                    currentDirectory = dataStorage.GetFolderPathName(currentDirectory);
                    if (!dataStorage.FolderExists(currentDirectory))
                    {
                        currentDirectory = null;
                    }
                }
            }

            // This is a plain file dialog in Save mode, so the user can name a file that does not
            // yet exist.
            using (ComplianceUI.IFileDialog dlg = UI.CreateFileDialog(ComplianceUI.FileDialogMode.Save))
            {
                if (!string.IsNullOrEmpty(currentDirectory))
                {
                    dlg.InitialFolder = currentDirectory;
                }

                // The filter offers reference library files first and all files second, with the
                // labels taken from localized resources.
                dlg.Filters = string.Format(CultureInfo.CurrentUICulture,
                    "{0} (*.{1})|*.{1}|{2} (*.*)|*.*",
                    Properties.Resources.Label_ReferenceLibraryFiles,
                    FileUtilities.RefLibraryExtension,
                    Properties.Resources.Label_AllFiles);

                // The default extension is needed for when the user fails to type the file extension.
                dlg.DefaultExtension = FileUtilities.RefLibraryExtension;

                // On cancel, the text box keeps its previous path.
                if (DialogResult.OK != dlg.ShowDialog(this))
                {
                    return;
                }

                // Unlike the lookup path, this path is not saved to configuration.
                m_textBoxReferenceLibrary.Text = dlg.PathName;
            }
        }

        /// <summary>
        /// If the user changes the value of checked for either radio button, then update the other controls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both radio buttons share this handler, so it runs for the button being unchecked as
            // well as for the one being checked.
            EnableControls();
        }

        /// <summary>
        /// Enable or disable the Ok button when the user changes the text inside of the lookup library
        /// or reference library text boxes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Both text boxes share this handler, so editing either path re-evaluates the OK
            // button.
            EnableControls();
        }
        #endregion UI Events

        #region IDisposable Support

        /// <summary>
        /// Dispose of resources.
        /// </summary>
        /// <param name="disposing">If disposing, free managed objects too.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion IDisposable Support

        /// <summary>
        /// Get the reference library path from the text box, check that it is valid,
        /// and return it if it is valid, or null if it is not valid.
        /// </summary>
        private string GetReferenceLibraryPath()
        {
            // Extension rule: a path with no extension gets "." plus the reference library
            // extension, and any extension other than ".xml" (case-insensitive) gets ".xml"
            // appended. For example, "C:\Libs\ref.txt" becomes "C:\Libs\ref.txt.xml", while
            // "C:\Libs\ref.XML" is unchanged.
            var dataStorage = m_state._AppCommandContext.Compliance.DataStorage;
            string referenceLibraryPath = m_textBoxReferenceLibrary.Text;
            try
            {
                string ext = Path.GetExtension(referenceLibraryPath);
                if (String.IsNullOrEmpty(ext))
                {
                    referenceLibraryPath += ".";
                    referenceLibraryPath += FileUtilities.RefLibraryExtension;
                }
                else if (0 != String.Compare(".xml", ext, StringComparison.OrdinalIgnoreCase))
                {
                    referenceLibraryPath += ".xml";
                }

                // The adjusted path is written back so the user sees the final name.
                // ButtonOk_Click later stores this text box value, so it matches the returned
                // path.
                m_textBoxReferenceLibrary.Text = referenceLibraryPath;
                // Only the containing folder must exist; the file itself is created or overwritten
                // by the command.
                string temp = dataStorage.GetFolderPathName(referenceLibraryPath);
                if (!dataStorage.FolderExists(temp))
                {
                    // Focus and selection let the user correct the path right away.
                    m_textBoxReferenceLibrary.Focus();
                    m_textBoxReferenceLibrary.SelectAll();

                    m_state.ShowMessage(String.Format(CultureInfo.CurrentUICulture, Properties.Resources.ErrMsg_DirectoryNotExists, temp),
                                        null,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                    // Null tells ButtonOk_Click to return without running the command, so the
                    // dialog stays open.
                    return null;
                }

                // An existing file needs confirmation; any answer other than Yes aborts with null.
                if (dataStorage.FileExists(referenceLibraryPath))
                {
                    DialogResult dr = m_state.ShowMessage(
                        String.Format(CultureInfo.CurrentUICulture, Properties.Resources.PromptMsg_FileAlreadyExistsOverwrite, referenceLibraryPath),
                        null,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                    if (DialogResult.Yes != dr)
                    {
                        return null;
                    }
                }

                return referenceLibraryPath;
            }
            catch (System.IO.IOException ioEx) { Trace.WriteLineIf(Configuration.ts.TraceError, ioEx, CatError); m_state.ShowExceptionMessage(ioEx); return null; }
            catch (System.ArgumentException argEx) { Trace.WriteLineIf(Configuration.ts.TraceError, argEx, CatError); m_state.ShowExceptionMessage(argEx); return null; }
            catch (Exception exc) { Trace.WriteLineIf(Configuration.ts.TraceError, exc, CatError); throw; }
        }

        /// <summary>
        /// When the user clicks the Ok button then attempt to create/update the reference library.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOk_Click(object sender, System.EventArgs e)
        {
            // A null path means the checks failed or the user declined to overwrite. DialogResult
            // is left unset, so the dialog stays open.
            string referenceLibraryPath = GetReferenceLibraryPath();
            if (null == referenceLibraryPath)
            {
                return;
            }

            try
            {
                bool hasMessages = false;
                string msg;
                // Constitute a Command and execute it.
                using (new ShowWaitCursor(this))
                {
                    // This command receives the reference library path, plus the lookup library
                    // path, or null when the spectra come from the acquisition sample. The wait
                    // cursor covers both commands.
                    object ret = m_state.ExecuteCommand(this,
                                                        typeof(CmdSetUpReferenceSpectra),
                                                        referenceLibraryPath,
                                                        (m_radioButtonFromSample.Checked) ? null : m_textBoxLookupLibrary.Text);

                    // Only a non-empty List of MethodValidationMessage is shown in the method
                    // error pane. Any other return value or an empty list adds nothing.
                    List<MethodValidationMessage> messages = ret as List<MethodValidationMessage>;
                    if ((null != messages) && (0 < messages.Count))
                    {
                        hasMessages = true;
                        m_state.MethodErrorListPane.ShowMessages(ret);
                    }

                    // This records the reference library path in the batch extended property
                    // "RefLibraryPathFileName". It runs only if the setup command returned without
                    // throwing.
                    m_state.ExecuteCommand(this, typeof(CmdSetBatchExtendedProperty), (short)-1, "RefLibraryPathFileName", m_textBoxReferenceLibrary.Text);
                }

                // The success message gets an extra note when validation messages were shown.
                msg = String.Format(CultureInfo.CurrentUICulture, Properties.Resources.Msg_RefLibrarySaved, m_textBoxReferenceLibrary.Text);
                if (hasMessages)
                {
                    msg += " ";
                    msg += Properties.Resources.Msg_HasMessages;
                }

                Utilities.ShowMessage(this, msg, null, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Setting DialogResult closes the modal dialog, and this happens only on success.
                // The exception types caught below are reported while the dialog stays open; any
                // other exception is traced and rethrown.
                DialogResult = DialogResult.OK;
            }
            catch (System.IO.IOException ioEx) { Trace.WriteLineIf(Configuration.ts.TraceError, ioEx, CatError); m_state.ShowExceptionMessage(ioEx); }
            catch (System.UnauthorizedAccessException uaEx) { Trace.WriteLineIf(Configuration.ts.TraceError, uaEx, CatError); m_state.ShowExceptionMessage(uaEx); }
            catch (ApplicationCommandException cmdEx) { Trace.WriteLineIf(Configuration.ts.TraceError, cmdEx, CatError); m_state.ShowExceptionMessage(cmdEx); }
            catch (Compliance.ComplianceException compEx) { Trace.WriteLineIf(Configuration.ts.TraceError, compEx, CatError); m_state.ShowExceptionMessage(compEx); }
            catch (Exception exc) { Trace.WriteLineIf(Configuration.ts.TraceError, exc, CatError); throw; }
            finally
            {
                // Clean up Reference Library
                ILibraryManager libraryMgr = LibraryManager.GetInstance();

                // This runs even after an exception, and closes any library the manager still
                // holds open under this path. The path is never null here, because the early
                // return comes before the try.
                ILibrary library = libraryMgr.GetLibrary(referenceLibraryPath);
                if (library != null)
                {
                    libraryMgr.CloseLibrary(library);
                }
            }
        }

        #region Windows Form Designer

        /// <summary>
        /// Create and lay out the controls of the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupReferenceLibraryDialog));
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.m_radioButtonFromSample = new System.Windows.Forms.RadioButton();
            this.m_radioButtonFromLibrary = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.m_textBoxLookupLibrary = new System.Windows.Forms.TextBox();
            this.m_buttonBrowseLookupLibrary = new System.Windows.Forms.Button();
            this.m_textBoxReferenceLibrary = new System.Windows.Forms.TextBox();
            this.m_buttonBrowseReferenceLibrary = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // m_buttonCancel
            //
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            //
            // m_buttonOk
            //
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            // m_radioButtonFromSample
            //
            resources.ApplyResources(this.m_radioButtonFromSample, "m_radioButtonFromSample");
            this.m_radioButtonFromSample.Name = "m_radioButtonFromSample";
            this.m_radioButtonFromSample.TabStop = true;
            this.m_radioButtonFromSample.UseVisualStyleBackColor = true;
            this.m_radioButtonFromSample.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            //
            // m_radioButtonFromLibrary
            //
            resources.ApplyResources(this.m_radioButtonFromLibrary, "m_radioButtonFromLibrary");
            this.m_radioButtonFromLibrary.Name = "m_radioButtonFromLibrary";
            this.m_radioButtonFromLibrary.TabStop = true;
            this.m_radioButtonFromLibrary.UseVisualStyleBackColor = true;
            this.m_radioButtonFromLibrary.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // m_textBoxLookupLibrary
            //
            resources.ApplyResources(this.m_textBoxLookupLibrary, "m_textBoxLookupLibrary");
            this.m_textBoxLookupLibrary.Name = "m_textBoxLookupLibrary";
            this.m_textBoxLookupLibrary.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            //
            // m_buttonBrowseLookupLibrary
            //
            resources.ApplyResources(this.m_buttonBrowseLookupLibrary, "m_buttonBrowseLookupLibrary");
            this.m_buttonBrowseLookupLibrary.Name = "m_buttonBrowseLookupLibrary";
            this.m_buttonBrowseLookupLibrary.UseVisualStyleBackColor = true;
            this.m_buttonBrowseLookupLibrary.Click += new System.EventHandler(this.ButtonBrowseLookupLibrary_Click);
            //
            // m_textBoxReferenceLibrary
            //
            resources.ApplyResources(this.m_textBoxReferenceLibrary, "m_textBoxReferenceLibrary");
            this.m_textBoxReferenceLibrary.Name = "m_textBoxReferenceLibrary";
            this.m_textBoxReferenceLibrary.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            //
            // m_buttonBrowseReferenceLibrary
            //
            resources.ApplyResources(this.m_buttonBrowseReferenceLibrary, "m_buttonBrowseReferenceLibrary");
            this.m_buttonBrowseReferenceLibrary.Name = "m_buttonBrowseReferenceLibrary";
            this.m_buttonBrowseReferenceLibrary.UseVisualStyleBackColor = true;
            this.m_buttonBrowseReferenceLibrary.Click += new System.EventHandler(this.ButtonBrowseReferenceLibrary_Click);
            //
            // SetupReferenceLibraryDialog
            //
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_buttonBrowseReferenceLibrary);
            this.Controls.Add(this.m_textBoxReferenceLibrary);
            this.Controls.Add(this.m_buttonBrowseLookupLibrary);
            this.Controls.Add(this.m_textBoxLookupLibrary);
            this.Controls.Add(this.m_radioButtonFromLibrary);
            this.Controls.Add(this.m_radioButtonFromSample);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupReferenceLibraryDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Windows Form Designer
    }
}
