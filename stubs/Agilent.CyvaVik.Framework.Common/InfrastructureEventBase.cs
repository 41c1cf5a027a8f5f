// Stand-in for the CyvaVik framework InfrastructureEventBase: a typed event with subscribe, unsubscribe and raise.
using System;

namespace Agilent.CyvaVik.Framework.Common.Notification
{
	public abstract class InfrastructureEventBase<TEventArgs> : IInfrastructureEvent where TEventArgs : EventArgs
	{
		private readonly object syncRoot = new object();
		private EventHandler<TEventArgs> handlers;

		public void Subscribe(EventHandler<TEventArgs> handler)
		{
			lock (syncRoot)
				handlers += handler;
		}

		public void Unsubscribe(EventHandler<TEventArgs> handler)
		{
			lock (syncRoot)
				handlers -= handler;
		}

		public void Raise(object sender, TEventArgs args)
		{
			EventHandler<TEventArgs> current;
			lock (syncRoot)
				current = handlers;
			if (current != null)
				current(sender, args);
		}

		public void Reset()
		{
			lock (syncRoot)
				handlers = null;
		}
	}
}
