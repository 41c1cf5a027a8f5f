// Stands in for the data-system acquisition status kept in Contents.xml (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum AcqStatus
    {
        Unknown = 0,
        Acquiring = 1,
        Completed = 2,
        AcquisitionCompleted = Completed,
        Interrupted = 3,
    }
}
