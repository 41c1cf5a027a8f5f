// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.Quantifier: 062 imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.Quantifier
{
    internal static class NamespaceAnchor2
    {
    }
}
