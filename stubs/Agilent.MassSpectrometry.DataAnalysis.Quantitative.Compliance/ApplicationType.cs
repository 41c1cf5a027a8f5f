// Stands in for the quantitative compliance assembly's application kinds (which application's permissions apply).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public enum ApplicationType
    {
        Quant,
        Unknowns,
    }
}
