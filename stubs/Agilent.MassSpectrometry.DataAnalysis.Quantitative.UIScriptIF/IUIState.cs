// Stands in for the Quant main application's UI state contract (UIScriptIF): the members the Quant UI dialogs read.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
{
    public interface IUIState
    {
        /// <summary>True while the method (not the batch) is being edited.</summary>
        bool EditingMethod { get; }

        /// <summary>The instrument type of the open batch or method.</summary>
        InstrumentType InstrumentType { get; }

        /// <summary>The column number formats of the Quant UI.</summary>
        Configuration.NumberFormats NumericFormat { get; }

        /// <summary>The script interface of the main window (its script engine).</summary>
        IScriptInterface ScriptInterface { get; }

        /// <summary>The command context of the open batch and method (commands, compliance).</summary>
        AppCommandContext _AppCommandContext { get; }

        /// <summary>The method being edited: its file and its acquisition sample.</summary>
        IEditMethodState EditMethodState { get; }

        /// <summary>True while a batch is open.</summary>
        bool HasBatch { get; }

        /// <summary>The folder and file name of the open batch.</summary>
        string BatchDirectory { get; }
        string BatchFileName { get; }

        /// <summary>The batch id of the open batch (the command context's current batch).</summary>
        short CurrentBatchId { get; }

        /// <summary>True while the open batch has unsaved changes.</summary>
        bool IsBatchDirty { get; }

        /// <summary>The main window, owner of the dialogs.</summary>
        System.Windows.Forms.IWin32Window MainFrame { get; }

        /// <summary>Lets compliance act on a command (by its name and action text) before the command runs.</summary>
        void PerformCompliancePreCommand(System.Windows.Forms.IWin32Window parent, string commandName, string action);

        /// <summary>The pane that lists method validation messages.</summary>
        IMethodErrorListPane MethodErrorListPane { get; }

        /// <summary>Creates the command of the given type on the context with the parameters and runs it.</summary>
        object ExecuteCommand(object sender, System.Type commandType, params object[] parameters);

        System.Windows.Forms.DialogResult ShowMessage(string message, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon);

        void ShowExceptionMessage(System.Exception exception);

        /// <summary>The main window as a form (owner of the messages the helpers show).</summary>
        System.Windows.Forms.Form _MainForm { get; }

        /// <summary>Creates the command of the given type on the context with the parameters and runs it behind the progress dialog.</summary>
        object ExecuteCommandWithProgressDialog(System.Type commandType, params object[] parameters);
    }

    /// <summary>The method editing state of the Quant main application.</summary>
    public interface IEditMethodState
    {
        string MethodFilePathName { get; }
        string AcquisitionSamplePath { get; }

        /// <summary>True while the method has unsaved changes.</summary>
        bool IsDirty { get; }

        /// <summary>Checks the method being edited; null or empty when nothing is wrong.</summary>
        IMethodValidationMessage[] ValidateMethod();
    }

    /// <summary>One finding of the method validation.</summary>
    public interface IMethodValidationMessage
    {
        bool IsError { get; }
        bool IsWarning { get; }
    }

    /// <summary>The method error list pane of the Quant main application.</summary>
    public interface IMethodErrorListPane
    {
        void ShowMessages(object messages);

        /// <summary>Validates the method being edited and lists the messages; shows the pane on an error when asked.</summary>
        void ValidateMethod(bool showPanelOnError);

        bool Visible { get; set; }
    }
}
