// Stands in for the Quant configuration assembly's kinds of chromatogram peak labels.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public enum ChromatogramPeakLabelType
    {
        RetentionTime,
        CompoundName,
        Area,
        Height,
        SignalToNoise,
        Width,
        Symmetry,
        CalculatedConcentration,
    }
}
