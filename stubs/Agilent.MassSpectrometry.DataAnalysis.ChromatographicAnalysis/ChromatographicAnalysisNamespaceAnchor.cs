// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.ChromatographicAnalysis: 027 only imports it (using);
// the smoothing types of this assembly are in Agilent.MassSpectrometry.DataAnalysis, where 027 names them unqualified.
namespace Agilent.MassSpectrometry.DataAnalysis.ChromatographicAnalysis
{
    internal static class ChromatographicAnalysisNamespaceAnchor
    {
    }
}
