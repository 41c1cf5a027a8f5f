namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// This event is raised when the asynchrnous validation of an ACAML Object has been completed.
	/// </summary>
	public sealed class AsyncValidationCompletedEvent : Common.Notification.InfrastructureEventBase<AsyncValidationCompletedEventArgs>
	{
	}
}
