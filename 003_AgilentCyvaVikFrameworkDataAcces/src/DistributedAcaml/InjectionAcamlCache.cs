/*
 * Tracks a batch of background jobs that each turn one injection ACAML stream into a result, and
 * keeps the results and failures keyed by injection measurement data id. RunTask registers a job
 * and a task, and each job reports back through SetFinished or SetFailed, which move it out of the
 * running set into one of the two result maps. Two manual-reset events gate readers: one is reset
 * by RunTask and set only by EndCacheInitialization, the other is set when the last task ends.
 * Readers and clearing wait on both events first, so they see a settled batch;
 * CancelInitializationAndClear cancels the shared token, waits, and empties everything.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    internal sealed class InjectionAcamlCache : IDisposable
    {
        #region Fields

        /// <summary>
        /// Keyed by Task.Id; each task is removed by its own continuation, so an empty map means no
        /// started task is still pending.
        /// </summary>
        private readonly Dictionary<int, Task> _runningTasks = new Dictionary<int, Task>();
        /// <summary>
        /// Jobs stay here from RunTask until they report through SetFinished or SetFailed; any
        /// still here at Dispose have their streams disposed with them.
        /// </summary>
        private readonly Dictionary<Guid, InjectionAcamlPrefetchJob> _runningJobs = new Dictionary<Guid, InjectionAcamlPrefetchJob>();
        private readonly Dictionary<Guid, IACAML> _injectionAcamls = new Dictionary<Guid, IACAML>();
        /// <summary>
        /// Holds the injection file name and the exception of each job that reported failure.
        /// </summary>
        private readonly Dictionary<Guid, Tuple<string, Exception>> _failedInjectionAcamls = new Dictionary<Guid, Tuple<string, Exception>>();

        /// <summary>
        /// Both events start signalled, so waits return at once before any RunTask call.
        /// </summary>
        private readonly EventWaitHandle _cacheInitializationFinished = new ManualResetEvent(true);
        private readonly EventWaitHandle _allTasksTerminated = new ManualResetEvent(true);
        /// <summary>
        /// Shared by every job and task created since the last CancelInitializationAndClear; null
        /// until the token is first read.
        /// </summary>
        private CancellationTokenSource _cacheInitializationCancellationToken;

        private bool _disposed;

        #endregion

        #region Methods

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Other members

        public WaitHandle CacheInitializationFinishedHandle => this._cacheInitializationFinished;

        public WaitHandle AllTasksTerminatedHandle => this._allTasksTerminated;

        public CancellationToken CacheInitializationCancellationToken
        {
            get
            {
                // The source is created lazily and replaced after CancelInitializationAndClear. Once
                // it is cancelled, every later job and task gets the same cancelled token until then.
                if (this._cacheInitializationCancellationToken == null)
                {
                    this._cacheInitializationCancellationToken = new CancellationTokenSource();
                }
                return this._cacheInitializationCancellationToken.Token;
            }
        }

        /// <summary>
        /// WaitOne(0) tests the event without blocking; it is unsignalled from a RunTask or
        /// BeginCacheInitialization call until EndCacheInitialization.
        /// </summary>
        public bool IsCacheInitializing => !this._cacheInitializationFinished.WaitOne(0);

        public void BeginCacheInitialization()
        {
            this._cacheInitializationFinished.Reset();
        }

        /// <summary>
        /// Must be called once all RunTask calls of a batch are made; until then
        /// WaitForCacheInitializationFinished blocks, and with it the readers, clearing and
        /// Dispose.
        /// </summary>
        public void EndCacheInitialization()
        {
            this._cacheInitializationFinished.Set();
        }

        public void RunTask(Action<InjectionAcamlPrefetchJob> action, IInjectionAcamlReference injectionAcamlReference, Stream acamlStream)
        {
            ParamValidator.CheckNotNull(action, nameof(action));
            ParamValidator.CheckNotNull(injectionAcamlReference, nameof(injectionAcamlReference));
            ParamValidator.CheckNotNull(acamlStream, nameof(acamlStream));

            // The job takes the current token, so a later cancellation reaches it through
            // ThrowIfCancellationRequested.
            var injectionAcamlPrefetchJob = new InjectionAcamlPrefetchJob(this, new InjectionAcamlPart(injectionAcamlReference, acamlStream), this.CacheInitializationCancellationToken);
            lock (this._runningJobs)
            {
                // Dictionary.Add throws ArgumentException if a job with the same id is still
                // running, before any task is created.
                this._runningJobs.Add(injectionAcamlPrefetchJob.InjectionMeasDataId, injectionAcamlPrefetchJob);
            }

            // The task is created unstarted so it can be registered and given its continuation
            // first; if the token is cancelled before it runs, the action does not run and the
            // task ends cancelled.
            var task = new Task(() => action(injectionAcamlPrefetchJob), this.CacheInitializationCancellationToken);
            lock (this._runningTasks)
            {
                // Reset under the same lock the continuation uses to set it, so a task finishing
                // concurrently cannot leave the event signalled while this task is registered.
                this._allTasksTerminated.Reset();
                this._runningTasks.Add(task.Id, task);
            }
            // With default options the continuation runs whether the task completes, faults or is
            // cancelled, so every task leaves the map; e.g. with two tasks, the first removal
            // leaves a count of 1 and only the second sets the event.
            task.ContinueWith(
                    t =>
                    {
                        lock (this._runningTasks)
                        {
                            this._runningTasks.Remove(t.Id);
                            if (this._runningTasks.Count == 0)
                            {
                                this._allTasksTerminated.Set();
                            }
                        } 
                    });
            // Marks initialization as running; it stays so until EndCacheInitialization, even
            // after this task has ended.
            this.BeginCacheInitialization();
            task.Start();
        }

        public void SetFinished(InjectionAcamlPrefetchJob job, IACAML injectionAcaml)
        {
            ParamValidator.CheckNotNull(job, nameof(job));
            ParamValidator.CheckNotNull(injectionAcaml, nameof(injectionAcaml));
            // Each result map is locked before _runningJobs, never the other way round, and
            // RunTask takes _runningJobs alone, so the nested locks cannot deadlock.
            lock (this._injectionAcamls)
            {
                lock (this._runningJobs)
                {
                    // A job can report only once: a second SetFinished or SetFailed for it, or a
                    // report after Dispose cleared the map, finds no entry and throws.
                    if (!this._runningJobs.ContainsKey(job.InjectionMeasDataId))
                    {
                        throw new InvalidOperationException("Job not found");
                    } 
                    this._runningJobs.Remove(job.InjectionMeasDataId);
                }
                // Add throws if a result for this id already exists, e.g. when the same id is run
                // again without RemoveAllInjectionAcaml in between.
                this._injectionAcamls.Add(job.InjectionMeasDataId, injectionAcaml);
            }
        }

        public void SetFailed(InjectionAcamlPrefetchJob job, Exception injectionAcamlException)
        {
            ParamValidator.CheckNotNull(job, nameof(job));
            ParamValidator.CheckNotNull(injectionAcamlException, nameof(injectionAcamlException));

            lock (this._failedInjectionAcamls)
            {
                lock (this._runningJobs)
                {
                    if (!this._runningJobs.ContainsKey(job.InjectionMeasDataId))
                    {
                        throw new InvalidOperationException("Job not found");
                    }
                    this._runningJobs.Remove(job.InjectionMeasDataId);
                }
                // Item1 is the job's file name, Item2 the exception passed in.
                this._failedInjectionAcamls.Add(job.InjectionMeasDataId, new Tuple<string, Exception>(job.InjectionFileName, injectionAcamlException));
            }
        }

        public IEnumerable<Tuple<Guid, IACAML>> GetInjectionAcamls(IEnumerable<Guid> injectionMeasDataIds = null)
        {
            // Blocks until EndCacheInitialization has been called and no task is running, so the
            // result covers the whole batch.
            this.WaitForCacheInitializationFinished();
            lock (this._injectionAcamls)
            {
                if (injectionMeasDataIds == null)
                {
                    // ToList copies under the lock, so the caller gets a snapshot that later adds
                    // or clears do not change.
                    return this._injectionAcamls.Select((ia) => new Tuple<Guid, IACAML>(ia.Key, ia.Value)).ToList();
                }
                else
                {
                    // Results follow the order of the requested ids; ids with no result, including
                    // failed ones, are skipped, and a repeated id yields a repeated entry, e.g.
                    // requesting A, B, A with only A cached returns two A entries.
                    var injectionAcamls = new List<Tuple<Guid, IACAML>>();
                    foreach (var injectionMeasDataId in injectionMeasDataIds)
                    {
                        IACAML injectionAcaml;
                        if (this._injectionAcamls.TryGetValue(injectionMeasDataId, out injectionAcaml))
                        {
                            injectionAcamls.Add(new Tuple<Guid, IACAML>(injectionMeasDataId, injectionAcaml));
                        }
                    }
                    return injectionAcamls;
                }
            }
        }

        /// <summary>
        /// Works like GetInjectionAcamls over the failures map, flattening each entry to id, file
        /// name and exception.
        /// </summary>
        public IEnumerable<Tuple<Guid, string, Exception>> GetFailedInjectionAcamls(IEnumerable<Guid> injectionMeasDataIds = null)
        {
            this.WaitForCacheInitializationFinished();
            lock (this._failedInjectionAcamls)
            {
                if (injectionMeasDataIds == null)
                {
                    return this._failedInjectionAcamls.Select((fia) => new Tuple<Guid, string, Exception>(fia.Key, fia.Value.Item1, fia.Value.Item2)).ToList();
                }
                else
                {
                    var failedInjectionAcamls = new List<Tuple<Guid, string, Exception>>();
                    foreach (var injectionMeasDataId in injectionMeasDataIds)
                    {
                        Tuple<string, Exception> failedInjectionAcaml;
                        if (this._failedInjectionAcamls.TryGetValue(injectionMeasDataId, out failedInjectionAcaml))
                        {
                            failedInjectionAcamls.Add(new Tuple<Guid, string, Exception>(injectionMeasDataId, failedInjectionAcaml.Item1, failedInjectionAcaml.Item2));
                        }
                    }
                    return failedInjectionAcamls;
                }
            }
        }

        /// <summary>
        /// Waits like the readers, then clears results and failures under separate locks; running
        /// jobs and tasks are left alone.
        /// </summary>
        public void RemoveAllInjectionAcaml()
        {
            this.WaitForCacheInitializationFinished();
            lock (this._injectionAcamls)
            {
                this._injectionAcamls.Clear();
            }

            lock (this._failedInjectionAcamls)
            {
                this._failedInjectionAcamls.Clear();
            }
        }

        /// <summary>
        /// Cancels initialization tasks by setting a flag internally. The tasks themselves are, however,
        /// still running. Use WaitForCacheInitializationFinished()!
        /// </summary>
        public void RequestCancellationOfInitializationTasks()
        {
            // With no source, no job or task has been given a token since the source was last
            // dropped, so there is nothing to cancel.
            if (this._cacheInitializationCancellationToken == null)
            {
                return;
            }
            this._cacheInitializationCancellationToken.Cancel();
        }

        public void WaitForCacheInitializationFinished()
        {
            // Both events are manual-reset, so once signalled they stay so until the next RunTask.
            this._cacheInitializationFinished.WaitOne();
            this._allTasksTerminated.WaitOne();
        }

        public void CancelInitializationAndClear()
        {
            this.RequestCancellationOfInitializationTasks();
            this.WaitForCacheInitializationFinished();
            this.RemoveAllInjectionAcaml();
            // Dropping the cancelled source lets the next token read create a fresh one, so later
            // RunTask calls get an uncancelled token.
            this._cacheInitializationCancellationToken = null;
        }

        #endregion

        #region Member methods

        private void Dispose(bool disposing)
        {
            if (this._disposed)
            {
                return;
            }

            // Blocks like WaitForCacheInitializationFinished, so Dispose does not return until
            // EndCacheInitialization has been called and all tasks have ended.
            this.CancelInitializationAndClear();

            lock (this._runningJobs)
            {
                // Only jobs that never reported are still here; disposing them disposes their
                // input streams, while jobs that reported keep theirs.
                foreach (var injectionAcamlPrefetchJob in this._runningJobs.Values)
                {
                    injectionAcamlPrefetchJob.Dispose();
                }
                this._runningJobs.Clear();
            }

            lock (this._runningTasks)
            {
                foreach (var task in this._runningTasks.Values)
                {
                    task.Dispose();
                }
                this._runningTasks.Clear();
            }

            if (this._cacheInitializationCancellationToken != null)
            {
                this._cacheInitializationCancellationToken.Dispose();
            }
            // Disposed last, after every wait on them in this method has returned.
            this._cacheInitializationFinished.Dispose();
            this._allTasksTerminated.Dispose();

            this._disposed = true;
        }

        #endregion
    }
}
