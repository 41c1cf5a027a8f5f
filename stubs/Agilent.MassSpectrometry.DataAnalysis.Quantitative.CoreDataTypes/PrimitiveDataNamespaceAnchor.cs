// Stands in for namespace CommonServices.PrimitiveData: 014 only imports it (using).
namespace CommonServices.PrimitiveData
{
    internal static class PrimitiveDataNamespaceAnchor
    {
    }
}
