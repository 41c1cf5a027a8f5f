/*
 * Caches, for one document, a lookup from each measurement data context's sample setup context ID
 * to that context, built from the data root's MeasData on first read. The getter rebuilds when the
 * dictionary is empty or its DirtyStates flag is set. Clear only empties the dictionary, which is
 * enough because an empty dictionary forces a rebuild. Data change events for this document at
 * levels up to DataAdded trigger Clear.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.Diagnostics;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    public sealed class SampleContextProviderLookupCache : ProviderLookupCacheBase<ISampleContextsType, ISampleContextProvider>
    {
        /// <summary>
        /// Keyed by the Guid of SampleSetupContext_ID, not by the measurement context's own ID.
        /// </summary>
        private IDictionary<Guid, ISampleMeasDataContextType> resultSetSetupMeasDataDictionary;

        public SampleContextProviderLookupCache(Guid docId, ISampleContextsType dataRoot, ISampleContextProvider provider)
            : base(docId, dataRoot, provider)
        {
            resultSetSetupMeasDataDictionary = new Dictionary<Guid, ISampleMeasDataContextType>();
        }

        public ReadOnlyDictionary<Guid, ISampleMeasDataContextType> ResultSetSetupMeasDataDictionary
        {
            get
            {
                string methodName = GetMethodName();
                lock (SyncRoot)
                {
                    if (!DirtyStates.ContainsKey(methodName))
                    {
                        DirtyStates.Add(methodName, true);
                    }

                    // With no qualifying measurement data the dictionary stays empty, and every
                    // read rebuilds it.
                    if (resultSetSetupMeasDataDictionary.Count == 0 || DirtyStates[methodName])
                    {
                        BuildResultSetSetupMeasDataDictionary();
                        DirtyStates[methodName] = false;
                    }

                    return new ReadOnlyDictionary<Guid, ISampleMeasDataContextType>(resultSetSetupMeasDataDictionary);
                }
            }
        }

        public override void Clear()
        {
            lock (SyncRoot)
            {
                // DirtyStates is left alone; the zero count alone makes the next read rebuild.
                resultSetSetupMeasDataDictionary.Clear();
            }
        }

        protected override void DataChangedEventHandler(DataChangedEventArgs e)
        {
            if (e == null || e.ChangeLevel == DataChangeLevel.None || !e.DocId.Equals(DocId))
            {
                return;
            }

            // Compares enum values numerically: any level at or below DataAdded, other than None,
            // which was filtered above, clears the cache, and higher levels are ignored.
            if (e.ChangeLevel <= DataChangeLevel.DataAdded)
            {
                Clear();
            }
        }

        private void BuildResultSetSetupMeasDataDictionary()
        {
            lock (SyncRoot)
            {
                if (DataRoot != null && DataRoot.MeasData != null)
                {
                    // Entries without a setup context ID are skipped. Two entries sharing one ID
                    // make ToDictionary throw, which leaves the previous dictionary in place.
                    resultSetSetupMeasDataDictionary = DataRoot.MeasData.Where(m => m != null && m.SampleSetupContext_ID != null)
                                                               .Cast<ISampleMeasDataContextType>()
                                                               .ToDictionary(m => m.SampleSetupContext_ID.GetGuid(), m => m);
                }
            }
        }
    }
}
