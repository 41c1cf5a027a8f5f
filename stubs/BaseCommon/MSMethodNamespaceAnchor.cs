// Stands in for namespace Agilent.MassSpectrometry.MSMethod of the data-system assemblies: callers only import it (using), no type of it is used.
namespace Agilent.MassSpectrometry.MSMethod
{
    internal static class MSMethodNamespaceAnchor
    {
    }
}
