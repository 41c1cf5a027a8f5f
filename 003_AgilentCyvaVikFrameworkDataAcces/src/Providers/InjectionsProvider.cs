/*
 * Serves the injection-level data of one document. Each measurement-data entry is paired with its
 * result entry in an injection container, and the class answers lookups of compounds, peaks,
 * signals, samples and calibration curves and applies edits to both halves. Reads go through
 * LookupCache dictionaries or through GlobalQueryCache results keyed by context, DocId and a query
 * name, and shared state is guarded by DataSyncRoot. Most edits follow one order: validate
 * arguments, call CheckReadyForModifications, change the object model and document index under the
 * lock, call UpdateObjectInfo on the touched entity, refresh the affected LookupCache part, then
 * call FinalizeDataModification(DataChangeLevel.Low). Metadata flows both ways through
 * UpdateMetadata and ApplyMetadataChanges, with sample-level values used where the injection has
 * none.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Properties;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    using IInjectionsProvider = Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces.IInjectionsProvider;

    /// <summary>
    /// Sealed provider specialised over the injections root, injection result and injection
    /// measurement-data types. Apart from DataRoot it holds only helpers and sibling providers,
    /// which are created in SubClassInitialize or resolved on first use from DataProviderFactory
    /// for the same DocId.
    /// </summary>
    [SuppressMessage(
         "Microsoft.Maintainability",
         "CA1506:AvoidExcessiveClassCoupling")]
    internal sealed class InjectionsProvider :
        MeasDataBasedProvider<IInjectionsType, IInjectionResultType, IInjectionMeasDataType>, IInjectionsProvider
    {
        #region Fields

        /// <summary>
        /// Resolved from DataProviderFactory in SubClassInitialize; used to check, add and look up
        /// method definitions for acquisition and DA parameters.
        /// </summary>
        private GlobalDataProvider globalDataProvider;

        /// <summary>
        /// Recreated with the document id on each SubClassInitialize; performs compound insertion,
        /// removal, clearing, curve linking and document-index registration on injection results.
        /// </summary>
        private InjectionCompoundTools injectionCompoundTools;

        /// <summary>
        /// Recreated with the document id on each SubClassInitialize; builds peak aggregations with
        /// calibration curves for GetIdentifiedPeaks and GetCalibrationCurvesByPeak.
        /// </summary>
        private PeakTools peakTools;

        /// <summary>
        /// Null until GetCalibrationCurvesByInjectionCompound first needs it; it is then fetched
        /// from DataProviderFactory and kept, and SubClassReset does not clear it.
        /// </summary>
        private ResourcesProvider resourcesProvider;

        /// <summary>
        /// Null until GetParentSample first needs it; it is then fetched from DataProviderFactory
        /// for the same DocId and reused by later calls.
        /// </summary>
        private SamplesProvider samplesProvider;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the enumerable list of all injections.
        /// </summary>
        /// <remarks>
        /// Interim solution required to load all injections in KSO request. Will not be in place.
        /// </remarks>
        public IEnumerable<IInjectionContainer> Injections
        {
            // Returns the values of the cached injection dictionary. Building that dictionary can
            // create and append missing result entries, so even this read may change
            // DataRoot.Results.
            get
            {
                return this.GetInjectionDictionary().Values;
            }
        }

        /// <summary>
        /// Created once in SubClassInitialize and only reset on later initializations, so the same
        /// instance is handed to every SignalsProvider this class builds. Its Guid indexer yields
        /// the per-injection part used for compound and peak lookups.
        /// </summary>
        public InjectionsProviderLookupCache LookupCache { get; private set; }

        public override IEnumerable<IInjectionMeasDataType> MeasData
        {
            get
            {
                // Takes a snapshot under DataSyncRoot. ToList copies the list, so callers can
                // enumerate without holding the lock, and a missing root or list yields a new
                // empty list rather than null.
                lock (this.DataSyncRoot)
                {
                    return this.DataRoot != null && this.DataRoot.MeasData != null
                               ? this.DataRoot.MeasData.ToList()
                               : new List<InjectionMeasDataType>();
                }
            }
        }

        /// <summary>
        /// Exposes the PeakDictionary held at the top level of LookupCache itself, not a copy,
        /// keyed by peak Guid; it is not the per-injection dictionary reached through the cache's
        /// Guid indexer.
        /// </summary>
        public IDictionary<Guid, IPeakType> Peaks
        {
            get
            {
                // Get all peaks in a straight list
                return this.LookupCache.PeakDictionary;
            }
        }

        public override IEnumerable<IInjectionResultType> Results
        {
            get
            {
                // Same snapshot rule as MeasData, applied to the result entries.
                lock (this.DataSyncRoot)
                {
                    return this.DataRoot != null && this.DataRoot.Results != null
                               ? this.DataRoot.Results.ToList()
                               : new List<InjectionResultType>();
                }
            }
        }

        /// <summary>
        /// Looks the injection up in the cached dictionary under DataSyncRoot. An unknown id yields
        /// null rather than an exception, because TryGetValue leaves the out value at its default.
        /// </summary>
        public IInjectionContainer this[Guid injectionId]
        {
            get
            {
                IInjectionContainer injection;

                lock (this.DataSyncRoot)
                {
                    this.GetInjectionDictionary().TryGetValue(injectionId, out injection);
                }

                return injection;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The amount itself is not null-checked, and injection.InjectionResult is dereferenced
        /// directly, so the injection needs an existing result entry. The amount goes to
        /// DaParamTools, the result is marked updated, and the change is finalized after the lock
        /// is released.
        /// </summary>
        public void AddCalibrationStandardAmount(
            IInjectionContainer injection,
            IStandardCompoundAmountType calibrationStandardAmount)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                DaParamTools.AddCalibrationStandardAmount(injection.InjectionResult.DAParam, calibrationStandardAmount);
                this.UpdateObjectInfo(injection.InjectionResult);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Cast&lt;CorrectionFactorType&gt;() is deferred and throws InvalidCastException when
        /// enumerated if any factor is another ICorrectionFactorType implementation, so only the
        /// concrete object-model type can be added.
        /// </summary>
        public void AddDilutionFactors(
            IInjectionContainer injection,
            IEnumerable<ICorrectionFactorType> dilutionFactors)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");
            dilutionFactors = ParamValidator.CheckNotNull(dilutionFactors, "dilutionFactors");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                DaParamTools.AddDilutionFactors(injection.InjectionResult.DAParam, dilutionFactors.Cast<CorrectionFactorType>());
                this.UpdateObjectInfo(injection.InjectionResult);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Returns with a warning, before CheckReadyForModifications, when the injection has no
        /// result entry. Otherwise four steps run under one lock: add the compound, mark the result
        /// updated, register the compound in the document index, and refresh the injection's
        /// LookupCache entry so peak-to-compound lookups include it.
        /// </summary>
        public void AddInjectionCompound(IInjectionContainer injection, IInjectionCompoundType injectionCompound)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            if (injection.InjectionResult == null)
            {
                TraceDataAccess.Log.Warning("Cannot add injection compound due to missing injection result entity.");
                return;
            }

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                this.injectionCompoundTools.AddInjectionCompound(injection.InjectionResult, injectionCompound);
                this.UpdateObjectInfo(injection.InjectionResult);

                // Update lookup for unknowns <-> injection compounds.
                this.injectionCompoundTools.AddInjectionCompoundToDocumentIndex(
                    injection.InjectionResult,
                    injectionCompound);
                this.LookupCache[injection.TryGetGuid()].UpdateOnInjectionCompoundChanges();
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// With clearExistingInjectionCompounds left true the call replaces the injection's
        /// compounds; with false it appends. Example: two existing compounds and three passed in
        /// leave three with the default and five with false.
        /// </summary>
        public void AddInjectionCompounds(
            IInjectionContainer injection,
            IEnumerable<IInjectionCompoundType> injectionCompounds,
            bool clearExistingInjectionCompounds = true)
        {
                // The input is copied to a list first, so the caller's sequence is enumerated once
                // and outside the lock; a null sequence throws before the injection is even
                // checked.
                List<IInjectionCompoundType> iCompounds =
                ParamValidator.CheckNotNull(injectionCompounds, "injectionCompounds").ToList();
            injection = ParamValidator.CheckNotNull(injection, "injection");

            // A missing result entry ends the call silently, with no warning and no change.
            if (injection.InjectionResult == null)
            {
                return;
            }

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                if (clearExistingInjectionCompounds) 
                {
                    this.injectionCompoundTools.ClearInjectionCompounds(injection.InjectionResult);
                }
                // Each compound is added and registered in the document index one at a time;
                // UpdateObjectInfo runs once after the loop, and the cache refresh once after the
                // lock.
                foreach (IInjectionCompoundType iCompound in iCompounds)
                {
                    this.injectionCompoundTools.AddInjectionCompound(injection.InjectionResult, iCompound);
                    this.injectionCompoundTools.AddInjectionCompoundToDocumentIndex(
                        injection.InjectionResult,
                        iCompound);
                }

                this.UpdateObjectInfo(injection.InjectionResult);
            }

            this.LookupCache[injection.GetGuid()].UpdateOnInjectionCompoundChanges();
            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Internal-standard counterpart of AddCalibrationStandardAmount, with the same need for an
        /// existing result entry.
        /// </summary>
        public void AddInternalStandardAmount(
            IInjectionContainer injection,
            IStandardCompoundAmountType istdAmount)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                DaParamTools.AddInternalStandardAmount(injection.InjectionResult.DAParam, istdAmount);
                this.UpdateObjectInfo(injection.InjectionResult);
                this.FinalizeDataModification(DataChangeLevel.Low);
            }
        }

        /// <summary>
        /// Same shape as AddDilutionFactors for multipliers: every item must be a
        /// CorrectionFactorType instance because of the Cast.
        /// </summary>
        public void AddMultipliers(IInjectionContainer injection, IEnumerable<ICorrectionFactorType> multipliers)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");
            multipliers = ParamValidator.CheckNotNull(multipliers, "multipliers");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                DaParamTools.AddMultipliers(injection.InjectionResult.DAParam, multipliers.Cast<CorrectionFactorType>());
                this.UpdateObjectInfo(injection.InjectionResult);
                this.FinalizeDataModification(DataChangeLevel.Low);
            }
        }

        /// <summary>
        /// Appends to the acquisition parameters of the measurement data, not the result, so
        /// UpdateObjectInfo targets InjectionMeasData. Existing entries are kept, so passing the
        /// same parameters twice lists them twice.
        /// </summary>
        public void AddOverriddenMethodParameters(
            IInjectionContainer injection,
            IEnumerable<IMethodParameterType> methodParameters)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");
            methodParameters = ParamValidator.CheckNotNull(methodParameters, "methodParameters");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                // A null list, as left by ClearOverriddenMethodParameters, is replaced by a new
                // empty list before appending.
                if (injection.InjectionMeasData.AcqParam.OverridenMethodParameters == null)
                {
                    injection.InjectionMeasData.AcqParam.OverridenMethodParameters =
                        new List<MethodParameterType>();
                }

                // Declaring the loop variable as MethodParameterType inserts a cast per element,
                // so an IMethodParameterType of another class throws InvalidCastException part way
                // through, after the earlier items were already added.
                foreach (MethodParameterType methodParameterType in methodParameters)
                {
                    injection.InjectionMeasData.AcqParam.OverridenMethodParameters.Add(
                        methodParameterType);
                }

                this.UpdateObjectInfo(injection.InjectionMeasData);
                this.FinalizeDataModification(DataChangeLevel.Low);
            }
        }

        /// <summary>
        /// Hands a single run type to DaParamTools for the result's DAParam; ClearRunTypes empties
        /// them again.
        /// </summary>
        public void AddRunType(IInjectionContainer injection, IRunTypeAndReplicationType runType)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                DaParamTools.AddRunType(injection.InjectionResult.DAParam, runType);
                this.UpdateObjectInfo(injection.InjectionResult);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Checks run outside the lock in a fixed order. A missing injection result throws
        /// DataUpdateException; a purity container without a result only logs a warning and
        /// returns; a result whose setup id has no match in the parent sample's MS sample purity
        /// setups throws.
        /// </summary>
        public void AddSamplePurityResult(IInjectionContainer injection, ISamplePurityContainer samplePurity)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");
            samplePurity = ParamValidator.CheckNotNull(samplePurity, "samplePurity");

            this.CheckReadyForModifications();

            if (injection.InjectionResult == null)
            {
                TraceDataAccess.Log.Error("Cannot add sample purity result: no injection result exists.");
                throw new DataUpdateException("Cannot add sample purity result: no injection result exists.");
            }

            if (samplePurity.SamplePurityResult == null)
            {
                TraceDataAccess.Log.Warning("Cannot add sample purity result: sample purity result is null.");
                return;
            }

            // The parent sample is found through the measurement data's Guid in LookupCache's
            // injection-to-sample map.
            ISampleContainer parentSample = this.GetParentSample(injection.InjectionMeasData.GetGuid());

            // Short-circuit evaluation stops at the first null level, so Exists runs only once
            // TechSpec, MS and SamplePuritySetups all exist. Matching compares each setup's Id
            // with the result's MSSamplePuritySetup_ID.Id.
            if (parentSample.SampleSetup.TechSpec == null || parentSample.SampleSetup.TechSpec.MS == null ||
                parentSample.SampleSetup.TechSpec.MS.SamplePuritySetups == null ||
                !parentSample.SampleSetup.TechSpec.MS.SamplePuritySetups.Exists(
                    s => s.Id == samplePurity.SamplePurityResult.MSSamplePuritySetup_ID.Id))
            {
                TraceDataAccess.Log.Error(
                    "Cannot add sample purity result: no corresponding sample purity setup entry exists on sample level.");
                throw new DataUpdateException(
                    "Cannot add sample purity result: no corresponding sample purity setup entry exists on sample level.");
            }

            lock (this.DataSyncRoot)
            {
                // Creates any missing TechSpec, MS or SamplePurityResults level, so the Contains
                // and Add below never meet null.
                InitializeInjectionTechSpec(injection);
                // Because of the Contains check, repeating the call with the same result object
                // leaves the list unchanged, though the result entry is still marked updated and
                // the change is finalized.
                if (!injection.InjectionResult.TechSpec.MS.SamplePurityResults.Contains(samplePurity.SamplePurityResult))
                {
                    injection.InjectionResult.TechSpec.MS.SamplePurityResults.Add(
                        samplePurity.SamplePurityResult as MSSamplePurityResultType);
                }

                this.UpdateObjectInfo(injection.InjectionResult);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Sets the list to null rather than emptying it. GetCalibrationStandardAmounts returns
        /// null for both null and empty, so readers see no difference.
        /// </summary>
        public void ClearCalibrationStandardAmounts(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                injection.InjectionResult.DAParam.CalibrationStandards = null;
                this.UpdateObjectInfo(injection.InjectionResult);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Nulling the dilution factors makes GetDilutionFactors return null, which
        /// GetDilutionFactorsWithFallback answers with the parent sample's factors.
        /// </summary>
        public void ClearDilutionFactors(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                injection.InjectionResult.DAParam.DilutionFactors = null;
                this.UpdateObjectInfo(injection.InjectionResult);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Returns before the readiness check when there is no result. After the lock, the removed
        /// flag from the tools decides the rest: only when something was cleared are the result
        /// marked updated, the LookupCache entry refreshed and the change finalized, so clearing an
        /// injection without compounds raises no modification.
        /// </summary>
        public void ClearInjectionCompounds(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            if (injection.InjectionResult == null)
            {
                return;
            }

            this.CheckReadyForModifications();

            bool removed;
            lock (this.DataSyncRoot)
            {
                removed = this.injectionCompoundTools.ClearInjectionCompounds(injection.InjectionResult);
                if (removed)
                {
                    this.UpdateObjectInfo(injection.InjectionResult);
                }
            }

            if (removed)
            {
                this.LookupCache[injection.GetGuid()].UpdateOnInjectionCompoundChanges();
                this.FinalizeDataModification(DataChangeLevel.Low);
            }
        }

        /// <summary>
        /// Nulling the internal standards lets UpdateMetadata fall back to the parent sample's
        /// internal standards through GetInternalStandardAmountsWithFallback.
        /// </summary>
        public void ClearInternalStandardAmounts(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                injection.InjectionResult.DAParam.InternalStandards = null;
                this.UpdateObjectInfo(injection.InjectionResult);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Nulling the multipliers makes GetMultipliers return null, which
        /// GetMultipliersWithFallback answers with the sample-level multipliers.
        /// </summary>
        public void ClearMultipliers(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                injection.InjectionResult.DAParam.Multipliers = null;
                this.UpdateObjectInfo(injection.InjectionResult);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Works on the measurement data's acquisition parameters, so UpdateObjectInfo is applied
        /// to InjectionMeasData rather than to the result.
        /// </summary>
        public void ClearOverriddenMethodParameters(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                injection.InjectionMeasData.AcqParam.OverridenMethodParameters = null;
                this.UpdateObjectInfo(injection.InjectionMeasData);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Nulling the run types lets GetRunTypesWithFallback use the parent sample's run types;
        /// CheckAndResetRunTypeOfMultiInjections calls this for each sibling injection.
        /// </summary>
        public void ClearRunTypes(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                injection.InjectionResult.DAParam.RunTypes = null;
                this.UpdateObjectInfo(injection.InjectionResult);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Adds a method definition built from the storage provider, description, date and path to
        /// the global data, then links it to the injection's DA parameters through
        /// LinkDaMethodDefinition, which repeats the readiness and membership checks.
        /// RemoveUnusedMethodDefinitions runs only after that link exists. No argument is
        /// null-checked here; LinkDaMethodDefinition checks the injection.
        /// </summary>
        public void CreateAndLinkDaMethodDefinition(
            IStorageProvider storageProvider,
            IInjectionContainer injection,
            string methodPath,
            string description,
            DateTime lastModifiedDate)
        {
            this.CheckReadyForModifications();

            IMethodType methodType =
                this.globalDataProvider.AddMethodDefinition(storageProvider, description, lastModifiedDate, methodPath);
            this.LinkDaMethodDefinition(injection, methodType);
            this.globalDataProvider.RemoveUnusedMethodDefinitions();
        }

        /// <summary>
        /// Returns null when the compound has no CalibrationCurve_ID. Otherwise the curve is looked
        /// up by that Guid in ResourcesProvider.CalibrationCurves, and the provider is resolved on
        /// first use.
        /// </summary>
        public ICalibrationCurveType GetCalibrationCurvesByInjectionCompound(IInjectionCompoundType injectionCompound)
        {
            injectionCompound = ParamValidator.CheckNotNull(injectionCompound, "injectionCompound");

            ICalibrationCurveType ccurve = null;

            if (injectionCompound.CalibrationCurve_ID != null)
            {
                if (this.resourcesProvider == null)
                {
                    this.resourcesProvider = DataProviderFactory.Instance.GetProvider<ResourcesProvider>(this.DocId);
                }

                ccurve = this.resourcesProvider.CalibrationCurves.FindById(
                    injectionCompound.CalibrationCurve_ID.GetGuid());
            }

            return ccurve;
        }

        /// <summary>
        /// Starts from the compounds that the injection's LookupCache entry maps to peakId; an
        /// unmapped peak gives an empty list, never null. For each compound with peak refs, a ref
        /// is kept when calibPeakRoles is None or shares a flag bit with the ref's role. Example:
        /// filtering on Quan keeps a ref whose role includes Quan and drops the others. PeakTools
        /// receives the kept refs and their peaks, and only non-null CalibrationCurve values are
        /// collected, so one compound can contribute several curves or none.
        /// </summary>
        public IEnumerable<ICalibrationCurveType> GetCalibrationCurvesByPeak(
            Guid peakId,
            IInjectionContainer injection,
            CalibPeakRoleEnum calibPeakRoles = CalibPeakRoleEnum.None)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            List<ICalibrationCurveType> calibrationCurves = new List<ICalibrationCurveType>();

            List<IInjectionCompoundType> compounds;
            this.LookupCache[injection.GetGuid()].PeakInjectionCompoundsDictionary.TryGetValue(
                peakId,
                out compounds);

            if (compounds == null)
            {
                return calibrationCurves;
            }

            // Peaks are fetched with the dictionary indexer rather than TryGetValue, so every kept
            // peak ref is expected to resolve in the injection's PeakDictionary.
            foreach (List<IIdentifiedPeakAggregation> identifiedPeakAggregations in compounds.Where(
                    injectionCompound => injectionCompound.Identification.Item.Peaks != null)
                .Select(
                    injectionCompound =>
                    new
                        {
                            injectionCompound,
                            peakRefs =
                        injectionCompound.Identification.Item.Peaks.Where(
                            p => calibPeakRoles == CalibPeakRoleEnum.None || (p.CalibPeakRole & calibPeakRoles) != 0)
                        .ToList()
                        })
                .Select(a => new { a.injectionCompound, a.peakRefs, peaks = a.peakRefs.Select(peakRef => this.LookupCache[injection.GetGuid()].PeakDictionary[peakRef.GetGuid()]) })
                .Select(
                    a =>
                    this.peakTools.GetPeakAggregationsWithCalibCurves(a.peakRefs, a.peaks, a.injectionCompound).ToList()))
            {
                calibrationCurves.AddRange(identifiedPeakAggregations.Select(p => p.CalibrationCurve).Where(p => p != null));
            }

            return calibrationCurves;
        }

        /// <summary>Gets the calibration standard amounts.</summary>
        /// <param name="injection">The injection.</param>
        /// <returns>Calibration standard amounts. Null if not existent.</returns>
        public IEnumerable<IStandardCompoundAmountType> GetCalibrationStandardAmounts(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            IEnumerable<IStandardCompoundAmountType> result = null;

            // A null or empty list both yield null, so callers only need to test for null. A
            // non-empty list is returned as the same list object, not a copy.
            if (injection.InjectionResult.DAParam.CalibrationStandards != null &&
                injection.InjectionResult.DAParam.CalibrationStandards.Any())
            {
                result = injection.InjectionResult.DAParam.CalibrationStandards;
            }

            return result;
        }

        /// <summary>Gets the dilution factors.</summary>
        /// <param name="injection">The injection.</param>
        /// <returns>Dilution factors. Null if not existent.</returns>
        public IEnumerable<ICorrectionFactorType> GetDilutionFactors(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            IEnumerable<ICorrectionFactorType> result = null;

            // Same null-for-empty rule; GetDilutionFactorsWithFallback relies on that null to
            // switch to the sample-level factors.
            if (injection.InjectionResult.DAParam.DilutionFactors != null &&
                injection.InjectionResult.DAParam.DilutionFactors.Any())
            {
                result = injection.InjectionResult.DAParam.DilutionFactors;
            }

            return result;
        }

        /// <summary>
        /// Convenience overload that passes no signal filter, so peaks come straight from the
        /// compound's peak references.
        /// </summary>
        public IEnumerable<IIdentifiedPeakAggregation> GetIdentifiedPeaks(
            IInjectionContainer injection,
            IInjectionCompoundType injectionCompound,
            bool doLookupCalibCurves,
            CalibPeakRoleEnum calibPeakRoles = CalibPeakRoleEnum.None)
        {
            return this.GetIdentifiedPeaks(
                injection,
                injectionCompound,
                null,
                doLookupCalibCurves,
                calibPeakRoles);
        }

        /// <summary>Return list of identified peaks of injection compound.</summary>
        /// <param name="injection">Injection instance.</param>
        /// <param name="injectionCompound">Injection compound.</param>
        /// <param name="signalFilter">Predicate for filtering the signals.</param>
        /// <param name="doLookupCalibCurves">If true, operational calibration curve objects are provided.</param>
        /// <param name="calibPeakRoles">Optional filter criteria, defaults to all possible results.</param>
        /// <returns>A enumerable list of the peak aggregations.</returns>
        [SuppressMessage(
             "Microsoft.Maintainability",
             "CA1506:AvoidExcessiveClassCoupling",
             Justification = "Existing code - too expensive to refactor.")]
        public IEnumerable<IIdentifiedPeakAggregation> GetIdentifiedPeaks(
            IInjectionContainer injection,
            IInjectionCompoundType injectionCompound,
            Predicate<ISignalType> signalFilter,
            bool doLookupCalibCurves,
            CalibPeakRoleEnum calibPeakRoles = CalibPeakRoleEnum.None)
        {
            // The whole lookup runs under DataSyncRoot. A compound whose identification has no
            // peak refs returns the empty list at once.
            List<IIdentifiedPeakAggregation> result = new List<IIdentifiedPeakAggregation>();
            lock (this.DataSyncRoot)
            {
                if (injectionCompound.Identification.Item.Peaks == null)
                {
                    return result;
                }

                List<IPeakType> peaks = new List<IPeakType>();

                // Role filter: None keeps every ref, and any other value keeps refs whose
                // CalibPeakRole shares at least one flag with it. The filtered refs also supply
                // the roles and calibration data used further down.
                List<PeakRefType> peakRefs =
                        injectionCompound.Identification.Item.Peaks.Where(
                            p => calibPeakRoles == CalibPeakRoleEnum.None || (p.CalibPeakRole & calibPeakRoles) != 0).ToList();

                if (signalFilter != null)
                {
                    // Creates a fresh SignalsProvider for the injection. It is appended to
                    // signalsProviders and stays there until SubClassReset, so each filtered call
                    // adds one entry.
                    ISignalsProvider signalsProvider = this.GetSignalsProvider(injection);

                    List<ISignalContainer> filteredSignals = signalsProvider.Signals.Where(
                        s => signalFilter.Invoke(s.SignalMeasData)).ToList();

                    // Only signals whose measurement data pass signalFilter are kept, and their
                    // result entries supply the candidate peaks.
                    List<IInjectionSignalResultType> filteredSignalResults =
                            filteredSignals.Select(s => s.SignalResult).ToList();

                    // Intersect contains all peaks from list 1 contained in list 2
                    peaks = filteredSignalResults.SelectMany(
                            signalResult => signalResult.Peaks,
                            (signalResult, peak) => peak).Intersect(
                                peakRefs.Select(
                                    peakRef => this.LookupCache.PeakDictionary[peakRef.GetGuid()])).ToList();
                }
                else
                {
                    // Without a filter, refs whose peak is missing from the top-level
                    // PeakDictionary are skipped silently, so the result can be shorter than
                    // peakRefs.
                    foreach (PeakRefType peakRef in peakRefs)
                    {
                        IPeakType peak;
                        this.LookupCache.PeakDictionary.TryGetValue(peakRef.GetGuid(), out peak);

                        if (peak != null)
                        {
                            peaks.Add(peak);
                        }
                    }
                }

                // With curve lookup the aggregation is delegated to PeakTools, which receives the
                // full filtered ref list together with the resolved peaks.
                if (doLookupCalibCurves)
                {
                    result = this.peakTools.GetPeakAggregationsWithCalibCurves(
                        peakRefs,
                        peaks,
                        injectionCompound).ToList();
                    return result;
                }

                // Without curve lookup, each peak gets an aggregation with no calibration curve
                // and the role of its first ref with a matching Guid; First expects such a ref to
                // exist.
                foreach (IPeakType peak in peaks)
                {
                    result.Add(
                        new IdentifiedPeakAggregation(
                            peak,
                            peakRefs.First(p => p.GetGuid().Equals(peak.GetGuid())).CalibPeakRole,
                            null,
                            injectionCompound,
                            this.DocId));
                }
            }

            return result;
        }

        /// <summary>
        /// Same lookup as the indexer but without taking DataSyncRoot; returns null for an unknown
        /// id.
        /// </summary>
        public IInjectionContainer GetInjection(Guid injectionMeasDataId)
        {
            IInjectionContainer injection;
            this.GetInjectionDictionary().TryGetValue(injectionMeasDataId, out injection);
            return injection;
        }

        /// <summary>
        /// The unfiltered sequence is cached in GlobalQueryCache under a key built from the
        /// injection's context, DocId and the query name. The predicate and the Unknown filter are
        /// applied afresh on each call, so different filters share one cache entry. With no
        /// injection, or one without a result, the source is every result's compounds, as a
        /// deferred SelectMany over DataRoot.Results that is evaluated again at each enumeration.
        /// </summary>
        public IEnumerable<IInjectionCompoundType> GetInjectionCompounds(
            IInjectionContainer injection = null,
            Predicate<IInjectionCompoundType> filterPredicate = null,
            bool ignoreUnknowns = false)
        {
            QueryItem query = new QueryItem(this.GetContext(injection), this.DocId, "GetInjectionCompounds");

            IEnumerable<IInjectionCompoundType> compounds =
                GlobalQueryCache.Instance.TryGetQueryResult(query) as IEnumerable<IInjectionCompoundType>;

            if (compounds == null)
            {
                compounds = (injection != null && injection.InjectionResult != null)
                                ? injection.InjectionResult.InjectionCompounds
                                : this.DataRoot.Results.Where(i => i.InjectionCompounds != null)
                                      .SelectMany(i => i.InjectionCompounds);

                GlobalQueryCache.Instance.AddQueryResult(query, compounds);
            }

            // A null sequence, such as an injection result without a compound list, reaches the
            // caller as an empty list.
            if (compounds == null)
            {
                return new List<IInjectionCompoundType>();
            }

            // Example: with ignoreUnknowns true and no predicate, compounds typed Target and
            // Unknown yield only the Target one. Both Where calls are deferred, so filtering
            // happens when the caller enumerates.
            return ignoreUnknowns 
                ? compounds.Where(f => filterPredicate == null || filterPredicate.Invoke(f)).Where(c => !c.Type.Equals(CompoundTypeEnum.Unknown)) 
                : compounds.Where(f => filterPredicate == null || filterPredicate.Invoke(f));
        }

        /// <summary>
        /// Reads the injection's peak-to-compounds map under the lock and always returns a new
        /// list, empty when the peak is unmapped. With a role filter, a compound stays only if one
        /// of its peak refs has this peakId and a role sharing a flag with calibPeakRoles; with
        /// None the mapped list is copied as is.
        /// </summary>
        public IEnumerable<IInjectionCompoundType> GetInjectionCompoundsByPeak(Guid peakId, IInjectionContainer injection, CalibPeakRoleEnum calibPeakRoles = CalibPeakRoleEnum.None)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            var compoundTypes = new List<IInjectionCompoundType>();

            lock (this.DataSyncRoot)
            {
                List<IInjectionCompoundType> compounds;
                this.LookupCache[injection.GetGuid()].PeakInjectionCompoundsDictionary.TryGetValue(peakId, out compounds);

                if (compounds != null)
                {
                    if (calibPeakRoles != CalibPeakRoleEnum.None)
                    {
                        compoundTypes.AddRange(
                            compounds.Select(
                                injectionCompound => new
                                                         {
                                                             injectionCompound,
                                                             peakRef = injectionCompound.Identification.Item.Peaks.FirstOrDefault(
                                                                p => p.TryGetGuid() == peakId && (p.CalibPeakRole & calibPeakRoles) != 0)
                                                         }).Where(a => a.peakRef != null).Select(a => a.injectionCompound));
                    }
                    else
                    {
                        compoundTypes = compounds.ToList();
                    }
                }
            }

            return compoundTypes;
        }

        /// <summary>Gets the internal standard amounts.</summary>
        /// <param name="injection">The injection.</param>
        /// <returns>Internal standard amounts. Null if not existent.</returns>
        public IEnumerable<IStandardCompoundAmountType> GetInternalStandardAmounts(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            IEnumerable<IStandardCompoundAmountType> result = null;

            if (injection.InjectionResult.DAParam.InternalStandards != null &&
                injection.InjectionResult.DAParam.InternalStandards.Any())
            {
                // Amounts that are null or zero are dropped through a deferred Where, so the
                // result can be non-null yet empty. Example: values 0.0 and 2.5 yield only the 2.5
                // entry, and all-zero values yield an empty sequence, which
                // GetInternalStandardAmountsWithFallback treats like null.
                result =
                    injection.InjectionResult.DAParam.InternalStandards.Where(
                        i => i.Amount != null && i.Amount.Val != 0.0);
            }

            return result;
        }

        /// <summary>Gets the multipliers.</summary>
        /// <param name="injection">The injection.</param>
        /// <returns>Multipliers. Null if not existent.</returns>
        public IEnumerable<ICorrectionFactorType> GetMultipliers(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            IEnumerable<ICorrectionFactorType> result = null;

            // Same null-for-empty rule as GetDilutionFactors; GetMultipliersWithFallback relies on
            // it.
            if (injection.InjectionResult.DAParam.Multipliers != null &&
                injection.InjectionResult.DAParam.Multipliers.Any())
            {
                result = injection.InjectionResult.DAParam.Multipliers;
            }

            return result;
        }

        /// <summary>
        /// Reads the acquisition side of the measurement data and returns null when the list is
        /// null or empty.
        /// </summary>
        public IEnumerable<IMethodParameterType> GetOverriddenMethodParameters(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            IEnumerable<IMethodParameterType> result = null;

            if (injection.InjectionMeasData.AcqParam.OverridenMethodParameters != null &&
                injection.InjectionMeasData.AcqParam.OverridenMethodParameters.Any())
            {
                result = injection.InjectionMeasData.AcqParam.OverridenMethodParameters;
            }

            return result;
        }

        /// <summary>
        /// Finds the owning measurement data through LookupCache's signal-to-injection map and
        /// wraps it in a new container on each call, so the returned object is not the instance
        /// held in the cached injection dictionary. Building it may add a result entry when none
        /// exists.
        /// </summary>
        public IInjectionContainer GetParentInjectionOfSignal(ISignalType signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");

            IInjectionMeasDataType injectionMeasData;
            this.LookupCache.SignalMeasDataInjectionMeasDataDictionary.TryGetValue(signal.GetGuid(), out injectionMeasData);
            if (injectionMeasData == null)
            {
                return null;
            }

            return this.CreateInjectionContainer(injectionMeasData);
        }

        /// <summary>
        /// Same as the overload above, but keyed directly by the signal Guid, with no signal object
        /// to null-check.
        /// </summary>
        public IInjectionContainer GetParentInjectionOfSignal(Guid signalId)
        {
            IInjectionMeasDataType injectionMeasData;
            this.LookupCache.SignalMeasDataInjectionMeasDataDictionary.TryGetValue(signalId, out injectionMeasData);
            if (injectionMeasData == null)
            {
                return null;
            }

            return this.CreateInjectionContainer(injectionMeasData);
        }

        /// <summary>
        /// Maps the measurement-data Guid to its sample through LookupCache and asks
        /// SamplesProvider for that sample; the provider is fetched once and kept in
        /// samplesProvider.
        /// </summary>
        public ISampleContainer GetParentSample(Guid injectionMeasDataId)
        {
            Guid sampleId;
            this.LookupCache.InjectionMeasDataSampleSetupDictionary.TryGetValue(injectionMeasDataId, out sampleId);
            if (this.samplesProvider == null)
            {
                this.samplesProvider = DataProviderFactory.Instance.GetProvider<SamplesProvider>(this.DocId);
            }

            return this.samplesProvider.GetSample(sampleId);
        }

        /// <summary>
        /// Builds a display table from compound name to injection id to the compound, its
        /// quantifier peak and its outlier custom fields. Only injections whose result holds a
        /// compound list are used, and only compounds with a non-empty name typed ADIT, Recognized,
        /// Target or ReferenceSignature. Example: two injections, each with a Target compound named
        /// X, give one outer entry X holding two inner entries, one per AcamlInjectionId.
        /// </summary>
        [SuppressMessage(
             "Microsoft.Maintainability",
             "CA1506:AvoidExcessiveClassCoupling",
             Justification = "Prototype code.")]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "By design due to performance reasons. Returned data structure required by UI.")]
        [Obsolete("Use method in BOM instead!")]
        public IDictionary<string, IDictionary<AcamlInjectionId, Tuple<IInjectionCompoundType, IPeakType, IDictionary<string, string>>>> GetPeaksAndCompoundsAtAGlance(IEnumerable<Guid> injectionIds)
        {
            injectionIds = ParamValidator.CheckNotNull(injectionIds, "injectionIds");

            // The ids are materialised once; a duplicate id makes the later ToDictionary throw
            // ArgumentException.
            var ids = injectionIds.ToList();

            var compoundNamesPeaksAndOutlierInformation = new Dictionary<string, IDictionary<AcamlInjectionId, Tuple<IInjectionCompoundType, IPeakType, IDictionary<string, string>>>>();

            // Get MS candidates:
            var injectionResultTypes = ids.Select(
                    id =>
                        {
                            IInjectionResultType injectionResult;
                            this.LookupCache.InjectionMeasDataResultDictionary.TryGetValue(id, out injectionResult);

                            if (injectionResult != null && injectionResult.InjectionCompounds != null)
                            {
                                return new KeyValuePair<Guid, IInjectionResultType>(id, injectionResult);
                            }

                            return new KeyValuePair<Guid, IInjectionResultType>(id, null);
                        }).Where(i => i.Value != null).ToDictionary(i => i.Key, i => i.Value);

            // Each qualifying compound is paired with an AcamlInjectionId made from DocId and the
            // injection Guid. The SelectMany is deferred and runs as the loop below enumerates it.
            var pairsOfCompoundAndInjectionId =
                injectionResultTypes.SelectMany(
                        i =>
                        i.Value.InjectionCompounds.Where(
                                c =>
                                !string.IsNullOrEmpty(c.CompoundName) &&
                                (c.Type == CompoundTypeEnum.ADIT || c.Type == CompoundTypeEnum.Recognized ||
                                 c.Type == CompoundTypeEnum.Target || c.Type == CompoundTypeEnum.ReferenceSignature)).Select(
                                     c =>
                                     new Tuple<AcamlInjectionId, IInjectionCompoundType>(
                                         new AcamlInjectionId(this.DocId, i.Key),
                                         c)));

            foreach (var pairOfCompoundAndInjectionId in pairsOfCompoundAndInjectionId)
            {
                string compoundName = pairOfCompoundAndInjectionId.Item2.CompoundName;

                // The quantifier peak is the first ref whose role equals Quan exactly, not a flag
                // test. A compound without peak refs, or without such a ref, keeps a null peak in
                // its tuple.
                PeakRefType peakRef =
                    pairOfCompoundAndInjectionId.Item2.Identification.Item.Peaks == null
                        ? null
                        : pairOfCompoundAndInjectionId.Item2.Identification.Item.Peaks.FirstOrDefault(
                            p => p.CalibPeakRole == CalibPeakRoleEnum.Quan);

                IPeakType peak = null;
                if (peakRef != null)
                {
                    // Looked up in the per-injection PeakDictionary with TryGetValue, so a ref
                    // without a matching peak also leaves peak null.
                    this.LookupCache[pairOfCompoundAndInjectionId.Item1.InjectionId].PeakDictionary.TryGetValue(peakRef.GetGuid(), out peak);
                }

                if (!compoundNamesPeaksAndOutlierInformation.ContainsKey(compoundName))
                {
                    compoundNamesPeaksAndOutlierInformation.Add(
                        compoundName, new Dictionary<AcamlInjectionId, Tuple<IInjectionCompoundType, IPeakType, IDictionary<string, string>>>());
                }

                // The compound's custom fields come first and the peak's follow; GetOutlierResults
                // turns them into a name-to-value map.
                var customFieldTypes = new List<CustomFieldType>();

                if (pairOfCompoundAndInjectionId.Item2.ComplexCustomFields != null)
                {
                    customFieldTypes.AddRange(pairOfCompoundAndInjectionId.Item2.ComplexCustomFields);
                }

                if (peak != null && peak.ComplexCustomFields != null)
                {
                    customFieldTypes.AddRange(peak.ComplexCustomFields);
                }

                IDictionary<string, string> outliers = GetOutlierResults(customFieldTypes);

                // Add on the inner dictionary throws ArgumentException if one injection holds two
                // qualifying compounds with the same name.
                compoundNamesPeaksAndOutlierInformation[compoundName].Add(
                    pairOfCompoundAndInjectionId.Item1,
                    new Tuple<IInjectionCompoundType, IPeakType, IDictionary<string, string>>(
                        pairOfCompoundAndInjectionId.Item2, peak, outliers));
            }

            return compoundNamesPeaksAndOutlierInformation;
        }

        /// <summary>
        /// Picks a name for the injection's raw data. With binary data it returns the first
        /// directory's name, or else the first data item's name. Without binary data it joins the
        /// data item names of all signals that have binary data items. When BinaryData exists but
        /// has neither, signals are not consulted, and every unmatched case yields an empty string.
        /// UpdateMetadata stores the result as RawDataFileName.
        /// </summary>
        public string GetPrimaryDataElementName(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");
            if (injection.InjectionMeasData.BinaryData != null)
            {
                List<BinaryDataDirectoryType> binaryDirItems = injection.InjectionMeasData.BinaryData.GetBinaryDirItems().ToList();
                if (binaryDirItems.Any())
                {
                    // If a folder exists, return name of first folder:
                    return binaryDirItems[0].Name;
                }

                List<BinaryDataItemType> binaryDataItems = injection.InjectionMeasData.BinaryData.GetBinaryDataItems().ToList();
                if (binaryDataItems.Any())
                {
                    // Return name of first data item (assumption valid for primary data items):
                    return binaryDataItems[0].Name;
                }
            }
            else if (injection.InjectionMeasData.Signals != null && injection.InjectionMeasData.Signals.Count > 0)
            {
                // Get first binary data item from signal, and build a concatenated string of all signal names:
                StringBuilder signalNames = new StringBuilder();
                // A signal qualifies when GetBinaryDataItems returns any item, and then every
                // entry of its DataItems list is appended.
                foreach (SignalType signal in
                    injection.InjectionMeasData.Signals.Where(signal => signal.BinaryData.GetBinaryDataItems().Any()))
                {
                    signal.BinaryData.DataItems.ForEach(
                        d =>
                        {
                            signalNames.Append(d.Name);
                            signalNames.Append(", ");
                        });
                }

                if (signalNames.Length > 0)
                {
                    // Each name is appended with a trailing separator. For items A and B the
                    // builder holds "A, B, ", and removing the last two characters leaves "A, B".
                    return signalNames.Remove(signalNames.Length - 2, 2).ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns null for a null or empty run type list, which lets GetRunTypesWithFallback use
        /// the sample's run types.
        /// </summary>
        public IEnumerable<IRunTypeAndReplicationType> GetRunTypes(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            IEnumerable<IRunTypeAndReplicationType> result = null;

            if (injection.InjectionResult.DAParam.RunTypes != null && injection.InjectionResult.DAParam.RunTypes.Any())
            {
                result = injection.InjectionResult.DAParam.RunTypes;
            }

            return result;
        }

        /// <summary>
        /// Builds a new SignalsProvider on each call. It shares this LookupCache, is initialized
        /// for DocId and the given injection through its IInitializableProvider interface, and is
        /// remembered in signalsProviders so SubClassReset can reset it. Repeated calls are not
        /// deduplicated.
        /// </summary>
        public ISignalsProvider GetSignalsProvider(IInjectionContainer injection)
        {
            SignalsProvider signalsProvider = new SignalsProvider(this.LookupCache);
            IInitializableProvider initializableProvider = signalsProvider;
            initializableProvider.Initialize(this.DocId, injection, false);
            this.signalsProviders.Add(signalsProvider);

            return signalsProvider;
        }

        /// <summary>
        /// Returns the provider registered for the signal in LookupCache's
        /// SignalsProviderDictionary, or null when none is registered; no provider is created here.
        /// </summary>
        public ISignalsProvider GetSignalsProvider(Guid signalId)
        {
            ISignalsProvider signalsProvider;

            lock (this.DataSyncRoot)
            {
                this.LookupCache.SignalsProviderDictionary.TryGetValue(signalId, out signalsProvider);
            }

            return signalsProvider;
        }

        /// <summary>
        /// A method definition that is not in the global data's Methods collection is rejected
        /// before anything changes: the DataUpdateException, formatted with the injection Guid and
        /// the method name, is logged and then thrown. The link targets the measurement data's
        /// acquisition parameters and is recorded in the document index.
        /// </summary>
        public void LinkAcqMethodDefinition(IInjectionContainer injection, IMethodType methodDefinition)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");
            methodDefinition = ParamValidator.CheckNotNull(methodDefinition, "methodDefinition");

            this.CheckReadyForModifications();

            if (!this.globalDataProvider.Methods.Contains(methodDefinition))
            {
                DataUpdateException e =
                    new DataUpdateException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.Error_CannotAssignMethodToInjection,
                            injection.GetGuid(),
                            methodDefinition.Name));
                TraceDataAccess.Log.Exception(e);
                throw e;
            }

            lock (this.DataSyncRoot)
            {
                MethodDefinitionTools.LinkMethodToParam(
                    injection.InjectionMeasData.AcqParam,
                    methodDefinition,
                    this.DocumentIndex);
                this.UpdateObjectInfo(injection.InjectionMeasData);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Delegates the link to InjectionCompoundTools, using the aggregation's Guid as the peak
        /// id together with the curve's Guid. It then refreshes the peak part of LookupCache and
        /// marks the related compound updated.
        /// </summary>
        public void LinkCalibrationCurveToIdentifiedPeak(ICalibrationCurveType calibrationCurve, IIdentifiedPeakAggregation identifiedPeak)
        {
            calibrationCurve = ParamValidator.CheckNotNull(calibrationCurve, "calibrationCurve");
            identifiedPeak = ParamValidator.CheckNotNull(identifiedPeak, "identifiedPeak");

            this.CheckReadyForModifications();

            IInjectionCompoundType injectionCompound = identifiedPeak.RelatedInjectionCompound;
            lock (this.DataSyncRoot)
            {
                this.injectionCompoundTools.AddOrUpdateLinkFromIdentifiedPeakToCalibrationCurve(injectionCompound, identifiedPeak.GetGuid(), calibrationCurve.GetGuid());
                this.LookupCache.UpdateOnPeakChanges();
                this.UpdateObjectInfo(injectionCompound);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Replaces the peak ref's curve reference. The old reference object is first removed from
        /// the document index's dependency list, then a new CalibrationCurveRefType carrying the
        /// curve's Id is stored and registered, and afterwards only the peak part of LookupCache is
        /// refreshed.
        /// </summary>
        public void LinkCalibrationCurveToIdentifiedPeak(ICalibrationCurveType calibrationCurve, IPeakRefType peakRef)
        {
            calibrationCurve = ParamValidator.CheckNotNull(calibrationCurve, "calibrationCurve");
            peakRef = ParamValidator.CheckNotNull(peakRef, "peakRef");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                if (peakRef.CalibrationCurve_ID != null)
                {
                    // We remove existing link to document index to avoid memory leaks...
                    this.DocumentIndex.RemoveFromDependencyList(peakRef.CalibrationCurve_ID);
                }

                // Add link from object id of calibration curve to the corresponding peak.
                peakRef.CalibrationCurve_ID = new CalibrationCurveRefType { Id = calibrationCurve.Id };
                // The new reference is registered with its owner and the PropertyInfo of
                // CalibrationCurve_ID, taken by reflection from the owner's runtime type;
                // GetProperty returns null if that type has no public property of that name.
                this.DocumentIndex.Add(peakRef.CalibrationCurve_ID, peakRef, peakRef.GetType().GetProperty("CalibrationCurve_ID"));
                this.LookupCache.UpdateOnPeakChanges();
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Same replace-and-register sequence as the peak-ref overload, applied to the compound's
        /// own CalibrationCurve_ID. Afterwards the compound part of LookupCache is refreshed and
        /// the compound marked updated; GetCalibrationCurvesByInjectionCompound then resolves this
        /// reference.
        /// </summary>
        public void LinkCalibrationCurveToInjectionCompound(
            ICalibrationCurveType calibrationCurve,
            IInjectionCompoundType injectionCompound)
        {
            calibrationCurve = ParamValidator.CheckNotNull(calibrationCurve, "calibrationCurve");
            injectionCompound = ParamValidator.CheckNotNull(injectionCompound, "injectionCompound");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                if (injectionCompound.CalibrationCurve_ID != null)
                {
                    // We remove existing link to document index to avoid memory leaks...
                    this.DocumentIndex.RemoveFromDependencyList(injectionCompound.CalibrationCurve_ID);
                }

                // Add link from object id of calibration curve to the corresponding injection compound.
                injectionCompound.CalibrationCurve_ID = new CalibrationCurveRefType { Id = calibrationCurve.Id };
                this.DocumentIndex.Add(
                    injectionCompound.CalibrationCurve_ID,
                    injectionCompound,
                    injectionCompound.GetType().GetProperty("CalibrationCurve_ID"));
                this.LookupCache.UpdateOnInjectionCompoundChanges();
                this.UpdateObjectInfo(injectionCompound);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Same validation as LinkAcqMethodDefinition, but the link goes to the result's DAParam
        /// and the result entry is marked updated.
        /// </summary>
        public void LinkDaMethodDefinition(IInjectionContainer injection, IMethodType methodDefinition)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");
            methodDefinition = ParamValidator.CheckNotNull(methodDefinition, "methodDefinition");

            this.CheckReadyForModifications();

            if (!this.globalDataProvider.Methods.Contains(methodDefinition))
            {
                DataUpdateException e =
                    new DataUpdateException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.Error_CannotAssignMethodToInjection,
                            injection.GetGuid(),
                            methodDefinition.Name));
                TraceDataAccess.Log.Exception(e);
                throw e;
            }

            lock (this.DataSyncRoot)
            {
                MethodDefinitionTools.LinkMethodToParam(injection.InjectionResult.DAParam, methodDefinition, this.DocumentIndex);
                this.UpdateObjectInfo(injection.InjectionResult);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// A container without a result first receives a new empty MSSamplePurityResultType, so
        /// linking can start a result. The peak is stored as a PeakRefType whose Id is
        /// peakId.ToString() in hyphenated form, replacing and deregistering any earlier Peak_ID.
        /// </summary>
        public void LinkSamplePurityToPeak(ISamplePurityContainer samplePurity, Guid peakId)
        {
            samplePurity = ParamValidator.CheckNotNull(samplePurity, "samplePurity");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                if (samplePurity.SamplePurityResult == null)
                {
                    samplePurity.AddSamplePurityResult(new MSSamplePurityResultType());
                }

                if (samplePurity.SamplePurityResult.Peak_ID != null)
                {
                    // We remove existing link to document index to avoid memory leaks...
                    this.DocumentIndex.RemoveFromDependencyList(samplePurity.SamplePurityResult.Peak_ID);
                }

                // Add link from object id of the peak to the corresponding sample purity result.
                samplePurity.SamplePurityResult.Peak_ID = new PeakRefType { Id = peakId.ToString() };
                this.DocumentIndex.Add(
                    samplePurity.SamplePurityResult.Peak_ID,
                    samplePurity.SamplePurityResult,
                    samplePurity.SamplePurityResult.GetType().GetProperty("Peak_ID"));
                this.LookupCache.UpdateOnPeakChanges();
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Signal counterpart of LinkSamplePurityToPeak: the same result creation and reference
        /// replacement, on Signal_ID, followed by a refresh of the signal part of LookupCache.
        /// </summary>
        public void LinkSamplePurityToSignal(
            ISamplePurityContainer samplePurity,
            Guid signalId)
        {
            samplePurity = ParamValidator.CheckNotNull(samplePurity, "samplePurity");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                if (samplePurity.SamplePurityResult == null)
                {
                    samplePurity.AddSamplePurityResult(new MSSamplePurityResultType());
                }

                if (samplePurity.SamplePurityResult.Signal_ID != null)
                {
                    // We remove existing link to document index to avoid memory leaks...
                    this.DocumentIndex.RemoveFromDependencyList(samplePurity.SamplePurityResult.Signal_ID);
                }

                // Add link from object id of the signal to the corresponding sample purity result.
                samplePurity.SamplePurityResult.Signal_ID = new SignalRefType { Id = signalId.ToString() };
                this.DocumentIndex.Add(
                    samplePurity.SamplePurityResult.Signal_ID,
                    samplePurity.SamplePurityResult,
                    samplePurity.SamplePurityResult.GetType().GetProperty("Signal_ID"));
                this.LookupCache.UpdateOnSignalChanges();
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Wraps the id in a new InjectionSeparationMediumType from ObjectFactory with
        /// SeparationMediumPositionEnum.Automated and the other fixed arguments shown, then uses
        /// the overload below. Missing measurement data means nothing happens.
        /// </summary>
        public void LinkSeparationMediumToInjection(Guid separationMediumId, IInjectionContainer injectionContainer)
        {
            injectionContainer = ParamValidator.CheckNotNull(injectionContainer, "injectionContainer");

            if (injectionContainer.InjectionMeasData == null)
            {
                return;
            }

            InjectionSeparationMediumType injectionSeparationMediumType =
                ObjectFactory.CreateInjectionSeparationMediumType(
                    separationMediumId,
                    false,
                    SeparationMediumPositionEnum.Automated,
                    0);

            this.LinkSeparationMediumToInjection(injectionSeparationMediumType, injectionContainer);
        }

        /// <summary>
        /// Through this path there is at most one entry per separation-medium Guid: an existing
        /// entry for the same medium is deregistered and removed before the new one is added and
        /// registered. Missing measurement data returns silently, and a medium without
        /// SeparationMedium_ID throws DataUpdateException; both checks come before
        /// CheckReadyForModifications.
        /// </summary>
        public void LinkSeparationMediumToInjection(
            IInjectionSeparationMediumType injectionSeparationMediumType,
            IInjectionContainer injectionContainer)
        {
            injectionContainer = ParamValidator.CheckNotNull(injectionContainer, "injectionContainer");
            injectionSeparationMediumType =
                ParamValidator.CheckNotNull(injectionSeparationMediumType, "injectionSeparationMediumType");

            if (injectionContainer.InjectionMeasData == null)
            {
                return;
            }

            if (injectionSeparationMediumType.SeparationMedium_ID == null)
            {
                throw new DataUpdateException(
                    "InjectionSeparationMedium does not have reference to parent SeparationMedium. Cannot link it to injection.");
            }

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                Guid separationMediumId = injectionSeparationMediumType.SeparationMedium_ID.GetGuid();

                // A null list, as left by UnlinkAllSeparationMediaFromInjection, is recreated
                // empty before searching.
                if (injectionContainer.InjectionMeasData.InjectionSeparationMedia == null)
                {
                    injectionContainer.InjectionMeasData.InjectionSeparationMedia =
                        new List<InjectionSeparationMediumType>();
                }

                InjectionSeparationMediumType existingInjectionSeparationMedium =
                    injectionContainer.InjectionMeasData.InjectionSeparationMedia.FirstOrDefault(
                        i => i.SeparationMedium_ID != null && i.SeparationMedium_ID.GetGuid() == separationMediumId);

                if (existingInjectionSeparationMedium != null)
                {
                    // Remove from document index, because InjectionSeparationMediumType is replaced.
                    this.DocumentIndex.RemoveFromDependencyList(existingInjectionSeparationMedium.SeparationMedium_ID);
                    injectionContainer.InjectionMeasData.InjectionSeparationMedia.Remove(
                        existingInjectionSeparationMedium);
                }

                // Add reference to InjectionSeparationMediumType to the InjectionMeasData object.
                injectionContainer.InjectionMeasData.InjectionSeparationMedia.Add(
                    injectionSeparationMediumType as InjectionSeparationMediumType);

                // The separation medium ID is used by InjectionSeparationMediumType to linking the parent separation medium:
                this.DocumentIndex.Add(
                    injectionSeparationMediumType.SeparationMedium_ID,
                    injectionSeparationMediumType,
                    injectionSeparationMediumType.GetType().GetProperty("SeparationMedium_ID"));

                this.UpdateObjectInfo(injectionContainer.InjectionMeasData);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Removal is by the compound's Guid. When the tools report nothing removed, no update,
        /// cache refresh or finalization happens; a missing result only logs a warning.
        /// </summary>
        public void RemoveInjectionCompound(IInjectionContainer injection, IInjectionCompoundType injectionCompound)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");
            injectionCompound = ParamValidator.CheckNotNull(injectionCompound, "injectionCompound");

            if (injection.InjectionResult == null)
            {
                TraceDataAccess.Log.Warning("Cannot remove injection compound due to missing injection result entity.");
                return;
            }

            this.CheckReadyForModifications();

            bool removed;
            lock (this.DataSyncRoot)
            {
                removed = this.injectionCompoundTools.RemoveInjectionCompound(injectionCompound.GetGuid(), injection.InjectionResult);
                if (removed)
                {
                    this.UpdateObjectInfo(injection.InjectionResult);
                }
            }

            if (removed)
            {
                this.LookupCache[injection.TryGetGuid()].UpdateOnInjectionCompoundChanges();
                this.FinalizeDataModification(DataChangeLevel.Low);
            }
        }

        /// <summary>
        /// Removes the acquisition method link from the measurement data's AcqParam through
        /// MethodDefinitionTools, which is also given the document index.
        /// </summary>
        public void UnlinkAcqMethodDefinition(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                MethodDefinitionTools.UnlinkMethodFromParam(injection.InjectionMeasData.AcqParam, this.DocumentIndex);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Deregisters every entry's SeparationMedium_ID from the document index, then drops the
        /// whole list by setting it to null. An injection without measurement data or without a
        /// list is left alone, and no modification is finalized.
        /// </summary>
        public void UnlinkAllSeparationMediaFromInjection(IInjectionContainer injectionContainer)
        {
            injectionContainer = ParamValidator.CheckNotNull(injectionContainer, "injectionContainer");

            if (injectionContainer.InjectionMeasData == null ||
                injectionContainer.InjectionMeasData.InjectionSeparationMedia == null)
            {
                return;
            }

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                foreach (InjectionSeparationMediumType injectionSeparationMediumType in
                    injectionContainer.InjectionMeasData.InjectionSeparationMedia)
                {
                    this.DocumentIndex.RemoveFromDependencyList(injectionSeparationMediumType.SeparationMedium_ID);
                }

                injectionContainer.InjectionMeasData.InjectionSeparationMedia = null;
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// DA counterpart of UnlinkAcqMethodDefinition: the link is removed from the result's
        /// DAParam.
        /// </summary>
        public void UnlinkDaMethodDefinition(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                MethodDefinitionTools.UnlinkMethodFromParam(injection.InjectionResult.DAParam, this.DocumentIndex);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Finds the peak ref of the related compound whose Id equals the aggregation's Id and
        /// hands it to the overload below; with no peak refs or no match, null is passed on.
        /// </summary>
        public void UnlinkIdentifiedPeakFromCalibrationCurve(IIdentifiedPeakAggregation identifiedPeak)
        {
            ParamValidator.CheckNotNull(identifiedPeak, "identifiedPeak");

            this.CheckReadyForModifications();

            PeakRefType peakRef =
                identifiedPeak.RelatedInjectionCompound.Identification.Item.Peaks == null
                    ? null
                    : identifiedPeak.RelatedInjectionCompound.Identification.Item.Peaks.FirstOrDefault(p => p.Id == identifiedPeak.Id);

            this.UnlinkIdentifiedPeakFromCalibrationCurve(peakRef);

            this.UpdateObjectInfo(identifiedPeak.RelatedInjectionCompound);
        }

        /// <summary>
        /// InjectionCompoundTools removes the ref's curve link, and the peak part of LookupCache is
        /// refreshed afterwards.
        /// </summary>
        public void UnlinkIdentifiedPeakFromCalibrationCurve(IPeakRefType peakRef)
        {
            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                this.injectionCompoundTools.UnlinkIdentifiedPeakFromCalibrationCurve(peakRef);
                this.LookupCache.UpdateOnPeakChanges();
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// A compound without a curve reference returns before the readiness check and finalizes
        /// nothing.
        /// </summary>
        public void UnlinkInjectionCompoundFromCalibrationCurve(IInjectionCompoundType injectionCompound)
        {
            injectionCompound = ParamValidator.CheckNotNull(injectionCompound, "injectionCompound");

            if (injectionCompound.CalibrationCurve_ID == null)
            {
                return;
            }

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                // We remove existing link to document index to avoid memory leaks...
                this.DocumentIndex.RemoveFromDependencyList(injectionCompound.CalibrationCurve_ID);

                // and nullify injection compounds reference:
                injectionCompound.CalibrationCurve_ID = null;
                this.LookupCache.UpdateOnInjectionCompoundChanges();
                this.UpdateObjectInfo(injectionCompound);
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// A null container or a missing result is tolerated rather than rejected. That check comes
        /// after CheckReadyForModifications and inside the lock, and its return leaves the method,
        /// so FinalizeDataModification is skipped. The document index comes from AcamlObjectStore
        /// for DocId rather than from the DocumentIndex property.
        /// </summary>
        public void UnlinkSamplePurityFromPeak(ISamplePurityContainer samplePurity)
        {
            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                if (samplePurity == null || samplePurity.SamplePurityResult == null)
                {
                    return;
                }

                // We remove existing link to document index to avoid memory leaks...
                AcamlDocumentIndex documentIndex = AcamlObjectStore.GetDocumentIndex(this.DocId);
                documentIndex.RemoveFromDependencyList(samplePurity.SamplePurityResult.Peak_ID);

                // and nullify the peak reference:
                samplePurity.SamplePurityResult.Peak_ID = null;

                this.LookupCache.UpdateOnPeakChanges();
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Signal counterpart of UnlinkSamplePurityFromPeak: it clears Signal_ID and refreshes the
        /// signal part of LookupCache.
        /// </summary>
        public void UnlinkSamplePurityFromSignal(ISamplePurityContainer samplePurity)
        {
            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                if (samplePurity == null || samplePurity.SamplePurityResult == null)
                {
                    return;
                }

                // We remove existing link to document index to avoid memory leaks...
                AcamlDocumentIndex documentIndex = AcamlObjectStore.GetDocumentIndex(this.DocId);
                documentIndex.RemoveFromDependencyList(samplePurity.SamplePurityResult.Signal_ID);

                // and nullify the signal reference:
                samplePurity.SamplePurityResult.Signal_ID = null;

                this.LookupCache.UpdateOnSignalChanges();
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Removes only the entry whose SeparationMedium_ID matches the Guid; when none matches,
        /// the change is still finalized although nothing changed.
        /// </summary>
        public void UnlinkSeparationMediumFromInjection(Guid separationMediumId, IInjectionContainer injectionContainer)
        {
            injectionContainer = ParamValidator.CheckNotNull(injectionContainer, "injectionContainer");

            if (injectionContainer.InjectionMeasData == null ||
                injectionContainer.InjectionMeasData.InjectionSeparationMedia == null)
            {
                return;
            }

            this.CheckReadyForModifications();

            lock (this.DataSyncRoot)
            {
                // Find existing InjectionSeparationMedium from injection:
                InjectionSeparationMediumType injectionSeparationMediumType =
                    injectionContainer.InjectionMeasData.InjectionSeparationMedia.FirstOrDefault(
                        i =>
                        i.SeparationMedium_ID != null && i.SeparationMedium_ID.GetGuid().Equals(separationMediumId));

                if (injectionSeparationMediumType != null)
                {
                    // Remove from document index and data structure.
                    this.DocumentIndex.RemoveFromDependencyList(injectionSeparationMediumType.SeparationMedium_ID);
                    injectionContainer.InjectionMeasData.InjectionSeparationMedia.Remove(injectionSeparationMediumType);
                }
            }

            this.FinalizeDataModification(DataChangeLevel.Low);
        }

        /// <summary>
        /// Works as an upsert by compound Id. Example: with compounds whose Ids are a, b and c,
        /// updating with Id b overwrites index 1 in place, while Id d finds index -1 and the call
        /// becomes AddInjectionCompound.
        /// </summary>
        public void UpdateInjectionCompound(IInjectionContainer injection, IInjectionCompoundType injectionCompound)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");
            injectionCompound = ParamValidator.CheckNotNull(injectionCompound, "injectionCompound");

            if (injection.InjectionResult == null)
            {
                TraceDataAccess.Log.Warning("Cannot update injection compound due to missing injection result entity.");
                return;
            }

            this.CheckReadyForModifications();

            int indexInjectionCompound = -1;

            lock (this.DataSyncRoot)
            {
                if (injection.InjectionResult.InjectionCompounds != null)
                {
                    indexInjectionCompound =
                        injection.InjectionResult.InjectionCompounds.FindIndex(
                            i => i.Id.Equals(injectionCompound.Id));
                }

                // AddInjectionCompound takes DataSyncRoot again on the same thread, which the lock
                // statement allows because Monitor locks are re-entrant. The return avoids a
                // second finalization, since AddInjectionCompound finalizes on its own.
                if (indexInjectionCompound == -1)
                {
                    // Add this compound.
                    this.AddInjectionCompound(injection, injectionCompound);
                    return;
                }

                // At the location of referringInjectionCompound, write the input injectionCompound
                if (injection.InjectionResult.InjectionCompounds != null)
                {
                    injection.InjectionResult.InjectionCompounds[indexInjectionCompound] =
                        injectionCompound as InjectionCompoundType;
                }

                this.UpdateObjectInfo(injection.InjectionResult);
                this.FinalizeDataModification(DataChangeLevel.Low);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Acts only for non-Normal sample types whose metadata carries no run types and whose
        /// SampleInjectionsCount is unset or above one; &amp;&amp; binds tighter than ||, so either
        /// existing run types or a count of at most one stops it. Example: a non-Normal sample with
        /// a count of 3 and no run types reaches the loop, and the run types of the sample's other
        /// injections are cleared.
        /// </summary>
        internal void CheckAndResetRunTypeOfMultiInjections(IInjectionMetaData injectionMetaData)
        {
            if (SampleTypeEnum.Normal == injectionMetaData.SampleType)
            {
                return;
            }

            if (injectionMetaData.RunTypes != null && injectionMetaData.RunTypes.Count > 0 ||
                injectionMetaData.SampleInjectionsCount != null && injectionMetaData.SampleInjectionsCount.Val <= 1)
            {
                return;
            }

            ISampleContainer sampleContainer = this.GetParentSample(injectionMetaData.InjectionId);
            if (sampleContainer == null || sampleContainer.SampleMeasData.InjectionMeasData_IDs == null)
            {
                return;
            }

            // We can't use ActualInjections as it selects the current injections.
            IEnumerable<IInjectionContainer> remainingInjections =
                sampleContainer.SampleMeasData.InjectionMeasData_IDs.Where(
                    x => x.GetGuid() != injectionMetaData.InjectionId).Select(
                        i => this.GetInjection(i.GetGuid()));

            // Each ClearRunTypes call checks readiness, nulls that sibling's run types and
            // finalizes separately, so n siblings yield n modifications.
            foreach (IInjectionContainer injection in remainingInjections)
            {
                this.ClearRunTypes(injection);
            }
        }

        /// <summary>
        /// Creates one metadata object per measurement-data entry, pairing its Guid with its sample
        /// Guid. The dictionary indexer is used, so each entry needs a sample mapping, and the
        /// sequence is deferred until enumerated.
        /// </summary>
        internal IEnumerable<IInjectionMetaData> CreateInjectionsMetaData()
        {
            return
                this.MeasData.Select(
                    i =>
                    new InjectionMetaData(i.GetGuid(), this.LookupCache.InjectionMeasDataSampleSetupDictionary[i.GetGuid()]));
        }

        /// <summary>
        /// Resolves to the private Guid overload, which uses TryGetValue, and materialises the list
        /// immediately; unlike the parameterless overload it does not require the id to be mapped.
        /// </summary>
        internal IEnumerable<IInjectionMetaData> CreateInjectionsMetaData(IEnumerable<Guid> injectionIds)
        {
            return injectionIds.Select(this.CreateInjectionsMetaData).ToList();
        }

        /// <summary>
        /// Writes edited metadata back into the result's DAParam, the opposite direction of
        /// UpdateMetadata; an unknown injection, or one without a parent sample, is ignored. The
        /// multi-injection run-type reset runs before this injection's own run types are
        /// overwritten. Every DAParam field listed is overwritten, so null values in the metadata
        /// clear the injection-level setting.
        /// </summary>
        protected override void ApplyMetadataChanges(IInjectionMetaData injectionMetaData)
        {
            injectionMetaData = ParamValidator.CheckNotNull(injectionMetaData, "injectionMetaData");

            IInjectionContainer injection = this.GetInjection(injectionMetaData.InjectionId);
            ISampleContainer sample = this.GetParentSample(injectionMetaData.InjectionId);

            if (injection == null || sample == null)
            {
                return;
            }

            this.CheckAndResetRunTypeOfMultiInjections(injectionMetaData);

            injection.InjectionResult.DAParam.OrderNo = injectionMetaData.ReplicateNumber;
            injection.InjectionResult.DAParam.RunTypes = injectionMetaData.RunTypes;
            IEnumerable<double> dilutionFactorList =
                InjectionMetaData.CreateValueList(injectionMetaData.DilutionFactors);

            // Each double becomes its own CorrectionFactorType. Example: a list of 2.0 and 10.0
            // yields two factors with Val 2.0 and 10.0, while a null list stores null rather than
            // an empty list.
            injection.InjectionResult.DAParam.DilutionFactors = dilutionFactorList == null
                                                                    ? null
                                                                    : (from d in dilutionFactorList
                                                                    select
                                                                        new CorrectionFactorType
                                                                        {
                                                                            CorrectionFactor = new DoubleUnitType { Val = d }
                                                                        }).ToList();

            IEnumerable<double> multiplierList = InjectionMetaData.CreateValueList(injectionMetaData.Multipliers);

            injection.InjectionResult.DAParam.Multipliers = multiplierList == null
                                                               ? null
                                                               : (from d in multiplierList
                                                                  select
                                                                      new CorrectionFactorType
                                                                          {
                                                                            CorrectionFactor = new DoubleUnitType { Val = d }
                                                                          }).ToList();

            injection.InjectionResult.DAParam.SampleType = injectionMetaData.SampleType;
            injection.InjectionResult.DAParam.SampleAmount = injectionMetaData.SampleAmount;
            injection.InjectionResult.DAParam.SampleOrderNo = injectionMetaData.SampleOrderNumber;
            // Amounts that CreateStandardCompoundAmountType turns into null are dropped, so the
            // stored list can be shorter than the metadata list.
            injection.InjectionResult.DAParam.InternalStandards =
                injectionMetaData.InternalStandardAmounts == null
                    ? null
                    : injectionMetaData.InternalStandardAmounts.Select(
                        InjectionMetaData.CreateStandardCompoundAmountType).Where(a => a != null).ToList();
            injection.InjectionResult.DAParam.CalibrationStandards =
                injectionMetaData.CalibrationStandards == null
                    ? null
                    : injectionMetaData.CalibrationStandards.Select(
                        InjectionMetaData.CreateStandardCompoundAmountType).Where(a => a != null).ToList();
            injection.InjectionResult.DAParam.CalibrationLevel = injectionMetaData.CalibrationLevel;
            injection.InjectionResult.DAParam.SampleBracketingType = injectionMetaData.BracketingType;
        }

        /// <summary>
        /// Sets DataRoot first, because a new LookupCache is built from it. The two tools are
        /// rebuilt for docId each time, and an existing LookupCache is reset instead of replaced,
        /// so every holder of it keeps the same instance.
        /// </summary>
        protected override void SubClassInitialize(Guid docId, IInjectionsType dataRoot)
        {
            this.DataRoot = dataRoot;

            this.injectionCompoundTools = new InjectionCompoundTools(docId);
            this.peakTools = new PeakTools(docId);

            this.globalDataProvider = DataProviderFactory.Instance.GetProvider<GlobalDataProvider>(this.DocId);

            if (this.LookupCache == null)
            {
                this.LookupCache = new InjectionsProviderLookupCache(docId, this.DataRoot, this);
            }
            else
            {
                this.LookupCache.Reset();
            }
        }

        /// <summary>
        /// Resets every SignalsProvider created by GetSignalsProvider; Distinct makes sure each
        /// instance is reset only once. The list is then emptied and LookupCache reset.
        /// </summary>
        protected override void SubClassReset()
        {
            foreach (IInitializableProvider provider in this.signalsProviders.Cast<IInitializableProvider>().Distinct())
            {
                provider.Reset();
            }

            this.signalsProviders.Clear();

            this.LookupCache.Reset();
        }

        /// <summary>
        /// Fills metadata from the injection and falls back to sample values where the injection
        /// has none. An unknown injection or a missing sample leaves the metadata untouched.
        /// </summary>
        protected override void UpdateMetadata(IInjectionMetaData injectionMetaData)
        {
            injectionMetaData = ParamValidator.CheckNotNull(injectionMetaData, "injectionMetaData");

            IInjectionContainer injection = this.GetInjection(injectionMetaData.InjectionId);
            ISampleContainer sample = this.GetParentSample(injectionMetaData.InjectionId);

            if (injection == null || sample == null)
            {
                return;
            }

            // A null or zero injection amount counts as unset. Example: an injection amount of 0
            // with a sample amount of 5 reports 5.
            injectionMetaData.SampleAmount = injection.InjectionResult.DAParam.SampleAmount == null ||
                                             injection.InjectionResult.DAParam.SampleAmount.Val == 0
                                                 ? sample.SampleSetup.DAParam.SampleAmount
                                                 : injection.InjectionResult.DAParam.SampleAmount;
            // The Specified flags decide whether the injection's own sample type and bracketing
            // type apply, so an unset enum field is not taken as a setting.
            injectionMetaData.SampleType = injection.InjectionResult.DAParam.SampleTypeSpecified ? injection.InjectionResult.DAParam.SampleType : sample.SampleSetup.DAParam.Type;
            injectionMetaData.BracketingType = injection.InjectionResult.DAParam.SampleBracketingTypeSpecified ? injection.InjectionResult.DAParam.SampleBracketingType : sample.SampleSetup.DAParam.BracketingType;
            // The order number falls back twice, taking the first non-null of the injection
            // DAParam, the sample's measurement AcqParam and the sample's setup AcqParam.
            injectionMetaData.SampleOrderNumber = injection.InjectionResult.DAParam.SampleOrderNo ??
                                                  sample.SampleMeasData.AcqParam.OrderNo ??
                                                  sample.SampleSetup.AcqParam.OrderNo;
            injectionMetaData.RawDataFileName = this.GetPrimaryDataElementName(injection);

            // Acquisition and modification times come from the result's Info; without Info they
            // keep whatever the metadata already held.
            if (injection.InjectionResult.Info != null)
            {
                injectionMetaData.InjectionAcqDateTime = injection.InjectionResult.Info.CreatedDate;
                injectionMetaData.LastModifiedDateTime = injection.InjectionResult.Info.LastModifiedDate;
            }

            // Method names come from the global method definitions linked to AcqParam and DAParam;
            // an unlinked method reports an empty string.
            IMethodType acqMethod =
                this.globalDataProvider.GetMethodDefinition(injection.InjectionMeasData.AcqParam);
            injectionMetaData.AcqMethodName = acqMethod != null ? acqMethod.Name : string.Empty;

            IMethodType daMethod = this.globalDataProvider.GetMethodDefinition(injection.InjectionResult.DAParam);
            injectionMetaData.DaMethodName = daMethod != null ? daMethod.Name : string.Empty;

            injectionMetaData.ReplicateNumber = injection.InjectionResult.DAParam.OrderNo;

            // Factors without a CorrectionFactor value are skipped before CreateValueString
            // formats the values. When neither the injection nor the sample has factors, the
            // metadata field is left as it was.
            IEnumerable<ICorrectionFactorType> dilFacts = this.GetDilutionFactorsWithFallback(injection);
            if (dilFacts != null)
            {
                injectionMetaData.DilutionFactors =
                    InjectionMetaData.CreateValueString(
                        dilFacts.Where(d => d.CorrectionFactor != null).Select(d => d.CorrectionFactor.Val).ToList());
            }

            IEnumerable<ICorrectionFactorType> mults = this.GetMultipliersWithFallback(injection);
            if (mults != null)
            {
                injectionMetaData.Multipliers =
                    InjectionMetaData.CreateValueString(
                        mults.Where(d => d.CorrectionFactor != null).Select(d => d.CorrectionFactor.Val).ToList());
            }

            // Internal standards also fall back when the injection's list filters down to nothing,
            // because GetInternalStandardAmountsWithFallback checks Any. The Cast requires
            // StandardCompoundAmountType instances.
            IEnumerable<IStandardCompoundAmountType> istdConcs = this.GetInternalStandardAmountsWithFallback(injection);
            if (istdConcs != null)
            {
                injectionMetaData.InternalStandardAmounts =
                    istdConcs.Cast<StandardCompoundAmountType>().Select(InjectionMetaData.CreateAmountString).ToList();
            }

            // The Cast to RunTypeAndReplicationType requires that concrete type, and ToList stores
            // a new list, not the source list.
            IEnumerable<IRunTypeAndReplicationType> runTypes = this.GetRunTypesWithFallback(injection);
            if (runTypes != null)
            {
                injectionMetaData.RunTypes =
                    runTypes.Cast<RunTypeAndReplicationType>().ToList();
            }
        }

        /// <summary>
        /// Turns custom fields into a name-to-value map, using only the first item of each field
        /// and only when it is a CustomFieldValueType. Items[0] needs at least one item, and a
        /// repeated field name, for example one present on both compound and peak, makes Add throw
        /// ArgumentException.
        /// </summary>
        private static Dictionary<string, string> GetOutlierResults(IEnumerable<CustomFieldType> customFieldTypes)
        {
            var attributes = new Dictionary<string, string>();

            foreach (CustomFieldType c in customFieldTypes)
            {
                var f = c.Items[0] as CustomFieldValueType;
                if (f != null)
                {
                    attributes.Add(c.Name, f.Value);
                }
            }

            return attributes;
        }

        /// <summary>
        /// Fills in missing levels top-down. A missing TechSpec is created together with its MS
        /// level, and the result list is created last; existing levels and results are kept.
        /// </summary>
        private static void InitializeInjectionTechSpec(IInjectionContainer injection)
        {
            if (injection.InjectionResult.TechSpec == null)
            {
                injection.InjectionResult.TechSpec = new InjectionResultTechSpecType { MS = new MSInjectionResultType() };
            }

            if (injection.InjectionResult.TechSpec.MS == null)
            {
                injection.InjectionResult.TechSpec.MS = new MSInjectionResultType();
            }

            if (injection.InjectionResult.TechSpec.MS.SamplePurityResults == null)
            {
                injection.InjectionResult.TechSpec.MS.SamplePurityResults = new List<MSSamplePurityResultType>();
            }
        }

        /// <summary>
        /// Creates DataRoot.Results on first use and appends the entry cast to InjectionResultType.
        /// No index or cache work happens here; CreateInjectionContainer marks the cache dirty
        /// itself.
        /// </summary>
        private void AddInjectionResultType(IInjectionResultType injectionResultType)
        {
            if (this.DataRoot.Results == null)
            {
                this.DataRoot.Results = new List<InjectionResultType>();
            }

            this.DataRoot.Results.Add(injectionResultType as InjectionResultType);
        }

        /// <summary>
        /// Pairs the measurement data with its result from LookupCache. When none exists, a result
        /// with a new Guid, linked to the measurement data's Guid, is created and appended to
        /// DataRoot.Results, and InjectionMeasDataResultDictionary is marked dirty so the next
        /// lookup sees it. A new container is built on every call.
        /// </summary>
        private IInjectionContainer CreateInjectionContainer(IInjectionMeasDataType injectionMeasData)
        {
            injectionMeasData = ParamValidator.CheckNotNull(injectionMeasData, "injectionMeasData");

            IInjectionResultType injectionResultType;
            this.LookupCache.InjectionMeasDataResultDictionary.TryGetValue(
                injectionMeasData.TryGetGuid(),
                out injectionResultType);

            if (injectionResultType == null)
            {
                injectionResultType = ObjectFactory.CreateInjectionResultType(
                    Guid.NewGuid(),
                    injectionMeasData.GetGuid(),
                    null);
                this.AddInjectionResultType(injectionResultType);
                this.LookupCache.SetDirty("InjectionMeasDataResultDictionary");
            }

            return new InjectionContainer(injectionMeasData, this.DocId) { InjectionResult = injectionResultType };
        }

        /// <summary>
        /// Used by the list overload; the sample Guid comes from LookupCache's injection-to-sample
        /// map through TryGetValue.
        /// </summary>
        private IInjectionMetaData CreateInjectionsMetaData(Guid injectionId)
        {
            Guid sampleId;
            this.LookupCache.InjectionMeasDataSampleSetupDictionary.TryGetValue(injectionId, out sampleId);
            return new InjectionMetaData(injectionId, sampleId);
        }

        /// <summary>
        /// Falls back to the parent sample's setup dilution factors only when GetDilutionFactors
        /// returns null, that is for a null or empty list; the sample's list may itself be null.
        /// </summary>
        private IEnumerable<ICorrectionFactorType> GetDilutionFactorsWithFallback(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            IEnumerable<ICorrectionFactorType> result = this.GetDilutionFactors(injection);

            if (result == null)
            {
                ISampleContainer parentSample = this.GetParentSample(injection.GetGuid());
                result = parentSample.SampleSetup.DAParam.DilutionFactors;
            }

            return result;
        }

        /// <summary>
        /// Builds the Guid-to-container map once per cache key, made from GetContext(null), DocId
        /// and the query name, and stores it in GlobalQueryCache, where later calls find it.
        /// ToDictionary throws ArgumentException if two containers share a Guid.
        /// </summary>
        private Dictionary<Guid, IInjectionContainer> GetInjectionDictionary()
        {
            QueryItem query = new QueryItem(this.GetContext(null), this.DocId, "GetInjectionDictionary");

            Dictionary<Guid, IInjectionContainer> result =
                GlobalQueryCache.Instance.TryGetQueryResult(query) as Dictionary<Guid, IInjectionContainer>;

            if (result == null)
            {
                lock (this.DataSyncRoot)
                {
                    result = this.MeasData.Select(this.CreateInjectionContainer).ToDictionary(
                            i => i.GetGuid(),
                            i => i);

                    GlobalQueryCache.Instance.AddQueryResult(query, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Falls back on both null and an empty sequence, because GetInternalStandardAmounts can
        /// return a filtered sequence that is empty.
        /// </summary>
        private IEnumerable<IStandardCompoundAmountType> GetInternalStandardAmountsWithFallback(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            IEnumerable<IStandardCompoundAmountType> result = this.GetInternalStandardAmounts(injection);

            if (result == null || !result.Any())
            {
                ISampleContainer parentSample = this.GetParentSample(injection.GetGuid());
                result = parentSample.SampleSetup.DAParam.InternalStandards;
            }

            return result;
        }

        /// <summary>
        /// Same fallback rule as for dilution factors, applied to multipliers.
        /// </summary>
        private IEnumerable<ICorrectionFactorType> GetMultipliersWithFallback(
            IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            IEnumerable<ICorrectionFactorType> result = this.GetMultipliers(injection);

            if (result == null)
            {
                ISampleContainer parentSample = this.GetParentSample(injection.GetGuid());
                result = parentSample.SampleSetup.DAParam.Multipliers;
            }

            return result;
        }

        /// <summary>
        /// Run types fall back to the sample setup only when the injection's list is null or empty.
        /// </summary>
        private IEnumerable<IRunTypeAndReplicationType> GetRunTypesWithFallback(IInjectionContainer injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            IEnumerable<IRunTypeAndReplicationType> result = this.GetRunTypes(injection);

            if (result == null)
            {
                ISampleContainer parentSample = this.GetParentSample(injection.GetGuid());
                result = parentSample.SampleSetup.DAParam.RunTypes;
            }

            return result;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Holds every SignalsProvider built by GetSignalsProvider(IInjectionContainer) until
        /// SubClassReset resets and clears them.
        /// </summary>
        private readonly List<SignalsProvider> signalsProviders = new List<SignalsProvider>();

        #endregion
    }
}
