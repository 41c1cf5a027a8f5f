// Stand-in for the CyvaVik framework raw data reader plug-in contract (members as the ACAML signal loader calls them).
using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.CoreType;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure.Interfaces
{
	public interface IRawDataReader
	{
		IReadOnlyCollection<ISignalDataContainer<IChromData>> ReadChromatogramRawData(IStorageProvider storageProvider, string path, string workAreaName);

		IReadOnlyCollection<ISignalDataContainer<IChromData>> ReadInstrumentTraceData(IStorageProvider storageProvider, string path, string workAreaName);

		ISignalDataContainer<ISpectraData> ReadSpectraRawData(IStorageProvider storageProvider, string path, string traceId, string workAreaName);

		IChromData ExtractChromatogram(IStorageProvider storageProvider, string path, string traceId, ChromatogramExtractionParameters extractionParameters, string workAreaName);

		IEnumerable<IExtractedSignalDataContainer<IChromData>> ExtractChromatograms(IStorageProvider storageProvider, string path, string traceId, IEnumerable<IExtractionParameters> extractionParameters, string workAreaName);

		ISpectrumData ExtractSpectrum(IStorageProvider storageProvider, string path, string traceId, SpectrumExtractionParameters extractionParameters, string workAreaName);

		IEnumerable<IExtractedSignalDataContainer<ISpectrumData>> ExtractSpectra(IStorageProvider storageProvider, string path, string traceId, IEnumerable<IExtractionParameters> extractionParameters, string workAreaName);

		ISignalInformation GetSignalInformation(IStorageProvider storageProvider, string path, string traceId, string workAreaName);

		byte[] ReadGenericAnalyticalResultData(IStorageProvider storageProvider, string path, string traceId, string workAreaName);

		IReadOnlyCollection<IGenericAnalyticalResultDataInfo> ReadGenericAnalyticalResultDataInfo(IStorageProvider storageProvider, string path, string workAreaName);

		/// <summary>Other files the raw data file refers to and that must be beside it.</summary>
		IEnumerable<string> GetExternalRawDataFilePaths(IStorageProvider storageProvider, string workAreaName, string path);
	}
}
