// Stand-in for framework namespaces that the ACAML object model imports (Common.Exceptions, Common.Diagnostics,
// DataAccess.Serialization) but whose types none of the callers use: an internal class keeps each namespace.
namespace Agilent.CyvaVik.Framework.Common.Exceptions
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Agilent.CyvaVik.Framework.Common.Diagnostics
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Agilent.CyvaVik.Framework.DataAccess.Serialization
{
	internal static class NamespaceAnchor
	{
	}
}
