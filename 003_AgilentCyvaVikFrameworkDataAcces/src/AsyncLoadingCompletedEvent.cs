namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// This event is raised when the asynchrnous smart loading of an ACAML Object has been completed.
	/// </summary>
	public sealed class AsyncLoadingCompletedEvent : Common.Notification.InfrastructureEventBase<AsyncLoadingCompletedEventArgs>
	{
	}
}
