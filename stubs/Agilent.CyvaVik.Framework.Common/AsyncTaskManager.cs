// Stand-in for the CyvaVik framework AsyncTaskManager: starts background tasks and can cancel the ones still running.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Agilent.CyvaVik.Framework.Common
{
	public sealed class AsyncTaskManager
	{
		private static readonly AsyncTaskManager instance = new AsyncTaskManager();
		private readonly object syncRoot = new object();
		private readonly List<Task> tasks = new List<Task>();
		private CancellationTokenSource cancellation = new CancellationTokenSource();

		public static AsyncTaskManager Instance
		{
			get { return instance; }
		}

		public Task Start(Action action)
		{
			lock (syncRoot)
			{
				tasks.RemoveAll(t => t.IsCompleted);
				var task = Task.Factory.StartNew(action, cancellation.Token, TaskCreationOptions.None, TaskScheduler.Default);
				tasks.Add(task);
				return task;
			}
		}

		/// <summary>
		/// Cancels the tasks that have not started yet and forgets all tasks.
		/// </summary>
		public void AbortAll()
		{
			lock (syncRoot)
			{
				cancellation.Cancel();
				cancellation = new CancellationTokenSource();
				tasks.Clear();
			}
		}

		public void WaitForAll()
		{
			Task[] running;
			lock (syncRoot)
				running = tasks.ToArray();
			try
			{
				Task.WaitAll(running);
			}
			catch (AggregateException)
			{
			}
		}
	}
}
