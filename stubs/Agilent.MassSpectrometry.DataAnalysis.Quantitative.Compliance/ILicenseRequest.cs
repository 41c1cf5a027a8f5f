// Stands in for the quantitative compliance assembly's licence request: the feature and version asked for.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface ILicenseRequest
    {
        string Feature { get; }
        string Version { get; }
    }
}
