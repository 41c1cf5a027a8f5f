// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Common: 014 only imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Common
{
    internal static class QuantCommonNamespaceAnchor
    {
    }
}
