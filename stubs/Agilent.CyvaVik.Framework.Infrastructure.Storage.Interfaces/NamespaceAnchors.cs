// Stand-in for the storage Requests namespace that the ACAML reader imports but whose types it does not use.
namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces.Requests
{
	internal static class NamespaceAnchor
	{
	}
}
