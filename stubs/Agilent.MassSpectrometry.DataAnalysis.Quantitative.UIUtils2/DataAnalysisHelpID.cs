// Stands in for the Quant help topic ids of the data-analysis dialogs (only the ids the Quant UI dialogs name).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2
{
    public enum DataAnalysisHelpID
    {
        BatchOpenDataFile = 1,
        BatchSaveDataFileAs,
        BatchSaveDataFileNew
    }
}
