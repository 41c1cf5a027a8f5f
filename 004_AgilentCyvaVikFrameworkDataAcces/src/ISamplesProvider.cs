namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

  /// <summary>
  /// Provider interface for all sample-relevant information.
  /// </summary>
  public interface ISamplesProvider : IProvider
  {
    #region Properties

    /// <summary>
    /// Gets an enumeration of measurement data information of all defined samples.
    /// </summary>
    IEnumerable<ISampleMeasDataType> MeasData { get; }

    /// <summary>
    /// Gets an enumeration of all defined samples.
    /// </summary>
    IEnumerable<ISampleContainer> Samples { get; }

    /// <summary>
    /// Gets an enumeration of all defined sample setups.
    /// </summary>
    IEnumerable<ISampleSetupType> Setups { get; }

    #endregion

    #region Indexer

    /// <summary>
    /// Gets the single sample container for a sample setup ID.
    /// </summary>
    /// <param name="sampleId">Sample ID.</param>
    /// <returns>Corresponding sample container if the ID is valid, else null.</returns>
    [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "Samples need to be indexed by their ID.")]
    ISampleContainer this[Guid sampleId] { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Adds sample calibration standard amounts.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <param name="istdAmount">Calibration standard amount.</param>
    void AddCalibrationStandardAmount(ISampleContainer sample, IStandardCompoundAmountType istdAmount);

    /// <summary>
    /// Adds sample dilution factors to a sample setup.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <param name="dilutionFactors">Dilution factors to add.</param>
    void AddDilutionFactors(ISampleContainer sample, IEnumerable<ICorrectionFactorType> dilutionFactors);

    /// <summary>
    /// Adds sample internal standard amounts.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <param name="istdAmount">Internal standard amount to add</param>
    void AddInternalStandardAmount(ISampleContainer sample, IStandardCompoundAmountType istdAmount);

    /// <summary>
    /// Adds sample multipliers.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <param name="multipliers">Multipliers to add.</param>
    void AddMultipliers(ISampleContainer sample, IEnumerable<ICorrectionFactorType> multipliers);

    /// <summary>
    /// Adds sample run types to a sample setup.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <param name="runType">Run type to add.</param>
    void AddRunType(ISampleContainer sample, IRunTypeAndReplicationType runType);

    /// <summary>
    /// Adds a sample purity setup to a sample.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <param name="samplePurity">New container instance created from a sample purity default.</param>
    void AddSamplePuritySetup(ISampleContainer sample, ISamplePurityContainer samplePurity);

    /// <summary>
    /// Clears all defined sample calibration standard amounts.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    void ClearCalibrationStandardAmounts(ISampleContainer sample);

    /// <summary>
    /// Clears all dilution factors.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    void ClearDilutionFactors(ISampleContainer sample);

    /// <summary>
    /// Clears all defined sample internal standard amounts.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    void ClearInternalStandardAmounts(ISampleContainer sample);

    /// <summary>
    /// Clears all defined multipliers.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    void ClearMultipliers(ISampleContainer sample);

    /// <summary>
    /// Clears all run types from a sample setup.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    void ClearRunTypes(ISampleContainer sample);

    /// <summary>
    /// Removes every sample purity setup attached to the sample. To drop one setup by its ID and
    /// keep the others, use RemoveSamplePurity instead. AddSamplePuritySetup is the matching call
    /// for adding setups back, so clearing and re-adding replaces the whole set rather than merging
    /// into it.
    /// </summary>
    void ClearSamplePurities(ISampleContainer sample);

    /// <summary>
    /// Gets all defined sample calibration standard amounts.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <returns>Defined sample calibration standard amounts.</returns>
    IEnumerable<IStandardCompoundAmountType> GetCalibrationStandardAmounts(ISampleContainer sample);

    /// <summary>
    /// Gets an enumeration of all dilution factors for a sample setup.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <returns>Enumeration of dilution factors.</returns>
    IEnumerable<ICorrectionFactorType> GetDilutionFactors(ISampleContainer sample);

    /// <summary>
    /// Gets a list of all injections belonging to a sample setup.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <returns>List of injections.</returns>
    IEnumerable<IInjectionContainer> GetInjections(ISampleContainer sample);

    /// <summary>
    /// Returns the instrument linked to the sample container, the one set by LinkInstrumentToSample
    /// and removed by UnlinkInstrument. The same instrument types are listed and managed at
    /// document level through the resources provider. A sample refers to one of them rather than
    /// owning its own copy, so removing it there affects every sample that links to it.
    /// </summary>
    IInstrumentType GetInstrument(ISampleContainer sample);

    /// <summary>
    /// Gets all defined sample internal standard amounts.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <returns>Defined sample internal standard amounts.</returns>
    IEnumerable<IStandardCompoundAmountType> GetInternalStandardAmounts(ISampleContainer sample);

    /// <summary>
    /// Gets an enumeration of all multipliers for a sample setup.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <returns>Enumeration of multipliers.</returns>
    IEnumerable<ICorrectionFactorType> GetMultipliers(ISampleContainer sample);

    /// <summary>
    /// Gets an instance of the parent sample of a sample setup.
    /// </summary>
    /// <param name="sampleSetupId">Sample setup ID.</param>
    /// <returns>Sample instance.</returns>
    ISampleContainer GetSample(Guid sampleSetupId);

    /// <summary>
    /// Returns the sample purity setups attached to the sample through AddSamplePuritySetup. Each
    /// entry carries an ID, and RemoveSamplePurity takes that ID to remove a single setup. The
    /// injections provider keeps purity results per injection, which are linked separately to peaks
    /// and signals.
    /// </summary>
    IEnumerable<ISamplePurityContainer> GetSamplePurities(ISampleContainer sample);

    /// <summary>
    /// Gets all defined run types.
    /// </summary>
    /// <param name="sample">Sample setup container instance.</param>
    /// <returns>Defined run types.</returns>
    IEnumerable<IRunTypeAndReplicationType> GetRunTypes(ISampleContainer sample);

    /// <summary>
    /// Links an instrument to the sample by the instrument's ID, within the given Acaml section.
    /// The ID is expected to name an instrument that exists in the document resources. Only the ID
    /// is passed, so the link refers to the instrument and carries no instrument data. The sample
    /// context provider has a parallel call for the sample context level.
    /// </summary>
    void LinkInstrumentToSample(Guid instrumentId, ISampleContainer sample, AcamlSection acamlSection);

    /// <summary>
    /// Removes a sample purity from a sample.
    /// </summary>
    /// <param name="sample">Sample container.</param>
    /// <param name="samplePurityId">ID of the sample purity.</param>
    void RemoveSamplePurity(ISampleContainer sample, Guid samplePurityId);

    /// <summary>
    /// Removes the instrument link from the sample. Unlike the sample context provider, there is no
    /// instrument ID argument here. A sample holds at most the one link returned by GetInstrument,
    /// and this call drops that link as a whole.
    /// </summary>
    void UnlinkInstrument(ISampleContainer sample);

    #endregion
  }
}
