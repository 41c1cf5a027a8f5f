// Stands in for the data-system base type ICenterWidthPctRange (shared BaseCommon assembly); members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICenterWidthPctRange : IRange
    {
        double Center { get; set; }
    }
}
