/*
 * Caches lookup maps over one document's injections data root, and holds one child lookup cache
 * per injection measurement-data entry. The maps link measurement data to results, sample setups,
 * signals, peaks and signal providers. Each map's property getter builds the map under SyncRoot
 * and hands out a read-only view of it. It rebuilds the map when the map is empty or when the
 * map's guard flag in DirtyStates is true. Data-change events for this document clear the maps and
 * mark every guard dirty. The UpdateOn methods clear only the maps touched by a change, and only
 * during a processing transaction, then forward the call to every child cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    /// <summary>
    /// Each lookup map is filled on first read and refilled after Clear, SetDirty or an UpdateOn
    /// call. Child caches are added on demand and are never removed here.
    /// </summary>
    internal sealed class InjectionsProviderLookupCache :
        ProviderLookupCacheBase<IInjectionsType, IInjectionsProvider>
    {
        /// <summary>
        /// Maps an injection measurement-data id to the id of the sample setup whose sample
        /// measurement data lists it.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, Guid> injectionMeasDataSampleSetupDictionary;
        /// <summary>
        /// Maps a peak id to the peak, gathered from every signal result of every injection result.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IPeakType> peakDictionary;
        /// <summary>
        /// Maps a signal id to the injection measurement data whose Signals list contains it.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IInjectionMeasDataType> signalMeasDataInjectionMeasDataDictionary;
        /// <summary>
        /// Holds one child cache per injection measurement-data id. Clear leaves it as it is, and
        /// the indexer adds to it.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, SingleInjectionLookupCache> singleInjectionLookupCaches;
        /// <summary>
        /// Maps each injection measurement-data entry's own id to that entry. Only the
        /// signals-provider build reads it, through the private property.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IInjectionMeasDataType> injectionMeasDataDictionary;
        /// <summary>
        /// Maps the InjectionMeasData_ID referenced by an injection result to that result.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IInjectionResultType> injectionMeasDataResultDictionary;
        /// <summary>
        /// Maps a signal result's Signal_ID to that signal result.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IInjectionSignalResultType> signalMeasDataResultDictionary;
        /// <summary>
        /// Not readonly because its build assigns a fresh instance. A view handed out earlier keeps
        /// showing the old instance.
        /// </summary>
        private ConcurrentDictionary<Guid, ISignalsProvider> signalsProviderDictionary;

        internal InjectionsProviderLookupCache(Guid docId, IInjectionsType dataRoot, IInjectionsProvider provider)
            : base(docId, dataRoot, provider)
        {
            this.signalsProviderDictionary = new ConcurrentDictionary<Guid, ISignalsProvider>();
            this.peakDictionary = new ConcurrentDictionary<Guid, IPeakType>();
            this.injectionMeasDataDictionary = new ConcurrentDictionary<Guid, IInjectionMeasDataType>();
            this.injectionMeasDataResultDictionary = new ConcurrentDictionary<Guid, IInjectionResultType>();
            this.signalMeasDataInjectionMeasDataDictionary = new ConcurrentDictionary<Guid, IInjectionMeasDataType>();
            this.injectionMeasDataSampleSetupDictionary = new ConcurrentDictionary<Guid, Guid>();
            this.signalMeasDataResultDictionary = new ConcurrentDictionary<Guid, IInjectionSignalResultType>();
            this.singleInjectionLookupCaches = new ConcurrentDictionary<Guid, SingleInjectionLookupCache>();

            // Must run after every map is allocated. It reads InjectionMeasDataResultDictionary,
            // which builds the results map before the child caches are created.
            this.CreateSingleInjectionCaches(docId);
        }

        internal ReadOnlyDictionary<Guid, IInjectionResultType> InjectionMeasDataResultDictionary
        {
            get
            {
                // The returned name is this map's key in DirtyStates. SetDirty must be given the
                // same key to force a rebuild.
                var guard = this.GetMethodName("InjectionMeasDataResultDictionary");

                lock (SyncRoot)
                {
                    // The first read registers the guard as dirty, so the map is built on first
                    // access.
                    if (!this.DirtyStates.ContainsKey(guard))
                    {
                        this.DirtyStates.Add(guard, true);
                    }

                    // if the dictionary is empty or the guard is set to Dirty then build the dictionary
                    if (!this.injectionMeasDataResultDictionary.Any() || this.DirtyStates[guard])
                    {
                        // This build adds with TryAdd and never clears first. An id already
                        // present keeps its first result, and only Clear removes stale entries.
                        this.BuildInjectionMeasDataResultDictionary();

                        this.DirtyStates[guard] = false;
                    }

                    // The view wraps the live dictionary, so a caller's view reflects later
                    // rebuilds and clears.
                    return new ReadOnlyDictionary<Guid, IInjectionResultType>(
                        this.injectionMeasDataResultDictionary);
                }
            }
        }

        internal ReadOnlyDictionary<Guid, Guid> InjectionMeasDataSampleSetupDictionary
        {
            get
            {
                var guard = this.GetMethodName("InjectionMeasDataSampleSetupDictionary");

                lock (SyncRoot)
                {
                    if (!this.DirtyStates.ContainsKey(guard))
                    {
                        this.DirtyStates.Add(guard, true);
                    }

                    // if the dictionary is empty or the guard is set to Dirty then build the dictionary
                    if (!this.injectionMeasDataSampleSetupDictionary.Any() || this.DirtyStates[guard])
                    {
                        // This build clears the map first. It then fills the map from the samples
                        // provider of the same document.
                        this.BuildInjectionMeasDataSampleSetupDictionary();

                        this.DirtyStates[guard] = false;
                    }

                    return new ReadOnlyDictionary<Guid, Guid>(this.injectionMeasDataSampleSetupDictionary);
                }
            }  
        }

        internal ReadOnlyDictionary<Guid, IPeakType> PeakDictionary
        {
            get
            {
                var guard = this.GetMethodName("PeakDictionary");

                lock (SyncRoot)
                {
                    if (!this.DirtyStates.ContainsKey(guard))
                    {
                        this.DirtyStates.Add(guard, true);
                    }

                    // if the dictionary is empty or the guard is set to Dirty then build the dictionary
                    if (!this.peakDictionary.Any() || this.DirtyStates[guard])
                    {
                        // Peak ids come from Results, so the map goes stale when peaks change
                        // unless it is cleared or marked dirty.
                        this.BuildPeakDictionary();

                        this.DirtyStates[guard] = false;
                    }

                    return new ReadOnlyDictionary<Guid, IPeakType>(
                        this.peakDictionary);
                }
            }
        }

        internal ReadOnlyDictionary<Guid, IInjectionMeasDataType> SignalMeasDataInjectionMeasDataDictionary
        {
            get
            {
                var guard = this.GetMethodName("SignalMeasDataInjectionMeasDataDictionary");

                lock (SyncRoot)
                {
                    if (!this.DirtyStates.ContainsKey(guard))
                    {
                        this.DirtyStates.Add(guard, true);
                    }

                    // if the dictionary is empty or the guard is set to Dirty then build the dictionary
                    if (!this.signalMeasDataInjectionMeasDataDictionary.Any() || this.DirtyStates[guard])
                    {
                        // This build clears first, so a rebuild drops signals that have left
                        // MeasData.
                        this.BuildSignalMeasDataInjectionMeasDataDictionary();

                        this.DirtyStates[guard] = false;
                    }

                    return new ReadOnlyDictionary<Guid, IInjectionMeasDataType>(
                        this.signalMeasDataInjectionMeasDataDictionary);
                }
            }
        }

        /// <summary>
        /// for the created injection a new lookup cache is established
        /// so the information of each injection is isolated
        /// </summary> 

        public SingleInjectionLookupCache this[Guid injectionMeasDataId]
        {
            get
            {
                SingleInjectionLookupCache value;
                // TryGetValue leaves value null when no child cache exists for the id.
                this.singleInjectionLookupCaches.TryGetValue(injectionMeasDataId, out value);

                // if no cache instance is found in the dictionary additional cache instances are created
                if (value == null)
                {
                    // Creates child caches for every MeasData entry added since the last pass. The
                    // result is still null if the id is not in MeasData at all.
                    this.CreateSingleInjectionCaches(this.DocId);
                    this.singleInjectionLookupCaches.TryGetValue(injectionMeasDataId, out value);
                }

                return value;
            }
        }

        internal ReadOnlyDictionary<Guid, IInjectionSignalResultType> SignalMeasDataResultDictionary
        {
            get
            {
                var guard = this.GetMethodName("SignalMeasDataResultDictionary");

                lock (SyncRoot)
                {
                    if (!this.DirtyStates.ContainsKey(guard))
                    {
                        this.DirtyStates.Add(guard, true);
                    }

                    // if the dictionary is empty or the guard is set to Dirty then build the dictionary
                    if (!this.signalMeasDataResultDictionary.Any() || this.DirtyStates[guard])
                    {
                        // A rebuild clears the map first, so entries for signal results that were
                        // removed disappear.
                        this.BuildSignalMeasDataResultDictionary();

                        this.DirtyStates[guard] = false;
                    }

                    return new ReadOnlyDictionary<Guid, IInjectionSignalResultType>(
                        this.signalMeasDataResultDictionary);
                }
            }
        }

        internal ReadOnlyDictionary<Guid,ISignalsProvider> SignalsProviderDictionary
        {
            get
            {
                var guard = this.GetMethodName("SignalsProviderDictionary");

                lock (SyncRoot)
                {
                    if (!this.DirtyStates.ContainsKey(guard))
                    {
                        this.DirtyStates.Add(guard, true);
                    }

                    // if the dictionary is empty or the guard is set to Dirty then build the dictionary
                    if (!this.signalsProviderDictionary.Any() || this.DirtyStates[guard])
                    {
                        // The build assigns a new dictionary instead of clearing the old one. The
                        // view returned below wraps the new instance.
                        this.BuildSignalsProviderDictionary();

                        this.DirtyStates[guard] = false;
                    }

                    return new ReadOnlyDictionary<Guid, ISignalsProvider>(this.signalsProviderDictionary);
                }
            }
        }

        /// <summary>
        /// Only BuildSignalsProviderDictionary reads this property, to get the injection ids whose
        /// signal providers it collects.
        /// </summary>
        private ReadOnlyDictionary<Guid, IInjectionMeasDataType> InjectionMeasDataDictionary
        {
            get
            {
                var guard = this.GetMethodName("InjectionMeasDataDictionary");

                lock (SyncRoot)
                {
                    if (!this.DirtyStates.ContainsKey(guard))
                    {
                        this.DirtyStates.Add(guard, true);
                    }

                    // if the dictionary is empty or the guard is set to Dirty then build the dictionary
                    if (!this.injectionMeasDataDictionary.Any() || this.DirtyStates[guard])
                    {
                        this.BuildInjectionMeasDataDictionary();

                        this.DirtyStates[guard] = false;
                    }

                    return new ReadOnlyDictionary<Guid, IInjectionMeasDataType>(
                        this.injectionMeasDataDictionary);
                }
            }
        }

        /// <summary>
        /// Clears this cache entirely.
        /// </summary>
        public override void Clear()
        {
            // Child caches and the signal-result map are not emptied here. Marking every guard
            // dirty makes the signal-result map rebuild on its next read, because its build clears
            // first.
            lock (SyncRoot)
            {
                this.signalsProviderDictionary.Clear();
                this.peakDictionary.Clear();
                this.injectionMeasDataDictionary.Clear();
                this.injectionMeasDataResultDictionary.Clear();
                this.signalMeasDataInjectionMeasDataDictionary.Clear();
                this.injectionMeasDataSampleSetupDictionary.Clear();

                // Set all guards to dirty
                foreach (var guard in this.DirtyStates.Keys.ToList())
                {
                    this.DirtyStates[guard] = true;
                }
            }
        }

        /// <summary>
        /// Resets this cache to its initial state.
        /// </summary>
        public override void Reset()
        {
            // iterate through the SingleInjectionLookupCaches
            foreach (var item in this.singleInjectionLookupCaches)
            {
                // Each child cache is reset before the base reset runs.
                item.Value.Reset();                  
            }

            base.Reset();
        }

        /// <summary>
        /// Only marks a guard that a getter has already registered. An unknown or not-yet-read name
        /// is ignored, so calling this before the first read of a property has no effect.
        /// </summary>
        internal void SetDirty(string propertyName)
        {
            if (this.DirtyStates.ContainsKey(propertyName))
            {
                this.DirtyStates[propertyName] = true;
            }
        }

        internal void UpdateOnInjectionCompoundChanges()
        {
            // Outside a processing transaction these change notifications leave this cache and its
            // children untouched.
            if (!this.Provider.IsInProcessingTransaction)
            {
                return;
            }

            lock (SyncRoot)
            {
                // The guard stays as it is. An empty map is enough to make the PeakDictionary
                // getter rebuild on its next read.
                this.peakDictionary.Clear();
            }

            // The children are notified outside the lock. Each child handles its own state.
            foreach (var item in this.singleInjectionLookupCaches)
            {
                item.Value.UpdateOnInjectionCompoundChanges();
            }
        }

        internal void UpdateOnPeakChanges()
        {
            if (!this.Provider.IsInProcessingTransaction)
            {
                return;
            }

            lock (SyncRoot)
            {
                // Peak changes can add, remove or replace peaks under any signal result, so the
                // whole peak map is dropped.
                this.peakDictionary.Clear();
            }

            foreach (var item in this.singleInjectionLookupCaches)
            {
                item.Value.UpdateOnPeakChanges();
            }
        }


        internal void UpdateOnSignalChanges()
        {
            if (!this.Provider.IsInProcessingTransaction)
            {
                return;
            }

            lock (SyncRoot)
            {
                // Signal changes affect peaks, signal providers, the signal-to-injection map and
                // signal results, so all four maps are emptied. Each getter then rebuilds its map
                // because it finds it empty.
                this.peakDictionary.Clear();
                this.signalsProviderDictionary.Clear();
                this.signalMeasDataInjectionMeasDataDictionary.Clear();
                this.signalMeasDataResultDictionary.Clear();
            }

            foreach (var item in this.singleInjectionLookupCaches)
            {
                item.Value.UpdateOnSignalChanges();
            }
        }

        protected override void DataChangedEventHandler(DataChangedEventArgs e)
        {
            // Events for other documents, or null events, are ignored.
            if (e == null || !e.DocId.Equals(this.DocId))
            {
                return;
            }

            switch (e.ChangeLevel)
            {
                // Changes at these levels leave every map and guard as they are.
                case DataChangeLevel.Container:
                case DataChangeLevel.StorageTarget:
                case DataChangeLevel.Setup:
                case DataChangeLevel.Sample:
                case DataChangeLevel.SampleType:
                    break;
                // Changes at these levels empty the maps through Clear and mark every guard dirty.
                case DataChangeLevel.Section:
                case DataChangeLevel.Run:
                case DataChangeLevel.Replication:
                case DataChangeLevel.Vessel:
                case DataChangeLevel.Results:
                    this.Clear();

                    break;
            }
        }

        private void BuildInjectionMeasDataDictionary() 
        {
            lock (SyncRoot)
            {
                var injectionMeasDataList =
                    this.DataRoot.MeasData
                    .Where(i => i != null);

                // The typed foreach casts each element to InjectionMeasDataType, so an element of
                // another implementing class would throw InvalidCastException.
                foreach (InjectionMeasDataType injectionMeasData in injectionMeasDataList)
                {
                    this.injectionMeasDataDictionary.TryAdd(
                        injectionMeasData.GetGuid(),
                        injectionMeasData);
                }
            }
        }

        private void BuildInjectionMeasDataResultDictionary()
        {
            lock (SyncRoot)
            {
                // Results without an InjectionMeasData_ID are skipped. If two results point at the
                // same measurement data, TryAdd keeps the first one.
                var injectionResultList =
                    this.DataRoot.Results
                    .Where(i => i != null && i.InjectionMeasData_ID != null);

                foreach (InjectionResultType injectionResult in injectionResultList)
                {
                    this.injectionMeasDataResultDictionary.TryAdd(
                        injectionResult.InjectionMeasData_ID.GetGuid(),
                        injectionResult);
                }

            }

        }

        private void BuildInjectionMeasDataSampleSetupDictionary()
        {
            lock (SyncRoot)
            {
                this.injectionMeasDataSampleSetupDictionary.Clear();
                
                // retrieving data root of SampleSetups
                var samplesProvider = DataProviderFactory.Instance.GetProvider<SamplesProvider>(this.DocId);

                // With no sample data root or no setups, the map stays empty. The getter will then
                // try again on every read.
                if (samplesProvider.DataRoot == null ||
                    samplesProvider.DataRoot.Setups == null)
                {
                    return;
                }

                foreach (var setup in samplesProvider.DataRoot.Setups)
                {
                    // get the SampleMeasData for each setup
                    ISampleMeasDataType sampleMeasData;
                    // The samples provider's own lookup cache supplies each setup's sample
                    // measurement data. A setup without an entry leaves sampleMeasData null and is
                    // skipped below.
                    samplesProvider.LookupCache.SampleSetupMeasDataDictionary.TryGetValue(setup.GetGuid(), 
                                                                                          out sampleMeasData);

                    if (sampleMeasData == null || sampleMeasData.InjectionMeasData_IDs == null)
                    {
                        continue;
                    }

                    // add an entry for each InjectionMeasData_ID to its sample setup
                    foreach (var injectionMeasDataRef in sampleMeasData.InjectionMeasData_IDs)
                    {
                        this.injectionMeasDataSampleSetupDictionary.TryAdd(
                            injectionMeasDataRef.GetGuid(),
                            setup.GetGuid());
                    }
                }

            }

        }

        private void BuildPeakDictionary()
        {
            lock (SyncRoot)
            {
                this.peakDictionary.Clear();

                if (this.DataRoot.Results == null)
                {
                    return;
                }

                // Flattens Results to their signal results and then to their peaks, skipping any
                // result or signal result whose collection is null.
                var peakList =
                    this.DataRoot.Results
                    .Where(i => i.SignalResults != null)
                    .SelectMany(i => i.SignalResults)
                    .Where(s => s.Peaks != null)
                    .SelectMany(s => s.Peaks);

                foreach (PeakType peaktToAdd in peakList)
                {
                    var peakId = peaktToAdd.GetGuid();

                    // A peak id seen twice keeps its first peak. For example, peak P under signal
                    // results S1 and S2 maps to the instance under S1.
                    if (!this.peakDictionary.ContainsKey(peaktToAdd.GetGuid()))
                    {
                        this.peakDictionary.TryAdd(
                            peakId,
                            peaktToAdd);
                    }
                }
            }
        }

        private void BuildSignalMeasDataInjectionMeasDataDictionary()
        {
            lock (SyncRoot)
            {
                this.signalMeasDataInjectionMeasDataDictionary.Clear();

                if (this.DataRoot.MeasData == null)
                {
                    return;
                }

                // The ContainsKey filter runs lazily while the foreach below adds entries, so a
                // signal listed under two measurement-data entries maps to the first one. For
                // example, signal S in entries A then B maps to A.
                var signalList =
                    from measData in this.DataRoot.MeasData
                    where measData.Signals != null
                    from signalId in measData.Signals.Select(signalType => signalType.TryGetGuid()).Where(signalId => !this.signalMeasDataInjectionMeasDataDictionary.ContainsKey(signalId)) 
                    select new { SignalId = signalId, InjectionMeasData = measData };

                foreach (var item in signalList)
                {
                    this.signalMeasDataInjectionMeasDataDictionary.TryAdd(item.SignalId, item.InjectionMeasData);
                }
            }
        }

        private void BuildSignalMeasDataResultDictionary()
        {
            lock (SyncRoot)
            {
                this.signalMeasDataResultDictionary.Clear();

                // Results may be null here, as in the peak build; a signal result
                // seen twice keeps its first entry.
                if (this.DataRoot.Results == null)
                {
                    return;
                }

                var signalDataResultList =
                    this.DataRoot.Results
                    .Where(i => i.SignalResults != null)
                    .SelectMany(i => i.SignalResults)
                    .Where(s => s != null);

                // Entries are keyed by Signal_ID, not by the signal result's own id, which lets
                // callers look up a result from a signal id.
                foreach (InjectionSignalResultType signalResult in signalDataResultList)
                {
                    this.signalMeasDataResultDictionary.TryAdd( 
                        signalResult.Signal_ID.GetGuid(),
                        signalResult);
                }

            }

        }

        private void BuildSignalsProviderDictionary() 
        {
            lock (SyncRoot)
            {
                this.signalsProviderDictionary = new ConcurrentDictionary<Guid, ISignalsProvider>();

                // Reading the private property may build the injection map first. The nested lock
                // on SyncRoot is re-entrant for the same thread.
                var injectionMeasDataIds =
                    this.InjectionMeasDataDictionary.Keys;
                    
                foreach (var measDataId in injectionMeasDataIds)
                {
                    // The provider resolves each measurement-data id to its injection container
                    // and that container's signals provider. Injections without a provider are
                    // skipped.
                    var injectionContainer = this.Provider.GetInjection(measDataId);
                    var signalProvider = this.Provider.GetSignalsProvider(injectionContainer);

                    if (signalProvider == null)
                    {
                        continue;
                    }

                    var signalIsList =
                        signalProvider.GetSignalIdsByType();

                    foreach (var signalId in signalIsList)
                    {
                        // A signal id returned by two providers keeps the first provider found.
                        this.signalsProviderDictionary.TryAdd(signalId, signalProvider);
                    }
                }
            }

        }

        private void CreateSingleInjectionCaches(Guid docId)
        {
            // Without a data root or MeasData, no child caches are created. The indexer then
            // returns null for every id.
            if (this.DataRoot == null ||
                this.DataRoot.MeasData == null)
            {
                return;
            }

            lock (SyncRoot)
            {
                // Only measurement-data entries without a child cache are taken, so repeated calls
                // add caches without replacing existing ones.
                var measDataList =
                    this.DataRoot.MeasData
                    .Where(injectionMeasDataType => !this.singleInjectionLookupCaches.ContainsKey(injectionMeasDataType.GetGuid()));

                foreach (InjectionMeasDataType injectionMeasDataType in measDataList)
                {
                    IInjectionResultType injectionResult;

                    // The first read of this property builds the results map. An injection with no
                    // result leaves injectionResult null on its container.
                    this.InjectionMeasDataResultDictionary.TryGetValue(
                        injectionMeasDataType.TryGetGuid(),
                        out injectionResult);

                    var injectionContainer = new InjectionContainer(injectionMeasDataType, this.DocId)
                    {
                        InjectionResult = injectionResult
                    };

                    // The constructor passes its docId argument here, and the indexer passes
                    // DocId.
                    var newSingleInjectionCache = new SingleInjectionLookupCache(docId, injectionContainer, this.Provider);

                    this.singleInjectionLookupCaches.TryAdd(
                        injectionMeasDataType.GetGuid(),
                        newSingleInjectionCache);
                }
            }
        }
    }
}
