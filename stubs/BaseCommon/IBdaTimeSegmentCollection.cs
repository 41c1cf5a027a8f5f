// Stands in for the data-system list of time segments with the reference-mass status (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBdaTimeSegmentCollection
    {
        IBdaTimeSegment[] TimeSegments { get; set; }
        IRMStatus IrmStatus { get; set; }
        IBdaTimeSegmentCollection Clone();
    }
}
