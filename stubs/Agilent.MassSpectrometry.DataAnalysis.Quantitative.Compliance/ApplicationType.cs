// Stands in for the quantitative compliance assembly: which Quant application asks for a permission.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public enum ApplicationType
    {
        Quantitative,
        Unknowns,
    }
}
