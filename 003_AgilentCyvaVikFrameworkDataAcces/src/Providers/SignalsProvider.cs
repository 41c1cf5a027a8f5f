namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    using ISignalsProvider = Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces.ISignalsProvider;

    /// <summary>
    /// Provides access to the signals of an injection.
    /// </summary>
    internal class SignalsProvider : ProviderBase<IInjectionContainer>, ISignalsProvider
    {
        #region Fields

        /// <summary>
        /// The lookup cache.
        /// </summary>
        private readonly InjectionsProviderLookupCache lookupCache;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalsProvider"/> class.
        /// </summary>
        /// <param name="lookupCache">The lookup cache.</param>
        internal SignalsProvider(InjectionsProviderLookupCache lookupCache)
        {
            this.lookupCache = ParamValidator.CheckNotNull(lookupCache, "lookupCache");
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the parent Injection.
        /// </summary>
        /// <value>The parent Injection.</value>
        public IInjectionContainer ParentInjection
        {
            get
            {
                return DataRoot;
            }
        }

        /// <summary>
        /// Gets the peaks of all signal results of the containing Injection.
        /// </summary>
        /// <value>The Injection peaks.</value>
        public IEnumerable<IPeakType> Peaks
        {
            get
            {
                if (this.DataRoot.InjectionResult == null || this.DataRoot.InjectionResult.SignalResults == null)
                {
                    // With no injection result or no signal results, the caller gets a fresh empty
                    // list. Nothing is cached in that case.
                    return new List<IPeakType>();
                }

                // The query cache is keyed on the injection result, the document id and the
                // "Peaks" tag, so every provider on the same document shares the result until the
                // cache entry is dropped.
                var qi = new QueryItem(this.GetContext(this.DataRoot.InjectionResult), this.DocId, "Peaks");
                var peaks = GlobalQueryCache.Instance.TryGetQueryResult(qi) as IEnumerable<IPeakType>;

                if (peaks == null)
                {
                    // This is a deferred LINQ query, not a list. The cache holds the query itself,
                    // so each enumeration re-reads the current SignalResults and their Peaks.
                    // Signal results whose Peaks is null are skipped rather than throwing.
                    peaks = this.DataRoot.InjectionResult.SignalResults.Where(s => s.Peaks != null).SelectMany(s => s.Peaks);
                    GlobalQueryCache.Instance.AddQueryResult(qi, peaks);
                }

                return peaks;
            }
        }

        /// <summary>
        /// Gets the signal measurement data.
        /// </summary>
        /// <value>The signal measurement data.</value>
        public IEnumerable<ISignalType> SignalMeasData
        {
            get
            {
                return DataRoot.InjectionMeasData.Signals;
            }
        }

        /// <summary>
        /// Gets the signal results.
        /// </summary>
        /// <value>The signal results.</value>
        public IEnumerable<IInjectionSignalResultType> SignalResults
        {
            get
            {
                return DataRoot.InjectionResult.SignalResults;
            }
        }

        /// <summary>
        /// Gets the Signals for the containing Injection.
        /// </summary>
        /// <value>The Injection Signals.</value>
        public IEnumerable<ISignalContainer> Signals
        {
            get
            {
                return GetSignalDictionary().Values;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the lookup cache.
        /// </summary>
        /// <value>The lookup cache.</value>
        internal InjectionsProviderLookupCache LookupCache
        {
            get
            {
                return this.lookupCache;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Adds the noise period.
        /// </summary>
        /// <param name="noisePeriod">The noise period.</param>
        /// <param name="signal">The signal.</param>
        public void AddNoisePeriod(INoisePeriodType noisePeriod, ISignalContainer signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");
            noisePeriod = ParamValidator.CheckNotNull(noisePeriod, "noisePeriods");
            // A caller's implementation that is not a NoisePeriodType becomes null here, and that
            // null is what gets added to the list.
            NoisePeriodType np = noisePeriod as NoisePeriodType;

            // The guard runs before any signal result is created, so a refused modification leaves
            // the document untouched.
            this.CheckReadyForModifications();

            // must add a new SignalResult entry for this signal if it doesn't already exist
            if (signal.SignalResult == null)
            {
                // AddSignalResult registers the new result in the document index and also gives it
                // an empty Peaks list. It runs outside the lock.
                signal.SignalResult = this.AddSignalResult(signal.SignalMeasData);
            }

            lock (this.DataSyncRoot)
            {
                if (signal.SignalResult.NoisePeriods == null)
                {
                    signal.SignalResult.NoisePeriods = new List<NoisePeriodType>();
                }

                signal.SignalResult.NoisePeriods.Add(np);

                // Change tracking is done for the signal result, not for the noise period itself.
                this.UpdateObjectInfo(signal.SignalResult);
            }

            // The change is reported at the Processed level. Link and unlink operations on peaks
            // report Calculated, and ClearSignals reports Extracted.
            this.FinalizeDataModification(DataChangeLevel.Processed);
        }

        /// <summary>
        /// Adds the noise periods.
        /// </summary>
        /// <param name="noisePeriods">The noise periods.</param>
        /// <param name="signal">The signal.</param>
        public void AddNoisePeriods(IEnumerable<INoisePeriodType> noisePeriods, ISignalContainer signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");
            noisePeriods = ParamValidator.CheckNotNull(noisePeriods, "noisePeriods");

            this.CheckReadyForModifications();

            // must add a new SignalResult entry for this signal if it doesn't already exist
            if (signal.SignalResult == null)
            {
                signal.SignalResult = this.AddSignalResult(signal.SignalMeasData);
            }

            lock (this.DataSyncRoot)
            {
                if (signal.SignalResult.NoisePeriods == null)
                {
                    signal.SignalResult.NoisePeriods = new List<NoisePeriodType>();
                }

                foreach (INoisePeriodType np in noisePeriods)
                {
                    // Items that are not NoisePeriodType are added as null entries. An empty
                    // sequence still marks the signal result as modified and finalizes.
                    signal.SignalResult.NoisePeriods.Add(np as NoisePeriodType);
                }

                this.UpdateObjectInfo(signal.SignalResult);
            }

            this.FinalizeDataModification(DataChangeLevel.Processed);
        }

        /// <summary>
        /// Adds the peak.
        /// </summary>
        /// <param name="peak">The peak.</param>
        /// <param name="signal">The signal.</param>
        public void AddPeak(IPeakType peak, ISignalContainer signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");
            peak = ParamValidator.CheckNotNull(peak, "peak");

            // If the peak is not a PeakType this is null, and the null is both stored and indexed.
            var p = peak as PeakType;

            this.CheckReadyForModifications();

            // must add a new SignalResult entry for this signal if it doesn't already exist
            if (signal.SignalResult == null)
            {
                signal.SignalResult = this.AddSignalResult(signal.SignalMeasData);
            }

            lock (this.DataSyncRoot)
            {
                if (signal.SignalResult.Peaks == null)
                {
                    signal.SignalResult.Peaks = new List<PeakType>();
                }

                signal.SignalResult.Peaks.Add(p);

                this.UpdateObjectInfo(signal.SignalResult);
            }

            // The peak is registered in the document index under the signal result's "Peaks"
            // property. The property is found by reflection on the runtime type, so the name must
            // match that property.
            this.DocumentIndex.Add(p, signal.SignalResult, signal.SignalResult.GetType().GetProperty("Peaks"), true, signal.SignalResult.Peaks);

            // update the cache
            this.LookupCache.UpdateOnPeakChanges();

            // The lookup cache is refreshed before finalizing, so anything notified by the
            // finalize step already sees the new peak.
            this.FinalizeDataModification(DataChangeLevel.Processed);
        }

        /// <summary>
        /// Adds the peaks.
        /// </summary>
        /// <param name="peaks">The peaks.</param>
        /// <param name="signal">The signal.</param>
        /// <param name="clearExistingPeaks">if set to <c>true</c> [clear existing peaks].</param>
        public void AddPeaks(IEnumerable<IPeakType> peaks, ISignalContainer signal, bool clearExistingPeaks = true)
        {
            peaks = ParamValidator.CheckNotNull(peaks, "peaks");
            signal = ParamValidator.CheckNotNull(signal, "signal");

            this.CheckReadyForModifications();

            // The input is materialized up front, so a lazy sequence is enumerated only once. It
            // is enumerated before ClearPeaks runs, so a query over this signal's own peaks is
            // captured before they are removed.
            List<IPeakType> peaksList = peaks.ToList();

            // must add a new SignalResult entry for this signal if it doesn't already exist
            if (signal.SignalResult == null)
            {
                // A newly created signal result has no peaks, so clearing is skipped in that
                // branch even when clearExistingPeaks is true.
                signal.SignalResult = this.AddSignalResult(signal.SignalMeasData);
            }
            else if (clearExistingPeaks)
            {
                // ClearPeaks does its own modification check, cache update and finalize. When it
                // clears something, the caller sees two Processed finalizations from one call.
                this.ClearPeaks(signal);
            }

            foreach (IPeakType peak in peaksList)
            {
                // The lock is taken once per peak, so another thread can see a partly filled list
                // while this loop runs.
                lock (this.DataSyncRoot)
                {
                    if (signal.SignalResult.Peaks == null)
                    {
                        signal.SignalResult.Peaks = new List<PeakType>();
                    }

                    signal.SignalResult.Peaks.Add(peak as PeakType);
                    // Unlike AddPeak, the index entry is added inside the lock and uses the
                    // interface reference rather than the cast PeakType.
                    DocumentIndex.Add(peak, signal.SignalResult, signal.SignalResult.GetType().GetProperty("Peaks"), true, signal.SignalResult.Peaks);
                }
            }

            // update the cache
            LookupCache.UpdateOnPeakChanges();

            lock (this.DataSyncRoot)
            {
                this.UpdateObjectInfo(signal.SignalResult);
            }

            FinalizeDataModification(DataChangeLevel.Processed);
        }

        /// <summary>
        /// Adds the peak deletions.
        /// </summary>
        /// <param name="peakDeletions">The peak deletions.</param>
        /// <param name="signal">The signal.</param>
        public void AddPeakDeletions(IEnumerable<PeakDeletionType> peakDeletions, ISignalContainer signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");
            peakDeletions = ParamValidator.CheckNotNull(peakDeletions, "peakDeletions");

            // An empty input returns before the modification check, so no change is reported at
            // all.
            if (!peakDeletions.Any())
            {
                return;
            }

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                // Must add a new SignalMeasData entry for this signal if it doesn't already exist - should not happen
                if (signal.SignalMeasData.PeakDeletions == null)
                {
                    // Peak deletions belong to the measurement data, not to the signal result.
                    // That is why no signal result is created here and tracking targets
                    // SignalMeasData.
                    signal.SignalMeasData.PeakDeletions = new List<PeakDeletionType>();
                }

                foreach (PeakDeletionType peakDeletion in peakDeletions)
                {
                    signal.SignalMeasData.PeakDeletions.Add(peakDeletion);
                }

                this.UpdateObjectInfo(signal.SignalMeasData);
            }

            this.FinalizeDataModification(DataChangeLevel.Processed);
        }

        /// <summary>
        /// Clears the noise periods.
        /// </summary>
        /// <param name="signal">The signal.</param>
        public void ClearNoisePeriods(ISignalContainer signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");
            // Here nothing counts as a change: a missing result or a missing list returns before
            // the modification check.
            if (signal.SignalResult == null || signal.SignalResult.NoisePeriods == null)
            {
                return;
            }

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                // The list is emptied but kept, and UpdateObjectInfo is not called here, unlike
                // the add methods.
                signal.SignalResult.NoisePeriods.Clear();
            }

            this.FinalizeDataModification(DataChangeLevel.Processed);
        }

        /// <summary>
        /// Clears the peaks.
        /// </summary>
        /// <param name="signal">The signal.</param>
        public void ClearPeaks(ISignalContainer signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");
            if (signal.SignalResult == null)
            {
                return;
            }

            this.CheckReadyForModifications();
            bool peaksCleared;
            lock (this.DataSyncRoot)
            {
                // PeakTools reports whether anything was removed. The cache refresh and finalize
                // run only in that case, so clearing an already empty signal raises no change.
                peaksCleared = PeakTools.ClearPeaks(signal.SignalResult, this.DocumentIndex);
                if (peaksCleared)
                {
                    this.UpdateObjectInfo(signal.SignalResult);
                }
            }

            if (peaksCleared)
            {
                // update the cache
                this.LookupCache.UpdateOnPeakChanges();

                this.FinalizeDataModification(DataChangeLevel.Processed);
            }
        }

        /// <summary>
        /// Clears the peak deletions.
        /// </summary>
        /// <param name="signal">The signal.</param>
        public void ClearPeakDeletions(ISignalContainer signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");
            if (signal.SignalMeasData == null || signal.SignalMeasData.PeakDeletions == null)
            {
                return;
            }

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                signal.SignalMeasData.PeakDeletions.Clear();
                // The list is set back to null after clearing, so a later AddPeakDeletions creates
                // a new list.
                signal.SignalMeasData.PeakDeletions = null;
            }

            this.FinalizeDataModification(DataChangeLevel.Processed);
        }

        /// <summary>
        /// Clears the signals.
        /// </summary>
        public void ClearSignals()
        {
            if (DataRoot.InjectionMeasData == null || DataRoot.InjectionMeasData.Signals == null)
            {
                return;
            }

            CheckReadyForModifications();

            lock (DataSyncRoot)
            {
                // Peaks are cleared first, one signal at a time, so their document index entries
                // are removed before the signal collections are replaced. Each ClearPeaks call
                // re-enters DataSyncRoot and may finalize on its own.
                foreach (ISignalContainer s in this.GetSignalsByType(SignalTypeFilters.Chromatograms))
                {
                    this.ClearPeaks(s);
                }

                // Only chromatogram signals had their peaks cleared. Peaks on other signal types
                // are dropped along with the collection, without any index cleanup.
                DataRoot.InjectionMeasData.Signals = new List<SignalType>();
                if (DataRoot.InjectionResult != null)
                {
                    DataRoot.InjectionResult.SignalResults = new List<InjectionSignalResultType>();
                }
            }

            // update the cache
            LookupCache.UpdateOnSignalChanges();

            // Reported as Extracted because measurement data is removed, not just processing
            // results.
            this.FinalizeDataModification(DataChangeLevel.Extracted);
        }

        /// <summary>
        /// Gets the raw chrom data.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="workAreaName">Name of the work area.</param>
        /// <param name="signalId">The signal id.</param>
        /// <returns>IChromData.</returns>
        public IChromData GetRawChromData(IStorageProvider storageProvider, string workAreaName, Guid signalId)
        {
            // Find is List<T>.Find. It throws if InjectionMeasData is null, and it returns the
            // first match only.
            SignalType sig = DataRoot.InjectionMeasData.Signals.Find(s => EqualsId(s, signalId));
            if (sig != null && sig.IsChromatogram())
            {
                return AcamlSignalLoaderManager.AcamlSignalLoader.LoadChromatogram(storageProvider, workAreaName, this.DocId, sig);
            }

            return null;
        }

        /// <summary>
        /// Gets the raw chrom data.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="workAreaName">Name of the work area.</param>
        /// <param name="signalName">Name of the signal.</param>
        /// <returns>IChromData.</returns>
        public IChromData GetRawChromData(IStorageProvider storageProvider, string workAreaName, string signalName)
        {
            // No null check is done on the match. An unknown name passes a null signal to the
            // loader. The name comparison is case-sensitive and throws if a signal's Name is null.
            ISignalType sig = DataRoot.InjectionMeasData.Signals.FirstOrDefault(s => s.Name.Equals(signalName) && s.IsChromatogram());

            return AcamlSignalLoaderManager.AcamlSignalLoader.LoadChromatogram(storageProvider, workAreaName, this.DocId, sig);
        }

        /// <summary>
        /// Gets the signal.
        /// </summary>
        /// <param name="signalId">The signal id.</param>
        /// <returns>ISignalContainer.</returns>
        public ISignalContainer GetSignal(Guid signalId)
        {
            SignalType sig = DataRoot.InjectionMeasData.Signals.Find(s => EqualsId(s, signalId));
            if (sig != null)
            {
                return this.GetSignal(sig);
            }

            return null;
        }

        /// <summary>
        /// Gets the <see cref="ISignalContainer"/> associated with the specified <see cref="ISignalType"/> .
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <returns>ISignalContainer.</returns>
        public ISignalContainer GetSignal(ISignalType signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");
            IInjectionSignalResultType res;
            // A missing entry leaves res null, so the container is still returned, just without a
            // signal result.
            this.LookupCache.SignalMeasDataResultDictionary.TryGetValue(signal.GetGuid(), out res);

            // A new container is built on every call. Callers should not rely on reference
            // identity between calls.
            ISignalContainer container = new SignalContainer(signal, this.DocId) { SignalResult = res };
            return container;
        }

        /// <summary>
        /// Gets the signal IDs by type.
        /// </summary>
        /// <param name="typeFilters">The type filters.</param>
        /// <returns>IEnumerable{Guid}.</returns>
        public IEnumerable<Guid> GetSignalIdsByType(SignalTypeFilters typeFilters)
        {
            IEnumerable<ISignalType> sigMeasData = this.GetSignalMeasData(typeFilters);

            // The query is deferred. It reads the signal list when enumerated, not when this
            // method is called.
            var ids = from s in sigMeasData where s != null select s.GetGuid();

            return ids;
        }

        /// <summary>
        /// Gets the signals by type.
        /// </summary>
        /// <param name="signalTypeFilters">The signal type filters.</param>
        /// <returns>IEnumerable{ISignalContainer}.</returns>
        public IEnumerable<ISignalContainer> GetSignalsByType(SignalTypeFilters signalTypeFilters = SignalTypeFilters.Chromatograms)
        {
            IEnumerable<ISignalType> sigMeasData = this.GetSignalMeasData(signalTypeFilters);
            // Each match is looked up again by id through Find, so a filter over n signals costs
            // O(n²).
            var signals = from s in sigMeasData where s != null select this.GetSignal(s.GetGuid());
            return signals;
        }

        /// <summary>
        /// Gets the spectra data.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="workAreaName">Name of the work area.</param>
        /// <param name="signalId">The signal id.</param>
        /// <returns>ISpectraData.</returns>
        public ISpectraData GetSpectraData(IStorageProvider storageProvider, string workAreaName, Guid signalId)
        {
            SignalType sig = DataRoot.InjectionMeasData.Signals.Find(s => EqualsId(s, signalId));
            if (sig == null || !sig.IsSpectraMatrix())
            {
                return null;
            }

            return AcamlSignalLoaderManager.AcamlSignalLoader.LoadSpectra(storageProvider, workAreaName, this.DocId, sig);
        }

        /// <summary>
        /// Gets the spectra data.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="workAreaName">Name of the work area.</param>
        /// <param name="signalName">Name of the signal.</param>
        /// <returns>ISpectraData.</returns>
        public ISpectraData GetSpectraData(IStorageProvider storageProvider, string workAreaName, string signalName)
        {
            ISignalType sig = DataRoot.InjectionMeasData.Signals.FirstOrDefault(s => s.Name.Equals(signalName) && s.IsSpectraMatrix());
            if (sig != null)
            {
                return AcamlSignalLoaderManager.AcamlSignalLoader.LoadSpectra(storageProvider, workAreaName, this.DocId, sig);
            }

            return null;
        }

        /// <summary>
        /// Links the signal to peak.
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <param name="peak">The peak.</param>
        public void LinkSignalToPeak(ISignalContainer signal, IPeakType peak)
        {
            peak = ParamValidator.CheckNotNull(peak, "peak");
            signal = ParamValidator.CheckNotNull(signal, "signal");

            CheckReadyForModifications();

            // The container is created without the lock, and so is the Signal_IDs list below. Only
            // UpdateObjectInfo is guarded.
            if (peak.AssociatedSpectra == null)
            {
                peak.AssociatedSpectra = new AssociatedSpectraType { Signal_IDs = new List<SignalRefType>() };
            }

            string signalId = signal.Id;

            // Do not add the same signal more than once
            if (peak.AssociatedSpectra.Signal_IDs.Exists(s => s.Id == signalId))
            {
                return;
            }

            var sigRef = new SignalRefType { Id = signalId };

            peak.AssociatedSpectra.Signal_IDs.Add(sigRef);
            

            // add the new added signal ref to the document index
            this.DocumentIndex.Add(
                sigRef, peak.AssociatedSpectra, peak.AssociatedSpectra.GetType().GetProperty("Signal_IDs"), true, peak.AssociatedSpectra.Signal_IDs);

            // update the lookup cache
            this.LookupCache.UpdateOnPeakChanges();

            lock (this.DataSyncRoot)
            {
                this.UpdateObjectInfo(peak);
            }

            this.FinalizeDataModification(DataChangeLevel.Calculated);
        }

        /// <summary>
        /// Unlinks all signals from peak.
        /// </summary>
        /// <param name="peak">The peak.</param>
        public void UnlinkAllSignalsFromPeak(IPeakType peak)
        {
            peak = ParamValidator.CheckNotNull(peak, "peak");

            CheckReadyForModifications();

            // The check comes after CheckReadyForModifications, so a peak with no links still has
            // to pass the modification guard.
            if (peak.AssociatedSpectra == null || peak.AssociatedSpectra.Signal_IDs == null)
            {
                return;
            }

            // Every ref is removed from the index before AssociatedSpectra is dropped. Otherwise
            // the index would keep refs to objects that are gone.
            foreach (SignalRefType signalRef in peak.AssociatedSpectra.Signal_IDs)
            {
                this.DocumentIndex.RemoveFromDependencyList(signalRef);
            }

            peak.AssociatedSpectra = null;

            // update the lookup cache
            this.LookupCache.UpdateOnPeakChanges();

            lock (this.DataSyncRoot)
            {
                this.UpdateObjectInfo(peak);
            }

            this.FinalizeDataModification(DataChangeLevel.Calculated);
        }

        /// <summary>
        /// Unlinks the signal from peak.
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <param name="peak">The peak.</param>
        public void UnlinkSignalFromPeak(ISignalContainer signal, IPeakType peak)
        {
            peak = ParamValidator.CheckNotNull(peak, "peak");
            signal = ParamValidator.CheckNotNull(signal, "signal");

            CheckReadyForModifications();

            if (peak.AssociatedSpectra == null || peak.AssociatedSpectra.Signal_IDs == null)
            {
                return;
            }

            string signalId = signal.Id;
            // Only the first ref with a matching Id is removed. Any duplicate added by other paths
            // stays.
            SignalRefType signalRefType = peak.AssociatedSpectra.Signal_IDs.FirstOrDefault(s => s.Id == signalId);
            if (signalRefType == null)
            {
                return;
            }

            peak.AssociatedSpectra.Signal_IDs.Remove(signalRefType);
            

            // remove the signal ref from the document index
            this.DocumentIndex.RemoveFromDependencyList(signalRefType);

            // remove from the cache
            this.LookupCache.UpdateOnPeakChanges();

            lock (this.DataSyncRoot)
            {
                this.UpdateObjectInfo(peak);
            }

            this.FinalizeDataModification(DataChangeLevel.Calculated);
        }

        /// <summary>
        /// Updates the peak.
        /// </summary>
        /// <param name="peak">The peak.</param>
        /// <param name="signal">The signal.</param>
        public void UpdatePeak(IPeakType peak, ISignalContainer signal)
        {
            peak = ParamValidator.CheckNotNull(peak, "peak");
            signal = ParamValidator.CheckNotNull(signal, "signal");

            // A signal without a result returns silently. UpdatePeak never creates a result,
            // unlike AddPeak.
            if (signal.SignalResult == null)
            {
                return;
            }

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                // find the peak
                PeakType foundpeaktype = signal.SignalResult.Peaks == null ? null : signal.SignalResult.Peaks.FirstOrDefault(
                    p => p.GetGuid().Equals(peak.GetGuid()));

                // if the peak is not found, it should be added (though this may not happen during normal scenarios)
                if (foundpeaktype == null)
                {
                    // AddPeak re-enters DataSyncRoot, which is allowed because the lock is
                    // reentrant. It then finalizes by itself.
                    this.AddPeak(peak, signal);
                }
                else
                {
                    PeakTools.UpdatePeak(peak, signal.SignalResult);
                    this.UpdateObjectInfo(signal.SignalResult);

                    this.FinalizeDataModification(DataChangeLevel.Processed);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the metadata changes.
        /// </summary>
        /// <param name="injectionMetaData">The injection meta data.</param>
        protected override void ApplyMetadataChanges(IInjectionMetaData injectionMetaData)
        {
        }

        /// <summary>
        /// Gets the context.
        /// </summary>
        /// <param name="localContext">The local context.</param>
        /// <returns>System.Object.</returns>
        protected override object GetContext(object localContext = null)
        {
            // Query cache entries are keyed on this context. When no local context is given, the
            // whole injection container is the key.
            return localContext ?? this.DataRoot;
        }

        /// <summary>
        /// Subclasses the initialize.
        /// </summary>
        /// <param name="docId">The doc id.</param>
        /// <param name="dataRoot">The data root.</param>
        protected sealed override void SubClassInitialize(Guid docId, IInjectionContainer dataRoot)
        {
            this.DataRoot = dataRoot;
        }

        /// <summary>
        /// Updates the metadata.
        /// </summary>
        /// <param name="injectionMetaData">The injection meta data.</param>
        protected override void UpdateMetadata(IInjectionMetaData injectionMetaData)
        {
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Creates the signal type filter predicate.
        /// </summary>
        /// <param name="signalTypeFilters">The signal type filters.</param>
        /// <returns>System.Func{ISignalType, System.Boolean}.</returns>
        private static Func<ISignalType, bool> CreateSignalTypeFilterPredicate(SignalTypeFilters signalTypeFilters)
        {
            switch (signalTypeFilters)
            {
                // Zero means no filter. The caller gets every signal, as it does for any unknown
                // filter value.
                case 0:
                    return null;
                case SignalTypeFilters.Chromatograms:
                    // The switch matches single values only. Combined flag values fall to default
                    // and return all signals unfiltered.
                    return s => s.IsChromatogram();
                case SignalTypeFilters.ExtractedChromatograms:
                    return s => s.IsExtractedChromatogram();
                case SignalTypeFilters.Spectra:
                    return s => s.IsSpectraMatrix();
                case SignalTypeFilters.ExtractedSpectra:
                    return s => s.IsExtractedSpectrum();
                case SignalTypeFilters.InstrumentCurve:
                    return s => s.IsInstrumentCurve();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Adds the signal result.
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <returns>IInjectionSignalResultType.</returns>
        private IInjectionSignalResultType AddSignalResult(ISignalType signal)
        {
            // This throws if InjectionResult itself is null. Only a missing SignalResults list is
            // created here.
            if (DataRoot.InjectionResult.SignalResults == null)
            {
                DataRoot.InjectionResult.SignalResults = new List<InjectionSignalResultType>();
            }

            // Each call creates a new result with a fresh GUID. It does not check whether the
            // signal already has one.
            var id = Guid.NewGuid();
            var signalResult = ObjectFactory.CreateInjectionSignalResult(id, signal.GetGuid(), null);
            signalResult.Peaks = new List<PeakType>();

            DataRoot.InjectionResult.SignalResults.Add(signalResult as InjectionSignalResultType);

            // The result is indexed under the "SignalResults" property, found by reflection on the
            // runtime type of InjectionResult.
            DocumentIndex.Add(
                signalResult, DataRoot.InjectionResult, DataRoot.InjectionResult.GetType().GetProperty("SignalResults"), true, DataRoot.InjectionResult.SignalResults);

            return signalResult;
        }

        /// <summary>
        /// Gets the signal dictionary.
        /// </summary>
        /// <returns>IDictionary{System.Guid, ISignalContainer}.</returns>
        private IDictionary<Guid, ISignalContainer> GetSignalDictionary()
        {
            if (DataRoot.InjectionMeasData == null || DataRoot.InjectionMeasData.Signals == null) // check this because no measdata causes an exception while creating the diff
            {
                return new Dictionary<Guid, ISignalContainer>();
            }

            // note that the generated dictionary is stored as is into the global query cache - the reason for this is that 
            // the ISignalInfo generated by the dictionary has the some restrictions in its lifecycle.
            var qi = new QueryItem(this.GetContext(this.DataRoot.InjectionMeasData), this.DocId, "GetSignalDictionary");
            var sigDict = GlobalQueryCache.Instance.TryGetQueryResult(qi) as IDictionary<Guid, ISignalContainer>;

            if (sigDict == null)
            {
                sigDict = (from s in DataRoot.InjectionMeasData.Signals
                           select this.GetSignal(s)
                           into sc where sc != null select sc).ToDictionary(sc => sc.GetGuid(), sc => sc);
                GlobalQueryCache.Instance.AddQueryResult(qi, sigDict);
            }

            return sigDict;
        }

        /// <summary>
        /// Gets the type of the signal meas data by <see cref="ISignalType"/> .
        /// </summary>
        /// <param name="signalTypeFilters">The signal type filters.</param>
        /// <returns>IEnumerable{ISignalType}.</returns>
        private IEnumerable<ISignalType> GetSignalMeasData(SignalTypeFilters signalTypeFilters = SignalTypeFilters.Chromatograms)
        {
            // A null Signals list gives an empty sequence, but a null InjectionMeasData throws.
            List<SignalType> allsignals = DataRoot.InjectionMeasData.Signals ?? new List<SignalType>();
            Func<ISignalType, bool> predicate = CreateSignalTypeFilterPredicate(signalTypeFilters);

            if (predicate != null)
            {
                return allsignals.Where(predicate);
            }

            return allsignals;
        }

        /// <summary>
        /// Determines whether the signal has the specified identifier.
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <param name="id">The identifier.</param>
        /// <returns>True or False</returns>
        private static bool EqualsId(IObjectBaseType signal, Guid id)
        {
            return signal.GetGuid() == id;
        }

        #endregion
    }
}
