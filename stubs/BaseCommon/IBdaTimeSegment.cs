// Stands in for the data-system time segment of an acquisition, kept in MSTS.xml (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBdaTimeSegment
    {
        int ID { get; set; }
        double StartTime { get; set; }
        double EndTime { get; set; }
        int NumberOfScans { get; set; }
        bool FixedCycleLength { get; set; }
        double MsAbsPfThreshold { get; set; }
        double MsRelPfThreshold { get; set; }
        double MsMsAbsPfThreshold { get; set; }
        double MsMsRelPfThreshold { get; set; }
        IBdaTimeSegment Clone();
    }
}
