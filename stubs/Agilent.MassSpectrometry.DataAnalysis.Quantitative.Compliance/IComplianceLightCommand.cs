// Stands in for the quantitative compliance assembly: a command's name and the action text written to the audit trail.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IComplianceLightCommand
    {
        string Name { get; }
        string ActionString { get; }
    }
}
