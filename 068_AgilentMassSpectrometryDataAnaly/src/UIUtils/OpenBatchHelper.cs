using System;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Common;
using Agilent.MassHunter.Quantitative.ConvertSamples.Common;

using Compliance = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using ComplianceUI = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Configuration = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using UIScriptIF = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Dialogs2 = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs2;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils {
  /// <summary>
  /// Helper class that wraps showing the open batch dialog box with handling of batch dirty, progress dialogs and error dialogs.
  /// YOU SHOULD USE THIS ANYWHERE YOU WANT TO LOAD A BATCH.
  /// </summary>
  public sealed class OpenBatchHelper : IDisposable {
    private UIScriptIF.IUIState m_uiState;

    private string m_batchFolder;
    private string m_batchFile;
    private bool m_readOnly;
    private string m_revisionNumber;

    /// <summary>
    /// Shows the open batch dialog and if the user selects OK, will open the batch.
    /// </summary>
    /// <param name="uiState">UI state</param>
    /// <returns>true if the user selected OK</returns>
    public static bool Do(UIScriptIF.IUIState uiState) {
      // With no folder or file, the open dialog is always shown.
      return Do(uiState, null, null, false);
    }

    /// <summary>
    /// Opens the specified batch without prompting, if read-only status cannot be determined from compliance.
    /// When Compliance is active, compliance will determine read-only status. When Compliance is inactive, the batch will be opened read-write.
    /// </summary>
    /// <param name="uiState">Runs the script in the context of this UI state</param>
    /// <param name="batchFolder">BIN to load</param>
    /// <param name="batchFile">File in BIN to load</param>
    /// <returns>true if batch is opened anew - <i>not true</i> if open batch is cancelled</returns>
    public static bool Do(UIScriptIF.IUIState uiState, string batchFolder, string batchFile) {
      Compliance.ICompliance compliance = uiState._AppCommandContext.Compliance;

      Compliance.IBatchFileService batchFileService = compliance.BatchFileService;
      bool readOnly = false;

      // Outside local file storage the batch defaults to read-only; an existing batch becomes
      // writable only when the current user has it checked out, while a batch that does not exist
      // yet stays read-only.
      if (!compliance.DataStorage.IsLocalFileStorage) {
        readOnly = true;

        // If the batch already exists, read-only status is determined based on whether the current user has checked out the batch.
        if (batchFileService.BatchFileExists(batchFolder, batchFile)) {
          readOnly = !batchFileService.IsBatchCheckedoutByCurrentUser(batchFolder, batchFile);
        }
      }

      // Under local file storage readOnly stays false, so the batch opens read-write.
      return Do(uiState, batchFolder, batchFile, readOnly);
    }

    /// <summary>
    /// Opens the specified batch using the specified read-only status, if any.
    /// </summary>
    /// <param name="uiState">Runs the script in the context of this UI state</param>
    /// <param name="batchFolder">BIN to load</param>
    /// <param name="batchFile">File in BIN to load</param>
    /// <param name="readOnly">Whether to open batch in read-only mode or not</param>
    /// <returns>true if batch is opened anew - <i>not true</i> if open batch is cancelled</returns>
    public static bool Do(UIScriptIF.IUIState uiState, string batchFolder, string batchFile, bool readOnly) {
      if (uiState == null) { throw new System.ArgumentNullException("uiState"); }

      // A fresh helper is created per call and disposed afterwards, so no selection carries over
      // between opens.
      using (OpenBatchHelper helper = new OpenBatchHelper(uiState)) {
        helper.m_batchFolder = batchFolder;
        helper.m_batchFile = batchFile;
        helper.m_readOnly = readOnly;
        return helper._Do();
      }
    }


    /// <summary>
    /// Opens the specified batch using the specified revision number, if any.
    /// </summary>
    /// <param name="uiState">Runs the script in the context of this UI state</param>
    /// <param name="batchFolder">BIN to load</param>
    /// <param name="batchFile">File in BIN to load</param>
    /// <param name="readOnly">Whether to open batch in read-only mode or not</param>
    /// <param name="revisionNumber">The revision number of the batch to open, or null to use most recent</param>
    /// <returns>true if batch is opened anew - <i>not true</i> if open batch is cancelled</returns>
    public static bool Do(UIScriptIF.IUIState uiState, string batchFolder, string batchFile, string revisionNumber, bool readOnly) {
      if (uiState == null) { throw new System.ArgumentNullException("uiState"); }

      using (OpenBatchHelper helper = new OpenBatchHelper(uiState)) {
        helper.m_batchFolder = batchFolder;
        helper.m_batchFile = batchFile;
        helper.m_readOnly = readOnly;
        helper.m_revisionNumber = revisionNumber;
        return helper._Do();
      }
    }

    /// <summary>
    /// (Private) constructor.
    /// </summary>
    /// <param name="uiState"></param>
    private OpenBatchHelper(UIScriptIF.IUIState uiState) {
      m_uiState = uiState;
    }

    #region IDispose Members

    /// <summary>
    /// Only references are cleared; the helper must not be used after disposal because m_uiState
    /// becomes null.
    /// </summary>
    public void Dispose() {
      GC.SuppressFinalize(this);
      m_uiState = null;
      m_batchFolder = null;
      m_batchFile = null;
    }

    #endregion

    /// <summary>
    /// (Private) method that runs the operations required to open a batch.
    /// </summary>
    /// <returns></returns>
    private bool _Do() {
      // Unsaved changes are offered for saving before anything else; a false answer from AskSave
      // cancels the whole open.
      if (m_uiState.IsBatchDirty) {
        if (false == SaveCloseBatchHelper.AskSave(m_uiState)) {
          // User cancelled
          return false;
        }
      }

      // The dialog is shown only when the folder or file is missing, so callers that supply both
      // open without prompting.
      if (string.IsNullOrEmpty(m_batchFolder) || string.IsNullOrEmpty(m_batchFile)) {
        if (!ShowOpenDialog()) {
          return false;
        }
      }

      DateTime now = DateTime.Now;
      bool result = _OpenBatch();
      DateTime end = DateTime.Now;
      Trace.WriteLineIf(ts.TraceInfo, "Open batch total time: " + (end - now), CatInfo);
      return result;
    }

    /// <summary>
    /// Populates m_batchFolder and m_batchFile with the user selection
    /// </summary>
    /// <returns>false on cancel</returns>
    private bool ShowOpenDialog() {
      Compliance.ICompliance compliance = m_uiState._AppCommandContext.Compliance;
      Compliance.IDataStorage dataStorage = compliance.DataStorage;

      using (ComplianceUI.IBatchDialog dlg = compliance.GetUI<ComplianceUI.IComplianceUI>().CreateBatchDialog(ComplianceUI.FileDialogMode.Open)) {
        dlg.AllowFileRevisions = true;
        dlg.AllowCheckout = true;

        string lastBatchFolder = Configuration.UIConfiguration.LastBatchFolder;
        // The remembered folder is used only if it still exists in the current data storage.
        if (!string.IsNullOrEmpty(lastBatchFolder) && dataStorage.FolderExists(lastBatchFolder)) {
          dlg.InitialFolder = lastBatchFolder;
        }

        if (DialogResult.OK != dlg.ShowDialog(m_uiState.MainFrame)) {
          return false;
        }

        // The dialog selection replaces any folder, file, read-only flag and revision passed by
        // the caller.
        m_batchFolder = dlg.BatchFolder;
        m_batchFile = dlg.BatchFile;
        m_readOnly = dlg.ReadOnly;
        m_revisionNumber = dlg.RevisionNumber;

      }

      return true;
    }

    private bool _OpenBatch() {
      // Need to open with a revision number (if there is one)
      using (Dialogs2.ProgressDialog dlg = new Dialogs2.ProgressDialog()) {
        // The folder is remembered before loading, so it becomes the initial folder next time even
        // if the load then fails.
        Configuration.UIConfiguration.LastBatchFolder = m_batchFolder;

        dlg.UseWaitCursor = true;
        dlg.Text = Properties.Resources.OpenBatch_Title;
        dlg.Message = Properties.Resources.OpenBatch_Msg;
        dlg.Marquee = false;
        dlg.DoWork += new System.ComponentModel.DoWorkEventHandler(_DoWork);
        // Progress text arrives through ReportProgress as UserState, so the dialog message is
        // replaced on each report; a non-string state sets the message to null.
        dlg.ProgressChanged += delegate(object s, ProgressChangedEventArgs e) { dlg.Message = e.UserState as string; };
        EventHandler<ProgressEventArgs> progress = delegate(object s, ProgressEventArgs e) {
          // A zero or negative upper bound reports 100 percent rather than dividing by zero; for
          // example Current 3 of UpperBound 12 gives 25.
          double percent = 0 < e.UpperBound ? ((double) e.Current / (double) e.UpperBound * 100) : 100;
          dlg.ReportProgress((int) percent, Properties.Resources.OpenBatch_Msg + "\r\n" + e.Message);
        };
        try {
          // The handler is attached only for the lifetime of the dialog and removed in the finally
          // block, so later progress events from the command context never reach a disposed
          // dialog.
          m_uiState._AppCommandContext.Progress += progress;
          dlg.ShowDialog(m_uiState.MainFrame);
        }
        finally {
          m_uiState._AppCommandContext.Progress -= progress;
        }
        // Failures in the worker are captured by the progress dialog rather than thrown from
        // ShowDialog; rethrowing here wraps them as UIException so callers see them after the
        // dialog has closed.
        if (dlg.Exception != null) {
          throw new UIException(dlg.Exception.Message, dlg.Exception);
        }
      }
      // Samples are checked only after a successful load, because an exception above leaves this
      // method before reaching here.
      Utils.CheckSamplesAndShowConvertWindow(m_uiState);
      return true;
    }

    private void _DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
      Trace.WriteLineIf(ts.TraceEnterFinish, "_OpenBatch", OpenBatchHelper.CatEnter);
      try {
        Type cmdType;
        IWin32Window w = sender as IWin32Window;
        // The current batch is closed before the new one opens, inside the same worker, so both
        // steps run under one progress dialog.
        if (m_uiState.HasBatch) {
          // Close the current batch, if any.
          cmdType = typeof (CmdCloseBatchTable);
          m_uiState.ExecuteCommand(w, cmdType, m_uiState.CurrentBatchId);
        }
        // Open the specified batch.
        cmdType = typeof(CmdOpenBatchTable);
        // The compliance pre-command runs before the open command so compliance can act on the
        // open action first.
        m_uiState.PerformCompliancePreCommand(w, cmdType.Name, UIUtils.Properties.Resources.Action_OpenBatch);
        m_uiState.ExecuteCommand(w, cmdType, m_batchFolder, m_batchFile, m_readOnly, m_revisionNumber);
      }
      catch (Exception ex) {
        // The exception is only logged and rethrown unchanged so the progress dialog can capture
        // it.
        Trace.WriteLineIf(ts.TraceError, ex, OpenBatchHelper.CatError);
        throw;
      }
      finally {
        Trace.WriteLineIf(ts.TraceEnterFinish, "_OpenBatch", OpenBatchHelper.CatFinish);
      }
    }

    #region Trace Support
    string CatInfo { get { return "[INFO] " + this.GetType().Name; } }
    const string CatEnter = "[ENTER] OpenBatchHelper";
    const string CatFinish = "[FINISH] OpenBatchHelper";
    const string CatError = "[ERROR] OpenBatchHelper";
    // ReSharper disable UnusedMember.Local
    const string CatVerbose = "[VERBOSE] OpenBatchHelper";
    // ReSharper restore UnusedMember.Local
    #endregion
  }
}
