// Stands in for namespace Agilent.MassSpectrometry.Utility: 062 imports it (using).
namespace Agilent.MassSpectrometry.Utility
{
    internal static class NamespaceAnchor14
    {
    }
}
