// Stands in for the data-system figures of a run-length-of-zeros encoded array (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class RlzArrayMetrics
    {
        public int NumValues { get; set; }
        public int NumNzValues { get; set; }
        public int NumRuns { get; set; }
    }
}
