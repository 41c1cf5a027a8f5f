// Stands in for the data-system time segment (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class BdaTimeSegment : IBdaTimeSegment
    {
        public int ID { get; set; }
        public double StartTime { get; set; }
        public double EndTime { get; set; }
        public int NumberOfScans { get; set; }
        public bool FixedCycleLength { get; set; }
        public double MsAbsPfThreshold { get; set; }
        public double MsRelPfThreshold { get; set; }
        public double MsMsAbsPfThreshold { get; set; }
        public double MsMsRelPfThreshold { get; set; }

        public IBdaTimeSegment Clone() { return (IBdaTimeSegment)MemberwiseClone(); }
    }
}
