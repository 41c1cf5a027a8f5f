// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.DataModel: 062 imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.DataModel
{
    internal static class NamespaceAnchor4
    {
    }
}
