using System;
using System.Linq;
using Agilent.CyvaVik.Framework.Common.Notification;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// This event is raised as soon as the first data modification attempt ist made on an ACAML object. <see cref="DataProviderFactory"/> raises this event.
	/// This event serves as an opportunity for value types to react on the event in order to initialize themselves.
	/// </summary>
	public sealed class ReadyForDataModificationsEvent : InfrastructureEventBase<ReadyForDataModificationsEventArgs>
	{
		/// <summary>
		/// The <see cref="DataProviderFactory"/> subscribes at index 0 in order to guarantee that ValueTypes do have access to DataProviders during SubscribeInfrastructure
		/// processing RaiseInfrastructure events. This is due to hierarchical subscriptions of ValueType classes which build a resulting chain of subscribers. The first
		/// subscriber is the first called and thus the subscription list inside the event is first initialized at the end, i.e. data providers are ready when ValueTypes
		/// react on the event first.
		/// </summary>
		public override void Subscribe(Action<ReadyForDataModificationsEventArgs> action)
		{
			// Subscribing is serialized, so the duplicate check and the insert cannot interleave
			// with another subscribe.
			lock (SyncRoot)
			{
				action = action.CheckNotNull("action");
				// An action already present is ignored, so subscribing twice does not make the
				// handler run twice.
				if (!Actions.Contains(action))
				{
					// DataProviderFactory must be the first subscriber!
					if (action.Method.DeclaringType.GetInterfaces().Contains(typeof(IInitializableProvider)) || action.Method.DeclaringType == typeof(DataProviderFactory))
						Actions.Insert(0, action);
					else
						Actions.Add(action);
				}
			}
		}

	}
}
