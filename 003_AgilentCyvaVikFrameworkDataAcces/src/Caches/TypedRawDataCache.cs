/*
 * Holds raw signal data for each document and signal pair, keeping the summed data-point count of
 * all entries at or below MaxDataPoints by evicting the oldest-added entries. AddItem counts the
 * incoming item's points and, if needed, calls MakeSignalSpaceAvailable, which repeatedly picks
 * GetOldestEntry and removes it through DisposeItem until the item fits; the item is then stored
 * with its insertion time. GetItem, DisposeSignal and both Clear overloads read or remove entries.
 * The entry map, the timestamp map and the running point total are shared state kept in step under
 * syncRoot, which each internal entry point locks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    /// <summary>
    /// A cache for data that has no references
    /// <remarks>ATTENTION: instances of this class are meant to reside on caches that MUST be thread-safe (cation abstracted here) </remarks>
    /// </summary>
    public class TypedRawDataCache<T> where T : class
    {
        readonly object syncRoot = new object();
        private readonly Dictionary<AcamlSignalId, T> signalsById;
        /// <summary>
        /// Holds the same keys as signalsById; each value is the insertion time, which later adds
        /// or reads never refresh.
        /// </summary>
        private readonly Dictionary<AcamlSignalId, DateTime> timeStamps;
        private long totalDataPointsCached;

        internal TypedRawDataCache()
        {
            signalsById = new Dictionary<AcamlSignalId, T>();
            timeStamps = new Dictionary<AcamlSignalId, DateTime>();
            // Default budget is 3,000,000 data points; callers can change it through the internal
            // setter.
            MaxDataPoints = 3000000;
        }

        /// <summary>
        /// Set only when a new key is added: true if eviction was needed to make room, false
        /// otherwise. Neither Clear overload changes it.
        /// </summary>
        public bool IsCacheFull { get; private set; }

        public long TotalCacheSize
        {
            // Eight per data point, e.g. 3,000,000 cached points report 24,000,000.
            get { return totalDataPointsCached*8; }
        }

        public long TotalDataPointsCached
        {
            get { return totalDataPointsCached; }
        }

        internal long MaxDataPoints { get; set; }

        internal void AddItem(Guid docId, ISignalType signal, T rawDataItem)
        {
            if (signal == null || rawDataItem == null)
                return;

            lock (syncRoot)
            {
                var acamlSignalId = new AcamlSignalId(docId, signal);
                // An existing key is left alone: the new item is dropped and the original entry
                // keeps its data and timestamp.
                if (!signalsById.ContainsKey(acamlSignalId))
                {
                    long incomingSize = CountDataPoints(rawDataItem);
                    // An item larger than the whole budget is never cached, since evicting every
                    // entry could not make room for it.
                    if (incomingSize > MaxDataPoints)
                        return;
                    // Example with the default budget: 2,500,000 cached plus 1,000,000 incoming
                    // gives 3,500,000, so the oldest entries go until at most 2,000,000 remain,
                    // leaving at most 3,000,000 after the add.
                    if (totalDataPointsCached + incomingSize > MaxDataPoints)
                    {
                        MakeSignalSpaceAvailable(incomingSize);
                        IsCacheFull = true;
                    }
                    else
                        IsCacheFull = false;

                    signalsById.Add(acamlSignalId, rawDataItem);
                    timeStamps.Add(acamlSignalId, DateTime.Now);
                    totalDataPointsCached += incomingSize;
                }
            }
        }

        internal void Clear()
        {
            lock (syncRoot)
            {
                signalsById.Clear();
                timeStamps.Clear();
                totalDataPointsCached = 0;
            }
        }

        internal void Clear(Guid docId)
        {
            lock (syncRoot)
            {
                // Matching keys are copied to a list first because removing from the dictionary
                // while enumerating it would throw.
                var signals = signalsById.Where(entry => entry.Key.DocId.Equals(docId)).Select(entry => entry.Key).ToList();

                foreach (var s in signals)
                {
                    if (signalsById[s] != null)
                        totalDataPointsCached -= CountDataPoints(signalsById[s]);
                    signalsById[s] = null;

                    signalsById.Remove(s);
                    timeStamps.Remove(s);
                }
            }
        }

        /// <summary>
        /// Runs under the lock, like the other public entry points.
        /// </summary>
        internal void DisposeSignal(Guid docId, ISignalType signal)
        {
            var acamlSignalId = new AcamlSignalId(docId, signal);
            lock (syncRoot)
            {
                DisposeItem(acamlSignalId);
            }
        }

        internal T GetItem(Guid docId, ISignalType signal)
        {
            T result;
            var acamlSignalId = new AcamlSignalId(docId, signal);
            lock (syncRoot)
            {
                // A missing key leaves result at null, and that null is returned.
                signalsById.TryGetValue(acamlSignalId, out result);
            }
            return result;
        }

        private static long CountDataPoints(T rawDataItem)
        {
            // optimization for types handled here - avoids reflection and exceptions for ValueType casting
            if (rawDataItem as IChromData != null && ((IChromData) rawDataItem).Data != null)
                return ((IChromData) rawDataItem).Data.YValues.Length;
            if (rawDataItem as ISpectrumData != null && ((ISpectrumData) rawDataItem).Data != null)
                return ((ISpectrumData) rawDataItem).Data.YValues.Length;
            if (rawDataItem as ISpectraData != null && ((ISpectraData) rawDataItem).Data != null)
                return ((ISpectraData) rawDataItem).CountDataPoints();
            // Unrecognised types and items whose Data is null count as zero, so they are stored
            // without using any of the budget.
            return 0;
        }

        private void DisposeItem(AcamlSignalId acamlSignalId)
        {
            if (acamlSignalId == null)
                return;
            if (!signalsById.ContainsKey(acamlSignalId))
                return;
            if (signalsById[acamlSignalId] != null) 
                totalDataPointsCached -= CountDataPoints(signalsById[acamlSignalId]);
            signalsById[acamlSignalId] = null;

            signalsById.Remove(acamlSignalId);
            timeStamps.Remove(acamlSignalId);
        }

        private AcamlSignalId GetOldestEntry()
        {
            AcamlSignalId oldest = null;
            var time = DateTime.MaxValue;
            foreach (var entry in timeStamps)
            {
                // The strict comparison keeps the first entry met with the earliest time; an empty
                // map yields null.
                if (entry.Value < time)
                {
                    time = entry.Value;
                    oldest = entry.Key;
                }
            }
            return oldest;
        }

        private void MakeSignalSpaceAvailable(long numDataPointsToAdd)
        {
            // One oldest entry is removed per pass until the incoming count fits under
            // MaxDataPoints.
            while ( totalDataPointsCached + numDataPointsToAdd > MaxDataPoints)
            {
                DisposeItem(GetOldestEntry());
            }
        }
    }
}
