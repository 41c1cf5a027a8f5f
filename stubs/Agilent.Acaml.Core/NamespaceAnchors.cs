// Stand-in for the Agilent.Acaml.Utilities namespace that the distributed ACAML reader imports but whose types it does not use.
namespace Agilent.Acaml.Utilities
{
	internal static class NamespaceAnchor
	{
	}
}
