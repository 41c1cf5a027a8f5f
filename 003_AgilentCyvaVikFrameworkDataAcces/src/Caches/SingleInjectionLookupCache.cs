/*
 * Builds lookup tables over one injection's results on demand: compound name to injection
 * compounds, injection compound ID to peak references, peak ID to identifying compounds, peak ID
 * to peak, and signal ID to signal result. Each internal property rebuilds its table under
 * SyncRoot when it is empty or its DirtyStates flag is set, then returns a read-only wrapper.
 * Clear empties the tables and sets every recorded flag. The UpdateOn methods empty only the
 * tables tied to a change, and only while the provider is in a processing transaction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    internal sealed class SingleInjectionLookupCache : ProviderLookupCacheBase<IInjectionContainer, IInjectionsProvider>
    {
        /// <summary>
        /// Compound name to every injection compound with that name, in the order the compounds
        /// appear.
        /// </summary>
        private readonly IDictionary<string, List<IInjectionCompoundType>> compoundInjectionCompoundsDictionary;

        /// <summary>
        /// Compound name to the peak references of the last injection compound with that name;
        /// filled together with injectionCompoundPeaksDictionary.
        /// </summary>
        private readonly IDictionary<string, List<IPeakRefType>> compoundPeaksDictionary;

        /// <summary>
        /// Injection compound GUID to the peak references of its identification.
        /// </summary>
        private readonly IDictionary<Guid, List<IPeakRefType>> injectionCompoundPeaksDictionary;

        private readonly IDictionary<Guid, Guid> injectionSetupResultSetSetupDictionary;

        /// <summary>
        /// Peak ID to the injection compounds whose identification refers to that peak, each
        /// compound listed once per peak.
        /// </summary>
        private readonly IDictionary<Guid, List<IInjectionCompoundType>> peakInjectionCompoundsDictionary;

        private readonly IDictionary<Guid, List<IPeakType>> signalPeaksDictionary;
        /// <summary>
        /// Not readonly, because BuildPeakDictionary replaces it with a new dictionary instead of
        /// refilling it.
        /// </summary>
        private IDictionary<Guid, IPeakType> peakDictionary;
        /// <summary>
        /// Also replaced rather than refilled, so a wrapper handed out earlier keeps showing the
        /// old dictionary.
        /// </summary>
        private IDictionary<Guid, IInjectionSignalResultType> signalMeasDataResultDictionary;
        internal SingleInjectionLookupCache(Guid docId, IInjectionContainer dataRoot, IInjectionsProvider provider)
            : base(docId, dataRoot, provider)
        {
            signalPeaksDictionary = new Dictionary<Guid, List<IPeakType>>();
            signalMeasDataResultDictionary = new Dictionary<Guid, IInjectionSignalResultType>();

            compoundPeaksDictionary = new Dictionary<string, List<IPeakRefType>>();
            peakInjectionCompoundsDictionary = new Dictionary<Guid, List<IInjectionCompoundType>>();
            compoundInjectionCompoundsDictionary = new Dictionary<string, List<IInjectionCompoundType>>();
            injectionCompoundPeaksDictionary = new Dictionary<Guid, List<IPeakRefType>>();
            injectionSetupResultSetSetupDictionary = new Dictionary<Guid, Guid>();

            peakDictionary = new Dictionary<Guid, IPeakType>();
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "Internal use only. Required to return data structure representing 1:n relationship")]
        internal ReadOnlyDictionary<string, List<IInjectionCompoundType>> CompoundInjectionCompoundsDictionary
        {
            get
            {
                // The first read for a key adds its flag as true, so the first access always
                // builds; later reads rebuild only when the table is empty or Clear has set the
                // flag. The wrapper shares the live dictionary and its inner lists, so later
                // clears show through it.
                var methodName = GetMethodName();
                lock (SyncRoot)
                {
                    if (!DirtyStates.ContainsKey(methodName)) DirtyStates.Add(methodName, true);
                    if (compoundInjectionCompoundsDictionary.Count == 0 || DirtyStates[methodName])
                    {
                        BuildCompoundInjectionCompoundsDictionary();
                        DirtyStates[methodName] = false;
                    }

                    return new ReadOnlyDictionary<string, List<IInjectionCompoundType>>(compoundInjectionCompoundsDictionary);
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "Internal use only. Required to return data structure representing 1:n relationship")]
        internal ReadOnlyDictionary<Guid, IPeakType> PeakDictionary
        {
            get
            {
                var methodName = GetMethodName();
                lock (SyncRoot)
                {
                    if (!DirtyStates.ContainsKey(methodName)) DirtyStates.Add(methodName, true);
                    if (peakDictionary.Count == 0 || DirtyStates[methodName])
                    {
                        BuildPeakDictionary();
                        DirtyStates[methodName] = false;
                    }

                    return new ReadOnlyDictionary<Guid, IPeakType>(peakDictionary);
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "Internal use only. Required to return data structure representing 1:n relationship")]
        internal ReadOnlyDictionary<Guid, List<IPeakRefType>> InjectionCompoundPeaksDictionary
        {
            get
            {
                var methodName = GetMethodName();
                lock (SyncRoot)
                {
                    if (!DirtyStates.ContainsKey(methodName)) DirtyStates.Add(methodName, true);
                    if (injectionCompoundPeaksDictionary.Count == 0 || DirtyStates[methodName])
                    {
                        // This builder also refills compoundPeaksDictionary, which has no property
                        // of its own here.
                        BuildCompoundPeaksDictionary();
                        DirtyStates[methodName] = false;
                    }

                    return new ReadOnlyDictionary<Guid, List<IPeakRefType>>(injectionCompoundPeaksDictionary);
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "Internal use only. Required to return data structure representing 1:n relationship")]
        internal ReadOnlyDictionary<Guid, List<IInjectionCompoundType>> PeakInjectionCompoundsDictionary
        {
            get
            {
                var methodName = GetMethodName();
                lock (SyncRoot)
                {
                    if (!DirtyStates.ContainsKey(methodName)) DirtyStates.Add(methodName, true);
                    // An empty table also counts as stale, so the UpdateOn methods only need to
                    // clear it for the next read to rebuild.
                    if (peakInjectionCompoundsDictionary.Count == 0 || DirtyStates[methodName])
                    {
                        BuildPeakInjectionCompoundsDictionary();
                        DirtyStates[methodName] = false;
                    }

                    return new ReadOnlyDictionary<Guid, List<IInjectionCompoundType>>(peakInjectionCompoundsDictionary);
                }
            }
        }

        internal ReadOnlyDictionary<Guid, IInjectionSignalResultType> SignalMeasDataResultDictionary
        {
            get
            {
                var methodName = GetMethodName();
                lock (SyncRoot)
                {
                    if (!DirtyStates.ContainsKey(methodName)) DirtyStates.Add(methodName, true);
                    if (signalMeasDataResultDictionary.Count == 0 || DirtyStates[methodName])
                    {
                        BuildSignalMeasDataResultDictionary();
                        DirtyStates[methodName] = false;
                    }

                    return new ReadOnlyDictionary<Guid, IInjectionSignalResultType>(signalMeasDataResultDictionary);
                }
            }
        }

        public override void Clear()
        {
            lock (SyncRoot)
            {
                signalPeaksDictionary.Clear();
                signalMeasDataResultDictionary.Clear();

                compoundPeaksDictionary.Clear();
                peakInjectionCompoundsDictionary.Clear();
                compoundInjectionCompoundsDictionary.Clear();
                injectionCompoundPeaksDictionary.Clear();
                injectionSetupResultSetSetupDictionary.Clear();

                // The keys are copied to a list first so the loop does not enumerate the
                // dictionary it writes to; only flags for properties already read exist to be set.
                foreach (var key in DirtyStates.Keys.ToList()) DirtyStates[key] = true;
            }
        }

        internal void UpdateOnInjectionCompoundChanges()
        {
            // Outside a processing transaction this does nothing, and the tables keep their
            // contents until Clear or a data change event.
            if (!Provider.IsInProcessingTransaction) return;

            lock (SyncRoot)
            {
                // Empties all four compound-based tables without touching DirtyStates, relying on
                // the empty-table check in each getter to trigger the rebuild.
                peakInjectionCompoundsDictionary.Clear();
                injectionCompoundPeaksDictionary.Clear();

                compoundInjectionCompoundsDictionary.Clear();
                compoundPeaksDictionary.Clear();
            }
        }

        internal void UpdateOnPeakChanges()
        {
            if (!Provider.IsInProcessingTransaction) return;

            lock (SyncRoot)
            {
                // compoundInjectionCompoundsDictionary is left as is, since its builder reads only
                // compound names and not peaks.
                peakInjectionCompoundsDictionary.Clear();
                compoundPeaksDictionary.Clear();
                injectionCompoundPeaksDictionary.Clear();
            }
        }

        internal void UpdateOnSignalChanges()
        {
            if (!Provider.IsInProcessingTransaction) return;

            lock (SyncRoot)
            {
                peakInjectionCompoundsDictionary.Clear();
                compoundPeaksDictionary.Clear();
                injectionCompoundPeaksDictionary.Clear();

                // Besides the peak-linked tables, a signal change also drops the signal result
                // table, so its next read rebuilds from SignalResults.
                signalMeasDataResultDictionary.Clear();

                signalPeaksDictionary.Clear();
            }
        }

        private void BuildCompoundInjectionCompoundsDictionary()
        {
            compoundInjectionCompoundsDictionary.Clear();

            if (DataRoot.InjectionResult == null || DataRoot.InjectionResult.InjectionCompounds == null)
                return;

            // Example: compounds named A, B, A in that order give A mapped to the first and third
            // and B to the second; compounds with a null or empty name get no entry.
            foreach (var im in DataRoot.InjectionResult.InjectionCompounds)
            {
                if (string.IsNullOrEmpty(im.CompoundName))
                    continue;
                var compoundName = im.CompoundName;
                if (compoundInjectionCompoundsDictionary.ContainsKey(compoundName))
                    compoundInjectionCompoundsDictionary[compoundName].Add(im);
                else
                    compoundInjectionCompoundsDictionary.Add(compoundName, new List<IInjectionCompoundType>() { im });
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId =
                "Agilent.Chromatography.DataAnalysis.Diagnostics.TraceBase.Warning(System.String)",
            Justification = "Trace messages do not need to be localizable.")]
        private void BuildCompoundPeaksDictionary()
        {
            compoundPeaksDictionary.Clear();
            injectionCompoundPeaksDictionary.Clear();

            if (DataRoot.InjectionResult == null || DataRoot.InjectionResult.InjectionCompounds == null)
                return;

            foreach (var cp in DataRoot.InjectionResult.InjectionCompounds)
            {
                // Compounds without an identification item or without peaks get no entry in either
                // table.
                if (cp.Identification == null) continue;
                var qicit = cp.Identification.Item;
                if (qicit == null) continue;
                if (qicit.Peaks == null) continue;

                var key = cp.GetGuid();
                if (!injectionCompoundPeaksDictionary.ContainsKey(key))
                {
                    injectionCompoundPeaksDictionary.Add(key, new List<IPeakRefType>());
                }

                // The list is built once and the same instance is stored in both tables, so a
                // change to one list shows in the other.
                var peaks = qicit.Peaks.Cast<IPeakRefType>().ToList();

                // Assigning here means a repeated compound GUID keeps the peaks of the last
                // compound seen.
                injectionCompoundPeaksDictionary[key] = peaks;

                if (string.IsNullOrEmpty(cp.CompoundName))
                    continue;

                // For two compounds both named A, only the second one's peaks remain under A,
                // unlike compoundInjectionCompoundsDictionary, which keeps both compounds.
                var compoundName = cp.CompoundName;
                if (!compoundPeaksDictionary.ContainsKey(compoundName))
                    compoundPeaksDictionary.Add(compoundName, peaks);
                else
                    compoundPeaksDictionary[compoundName] = peaks;
            }
        }

        /// <summary>
        /// The old dictionary is not cleared first; when there are no signal results it stays as it
        /// was, otherwise it is replaced.
        /// </summary>
        private void BuildPeakDictionary()
        {
            // InjectionResult is null-checked here, like in the compound builders.
            if (DataRoot.InjectionResult != null && DataRoot.InjectionResult.SignalResults != null)
            {
                // Signals with null Peaks are skipped; ToDictionary throws ArgumentException if
                // two peaks share a GUID.
                peakDictionary =
                    DataRoot.InjectionResult.SignalResults
                        .Where(s => s.Peaks != null)
                        .SelectMany(s => s.Peaks)
                        .Cast<IPeakType>()
                        .ToDictionary(p => p.GetGuid(), p => p);
            }
        }

        private void BuildPeakInjectionCompoundsDictionary()
        {
            peakInjectionCompoundsDictionary.Clear();

            if (DataRoot.InjectionResult == null || DataRoot.InjectionResult.InjectionCompounds == null)
                return;

            foreach (var im in DataRoot.InjectionResult.InjectionCompounds)
            {
                if (im.Identification == null || im.Identification.Item == null || im.Identification.Item.Peaks == null)
                    continue;
                var ici = im.Identification.Item;
                // Example: compound X refers to peaks P1 and P2 and Y refers to P2, giving P1
                // mapped to X and P2 mapped to X then Y; the Contains check stops X being added
                // twice if it refers to a peak twice.
                foreach (var peakId in ici.Peaks.Select(peakRef => peakRef.TryGetGuid()))
                {
                    if (peakInjectionCompoundsDictionary.ContainsKey(peakId))
                    {
                        if (!peakInjectionCompoundsDictionary[peakId].Contains(im))
                            peakInjectionCompoundsDictionary[peakId].Add(im);
                    }
                    else
                        peakInjectionCompoundsDictionary.Add(peakId, new List<IInjectionCompoundType>() { im });
                }
            }
        }

        private void BuildSignalMeasDataResultDictionary()
        {
            // Keyed by each result's Signal_ID GUID, and ToDictionary throws on a repeated signal
            // ID. When SignalResults is null the previous dictionary is kept.
            if (DataRoot.InjectionResult.SignalResults != null)
            {
                signalMeasDataResultDictionary =
                    DataRoot.InjectionResult.SignalResults.Cast<IInjectionSignalResultType>()
                        .ToDictionary(s => s.Signal_ID.GetGuid(), s => s);
            }
        }

        protected override void DataChangedEventHandler(DataChangedEventArgs e)
        {
            // Events for another document are ignored before the change level is looked at.
            if (e == null || !e.DocId.Equals(DocId)) return;

            // Data changes of every weight and buffer swaps clear the caches; WrongData leaves
            // them untouched.
            switch (e.ChangeLevel)
            {
                // No change, WrongData and any unlisted level all leave the tables untouched;
                // break and return end the handler the same way here.
                case DataChangeLevel.None:
                    break;
                case DataChangeLevel.MetaDataChange:
                case DataChangeLevel.VolatileDataChange:
                case DataChangeLevel.NonCriticalDataChange:
                case DataChangeLevel.BufferChanged:
                case DataChangeLevel.UnvalidatedDataChange:
                case DataChangeLevel.ValidatedDataChange:
                case DataChangeLevel.ValidatedCriticalDataChange:
                    Clear();
                    break;
                case DataChangeLevel.WrongData:
                    break;
                default:
                    return;
            }
        }
    }
}
