using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// This event is raised when the asynchrnous Fulltext Indexing of an ACAML Object has been completed.
	/// </summary>
	public sealed class AsyncFulltextIndexCompletedEvent : Common.Notification.InfrastructureEventBase<AsyncFulltextIndexCompletedEventArgs>
	{
	}
}
