// Stands in for the Quant configuration assembly's parts a plot title is made of.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public enum PlotTitleElement
    {
        SampleName,
        DataFileName,
        CompoundName,
        ScanType,
        Polarity,
        Transition,
        RetentionTime,
        AcquisitionDateTime,
    }
}
