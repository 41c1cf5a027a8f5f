// Stands in for the quantitative compliance assembly: a command that writes several audit-trail actions.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IComplianceCommandEx
    {
        string[] ActionStrings { get; }
    }
}
