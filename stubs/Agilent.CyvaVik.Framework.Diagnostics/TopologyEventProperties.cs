// Stand-in for the CyvaVik framework telemetry event properties (no data is collected).
namespace Agilent.CyvaVik.Framework.Diagnostics
{
	public class TopologyEventProperties
	{
	}
}
