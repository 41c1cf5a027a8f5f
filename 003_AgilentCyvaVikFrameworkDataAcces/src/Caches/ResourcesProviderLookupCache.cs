/*
 * Lazily builds and caches Guid-keyed lookups of the calibration curves, instruments and
 * separation media in one document's resources data root. Each getter rebuilds its dictionary when
 * it is empty or when its entry in the base class's DirtyStates map is true, then clears that
 * flag. Clear, result-data change events for this document and the UpdateOn...Changes methods
 * empty dictionaries or flag them dirty, so the next read rebuilds them.
 * UpdateOnAddCalibrationCurve instead inserts a single curve. Every read and write of the
 * dictionaries takes SyncRoot.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.Diagnostics;
using Agilent.CyvaVik.Framework.Common.Utilities;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    public sealed class ResourcesProviderLookupCache : ProviderLookupCacheBase<IResourcesType, IResourcesProvider>
    {
        /// <summary>
        /// The builder replaces this field with a new dictionary rather than refilling it.
        /// </summary>
        private IDictionary<Guid, ICalibrationCurveType> calibCurveDictionary;
        private IDictionary<Guid, IInstrumentType> instrumentDictionary;
        private IDictionary<Guid, ISeparationMediumType> separationMediaDictionary;

        public ResourcesProviderLookupCache(Guid docId, IResourcesType dataRoot, IResourcesProvider provider)
            : base(docId, dataRoot, provider)
        {
            calibCurveDictionary = new Dictionary<Guid, ICalibrationCurveType>();
            instrumentDictionary = new Dictionary<Guid, IInstrumentType>();
            separationMediaDictionary = new Dictionary<Guid, ISeparationMediumType>();
        }

        public ReadOnlyDictionary<Guid, ICalibrationCurveType> CalibCurveDictionary
        {
            get
            {
                string methodName = GetMethodName();
                lock (SyncRoot)
                {
                    // The key is registered at construction; one missing there is added here as dirty,
                    // which forces a build.
                    if (!DirtyStates.ContainsKey(methodName)) {
                        DirtyStates.Add(methodName, true);
                    }

                    // An empty dictionary also triggers a build, so a document with no calibration
                    // curves rebuilds on every access.
                    if (calibCurveDictionary.Count == 0 || DirtyStates[methodName])
                    {
                        BuildCalibCurveDictionary();
                        DirtyStates[methodName] = false;
                    }

                    // The wrapper sees later in-place changes such as Clear, but not a rebuild,
                    // which assigns a new dictionary to the field.
                    return new ReadOnlyDictionary<Guid, ICalibrationCurveType>(calibCurveDictionary);
                }
            }
        }

        public ReadOnlyDictionary<Guid, IInstrumentType> InstrumentDictionary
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

                    // UpdateOnInstrumentChanges relies on this empty check, because it clears the
                    // dictionary without touching DirtyStates.
                    if (instrumentDictionary.Count == 0 || DirtyStates[methodName])
                    {
                        BuildInstrumentDictionary();
                        DirtyStates[methodName] = false;
                    }

                    return new ReadOnlyDictionary<Guid, IInstrumentType>(instrumentDictionary);
                }
            }
        }

        public ReadOnlyDictionary<Guid, ISeparationMediumType> SeparationMediaDictionary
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

                    // UpdateOnSeparationMediaChanges likewise relies on the empty dictionary to
                    // force a rebuild.
                    if (separationMediaDictionary.Count == 0 || DirtyStates[methodName])
                    {
                        BuildSeparationMediaDictionary();
                        DirtyStates[methodName] = false;
                    }

                    return new ReadOnlyDictionary<Guid, ISeparationMediumType>(separationMediaDictionary);
                }
            }
        }

        public override void Clear()
        {
            lock (SyncRoot)
            {
                calibCurveDictionary.Clear();
                instrumentDictionary.Clear();
                separationMediaDictionary.Clear();
                // Flags are set to true rather than removed, so each getter keeps its key and
                // rebuilds on its next access.
                foreach (var key in DirtyStates.Keys.ToList())
                {
                    DirtyStates[key] = true;
                }
            }
        }

        /// <summary>
        /// Inserts one curve keyed by GetGuid without a rebuild; if that ID is already present, the
        /// call is ignored and the existing entry stays.
        /// </summary>
        public void UpdateOnAddCalibrationCurve(ICalibrationCurveType calibrationCurveType)
        {
            calibrationCurveType = ParamValidator.CheckNotNull(calibrationCurveType, "calibrationCurveType");
            Guid id = calibrationCurveType.GetGuid();

            lock (SyncRoot)
            {
                if (calibCurveDictionary.ContainsKey(id))
                {
                    return;
                }

                calibCurveDictionary.Add(id, calibrationCurveType);
            }
        }

        public void UpdateOnCalibrationCurveChanges()
        {
            // Outside a processing transaction of the provider, the call is ignored and the cached
            // curves remain.
            if (!Provider.IsInProcessingTransaction)
            {
                return;
            }

            lock (SyncRoot)
            {
                calibCurveDictionary.Clear();
                // Unlike the instrument and media updates, this marks every getter dirty, so all
                // three dictionaries are rebuilt on their next read.
                foreach (var key in DirtyStates.Keys.ToList())
                {
                    DirtyStates[key] = true;
                }
            }
        }

        public void UpdateOnInstrumentChanges()
        {
            if (!Provider.IsInProcessingTransaction)
            {
                return;
            }

            lock (SyncRoot)
            {
                // Only emptied; the getter rebuilds because the count is zero.
                instrumentDictionary.Clear();
            }
        }

        public void UpdateOnSeparationMediaChanges()
        {
            if (!Provider.IsInProcessingTransaction)
            {
                return;
            }

            lock (SyncRoot)
            {
                separationMediaDictionary.Clear();
            }
        }

        protected override void DataChangedEventHandler(DataChangedEventArgs e)
        {
            // Events for other documents are ignored, since this cache serves a single DocId.
            if (e == null || !e.DocId.Equals(DocId))
            {
                return;
            }

            switch (e.ChangeLevel)
            {
                // Only the three result-data levels clear the cache; None and any level not listed
                // leave it unchanged.
                case DataChangeLevel.None:
                    break;
                case DataChangeLevel.ResultDataAdded:
                case DataChangeLevel.ResultDataDeleted:
                case DataChangeLevel.ResultDataChanged:
                    Clear();
                    break;
            }
        }

        private void BuildCalibCurveDictionary()
        {
            lock (SyncRoot)
            {
                // If the root or the collection is null, the previous dictionary is kept, yet the
                // getter still clears the dirty flag.
                if (DataRoot != null && DataRoot.CalibrationCurves != null)
                {
                    // ToDictionary throws on two curves with the same ID; null entries are
                    // skipped as in the other builders.
                    calibCurveDictionary = DataRoot.CalibrationCurves.Where(c => c != null).Cast<ICalibrationCurveType>()
                                                   .ToDictionary(c => c.TryGetGuid(), c => c);
                }
            }
        }

        private void BuildInstrumentDictionary()
        {
            lock (SyncRoot)
            {
                if (DataRoot != null && DataRoot.Instruments != null)
                {
                    // A repeated ID makes ToDictionary throw before the assignment, so the old
                    // dictionary stays and the getter's dirty flag remains set.
                    instrumentDictionary = DataRoot.Instruments.Where(i => i != null).Cast<IInstrumentType>()
                                                   .ToDictionary(i => i.TryGetGuid(), i => i);
                }
            }
        }

        private void BuildSeparationMediaDictionary()
        {
            lock (SyncRoot)
            {
                if (DataRoot != null && DataRoot.SeparationMedia != null)
                {
                    // Same null filtering and TryGetGuid keying as the other builders.
                    separationMediaDictionary = DataRoot.SeparationMedia.Where(s => s != null).Cast<ISeparationMediumType>()
                                                        .ToDictionary(s => s.TryGetGuid(), s => s);
                }
            }
        }
    }
}
