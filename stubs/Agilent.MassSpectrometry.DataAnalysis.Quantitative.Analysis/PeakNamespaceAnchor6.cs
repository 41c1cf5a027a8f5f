// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.DataModel.Peak: 062 imports it (using).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.DataModel.Peak
{
    internal static class NamespaceAnchor6
    {
    }
}
