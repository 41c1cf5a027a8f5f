// Stand-in for the CyvaVik framework NotificationServiceBase: looks events up by type in the registry the derived service gives.
using System;
using System.Collections.Generic;

namespace Agilent.CyvaVik.Framework.Common.Notification
{
	public abstract class NotificationServiceBase
	{
		protected abstract IDictionary<Type, IInfrastructureEvent> RegisteredEvents { get; }

		protected TEvent Get<TEvent>() where TEvent : class
		{
			IInfrastructureEvent registered;
			if (!RegisteredEvents.TryGetValue(typeof(TEvent), out registered))
				throw new InvalidOperationException("Event " + typeof(TEvent).Name + " is not registered.");
			return (TEvent)registered;
		}

		public void Subscribe<TEvent, TEventArgs>(Action<TEventArgs> action) where TEvent : class where TEventArgs : EventArgs
		{
			((InfrastructureEventBase<TEventArgs>)(object)Get<TEvent>()).Subscribe(action);
		}

		public void Unsubscribe<TEvent, TEventArgs>(Action<TEventArgs> action) where TEvent : class where TEventArgs : EventArgs
		{
			((InfrastructureEventBase<TEventArgs>)(object)Get<TEvent>()).Unsubscribe(action);
		}

		protected void Raise<TEvent, TEventArgs>(TEventArgs args) where TEvent : class where TEventArgs : EventArgs
		{
			((InfrastructureEventBase<TEventArgs>)(object)Get<TEvent>()).Raise(args);
		}
	}
}
