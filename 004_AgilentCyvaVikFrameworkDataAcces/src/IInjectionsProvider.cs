namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
  using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

  /// <summary>
  /// Provider interface for all injection-relevant information.
  /// </summary>
  public interface IInjectionsProvider : IProvider
  {
    #region Properties

    /// <summary>
    /// Gets an enumeration of all containes injections.
    /// </summary>
    IEnumerable<IInjectionContainer> Injections { get; }

    /// <summary>
    /// Gets an enumeration of measurement data information of all defined injections.
    /// </summary>
    IEnumerable<IInjectionMeasDataType> MeasData { get; }

    /// <summary>
    /// Gets a dictionary of all peaks that were detected across all signals.
    /// The Guid key of the Dictionary is the PeakID.
    /// </summary>
    IDictionary<Guid, IPeakType> Peaks { get; }

    /// <summary>
    /// Gets an enumeration of all injection results either initially created
    /// from raw data or modified by an analysis run.
    /// </summary>
    IEnumerable<IInjectionResultType> Results { get; }

    #endregion

    #region Indexer

    /// <summary>
    /// Gets the single injection container for an injection ID.
    /// </summary>
    /// <param name="injectionId">Injection ID.</param>
    /// <returns>Corresponding injection container if the ID is valid, else null.</returns>
    [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "GUIDs are the object IDs.")]
    IInjectionContainer this[Guid injectionId] { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Adds injection calibration standard amounts.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="istdAmount">Calibration standard amount.</param>
    void AddCalibrationStandardAmount(IInjectionContainer injection, IStandardCompoundAmountType istdAmount);

    /// <summary>
    /// Adds injection dilution factors to an injection compound.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="dilutionFactors">Dilution factors to add.</param>
    void AddDilutionFactors(IInjectionContainer injection, IEnumerable<ICorrectionFactorType> dilutionFactors);

    /// <summary>
    /// Adds an injection compound to an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="injectionCompound">Injection compound to add.</param>
    void AddInjectionCompound(IInjectionContainer injection, IInjectionCompoundType injectionCompound);

    /// <summary>
    /// Adds some injection compounds to an injection.
    /// </summary>
    /// <param name="injection">Injection container instance..</param>
    /// <param name="injectionCompounds">Injection compounds to add.</param>
    /// <param name="clearExistingInjectionCompounds">
    /// true if all existing injection compounds should be removed;
    /// false if existing ones should be appended.
    /// </param>
    void AddInjectionCompounds(IInjectionContainer injection, IEnumerable<IInjectionCompoundType> injectionCompounds, bool clearExistingInjectionCompounds = true);

    /// <summary>
    /// Adds injection internal standard amounts.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="istdAmount">Internal standard amount to add</param>
    void AddInternalStandardAmount(IInjectionContainer injection, IStandardCompoundAmountType istdAmount);

    /// <summary>
    /// Adds injection multipliers.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="multipliers">Multipliers to add.</param>
    void AddMultipliers(IInjectionContainer injection, IEnumerable<ICorrectionFactorType> multipliers);

    /// <summary>
    /// Adds overridden method parameters to an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="methodParameter">Overridden method parameter.</param>
    void AddOverriddenMethodParameters(IInjectionContainer injection, IEnumerable<IMethodParameterType> methodParameter);

    /// <summary>
    /// Adds injection run types to an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="runType">Run type to add.</param>
    void AddRunType(IInjectionContainer injection, IRunTypeAndReplicationType runType);

    /// <summary>
    /// Adds an injection sample purity result information.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="samplePurity">Sample purity information used to create the result.</param>
    void AddSamplePurityResult(IInjectionContainer injection, ISamplePurityContainer samplePurity);

    /// <summary>
    /// Clears all defined injection calibration standard amounts.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    void ClearCalibrationStandardAmounts(IInjectionContainer injection);

    /// <summary>
    /// Clears all dilution factors.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    void ClearDilutionFactors(IInjectionContainer injection);

    /// <summary>
    /// Clears all injection compounds from an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    void ClearInjectionCompounds(IInjectionContainer injection);

    /// <summary>
    /// Clears all defined injection internal standard amounts.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    void ClearInternalStandardAmounts(IInjectionContainer injection);

    /// <summary>
    /// Clears all defined multipliers.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    void ClearMultipliers(IInjectionContainer injection);

    /// <summary>
    /// Clears all overridden method parameters from an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    void ClearOverriddenMethodParameters(IInjectionContainer injection);

    /// <summary>
    /// Clears all run types from an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    void ClearRunTypes(IInjectionContainer injection);

    /// <summary>
    /// Creates a new method definition and links it to the injection.
    /// </summary>
    /// <param name="storageProvider">Storage provider instance.</param>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="methodPath">Method path.</param>
    /// <param name="description">Description of the method.</param>
    /// <param name="lastModifiedDate">Last modification timestamp.</param>
    void CreateAndLinkDaMethodDefinition(IStorageProvider storageProvider, IInjectionContainer injection, string methodPath, string description, DateTime lastModifiedDate);

    /// <summary>
    /// Gets the calibration curve associated to an injection compound.
    /// </summary>
    /// <param name="injectionCompound">Injection compound.</param>
    /// <returns>Calibration curve associated to the injection compound.</returns>
    ICalibrationCurveType GetCalibrationCurvesByInjectionCompound(IInjectionCompoundType injectionCompound);

    /// <summary>
    /// Gets the list of all calibration curves associated to an injection and a certain peak.
    /// </summary>
    /// <param name="peakId">Peak ID.</param>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="calibPeakRoles">Requested calibration peak roles.</param>
    /// <returns>List of calibration curves.</returns>
    IEnumerable<ICalibrationCurveType> GetCalibrationCurvesByPeak(Guid peakId, IInjectionContainer injection, CalibPeakRoleEnum calibPeakRoles = CalibPeakRoleEnum.None);

    /// <summary>
    /// Gets all defined calibration standard amounts.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <returns>Enumeration of calibration standard amount definitions.</returns>
    IEnumerable<IStandardCompoundAmountType> GetCalibrationStandardAmounts(IInjectionContainer injection);

    /// <summary>
    /// Gets an enumeration of all dilution factors for an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <returns>Enumeration of dilution factors.</returns>
    IEnumerable<ICorrectionFactorType> GetDilutionFactors(IInjectionContainer injection);

    /// <summary>
    /// Gets an enumeration of all identified peaks for an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="injectionCompound">Injection compound.</param>
    /// <param name="doLookupCalibCurves">
    /// A value indicating whether or not to retrieve calibration curves
    /// for the identified peaks.
    /// </param>
    /// <param name="calibPeakRoles">Calibration peak roles of the calibration curves.</param>
    /// <returns>Enumeration of all identified peaks.</returns>
    IEnumerable<IIdentifiedPeakAggregation> GetIdentifiedPeaks(IInjectionContainer injection, IInjectionCompoundType injectionCompound, bool doLookupCalibCurves, CalibPeakRoleEnum calibPeakRoles = CalibPeakRoleEnum.None);

    /// <summary>
    /// Gets an enumeration of all identified peaks for an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="injectionCompound">Injection compound.</param>
    /// <param name="signalFilter">Signal filter.</param>
    /// <param name="doLookupCalibCurves">
    /// A value indicating whether or not to retrieve calibration curves
    /// for the identified peaks.
    /// </param>
    /// <param name="calibPeakRoles">Calibration peak roles of the calibration curves.</param>
    /// <returns>Enumeration of all identified peaks.</returns>
    IEnumerable<IIdentifiedPeakAggregation> GetIdentifiedPeaks(
      IInjectionContainer injection,
      IInjectionCompoundType injectionCompound,
      Predicate<ISignalType> signalFilter,
      bool doLookupCalibCurves,
      CalibPeakRoleEnum calibPeakRoles = CalibPeakRoleEnum.None);

    /// <summary>
    /// Gets an injection container instance for a particular injection.
    /// </summary>
    /// <param name="injectionMeasDataId">Injection measurement data ID.</param>
    /// <returns>Injection container instance.</returns>
    IInjectionContainer GetInjection(Guid injectionMeasDataId);

    /// <summary>
    /// Gets an enumeration of injection compounds defined within an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="filterPredicate">Predicate for filtering the result (i.e. only unknown compounds).</param>
    /// <param name="ignoreUnknowns">Optional; ignore the System-Unknown compound if true.</param>
    /// <returns>Enumeration of defined injection compounds.</returns>
    IEnumerable<IInjectionCompoundType> GetInjectionCompounds(IInjectionContainer injection = null, Predicate<IInjectionCompoundType> filterPredicate = null, bool ignoreUnknowns = false);

    /// <summary>
    /// Gets a list of all injection compounds associated to an injection and a certain peak.
    /// </summary>
    /// <param name="peakId">Peak ID.</param>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="calibPeakRoles">Requested calibration peak roles (i.e. target ion only peaks).</param>
    /// <returns>List of injection compounds.</returns>
    IEnumerable<IInjectionCompoundType> GetInjectionCompoundsByPeak(Guid peakId, IInjectionContainer injection, CalibPeakRoleEnum calibPeakRoles = CalibPeakRoleEnum.None);

    /// <summary>
    /// Gets all defined internal standard amounts.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <returns>Enumeration of internal standard amount definitions.</returns>
    IEnumerable<IStandardCompoundAmountType> GetInternalStandardAmounts(IInjectionContainer injection);

    /// <summary>
    /// Gets an enumeration of all multipliers for an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <returns>Enumeration of multipliers.</returns>
    IEnumerable<ICorrectionFactorType> GetMultipliers(IInjectionContainer injection);

    /// <summary>
    /// Gets an enumeration of all overridden method parameters at injection level.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <returns>Enumeration of overridden method parameters.</returns>
    IEnumerable<IMethodParameterType> GetOverriddenMethodParameters(IInjectionContainer injection);

    /// <summary>
    /// Returns the parent injection container instance of a signal.
    /// </summary>
    /// <param name="signal">Signal container instance.</param>
    /// <returns>Injection container instance.</returns>
    IInjectionContainer GetParentInjectionOfSignal(ISignalType signal);

    /// <summary>
    /// Returns the parent injection container instance of a signal.
    /// </summary>
    /// <param name="signalId">Signal ID.</param>
    /// <returns>Injection container instance.</returns>
    IInjectionContainer GetParentInjectionOfSignal(Guid signalId);

    /// <summary>
    /// Gets the parent sample of an injection.
    /// </summary>
    /// <param name="injectionMeasDataId">Injection measurement data ID.</param>
    /// <returns>Parent sample container containing sample info or null.</returns>
    ISampleContainer GetParentSample(Guid injectionMeasDataId);

    /// <summary>
    /// Gets overview information about identified peaks and injection compounds
    /// for all injections in Data Storage.
    /// </summary>
    /// <param name="injectionIds">List of injection IDs to look up.</param>
    /// <returns>Returns a dictionary keyed by the unique AcamlInjectionId.</returns>
    [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "By design due to performance reasons. Returned data structure required by UI.")]
    IDictionary<string, IDictionary<AcamlObjectModel.CustomObjects.AcamlInjectionId, Tuple<IInjectionCompoundType, IPeakType, IDictionary<string, string>>>> GetPeaksAndCompoundsAtAGlance(IEnumerable<Guid> injectionIds);

    /// <summary>
    /// Gets the name of the primary data element.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <returns>Name of the primary data element.</returns>
    string GetPrimaryDataElementName(IInjectionContainer injection);

    /// <summary>
    /// Gets all defined run types.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <returns>Enumeration of run type definitions.</returns>
    IEnumerable<IRunTypeAndReplicationType> GetRunTypes(IInjectionContainer injection);

    /// <summary>
    /// Gets an object provider instance for accessing information at signal level.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <returns>Object provider instance.</returns>
    ISignalsProvider GetSignalsProvider(IInjectionContainer injection);

    /// <summary>
    /// Gets an object provider instance for accessing information at signal level.
    /// </summary>
    /// <param name="signalId">Signal ID.</param>
    /// <returns>Object provider instance.</returns>
    ISignalsProvider GetSignalsProvider(Guid signalId);

    /// <summary>
    /// Links the acqusition method definition of the injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="methodDefinition">Link to the acquisition method.</param>
    void LinkAcqMethodDefinition(IInjectionContainer injection, IMethodType methodDefinition);

    /// <summary>
    /// Inserts a calibration curve link into the supplied identified peak.
    /// </summary>
    /// <param name="calibrationCurve">Calibration curve instance to link.</param>
    /// <param name="identifiedPeak">Identified peak to link the calibration curve to.</param>
    void LinkCalibrationCurveToIdentifiedPeak(ICalibrationCurveType calibrationCurve, IIdentifiedPeakAggregation identifiedPeak);

    /// <summary>
    /// Inserts a calibration curve link into the supplied identified peak.
    /// </summary>
    /// <param name="calibrationCurve">Calibration curve instance to link.</param>
    /// <param name="peakRef">Identified peak to link the calibration curve to.</param>
    void LinkCalibrationCurveToIdentifiedPeak(ICalibrationCurveType calibrationCurve, IPeakRefType peakRef);

    /// <summary>
    /// Links calibration curve to injection compound.
    /// </summary>
    /// <param name="calibrationCurve">Calibration curve.</param>
    /// <param name="injectionCompound">Injection compound.</param>
    void LinkCalibrationCurveToInjectionCompound(ICalibrationCurveType calibrationCurve, IInjectionCompoundType injectionCompound);

    /// <summary>
    /// Links the data analysis method definition of the injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="methodDefinition">Link to the reprocessing method.</param>
    void LinkDaMethodDefinition(IInjectionContainer injection, IMethodType methodDefinition);

    /// <summary>
    /// Links a sample purity result to a peak.
    /// </summary>
    /// <param name="samplePurity">Sample purity instance.</param>
    /// <param name="peakId">Peak ID.</param>
    void LinkSamplePurityToPeak(ISamplePurityContainer samplePurity, Guid peakId);

    /// <summary>
    /// Links a sample purity result to a signal.
    /// </summary>
    /// <param name="samplePurity">Sample purity instance.</param>
    /// <param name="signalId">Signal ID.</param>
    void LinkSamplePurityToSignal(ISamplePurityContainer samplePurity, Guid signalId);

    /// <summary>
    /// Links a separation medium to an injection.
    /// </summary>
    /// <param name="separationMediumId">Separation medium ID.</param>
    /// <param name="injectionContainer">Injection Contaniner instance.</param>
    void LinkSeparationMediumToInjection(Guid separationMediumId, IInjectionContainer injectionContainer);

    /// <summary>
    /// Links a separation medium to an injection.
    /// </summary>
    /// <param name="injectionSeparationMediumType">Injection separation medium.</param>
    /// <param name="injectionContainer">Injection Contaniner instance.</param>
    void LinkSeparationMediumToInjection(IInjectionSeparationMediumType injectionSeparationMediumType, IInjectionContainer injectionContainer);

    /// <summary>
    /// Removes an injection compound from an injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="injectionCompound">Injection compound to remove.</param>
    void RemoveInjectionCompound(IInjectionContainer injection, IInjectionCompoundType injectionCompound);

    /// <summary>
    /// Unlinks the acqusition method definition of the injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    void UnlinkAcqMethodDefinition(IInjectionContainer injection);

    /// <summary>
    /// Unlinks all separation media from an injection.
    /// </summary>
    /// <param name="injectionContainer">Injection container instance.</param>
    void UnlinkAllSeparationMediaFromInjection(IInjectionContainer injectionContainer);

    /// <summary>
    /// Unlinks the data analysis method definition of the injection.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    void UnlinkDaMethodDefinition(IInjectionContainer injection);

    /// <summary>
    /// Removes all calibration curves from the supplied identified peak.
    /// </summary>
    /// <param name="identifiedPeak">Identified peak to unlink.</param>
    void UnlinkIdentifiedPeakFromCalibrationCurve(IIdentifiedPeakAggregation identifiedPeak);

    /// <summary>
    /// Removes all calibration curves from the supplied identified peak.
    /// </summary>
    /// <param name="peakRef">Identified peak reference to unlink.</param>
    void UnlinkIdentifiedPeakFromCalibrationCurve(IPeakRefType peakRef);

    /// <summary>
    /// Unlinks calibration curve from injection compound.
    /// </summary>
    /// <param name="injectionCompound">Injection compound.</param>
    void UnlinkInjectionCompoundFromCalibrationCurve(IInjectionCompoundType injectionCompound);

    /// <summary>
    /// Removes a sample purity result link from a peak.
    /// </summary>
    /// <param name="samplePurity">Sample purity instance.</param>
    void UnlinkSamplePurityFromPeak(ISamplePurityContainer samplePurity);

    /// <summary>
    /// Removes a sample purity result link from a signal.
    /// </summary>
    /// <param name="samplePurity">Sample purity instance.</param>
    void UnlinkSamplePurityFromSignal(ISamplePurityContainer samplePurity);

    /// <summary>
    /// Unlinks a separation medium from an injection.
    /// </summary>
    /// <param name="separationMediumId">Separation medium ID.</param>
    /// <param name="injectionContainer">Injection Contaniner instance.</param>
    void UnlinkSeparationMediumFromInjection(Guid separationMediumId, IInjectionContainer injectionContainer);

    /// <summary>
    /// Modifies an existing injection compound.
    /// </summary>
    /// <param name="injection">Injection container instance.</param>
    /// <param name="injectionCompound">Injection compound default with new values.</param>
    void UpdateInjectionCompound(IInjectionContainer injection, IInjectionCompoundType injectionCompound);

    #endregion
  }
}
