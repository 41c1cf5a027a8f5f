// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.SignalProcessing: 062 imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.SignalProcessing
{
    internal static class NamespaceAnchor8
    {
    }
}
