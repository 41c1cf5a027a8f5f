namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
    using Agilent.CyvaVik.Framework.DataAccess.CoreType;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Every member except UnloadSignalFromCache takes a storage provider and a work area name.
    /// Most also take a document id. The single extract methods take one parameter object and
    /// return one result. The plural forms take a dictionary keyed by extraction parameters, so
    /// each parameter object can appear only once per call. Each key maps to the signal metadata it
    /// applies to.
    /// </summary>
    public interface IAcamlSignalLoader
    {
        /// <summary>
        /// Extracts a chromatogram from the specified signal.
        /// </summary>
        /// <param name="storageProvider">
        /// The Storage Provider.
        /// </param>
        /// <param name="workAreaName">
        /// The storage and cache owner work area Name.
        /// </param>
        /// <param name="docId">
        /// The doc id.
        /// </param>
        /// <param name="spectra">
        /// The spectra model.
        /// </param>
        /// <param name="metadataOfSignalToExtract">
        /// The metadata of data to extract.
        /// </param>
        /// <param name="chromatogramExtractionParameters">
        /// Parameters of the chromatogram extraction.
        /// </param>
        /// <returns>
        /// The data container containing extracted chromatogram and extraction parameters.
        /// </returns>
        IChromData ExtractChromatogram(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType spectra, ISignalType metadataOfSignalToExtract, ChromatogramExtractionParameters chromatogramExtractionParameters);

        /// <summary>
        /// Extracts a chromatogram from the specified signal.
        /// </summary>
        /// <param name="storageProvider">
        /// The Storage Provider.
        /// </param>
        /// <param name="workAreaName">
        /// The storage and cache owner work area Name.
        /// </param>
        /// <param name="docId">
        /// The doc id.
        /// </param>
        /// <param name="spectra">
        /// The spectra model.
        /// </param>
        /// <param name="signalMetaDataAndParameters">
        /// Dictionary of extraction parameters (keys) and corresponding metadata of signals to extrack (values).
        /// </param>
        /// <returns>
        /// The chromatogram data.
        /// </returns>
        IEnumerable<IExtractedSignalDataContainer<IChromData>> ExtractChromatograms(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType spectra, IDictionary<IExtractionParameters, ISignalType> signalMetaDataAndParameters);

        /// <summary>
        /// Extracts a spectrum from the specified spectra signal.
        /// </summary>
        /// <param name="storageProvider">
        /// The Storage Provider.
        /// </param>
        /// <param name="workAreaName">
        /// The storage and cache owner work area Name.
        /// </param>
        /// <param name="docId">
        /// The doc id.
        /// </param>
        /// <param name="spectra">
        /// The spectra model.
        /// </param>
        /// <param name="metadataOfSignalToExtract">
        /// The metadata of data to extract.
        /// </param>
        /// <param name="spectrumExtractionParameters">
        /// Parameters of the spectrum extraction.
        /// </param>
        /// <returns>
        /// The spectrum data.
        /// </returns>
        ISpectrumData ExtractSpectrum(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType spectra, ISignalType metadataOfSignalToExtract, SpectrumExtractionParameters spectrumExtractionParameters);

        /// <summary>
        /// Extracts a spectrum from the specified spectra signal.
        /// </summary>
        /// <param name="storageProvider">
        /// The Storage Provider.
        /// </param>
        /// <param name="workAreaName">
        /// The storage and cache owner work area Name.
        /// </param>
        /// <param name="docId">
        /// The document id.
        /// </param>
        /// <param name="spectra">
        /// The spectra model.
        /// </param>
        /// <param name="signalMetaDataAndParameters">
        /// Dictionary of extraction parameters (keys) and corresponding metadata of signals to extrack (values).
        /// </param>
        /// <returns>
        /// The spectrum data.
        /// </returns>
        IEnumerable<IExtractedSignalDataContainer<ISpectrumData>> ExtractSpectra(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType spectra, IDictionary<IExtractionParameters, ISignalType> signalMetaDataAndParameters);

        /// <summary>
        /// Takes the same arguments as LoadChromatogram but returns ISignalInformation instead of
        /// the signal data.
        /// </summary>
        ISignalInformation GetSignalInformation(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType signal);

        /// <summary>
        /// Loads a chromatogram by the specified data identifier.
        /// </summary>
        /// <param name="storageProvider">
        /// The Storage Provider.
        /// </param>
        /// <param name="workAreaName">
        /// The storage and cache owner work area Name.
        /// </param>
        /// <param name="docId">
        /// The doc id.
        /// </param>
        /// <param name="signal">
        /// The signal.
        /// </param>
        /// <returns>
        /// The data.
        /// </returns>
        IChromData LoadChromatogram(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType signal);

        /// <summary>
        /// Loads a instrument trace by the specified data identifier.
        /// </summary>
        /// <param name="storageProvider">
        /// The Storage Provider.
        /// </param>
        /// <param name="workAreaName">
        /// The storage and cache owner work area Name.
        /// </param>
        /// <param name="docId">
        /// The doc id.
        /// </param>
        /// <param name="signal">
        /// The signal.
        /// </param>
        /// <returns>
        /// The data.
        /// </returns>
        IChromData LoadInstrumentTrace(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType signal);

        /// <summary>
        /// Loads spectra by the specified data identifier.
        /// </summary>
        /// <param name="storageProvider">
        /// The Storage Provider.
        /// </param>
        /// <param name="workAreaName">
        /// The storage and cache owner work area Name.
        /// </param>
        /// <param name="docId">
        /// The doc id.
        /// </param>
        /// <param name="signal">
        /// The signal.
        /// </param>
        /// <returns>
        /// The data.
        /// </returns>
        ISpectraData LoadSpectra(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType signal);

        /// <summary>
        /// Takes no document id, so the info object alone must identify the data. Obtain it from
        /// ReadGenericAnalyticalResultDataInfo. The bytes come back raw, and their format is not
        /// defined by this interface.
        /// </summary>
        byte[] ReadGenericAnalyticalResultData(IStorageProvider storageProvider, string workAreaName, IGenericAnalyticalResultDataInfo genericAnalyticalResultDataInfo);

        /// <summary>
        /// Lists the generic result data stored for one injection of the document. The collection
        /// is read-only, and each entry can be passed to ReadGenericAnalyticalResultData.
        /// </summary>
        IReadOnlyCollection<IGenericAnalyticalResultDataInfo> ReadGenericAnalyticalResultDataInfo(IStorageProvider storageProvider, string workAreaName, Guid docId, IInjectionMeasDataType injection);

        /// <summary>
        /// currentIndex is a position within injectionOrder, so both must come from the same
        /// ordering of injections.
        /// </summary>
        void TriggerSignalPrefetching(IStorageProvider storageProvider, string workAreaName, IEnumerable<AcamlInjectionId> injectionOrder, int currentIndex);

        /// <summary>
        /// Takes neither a storage provider nor a work area, so only the document id and the signal
        /// select what is removed from the cache.
        /// </summary>
        void UnloadSignalFromCache(Guid docId, ISignalType signalType);

        /// <summary>
        /// Unlike the other loaders, it selects data by a path and a traceId rather than by an
        /// ISignalType.
        /// </summary>
        IChromData LoadReferenceChromatogram(IStorageProvider storageProvider, string workAreaName, Guid docId, string path, string traceId);
    }
}
