using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers
{
    /// <summary>
    /// Provider for global resources like instruments, calibration curves or separation media in CyvaVik ECM XT.
    /// </summary>
    internal sealed class ResourcesProvider : ProviderBase<IResourcesType>, IResourcesProvider
    {
        /// <summary>
        /// Gets an list of <see cref="ICalibrationCurveType"/> objects like ECM XT expects.
        /// </summary>
        public IEnumerable<ICalibrationCurveType> CalibrationCurves
        {
            get
            {
                lock (DataSyncRoot)
                {
                    // ToList returns a snapshot, so callers can enumerate it while the document
                    // changes. Instruments and SeparationMedia hand out the live list instead.
                    return DataRoot != null && DataRoot.CalibrationCurves != null ? DataRoot.CalibrationCurves.ToList() : new List<CalibrationCurveType>();
                }
            }
        }

        /// <summary>
        /// Gets an enumerable list of <see cref="IInstrumentType"/> objects like ECM XT expects.
        /// </summary>
        public IEnumerable<IInstrumentType> Instruments
        {
            get
            {
                lock (DataSyncRoot)
                {
                    // This returns the live list, which is not copied. Enumerating it outside the
                    // lock while another thread adds or removes items can throw.
                    return DataRoot != null && DataRoot.Instruments != null ? DataRoot.Instruments : new List<InstrumentType>();
                }
            }
        }

        /// <summary>
        /// Gets an internal <see cref="ResourcesProviderLookupCache"/> for quicker access to objects in current instance.
        /// </summary>
        public ResourcesProviderLookupCache LookupCache { get; private set; }

        /// <summary>
        /// Gets a <see cref="IResourcesType"/> object (root of the object in the current document <see cref="ProviderBase{TProvider}.DataRoot"/> like ECM XT expects.
        /// </summary>
        public IResourcesType Resources
        {
            get
            {
                lock (DataSyncRoot)
                {
                    return DataRoot;
                }
            }
        }

        /// <summary>
        /// Gets an enumerable list of <see cref="ISeparationMediumType"/> objects like ECM XT expects.
        /// </summary>
        public IEnumerable<ISeparationMediumType> SeparationMedia
        {
            get
            {
                lock (DataSyncRoot)
                {
                    // This returns the live list, which is not copied. Enumerating it outside the
                    // lock while another thread adds or removes items can throw.
                    return DataRoot != null && DataRoot.SeparationMedia != null ? DataRoot.SeparationMedia : new List<SeparationMediumType>();
                }
            }
        }

        /// <summary>
        /// Adds a <see cref="ICalibrationCurveType"/> object to this document if it doesn't exist in yet.
        /// </summary>
        /// <param name="calibrationCurve">Instance of <see cref="ICalibrationCurveType"/> to be added.</param>
        public void AddCalibrationCurve(ICalibrationCurveType calibrationCurve)
        {
            // First check parameter ...
            calibrationCurve = ParamValidator.CheckNotNull(calibrationCurve, "calibrationCurve");
            // ... then check mandatory arguments
            this.CheckReadyForModifications();

            // Create list of calibration curves if it doesn't exists yet
            if (this.DataRoot.CalibrationCurves == null)
            {
                // This runs outside the lock, unlike in AddInstrument and AddSeparationMedium.
                this.DataRoot.CalibrationCurves = new List<CalibrationCurveType>();
            }

            // Check upfront if an object with this guid already exists in the document
            ICalibrationCurveType calibrationCurveFound;
            // The duplicate check uses the lookup cache and runs before the lock. Another thread
            // could add the same Guid between this check and the lock below.
            this.LookupCache.CalibCurveDictionary.TryGetValue(calibrationCurve.GetGuid(), out calibrationCurveFound);

            // If the calibration curve exists there is now job to do but just to return
            if (calibrationCurveFound != null)
            {
                // A duplicate is a silent no-op. The document is not marked as modified.
                return;
            }

            lock (this.DataSyncRoot)
            {
                // We can basically cast because we checked for null above since we need to implement IList whose items are ICalibrationCurveType
                this.DataRoot.CalibrationCurves.Add((CalibrationCurveType)calibrationCurve);
                // Register item so that its possible to delete the item and its referencing items later
                this.DocumentIndex.Add(calibrationCurve, this.DataRoot, this.DataRoot.GetType().GetProperty("CalibrationCurves"), true, this.DataRoot.CalibrationCurves);

                // Update lookup cache and raise changes notification
                this.LookupCache.UpdateOnAddCalibrationCurve(calibrationCurve);
            }
            // Mark document as dirty and e.g. cause recalculation of CRC value that is written into the acaml file later on
            this.FinalizeDataModification();
        }

        /// <summary>
        /// Adds an <see cref="IInstrumentType"/> object to this document if it doesn't exist in yet.
        /// </summary>
        /// <param name="instrument">Instance of <see cref="IInstrumentType"/> to be added.</param>
        public void AddInstrument(IInstrumentType instrument)
        {
            // First check parameter ...
            instrument = ParamValidator.CheckNotNull(instrument, "instrument");
            // ... then check mandatory arguments
            this.CheckReadyForModifications();

            // Add flag for data modification notification to be fired after the lock statement is left
            bool triggerDataModification = false;
            lock (this.DataSyncRoot)
            {
                // Create list of instruments if it doesn't exists yet
                if (this.DataRoot.Instruments == null)
                {
                    this.DataRoot.Instruments = new List<InstrumentType>();
                }

                // Check if an item with the same guid exists - no match means that we can add it ...
                if (!this.DataRoot.Instruments.Exists(i => i.Id == instrument.Id))
                {
                    // We can basically cast because we checked for null above since we need to implement IList whose items are IInstrumentType
                    this.DataRoot.Instruments.Add((InstrumentType)instrument);
                    // Register item so that its possible to delete the item and its referencing items later
                    this.DocumentIndex.Add(instrument, this.DataRoot, this.DataRoot.GetType().GetProperty("Instruments"), true, this.DataRoot.Instruments);
                    // The cache refresh and FinalizeDataModification are deferred until after the
                    // lock, and only run when something was actually added. Adding a duplicate Id
                    // leaves the document unmodified.
                    triggerDataModification = true;
                }
            }

            // Check if object was actually added an cause recalculation of CRC value that is written into the acaml file
            if (triggerDataModification)
            {
                // This runs outside DataSyncRoot, after the instrument is already visible in
                // DataRoot.Instruments.
                this.LookupCache.UpdateOnInstrumentChanges();
                // Mark document as dirty and e.g. cause recalculation of CRC value that is written into the acaml file later on
                this.FinalizeDataModification();
            }
        }

        /// <summary>
        /// Adds an <see cref="ISeparationMediumType"/> object to this document if it doesn't exist in yet.
        /// </summary>
        /// <param name="separationMedium">Instance of <see cref="ISeparationMediumType"/> to be added.</param>
        public void AddSeparationMedium(ISeparationMediumType separationMedium)
        {
            // First check parameter ...
            separationMedium = ParamValidator.CheckNotNull(separationMedium, "separationMedium");
            // ... then check mandatory arguments
            this.CheckReadyForModifications();

            // Add flag for data modification notification to be fired after the lock statement is left
            bool triggerDataModification = false;
            lock (this.DataSyncRoot)
            {
                // Create list of separation media if it doesn't exists yet
                if (this.DataRoot.SeparationMedia == null)
                {
                    this.DataRoot.SeparationMedia = new List<SeparationMediumType>();
                }

                // Check if an item with the same guid exists - no match means that we can add it ...
                if (!this.DataRoot.SeparationMedia.Exists(s => s.Id == separationMedium.Id))
                {
                    // We can basically cast because we checked for null above since we need to implement IList whose items are ISeparationMediumType
                    this.DataRoot.SeparationMedia.Add((SeparationMediumType)separationMedium);
                    // Register item so that its possible to delete the item and its referencing items later
                    this.DocumentIndex.Add(separationMedium, this.DataRoot, this.DataRoot.GetType().GetProperty("SeparationMedia"), true, this.DataRoot.SeparationMedia);
                    // This works like AddInstrument: the notification runs only when the item was
                    // really added and its Id was not already present.
                    triggerDataModification = true;
                }
            }

            // Check if object was actually added an cause recalculation of CRC value that is written into the acaml file
            if (triggerDataModification)
            {
                // This runs outside DataSyncRoot, after the medium is already in
                // DataRoot.SeparationMedia.
                this.LookupCache.UpdateOnSeparationMediaChanges();
                // Mark document as dirty and e.g. cause recalculation of CRC value that is written into the acaml file later on
                this.FinalizeDataModification();
            }
        }

        /// <summary>
        /// Gets <see cref="ICalibrationCurveType"/> by given id.
        /// </summary>
        /// <param name="calibrationCurveId"><see cref="System.Guid"/> to lookup a <see cref="ICalibrationCurveType"/>.</param>
        /// <returns>Retrieved <see cref="ICalibrationCurveType"/> or null.</returns>
        public ICalibrationCurveType GetCalibrationCurve(Guid calibrationCurveId)
        {
            lock (this.DataSyncRoot)
            {
                ICalibrationCurveType result;
                // A missing Guid leaves result at its default of null, which is returned without
                // an error.
                this.LookupCache.CalibCurveDictionary.TryGetValue(calibrationCurveId, out result);
                return result;
            }
        }

        /// <summary>
        /// Gets <see cref="ISeparationMediumType"/> by given id.
        /// </summary>
        /// <param name="separationMediumId"><see cref="Guid"/> to lookup a <see cref="ISeparationMediumType"/>.</param>
        /// <returns>Retrieved <see cref="ISeparationMediumType"/> or null.</returns>
        public ISeparationMediumType GetSeparationMedium(Guid separationMediumId)
        {
            lock (this.DataSyncRoot)
            {
                ISeparationMediumType result;
                // A missing Guid leaves result at its default of null, which is returned without
                // an error.
                this.LookupCache.SeparationMediaDictionary.TryGetValue(separationMediumId, out result);
                return result;
            }
        }

        /// <summary>
        /// Removes given <see cref="ICalibrationCurveType"/> from the document.
        /// </summary>
        /// <param name="calibrationCurve"><see cref="ICalibrationCurveType"/> to remove.</param>
        public void RemoveCalibrationCurve(ICalibrationCurveType calibrationCurve)
        {
            // First check mandatory arguments
            this.CheckReadyForModifications();

            // A null argument or an unloaded document skips the removal. The cache refresh and
            // FinalizeDataModification below still run and mark the document dirty.
            lock (this.DataSyncRoot)
            {
                // Only remove items if acaml file was read before
                if (this.DataRoot != null && this.DataRoot.CalibrationCurves != null && calibrationCurve != null)
                {
                    // Remove all related items from the document index
                    this.DocumentIndex.RemoveWithRelated(calibrationCurve, true);
                    // Finally remove the calibration curve itself
                    this.DataRoot.CalibrationCurves.Remove(calibrationCurve as CalibrationCurveType);
                }
            }

            // Update lookup cache and raise changes notification
            this.LookupCache.UpdateOnCalibrationCurveChanges();

            // Mark document as dirty and e.g. cause recalculation of CRC value that is written into the acaml file
            this.FinalizeDataModification();
        }

        /// <summary>
        /// Removes given <see cref="IInstrumentType"/> from the document.
        /// </summary>
        /// <param name="instrument"><see cref="IInstrumentType"/> to remove.</param>
        public void RemoveInstrument(IInstrumentType instrument)
        {
            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                // A null instrument or missing list skips the removal, but the document is still
                // marked as modified below.
                if (this.DataRoot != null && this.DataRoot.Instruments != null && instrument != null)
                {
                    // Remove all related items from the document index
                    this.DocumentIndex.RemoveWithRelated(instrument, true);
                    // Finally remove the instrument itself
                    this.DataRoot.Instruments.Remove(instrument as InstrumentType);
                }
            }

            // Update lookup cache and raise changes notification
            this.LookupCache.UpdateOnInstrumentChanges();

            // Mark document as dirty and e.g. cause recalculation of CRC value that is written into the acaml file
            this.FinalizeDataModification();
        }

        /// <summary>
        /// Removes given <see cref="ISeparationMediumType"/> from the document.
        /// </summary>
        /// <param name="separationMedium"><see cref="ISeparationMediumType"/> to remove.</param>
        public void RemoveSeparationMedium(ISeparationMediumType separationMedium)
        {
            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                // A null medium or missing list skips the removal, but the document is still
                // marked as modified below.
                if (this.DataRoot != null && this.DataRoot.SeparationMedia != null && separationMedium != null)
                {
                    // Remove all related items from the document index
                    this.DocumentIndex.RemoveWithRelated(separationMedium, true);
                    // Finally remove the separation medium itself
                    this.DataRoot.SeparationMedia.Remove(separationMedium as SeparationMediumType);
                }
            }

            // Update lookup cache and raise changes notification
            this.LookupCache.UpdateOnSeparationMediaChanges();

            // Mark document as dirty and e.g. cause recalculation of CRC value that is written into the acaml file
            this.FinalizeDataModification();
        }

        /// <summary>
        /// Removes all unused <see cref="ICalibrationCurveType"/>s from the document.
        /// </summary>
        /// <returns>List of Guids of calibration curves that have been removed.</returns>
        public IEnumerable<Guid> RemoveUnusedCalibrationCurves()
        {
            // First check mandatory arguments
            this.CheckReadyForModifications();

            // Only remove items if acaml file was read before
            if (this.DataRoot == null || this.DataRoot.CalibrationCurves == null)
            {
                // This returns null, not an empty sequence, when nothing has been loaded, so
                // callers must check for null. The check runs before the lock is taken.
                return null;
            }

            lock (this.DataSyncRoot)
            {
                // Then pick all unused curves
                List<CalibrationCurveType> unusedCurves = this.DataRoot.CalibrationCurves.Where(curve => !this.DocumentIndex.HasReferences(curve)).ToList();
                IEnumerable<Guid> curveGuids = unusedCurves.Select(c => c.GetGuid());
                // ... and finally remove them all
                foreach (CalibrationCurveType unusedCurve in unusedCurves)
                {
                    // Each call re-enters DataSyncRoot, which a Monitor lock allows on the same
                    // thread. Each call also refreshes the lookup cache and marks the document
                    // dirty, so n unused curves cause n refreshes.
                    this.RemoveCalibrationCurve(unusedCurve);
                }

                // The sequence is deferred, but it projects a list materialized before the
                // removals, so callers still get the Guid of every curve removed here. Each Guid
                // is taken when the caller enumerates.
                return curveGuids;
            }
        }

        /// <summary>
        /// Removes all unused <see cref="IInstrumentType"/>s from the document.
        /// </summary>
        /// <returns>List of Guids of instruments that have been removed.</returns>
        public IEnumerable<Guid> RemoveUnusedInstruments()
        {
            this.CheckReadyForModifications();

            // This returns null when no instruments are loaded. The check runs outside the lock.
            if (this.DataRoot == null || this.DataRoot.Instruments == null)
            {
                return null;
            }

            lock (this.DataSyncRoot)
            {
                // The list is materialized before RemoveInstrument changes DataRoot.Instruments,
                // so enumerating it cannot throw mid-removal.
                List<InstrumentType> unusedInstruments = this.DataRoot.Instruments.Where(instrument => !this.DocumentIndex.HasReferences(instrument)).ToList();
                IEnumerable<Guid> instrumentGuids = unusedInstruments.Select(c => c.GetGuid());
                foreach (InstrumentType unusedInstrument in unusedInstruments)
                {
                    this.RemoveInstrument(unusedInstrument);
                }

                return instrumentGuids;
            }
        }

        /// <summary>
        /// Removes all unused <see cref="ISeparationMediumType"/>s from the document.
        /// </summary>
        /// <returns>List of Guids of separation media that have been removed.</returns>
        public IEnumerable<Guid> RemoveUnusedSeparationMedia()
        {
            this.CheckReadyForModifications();

            // This returns null when no separation media are loaded. The check runs outside the
            // lock.
            if (this.DataRoot == null || this.DataRoot.SeparationMedia == null)
            {
                return null;
            }

            lock (this.DataSyncRoot)
            {
                // The list is materialized before RemoveSeparationMedium changes
                // DataRoot.SeparationMedia, so enumerating it cannot throw mid-removal.
                List<SeparationMediumType> unusedMedia = this.DataRoot.SeparationMedia.Where(s => !this.DocumentIndex.HasReferences(s)).ToList();
                IEnumerable<Guid> mediaGuids = unusedMedia.Select(c => c.GetGuid());
                foreach (SeparationMediumType unusedMedium in unusedMedia)
                {
                    this.RemoveSeparationMedium(unusedMedium);
                }

                return mediaGuids;
            }
        }

        /// <summary>
        /// Updates given <see cref="ICalibrationCurveType"/> object. If no calibration curve with the id of the given <see cref="ICalibrationCurveType"/> exists, it is added instead.
        /// </summary>
        /// <param name="calibrationCurve"><see cref="ICalibrationCurveType"/> to update.</param>
        public void UpdateCalibrationCurve(ICalibrationCurveType calibrationCurve)
        {
            // First check parameter ...
            calibrationCurve = ParamValidator.CheckNotNull(calibrationCurve, "calibrationCurve");
            // ... then check mandatory arguments
            this.CheckReadyForModifications();

            // -1 stands for "not found", both when the list is missing and when no id matches.
            int index = -1;
            lock (this.DataSyncRoot)
            {
                // Determine the index of the internal  calibration curve with the same id as calibrationCurve
                if (this.DataRoot.CalibrationCurves != null)
                {
                    // This returns -1 when there is no match. That value falls through to the add
                    // path below.
                    index = this.DataRoot.CalibrationCurves.FindIndex(c => c.Id.Equals(calibrationCurve.Id));
                }

                // NOTE: No curve with this id yet - add calibrationCurve to document's curves instead
                if (index == -1)
                {
                    // AddCalibrationCurve takes DataSyncRoot again, which is allowed because the
                    // lock is re-entrant. Its duplicate check goes through the lookup cache rather
                    // than the list, so a cache that is out of step with the list can still add a
                    // duplicate.
                    this.AddCalibrationCurve(calibrationCurve);
                    return;
                }

                // Replace curve with given index by given calibration curve
                lock (this.DataSyncRoot)
                {
                    if (this.DataRoot.CalibrationCurves != null)
                    {
                        // The `as` cast stores null if the argument is not a CalibrationCurveType.
                        // The document index and the lookup cache are moved to the new instance.
                        // Only the old curve's own entry is dropped; references to its id stay.
                        this.DocumentIndex.RemoveFromDependencyList(this.DataRoot.CalibrationCurves[index]);
                        this.DataRoot.CalibrationCurves[index] = calibrationCurve as CalibrationCurveType;
                        this.DocumentIndex.Add(calibrationCurve, this.DataRoot, this.DataRoot.GetType().GetProperty("CalibrationCurves"), true, this.DataRoot.CalibrationCurves);
                    }
                }

                // Update lookup cache and raise changes notification
                this.LookupCache.UpdateOnCalibrationCurveChanges();

                // Mark document as dirty and e.g. cause recalculation of CRC value that is written into the acaml file
                this.FinalizeDataModification();
            }
        }

        /// <summary>
        /// Apply changes to <see cref="ProviderBase{TProvider}.Metadata"/> that applies to this provider type.
        /// </summary>
        /// <param name="injectionMetaData">Changed injection meta data.</param>
        protected override void ApplyMetadataChanges(IInjectionMetaData injectionMetaData)
        {
        }

        /// <summary>
        /// Returns specific context (here <see cref="IResourcesType"/>) to object model.
        /// </summary>
        /// <param name="localContext">Optional argument to connect current object and former parent with an Acaml relationship attribute like ResultRef.</param>
        /// <returns>The context i.e. root object <see cref="IResourcesType"/> of current document.</returns>
        protected override object GetContext(object localContext = null)
        {
            return this.DataRoot;
        }

        /// <summary>
        /// Additional initialization code in a subclass. Do not use this class and call refresh from constructor because ProviderBase is not yet initialized completely.
        /// </summary>
        /// <param name="docId">Unique Id of current document.</param>
        /// <param name="dataRoot">Root container of current document.</param>
        protected override void SubClassInitialize(Guid docId, IResourcesType dataRoot)
        {
            // DataRoot must be set before the cache is created or reset, because the cache is
            // built from this.DataRoot.
            this.DataRoot = dataRoot;

            // Back in re-initialize case call refresh of lookup cache instead of re-creating it
            if (this.LookupCache == null)
            {
                // The cache is created only on first initialization. Later calls keep the same
                // instance, so references that callers hold stay valid.
                this.LookupCache = new ResourcesProviderLookupCache(docId, this.DataRoot, this);
            }
            else
            {
                this.LookupCache.Reset();
            }
        }

        /// <summary>
        /// Additional reset code in a subclass.
        /// </summary>
        protected override void SubClassReset()
        {
            // This assumes SubClassInitialize has already run. Before that, LookupCache is null.
            this.LookupCache.Reset();
        }

        /// <summary>
        /// Apply changes to <see cref="ProviderBase{TProvider}.Metadata"/> that applies to this provider type.
        /// </summary>
        /// <param name="injectionMetaData">Changes to meta data.</param>
        protected override void UpdateMetadata(IInjectionMetaData injectionMetaData)
        {
            return;
        }
    }
}
