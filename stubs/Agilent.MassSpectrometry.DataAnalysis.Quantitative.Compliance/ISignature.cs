// Stands in for the quantitative compliance assembly's electronic signature contract; the e-signing host is not here, so nothing signs.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface ISignature
    {
    }
}
