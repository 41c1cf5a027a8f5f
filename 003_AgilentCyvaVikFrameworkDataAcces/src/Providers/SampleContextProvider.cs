/*
 * Gives access to a document's sample context, which pairs one setup context with its
 * measurement-data context; the pair is found through a lookup cache keyed by the setup's guid.
 * SubClassInitialize sets the data root and creates or resets the cache, then builds the container
 * from the first setup when one exists; otherwise SampleContext builds it on first read. Read-only
 * collections are copied under DataSyncRoot. The link and unlink methods call
 * CheckReadyForModifications first, then edit instrument reference lists under the lock while
 * keeping DocumentIndex in step, and call FinalizeDataModification last, outside the lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers
{
    internal sealed class SampleContextProvider : SetupBasedProvider<ISampleContextsType, ISampleMeasDataContextType, ISampleSetupContextType>, ISampleContextProvider
    {
        /// <summary>
        /// Fetched from DataProviderFactory by DocId on the first Instruments read and kept after
        /// that.
        /// </summary>
        private ResourcesProvider resourcesProvider;
        /// <summary>
        /// Cached container, which stays null if CreateSampleContextContainer found no matching
        /// measurement data; SampleContext then retries the creation on its next read.
        /// </summary>
        private ISampleContextContainer sampleContext;

        public SampleContextTypeEnum ContentType
        {
            get
            {
                // Falls back to the enum's default value when the setup carries no ContextInfo.
                var contentType = new SampleContextTypeEnum();
                if (SampleContext.SampleSetupContext.IdentParam.ContextInfo != null)
                {
                    contentType = SampleContext.SampleSetupContext.IdentParam.ContextInfo.ContentType;
                }
                return contentType;
            }
        }

        public IEnumerable<IInstrumentType> Instruments
        {
            get
            {
                if (this.resourcesProvider == null)
                {
                    this.resourcesProvider = DataProviderFactory.Instance.GetProvider<ResourcesProvider>(this.DocId);
                }

                // When both sections hold instrument lists, the setup context wins because it is
                // assigned second; for example, meas data [A] and setup [B] resolve to B only.
                IEnumerable<InstrumentRefType> instruments = null;
                if ((SampleContext.SampleMeasDataContext.AcqParam != null) &&
                    (SampleContext.SampleMeasDataContext.AcqParam.Instrument_IDs != null))
                {
                    instruments = SampleContext.SampleMeasDataContext.AcqParam.Instrument_IDs;
                }
                if ((this.SampleContext.SampleSetupContext.AcqParam != null) &&
                    (this.SampleContext.SampleSetupContext.AcqParam.Instrument_IDs != null))
                {
                    instruments = this.SampleContext.SampleSetupContext.AcqParam.Instrument_IDs;
                }


                // Resolves the chosen references against the document's resource instruments,
                // returning an empty list instead of null.
                return ((IEnumerable<IInstrumentType>)this.resourcesProvider.Resources.Instruments).Resolve(instruments) ?? new List<IInstrumentType>();
            }
        }

        public SampleContextProviderLookupCache LookupCache { get; private set; }

        public override IEnumerable<ISampleMeasDataContextType> MeasData
        {
            get
            {
                lock (this.DataSyncRoot)
                {
                    // Returns a copy taken under the lock, so callers can enumerate it while other
                    // threads modify the data; gives an empty list when the root or MeasData is
                    // null.
                    return this.DataRoot != null && this.DataRoot.MeasData != null ? this.DataRoot.MeasData.ToList() : new List<SampleMeasDataContextType>();
                }
            }
        }

        public PackagingModeEnum PackagingMode
        {
            get
            {
                // Only the first setup is consulted; the enum default is returned when there are
                // no setups or PackagingModeSpecified is false.
                if (this.Setups.Any())
                {
                    //should be always only 1 SampleSetupContext
                    ISampleSetupContextType item = this.Setups.ElementAt(0);
                    if (item.PackagingModeSpecified)
                        return item.PackagingMode;
                }

                return new PackagingModeEnum();
            }
        }

        public ISampleContextContainer SampleContext
        {
            get
            {
                // Lazily built from Setups[0], so it needs a data root with at least one setup; a
                // null result leaves the field unset and the build is tried again on the next
                // access.
                return this.sampleContext ?? (this.sampleContext = this.CreateSampleContextContainer(this.DataRoot.Setups[0]));
            }
        }

        public override IEnumerable<ISampleSetupContextType> Setups
        {
            get
            {
                lock (this.DataSyncRoot)
                {
                    // Same snapshot-under-lock pattern as MeasData.
                    return this.DataRoot != null && this.DataRoot.Setups != null ? this.DataRoot.Setups.ToList() : new List<SampleSetupContextType>();
                }
            }
        }


        #region ISampleContextProvider

        /// <summary>
        /// Adds the instrument to the chosen section, or to both for SampleContext, then stamps
        /// each touched section with UpdateObjectInfo; the finalize step runs after the lock is
        /// released.
        /// </summary>
        public void LinkInstrumentToSampleContext(Guid instrumentId, AcamlSection acamlSection)
        {
            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                // The reference identifies the instrument by the guid's string form.
                var instrumentRef = new InstrumentRefType { Id = instrumentId.ToString() };

                switch (acamlSection)
                {
                    case AcamlSection.SampleSetupContext:
                        this.LinkInstrumentToAcqParam(instrumentRef, this.SampleContext.SampleSetupContext.AcqParam);
                        this.UpdateObjectInfo(this.SampleContext.SampleSetupContext);
                        break;
                    case AcamlSection.SampleMeasDataContext:
                        this.LinkInstrumentToAcqParam(instrumentRef, this.SampleContext.SampleMeasDataContext.AcqParam);
                        this.UpdateObjectInfo(this.SampleContext.SampleMeasDataContext);
                        break;
                    case AcamlSection.SampleContext:
                        this.LinkInstrumentToAcqParam(instrumentRef, this.SampleContext.SampleSetupContext.AcqParam);
                        this.LinkInstrumentToAcqParam(instrumentRef, this.SampleContext.SampleMeasDataContext.AcqParam);
                        this.UpdateObjectInfo(this.SampleContext.SampleSetupContext);
                        this.UpdateObjectInfo(this.SampleContext.SampleMeasDataContext);
                        break;
                }
            }
            this.FinalizeDataModification(DataChangeLevel.ModifiedWithReferenceUpdate);
        }

        /// <summary>
        /// Drops every instrument reference from both sections and their index entries; unlike
        /// linking, it calls no UpdateObjectInfo.
        /// </summary>
        public void UnlinkAllInstrumentsFromSampleContext()
        {
            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                UnlinkAllInstrumentsFromAcqParams(this.SampleContext.SampleSetupContext.AcqParam);
                UnlinkAllInstrumentsFromAcqParams(this.SampleContext.SampleMeasDataContext.AcqParam);
            }
            this.FinalizeDataModification(DataChangeLevel.ModifiedWithReferenceUpdate);
        }

        /// <summary>
        /// Removes the instrument from both sections; a section without a match is left as it is,
        /// but the finalize step still runs.
        /// </summary>
        public void UnlinkInstrumentFromSampleContext(Guid instrumentId)
        {
            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                this.UnlinkInstrumentFromAcqParams(instrumentId, this.SampleContext.SampleSetupContext.AcqParam);
                this.UnlinkInstrumentFromAcqParams(instrumentId, this.SampleContext.SampleMeasDataContext.AcqParam);
            }
            this.FinalizeDataModification(DataChangeLevel.ModifiedWithReferenceUpdate);
        }

        #endregion ISampleContextProvider

        #region Subclass Hook-ups

        /// <summary>
        /// No metadata changes are applied for this section.
        /// </summary>
        protected override void ApplyMetadataChanges(IInjectionMetaData injectionMetaData)
        {
        }

        protected override void SubClassInitialize(Guid docId, ISampleContextsType dataRoot)
        {
            this.DataRoot = dataRoot;
            // The cache is built once with the doc id, the root and this provider; later
            // initializations only reset it.
            if (this.LookupCache == null)
            {
                this.LookupCache = new SampleContextProviderLookupCache(docId, this.DataRoot, this);
            }
            else
            {
                this.LookupCache.Reset();
            }

            // The cached container is replaced only when setups exist; with none, any earlier
            // container is kept.
            if (this.DataRoot != null && this.DataRoot.Setups != null && this.DataRoot.Setups.Any())
            {
                this.sampleContext = this.CreateSampleContextContainer(this.DataRoot.Setups[0]);        //when opening document, create sampleContextType instance
            }
        }

        protected override void SubClassReset()
        {
            // Only the cache is reset; the cached sample context is left in place.
            this.LookupCache.Reset();
        }

        protected override void UpdateMetadata(IInjectionMetaData injectionMetaData)
        {
            injectionMetaData = injectionMetaData.CheckNotNull("injectionMetaData");
            if (this.Setups.Any())
            {
                ISampleSetupContextType sampleContextItem = this.Setups.ElementAt(0);
                // The sequence name comes from the first setup's IdentParam.Name and is left
                // unchanged when there are no setups.
                injectionMetaData.SequenceName = sampleContextItem.IdentParam.Name;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns null when the setup is null or the cache holds no measurement-data context for
        /// the setup's guid.
        /// </summary>
        private ISampleContextContainer CreateSampleContextContainer(ISampleSetupContextType sampleSetupContext)
        {
            ISampleContextContainer sampleContextContainer = null;

            if (sampleSetupContext != null)
            {
                ISampleMeasDataContextType sampleMeasDataContext;
                // On a miss, TryGetValue leaves sampleMeasDataContext null, which skips creating
                // the container.
                LookupCache.ResultSetSetupMeasDataDictionary.TryGetValue(sampleSetupContext.TryGetGuid(), out sampleMeasDataContext);
                if (sampleMeasDataContext != null)
                {
                    sampleContextContainer = new SampleContextContainer(sampleSetupContext, this.DocId)
                    {
                        SampleMeasDataContext = sampleMeasDataContext
                    };
                }
            }

            return sampleContextContainer;
        }

        private void LinkInstrumentToAcqParam(InstrumentRefType instrumentRef, ISampleContextAcquisitionParamType sampleContextAcquisitionParam)
        {
            // A missing acquisition section is skipped silently.
            if (sampleContextAcquisitionParam == null)
            {
                return;
            }

            // Creates the list on the first link; otherwise it first removes any reference with
            // the same guid, so the id appears at most once; for example, [A, B] linked with A
            // becomes [B] and then [B, A].
            if (sampleContextAcquisitionParam.Instrument_IDs == null)
            {
                sampleContextAcquisitionParam.Instrument_IDs = new List<InstrumentRefType>();
            }
            else
            {
                this.UnlinkInstrumentFromAcqParams(((CoreTypes.ObjectBaseType)instrumentRef).GetGuid(), sampleContextAcquisitionParam);
            }

            sampleContextAcquisitionParam.Instrument_IDs.Add(instrumentRef);
            // Registers the new reference in DocumentIndex together with its owner, the
            // Instrument_IDs property and the list that now holds it.
            this.DocumentIndex.Add(instrumentRef, sampleContextAcquisitionParam, sampleContextAcquisitionParam.GetType().GetProperty("Instrument_IDs"), true, sampleContextAcquisitionParam.Instrument_IDs);
        }

        private void UnlinkAllInstrumentsFromAcqParams(ISampleContextAcquisitionParamType sampleContextAcquisitionParam)
        {
            if (sampleContextAcquisitionParam == null || sampleContextAcquisitionParam.Instrument_IDs == null)
            {
                return;
            }

            // Each reference leaves the dependency list before the list is discarded; the list is
            // set to null rather than emptied, so the next link recreates it.
            sampleContextAcquisitionParam.Instrument_IDs.ForEach(this.DocumentIndex.RemoveFromDependencyList);
            sampleContextAcquisitionParam.Instrument_IDs = null;
        }

        private void UnlinkInstrumentFromAcqParams(Guid instrumentId, ISampleContextAcquisitionParamType sampleContextAcquisitionParam)
        {
            if (sampleContextAcquisitionParam == null || sampleContextAcquisitionParam.Instrument_IDs == null)
            {
                return;
            }

            // Returns early below when no reference in the list carries this id.
            InstrumentRefType instrumentRef = sampleContextAcquisitionParam.Instrument_IDs.FindById(instrumentId);

            if (instrumentRef == null)
            {
                return;
            }

            // The index entry is removed before the reference leaves the list, so both stay
            // consistent.
            this.DocumentIndex.RemoveFromDependencyList(instrumentRef);
            sampleContextAcquisitionParam.Instrument_IDs.Remove(instrumentRef);
        }

        #endregion
    }
}
