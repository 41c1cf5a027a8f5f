// Stands in for the data-system choice of what to clear in an existing data file before it is written again (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum AcqDataClearOptions
    {
        WriteDataFile = 0,
        All = 1,
    }
}
