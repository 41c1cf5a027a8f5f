// Stand-in for the CyvaVik framework usage telemetry: reports nothing anywhere.
namespace Agilent.CyvaVik.Framework.Diagnostics
{
	public static class Analytics
	{
		public static void TrackTopologyContext(TopologyEventProperties properties)
		{
		}
	}
}
