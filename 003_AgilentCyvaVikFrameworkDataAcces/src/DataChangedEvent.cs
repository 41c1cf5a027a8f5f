using Agilent.CyvaVik.Framework.Common.Notification;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// This event is raised when a certain object changed within an AcamlObject. It can be used by ValueTypes to react on value changings in
	/// an AcamlObject which resulted from a command of a DataProvider.
	/// </summary>
	/// <seealso cref="DataChangedEventArgs"/>
	internal sealed class DataChangedEvent : InfrastructureEventBase<DataChangedEventArgs>
	{
	}
}
