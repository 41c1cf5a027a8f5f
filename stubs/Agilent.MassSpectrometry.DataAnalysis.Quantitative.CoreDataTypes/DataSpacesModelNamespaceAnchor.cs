// Stands in for namespace Agilent.MassSpectrometry.DataSpaces.Model: 014 only imports it (using).
namespace Agilent.MassSpectrometry.DataSpaces.Model
{
    internal static class DataSpacesModelNamespaceAnchor
    {
    }
}
