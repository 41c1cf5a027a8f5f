namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    using System;
    using System.Collections.Generic;

    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

    /// <summary>
    /// Singleton to organize Acaml injection caches.
    /// </summary>
    internal class InjectionAcamlCacheHandler
    {
        /// <summary>
        /// Amount of registered acaml caches.
        /// </summary>
        public static int Count
        {
            get
            {
                // Count takes the same lock so it never reads the dictionary while another thread
                // adds or removes an entry.
                lock (InjectionAcamlCaches)
                {
                    return InjectionAcamlCaches.Count;
                }
            }
        }

        /// <summary>
        /// Registered Acaml caches
        /// </summary>
        private static readonly IDictionary<Guid, InjectionAcamlCache> InjectionAcamlCaches = new Dictionary<Guid, InjectionAcamlCache>();

        /// <summary>
        /// Retrieves or creates an InjectionAcamlCache for a given (ACAML) method
        /// </summary>
        /// <param name="sequenceAcaml">SequenceAcaml of the method to get the cache</param>
        /// <returns>InjectionAcamlCache</returns>
        public static InjectionAcamlCache GetCache(IACAML sequenceAcaml)
        {
            sequenceAcaml.CheckNotNull("sequenceAcaml");

            // Caches are keyed by the sequence document's GUID, so every caller passing the same
            // document gets the same shared cache instance.
            var sequenceAcamlDocId = sequenceAcaml.Doc.GetGuid();

            lock (InjectionAcamlCaches)
            {
                InjectionAcamlCache cache;

                // Lookup and insert happen under one lock, so two threads asking for the same id
                // cannot both create a cache.
                if (!InjectionAcamlCaches.TryGetValue(sequenceAcamlDocId, out cache))
                {
                    cache = new InjectionAcamlCache();

                    InjectionAcamlCaches.Add(sequenceAcamlDocId, cache);
                }

                return cache;
            }
        }

        /// <summary>
        /// Remove a registered Acaml cache.
        /// </summary>
        /// <param name="sequenceAcamlDocId">Id to remove</param>
        public static void Remove(Guid sequenceAcamlDocId)
        {
            lock (InjectionAcamlCaches)
            {
                InjectionAcamlCache cache;

                // An unknown id is ignored. The cache is disposed before it leaves the registry.
                if (InjectionAcamlCaches.TryGetValue(sequenceAcamlDocId, out cache))
                {
                    cache.Dispose();
                    InjectionAcamlCaches.Remove(sequenceAcamlDocId);
                }
            }
        }

        /// <summary>
        /// Remove all registered Acaml caches.
        /// </summary>
        public static void Clear()
        {
            lock (InjectionAcamlCaches)
            {
                if (InjectionAcamlCaches.Count == 0)
                {
                    return;
                }

                // Every cache is cancelled and waited on before any cache is disposed. The waits
                // happen while the lock is held, so GetCache, Remove and Count block until all
                // initialization and tasks have finished.
                foreach (var acamlCache in InjectionAcamlCaches.Values)
                {
                    // Cancel all remaining tasks
                    acamlCache.RequestCancellationOfInitializationTasks();

                    // wait until all tasks have completed that can access the cache
                    acamlCache.CacheInitializationFinishedHandle.WaitOne();
                    acamlCache.AllTasksTerminatedHandle.WaitOne();
                }
                
                foreach (var acamlCache in InjectionAcamlCaches.Values)
                {
                    acamlCache.Dispose();
                }

                InjectionAcamlCaches.Clear();
            }
        }
    }
}
