// Stands in for the quantitative compliance assembly's licence contract: what a licence provider grants.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface ILicense
    {
        string Vendor { get; }
        string Feature { get; }
        string Version { get; }
        int ExpirationDays { get; }
        bool Demo { get; }
        int Number { get; }
        bool IsTrial { get; }
    }
}
