// Stands in for namespace Agilent.MassSpectrometry.CommandRuntime: 062 imports it (using).
namespace Agilent.MassSpectrometry.CommandRuntime
{
    internal static class NamespaceAnchor13
    {
    }
}
