/*
 * Maps each sample setup ID to its sample measurement data from the samples root, building the map
 * on demand under the base class's SyncRoot. The SampleSetupMeasDataDictionary getter rebuilds
 * when the map is empty or its DirtyStates flag is set. Four data change levels for the same
 * document clear the map, so the next read rebuilds it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    public sealed class SamplesProviderLookupCache : ProviderLookupCacheBase<ISamplesType, ISamplesProvider>
    {
        /// <summary>
        /// A concurrent dictionary so TryAdd can skip duplicates; every write to it still happens
        /// under SyncRoot.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, ISampleMeasDataType> sampleSetupMeasDataDictionary;


        public SamplesProviderLookupCache(Guid docId, ISamplesType dataRoot, ISamplesProvider provider)
            : base(docId, dataRoot, provider)
        {
            sampleSetupMeasDataDictionary = new ConcurrentDictionary<Guid, ISampleMeasDataType>();
        }

        public ReadOnlyDictionary<Guid, ISampleMeasDataType> SampleSetupMeasDataDictionary
        {
            get
            {
                var methodName = GetMethodName();
                lock (SyncRoot)
                {
                    // The flag starts as true, so the first read for this key always builds, and
                    // the returned ReadOnlyDictionary wraps the live map rather than copying it.
                    if (!DirtyStates.ContainsKey(methodName)) DirtyStates.Add(methodName, true);
                    if (!sampleSetupMeasDataDictionary.Any() || DirtyStates[methodName])
                    {
                        BuildSampleSetupMeasDataDictionary();
                        DirtyStates[methodName] = false;
                    }

                    return new ReadOnlyDictionary<Guid, ISampleMeasDataType>(sampleSetupMeasDataDictionary);
                }
            }
        }

        public override void Clear()
        {
            lock (SyncRoot)
            {
                sampleSetupMeasDataDictionary.Clear();
            }
        }

        protected override void DataChangedEventHandler(DataChangedEventArgs e)
        {
            // Events with no change, or for another document, are ignored; levels not listed
            // below, such as ValidatedDataChange, also leave the map as it is.
            if (e == null || e.ChangeLevel == DataChangeLevel.None || !e.DocId.Equals(DocId)) return;

            if (e.ChangeLevel == DataChangeLevel.NonCriticalDataChange ||
                e.ChangeLevel == DataChangeLevel.UnvalidatedDataChange ||
                e.ChangeLevel == DataChangeLevel.VolatileDataChange ||
                e.ChangeLevel == DataChangeLevel.MetaDataChange)
                Clear();
        }

        private void BuildSampleSetupMeasDataDictionary()
        {
            lock (SyncRoot)
            {
                // Entries without a SampleSetup_ID are skipped, and TryAdd keeps the first
                // measurement seen for a repeated setup ID.
                foreach (var sampleMeasData in DataRoot.MeasData.Where(m => m != null && m.SampleSetup_ID != null))
                    sampleSetupMeasDataDictionary.TryAdd(sampleMeasData.SampleSetup_ID.GetGuid(), sampleMeasData);
            }
        }
    }
}
