// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.Integrators: 062 imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.Integrators
{
    internal static class NamespaceAnchor7
    {
    }
}
