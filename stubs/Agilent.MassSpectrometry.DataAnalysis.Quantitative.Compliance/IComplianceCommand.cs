// Stands in for the quantitative compliance assembly's command contract: the application command that permissions and the audit trail are checked against.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    using System;

    public interface IComplianceCommand
    {
        string Name { get; }
        string EntityName { get; }
        string EntityRevisionNumber { get; }
        string EntityAppVersion { get; }
        string MethodEntityName { get; }
        string MethodEntityAppVersion { get; }
        string MethodEntityRevisionNumber { get; }
        void LogActivity(Exception ex);
    }
}
