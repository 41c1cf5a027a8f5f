// Stands in for the Quant main application's toolbar contracts (namespace Toolbar): a tool (toolbar button or menu
// item) asks its handler to run and to set its state; the main window hands in its UI state object.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar
{
    public interface IToolHandler
    {
        /// <summary>Runs the tool (button pressed).</summary>
        void Execute(IToolState toolState, object objUiState);

        /// <summary>Updates the tool's state (enabled, checked) from the UI state.</summary>
        void SetState(IToolState toolState, object objUiState);
    }

    /// <summary>The state of one tool that its handler reads and sets.</summary>
    public interface IToolState
    {
        bool Enabled { get; set; }
        bool Checked { get; set; }
    }
}
