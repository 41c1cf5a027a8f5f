// Stands in for the quantitative compliance assembly's audit-trail target: the kind of file a validated command works on.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public enum AuditTrailTarget
    {
        BatchFile,
        Method,
        DataFile,
        Project,
        DaFile,
        XsdSfd,
        XsdRfd,
    }
}
