// Stand-in for the CyvaVik framework notification contract: an event that can drop all its subscribers.
namespace Agilent.CyvaVik.Framework.Common.Notification
{
	public interface IInfrastructureEvent
	{
		void Reset();
	}
}
