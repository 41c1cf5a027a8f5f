/*
 * Keeps one process-wide cache that maps query items to their results. Each query also has a hit
 * count, which decides which entry is dropped when the cache is full. Callers store results with
 * AddQueryResult and read them with TryGetQueryResult, and both do nothing while IsEnabled is
 * false. The two dictionaries always hold the same keys. Every change to them happens under the
 * single static SyncRoot lock, which also guards creating and resetting the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    public sealed class GlobalQueryCache
    {
        /// <summary>
        /// Invalidate sets values to null but keeps the keys, so a lookup of an invalidated query
        /// returns null, the same as a miss.
        /// </summary>
        private readonly IDictionary<QueryItem, Object> queryDictionary;
        /// <summary>
        /// Counts successful lookups per query since it was added or last invalidated; new entries
        /// start at 0.
        /// </summary>
        private readonly IDictionary<QueryItem, Int32> queryHitCounts;

        /// <summary>
        /// volatile so that a thread seeing a non-null instance outside the lock also sees it fully
        /// constructed.
        /// </summary>
        private static volatile GlobalQueryCache instance;
        private static readonly Object SyncRoot = new Object();

        private GlobalQueryCache()
        {
            queryDictionary = new Dictionary<QueryItem, Object>();
            queryHitCounts = new Dictionary<QueryItem, Int32>();
            MaxCacheSize = 200;
            IsEnabled = true;
        }

        public static GlobalQueryCache Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from creating two
                // instances.
                if (instance == null)
                {
                    lock (SyncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new GlobalQueryCache();
                        }
                    }
                }
                return instance;
            }
        }

        public Boolean IsEnabled { get; set; }

        public Int32 MaxCacheSize { get; set; }

        internal Int32 QueryCount { get { return queryDictionary.Count; } }

        public void Invalidate()
        {
            lock (SyncRoot)
            {
                // Keys are copied to a list so the loops below enumerate a snapshot rather than
                // the collection they write to.
                var queries = queryDictionary.Keys.ToList();
                foreach (QueryItem queryItem in queries)
                {
                    queryDictionary[queryItem] = null;
                }
                foreach (QueryItem queryItem in queries)
                {
                    queryHitCounts[queryItem] = 0;
                }
            }
        }

        /// <summary>
        /// The next Instance access builds a new, empty cache with default settings; an old
        /// reference still held elsewhere keeps its data.
        /// </summary>
        internal static void Reset()
        {
            lock (SyncRoot)
            {
                instance = null;
            }
        }

        internal void AddQueryResult(QueryItem query, Object result)
        {
            // IsEnabled is read outside the lock; when false the result is simply discarded.
            if (!IsEnabled) { return; }

            lock (SyncRoot)
            {
                // With MaxCacheSize 200 and 200 entries, the entry with the fewest hits is removed
                // first, leaving 199, and the new entry brings the count back to 200. This runs
                // before the key test below, so it also fires when the query is already cached.
                if (queryDictionary.Count >= MaxCacheSize)
                {
                    var lowHitCountItem = GetLowestHitCountItem();
                    queryDictionary.Remove(lowHitCountItem);
                    queryHitCounts.Remove(lowHitCountItem);
                }

                // A new query is added with zero hits; a known one only has its result replaced
                // and keeps its hit count.
                if (!queryDictionary.ContainsKey(query) && !queryHitCounts.ContainsKey(query))
                {
                    queryDictionary.Add(query, result);
                    queryHitCounts.Add(query, 0);
                }
                else if (queryDictionary.ContainsKey(query) && queryHitCounts.ContainsKey(query))
                {
                    queryDictionary[query] = result;
                }
            }
        }

        internal Object TryGetQueryResult(QueryItem query)
        {
            if (!IsEnabled) { return null; }

            Object result;
            lock (SyncRoot)
            {
                // A hit raises the count that protects the entry from eviction; a null stored by
                // Invalidate still counts as a hit.
                bool success = queryDictionary.TryGetValue(query, out result);
                if (success)
                {
                    queryHitCounts[query]++;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first entry, in dictionary enumeration order, with the smallest hit count,
        /// and a default QueryItem when there are no entries. The nested lock is allowed because C#
        /// locks are re-entrant for the thread holding them.
        /// </summary>
        private QueryItem GetLowestHitCountItem()
        {
            var minHitCount = Int32.MaxValue;
            var item = new QueryItem();

            lock (SyncRoot)
            {
                foreach (var pair in queryHitCounts)
                {
                    if (pair.Value < minHitCount)
                    {
                        minHitCount = pair.Value;
                        item = pair.Key;
                    }
                }
            }
            return item;
        }
    }
}
