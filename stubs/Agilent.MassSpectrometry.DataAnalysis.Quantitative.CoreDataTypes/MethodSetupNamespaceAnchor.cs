// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodSetup: 027 only imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodSetup
{
    internal static class MethodSetupNamespaceAnchor
    {
    }
}
