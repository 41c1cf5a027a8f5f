// Stands in for the BaseDataAccess raw-data reader type IMSScanRecord (shared BaseCommon assembly); members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>One MS scan's header: its retention time in minutes.</summary>
    public interface IMSScanRecord
    {
        double ScanTime { get; }
    }
}
