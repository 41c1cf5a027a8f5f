/*
 * Saves the current batch under a new folder and file name, chosen either in the compliance batch
 * dialog or passed in by the caller. Each static entry point builds a short-lived instance that
 * holds the UI state and the target names. `_Do` then shows a marquee progress dialog whose DoWork
 * handler runs the save-as command. A failure from that command is stored in `m_exception` and
 * rethrown as a UIException once the progress dialog has closed, so the error reaches the caller
 * instead of stopping inside the handler.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    public sealed class SaveBatchAsHelper : IDisposable
    {
        #region Execute

        /// <summary>
        /// Interactive path: the user picks the target in a batch dialog. Returns false if the
        /// dialog is not confirmed, and true once the save has run without error.
        /// </summary>
        public static bool Do(UIScriptIF.IUIState uiState)
        {
            if (uiState == null)
                throw new ArgumentNullException("uiState");
            using (var saveAs = new SaveBatchAsHelper(uiState))
            {
                return saveAs.Do();
            }
        }

        /// <summary>
        /// Scripted path: skips the dialog and saves straight to the given folder and file.
        /// </summary>
        public static bool Do(UIScriptIF.IUIState uiState, string batchFolder, string batchFile)
        {
            using (var saveAs = new SaveBatchAsHelper(uiState))
            {
                saveAs.m_batchFolder = batchFolder;
                saveAs.m_batchFile = batchFile;
                return saveAs._Do();
            }
        }

        private SaveBatchAsHelper(UIScriptIF.IUIState uiState)
        {
            m_uiState = uiState;
        }

        ~SaveBatchAsHelper() { }

        /// <summary>
        /// Clears the held references so that none outlive the single call made through the static
        /// methods.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            m_uiState = null;
            m_batchFolder = null;
            m_batchFile = null;
            m_exception = null;
        }

        private bool Do()
        {
            using (IBatchDialog saveAs = m_uiState._AppCommandContext.Compliance.GetUI<IComplianceUI>().CreateBatchDialog(FileDialogMode.Save))
            {
                saveAs.InitialFolder = m_uiState.BatchDirectory;
                // Any result other than OK counts as a cancel and leaves the batch unsaved.
                if (DialogResult.OK != saveAs.ShowDialog(m_uiState.MainFrame))
                {
                    return false;
                }
                m_batchFolder = saveAs.BatchFolder;
                m_batchFile = saveAs.BatchFile;
            }

            return _Do();
        }

        private bool _Do()
        {
            using (Dialogs2.ProgressDialog progressDialog = new Dialogs2.ProgressDialog())
            {
                progressDialog.UseWaitCursor = true;
                progressDialog.Text = Properties.Resources.SaveBatch_Title;
                progressDialog.Message = Properties.Resources.SaveBatch_Msg;
                progressDialog.Marquee = true;
                progressDialog.DoWork += _SaveAs;
                progressDialog.ShowDialog(m_uiState.MainFrame);
            }
            // Only `_SaveAs` sets `m_exception`, so checking it here turns a failed save into an
            // exception for the caller instead of a true result.
            if (m_exception != null)
            {
                throw new UIException(m_exception.Message, m_exception);
            }
            return true;
        }

        /// <summary>
        /// DoWork handler for the progress dialog. It catches every exception so the failure can be
        /// reported after the dialog closes.
        /// </summary>
        private void _SaveAs(Object sender, DoWorkEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceEnterFinish, "SaveAs", CatEnter);
            try
            {
                Type cmd = typeof(CmdSaveBatchTableAs);
                // The sender becomes the command's owner window when it is a window; otherwise
                // parent is null.
                IWin32Window parent = sender as IWin32Window;

                // Saves the batch identified by CurrentBatchId to `m_batchFolder` and
                // `m_batchFile`, which must both be set before `_Do` runs.
                m_uiState.ExecuteCommand(parent, cmd, m_uiState.CurrentBatchId, m_batchFolder, m_batchFile);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                m_exception = x;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceEnterFinish, "SaveAs", CatFinish);
            }
        }

        #endregion

        private const string CatError = "[ERROR] SaveBatchAsHelper";

        private const string CatEnter = "[ENTER] SaveBatchAsHelper";

        private const string CatFinish = "[FINISH] SaveBatchAsHelper";

        private UIScriptIF.IUIState m_uiState;
        private string m_batchFolder;
        private string m_batchFile;
        private Exception m_exception;
    }
}
