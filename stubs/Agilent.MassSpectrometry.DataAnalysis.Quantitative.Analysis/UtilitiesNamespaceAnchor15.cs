// Stands in for namespace Agilent.MassSpectrometry.Utilities: 062 imports it (using).
namespace Agilent.MassSpectrometry.Utilities
{
    internal static class NamespaceAnchor15
    {
    }
}
