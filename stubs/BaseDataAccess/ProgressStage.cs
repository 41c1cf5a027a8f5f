// Stands in for the data-system enum ProgressStage (BaseDataAccess): the stage a long read reports with its progress.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum ProgressStage
    {
        Start,
        InProgress,
        Completed
    }
}
