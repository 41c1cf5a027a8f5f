// Stands in for namespace BaseCommon: 014 only imports it (using).
namespace BaseCommon
{
    internal static class BaseCommonNamespaceAnchor
    {
    }
}
