using System;
using System.Collections.Generic;
using Agilent.CyvaVik.Framework.Common.Notification;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// This singleton provides methods for subscribing and publishing for events regardingn the Access Infrastructure. This singleton is used mainly
	/// by Providers for publishing events. It is used by ValueTypes for subscribing.
	/// </summary>
	/// <remarks>
	/// The purpose of this service is primarily to provide a means for a loose coupling of the Infrastructure (which provides the events) and the
	/// ACAML Value Types (which subscribe to events).
	/// </remarks>
	public sealed class NotificationService : NotificationServiceBase
	{
		static readonly object SyncRoot = new object();
		static volatile NotificationService instance;

		IDictionary<Type, IInfrastructureEvent> registeredEvents;

		/// <summary>
		/// Gets the single instance of this singleton.
		/// </summary>
		public static NotificationService Instance
		{
			get
			{
				if (instance == null)
				{
					lock (SyncRoot)
					{
						if (instance == null)
							instance = new NotificationService();
					}
				}
				return instance;
			}
		}

		/// <summary>
		/// Returns the collection of registered events associated by their matching convention name (e.g. InjectionInfoChangedEvent).
		/// </summary>
		protected override IDictionary<Type, IInfrastructureEvent> RegisteredEvents
		{
			get
			{
				// Built lazily on first access; only these six event types can be fetched or
				// raised through the service.
				return registeredEvents ?? (registeredEvents = new Dictionary<Type, IInfrastructureEvent>
																   {
																		{typeof(AsyncValidationCompletedEvent), new AsyncValidationCompletedEvent()},
																		{typeof(AsyncFulltextIndexCompletedEvent), new AsyncFulltextIndexCompletedEvent()},
																		{typeof(AsyncLoadingCompletedEvent), new AsyncLoadingCompletedEvent()},
																		{typeof(ReadyForDataModificationsEvent), new ReadyForDataModificationsEvent()},
																		{typeof(DataChangedEvent), new DataChangedEvent()},
																		{typeof(AcamlObjectInitializedEvent), new AcamlObjectInitializedEvent()}// Must be internal!
																   }
																	);
			}
		}

		internal TEvent GetEvent<TEvent>() where TEvent : class
		{
			return Get<TEvent>();
		}

		internal void RaiseEvent<TEvent, TEventArgs>(TEventArgs args) where TEvent : class where TEventArgs : EventArgs
		{
			Raise<TEvent, TEventArgs>(args);
		}

		/// <summary>
		/// Resets every event, empties the registry and drops the singleton, so the next Instance
		/// access builds a new service with fresh events.
		/// </summary>
		internal void Reset()
		{
			foreach (KeyValuePair<Type, IInfrastructureEvent> pair in RegisteredEvents)
			{
				pair.Value.Reset();
			}
			RegisteredEvents.Clear();
			// Instances obtained before Reset stay usable but no longer share events with the new
			// singleton.
			instance = null;
		}
	}
}
