using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
using Agilent.CyvaVik.Framework.DataAccess.CoreType;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure;
using Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers
{
    /// <summary>
    /// This class is used to create acaml objects out of raw data files.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Existing class - too expensive to refactor.")]
    public class AcamlSignalLoader : IAcamlSignalLoader
    {
        #region members
        /// <summary>
        /// A single prefetcher is shared by all loader instances, so CancelSignalPrefetching stops
        /// prefetching started from any of them.
        /// </summary>
        private static readonly SignalPrefetcher Prefetcher = new SignalPrefetcher();

        private static IPluginLoader<IRawDataReader> rawDataReaderPluginLoader;

        internal static IPluginLoader<IRawDataReader> RawDataReaderPluginLoader // for unit tests
        {
            // Created lazily on first use. Because the loader is static, a loader set by a unit
            // test replaces it for every instance until it is set again.
            private get { return rawDataReaderPluginLoader ?? (rawDataReaderPluginLoader = new RawDataReaderPluginLoader()); }
            set { rawDataReaderPluginLoader = value; }
        }
        
        #endregion


        /// <summary>
        /// Interrupts reading all signals which are being prefetched.
        /// </summary>
        public static void CancelSignalPrefetching()
        {
            Prefetcher.CancelPrefetching();
        }

        /// <summary>
        /// Loads a chromatogram, commonly an analytical chromatogram, from the given location of raw data
        /// and all of its child signals. This operation is appropriate when raw data have to be retrieved on
        /// a per file access, disregarding the acaml repository
        /// </summary>
        /// <param name="storageProvider">Storage provider for accessing the repository/local storage.</param>
        /// <param name="workAreaName">The name of the work area belonging to the acaml document to read from.</param>
        /// <param name="path">The path to the raw data to read in the current work area of the session.</param>
        /// <returns>The chromatograms</returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "By design.")]
        public static IReadOnlyCollection<ISignalDataContainer<IChromData>> LoadChromatogram(IStorageProvider storageProvider, string workAreaName, string path)
        {
            // When no reader is found, an empty collection is returned, not null.
            IReadOnlyCollection<ISignalDataContainer<IChromData>> signalDataCollection = new List<ISignalDataContainer<IChromData>>();

            IRawDataReader rawDataReader = RawDataReaderPluginLoader.Load(TryExtractFileExtensionWithoutSeparator(storageProvider, path));
            if (rawDataReader != null)
            {
                EnsureRawDataFilesExistInWorkArea(storageProvider, path, workAreaName, rawDataReader);
                signalDataCollection = rawDataReader.ReadChromatogramRawData(storageProvider, path, workAreaName);
            }
            else
            {
                TraceDataAccess.Log.Warning("Could not retrieve an appropriate raw data reader for raw data file '{0}'.", path);
            }
            return signalDataCollection;
        }

        /// <summary>
        /// Loads spectra from the given location of raw data
        /// and all of its child signals. This operation is appropriate when raw data have to be retrieved on
        /// a per file access, disregarding the acaml repository
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="workAreaName">Name of the work area.</param>
        /// <param name="path">The path to the raw data to read in the current work area of the session.</param>
        /// <returns>The <see cref="ISpectraData"/>.</returns>
        public static ISpectraData LoadSpectra(IStorageProvider storageProvider, string workAreaName, string path)
        {
            storageProvider = ParamValidator.CheckNotNull(storageProvider, "storageProvider");
            ISpectraData result = null;
            var rawDataReader = RawDataReaderPluginLoader.Load(storageProvider.GetFileExtension(path));
            if (rawDataReader != null)
            {
                EnsureRawDataFilesExistInWorkArea(storageProvider, path, workAreaName, rawDataReader);
                // No trace id: the reader gives the spectra of the file, or null when it has none.
                result = rawDataReader.ReadSpectraRawData(storageProvider, path, null, workAreaName)?.SignalData;
            }
            else
            {
                TraceDataAccess.Log.Warning(
                    "Could not retrieve an appropriate raw data reader for raw data file '{0}'.", path);
            }
            return result;
        }

        #region Implementation of IAcamlSignalLoader
        /// <summary>
        /// Extracts a specific chromatogram from a given spectra based on the method parameters given within <paramref name="chromatogramExtractionParameters"/>.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="workAreaName">Name of the current work area.</param>
        /// <param name="docId">The document identifier.</param>
        /// <param name="spectra">The input spectra signal.</param>
        /// <param name="metadataOfSignalToExtract">The metadata of the extracted signal.</param>
        /// <param name="chromatogramExtractionParameters">The extraction parameters which should be used.</param>
        /// <returns>The extracted chromatogram.</returns>
        public IChromData ExtractChromatogram(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType spectra, ISignalType metadataOfSignalToExtract, ChromatogramExtractionParameters chromatogramExtractionParameters)
        {
            spectra = ParamValidator.CheckNotNull(spectra, "spectra");

            // If extracted signal is already cached, just return it
            IChromData signal = GlobalRawDataCache.Instance.ChromDataCache.GetItem(docId, metadataOfSignalToExtract);
            // The cache key is the metadata of the signal to extract, not the source spectra.
            // Different parameter sets therefore need different metadata objects.
            if (signal != null)
            {
                return signal;
            }

            // Retrieve file from spectra
            var extension = GetSignalTypeIdentifier(storageProvider, spectra);
            var rawDataReader = RawDataReaderPluginLoader.Load(extension);

            if (rawDataReader != null)
            {
                IDataFileRefType dataFileRef = GetDataFileReference(spectra);
                // A signal without a data file reference returns null without a warning, unlike
                // the missing-reader case.
                if (dataFileRef == null)
                    return null;
                // Relative references are resolved against the base directory of the document, not
                // the work area.
                var fullRawDataPath = GetFullRawDataPath(storageProvider, dataFileRef, AcamlObjectStore.GetDocumentBaseDirectory(storageProvider, docId));

                EnsureRawDataFilesExistInWorkArea(storageProvider, fullRawDataPath, workAreaName, rawDataReader);
                // The chromatogram is extracted from the file referenced by the spectra, and the
                // spectra's trace id tells the reader which trace to use.
                signal = rawDataReader.ExtractChromatogram(storageProvider, fullRawDataPath, spectra.TraceID, chromatogramExtractionParameters, workAreaName);
                if (signal != null)
                {
                    // Add extracted signal to cache
                    GlobalRawDataCache.Instance.ChromDataCache.AddItem(docId, metadataOfSignalToExtract, signal);
                }
            }
            else
            {
                TraceDataAccess.Log.Warning("Could not retrieve an appropriate raw data reader for signal '{0}'.", spectra.Name);
            }

            return signal;
        }

        /// <summary>
        /// Extracts a set of chromatograms from a given spectra based on the method parameters given using <paramref name="signalMetaDataAndParameters"/>.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="workAreaName">Name of the current work area.</param>
        /// <param name="docId">The document identifier.</param>
        /// <param name="spectra">The input spectra signal.</param>
        /// <param name="signalMetaDataAndParameters">The key are the extraction parameters and the value contains the meta data and identification of the to be created chromatogram.</param>
        /// <returns>The extracted chromatograms.</returns>
        public IEnumerable<IExtractedSignalDataContainer<IChromData>> ExtractChromatograms(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType spectra, IDictionary<IExtractionParameters, ISignalType> signalMetaDataAndParameters)
        {
            spectra = ParamValidator.CheckNotNull(spectra, "spectra");

            // The reader is chosen from the extension of the spectra's first data item name.
            var rawDataReader = GetRawDataReader(storageProvider, spectra);

            if (rawDataReader != null)
            {
                // The cache and the reader's extract method are passed in so chromatogram and
                // spectrum extraction share one code path.
                return ExtractSignals(storageProvider, workAreaName, docId, spectra, signalMetaDataAndParameters, GlobalRawDataCache.Instance.ChromDataCache, rawDataReader.ExtractChromatograms, rawDataReader);
            }

            return new List<IExtractedSignalDataContainer<IChromData>>();
        }

        /// <summary>
        /// Extracts a set of spectra from a given spectra based on the method parameters given using <paramref name="signalMetaDataAndParameters"/>.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="workAreaName">Name of the current work area.</param>
        /// <param name="docId">The document identifier.</param>
        /// <param name="spectra">The input spectra signal.</param>
        /// <param name="signalMetaDataAndParameters">The key are the extraction parameters and the value contains the meta data and identification of the to be created spectrum.</param>
        /// <returns>The extracted spectra.</returns>
        public IEnumerable<IExtractedSignalDataContainer<ISpectrumData>> ExtractSpectra(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType spectra, IDictionary<IExtractionParameters, ISignalType> signalMetaDataAndParameters)
        {
            spectra = ParamValidator.CheckNotNull(spectra, "spectra");

            var rawDataReader = GetRawDataReader(storageProvider, spectra);

            if (rawDataReader != null)
            {
                // Same path as ExtractChromatograms, with the spectrum cache and the reader's
                // spectrum extraction.
                return ExtractSignals(storageProvider, workAreaName, docId, spectra, signalMetaDataAndParameters, GlobalRawDataCache.Instance.SpectrumDataCache, rawDataReader.ExtractSpectra, rawDataReader);
            }

            return new List<IExtractedSignalDataContainer<ISpectrumData>>();
        }

        /// <summary>
        /// Extracts a specific spectrum from a given spectra based on the method parameters given within <paramref name="spectrumExtractionParameters"/>.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="workAreaName">Name of the current work area.</param>
        /// <param name="docId">The document identifier.</param>
        /// <param name="spectra">The input spectra signal.</param>
        /// <param name="metadataOfSignalToExtract">The metadata of the extracted signal.</param>
        /// <param name="spectrumExtractionParameters">The extraction parameters which should be used.</param>
        /// <returns>The extracted spectrum.</returns>
        public ISpectrumData ExtractSpectrum(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType spectra, ISignalType metadataOfSignalToExtract, SpectrumExtractionParameters spectrumExtractionParameters)
        {
            spectra = ParamValidator.CheckNotNull(spectra, "spectra");

            // If extracted signal is already cached, just return it
            ISpectrumData signal = GlobalRawDataCache.Instance.SpectrumDataCache.GetItem(docId, metadataOfSignalToExtract);
            if (signal != null)
            {
                return signal;
            }

            // Retrieve file from spectra
            var extension = GetSignalTypeIdentifier(storageProvider, spectra);
            var rawDataReader = RawDataReaderPluginLoader.Load(extension);
            if (rawDataReader != null)
            {
                IDataFileRefType dataFileRef = GetDataFileReference(spectra);
                if (dataFileRef == null)
                    return null;
                var fullRawDataPath = GetFullRawDataPath(storageProvider, dataFileRef, AcamlObjectStore.GetDocumentBaseDirectory(storageProvider, docId));
                EnsureRawDataFilesExistInWorkArea(storageProvider, fullRawDataPath, workAreaName, rawDataReader);
                // The spectrum is extracted from the file referenced by the spectra, and the
                // spectra's trace id tells the reader which trace to use.
                signal = rawDataReader.ExtractSpectrum(storageProvider, fullRawDataPath, spectra.TraceID, spectrumExtractionParameters, workAreaName);
                if (signal != null)
                {
                    // Add extracted signal to cache
                    GlobalRawDataCache.Instance.SpectrumDataCache.AddItem(docId, metadataOfSignalToExtract, signal);
                }
            }
            else
            {
                TraceDataAccess.Log.Warning("Could not retrieve an appropriate raw data reader for signal '{0}'.", spectra.Name);
            }

            return signal;
        }

        /// <summary>
        /// Gets the information of a signal.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="workAreaName">Name of the current work area.</param>
        /// <param name="docId">The document identifier.</param>
        /// <param name="signal">The Signal</param>
        /// <returns>Element <see cref="ISignalInformation"/>.</returns>
        public ISignalInformation GetSignalInformation(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");

            ISignalInformation signalInfo = null;

            var rawDataReader = GetRawDataReader(storageProvider, signal);
            if (rawDataReader != null)
            {
                IDataFileRefType dataFileRef = GetDataFileReference(signal);
                if (dataFileRef == null)
                    return null;
                var fullRawDataPath = GetFullRawDataPath(storageProvider, dataFileRef, AcamlObjectStore.GetDocumentBaseDirectory(storageProvider, docId));

                EnsureRawDataFilesExistInWorkArea(storageProvider, fullRawDataPath, workAreaName, rawDataReader);
                // Signal information is read from the file each time and is not cached.
                signalInfo = rawDataReader.GetSignalInformation(storageProvider, fullRawDataPath, signal.TraceID, workAreaName);
            }
            else
            {
                TraceDataAccess.Log.Warning("Could not retrieve an appropriate raw data reader for signal '{0}'.", signal.Name);
            }

            return signalInfo;
        }

        /// <summary>
        /// Loads a chromatogram, commonly an analytical chromatogram, from the given location of raw data
        /// or extracts the chromatogram purposely based on <paramref name="signal.SignalRef.Path"/> 
        /// and all of its child signals. This operation is appropriate when raw data are already stored
        /// in the underlying acaml repository.
        /// </summary>
        /// <param name="storageProvider">Storage provider for accessing the repository/local storage.</param>
        /// <param name="workAreaName">The name of the work area belonging to the acaml document to read from.</param>
        /// <param name="docId">Identifier of document to be loaded, see <see cref="AcamlObjectStore.RetrieveDocument"/>.</param>
        /// <param name="signal">The individual Chromatogram</param>
        /// <returns>The chromatogram</returns>
        public IChromData LoadChromatogram(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");

            IChromData chromData = GlobalRawDataCache.Instance.ChromDataCache.GetItem(docId, signal);

            if (chromData == null)
            {
                var rawDataReader = GetRawDataReader(storageProvider, signal);

                if (rawDataReader != null)
                {
                    IDataFileRefType dataFileRef = GetDataFileReference(signal);
                    if (dataFileRef == null)
                        return null;
                    var fullRawDataPath = GetFullRawDataPath(storageProvider, dataFileRef, AcamlObjectStore.GetDocumentBaseDirectory(storageProvider, docId));

                    EnsureRawDataFilesExistInWorkArea(storageProvider, fullRawDataPath, workAreaName, rawDataReader);
                    var chromDataContainerCollection = rawDataReader.ReadChromatogramRawData(storageProvider, fullRawDataPath, workAreaName);

                    // The whole file is read, and GetSpecificRawDataItem picks the requested
                    // chromatogram and caches the rest.
                    chromData = GetSpecificRawDataItem(docId, signal, chromDataContainerCollection,
                        GlobalRawDataCache.Instance.ChromDataCache.AddItem, SignalTypeFilters.Chromatograms);

                    if (chromData != null)
                    {
                        // The display name is taken from the acaml signal, not from the raw data.
                        chromData.SignalName = signal.Name;
                    }
                }
                else
                {
                    TraceDataAccess.Log.Warning("Could not retrieve an appropriate raw data reader for signal '{0}'.", signal.Name);
                }
            }

            return chromData;
        }

        /// <summary>
        /// Loads a reference chromatogram, commonly an analytical chromatogram, from the given location of raw data
        /// and all of its child signals. This operation is appropriate when raw data are already stored
        /// in the underlying acaml repository.
        /// </summary>
        /// <param name="storageProvider">Storage provider for accessing the repository/local storage.</param>
        /// <param name="workAreaName">The name of the work area belonging to the acaml document to read from.</param>
        /// <param name="docId">Identifier of document to be loaded, see <see cref="AcamlObjectStore.RetrieveDocument"/>.</param>
        /// <param name="path">The absolute path (not relative to data file): erferenceChromatogram.SignalRef.Path</param>
        /// <param name="traceId">TraceId: signalRef.TraceId</param>
        /// <returns>The chromatogram</returns>
        public IChromData LoadReferenceChromatogram(IStorageProvider storageProvider, string workAreaName, Guid docId, string path, string traceId)
        {
            storageProvider = ParamValidator.CheckNotNull(storageProvider, "storageProvider");
            // The cache is looked up before the path check, so a relative path throws even when a
            // matching item is already cached.
            IChromData chromData = GlobalExternalReferenceRawDataCache.Instance.ChromDataCache.GetItem(docId, path, traceId);
            if (!storageProvider.IsPathRooted(path))
                throw new ArgumentException("Path must be absolute", "path");
            if (chromData == null)
            {
                // The reference path is absolute, so it is used directly without resolving against
                // the document base directory.
                var extension = TryExtractFileExtensionWithoutSeparator(storageProvider, path);
                var rawDataReader = RawDataReaderPluginLoader.Load(extension);

                if (rawDataReader != null)
                {
                    EnsureRawDataFilesExistInWorkArea(storageProvider, path, workAreaName, rawDataReader);
                    var chromDataContainerCollection = rawDataReader.ReadChromatogramRawData(storageProvider, path, workAreaName);
                    chromData = GetSpecificReferenceRawDataItem(docId, path, traceId, chromDataContainerCollection,
                        GlobalExternalReferenceRawDataCache.Instance.ChromDataCache.AddItem);
                }
                else
                {
                    TraceDataAccess.Log.Warning("Could not retrieve an appropriate raw data reader for signal from '{0}' with traceid {1}.", path, traceId);
                }
            }

            return chromData;
        }

        /// <summary>
        /// Loads a instrument trace, commonly an instrument trace, from the given location of raw data
        /// and all of its child signals. This operation is appropriate when raw data are already stored
        /// in the underlying acaml repository.
        /// </summary>
        /// <param name="storageProvider">Storage provider for accessing the repository/local storage.</param>
        /// <param name="workAreaName">The name of the work area belonging to the acaml document to read from.</param>
        /// <param name="docId">Identifier of document to be loaded, see <see cref="AcamlObjectStore.RetrieveDocument"/>.</param>
        /// <param name="signal">The signal data</param>
        /// <returns>The instrument trace</returns>
        public IChromData LoadInstrumentTrace(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");

            IChromData chromData = GlobalRawDataCache.Instance.ChromDataCache.GetItem(docId, signal);
            if (chromData == null)
            {
                var rawDataReader = GetRawDataReader(storageProvider, signal);

                if (rawDataReader != null)
                {
                    IDataFileRefType dataFileRef = GetDataFileReference(signal);
                    if (dataFileRef == null)
                        return null;
                    var fullRawDataPath = GetFullRawDataPath(storageProvider, dataFileRef, AcamlObjectStore.GetDocumentBaseDirectory(storageProvider, docId));

                    EnsureRawDataFilesExistInWorkArea(storageProvider, fullRawDataPath, workAreaName, rawDataReader);
                    var instrumentTraceDataContainerCollection = rawDataReader.ReadInstrumentTraceData(storageProvider, fullRawDataPath, workAreaName);

                    // Instrument traces share the chromatogram cache, but the type filter keeps
                    // them apart from chromatograms of the same injection.
                    chromData = GetSpecificRawDataItem(docId, signal, instrumentTraceDataContainerCollection,
                        GlobalRawDataCache.Instance.ChromDataCache.AddItem, SignalTypeFilters.InstrumentCurve);
                }
                else
                {
                    TraceDataAccess.Log.Warning("Could not retrieve an appropriate raw data reader for signal '{0}'.", signal.Name);
                }
            }

            return chromData;
        }

        /// <summary>
        /// Loads all child signals given by spectra from the given location of raw data.
        /// This operation is appropriate when raw data are already stored in the underlying acaml repository.
        /// </summary>
        /// <param name="storageProvider">
        /// Storage provider for accessing the repository/local storage.
        /// </param>
        /// <param name="workAreaName">
        /// The name of the work area belonging to the acaml document to read from.
        /// </param>
        /// <param name="docId">Identifier of document to be loaded, <see cref="AcamlObjectStore.RetrieveDocument"/>.</param>
        /// <param name="signal">The individual Spectra</param>
        /// <returns>The matrix of all spectra</returns>
        public ISpectraData LoadSpectra(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType signal)
        {
            signal = ParamValidator.CheckNotNull(signal, "signal");

            ISpectraData spectraData = null;

            var rawDataReader = GetRawDataReader(storageProvider, signal);

            if (rawDataReader != null)
            {
                IDataFileRefType dataFileRef = GetDataFileReference(signal);
                if (dataFileRef == null)
                    return null;
                var fullRawDataPath = GetFullRawDataPath(storageProvider, dataFileRef, AcamlObjectStore.GetDocumentBaseDirectory(storageProvider, docId));

                EnsureRawDataFilesExistInWorkArea(storageProvider, fullRawDataPath, workAreaName, rawDataReader);
                var signalDataContainer = rawDataReader.ReadSpectraRawData(storageProvider, fullRawDataPath, signal.TraceID, workAreaName);
                // The single container is wrapped in a collection so the generic picker can be
                // reused. A null container gives an empty collection and so a null result.
                var specData = new List<ISignalDataContainer<ISpectraData>>();
                if (signalDataContainer != null)
                    specData.Add(signalDataContainer);
                var spectraDataContainerCollection = new ReadOnlyCollection<ISignalDataContainer<ISpectraData>>(specData);

                // No cache action is passed, so spectra matrices are never cached here and each
                // call reads the file again.
                spectraData = GetSpecificRawDataItem(docId, signal, spectraDataContainerCollection,
                    null, SignalTypeFilters.Spectra);
            }
            else
            {
                TraceDataAccess.Log.Warning("Could not retrieve an appropriate raw data reader for signal '{0}'.", signal.Name);
            }

            return spectraData;
        }


        /// <summary>
        /// Reads Generic-Analytical-Result data.
        /// </summary>
        /// <param name="storageProvider">
        /// Storage provider for accessing the repository/local storage.
        /// </param>
        /// <param name="workAreaName">
        /// The name of the work area belonging to the acaml document to read from.
        /// </param>
        /// <param name="genericAnalyticalResultDataInfo">
        /// Information about which data should be read.
        /// </param>
        /// <returns>Byte array of raw data.</returns>
        public byte[] ReadGenericAnalyticalResultData(IStorageProvider storageProvider, string workAreaName, IGenericAnalyticalResultDataInfo genericAnalyticalResultDataInfo)
        {
            genericAnalyticalResultDataInfo = ParamValidator.CheckNotNull(genericAnalyticalResultDataInfo, "genericAnalyticalResultDataInfo");

            var rawDataFilePath = genericAnalyticalResultDataInfo.RawDataFilePath;
            // Infos without a file path give null without a log entry.
            if (string.IsNullOrEmpty(rawDataFilePath))
                return null;

            var extension = TryExtractFileExtensionWithoutSeparator(storageProvider, rawDataFilePath);
            var rawDataReader = RawDataReaderPluginLoader.Load(extension);
            if (rawDataReader == null)
            {
                TraceDataAccess.Log.Warning(
                    "Could not retrieve an appropriate raw data reader for raw data file '{0}'.", rawDataFilePath);
                return null;
            }

            // The stored path is used as it is, without resolving against a document base
            // directory.
            EnsureRawDataFilesExistInWorkArea(storageProvider, rawDataFilePath, workAreaName, rawDataReader);
            return rawDataReader.ReadGenericAnalyticalResultData(storageProvider, rawDataFilePath, genericAnalyticalResultDataInfo.TraceId, workAreaName);
        }

        /// <summary>
        /// Reads information of Generic-Analytical-Result data.
        /// </summary>
        /// <param name="storageProvider">
        /// Storage provider for accessing the repository/local storage.
        /// </param>
        /// <param name="workAreaName">The name of the work area belonging to the acaml document to read from.
        /// </param>
        /// <param name="docId">Identifier of document to be loaded, <see cref="AcamlObjectStore.RetrieveDocument"/>.
        /// </param>
        /// <param name="injection">Injection data to read the Generic-Analytical-Result data information from.
        /// </param>
        /// <returns>Collection Generic-Analytical-Result data information.
        /// </returns>
        public IReadOnlyCollection<IGenericAnalyticalResultDataInfo> ReadGenericAnalyticalResultDataInfo(IStorageProvider storageProvider, string workAreaName, Guid docId, IInjectionMeasDataType injection)
        {
            injection = ParamValidator.CheckNotNull(injection, "injection");

            // A missing signal list yields null, not an empty collection.
            if (injection.Signals == null)
            {
                return null;
            }

            var acamlBaseDir = AcamlObjectStore.GetDocumentBaseDirectory(storageProvider, docId);

             // Signals of one injection often share a data file. Distinct, which compares strings
             // case-sensitively, makes each file be read once.
             var rawDataFilePaths =
                injection.Signals
                            .Select(GetDataFileReference)
                            .Where(d => d != null)
                            .Select(d => GetFullRawDataPath(storageProvider, d, acamlBaseDir))
                            .Distinct();                // remove duplicates

            var genericAnalyticalResultDataInfo = new List<IGenericAnalyticalResultDataInfo>();
            foreach (var path in rawDataFilePaths)
            {
                var extension = TryExtractFileExtensionWithoutSeparator(storageProvider, path);
                var rawDataReader = RawDataReaderPluginLoader.Load(extension);

                if (rawDataReader == null)
                {
                    TraceDataAccess.Log.Warning("Could not retrieve an appropriate raw data reader for signal in '{0}'.", path);
                    continue;
                }

                EnsureRawDataFilesExistInWorkArea(storageProvider, path, workAreaName, rawDataReader);
                var dataInfoCollection = rawDataReader.ReadGenericAnalyticalResultDataInfo(storageProvider, path, workAreaName);
                if (dataInfoCollection != null)
                {     
                    // The cast requires every info returned by the reader to be a
                    // GenericAnalyticalResultDataInfo. Otherwise an InvalidCastException is
                    // thrown. Each info is stamped with the resolved file path, which
                    // ReadGenericAnalyticalResultData later uses to find the file again.
                    dataInfoCollection.Cast<GenericAnalyticalResultDataInfo>().ToList().ForEach(
                        r => r.RawDataFilePath = path);
                    genericAnalyticalResultDataInfo.AddRange(dataInfoCollection);
                }
            }

            return genericAnalyticalResultDataInfo;
        }

        #region Signal prefetching

        /// <summary>
        /// Triggers the prefetching of signal.
        /// </summary>
        /// <param name="storageProvider">Storage provider for accessing the repository/local storage.</param>
        /// <param name="workAreaName">The name of the work area belonging to the acaml document to read from.</param>
        /// <param name="injectionOrder">Defining the order of the injections (triggering acquisitions) </param>
        /// <param name="currentIndex">Index of the current injection in left chromatography is displayed. This injection itself will not be prefetched.</param>
        public void TriggerSignalPrefetching(IStorageProvider storageProvider, string workAreaName, IEnumerable<AcamlInjectionId> injectionOrder, int currentIndex)
        {
            // A null injection order is ignored without logging.
            if (injectionOrder != null)
            {
                // The current injection itself is not prefetched; only the others in the order
                // are.
                Prefetcher.TriggerPrefetching(storageProvider, workAreaName, injectionOrder, currentIndex);
            }
        }

        #endregion

        /// <summary>
        /// Unloads the signal from cache.
        /// </summary>
        /// <param name="docId">The document id.</param>
        /// <param name="signalType">The signal type.</param>
        public void UnloadSignalFromCache(Guid docId, ISignalType signalType)
        {
            // The type of data held for this signal is not known here, so it is removed from all
            // three caches. The external reference cache is not touched.
            GlobalRawDataCache.Instance.ChromDataCache.DisposeSignal(docId, signalType);
            GlobalRawDataCache.Instance.SpectraDataCache.DisposeSignal(docId, signalType);
            GlobalRawDataCache.Instance.SpectrumDataCache.DisposeSignal(docId, signalType);
        }
        #endregion

        #region Helper

        /// <summary>
        /// Tries to extract the file extension (if any exists) from the path and ensures that it is in an uniform format.
        /// </summary>
        /// <param name="pathHelper">The helper designated to extract the extension</param>
        /// <param name="path">The path containing a file extension, e.g. {0}.d</param>
        /// <returns>If the path contains a file extension then a version of the extension without separator. If not the original path is returned.</returns>
        internal static string TryExtractFileExtensionWithoutSeparator(IPathHelper pathHelper, string path)
        {
            // Every dot is removed from the extension, so ".d" becomes "d" and the case is kept.
            // When there is no extension, the whole input is returned and used as the plugin key.
            string extension = pathHelper.GetFileExtension(path);
            if (!string.IsNullOrEmpty(extension))
            {
                return extension.Replace(".", string.Empty);
            }
            return path;
        }

        #region Extracting

        /// <summary>
        /// Extracts a set of signals from a given signal based on the method parameters given using <paramref name="signalMetaDataAndParameters"/>.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="workAreaName">Name of the work area.</param>
        /// <param name="docId">The document identifier.</param>
        /// <param name="spectra">The input spectra signal.</param>
        /// <param name="signalMetaDataAndParameters">The signal meta data and parameters.</param>
        /// <param name="cache">The cache to be used.</param>
        /// <param name="extractFunction">Function which is able to extract the signal.</param>
        /// <param name="rawDataReader">The raw data reader.</param>
        /// <typeparam name="TData">The type of signal to extract</typeparam>
        /// <returns>The extracted signals.</returns>
        private static IEnumerable<IExtractedSignalDataContainer<TData>> ExtractSignals<TData>(IStorageProvider storageProvider, string workAreaName, Guid docId, ISignalType spectra, IDictionary<IExtractionParameters, ISignalType> signalMetaDataAndParameters, TypedRawDataCache<TData> cache, Func<IStorageProvider, string, string, IEnumerable<IExtractionParameters>, string, IEnumerable<IExtractedSignalDataContainer<TData>>> extractFunction, IRawDataReader rawDataReader) where TData : class
        {
            // Signals found in the cache are returned as they are. Only the parameter sets that
            // missed the cache are passed to the extract function.
            Dictionary<IExtractionParameters, ISignalType> notCachedSignals;
            // Get all already cached signals, store rest in notCachedSignals
            var extractedSignalDataContainers = GetSignalsFromCache(cache, docId, signalMetaDataAndParameters, out notCachedSignals);
            if (!notCachedSignals.Any())
            {
                // Everything is already cached
                return extractedSignalDataContainers;
            }

            if (rawDataReader != null)
            {
                IDataFileRefType dataFileRef = GetDataFileReference(spectra);
                // Without a data file reference the result is null, even if some signals were
                // already found in the cache above.
                if (dataFileRef == null)
                    return null;
                var fullRawDataPath = GetFullRawDataPath(storageProvider, dataFileRef, AcamlObjectStore.GetDocumentBaseDirectory(storageProvider, docId));

                EnsureRawDataFilesExistInWorkArea(storageProvider, fullRawDataPath, workAreaName, rawDataReader);
                // The reader receives only the parameters that missed the cache, together with the
                // trace id of the source spectra.
                var results = extractFunction(storageProvider, fullRawDataPath, spectra.TraceID, notCachedSignals.Keys, workAreaName);
                if (results == null)
                {
                    // A null result from the reader yields only the signals that came from the
                    // cache.
                    return extractedSignalDataContainers;
                }

                // Add results which fit to request to dictionary
                foreach (
                    var extractedSignalDataContainer in from s in results where s != null select s into res where res.SignalData != null
                        && res.ExtractionParameters != null && signalMetaDataAndParameters.ContainsKey(res.ExtractionParameters) select res)
                {
                    // Add extracted signal to cache
                    cache.AddItem(docId, signalMetaDataAndParameters[extractedSignalDataContainer.ExtractionParameters], extractedSignalDataContainer.SignalData);
                    extractedSignalDataContainers.Add(extractedSignalDataContainer);
                }
            }
            else
            {
                TraceDataAccess.Log.Warning("Could not retrieve an appropriate raw data reader for signal '{0}'.", spectra.Name);
            }

            return extractedSignalDataContainers;
        }

        /// <summary>
        /// Reads already cached signals from cache.
        /// </summary>
        /// <typeparam name="TData">The type of signal to extract</typeparam>
        /// <param name="cache">The cache.</param>
        /// <param name="docId">The document identifier.</param>
        /// <param name="signalMetaDataAndParameters">The signal meta data and parameters.</param>
        /// <param name="notCachedSignals">The not cached signal parts.</param>
        /// <returns>All cache signals as <see cref="IExtractedSignalDataContainer{TData}"/>.</returns>
        private static List<IExtractedSignalDataContainer<TData>> GetSignalsFromCache<TData>(TypedRawDataCache<TData> cache, Guid docId, IEnumerable<KeyValuePair<IExtractionParameters, ISignalType>> signalMetaDataAndParameters, out Dictionary<IExtractionParameters, ISignalType> notCachedSignals) where TData : class
        {
            var extractedSignalDataContainers = new List<IExtractedSignalDataContainer<TData>>();
            notCachedSignals = new Dictionary<IExtractionParameters, ISignalType>();
            foreach (var p in signalMetaDataAndParameters)
            {
                // Try to retrieve signal from cache
                var signal = cache.GetItem(docId, p.Value);
                if (signal != null)
                {
                    // Containers built from the cache have no signal metadata, only the data and
                    // the extraction parameters.
                    extractedSignalDataContainers.Add(new ExtractedSignalDataContainer<TData>(signal, null, p.Key));
                }
                else
                {
                    // Keys come from the caller's dictionary, so Add cannot meet a duplicate key
                    // here.
                    notCachedSignals.Add(p.Key, p.Value);
                }
            }

            return extractedSignalDataContainers;
        }
        #endregion

        /// <summary>
        /// Gets the corresponding data file reference to the current signal.
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <returns>The data file reference if available otherwise null.</returns>
        private static IDataFileRefType GetDataFileReference(ISignalType signal)
        {
            IDataFileRefType dataFileRef = null;
            // Only the first binary data item is looked at, and it must hold a data file
            // reference. Other items are ignored.
            if (signal.BinaryData != null && signal.BinaryData.DataItems != null && signal.BinaryData.DataItems.Count > 0)
            {
                var dataItem = signal.BinaryData.DataItems[0];
                if (dataItem != null && dataItem.Data != null && dataItem.Data.Item is IDataFileRefType)
                {
                    dataFileRef = dataItem.Data.Item as IDataFileRefType;
                }
            }
            return dataFileRef;
        }

        /// <summary>
        /// Gets the raw data reader.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="signal">The signal.</param>
        /// <returns>The appropriate raw data reader.</returns>
        private static IRawDataReader GetRawDataReader(IStorageProvider storageProvider, ISignalType signal)
        {
            var extension = GetSignalTypeIdentifier(storageProvider, signal);
            var rawDataReader = RawDataReaderPluginLoader.Load(extension);
            return rawDataReader;
        }

        /// <summary>
        /// Gets the signal type from a signal.
        /// </summary>
        /// <param name="pathHelper">The path helper.</param>
        /// <param name="signal">The signal.</param>
        /// <returns>A string which represents the type of the signal.</returns>
        private static string GetSignalTypeIdentifier(IPathHelper pathHelper, ISignalType signal)
        {
            var signalDataIdentifier = string.Empty;
            // The reader key comes from the name of the first binary data item, for example "a.d"
            // gives "d".
            if (signal.BinaryData != null && signal.BinaryData.DataItems != null && signal.BinaryData.DataItems.Count > 0)
            {
                var dataItem = signal.BinaryData.DataItems[0];
                signalDataIdentifier = dataItem.Name;
            }

            return TryExtractFileExtensionWithoutSeparator(pathHelper, signalDataIdentifier);
        }

        /// <summary>
        /// Gets the actual raw data from a signal from a signal container (should only contain one signal).
        /// </summary>
        /// <param name="docId">The document identifier.</param>
        /// <param name="signal">The signal.</param>
        /// <param name="rawDataCollection">The raw data collection.</param>
        /// <param name="addToCacheAction">The add to cache action.</param>
        /// <param name="signalTypeFilters">The signal type filters.</param>
        /// <typeparam name="T">Type of the request.</typeparam>
        /// <returns>The actual raw data.</returns>
        private static T GetSpecificRawDataItem<T>(Guid docId, ISignalType signal, IReadOnlyCollection<ISignalDataContainer<T>> rawDataCollection, Action<Guid, ISignalType, T> addToCacheAction, SignalTypeFilters signalTypeFilters) where T : class
        {
            T signalData = default(T);

            if (rawDataCollection == null)
                return default(T);

            if (rawDataCollection.Count == 1)
            {
                // With exactly one container, the data is taken when the metadata matches or when
                // the requested signal is a spectra matrix. A spectra matrix therefore ignores the
                // metadata. Any other signal gets null when nothing matches.
                signalData = IsMatchingSignal(signal, rawDataCollection.First().SignalMetaData) || signal.IsSpectraMatrix() ? rawDataCollection.First().SignalData : default(T);

                if (addToCacheAction != null && signal != null)
                {
                    addToCacheAction(docId, signal, signalData);
                }
            }
            else if (rawDataCollection.Count > 1)
            {
                // With several containers, every signal read from the file is first cached under
                // the matching acaml signal of the same parent injection. Sibling signals
                // requested later are then found in the cache instead of the file being read
                // again.
                AddRawDataOfInjectionToCache(docId, signal, rawDataCollection, addToCacheAction, signalTypeFilters);

                // Only the first container matching the requested signal is returned. Later
                // matches are cached above but never returned from here.
                var relevantItem = rawDataCollection.FirstOrDefault(sc => IsMatchingSignal(signal, sc.SignalMetaData));
                if (relevantItem != null)
                {
                    signalData = relevantItem.SignalData;
                }
            }

            return signalData;
        }

        /// <summary>
        /// Gets the actual raw data from a signal from a signal container (should only contain one signal).
        /// </summary>
        /// <param name="docId">The document identifier.</param>
        /// <param name="path">The path.</param>
        /// <param name="traceId">The trace identifier.</param>
        /// <param name="rawDataCollection">The raw data collection.</param>
        /// <param name="addToCacheAction">The add to cache action.</param>
        /// <typeparam name="T">Type of the request.</typeparam>
        /// <returns>The actual raw data.</returns>
        private static T GetSpecificReferenceRawDataItem<T>(Guid docId, string path, string traceId, IReadOnlyCollection<ISignalDataContainer<T>> rawDataCollection, Action<Guid, string, string, T> addToCacheAction) where T : class
        {
            T signalData = default(T);

            if (rawDataCollection == null)
                return default(T);

            if (rawDataCollection.Count == 1)
            {
                signalData = rawDataCollection.First().SignalData;

                // With one container, its data is cached under the caller's traceId, not under the
                // trace id stored in the file. Null data or a null path is not cached.
                if (addToCacheAction != null && path != null && signalData != null)
                {
                    addToCacheAction(docId, path, traceId, signalData);
                }
            }
            else if (rawDataCollection.Count > 1)
            {
                // With several containers, each one is cached under its own trace id from the
                // file, so later requests for other traces of the same path are served from the
                // cache.
                AddReferenceRawDataOfInjectionToCache(docId, path, rawDataCollection, addToCacheAction);
                // Reference data is matched by trace id only, with no name or description fallback
                // as in IsMatchingSignal.
                var relevantItem = rawDataCollection.FirstOrDefault(sc => sc.SignalMetaData.TraceId == traceId);
                if (relevantItem != null)
                {
                    signalData = relevantItem.SignalData;
                }
            }

            return signalData;
        }

        private static void AddRawDataOfInjectionToCache<T>(Guid docId, ISignalType signal, IEnumerable<ISignalDataContainer<T>> rawDataCollection, Action<Guid, ISignalType, T> addToCacheAction, SignalTypeFilters signalTypeFilters)
        {
            // The signals considered are limited to the parent injection of the requested signal
            // and to the given type filter. Chromatograms and instrument traces read from the same
            // file are therefore cached separately.
            IInjectionsProvider injectionProvider = DataProviderFactory.Instance.GetProvider<IInjectionsProvider>(docId);
            var parentInjectionOfSignal = injectionProvider.GetParentInjectionOfSignal(signal);
            var signalsOfParentInjection =
                injectionProvider.GetSignalsProvider(parentInjectionOfSignal).GetSignalsByType(
                    signalTypeFilters).ToList();

            foreach (var dataEntry in rawDataCollection)
            {
                // For each raw container, the first acaml signal of the injection that matches is
                // chosen. A container with no matching acaml signal is not cached.
                var signalToCache = signalsOfParentInjection.FirstOrDefault(s => s != null && IsMatchingSignal(s.SignalMeasData, dataEntry.SignalMetaData));
                if (signalToCache != null && addToCacheAction != null)
                {
                    addToCacheAction(docId, signalToCache.SignalMeasData, dataEntry.SignalData);
                }
            }
        }

        private static void AddReferenceRawDataOfInjectionToCache<T>(Guid docId, string path, IEnumerable<ISignalDataContainer<T>> rawDataCollection, Action<Guid, string, string, T> addToCacheAction)
        {
            foreach (var dataEntry in rawDataCollection)
            {
                if (addToCacheAction != null)
                {
                    addToCacheAction(docId, path, dataEntry.SignalMetaData.TraceId, dataEntry.SignalData);
                }
            }
        }

        /// <summary>
        /// Downloads the raw data from the underlying repository if needed.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="path">The path to the raw data path.</param>
        /// <param name="workAreaName">Name of the work area.</param>
        /// <param name="rawDataReader">The raw data reader.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Raw data load is an implicit operation.")]
        private static void EnsureRawDataFilesExistInWorkArea(IStorageProvider storageProvider, string path, string workAreaName, IRawDataReader rawDataReader)
        {
            var workAreaAccess = storageProvider.GetWorkArea(workAreaName);

            try
            {
                // A file is downloaded only when it is missing from the work area and the storage
                // reports it within 10 seconds. A timed-out check counts as "does not exist", and
                // the caller then goes on to read whatever is in the work area.
                if (!workAreaAccess.Exists(path) && ExistsInStorageAbortable(storageProvider, path, 10))
                {
                    storageProvider.GetWorkArea(workAreaName).DownloadFile(path);
                }

                // The reader is asked for its external files only after the main file has been
                // handled, and it receives the same path.
                var externalRawDataFilePaths = rawDataReader.GetExternalRawDataFilePaths(storageProvider, workAreaName, path);
                if (externalRawDataFilePaths != null && externalRawDataFilePaths.Any())
                {
                    // The Where filter runs once per external path, and each check may wait up to
                    // 10 seconds. For example, 3 missing external files on an unresponsive storage
                    // can take about 30 seconds.
                    foreach (var externalRawDataFilePath in externalRawDataFilePaths.Where(externalRawDataFilePath => !workAreaAccess.Exists(externalRawDataFilePath) && ExistsInStorageAbortable(storageProvider, externalRawDataFilePath, 10)))
                    {
                        storageProvider.GetWorkArea(workAreaName).DownloadFile(externalRawDataFilePath);
                    }
                }
            }
            catch (Exception e)
            {
                TraceDataAccess.Log.Exception(e);
                TraceDataAccess.Log.Warning("Could not download raw data file from repository '{0}' (see previous exception).", path);
            }
        }

        /// <summary>
        /// Determines whether the specified path exists in a storage givenan abortable timeout.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="path">The path.</param>
        /// <param name="timeOutInSeconds">The time out in seconds after the check should be aborted.</param>
        /// <returns>True if the object exists otherwise false.</returns>
        private static bool ExistsInStorageAbortable(IStorageProvider storageProvider, string path, int timeOutInSeconds) // to handle OSS throwing an exception in case connection get lost
        {
                // TimeSpan(days, hours, minutes, seconds), so 10 gives a 10 second limit.
                var timeout = new TimeSpan(0, 0, 0, timeOutInSeconds);

                // The Exists call runs on a pool thread so the wait can be bounded. After a
                // timeout the task is left running and its outcome is ignored.
                Task<bool> task = Task<bool>.Run(() => storageProvider.Exists(path));

                // If Exists throws before the timeout, Wait rethrows it as an AggregateException,
                // and it reaches the catch in EnsureRawDataFilesExistInWorkArea.
                bool waitSucceeded = task.Wait(timeout);
                if (!waitSucceeded)
                {
                    TraceDataAccess.Log.Warning("Could not download raw data file from repository '{0}'.", path);
                    return false;
                }

                return task.Result;
        }
        /// <summary>
        /// Gets the full raw data file path.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="dataFileRef">The data file ref.</param>
        /// <param name="rootDirectory">The root directory.</param>
        /// <returns>The full raw data file path.</returns>
        private static string GetFullRawDataPath(IStorageProvider storageProvider, IDataFileRefType dataFileRef, string rootDirectory)
        {
            // Falls back to the root directory itself when no directory part can be taken from the
            // reference path.
            var fullRawDataPath = rootDirectory;

            // Rooted reference paths are used unchanged. Without a document base directory, the
            // reference path, relative or not, is all there is to go on.
            if (string.IsNullOrEmpty(rootDirectory) || storageProvider.IsPathRooted(dataFileRef.Path))
            {
                // There is nothing more we can do to figure out the full path
                return dataFileRef.Path;
            }

            // Get directory from raw data path
            var directory = storageProvider.GetDirectoryName(dataFileRef.Path);
            if (directory != null)
            {
                // If rawDataDirectory ends with directory, add only the file name, otherwise all the mismatching parts to the end.
                var fileName = rootDirectory.EndsWith(directory,
                    StringComparison.OrdinalIgnoreCase)
                    ? storageProvider.GetFileName(dataFileRef.Path)
                    : dataFileRef.Path;

                if (!string.IsNullOrEmpty(fileName))
                {
                    fullRawDataPath = storageProvider.Combine(rootDirectory, fileName);
                }
            }

            return fullRawDataPath;
        }

        /// <summary>
        /// Determines whether the given signal could be matching with given name from database.
        /// </summary>
        /// <param name="acamlSignal">Signal object from acaml document.</param>
        /// <param name="rawDataSignal">Signal from the raw data.</param>
        /// <returns><see langword="true"/> if this is a matching signal, otherwise <see langword="false"/>.</returns>
        private static bool IsMatchingSignal(ISignalType acamlSignal, ISignalMetaData rawDataSignal)
        {
            Guid dummy;

            // A trace id that parses as a GUID is treated as authoritative, so the match depends
            // on it alone: when it differs from the acaml TraceID, the method returns false and
            // never falls back to the name or description checks below.
            if (Guid.TryParse(rawDataSignal.TraceId, out dummy) && !string.IsNullOrEmpty(rawDataSignal.TraceId))
            {
                return rawDataSignal.TraceId.Equals(acamlSignal.TraceID);
            }

            // The fallbacks are tried in this order, and the first that holds wins: equal trace
            // ids, equal names, acaml description equal to raw name, then equal descriptions.
            // Reordering them can change which container is picked when several are loosely
            // similar.
            if (!string.IsNullOrEmpty(acamlSignal.TraceID) && acamlSignal.TraceID.Equals(rawDataSignal.TraceId))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(acamlSignal.Name) && acamlSignal.Name.Equals(rawDataSignal.Name))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(acamlSignal.Description) && acamlSignal.Description.Equals(rawDataSignal.Name))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(acamlSignal.Description) && acamlSignal.Description.Equals(rawDataSignal.Description))
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
