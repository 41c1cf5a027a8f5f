// Stands in for the data-system base contract of a range given by its minimum and maximum (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMinMaxRange : IRange
    {
        double Min { get; set; }

        double Max { get; set; }
    }
}
