// Stands in for the data-system base type IMinMaxRange (shared BaseCommon assembly); members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMinMaxRange : IRange
    {
        double Min { get; set; }
        double Max { get; set; }
    }
}
