// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.DataModel.Qualifier: 062 imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.DataModel.Qualifier
{
    internal static class NamespaceAnchor5
    {
    }
}
