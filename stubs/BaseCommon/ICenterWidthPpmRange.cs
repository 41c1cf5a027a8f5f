// Stands in for the data-system base type ICenterWidthPpmRange (shared BaseCommon assembly); members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICenterWidthPpmRange : IRange
    {
        double Center { get; set; }
    }
}
