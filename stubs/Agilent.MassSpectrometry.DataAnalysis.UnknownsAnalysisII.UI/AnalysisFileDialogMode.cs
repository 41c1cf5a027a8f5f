// Stands in for the Unknowns analysis UI's file dialog modes.
namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII.UI
{
    public enum AnalysisFileDialogMode
    {
        OpenAnalysis,
        SaveAnalysis,
        SaveBatch,
    }
}
