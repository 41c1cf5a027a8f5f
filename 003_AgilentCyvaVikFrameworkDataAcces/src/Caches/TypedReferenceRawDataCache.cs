/*
 * Holds raw data for externally referenced traces, keyed by document, path and trace id, and keeps
 * the summed data-point count of all entries at or below MaxDataPoints by evicting the
 * oldest-added entries. AddItem counts the incoming item's points and, when over budget, calls
 * MakeSignalSpaceAvailable, which repeatedly takes GetOldestEntry and removes it through
 * DisposeItem until the item fits, then stores the item with its insertion time. GetItem,
 * DisposeSignal and both Clear overloads read or remove entries. The two maps and the running
 * total are shared state kept consistent under syncRoot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    /// <summary>
    /// A cache for data that has references
    /// <remarks>ATTENTION: instances of this class are meant to reside on caches that MUST be thread-safe (cation abstracted here) </remarks>
    /// </summary>
    public class TypedReferenceRawDataCache<T> where T : class
    {
        readonly object syncRoot = new object();
        private readonly Dictionary<AcamlExternalReferenceId, T> signalsById;
        /// <summary>
        /// Has the same keys as signalsById; each value is the time the entry was added and is
        /// never refreshed by later adds or reads.
        /// </summary>
        private readonly Dictionary<AcamlExternalReferenceId, DateTime> timeStamps;
        private long totalDataPointsCached;

        internal TypedReferenceRawDataCache()
        {
            signalsById = new Dictionary<AcamlExternalReferenceId, T>();
            timeStamps = new Dictionary<AcamlExternalReferenceId, DateTime>();
            // Default budget is 3,000,000 data points, adjustable through the internal setter.
            MaxDataPoints = 3000000;
        }

        /// <summary>
        /// Changes only when a new key is added: true if older entries had to be evicted, false
        /// otherwise. Clearing does not reset it.
        /// </summary>
        public bool IsCacheFull { get; private set; }

        public long TotalCacheSize
        {
            // Eight per data point, e.g. 1,500,000 cached points report 12,000,000.
            get { return totalDataPointsCached * 8; }
        }

        public long TotalDataPointsCached
        {
            get { return totalDataPointsCached; }
        }

        internal long MaxDataPoints { get; set; }

        internal void AddItem(Guid docId, string path, string traceId, T rawDataItem)
        {
            // A null path or item is ignored; a null traceId is passed into the key unchanged.
            if (path == null || rawDataItem == null)
                return;

            lock (syncRoot)
            {
                var acamlReferenceId = new AcamlExternalReferenceId(docId, path, traceId);
                // A key already present keeps its original item and timestamp; the new item is
                // discarded.
                if (!signalsById.ContainsKey(acamlReferenceId))
                {
                    long incomingSize = CountDataPoints(rawDataItem);
                    // An item bigger than the entire budget is skipped, because no amount of
                    // eviction could fit it.
                    if (incomingSize > MaxDataPoints)
                        return;
                    // Example with the default budget: 2,800,000 cached and 400,000 incoming gives
                    // 3,200,000, so the oldest entries are evicted until at most 2,600,000 remain.
                    if (totalDataPointsCached + incomingSize > MaxDataPoints)
                    {
                        MakeSignalSpaceAvailable(incomingSize);
                        IsCacheFull = true;
                    }
                    else
                        IsCacheFull = false;

                    signalsById.Add(acamlReferenceId, rawDataItem);
                    timeStamps.Add(acamlReferenceId, DateTime.Now);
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
                // Keys for the document are collected into a list first, since removing from the
                // dictionary during its enumeration would throw.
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
        internal void DisposeSignal(Guid docId, string path, string traceId)
        {
            var acamlReferenceId = new AcamlExternalReferenceId(docId, path, traceId);
            lock (syncRoot)
            {
                DisposeItem(acamlReferenceId);
            }
        }

        internal T GetItem(Guid docId, string path, string traceId)
        {
            T result;
            var acamlReferenceId = new AcamlExternalReferenceId(docId, path, traceId);
            lock (syncRoot)
            {
                // When the key is absent, result stays null and null is returned.
                signalsById.TryGetValue(acamlReferenceId, out result);
            }
            return result;
        }

        private static long CountDataPoints(T rawDataItem)
        {
            // optimization for types handled here - avoids reflection and exceptions for ValueType casting
            if (rawDataItem as IChromData != null && ((IChromData)rawDataItem).Data != null)
                return ((IChromData)rawDataItem).Data.YValues.Length;
            if (rawDataItem as ISpectrumData != null && ((ISpectrumData)rawDataItem).Data != null)
                return ((ISpectrumData)rawDataItem).Data.YValues.Length;
            if (rawDataItem as ISpectraData != null && ((ISpectraData)rawDataItem).Data != null)
                return ((ISpectraData)rawDataItem).CountDataPoints();
            // Items of other types, or whose Data is null, count as zero points and so are cached
            // without consuming budget.
            return 0;
        }

        private void DisposeItem(AcamlExternalReferenceId referenceId)
        {
            if (referenceId == null)
                return;
            if (!signalsById.ContainsKey(referenceId))
                return;
            if (signalsById[referenceId] != null)
                totalDataPointsCached -= CountDataPoints(signalsById[referenceId]);
            signalsById[referenceId] = null;

            signalsById.Remove(referenceId);
            timeStamps.Remove(referenceId);
        }

        private AcamlExternalReferenceId GetOldestEntry()
        {
            AcamlExternalReferenceId oldest = null;
            var time = DateTime.MaxValue;
            foreach (var entry in timeStamps)
            {
                // Strict less-than keeps the first entry found with the earliest time; with no
                // entries the result is null.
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
            // Removes the single oldest entry per pass until the incoming count fits within
            // MaxDataPoints.
            while (totalDataPointsCached + numDataPointsToAdd > MaxDataPoints)
            {
                DisposeItem(GetOldestEntry());
            }
        }
    }
}
