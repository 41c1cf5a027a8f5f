// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis: 062 imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis
{
    internal static class NamespaceAnchor1
    {
    }
}
