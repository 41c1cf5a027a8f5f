using Agilent.CyvaVik.Framework.Common.Notification;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// This event is raised when an ACAML Object has been initialized.
	/// </summary>
	/// <seealso cref="AcamlObjectInitializedEventArgs"/>
	internal sealed class AcamlObjectInitializedEvent : InfrastructureEventBase<AcamlObjectInitializedEventArgs>
	{
	}
}
