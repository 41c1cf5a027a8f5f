// Stands in for namespace CommandCore: 014 only imports it (using).
namespace CommandCore
{
    internal static class CommandCoreNamespaceAnchor
    {
    }
}
