/*
 * Coordinates saving, clearing and ending method editing, including validation prompts and path
 * selection when a method is saved to a file. Each public entry point sets ask, save, close and
 * exit flags and runs one instance. Its `Do` runs these steps in order: the user prompt,
 * validation, save, clear, end of editing, and an optional analyze, quantitate or integrate step.
 * The prompt can switch saving on, and when a batch is open and editing is ending, it can also
 * pick a processing command to run last. With a batch open, saving applies the method to all
 * samples; without one, it writes a method file and asks for a path when none is known. Any step
 * that returns false stops the remaining steps.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    public sealed class SaveExitMethodHelper : IDisposable
    {
        #region Execute

        /// <summary>
        /// Prompt only: the method is saved if the user answers Yes, and editing stays open.
        /// </summary>
        public static bool AskSave( UIScriptIF.IUIState uiState )
        {
            return Do(uiState, askUserToSave: true, save: false, close: false, exit: false);
        }

        public static bool AskSaveExit( UIScriptIF.IUIState uiState )
        {
            return Do( uiState, askUserToSave:true, save:false, close:true, exit:true );
        }

        public static bool AskSaveClose( UIScriptIF.IUIState uiState )
        {
            return Do(uiState, askUserToSave: true, save: false, close: true, exit: false);
        }

        /// <summary>
        /// Clears and ends editing without any prompt or save.
        /// </summary>
        public static bool Exit( UIScriptIF.IUIState uiState )
        {
            return Do(uiState, askUserToSave: false, save: false, close: true, exit: true);
        }

        /// <summary>
        /// Runs only the validation prompts, without saving. Returns false when errors block the
        /// save or the user declines to continue.
        /// </summary>
        public static bool Validate(UIScriptIF.IUIState uiState, bool canContinueWithValidateError)
        {
            using (var save = new SaveExitMethodHelper(uiState, askUserToSave: false, save: false, close: false, exit: false))
            {
                return save.Validate(canContinueWithValidateError);
            }
        }

        /// <summary>
        /// Returns false, after a warning naming folderPath, only when the path check fails and
        /// reports a non-empty folder. A failed check with an empty folder still returns true.
        /// </summary>
        public static bool CheckMethodPathForSaveAs( ICompliance compliance, IWin32Window parent, string appName, string currentPath, string newPath, string[] contentElements )
        {
            string folderPath;
            if (!Utilities.CheckMethodPathForSaveAs(compliance, currentPath, newPath, contentElements, out folderPath) && !String.IsNullOrEmpty(folderPath))
            {
                Utilities.ShowMessage(parent, String.Format(CultureInfo.CurrentCulture, Properties.Resources.ErrMsg_FileAlreadyExistsSpecifyDifferentPath, folderPath), appName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the chosen path, or null when the dialog is not confirmed. On success, the
        /// containing folder is stored as the starting folder for the next call.
        /// </summary>
        public static string AskMethodFilePath(UIScriptIF.IUIState uiState)
        {
            if (uiState == null)
            {
                throw new ArgumentNullException("uiState");
            }

            string pathName = null;
            ICompliance compliance = uiState._AppCommandContext.Compliance;
            IComplianceUI uiComplianceUI = compliance.GetUI<IComplianceUI>();
            using (IMethodDialog dlg = uiComplianceUI.CreateMethodDialog(FileDialogMode.Save))
            {
                dlg.IndividualFileExtensions = new[] { FileUtilities.MethodFileExtension };
                string folder = UIConfiguration.LastMethodFolder;
                // The stored folder is used only if it still exists in the data storage; otherwise
                // the dialog keeps its default starting folder.
                if( !String.IsNullOrEmpty(folder) && compliance.DataStorage.FolderExists(folder) )
                {
                    dlg.InitialFolder = folder;
                }
                dlg.Title = Properties.Resources.SaveMethodAs_Title;

                // Checks the chosen path against the current method path before the dialog accepts
                // it. Cancelling the event keeps the dialog open so the user can pick another
                // path.
                dlg.SaveAsFolder += (s, e) =>
                {
                    if (!SaveExitMethodHelper.CheckMethodPathForSaveAs(uiState._AppCommandContext.Compliance, uiState._MainForm,
                        dlg.Title, uiState.EditMethodState.MethodFilePathName, dlg.PathName, new string[] { "DaMethod", "Quant", "quantitative.xml" }))
                    {
                        e.Cancel = true;
                    }
                };

                if (DialogResult.OK != dlg.ShowDialog(uiState.MainFrame))
                {
                    return null;
                }
                pathName = dlg.PathName;
                UIConfiguration.LastMethodFolder = compliance.DataStorage.GetFolderPathName(dlg.PathName);
            }
            return pathName;
        }

        private static bool Do(UIScriptIF.IUIState uiState, bool askUserToSave, bool save, bool close, bool exit)
        {
            using (var saveExit = new SaveExitMethodHelper(uiState, askUserToSave, save, close, exit))
            {
                return saveExit.Do();
            }
        }

        private SaveExitMethodHelper(UIScriptIF.IUIState uiState, bool askUserToSave, bool save, bool close, bool exit)
        {
            m_uiState = uiState;
            m_askUserToSave = askUserToSave;
            m_save = save;
            m_close = close;
            m_exit = exit;
        }

        ~SaveExitMethodHelper() { }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Example: AskSaveExit with a batch open, answered Yes with Quantitate chosen. `m_save`
        /// becomes true and validation must find no errors. The method is applied to all samples,
        /// the method is cleared and editing ends, and then CmdQuantitate runs on the current
        /// batch.
        /// </summary>
        private bool Do()
        {
            if (m_askUserToSave && !AskUser())
            {
                return false;
            }

            if (m_save)
            {
                // Without a batch, the user may accept both errors and warnings. With a batch
                // open, errors always stop the save.
                if (!Validate(!m_uiState.HasBatch)) // If there is a batch, fail save on validation error.
                {
                    return false; // "Continue with error" was not selected, don't save.
                }
                if (!Save())
                {
                    return false; // If this command needs Save As because no path, or Save As was cancelled, then do nothing.
                }
            }

            if (m_close && !Close())
            {
                return false;
            }

            if (m_exit && !Exit())
            {
                return false;
            }

            // These flags are set only in `AskUser`, so this step runs only after the processing
            // dialog was answered Yes.
            if (m_analyze | m_quantitate | m_integrate)
            {
                Analyze();
            }

            return true;
        }

        /// <summary>
        /// Returns false only on Cancel. When no batch is open and the method is not dirty, nothing
        /// is asked and the flags stay as passed in.
        /// </summary>
        private bool AskUser()
        {
            if (m_uiState.HasBatch || m_uiState.EditMethodState.IsDirty)
            {
                DialogResult result;

                // With a batch open and editing ending, the processing dialog replaces the plain
                // save prompt. Answering No there leaves `m_save` unchanged.
                if (m_uiState.HasBatch && m_exit)
                {
                    using( AskApplyAnalyzeDialog askAnlz = new AskApplyAnalyzeDialog() )
                    {
                        result = askAnlz.ShowDialog(m_uiState.MainFrame);
                        if (DialogResult.Cancel == result)
                        {
                            return false;
                        }
                        if (DialogResult.Yes == result)
                        {
                            m_save = true;
                            m_analyze = askAnlz.Analyze;
                            m_quantitate = askAnlz.Quantitate;
                            m_integrate = askAnlz.Integrate;
                        }
                    }
                }
                else
                {
                    result = m_uiState.ShowMessage(Properties.Resources.Prompt_SaveMethod, null, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if( DialogResult.Cancel == result)
                    {
                        return false;
                    }
                    // Yes switches saving on; No switches it off.
                    m_save = (DialogResult.Yes == result);
                }
            }

            return true;
        }

        private bool Validate(bool canContinueWithError)
        {
            UIScriptIF.IMethodValidationMessage[] validationMessages;
            using (new ShowWaitCursor())
            {
                // The error pane is refreshed without being shown; it is made visible below only
                // when errors block the save.
                m_uiState.MethodErrorListPane.ValidateMethod(showPanelOnError: false);
                validationMessages = m_uiState.EditMethodState.ValidateMethod();
            }
            bool hasErrors = false;
            bool hasWarnings = false;
            // A null result is treated as having no messages, so validation passes. A single
            // message can count as both an error and a warning.
            if (validationMessages != null)
            {
                foreach (UIScriptIF.IMethodValidationMessage message in validationMessages)
                {
                    if (message.IsError)
                    {
                        hasErrors = true;
                    }
                    if (message.IsWarning)
                    {
                        hasWarnings = true;
                    }
                }
            }

            if( canContinueWithError )
            {
                if( hasErrors || hasWarnings )
                {
                    DialogResult result = m_uiState.ShowMessage(Properties.Resources.Prompt_MethodValidationErrorsOrWarnings_Continue, null, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if( DialogResult.Yes != result)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Errors are final here: the pane is shown, a message is given, and false is
                // returned without any offer to continue.
                if( hasErrors )
                {
                    m_uiState.MethodErrorListPane.Visible = true;

                    m_uiState.ShowMessage(Properties.Resources.Msg_MethodValidationErrors, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if( hasWarnings )
                {
                    DialogResult result = m_uiState.ShowMessage(Properties.Resources.Prompt_MethodValidationWarnings_Continue, null, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if( DialogResult.Yes != result)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private bool Close()
        {
            try
            {
                // Close and Exit either return true or rethrow after tracing, so in `Do` only an
                // exception stops the steps that follow them.
                m_uiState.ExecuteCommand((IWin32Window)null, typeof(CmdMethodClear));
                return true;
            }
            catch( Exception x )
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                throw;
            }
        }

        private bool Exit()
        {
            try
            {
                m_uiState.ExecuteCommand((IWin32Window)null, typeof(CmdEndMethodEditing));
                return true;
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                throw;
            }
        }

        /// <summary>
        /// Runs only the first set flag in the order analyze, quantitate, integrate, each with a
        /// progress dialog on the current batch id.
        /// </summary>
        private bool Analyze()
        {
            try
            {
                if( m_analyze )
                {
                    m_uiState.ExecuteCommandWithProgressDialog(typeof(CmdAnalyze), m_uiState.CurrentBatchId);
                }
                else if ( m_quantitate )
                {
                    m_uiState.ExecuteCommandWithProgressDialog(typeof(CmdQuantitate), m_uiState.CurrentBatchId);
                }
                else if( m_integrate )
                {
                    m_uiState.ExecuteCommandWithProgressDialog(typeof(CmdIntegrate), m_uiState.CurrentBatchId);
                }
                return true;
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                throw;
            }
        }

        private bool Save()
        {
            try
            {
                if (m_uiState.HasBatch)
                {
                    // Both batch attributes come from the method data set and feed the sample
                    // conversion check, which runs before the method is applied to all samples.
                    bool featureDetectionEnabled = m_uiState._AppCommandContext.MethodDataSet.BatchAttributes.FeatureDetection;
                    bool useProfileData = m_uiState._AppCommandContext.MethodDataSet.BatchAttributes.UseProfileData;

                    Agilent.MassHunter.Quantitative.ConvertSamples.Common.Utils.CheckSamplesAndShowConvertWindow(m_uiState, featureDetectionEnabled, useProfileData);
                    m_uiState.ExecuteCommandWithProgressDialog(typeof(CmdApplyMethodToAllSamples), m_uiState.CurrentBatchId);
                }
                else
                {
                    // An existing method path is reused without asking; otherwise the user is
                    // asked, and an empty result means the save was cancelled.
                    string pathName = GetMethodFilePath();
                    if (String.IsNullOrEmpty(pathName))
                    {
                        return false;
                    }

                    m_uiState.ExecuteCommand( (System.Windows.Forms.IWin32Window)null, typeof(CmdSaveMethodAs), pathName );
                }

                return true;
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                throw;
            }
        }

        private string GetMethodFilePath()
        {
            string pathName = m_uiState.EditMethodState.MethodFilePathName;
            if( String.IsNullOrEmpty(pathName) )
            {
                pathName = AskMethodFilePath(m_uiState);
            }
            return pathName;
        }

        #endregion

        #region Fields

        private const string CatError = "[ERROR] SaveExitMethodHelper";

        UIScriptIF.IUIState m_uiState;
        bool m_askUserToSave;
        bool m_save;
        bool m_analyze;
        bool m_quantitate;
        bool m_integrate;
        bool m_close;
        bool m_exit;
        #endregion
    }
}
