// Stands in for the data-system class MsMsChromPeak (BaseDataAccess): a chromatogram peak with the integrator's
// baseline points, status and error flags.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MsMsChromPeak : ChromPeak, IMsMsChromPeak
    {
        public double AccumulationTime { get; set; }
        public double Base1Start { get; set; }
        public double Base2Start { get; set; }
        public double Base1End { get; set; }
        public double Base2End { get; set; }
        public double MaxMergeHeight { get; set; }
        public int MergedPeakCount { get; set; }
        public int MfApexIndex { get; set; }
        public PeakErrorFlags PeakError { get; set; }
        public PeakStatus PeakStatus { get; set; }
    }
}
