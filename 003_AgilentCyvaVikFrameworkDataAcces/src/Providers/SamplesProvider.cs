/*
 * Pairs each sample setup in the document's samples section with its matching measurement data,
 * forming sample containers that can be looked up by ID, and reads or edits their data-analysis
 * parameters, sample purity setups and instrument links. Each edit method validates the sample,
 * calls CheckReadyForModifications, changes data while holding DataSyncRoot, marks the changed
 * object with UpdateObjectInfo, then calls FinalizeDataModification after the lock is released.
 * Injections and instruments come from sibling providers for the same DocId, fetched from
 * DataProviderFactory on first use. The sample dictionary and each sample's injection list are
 * stored in GlobalQueryCache and rebuilt only on a cache miss. ApplyMetadataChanges and
 * UpdateMetadata copy fields between an injection metadata object and a sample in opposite
 * directions.
 */
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers
{
  internal sealed class SamplesProvider : SetupBasedProvider<ISamplesType, ISampleMeasDataType, ISampleSetupType>, ISamplesProvider, IProvider
  {
    #region Fields (2)

    //Field containing to the InjectionsProvider that is used to get the injections that depend on a certain sample.
    private InjectionsProvider injectionsProvider = null;
    //Field containing to the ResourcesProvider that is used to get the measurement instrument andthe sampler.
    private ResourcesProvider resourcesProvider = null;

    #endregion Fields

    #region Properties (4)

    public int InjectionSetupRefItemsCount
    {
      // The count is computed by DataRoot itself and is read without taking DataSyncRoot.
      get { return DataRoot.CountInjectionMeasDataRefItems(); }
    }

    /// <summary>
    /// Gets the Sample lookup cache, wich allows fast ID based lookup.
    /// </summary>
    public SamplesProviderLookupCache LookupCache 
    {
      // Created on the first SubClassInitialize and only reset on later ones, so the same instance
      // is kept across re-initialization.
      get;
      private set;
    }

    public override IEnumerable<ISampleMeasDataType> MeasData
    {
      get
      {
        List<SampleMeasDataType> measDataList;
        lock (DataSyncRoot)
        {
          // Copies the list while the lock is held, so callers can enumerate the result while
          // other threads edit the document; a missing DataRoot or MeasData gives an empty list
          // rather than null.
          measDataList = DataRoot != null && DataRoot.MeasData != null ? DataRoot.MeasData.ToList() : new List<SampleMeasDataType>();
        }
        return measDataList;
      }
    }

    public IEnumerable<ISampleContainer> Samples
    {
      // Returns the values of the cached sample dictionary, which GetSampleDictionary builds from
      // Setups on a cache miss.
      get { return GetSampleDictionary().Values; }
    }

    public override IEnumerable<ISampleSetupType> Setups
    {
      get
      {
        List<SampleSetupType> setupList;
        lock (DataSyncRoot)
        {
          // Same snapshot pattern as MeasData: a copy is taken under the lock, and an empty list
          // is returned when DataRoot or Setups is null.
          setupList = DataRoot != null && DataRoot.Setups != null ? DataRoot.Setups.ToList() : new List<SampleSetupType>();
        }
        return setupList;
      }
    }

    /// <summary>
    /// Gets the sample container for the specified ID
    /// </summary>
    public ISampleContainer this[Guid sampleId]
    {
      get
      {
        ISampleContainer sampleContainer = null;

        lock (DataSyncRoot)
        {
          // An unknown ID leaves sampleContainer null, so the indexer returns null instead of
          // throwing.
          GetSampleDictionary().TryGetValue(sampleId, out sampleContainer);
        }
        return sampleContainer;
      }
    }
    #endregion Properties

    #region Methods (39)

    // Public Methods (32) 

    public void AddCalibrationStandardAmount(ISampleContainer sample, IStandardCompoundAmountType calibrationStandardAmount)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      // Runs before the lock is taken, so a provider that is not ready stops the call before any
      // data is touched.
      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // The new amount is appended to the setup's data-analysis parameters; the measurement
        // section is left unchanged.
        DaParamTools.AddCalibrationStandardAmount(sample.SampleSetup.DAParam, calibrationStandardAmount);
        UpdateObjectInfo(sample.SampleSetup);
      }

      // Called outside the lock, after the setup has been marked changed, so the change is
      // reported only once the data is consistent.
      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void AddDilutionFactors(ISampleContainer sample, IEnumerable<ICorrectionFactorType> dilutionFactors)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "injection");
      dilutionFactors = ParamValidator.CheckNotNull(dilutionFactors, "dilutionFactors");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // Each element must really be a CorrectionFactorType; the cast is lazy, so any other
        // implementation of the interface throws InvalidCastException when DaParamTools enumerates
        // the sequence.
        DaParamTools.AddDilutionFactors(sample.SampleSetup.DAParam, dilutionFactors.Cast<CorrectionFactorType>());
        UpdateObjectInfo(sample.SampleSetup);
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void AddInternalStandardAmount(ISampleContainer sample, IStandardCompoundAmountType istdAmount)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        DaParamTools.AddInternalStandardAmount(sample.SampleSetup.DAParam, istdAmount);
        UpdateObjectInfo(sample.SampleSetup);
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void AddMultipliers(ISampleContainer sample, IEnumerable<ICorrectionFactorType> multipliers)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");
      multipliers = ParamValidator.CheckNotNull(multipliers, "multipliers");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // Same concrete-type requirement as for dilution factors: every multiplier must be a
        // CorrectionFactorType.
        DaParamTools.AddMultipliers(sample.SampleSetup.DAParam, multipliers.Cast<CorrectionFactorType>());
        UpdateObjectInfo(sample.SampleSetup);
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void AddRunType(ISampleContainer sample, IRunTypeAndReplicationType runType)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        DaParamTools.AddRunType(sample.SampleSetup.DAParam, runType);
        UpdateObjectInfo(sample.SampleSetup);
      }

      // Unlike the other add methods, this one reports the change at Document level rather than
      // Datatype level.
      FinalizeDataModification(DataChangeLevel.Document);
    }

    public void AddSamplePuritySetup(ISampleContainer sample, ISamplePurityContainer samplePurity)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");
      samplePurity = ParamValidator.CheckNotNull(samplePurity, "samplePurity");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // Missing TechSpec, MS and list levels are created in turn, so adding works on a setup
        // that has never held purity data.
        if (sample.SampleSetup.TechSpec == null)
        {
          sample.SampleSetup.TechSpec = new SampleSetupTechSpecType() { MS = new MSSampleSetupType() };
        }
        if (sample.SampleSetup.TechSpec.MS == null)
        {
          sample.SampleSetup.TechSpec.MS = new MSSampleSetupType();
        }
        if (sample.SampleSetup.TechSpec.MS.SamplePuritySetups == null)
        {
          sample.SampleSetup.TechSpec.MS.SamplePuritySetups = new List<MSSamplePuritySetupType>();
        }

        // The Contains check stops the same purity setup from being listed twice when the call is
        // repeated.
        if (!sample.SampleSetup.TechSpec.MS.SamplePuritySetups.Contains(samplePurity.SamplePuritySetup))
        {
          sample.SampleSetup.TechSpec.MS.SamplePuritySetups.Add(samplePurity.SamplePuritySetup as MSSamplePuritySetupType);
        }
        UpdateObjectInfo(sample.SampleSetup);
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void ClearCalibrationStandardAmounts(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // The list is set to null rather than emptied, so GetCalibrationStandardAmounts returns
        // null afterwards.
        sample.SampleSetup.DAParam.CalibrationStandards = null;
        UpdateObjectInfo(sample.SampleSetup);
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void ClearDilutionFactors(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // Set to null, so GetDilutionFactors returns null and UpdateMetadata leaves the metadata's
        // dilution factors untouched.
        sample.SampleSetup.DAParam.DilutionFactors = null;
        UpdateObjectInfo(sample.SampleSetup);
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void ClearInternalStandardAmounts(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // Cleared to null, the same convention as the other Clear methods.
        sample.SampleSetup.DAParam.InternalStandards = null;
        UpdateObjectInfo(sample.SampleSetup);
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void ClearMultipliers(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // Cleared to null, so GetMultipliers returns null until multipliers are added again.
        sample.SampleSetup.DAParam.Multipliers = null;
        UpdateObjectInfo(sample.SampleSetup);
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void ClearRunTypes(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // Cleared to null, matching the other Clear methods.
        sample.SampleSetup.DAParam.RunTypes = null;
        UpdateObjectInfo(sample.SampleSetup);
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void ClearSamplePurities(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // Purity results are removed from every injection of the sample before the setups are
        // removed, so no injection is left holding results for setups that are gone.
        var injections = GetInjections(sample);
        foreach (var sampleInjection in injections.Where(i => i.InjectionResult != null && i.InjectionResult.TechSpec != null &&
                                                              i.InjectionResult.TechSpec.MS != null))
        {
          // Only injections that already have an MS tech spec are touched; the others have no
          // purity results to clear.
          sampleInjection.InjectionResult.TechSpec.MS.SamplePurityResults = null;
        }

        if (sample.SampleSetup.TechSpec != null && sample.SampleSetup.TechSpec.MS != null)
        {
          // TechSpec and MS are left in place; only the purity setup list is dropped.
          sample.SampleSetup.TechSpec.MS.SamplePuritySetups = null;
        }
        UpdateObjectInfo(sample.SampleSetup);
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void RemoveSamplePurity(ISampleContainer sample, Guid samplePurityId)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        var injections = GetInjections(sample);
        foreach (var sampleInjection in injections.Where(i => i.InjectionResult != null && i.InjectionResult.TechSpec != null &&
                                                              i.InjectionResult.TechSpec.MS != null && i.InjectionResult.TechSpec.MS.SamplePurityResults != null))
        {
          // Results whose setup ID is null are kept, because they cannot match samplePurityId.
          sampleInjection.InjectionResult.TechSpec.MS.SamplePurityResults.RemoveAll(s => s.MSSamplePuritySetup_ID != null &&
                                                                                         s.MSSamplePuritySetup_ID.GetGuid() == samplePurityId);

          // An emptied list is turned back into null, keeping the rule that null means no purity
          // data, which CreateSamplePurityContainers relies on.
          if (!sampleInjection.InjectionResult.TechSpec.MS.SamplePurityResults.Any())
          {
            sampleInjection.InjectionResult.TechSpec.MS.SamplePurityResults = null;
          }
        }

        if (sample.SampleSetup.TechSpec != null && sample.SampleSetup.TechSpec.MS != null && sample.SampleSetup.TechSpec.MS.SamplePuritySetups != null)
        {
          // Every setup with the matching Guid is removed; an ID that is not present changes
          // nothing, yet the setup is still marked changed.
          sample.SampleSetup.TechSpec.MS.SamplePuritySetups.RemoveAll(s => s.GetGuid() == samplePurityId);

          if (!sample.SampleSetup.TechSpec.MS.SamplePuritySetups.Any())
          {
            // Collapsed to null for the same reason as the injection results, so GetSamplePurities
            // then returns null.
            sample.SampleSetup.TechSpec.MS.SamplePuritySetups = null;
          }
        }
        UpdateObjectInfo(sample.SampleSetup);
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public IEnumerable<IStandardCompoundAmountType> GetCalibrationStandardAmounts(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      // Returns the setup's property value directly and without the lock; after
      // ClearCalibrationStandardAmounts this is null.
      return sample.SampleSetup.DAParam.CalibrationStandards;
    }


    public IEnumerable<ICorrectionFactorType> GetDilutionFactors(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      // Returns the stored value as is, so null means no dilution factors.
      return sample.SampleSetup.DAParam.DilutionFactors;
    }


    public IEnumerable<IInjectionContainer> GetInjections(ISampleContainer sample)
    {
      sample = ParamValidator.CheckNotNull(sample, "sample");

      // The cache key combines the sample's context, the document ID and the query name, so each
      // sample has its own cached injection list.
      QueryItem queryItem = new QueryItem(GetContext(sample.GetGuid()), DocId, "GetInjections");
      // A cache miss, or a cached value of another type, leaves results null and triggers a
      // rebuild below.
      List<IInjectionContainer> results = GlobalQueryCache.Instance.TryGetQueryResult(queryItem) as List<IInjectionContainer>;

      if (results == null)
      {
        results = new List<IInjectionContainer>();

        // Samples without measurement data or injection references get an empty list that is not
        // cached, so it is rebuilt on every call.
        if (sample.SampleMeasData == null || sample.SampleMeasData.InjectionMeasData_IDs == null)
        {
          return results;
        }

        if (injectionsProvider == null)
        {
          injectionsProvider = DataProviderFactory.Instance.GetProvider<InjectionsProvider>(DocId);
        }

        // Each injection reference is turned into a Guid and resolved through the
        // InjectionsProvider, keeping the order of the measurement data's ID list.
        results.AddRange(sample.SampleMeasData.InjectionMeasData_IDs.Select(i => injectionsProvider.GetInjection(i.TryGetGuid())));

        // Later calls for the same sample return this same list instance until the query cache is
        // cleared.
        GlobalQueryCache.Instance.AddQueryResult(queryItem, results);
      }

      return results;
    }

    public IInstrumentType GetInstrument(ISampleContainer sample)
    {
      sample = ParamValidator.CheckNotNull(sample, "sample");

      if (resourcesProvider == null)
      {
        resourcesProvider = DataProviderFactory.Instance.GetProvider<ResourcesProvider>(DocId);
      }

      // NOTE:
      // The Instrument information usually is found in the measurement section.
      // Validations has shown that some files contain this information only in the
      // setup section. We'll therefore first check the measurement section.
      InstrumentRefType instrumentRef = null;
      // The measurement section is read first; if the setup section also holds an ID, it overrides
      // this one because it is assigned last.
      if (sample.SampleMeasData.AcqParam != null && sample.SampleMeasData.AcqParam.Instrument_ID != null)
      {
        instrumentRef = sample.SampleMeasData.AcqParam.Instrument_ID;
      }
      if (sample.SampleSetup.AcqParam != null && sample.SampleSetup.AcqParam.Instrument_ID != null)
      {
        instrumentRef = sample.SampleSetup.AcqParam.Instrument_ID;
      }
      // If neither section references an instrument, null is returned without querying the
      // resources.
      if (instrumentRef == null)
      {
        return null;
      }

      // The reference's Guid is resolved against the instruments held by the ResourcesProvider.
      return resourcesProvider.Resources.Instruments.FindById(instrumentRef.GetGuid());
    }

    public IEnumerable<IStandardCompoundAmountType> GetInternalStandardAmounts(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      // Returns the stored value directly; null means no internal standards.
      return sample.SampleSetup.DAParam.InternalStandards;
    }


    public IEnumerable<ICorrectionFactorType> GetMultipliers(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      // Returns the stored value directly; null means no multipliers.
      return sample.SampleSetup.DAParam.Multipliers;
    }


    public IEnumerable<IRunTypeAndReplicationType> GetRunTypes(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      // Returns the stored value directly; null after ClearRunTypes.
      return sample.SampleSetup.DAParam.RunTypes;
    }


    public ISampleContainer GetSample(Guid sampleSetupId)
    {
      ISampleContainer sampleContainer = null;

      // Reads the same dictionary as the indexer but without taking DataSyncRoot; an unknown ID
      // returns null.
      GetSampleDictionary().TryGetValue(sampleSetupId, out sampleContainer);

      return sampleContainer;
    }


    public IEnumerable<ISamplePurityContainer> GetSamplePurities(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      // Returns null, not an empty sequence, when the sample has no purity setups.
      return CreateSamplePurityContainers(sample);
    }


    public void LinkInstrumentToSample(Guid instrumentId, ISampleContainer sample, AcamlSection acamlSection)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // The reference stores the instrument Guid in its string form, which GetInstrument later
        // turns back into a Guid.
        var instrumentRef = new InstrumentRefType { Id = instrumentId.ToString() };

        // Setup and MeasData each link one section; All links both. Any other value links nothing,
        // but FinalizeDataModification still runs.
        switch (acamlSection)
        {
          case AcamlSection.Setup:
            LinkInstrumentToParam(sample.SampleSetup.AcqParam, instrumentRef);
            UpdateObjectInfo(sample.SampleSetup);
            break;
          case AcamlSection.MeasData:
            LinkInstrumentToParam(sample.SampleMeasData.AcqParam, instrumentRef);
            UpdateObjectInfo(sample.SampleMeasData);
            break;
          case AcamlSection.All:
            LinkInstrumentToParam(sample.SampleSetup.AcqParam, instrumentRef);
            LinkInstrumentToParam(sample.SampleMeasData.AcqParam, instrumentRef);
            UpdateObjectInfo(sample.SampleSetup);
            UpdateObjectInfo(sample.SampleMeasData);
            break;
        }
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }


    public void UnlinkInstrument(ISampleContainer sample)
    {
      // Parameter validation
      sample = ParamValidator.CheckNotNull(sample, "sample");

      CheckReadyForModifications();

      lock (DataSyncRoot)
      {
        // Each reference is removed from the document index before the ID is cleared, so the index
        // receives the reference object that is about to be dropped.
        DocumentIndex.RemoveFromDependencyList(sample.SampleSetup.AcqParam.Instrument_ID);
        sample.SampleSetup.AcqParam.Instrument_ID = null;

        DocumentIndex.RemoveFromDependencyList(sample.SampleMeasData.AcqParam.Instrument_ID);
        sample.SampleMeasData.AcqParam.Instrument_ID = null;
      }

      FinalizeDataModification(DataChangeLevel.Datatype);
    }

    // Protected Methods (5) 

    /// <summary>
    /// 
    /// <see cref="SetupBasedProvider{TAcamlRootType, TMeasurementType, TSetupType}.ApplyMetadataChanges"/>
    /// </summary>
    protected override void ApplyMetadataChanges(IInjectionMetaData injectionMetaData)
    {
      // Parameter validation
      injectionMetaData = ParamValidator.CheckNotNull(injectionMetaData, "injectionMetaData");

      // Srategy: -->
      // If the sample exists, just update it
      // If it doesn't exist, here is nothing to do
      // -->

      var sample = GetSample(injectionMetaData.SampleSetupId);
      // Metadata for a sample that is not in this document is ignored rather than created.
      if (sample == null)
      {
        return;
      }

      // Apply...
      sample.SampleMeasData.IdentParam.LimsIDs = injectionMetaData.LimsIds;
      // Name, description, LIMS IDs, barcodes and acquisition values are written to both the
      // measurement and setup sections, so either section gives the same value when read later.
      sample.SampleMeasData.IdentParam.Description = injectionMetaData.SampleDescription;
      sample.SampleMeasData.IdentParam.Name = injectionMetaData.SampleName;
      sample.SampleMeasData.AcqParam.NumberOfInjections = injectionMetaData.SampleInjectionsCount;
      sample.SampleMeasData.AcqParam.VialNumber = injectionMetaData.VialNumber;
      sample.SampleMeasData.AcqParam.OrderNo = injectionMetaData.SampleOrderNumber;
      sample.SampleMeasData.IdentParam.Barcode = injectionMetaData.Barcode;
      sample.SampleMeasData.IdentParam.ExpectedBarcode = injectionMetaData.ExpectedBarcode;

      sample.SampleSetup.IdentParam.Name = injectionMetaData.SampleName;
      sample.SampleSetup.IdentParam.Description = injectionMetaData.SampleDescription;
      sample.SampleSetup.IdentParam.LimsIDs = injectionMetaData.LimsIds;
      sample.SampleSetup.AcqParam.NumberOfInjections = injectionMetaData.SampleInjectionsCount;
      sample.SampleSetup.AcqParam.VialNumber = injectionMetaData.VialNumber;
      sample.SampleSetup.AcqParam.OrderNo = injectionMetaData.SampleOrderNumber;
      sample.SampleSetup.IdentParam.Barcode = injectionMetaData.Barcode;
      sample.SampleSetup.IdentParam.ExpectedBarcode = injectionMetaData.ExpectedBarcode;

      // Sample amount, standards, type, calibration level, correction factors and bracketing type
      // exist only in the setup's data-analysis parameters.
      sample.SampleSetup.DAParam.SampleAmount = injectionMetaData.SampleAmount;

      // Null metadata clears the list; entries that CreateStandardCompoundAmountType maps to null
      // are dropped rather than stored.
      sample.SampleSetup.DAParam.InternalStandards = injectionMetaData.InternalStandardAmounts == null ?  null : 
                  injectionMetaData.InternalStandardAmounts.Select(InjectionMetaData.CreateStandardCompoundAmountType).Where(a => a != null).ToList();

      sample.SampleSetup.DAParam.CalibrationStandards = injectionMetaData.CalibrationStandards == null ? null :
                   injectionMetaData.CalibrationStandards.Select(InjectionMetaData.CreateStandardCompoundAmountType).Where(a => a != null).ToList();

      sample.SampleSetup.DAParam.OrderNo = injectionMetaData.SampleOrderNumber;
      sample.SampleSetup.DAParam.Type = injectionMetaData.SampleType;
      sample.SampleSetup.DAParam.CalibrationLevel = injectionMetaData.CalibrationLevel; 
      
      // The metadata's dilution factors are turned into a value list; a null result clears the
      // setup's list, otherwise each value becomes a CorrectionFactorType holding a
      // DoubleUnitType.
      var dilutionFactors = InjectionMetaData.CreateValueList(injectionMetaData.DilutionFactors); 
      sample.SampleSetup.DAParam.DilutionFactors = dilutionFactors == null ? null : dilutionFactors.Select(
                                                                                    d => new CorrectionFactorType
                                                                                    {
                                                                                      CorrectionFactor = new DoubleUnitType
                                                                                      {
                                                                                        Val = d
                                                                                      }
                                                                                    }).ToList();

      // Multipliers are converted the same way as dilution factors, one CorrectionFactorType per
      // value.
      var multipliers = InjectionMetaData.CreateValueList(injectionMetaData.Multipliers);
      sample.SampleSetup.DAParam.Multipliers = multipliers == null ? null : multipliers.Select(
                                                                             d => new CorrectionFactorType
                                                                             {
                                                                               CorrectionFactor = new DoubleUnitType
                                                                               {
                                                                                 Val = d
                                                                               }
                                                                             }).ToList();

      sample.SampleSetup.DAParam.BracketingType = injectionMetaData.BracketingType;
    }


    /// <summary>
    /// <see cref="GenericProvider{TAcamlRootType}.SubClassInitialize"/>
    /// </summary>
    protected override void SubClassInitialize(Guid docId, ISamplesType dataRoot)
    {
      // Save...
      DataRoot = dataRoot;

      // Init lookup cache
      if (LookupCache == null)
      {
        // The lookup cache must exist before any sample container is built, because
        // CreateSampleContainer reads its SampleSetupMeasDataDictionary.
        LookupCache = new SamplesProviderLookupCache(docId, DataRoot, this);
      }
      else
      {
        // On re-initialization the existing cache is reset rather than replaced, so the cache
        // instance stays the same.
        LookupCache.Reset();
      }
    }

    /// <summary>
    /// <see cref="GenericProvider{TAcamlRootType}.SubClassReset"/>
    /// </summary>
    protected override void SubClassReset()
    {
      // Reset all lookup caches...
      LookupCache.Reset();
    }

    /// <summary>
    /// 
    /// <see cref="SetupBasedProvider{TAcamlRootType, TMeasurementType, TSetupType}.UpdateMetadata"/>
    /// </summary>
    protected override void UpdateMetadata(IInjectionMetaData injectionMetaData)
    {
      // Parameter validation
      injectionMetaData = ParamValidator.CheckNotNull(injectionMetaData, "injectionMetaData");

      // Read...
      var sample = GetSample(injectionMetaData.SampleSetupId);
      if (sample == null)
      {
        return;
      }

      // Apply...
      var calibrationStandards = sample.SampleSetup.DAParam.CalibrationStandards;
      // Missing calibration standards become an empty list rather than null, unlike the other
      // metadata fields.
      injectionMetaData.CalibrationStandards = calibrationStandards != null ? calibrationStandards.Select(InjectionMetaData.CreateAmountString).ToList() : new List<string>();

      injectionMetaData.CalibrationLevel = sample.SampleSetup.DAParam.CalibrationLevel;
      // The measurement value wins and the setup value is the fallback; for example, a null
      // measurement name and a setup name "S1" give "S1".
      injectionMetaData.SampleDescription = sample.SampleMeasData.IdentParam.Description ?? sample.SampleSetup.IdentParam.Description;
      injectionMetaData.SampleName = sample.SampleMeasData.IdentParam.Name ?? sample.SampleSetup.IdentParam.Name;
      injectionMetaData.Barcode = sample.SampleMeasData.IdentParam.Barcode ?? sample.SampleSetup.IdentParam.Barcode;
      injectionMetaData.ExpectedBarcode = sample.SampleMeasData.IdentParam.ExpectedBarcode ?? sample.SampleSetup.IdentParam.ExpectedBarcode;
      injectionMetaData.LimsIds = sample.SampleMeasData.IdentParam.LimsIDs ?? sample.SampleSetup.IdentParam.LimsIDs;
      // The same fallback applies to nullable acquisition values such as the injection count and
      // vial number.
      injectionMetaData.SampleInjectionsCount = sample.SampleMeasData.AcqParam.NumberOfInjections ?? sample.SampleSetup.AcqParam.NumberOfInjections;
      injectionMetaData.VialNumber = sample.SampleMeasData.AcqParam.VialNumber ?? sample.SampleSetup.AcqParam.VialNumber;

      // The injector position uses the Specified flag instead of a null check, so an unspecified
      // measurement position falls back to the setup's value.
      injectionMetaData.InjectorPosition = sample.SampleMeasData.AcqParam.InjectorPositionSpecified ? sample.SampleMeasData.AcqParam.InjectorPosition : sample.SampleSetup.AcqParam.InjectorPosition;

      var dilutionFactors = GetDilutionFactors(sample);
      // With no dilution factors the metadata keeps its earlier value; factors whose
      // CorrectionFactor is null are skipped.
      if (dilutionFactors != null)
      {
        injectionMetaData.DilutionFactors = InjectionMetaData.CreateValueString(dilutionFactors.Where(d => d.CorrectionFactor != null).Select(d => d.CorrectionFactor.Val).ToList());
      }

      var multipliers = GetMultipliers(sample);
      if (multipliers != null)
      {
        // Multipliers follow the same rules: null leaves the metadata unchanged, and entries
        // without a CorrectionFactor are skipped.
        injectionMetaData.Multipliers = InjectionMetaData.CreateValueString(multipliers.Where(d => d.CorrectionFactor != null).Select(d => d.CorrectionFactor.Val).ToList());
      }
    }


    #endregion Methods

    #region Private Methods (5)

    /// <summary>
    /// Helper function that creates a sample container for a given sampleSetup.
    /// If the data file contains sample meas data that contains a sample ID that matches the sample setup,
    /// that sample meas data instance is contained in the resulting sample container.
    /// </summary>
    /// <param name="sampleSetup">The sample setup instance for which to create the sample container.</param>
    /// <returns>A sample container instance.</returns>
    private ISampleContainer CreateSampleContainer(ISampleSetupType sampleSetup)
    {
      sampleSetup = ParamValidator.CheckNotNull(sampleSetup, "sampleSetup");

      ISampleMeasDataType sampleMeas;
      // For reasons that are not quite clear, not all samples have a sample meas obj at all. Specifically, the 
      // Restricted Offline data files (the ones that carry the V2 extension) don't contain any sample meas objs!
      LookupCache.SampleSetupMeasDataDictionary.TryGetValue(sampleSetup.TryGetGuid(), out sampleMeas);
      if (sampleMeas == null)
      {
        // When no measurement data exists, a new measurement object is made with a fresh Guid that
        // refers back to the setup, so it gets a different ID each time the dictionary is rebuilt.
        sampleMeas = ObjectFactory.CreateSampleMeasDataType(Guid.NewGuid(), sampleSetup.GetGuid(), null, null, null);  // Create dynamic sample meas object.
      }

      return new SampleContainer(sampleSetup, DocId) { SampleMeasData = sampleMeas };
    }

    /// <summary>
    /// Helper function that creates a list of sample purities based on the sample setup information and
    /// the information available in injection results.
    /// </summary>
    private IEnumerable<ISamplePurityContainer> CreateSamplePurityContainers(ISampleContainer sampleContainer)
    {
      // Parameter validation
      sampleContainer = ParamValidator.CheckNotNull(sampleContainer, "sampleContainer");

      // Returns null, not an empty list, when any level down to the purity setup list is missing.
      if (sampleContainer.SampleSetup.TechSpec == null ||
          sampleContainer.SampleSetup.TechSpec.MS == null ||
          sampleContainer.SampleSetup.TechSpec.MS.SamplePuritySetups == null)
      {
        return null;
      }

      // Get a list of sample purity results in all injections...
      List<MSSamplePurityResultType> results = new List<MSSamplePurityResultType>();
      var injections = GetInjections(sampleContainer);
      if (injections != null)
      {
        // Gathers the purity results of all the sample's injections into one flat list, skipping
        // injections without MS results.
        results = injections.Where(i => i.InjectionResult != null)
                            .Select(i => i.InjectionResult)
                            .Where(i => i.TechSpec != null && i.TechSpec.MS != null && i.TechSpec.MS.SamplePurityResults != null)
                            .SelectMany(i => i.TechSpec.MS.SamplePurityResults).ToList();
      }

      // Now fill list of all sample purities....
      List<ISamplePurityContainer> samplePurities = new List<ISamplePurityContainer>();

      foreach (var samplePuritySetupType in sampleContainer.SampleSetup.TechSpec.MS.SamplePuritySetups)
      {
        // Results are matched to a setup by comparing ID strings and only the first match is used;
        // with no match, null is passed to the container.
        MSSamplePurityResultType samplePurityResult = results.FirstOrDefault(s => s.MSSamplePuritySetup_ID != null && s.MSSamplePuritySetup_ID.Id == samplePuritySetupType.Id);

        var samplePurityContainer = new SamplePurityContainer(samplePuritySetupType);
        samplePurityContainer.AddSamplePurityResult(samplePurityResult);
        samplePurities.Add(samplePurityContainer);
      }

      return samplePurities;
    }


    /// <summary>
    /// Gets the dictionary containing all samples
    /// </summary>
    private IDictionary<Guid, ISampleContainer> GetSampleDictionary()
    {
      // A null context makes this one document-wide cache entry rather than a per-sample one.
      QueryItem queryItem = new QueryItem(GetContext(null), DocId, "GetSampleDictionary");
      IDictionary<Guid, ISampleContainer> sampleDictionary = GlobalQueryCache.Instance.TryGetQueryResult(queryItem) as IDictionary<Guid, ISampleContainer>;

      if (sampleDictionary == null)
      {
        // Built from the Setups snapshot and keyed by each container's Guid; two setups with the
        // same Guid make ToDictionary throw an ArgumentException.
        sampleDictionary = Setups.Select(CreateSampleContainer).ToDictionary(s => s.GetGuid(), s => s);
        GlobalQueryCache.Instance.AddQueryResult(queryItem, sampleDictionary);
      }

      return sampleDictionary;
    }



    /// <summary>
    /// Helper function that links instrument to sample acquisition parameter and also
    /// add instrument's information to the DocumentIndex object.
    /// </summary>
    private void LinkInstrumentToParam(ISampleAcquisitionParamType sampleAcquisitionParam, InstrumentRefType instrumentRef)
    {
      // The reference is assigned first and then registered in the document index together with
      // the Instrument_ID property, found by reflection on the parameter's runtime type.
      sampleAcquisitionParam.Instrument_ID = instrumentRef;
      DocumentIndex.Add(instrumentRef, sampleAcquisitionParam, sampleAcquisitionParam.GetType().GetProperty("Instrument_ID"));
    }

    #endregion Private Methods
  }
}
