// Stands in for the unknowns-analysis peak detection choices: the detection algorithm, how the largest peaks are
// ranked, and the m/z range of an excluded mass.
namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
    public enum PeakDetectionAlgorithm
    {
        Spectral,
        TIC,
        FeatureDeconvolution,
    }

    public enum RankPeakBy
    {
        None,
        Area,
        Height,
    }

    /// <summary>An m/z range; a single mass has Min equal to Max.</summary>
    public struct DoubleRangeD
    {
        public double Min;
        public double Max;

        public DoubleRangeD(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }
}
