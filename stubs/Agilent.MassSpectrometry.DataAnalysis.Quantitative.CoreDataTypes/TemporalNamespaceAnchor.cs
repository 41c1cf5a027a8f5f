// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Temporal: 014 only imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Temporal
{
    internal static class TemporalNamespaceAnchor
    {
    }
}
