namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// Provides signal prefetching
    /// </summary>
    internal sealed class SignalPrefetcher : IDisposable
    {
        /// <summary>
        /// Current index in list of injection IDs
        /// </summary>
        private int currentIndex;

        /// <summary>
        /// Provides access to an ACAML document with injections
        /// </summary>
        private InjectionsProvider injectionsProvider;

        /// <summary>
        /// list of injection Ids that are prefetched
        /// </summary>
        private List<AcamlInjectionId> injectionOrder = new List<AcamlInjectionId>();

        /// <summary>
        /// Document ID of last prefetch
        /// </summary>
        private Guid lastDocId;

        /// <summary>
        /// Index of last prefetch
        /// </summary>
        private int lastIndex = -1;

        /// <summary>
        /// Number of prefetched signals
        /// </summary>
        private int numPrefetchedSignals;

        /// <summary>
        /// Signal prefetcher task
        /// </summary>
        private Task prefetchTask;

        /// <summary>
        /// Cancellation token for signal prefetcher task
        /// </summary>
        private CancellationToken token;

        /// <summary>
        /// Cancellation token source for signal prefetcher task
        /// </summary>
        private CancellationTokenSource tokenSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalPrefetcher"/> class.
        /// </summary>
        internal SignalPrefetcher()
        {
            // Guid.Empty marks that no document has been prefetched yet, so the first trigger with
            // a valid index always differs from it and starts a prefetch.
            this.lastDocId = Guid.Empty;
            // Upper bound on signals loaded per prefetch run; the loop in Prefetch stops once the
            // shared counter reaches it.
            this.MaxPrefetchedSignals = 10000;
            // A jump of more than 40 injections from the last trigger index restarts prefetching;
            // smaller moves within the same document reuse the running task.
            this.TriggerIgnoreThreshold = 40;
        }

        /// <summary>
        /// Gets or sets the maximum number of signals to prefetch
        /// </summary>
        internal int MaxPrefetchedSignals { get; set; }

        /// <summary>
        /// Gets or sets the trigger ignore threshold
        /// </summary>
        internal int TriggerIgnoreThreshold { get; set; }

        /// <summary>
        /// Free the resources used by this instance
        /// </summary>
        public void Dispose()
        {
            if (this.tokenSource != null)
            {
                this.tokenSource.Dispose();
            }
        }

        /// <summary>
        /// Cancels the prefetch task and waits while it gets cancelled
        /// </summary>
        internal void CancelPrefetching()
        {
            // State is reset before cancelling so the next trigger always sees a changed document
            // and a non-positive last index, and so it starts a fresh run.
            this.lastDocId = Guid.Empty;
            this.lastIndex = -1;
            // Dropping the cached provider makes the next run fetch one for its own document
            // rather than reuse a stale one.
            this.injectionsProvider = null;
            this.numPrefetchedSignals = 0;
            if (this.prefetchTask != null)
            {
                this.tokenSource.Cancel();

                try
                {
                    // Waiting blocks the caller until the background loop has stopped, so the
                    // fields reset above cannot be changed again by the old task afterwards.
                    this.prefetchTask.Wait();
                }
                catch (AggregateException ae)
                {
                    // Cancellation surfaces as OperationCanceledException inside the
                    // AggregateException and is expected here; only other failures are logged, and
                    // none are rethrown.
                    foreach (Exception e in ae.InnerExceptions)
                    {
                        var oce = e as OperationCanceledException;
                        if (oce == null)
                        {
                            TraceDataAccess.Log.Exception(e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Triggers prefetching
        /// </summary>
        /// <param name="storageProvider"> Provides access to storage operations </param>
        /// <param name="workAreaName"> The work area name </param>
        /// <param name="acamlInjectionIds"> Provides a lit of Acaml injection IDs </param>
        /// <param name="index"> The index </param>
        internal void TriggerPrefetching(
            IStorageProvider storageProvider,
            string workAreaName,
            IEnumerable<AcamlInjectionId> acamlInjectionIds,
            int index)
        {
            List<AcamlInjectionId> injectionIds = acamlInjectionIds.ToList();

            // An index past the end of the list leaves the document ID at Guid.Empty; Prefetch
            // then finds the index out of range and loads nothing.
            Guid currentDocId = Guid.Empty;
            if (injectionIds.Count() > index)
            {
                currentDocId = injectionIds.ElementAt(index).AcamlDocId;
            }

            // Restart when the document changes, when there was no earlier trigger or it was at
            // index 0, or when the index moved more than TriggerIgnoreThreshold. For example, with
            // the last index 10 and threshold 40, index 51 restarts and index 50 does not.
            if (this.lastDocId != currentDocId || this.lastIndex <= 0 || Math.Abs(index - this.lastIndex) > this.TriggerIgnoreThreshold)
            {
                // On a single-processor machine no background prefetch is started at all.
                if (Environment.ProcessorCount > 1)
                {
                    this.CancelPrefetching();
                    this.injectionOrder = injectionIds.ToList();
                    this.lastDocId = currentDocId;
                    this.currentIndex = index;
                    this.lastIndex = index;
                    this.tokenSource = new CancellationTokenSource();
                    this.token = this.tokenSource.Token;
                    // The lambda reads this.token when it runs, so the token is assigned before
                    // the task is started.
                    this.prefetchTask = Task.Factory.StartNew(() => this.Prefetch(storageProvider, workAreaName, this.token), this.token);
                }
            }
        }

        /// <summary>
        /// Loads the chromatograms for the given signals
        /// </summary>
        /// <param name="storageProvider"> Provides access to storage operations </param>
        /// <param name="workAreaName"> The work area name </param>
        /// <param name="signals"> A list of signals </param>
        /// <param name="docId"> The docId </param>
        private void LoadChromatograms(IStorageProvider storageProvider, string workAreaName, IEnumerable<ISignalType> signals, Guid docId)
        {
            // Only non-null results are counted. The LINQ query is lazy, so the loads actually run
            // inside Count().
            IEnumerable<IChromData> list = signals.Where(s => s.IsChromatogram()).Select(
                signal => AcamlSignalLoaderManager.AcamlSignalLoader.LoadChromatogram(storageProvider, workAreaName, docId, signal)).Where(chromData => chromData != null);

            Interlocked.Add(ref this.numPrefetchedSignals, list.Count());
        }

        /// <summary>
        /// Loads the extracted chromatograms for the given signals
        /// </summary>
        /// <param name="storageProvider"> Provides access to storage operations </param>
        /// <param name="workAreaName"> The work area name </param>
        /// <param name="signals"> A list of signals </param>
        /// <param name="docId"> The docId </param>
        private void LoadExtractedChromatograms(IStorageProvider storageProvider, string workAreaName, IEnumerable<ISignalType> signals, Guid docId)
        {
            // Extraction needs the MS spectra matrix signal as its source; without one, nothing is
            // extracted for this injection.
            ISignalType spectraData = signals.FirstOrDefault(s => !string.IsNullOrEmpty(s.DetectorName) && s.DetectorName.Equals("ms", StringComparison.OrdinalIgnoreCase) && s.IsSpectraMatrix());

            if (spectraData == null)
            {
                return;
            }

            var serializer = new ObjectXmlSerializer<ChromatogramExtractionParameters>();

            // Both plain and extracted chromatogram signals qualify, as long as they carry
            // serialized extraction parameters.
            IEnumerable<IChromData> list =
                signals.Where(s => !string.IsNullOrEmpty(s.ExtractionParameters) && (s.IsChromatogram() || s.IsExtractedChromatogram())).Select(
                signal =>
                AcamlSignalLoaderManager.AcamlSignalLoader.ExtractChromatogram(
                    storageProvider,
                    workAreaName,
                    docId,
                    spectraData,
                    signal,
                    serializer.Deserialize(signal.ExtractionParameters))).Where(chromData => chromData != null);

            Interlocked.Add(ref this.numPrefetchedSignals, list.Count());
        }

        /// <summary>
        /// Loads the extracted spectra for the given signals
        /// </summary>
        /// <param name="storageProvider"> Provides access to storage operations </param>
        /// <param name="workAreaName"> The work area name </param>
        /// <param name="signals"> A list of signals </param>
        /// <param name="docId"> The docId </param>
        private void LoadExtractedSpectra(IStorageProvider storageProvider, string workAreaName, IEnumerable<ISignalType> signals, Guid docId)
        {
            // Spectrum extraction uses the same MS spectra matrix source as chromatogram
            // extraction.
            ISignalType spectraData = signals.FirstOrDefault(s => !string.IsNullOrEmpty(s.DetectorName) && s.DetectorName.Equals("ms", StringComparison.OrdinalIgnoreCase) && s.IsSpectraMatrix());

            if (spectraData == null)
            {
                return;
            }

            var serializer = new ObjectXmlSerializer<SpectrumExtractionParameters>();

            // The query is lazy, so deserialization and extraction run inside Count() below.
            IEnumerable<ISpectrumData> list =
                signals.Where(s => !string.IsNullOrEmpty(s.ExtractionParameters) && s.IsExtractedSpectrum()).Select(
                signal =>
                AcamlSignalLoaderManager.AcamlSignalLoader.ExtractSpectrum(
                    storageProvider,
                    workAreaName,
                    docId,
                    spectraData,
                    signal,
                    serializer.Deserialize(signal.ExtractionParameters))).Where(spectrumData => spectrumData != null);

            Interlocked.Add(ref this.numPrefetchedSignals, list.Count());
        }

        /// <summary>
        /// Loads the signals corresponding to the given injection ID
        /// </summary>
        /// <param name="storageProvider"> Provides access to storage operations </param>
        /// <param name="workAreaName"> The work area name </param>
        /// <param name="acamlInjectionId"> Injection ID </param>
        /// <param name="cancellationToken"> Cancellation token to cancel the task </param>
        private void LoadSignals(IStorageProvider storageProvider, string workAreaName, AcamlInjectionId acamlInjectionId, CancellationToken cancellationToken)
        {
            // Checking here lets cancellation stop the work between the upward and downward loads
            // in one loop pass.
            cancellationToken.ThrowIfCancellationRequested();

            // One provider is kept and reused while consecutive injections share a document; it is
            // replaced only when the document ID changes.
            if (this.injectionsProvider == null || !this.injectionsProvider.DocId.Equals(acamlInjectionId.AcamlDocId))
            {
                this.injectionsProvider = DataProviderFactory.Instance.GetProvider<InjectionsProvider>(acamlInjectionId.AcamlDocId);
            }

            IInjectionMeasDataType injectionMeasData = this.injectionsProvider.MeasData.FirstOrDefault(
                m => m.GetGuid() == acamlInjectionId.InjectionId);

            if (injectionMeasData == null || injectionMeasData.Signals == null)
            {
                return;
            }

            // Each loader adds to numPrefetchedSignals, and that count ends the loop in Prefetch
            // once it reaches MaxPrefetchedSignals.
            this.LoadChromatograms(storageProvider, workAreaName, injectionMeasData.Signals, acamlInjectionId.AcamlDocId);
            this.LoadExtractedChromatograms(storageProvider, workAreaName, injectionMeasData.Signals, acamlInjectionId.AcamlDocId);
            this.LoadExtractedSpectra(storageProvider, workAreaName, injectionMeasData.Signals, acamlInjectionId.AcamlDocId);
        }

        /// <summary>
        /// Prefetches signal data
        /// </summary>
        /// <param name="storageProvider"> Provides access to storage operations </param>
        /// <param name="workAreaName"> The work area name </param>
        /// <param name="cancellationToken"> Cancellation token to cancel the task </param>
        private void Prefetch(IStorageProvider storageProvider, string workAreaName, CancellationToken cancellationToken)
        {
            // The injection being viewed is not loaded itself; loading expands outward from it.
            if (this.currentIndex >= 0 && this.currentIndex < this.injectionOrder.Count)
            {
                var indexUp = this.currentIndex + 1;
                var indexDown = this.currentIndex - 1;
                // Injections are loaded alternately above and below the current one, nearest
                // first. For example, from index 5 the order is 6, 4, 7, 3 and so on. The loop
                // stops at the signal limit, when both ends are reached, or when the global
                // chromatogram cache reports it is full.
                while (this.numPrefetchedSignals < this.MaxPrefetchedSignals && (indexUp < this.injectionOrder.Count || indexDown >= 0) && !GlobalRawDataCache.Instance.ChromDataCache.IsCacheFull)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    if (indexUp < this.injectionOrder.Count)
                    {
                        this.LoadSignals(storageProvider, workAreaName, this.injectionOrder[indexUp], cancellationToken);
                        indexUp++;
                    }

                    if (indexDown >= 0)
                    {
                        this.LoadSignals(storageProvider, workAreaName, this.injectionOrder[indexDown], cancellationToken);
                        indexDown--;
                    }
                }
            }
        }
    }
}
