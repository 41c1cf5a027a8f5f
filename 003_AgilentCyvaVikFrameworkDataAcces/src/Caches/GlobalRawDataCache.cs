using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.Diagnostics;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    /// <summary>
    ///     Represent a cache for raw data.
    ///     Because APIs (chromdata objects) are disposed aggressively in 2.x we need to cache raw values for short time.
    ///     Additionally this cache ensures that copies of acaml objects are returning the same set of raw data objects.
    ///     (In most cases this passes this acaml api object to the raw cache as scope parameter. This will be used as key to synchronize the object)
    ///     Additionally we have to synchronize raw data cache globally so this cache is implemented as singleton to have one cache per process.
    /// </summary>
    public sealed class GlobalRawDataCache
    {
        private static readonly object SyncRoot = new object();
        /// <summary>
        /// volatile stops another thread from reading a reference to an instance that is not yet
        /// fully built when it checks outside the lock.
        /// </summary>
        private static volatile GlobalRawDataCache instance;

        private GlobalRawDataCache()
        {
            // The three typed caches are created together, and the size totals assume none of them
            // is null.
            this.ChromDataCache = new TypedRawDataCache<IChromData>();
            this.SpectrumDataCache = new TypedRawDataCache<ISpectrumData>();
            this.SpectraDataCache = new TypedRawDataCache<ISpectraData>();
        }

        public static GlobalRawDataCache Instance
        {
            get
            {
                // The check is repeated inside the lock so that two threads racing here still
                // create only one instance.
                if (instance == null)
                {
                    lock (SyncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new GlobalRawDataCache();
                        }
                    }
                }

                return instance;
            }
        }

        public TypedRawDataCache<IChromData> ChromDataCache { get; private set; }

        public TypedRawDataCache<ISpectraData> SpectraDataCache { get; private set; }

        public TypedRawDataCache<ISpectrumData> SpectrumDataCache { get; private set; }

        public long TotalCacheSize => this.ChromDataCache.TotalCacheSize + this.SpectrumDataCache.TotalCacheSize + this.SpectraDataCache.TotalCacheSize;

        public long TotalDataPointsCached => this.ChromDataCache.TotalDataPointsCached + this.SpectrumDataCache.TotalDataPointsCached + this.SpectraDataCache.TotalDataPointsCached;

        /// <summary>
        ///     Helper method used to reset the static cache data.
        /// </summary>
        public static void Reset()
        {
            lock (SyncRoot)
            {
                // Drops only the reference. Callers that already hold the old instance keep using
                // it and its cached data, while later calls to Instance get a new empty cache.
                instance = null;
            }
        }
    }
}
