// Stand-in for the absent CyvaVik .dx raw data reader plug-in: the IRawDataReader that RawDataReaderPluginLoader finds in
// the "Plugins" folder for ".dx" files. It opens the file in the work area and hands on to 008's RawDataReader for the
// signals, instrument traces, spectra and generic results. 008 reads no MS signal information and extracts no
// chromatograms from spectra: those calls give null, the loader's "nothing read" answer.
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.CoreType;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure;
using Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.RawDataReaders
{
	[RawDataReaderPlugin(Versions.RawDataReaderPluginVersion, "dx")]
	public class DxRawDataReader : IRawDataReader
	{
		/// <summary>What <paramref name="select"/> makes of each signal of the .dx in the work area (null: left out).</summary>
		private static List<T> Read<T>(IStorageProvider storageProvider, string path, string workAreaName, Func<RawData.RawDataReader, RawData.SignalMetadata, T> select) where T : class
		{
			using (var stream = storageProvider.GetWorkArea(workAreaName).OpenFile(path))
			using (var reader = new RawData.RawDataReader(stream))
				return reader.Signals.Select(s => select(reader, s)).Where(r => r != null).ToList();
		}

		private static XUnit ToXUnit(RawData.XUnitType unit)
		{
			return unit == RawData.XUnitType.Milliseconds ? XUnit.Milliseconds : unit == RawData.XUnitType.Seconds ? XUnit.Seconds : XUnit.Unknown;
		}

		private static ISignalDataContainer<IChromData> Chrom(RawData.SignalMetadata signal, IData data, RawData.XUnitType xUnit, string yUnit)
		{
			return new SignalDataContainer<IChromData>(new ChromData(data, ToXUnit(xUnit), yUnit) { SignalName = signal.TraceId },
				new SignalMetaData(signal.ChannelName, signal.Description, signal.TraceId));
		}

		/// <summary>The 2D signal, non-equidistant signal or instrument trace <paramref name="signal"/> as a chromatogram.</summary>
		private static ISignalDataContainer<IChromData> ReadChrom(RawData.RawDataReader reader, RawData.SignalMetadata signal)
		{
			var raw = reader.ReadSignal(signal.TraceId);
			var equidistant = raw as RawData.IRawData2DSignal;
			if (equidistant != null)
				return Chrom(signal, new EquidistantData(equidistant.YValues, equidistant.StartTime, equidistant.Step), equidistant.XUnits, equidistant.YUnits);
			var trace = raw as RawData.IRawDataInstrumentTrace;
			if (trace != null)
				return Chrom(signal, new Data(trace.XValues, trace.YValues), trace.XUnits, trace.YUnits);
			var points = (RawData.IRawData2DNonEquidistantSignal)raw;
			return Chrom(signal, new Data(points.XValues, points.YValues), points.XUnits, points.YUnits);
		}

		public IReadOnlyCollection<ISignalDataContainer<IChromData>> ReadChromatogramRawData(IStorageProvider storageProvider, string path, string workAreaName)
		{
			return Read(storageProvider, path, workAreaName, (r, s) => s.TypeOfSignal == RawData.SignalType.Signal2D || s.TypeOfSignal == RawData.SignalType.SignalNonEquidistant2D ? ReadChrom(r, s) : null);
		}

		public IReadOnlyCollection<ISignalDataContainer<IChromData>> ReadInstrumentTraceData(IStorageProvider storageProvider, string path, string workAreaName)
		{
			return Read(storageProvider, path, workAreaName, (r, s) => s.TypeOfSignal == RawData.SignalType.InstrumentTrace ? ReadChrom(r, s) : null);
		}

		/// <summary>The spectra <paramref name="traceId"/> of the file; without a trace id its first spectra.</summary>
		public ISignalDataContainer<ISpectraData> ReadSpectraRawData(IStorageProvider storageProvider, string path, string traceId, string workAreaName)
		{
			return Read(storageProvider, path, workAreaName, (r, s) =>
			{
				if (s.TypeOfSignal != RawData.SignalType.Spectra3D || !(string.IsNullOrEmpty(traceId) || s.TraceId == traceId))
					return null;
				var raw = (RawData.IRawDataSpectra)r.ReadSignal(s.TraceId);
				var timeUnit = raw.TimeUnit == RawData.TimeUnitType.Milliseconds ? TimeUnit.Milliseconds : raw.TimeUnit == RawData.TimeUnitType.Seconds ? TimeUnit.Seconds : TimeUnit.Unknown;
				var spectra = new SpectraData
				{
					SpectraName = s.TraceId,
					SpectraDescription = raw.Description,
					Data = raw.Spectra.Select(x => (ISpectrumData)new SpectrumData(new EquidistantData(x.DataPoints, x.WavelengthFrom, x.WavelengthStep), XUnit.Unknown, raw.YUnits, x.RetentionTime) { TimeUnit = timeUnit }).ToList()
				};
				return new SignalDataContainer<ISpectraData>(spectra, new SignalMetaData(s.ChannelName, s.Description, s.TraceId));
			}).FirstOrDefault();
		}

		public IChromData ExtractChromatogram(IStorageProvider storageProvider, string path, string traceId, ChromatogramExtractionParameters extractionParameters, string workAreaName)
		{
			return null;
		}

		public IEnumerable<IExtractedSignalDataContainer<IChromData>> ExtractChromatograms(IStorageProvider storageProvider, string path, string traceId, IEnumerable<IExtractionParameters> extractionParameters, string workAreaName)
		{
			return null;
		}

		public ISpectrumData ExtractSpectrum(IStorageProvider storageProvider, string path, string traceId, SpectrumExtractionParameters extractionParameters, string workAreaName)
		{
			var spectra = ReadSpectraRawData(storageProvider, path, traceId, workAreaName);
			return spectra == null ? null : ((SpectraData)spectra.SignalData).GetSpectrum(extractionParameters);
		}

		public IEnumerable<IExtractedSignalDataContainer<ISpectrumData>> ExtractSpectra(IStorageProvider storageProvider, string path, string traceId, IEnumerable<IExtractionParameters> extractionParameters, string workAreaName)
		{
			var spectra = ReadSpectraRawData(storageProvider, path, traceId, workAreaName);
			return spectra == null ? null : extractionParameters.OfType<SpectrumExtractionParameters>().Select(p => (IExtractedSignalDataContainer<ISpectrumData>)
				new ExtractedSignalDataContainer<ISpectrumData>(((SpectraData)spectra.SignalData).GetSpectrum(p), spectra.SignalMetaData, p)).ToList();
		}

		public ISignalInformation GetSignalInformation(IStorageProvider storageProvider, string path, string traceId, string workAreaName)
		{
			return null;
		}

		public byte[] ReadGenericAnalyticalResultData(IStorageProvider storageProvider, string path, string traceId, string workAreaName)
		{
			return Read(storageProvider, path, workAreaName, (r, s) => s.TypeOfSignal == RawData.SignalType.GenericAnalyticalResults && s.TraceId == traceId
				? ((RawData.IRawDataGenericResults)r.ReadSignal(s.TraceId)).Content : null).FirstOrDefault();
		}

		public IReadOnlyCollection<IGenericAnalyticalResultDataInfo> ReadGenericAnalyticalResultDataInfo(IStorageProvider storageProvider, string path, string workAreaName)
		{
			return Read(storageProvider, path, workAreaName, (r, s) => s.TypeOfSignal != RawData.SignalType.GenericAnalyticalResults ? null : new GenericAnalyticalResultDataInfo
			{
				TraceId = s.TraceId, DataChannelId = s.DataChannelId, DataChannelName = s.DataChannelName, DataChannelDescription = s.DataChannelDescription,
				DataContentId = s.DataContentId, DataContentSequenceNumber = s.DataContentSequenceNumber, DataContentType = s.DataContentType
			});
		}

		/// <summary>The files the signals name as external elements (MS scan files), beside the .dx.</summary>
		public IEnumerable<string> GetExternalRawDataFilePaths(IStorageProvider storageProvider, string workAreaName, string path)
		{
			return Read(storageProvider, path, workAreaName, (r, s) => s.ExternalElementPaths).Where(p => !string.IsNullOrWhiteSpace(p))
				.SelectMany(p => p.Split(',')).Select(name => storageProvider.Combine(storageProvider.GetDirectoryName(path), name)).ToList();
		}
	}
}
