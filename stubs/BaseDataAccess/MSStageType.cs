// Stands in for the data-system enum MSStageType (BaseDataAccess): the MS stage of a scan as the
// MSDetails.MSStage number holds it (1 = MS, 2 = MS/MS).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum MSStageType
    {
        MS = 1,
        MSMS = 2
    }
}
