// Stands in for namespace Agilent.MassSpectrometry.Interfaces: 014 only imports it (using).
namespace Agilent.MassSpectrometry.Interfaces
{
    internal static class InterfacesNamespaceAnchor
    {
    }
}
