// Stands in for the data-system base type ICenterWidthRange (shared BaseCommon assembly); members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICenterWidthRange : IRange
    {
        double Center { get; set; }
        double Width { get; set; }
    }
}
