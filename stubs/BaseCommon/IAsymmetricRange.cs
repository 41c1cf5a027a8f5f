// Stands in for the data-system base type IAsymmetricRange (shared BaseCommon assembly); members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A range around Center reaching LeftWidth below and RightWidth above it.</summary>
    public interface IAsymmetricRange : IRange
    {
        double Center { get; set; }
    }
}
