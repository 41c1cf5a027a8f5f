/*
 * Chromatographic peak contracts for MS and MS/MS data; the MS/MS variant adds baseline start and
 * end values, merge height and count, an apex index, a maximum Y, and error and status flags.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMsChromPeak : IChromPeak, IPeak, ICloneable
    {
        double AccumulationTime { get; set; }
    }

    public interface IMsMsChromPeak : IChromPeak, IPeak, ICloneable
    {
        double AccumulationTime { get; set; }
        double Base1Start { get; set; }
        double Base2Start { get; set; }
        double Base1End { get; set; }
        double Base2End { get; set; }
        double MaxMergeHeight { get; set; }
        int MergedPeakCount { get; set; }
        int MfApexIndex { get; set; }
        double MaxY { get; set; }
        PeakErrorFlags PeakError { get; set; }
        PeakStatus PeakStatus { get; set; }
    }
}
