// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.PeakGroups: 062 imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.PeakGroups
{
    internal static class NamespaceAnchor9
    {
    }
}
