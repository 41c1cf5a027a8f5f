// Stands in for the quantitative compliance assembly's command contract: the application command that permissions and the audit trail are checked against.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IComplianceCommand
    {
        string Name { get; }
    }
}
