// Stand-in for the CyvaVik framework InfrastructureEventBase: a typed event whose subscribers are called in list order.
using System;
using System.Collections.Generic;

namespace Agilent.CyvaVik.Framework.Common.Notification
{
	public abstract class InfrastructureEventBase<TEventArgs> : IInfrastructureEvent where TEventArgs : EventArgs
	{
		protected readonly object SyncRoot = new object();

		protected readonly List<Action<TEventArgs>> Actions = new List<Action<TEventArgs>>();

		public virtual void Subscribe(Action<TEventArgs> action)
		{
			if (action == null)
				throw new ArgumentNullException("action");
			lock (SyncRoot)
			{
				if (!Actions.Contains(action))
					Actions.Add(action);
			}
		}

		public virtual void Unsubscribe(Action<TEventArgs> action)
		{
			lock (SyncRoot)
				Actions.Remove(action);
		}

		public virtual void Raise(TEventArgs args)
		{
			Action<TEventArgs>[] current;
			lock (SyncRoot)
				current = Actions.ToArray();
			foreach (var action in current)
				action(args);
		}

		public void Reset()
		{
			lock (SyncRoot)
				Actions.Clear();
		}
	}
}
