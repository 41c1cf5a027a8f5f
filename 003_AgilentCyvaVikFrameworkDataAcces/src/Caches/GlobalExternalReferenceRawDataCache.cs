/*
 * Holds one process-wide set of three typed raw-data caches, for chromatograms, single spectra and
 * spectra. The set is created on the first read of Instance and dropped by Reset, and the two
 * totals add up the matching figures of all three caches.
 */
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    public sealed class GlobalExternalReferenceRawDataCache
    {
        /// <summary>
        /// Read outside the lock in Instance, so it is volatile to make a published instance and
        /// its constructed caches visible to other threads.
        /// </summary>
        private static volatile GlobalExternalReferenceRawDataCache instance;
        private static readonly object SyncRoot = new object();
        private GlobalExternalReferenceRawDataCache()
        {
            ChromDataCache = new TypedReferenceRawDataCache<IChromData>();
            SpectrumDataCache = new TypedReferenceRawDataCache<ISpectrumData>();
            SpectraDataCache = new TypedReferenceRawDataCache<ISpectraData>();
        }
        public static GlobalExternalReferenceRawDataCache Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (SyncRoot)
                    {
                        // Checked again under the lock because two threads can both pass the first
                        // check; only the first to enter creates the instance.
                        if (instance == null)
                            instance = new GlobalExternalReferenceRawDataCache();
                    }
                }
                return instance;
            }
        }
        public TypedReferenceRawDataCache<IChromData> ChromDataCache { get; private set; }
        public TypedReferenceRawDataCache<ISpectraData> SpectraDataCache { get; private set; }
        public TypedReferenceRawDataCache<ISpectrumData> SpectrumDataCache { get; private set; }

        public long TotalCacheSize
        {
            get { return ChromDataCache.TotalCacheSize + SpectrumDataCache.TotalCacheSize + SpectraDataCache.TotalCacheSize; }
        }
        public long TotalDataPointsCached
        {
            get { return ChromDataCache.TotalDataPointsCached + SpectrumDataCache.TotalDataPointsCached + SpectraDataCache.TotalDataPointsCached; }
        }

        /// <summary>
        /// The next Instance read builds three empty caches, while callers that kept the old
        /// reference still use the old ones.
        /// </summary>
        public static void Reset()
        {
            lock (SyncRoot)
            {
                instance = null;
            }
        }
    }
}
