// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Chromatography of the data-system assemblies: callers only import it (using), no type of it is used.
namespace Agilent.MassSpectrometry.DataAnalysis.Chromatography
{
    internal static class ChromatographyNamespaceAnchor
    {
    }
}
