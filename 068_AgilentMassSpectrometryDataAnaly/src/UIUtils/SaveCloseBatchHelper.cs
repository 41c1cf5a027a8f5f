/*
 * Saves the current batch, closes it, or does both, optionally after asking whether to save
 * unsaved changes. Each public entry point fixes a combination of ask, save and close flags and
 * runs one short-lived instance. `Do` first handles the no-batch and prompt cases. It then shows a
 * marquee progress dialog whose DoWork handler runs the save command before the close command,
 * both on the same batch id. Failures are read back from the dialog's Exception property and
 * rethrown as UIException. `ToolHadler_SaveBatch` shows a message box instead of rethrowing when
 * `Utilities.IsKnownException` accepts the exception for its listed types.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs2;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    public sealed class SaveCloseBatchHelper : IDisposable
    {
        #region Execute

        /// <summary>
        /// Toolbar handler for a plain save. Exceptions that `Utilities.IsKnownException` does not
        /// accept for the listed file, security, compliance and command types are rethrown
        /// unchanged.
        /// </summary>
        public static void ToolHadler_SaveBatch( UIScriptIF.IUIState uiState )
        {
            try
            {
                Save( uiState );
            }
            catch( Exception x )
            {
                if( Utilities.IsKnownException( x, typeof(System.IO.IOException), typeof(System.UnauthorizedAccessException),
                    typeof(System.Security.SecurityException), typeof(Compliance.ComplianceException), typeof(ApplicationCommandException) ) )
                {
                    uiState.ShowExceptionMessage( x );
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns false only when the user cancels the prompt. Answering No still closes the
        /// batch, just without saving it.
        /// </summary>
        public static bool AskSaveClose(UIScriptIF.IUIState uiState)
        {
            return Do(uiState, askUserToSave: true, saveBatch: false, closeBatch: true);
        }

        /// <summary>
        /// Prompts only if the batch is dirty. Yes saves and No does nothing more; both return
        /// true.
        /// </summary>
        public static bool AskSave(UIScriptIF.IUIState uiState)
        {
            return Do(uiState, askUserToSave: true, saveBatch: false, closeBatch: false);
        }

        public static bool Save(UIScriptIF.IUIState uiState)
        {
            return Do(uiState, askUserToSave:false, saveBatch:true, closeBatch:false);
        }

        public static bool Close(UIScriptIF.IUIState uiState)
        {
            return Do(uiState, askUserToSave: false, saveBatch: false, closeBatch: true);
        }

        private static bool Do(UIScriptIF.IUIState uiState, bool askUserToSave, bool saveBatch, bool closeBatch)
        {
            using (var save = new SaveCloseBatchHelper(uiState, askUserToSave, saveBatch, closeBatch))
            {
                return save.Do();
            }
        }

        private SaveCloseBatchHelper(UIScriptIF.IUIState uiState, bool askUserToSave, bool saveBatch, bool closeBatch)
        {
            m_uiState = uiState;
            m_askUserToSave = askUserToSave;
            m_saveBatch = saveBatch;
            m_closeBatch = closeBatch;
        }

        ~SaveCloseBatchHelper() { }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns true when there is no batch or nothing left to do, so callers can carry on.
        /// Returns false only when the save prompt is cancelled.
        /// </summary>
        private bool Do()
        {
            if (!m_uiState.HasBatch)
            {
                return true;
            }
            if (m_askUserToSave && m_uiState.IsBatchDirty)
            {
                var result = m_uiState.ShowMessage(Properties.Resources.SaveBatch_Prompt, null, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning);
                if (System.Windows.Forms.DialogResult.Cancel == result)
                {
                    return false;
                }
                // The answer overrides the save flag: Yes forces a save, and No clears it.
                m_saveBatch = System.Windows.Forms.DialogResult.Yes == result;
            }

            // For example, AskSave on a dirty batch answered No leaves both flags false, so no
            // progress dialog is shown and true is returned.
            if (!m_saveBatch && !m_closeBatch)
            {
                return true;
            }

            using (ProgressDialog progressDialog = new ProgressDialog() )
            {
                progressDialog.UseWaitCursor = true;
                progressDialog.Text = m_saveBatch ? Properties.Resources.SaveBatch_Title : Properties.Resources.CloseBatch_Title;
                progressDialog.Message = m_saveBatch ? Properties.Resources.SaveBatch_Msg : Properties.Resources.CloseBatch_Msg;
                progressDialog.Marquee = true;
                progressDialog.DoWork += _SaveClose;
                progressDialog.ShowDialog(m_uiState.MainFrame);
                // An error from `_SaveClose` is read from the dialog after it closes and wrapped,
                // with the original kept as the inner exception.
                if (progressDialog.Exception != null)
                {
                    throw new UIException(progressDialog.Exception.Message, progressDialog.Exception);
                }
            }
            return true;
        }

        private void _SaveClose(Object sender, DoWorkEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceEnterFinish, "SaveClose", CatEnter);
            try
            {
                Type cmd;
                System.Windows.Forms.IWin32Window parent = sender as System.Windows.Forms.IWin32Window;
                // The id is read once, so the close acts on the same batch that was just saved.
                short batchId = m_uiState.CurrentBatchId;
                if( m_saveBatch )
                {
                    cmd = typeof(CmdSaveBatchTable);
                    m_uiState.ExecuteCommand(parent, cmd, batchId);
                }

                if( m_closeBatch )
                {
                    cmd = typeof(CmdCloseBatchTable);
                    m_uiState.ExecuteCommand(parent, cmd, batchId);
                }
            }
            catch( Exception x )
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                // Rethrown after tracing, so that it surfaces through the progress dialog's
                // Exception property that `Do` checks.
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceEnterFinish, "SaveClose", CatFinish);
            }
        }

        #endregion

    #region Fields

        private const string CatError = "[ERROR] SaveCloseBatchHelper";

        private const string CatEnter = "[ENTER] SaveCloseBatchHelper";

        private const string CatFinish = "[FINISH] SaveCloseBatchHelper";

        UIScriptIF.IUIState m_uiState;
        bool m_askUserToSave;
        bool m_saveBatch;
        bool m_closeBatch;

    #endregion
    }
}
