// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodFromLibrary: 062 imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodFromLibrary
{
    internal static class NamespaceAnchor10
    {
    }
}
