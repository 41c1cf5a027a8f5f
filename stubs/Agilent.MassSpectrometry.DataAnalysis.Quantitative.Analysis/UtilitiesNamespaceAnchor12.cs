// Stands in for namespace Agilent.CommonUtilities.Utilities: 062 imports it (using).
namespace Agilent.CommonUtilities.Utilities
{
    internal static class NamespaceAnchor12
    {
    }
}
