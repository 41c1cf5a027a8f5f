// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.IntegratorEvents: 062 imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.IntegratorEvents
{
    internal static class NamespaceAnchor3
    {
    }
}
