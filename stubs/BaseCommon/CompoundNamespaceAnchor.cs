// Stands in for namespace Agilent.MassSpectrometry.DataAnalysis.Compound of the data-system assemblies: callers only import it (using), no type of it is used.
namespace Agilent.MassSpectrometry.DataAnalysis.Compound
{
    internal static class CompoundNamespaceAnchor
    {
    }
}
