// Stands in for the quantitative compliance assembly: the kind of file an audit-trail entry is about.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public enum EntityType
    {
        BatchFile,
        MethodFile,
    }
}
