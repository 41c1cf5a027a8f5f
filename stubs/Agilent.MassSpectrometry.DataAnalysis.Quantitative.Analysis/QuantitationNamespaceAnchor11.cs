// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitation: 062 imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitation
{
    internal static class NamespaceAnchor11
    {
    }
}
