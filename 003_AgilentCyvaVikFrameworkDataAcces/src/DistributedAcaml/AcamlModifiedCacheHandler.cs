/*
 * Keeps one AcamlModifiedCache per document identity in a process-wide static dictionary and
 * creates each cache lazily on first request. Every member locks on that dictionary, so calls from
 * several threads see one consistent set of caches. Remove and Clear dispose a cache before
 * dropping it, so a cache reference obtained earlier should not be used after either call.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    using System;
    using System.Collections.Generic;

    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

    internal class AcamlModifiedCacheHandler
    {
        private static readonly IDictionary<Guid, AcamlModifiedCache> AcamlModifiedCaches = new Dictionary<Guid, AcamlModifiedCache>();

        public static int Count
        {
            get
            {
                lock (AcamlModifiedCaches)
                {
                    return AcamlModifiedCaches.Count;
                }
            }
        }

        public static AcamlModifiedCache GetCache(IACAML sequenceAcaml)
        {
            sequenceAcaml = ParamValidator.CheckNotNull(sequenceAcaml, "sequenceAcaml");

            // The key is whatever GetGuid returns for the document, so two IACAML objects whose
            // documents give the same value share one cache.
            var identity = sequenceAcaml.Doc.GetGuid();

            lock (AcamlModifiedCaches)
            {
                AcamlModifiedCache acamlModifiedCache;
                // The lookup and the add happen under one lock, so concurrent callers with the
                // same identity always get the same instance.
                if (!AcamlModifiedCaches.TryGetValue(identity, out acamlModifiedCache))
                {
                    acamlModifiedCache = new AcamlModifiedCache();
                    AcamlModifiedCaches.Add(identity, acamlModifiedCache);
                }

                return acamlModifiedCache;
            }
        }

        public static void Remove(Guid sequenceAcamlDocId)
        {
            lock (AcamlModifiedCaches)
            {
                AcamlModifiedCache acamlModifiedCache;
                // An unknown id is ignored without error.
                if (AcamlModifiedCaches.TryGetValue(sequenceAcamlDocId, out acamlModifiedCache))
                {
                    acamlModifiedCache.Dispose();
                    AcamlModifiedCaches.Remove(sequenceAcamlDocId);
                }
            }
        }

        public static void Clear()
        {
            lock (AcamlModifiedCaches)
            {
                if (AcamlModifiedCaches.Count == 0)
                {
                    return;
                }

                // Each cache is disposed before the dictionary is emptied, and nothing is removed
                // while the values are being enumerated.
                foreach (var acamlModifiedCache in AcamlModifiedCaches.Values)
                {
                    acamlModifiedCache.Dispose();
                }

                AcamlModifiedCaches.Clear();
            }
        }
    }
}
