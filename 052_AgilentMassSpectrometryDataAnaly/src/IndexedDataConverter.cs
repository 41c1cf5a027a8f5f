using System;
using System.Threading.Tasks;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

using System.IO;
using System.Collections.Generic;
using System.Text;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData
{
	/// <summary>
	/// Converts data sample files in batch directories to the new indexed MassHunter format.
	/// </summary>
	public class IndexedDataConverter
	{
		private IStreamProvider m_streamProvider;
		private string m_batchDataDir;
		private AcquisitionMethodCache _acqMethodCache;
		private ConverterLog m_log;
		// Samples are converted on several threads at once; each sample's conversion and write
		// run on one thread, so the flag is kept per thread.
		[ThreadStatic]
		private static bool _mrmSimDataConverted;
		private bool m_overwrite;

		private bool m_cancel;
		private bool m_error;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="streamProvider">Stream provider to use regardless of whether file is on local computer or network</param>
		/// <param name="batchDataDir">Path to directory containing sample data, or nested group directories</param>
		/// <param name="overwrite">Whether or not to overwrite exiting converted samples</param>
		public IndexedDataConverter(IStreamProvider streamProvider, string batchDataDir, bool overwrite)
		{
			m_streamProvider = streamProvider;
			m_batchDataDir = batchDataDir;
			m_overwrite = overwrite;
			m_log = new ConverterLog(streamProvider, batchDataDir);
			_acqMethodCache = new AcquisitionMethodCache();
		}

		/// <summary>
		/// Gets the ConverterLog
		/// </summary>
		public ConverterLog Log
		{
			get { return m_log; }
		}

		/// <summary>
		/// Gets a flag indicating whether the operation was cancelled
		/// </summary>
		public bool Cancelled
		{
			get { return m_cancel; }
		}

		/// <summary>
		/// Gets a flag indicating whether an error occurred during the conversion
		/// </summary>
		public bool Error
		{
			get { return m_error; }
		}

		/// <summary>
		/// Convert sample files to the indexed format
		/// </summary>
		public void Convert()
		{
			// Both flags are reset on each call, so the Cancelled and Error values describe only
			// the most recent run.
			m_cancel = false;
			m_error = false;
			try
			{
				ConvertDirectory(m_batchDataDir);
				
				if (m_cancel)
					m_log.LogConversionCancelled();
			}
			finally
			{
				// This runs in a finally block, so the statistics line, closing the log and the
				// ConversionFinished event happen whether the run completes, is cancelled or
				// throws. Once the log is closed it accepts no more writes.
				m_log.LogEndStatistics();
				m_log.Close();
				OnConversionFinished();
			}
		}

		/// <summary>
		/// Converts any and all samples in a directory
		/// </summary>
		/// <param name="path"></param>
		private void ConvertDirectory(string path)
		{
			// Cancellation is checked only when a directory is entered. A sample that is already
			// being converted runs to the end; only samples not yet reached are skipped.
			if (m_cancel)
				return;

			// Check whether the directory is a .d directory
			if (IsSampleDataDirectory(path))
			{
				ConvertSample(path);
			}
			else
			{
				// The start event and log entry fire once for each group directory, including the
				// batch root. The matching finished entry is in the finally block below, so it is
				// written even when a nested conversion throws.
				OnConversionStarting(path);
				m_log.LogConversionStarting(path);
				try
				{
					// Otherwise, check if it is a group directory containing more nested groups or .d directories
					// E.g., this is either a batch directory (with .d subdirectories)
					// or it is a GroupX.gg folder (containing subfolders that are either Archer2.gg Group folders or .d datafolders); 					
					string[] subDirs = Directory.GetDirectories(path);
					// Nested group directories are converted by recursive calls inside the
					// parallel loop, so ConvertDirectory and ConvertSample can run on several
					// threads at once. Log writes are serialised by ConverterLog's lock.
					var sampleGroups = GetSampleGroups(subDirs);
					// Convert samples in parallel
					Parallel.For
					(
						0, sampleGroups.Length, sampleGroupIndex =>
						{
							// The subdirectories of one group are converted one after another on
							// that group's thread.
							foreach (string s in sampleGroups[sampleGroupIndex])
							{
								// NOTE: for BA-7266, need to exclude 'QuantResults' and 'QuantReports' directories that may exist
								if (IgnoredDirectory(m_streamProvider, s))
									continue;
								ConvertDirectory(s);
							}
						}
					);
				}
				finally
				{
					m_log.LogConversionFinished(path);
				}
			}
		}

		/// <summary>
		/// Allows parallelizing conversion of samples into groups
		/// </summary>
		/// <param name="sampleDirs">String[ ]</param>
		/// <returns>List of Lists<string>[ ]</returns>
		private List<string>[] GetSampleGroups(string[] sampleDirs)
		{
			// There are never more than two groups, and only one on a single-processor machine.
			int maxThuns = Math.Min(Environment.ProcessorCount, 2);
			// The cast to Single avoids integer division. For example, 5 directories over 2 groups
			// gives ceil(2.5) = 3 as the initial list capacity; 0 directories gives 0.
			int sampleDirGroupCount = (int)Math.Ceiling((Single)sampleDirs.Length/maxThuns);
			List<string>[] sampleGroups = new List<string>[maxThuns];
			for (int i = 0; i < maxThuns; i++)
			{
				sampleGroups[i] = new List<string>(sampleDirGroupCount);
			}
			int sampleGroupIndex = 0;
			foreach (string sampleDir in sampleDirs)
			{
				sampleGroups[sampleGroupIndex].Add(sampleDir);
				if (++sampleGroupIndex >= maxThuns)
					sampleGroupIndex = 0;
			}
			return sampleGroups;
		}

		/// <summary>
		/// Converts a single sample (.d) file to the indexed format
		/// </summary>
		/// <param name="path"></param>
		private void ConvertSample(string path)
		{
			QuantDataAccess da = null;
			try
			{
				// The event receives only the sample folder name, while the log receives the full
				// path.
				OnSampleConversionStarting(m_streamProvider.GetFileName(path));
				m_log.LogSampleConversionStarting(path);

				// A sample whose acquisition is not marked complete is left untouched and logged
				// as skipped. Nothing is deleted or written for it.
				if (IsSampleDataAcquisitionCompleted(m_streamProvider, path))
				{
					// Any MSTree.bin from the earlier conversion process is deleted before
					// converting, even when the new index already exists and conversion is then
					// skipped.
					RemoveOldVersionIfPresent(m_streamProvider, path);
					
					// Open sample in data access class
					da = new QuantDataAccess((INumericFormat)null);
					// The data file is opened after the old index file has been removed.
					try
					{
						// NOTE: may throw exception if file is missing necessary sample files (some .cg files fail here)
						da.OpenDataFile(path, m_streamProvider);
					}
					catch (Exception e)
					{
						// A failed open is fatal only when MSScan.bin exists. Without MS data the
						// exception is logged, and conversion continues with the partly opened
						// object so the non-MS detector data can still be indexed.
						if (IsMSDataPresent(m_streamProvider, path))
							throw e;

						// Sample info incomplete and there is no MS data: just log but allow to proceed
						m_log.LogException(e);
					}
						
					// Convert sample data to indexed format
					if (ConvertToIndexedData(da, m_overwrite))
					{
						// Close the data file before rehashing the sample.
						CloseQuantDataAccess(ref da);
						
						// The rehash runs after the new index files are written, so the hash
						// covers them. Only this path counts toward the "Converted N samples"
						// total.
						RehashSample(path);
						m_log.LogSampleConversionFinished(path);
					}
					else
						m_log.LogSampleConversionSkipped(path);
				}
				else
				{
					m_log.LogSampleConversionSkipped_IncompleteAcq(path);
				}
			}
			catch (Exception e)
			{
				// NOTE: do not rely on throwing exception to indicate "conversion aborted";
				// instead, still create a dummy sample indexing file (possibly empty) if not present on error, so that we can properly resume;
				// this is done for non-TOF samples only (TOF files are guaranteed to convert w\o error)
				if (!ArcherUtil.IsTofData(m_streamProvider, path))
					CreateDummyIndexFile(path);

				// A failing sample sets the error flag but does not stop the batch; the remaining
				// samples are still converted.
				m_error = true;
				m_log.LogException(e);
			}
			finally
			{
				// This also runs after the early close above. Errors from closing are swallowed
				// here, so they never replace the exception already logged.
				CloseQuantDataAccess(ref da);
			}
		}

		/// <summary>
		/// Any exception from CloseDataFile is discarded. The reference is not cleared.
		/// </summary>
		private void CloseQuantDataAccess(ref QuantDataAccess dataAccess)
		{
			if (dataAccess != null)
			{
				try
				{
					dataAccess.CloseDataFile();
				}
				catch (Exception)
				{}
			}
		}

		/// <summary>
		/// Converts archer MS sample data to the indexed data format
		/// </summary>
		/// <param name="da">QuantDataAccess provides access to the underlying scan and peak streams</param>
		/// <param name="overwrite">Indicates whether or not to overwrite an existing converted sample</param>
		/// <returns>Returns true if the sample was converted</returns>
		private bool ConvertToIndexedData(QuantDataAccess da, bool overwrite)
		{
			bool converted = false;
			// With overwrite off, an already converted sample returns false and is logged as
			// skipped. With overwrite on, the sample is always reconverted.
			if (overwrite || !IsConvertedSample(m_streamProvider, da.DataFileName))
			{
				// Check for nonMS data: devices.xml, signal.cd1,chro.cg1,spectrum.dir1,spectrum.dir1
				var devicesReader = new DevicesXmlReader(da.DataFileName);
				devicesReader.Read(m_streamProvider);

				// Convert archer MS data to indexed format
				IMSDataTree indexedData = ConvertMSDataToIndexedFormat(da, devicesReader);
				// The non-MS tree shares the MS tree's header and is always written, even when the
				// sample has no non-MS signals.
				var nonMSData = new  NonMSDataTree(m_streamProvider, AccessType.Write, indexedData.Header);

				// If NonMS data is present, convert to indexed format as well.
				if (devicesReader.NonMsSignalsPresent)
				{
					// The flag has to be set on the shared header before either tree is written
					// below, or it would not reach the file.
					indexedData.Header.NonMSDataPresent = true;
					var detectorKeys = devicesReader.GetDetectorDeviceList();
					// Each detector contributes both its chromatogram signals and its spectra to
					// the same non-MS tree.
					foreach (var detectorKey in detectorKeys)
					{
						var deviceInfo = devicesReader.GetDeviceByNameAndOrdinalNumber(detectorKey);
						ConvertDeviceSignals(da.DataFileName, deviceInfo, nonMSData);
						ConvertNonMSSpectrumData(da.DataFileName, deviceInfo, nonMSData);
					}
				}

				// Cache indexed data in memory for quick writing to disk;
				int length;
				byte[] buffer;
				// Both trees are serialised to memory first, so the index file is opened only
				// after serialisation succeeds. A failure while building the data leaves no partly
				// written file.
				using (var ms = new MemoryStream())
				{
					using (var bw = new BinaryWriter(ms))
					{
						indexedData.Write(bw);
						// The MS tree is written first and the non-MS tree immediately after it;
						// this order is the layout of the index file.
						nonMSData.Write(bw);

						length = (int)ms.Length;
						buffer = new byte[length];
						ms.Position = 0;
						ms.Read(buffer, 0, length);
					}
				}

				// Write MSTree.bin and related files to .bin file
				string path = IndexedDataAccess.GetIndexedFileName(m_streamProvider, da.DataFileName);
				// FileMode.Create truncates an existing index, which is how overwrite replaces an
				// earlier conversion.
				using (var os = m_streamProvider.Open(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
				{
					os.Write(buffer, 0, length);
				}
				
				// The MRM/SIM file is written only after the main index file has been written.
				WriteMrmSimData(da, indexedData);
				indexedData.Dispose();
				converted = true;
			}

			return converted;
		}

		private void WriteMrmSimData(QuantDataAccess dataAccess, IMSDataTree indexedData)
		{
			// This file is written only when the MRM/SIM conversion succeeded, and only for
			// unit-mass trees.
			if (_mrmSimDataConverted)
			{
				var msDataTree = indexedData as MSDataTree;
				if (msDataTree != null)
				{
					string mrmFilePath = MRMDataAccess.GetMRMFilePath(m_streamProvider, dataAccess.DataFileName);
					using (var bw = new BinaryWriter(m_streamProvider.Open(mrmFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None)))
					{
						msDataTree.WriteMrmSimData(bw);
					}
				}
			}
		}

		/// <summary>
		/// Hashes the sample's new data files and updates the data files hash file, and the sample's contents file
		/// </summary>
		/// <param name="path"></param>
		private void RehashSample(string path)
		{
			HashSample.DoHashSample(m_streamProvider, path);
		}

		/// <summary>
		/// Cancels the data conversion task
		/// </summary>
		public void CancelConversion()
		{
			// This only sets the flag and logs. Work already running continues, and Convert logs
			// the cancellation when the walk unwinds.
			m_cancel = true;
			m_log.LogCancellingConversion();
		}
 
		/// <summary>
		/// Converts the MS data in the Archer format to the indexed data format
		/// </summary>
		/// <param name="da"></param>
		/// <param name="devicesReader"></param>
		/// <returns>Returns the IndexedData tree</returns>
		private IMSDataTree ConvertMSDataToIndexedFormat(QuantDataAccess da, DevicesXmlReader devicesReader)
		{
			string sampleDataPath = da.DataFileName;

			// Seemingly not used by QTOF, but is used for Agilent SimDA
			var instrumentType = GetInstrumentTypeByName(ArcherUtil.ReadInstrumentType(m_streamProvider, sampleDataPath));

			IMSDataTree retVal;
			if (ArcherUtil.IsTofData(m_streamProvider, sampleDataPath))
			{
				// TOF data is always given a TOF-family instrument type. QTOF is kept, and
				// anything else becomes TimeOfFlight.
				if (instrumentType != InstrumentType.TimeOfFlight && instrumentType != InstrumentType.QTOF)
					instrumentType = InstrumentType.TimeOfFlight;
				var indexedData = new TOFDataTree(m_streamProvider, sampleDataPath, AccessType.Write);
				// NOTE: Interchange value of profile data computed before calling this method (to set up AccessMode appropriately);
				// elsewhere, where indexed file is already read, we get profile data value from indexed file before creating data object
				InitIndexedDataHeader(indexedData.Header, sampleDataPath, da.ScanData, instrumentType, devicesReader); 
				indexedData.ConvertScanData(da.ScanData, sampleDataPath);
				// The overall m/z range is set after the scans have been converted.
				IndexedDataAccess.InitOverallMzScanRange(m_streamProvider, indexedData.Header, sampleDataPath, da.ScanData);
				retVal = indexedData;
			}
			else
			{
				var indexedData = new MSDataTree(AccessType.Write);
				InitIndexedDataHeader(indexedData.Header, sampleDataPath, da.ScanData, instrumentType, devicesReader);
				ConvertUnitMassData(da, indexedData, devicesReader, instrumentType);
				// The acquisition method can be null when it cannot be read; the range is then
				// initialised without it.
				var acqMethod = _acqMethodCache.GetAcquisitionMethod(m_streamProvider, sampleDataPath);
				IndexedDataAccess.InitOverallMzScanRange(m_streamProvider, indexedData.Header, sampleDataPath, da.ScanData, acqMethod);
				retVal = indexedData;
			}

			return retVal;
		}

		private void InitIndexedDataHeader(DataHeader header, string sampleDataPath, MSScanData scanData, 
			InstrumentType instrumentType, DevicesXmlReader devicesReader)
		{
			header.InstrumentType = instrumentType;
			header.InstrumentName = ArcherUtil.ReadInstrumentName(m_streamProvider, sampleDataPath);
			// If the device Unknown1 is present, then it's DAQ and we call it Chromatography.
            header.SeparationType = devicesReader.GetDeviceByNameAndOrdinalNumber("Unknown1") != null ? SeparationTechnique.Chromatography : SampleFileInfo.GetSeparationTechnique(m_streamProvider, sampleDataPath);
			// MS data is flagged only when Devices.xml reports MS and there is at least one scan
			// record. Otherwise ConvertUnitMassData adds nothing.
			if (devicesReader.MsDataPresent && scanData.ScanRecordCount > 0)
			{
				header.MSDataPresent = true;
			}
			header.IsProfileData = scanData.HasProfileData;
		}

		private void ConvertUnitMassData(QuantDataAccess dataAccess, MSDataTree indexedData, DevicesXmlReader devicesReader, InstrumentType instrumentType)
		{
			_mrmSimDataConverted = false;
			if (indexedData.Header.MSDataPresent)
			{
                string dataFileName = dataAccess.DataFileName;
				var scanData = dataAccess.ScanData;

				var point = new MSDataPoint(instrumentType);

				// Mixed polarity is determined once for the whole sample, and a single data point
				// object is reused for every record.
				point.MixedPolaritiesPresent = scanData.AreMixedPolaritiesPresent();

				for (int i = 0; i < scanData.ScanRecordCount; i++)
				{
					var record = scanData[i];
					indexedData.AddScanRecord(record, point);
				}

				// The flag is cleared for each unit-mass sample before MRM/SIM conversion is
				// attempted.
				_mrmSimDataConverted = false;
				var fileInfo = dataAccess.FileInformation.MSScanFileInformation;
				bool mrm = fileInfo.Contains(MSScanType.MultipleReaction);
				bool sim = fileInfo.Contains(MSScanType.SelectedIon);
				bool fullscan = fileInfo.Contains(MSScanType.Scan);

				if (mrm || sim)
				// do not bother to convert mrm sim data if there are other scan types present
				{
					// Examples: MRM only (1 type) or MRM plus Scan (2 types) are converted. MRM
					// plus SIM (2 types, no full scan), or any 3 types, are not.
					if (fileInfo.ScanTypesInformationCount == 1 // there is only one scan type present
						|| (fileInfo.ScanTypesInformationCount == 2 // if there are two scan types present
							&& ((sim && fullscan) || (mrm && fullscan)))) // and one of them is full scan
					{
						ConvertMrmSimData(dataAccess, indexedData);
					}
				}
			}
		}

		private void ConvertMrmSimData(QuantDataAccess dataAccess, MSDataTree indexedData)
		{
			string dataFileName = dataAccess.DataFileName;
			MSScanData scanData = dataAccess.ScanData;
			AcquisitionMethod acqMethod = _acqMethodCache.GetAcquisitionMethod(m_streamProvider, dataAccess.DataFileName);

			try
			{
				indexedData.ConvertMrmSimData(dataFileName, dataAccess, acqMethod);
				_mrmSimDataConverted = true;
			}
			catch (ApplicationException ae)
			{
			   m_log.LogException(ae);
				_mrmSimDataConverted = false;
				// NOTE: many times users often do not have acq method eg exist: retry with null acq method
				if (acqMethod != null
				&& ae.Message.StartsWith("Acq"))
				{
					try
					{
						indexedData.ConvertMrmSimData(dataFileName, dataAccess, null);
						_mrmSimDataConverted = true;
					}
					catch (ApplicationException ae2)
					{
						m_log.LogException(ae2);
						_mrmSimDataConverted = false;
					}
				}
			}
		}

		private static InstrumentType GetInstrumentTypeByName(string instrumentName)
		{
			InstrumentType ret;
			// The names are matched exactly and are case-sensitive. A null name falls through to
			// the default case.
			switch (instrumentName)
			{
				case "QQQ":
					ret = InstrumentType.TripleQuadrupole;
					break;
				case "QTOF":
					ret = InstrumentType.QTOF;
					break;
				case "TimeOfFlight":
					ret = InstrumentType.TimeOfFlight;
					break;
				case "Unknown":
				default:
					ret = InstrumentType.BasicQuad;
					break;
			}
			return ret;
		}
		/// <summary>
		/// Converts the CD1/CG1 HPLC nonMS data in the Archer format to the indexed data format
		/// </summary>
		/// <param name="sampleDataPath"></param>
		/// <param name="deviceInfo"></param>
		/// <param name="nonMsDataTree"></param>
		private void ConvertDeviceSignals(string sampleDataPath, DeviceInfo deviceInfo, NonMSDataTree nonMsDataTree)
		{
			String deviceKey = deviceInfo.Key;
			using (SignalCDFileReader cdFileReader = new SignalCDFileReader(m_streamProvider, sampleDataPath, deviceKey))
			{
				// A device whose CD file does not read successfully contributes no chromatograms.
				if (cdFileReader.Read())
				{
					var point = new NonMSDataPoint(deviceInfo.DeviceName, deviceInfo.OrdinalNumber);
					using (var cgFileReader = new SignalCGFileReader(m_streamProvider, sampleDataPath, deviceKey))
					{
						foreach (var signalName in cdFileReader.GetSignalList())
						{
							var signalInfo = cdFileReader.GetSignalByName(signalName);
							// The same point object is reused for every signal of the device; only
							// its name and description change between segments.
							point.SignalName = signalInfo.SignalName;
							point.SignalDescription = signalInfo.Description;

							double[] cgXAxisData = null;
							Single[] cgIntensityData = null;
							cgFileReader.ReadSignalChromatogram(signalInfo, ref cgXAxisData, ref cgIntensityData);

							nonMsDataTree.AddChromSegment(point, cgXAxisData, cgIntensityData);							
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts the UV spectrum nonMS data in the Archer format to the indexed data format
		/// </summary>
		/// <param name="sampleDataPath"></param>
		/// <param name="deviceInfo"></param>
		/// <param name="nonMsDataTree"></param>
		private void ConvertNonMSSpectrumData(string sampleDataPath, DeviceInfo deviceInfo, NonMSDataTree nonMsDataTree)
		{
			String deviceKey = deviceInfo.Key;
			using (var dirFileReader = new SpectrumDirFileReader(m_streamProvider, sampleDataPath, deviceKey))
			{
				if (dirFileReader.Read())
				{
					var header = dirFileReader.Header;
					var point = new NonMSDataPoint(deviceInfo.DeviceName, deviceInfo.OrdinalNumber);
					using (var spectrumReader = new SpectrumFileReader(m_streamProvider, sampleDataPath, deviceKey))
					{
						foreach (var spectrumRecord in dirFileReader.SpectrumRecords)
						{
							// Spectrum points carry a retention time and no signal name or
							// description.
							point.RetentionTime = spectrumRecord.ScanTime;
							point.SignalName = null;
							point.SignalDescription = null;

							double[] signalData = null;
							Single[] intensityData = null;
							spectrumReader.ReadSpectrum(header, spectrumRecord, ref signalData, ref intensityData);

							// The intensity array is indexed with the signal array's length, so
							// each spectrum is expected to return both arrays with the same
							// length.
							for (int i = 0; i < signalData.Length; i++)
							{
								point.Signal = signalData[i];
								point.Intensity = intensityData[i];

								nonMsDataTree.AddDataPoint(point);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets whether or not an Archer sample data directory was fully acquired
		/// </summary>
		/// <param name="streamProvider">Provides stream for local or network files</param>
		/// <param name="sampleDir"></param>
		/// <returns></returns>
		public static bool IsSampleDataAcquisitionCompleted(IStreamProvider streamProvider, string sampleDir)
		{
			bool completed = false;

			// A sample without AcqData/Contents.xml is reported as not completed.
			string acqDataContentsPath = streamProvider.Combine(sampleDir, "AcqData", "Contents.xml");

			if (streamProvider.FileExists(acqDataContentsPath))
			{
				// FileShare.ReadWrite lets the file be read while the acquisition may still have
				// it open for writing.
				using (var stream = streamProvider.Open(acqDataContentsPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					using (var reader = new StreamReader(stream))
					{
						string txt = reader.ReadToEnd();
						// The check is a plain substring match. The element must appear exactly as
						// "<AcqStatus>2</AcqStatus>", with no spaces or attributes, to count as
						// complete.
						if (txt.Contains("<AcqStatus>2</AcqStatus>"))
							completed = true;
					}
				}
			}

			return completed;
		}

		/// <summary>
		/// Removes old conversions created by the temporary conversion process
		/// </summary>
		/// <param name="streamProvider">Provides stream for local or network files</param>
		/// <param name="path"></param>
		private void RemoveOldVersionIfPresent(IStreamProvider streamProvider, string path)
		{
			string oldPath = streamProvider.Combine(path, "AcqData/MSTree.bin");
			if (streamProvider.FileExists(oldPath))
			{
				streamProvider.DeleteFile(oldPath);
			}
		}

		/// <summary>
		/// Creates a dummy temp file in AcqData if it is not present, and rehashes sample too so that indexing will be redone when tools are run;
		/// Called by error handler in ConvertSample.
		/// </summary>
		/// <param name="path"></param>
		private void CreateDummyIndexFile(string path)
		{
			// MSTree2.bin is the marker file left after a failed conversion. It is created only
			// when absent, but the sample is rehashed either way.
			string indexFilePath = m_streamProvider.Combine(path, "AcqData/MSTree2.bin");
			if (!m_streamProvider.FileExists(indexFilePath))
			{
				// attempt to create path
				using (var stream = m_streamProvider.Open(indexFilePath, FileMode.Create, FileAccess.Write, FileShare.None));
			}
			RehashSample(path);
		}

		/// <summary>
		/// Count the samples in the directory
		/// </summary>
		/// <param name="path"></param>
		public int CountSamples(string path)
		{
			return CountSamplesImpl(m_streamProvider, path, false);
		}

		/// <summary>
		/// Count the unconverted samples in the directory.
		/// </summary>
		/// <param name="streamProvider">Provides stream for local or network files</param>
		/// <param name="dataDir"></param>
		/// <returns></returns>
		public static int GetUnconvertedSampleCount(IStreamProvider streamProvider, string dataDir)
		{
			int count = 0;
			// A missing folder gives 0 rather than an exception.
			if (streamProvider.FolderExists(dataDir))
			{
				count = CountSamplesImpl(streamProvider, dataDir, true);
			}
			return count;
		}


		/// <summary>
		/// Counts the number of samples in a path
		/// </summary>
		/// <param name="streamProvider">Provides stream for local or network files</param>
		/// <param name="path">Starting path to count samples recursively</param>
		/// <param name="unconvertedOnly">Whether or not to count only unconverted samples</param>
		/// <returns></returns>
		private static int CountSamplesImpl(IStreamProvider streamProvider, string path, bool unconvertedOnly)
		{
			int count = 0;
			// Each sample counts at most 1. With unconvertedOnly set, converted samples are
			// excluded before the completeness check.
			if (IsSampleDataDirectory(path))
			{
				if (unconvertedOnly)
				{
					if (!IsConvertedSample(streamProvider, path))
					{
						// If this is an unconverted directory, we still need to check if the data directory is complete
						if (IsConvertibleSampleDirectory(streamProvider, path))
							count = 1;
					}
				}
				else if (IsConvertibleSampleDirectory(streamProvider, path))
					count = 1;
			}
			else
			{
				// Ignored directories are skipped here, just as they are during conversion.
				// Counting uses convertibility, while conversion uses acquisition status, so the
				// two can disagree.
				foreach (var subdir in streamProvider.GetFolders(path, "*"))
				{
					if (IgnoredDirectory(streamProvider, subdir))
						continue;
					count += CountSamplesImpl(streamProvider, subdir, unconvertedOnly);
				}
			}
			return count;
		}


		// NOTE: whether file exists and contains any data results depends on instrument type defined, and whether there are CD1/CG1 and SD1 files;
		// For now, assume MS data to begin with, perhaps check for these specific files...
		/// <summary>
		/// Determines that the given directory includes all files necessary for 
		/// data indexing conversions.
		/// </summary>
		/// <param name="streamProvider">Provides stream for local or network files</param>
		/// <param name="path"></param>
		/// <returns></returns>
		public static bool IsConvertibleSampleDirectory(IStreamProvider streamProvider, string path)
		{
			bool ret = false;
			string acqDataPath = streamProvider.Combine(path, "AcqData");
			if (streamProvider.FolderExists(acqDataPath))
			{
				// A sample needs sample_info.xml or worklist.xml, plus Devices.xml, plus either
				// the full set of MS files or the GC signal files.
				if ((streamProvider.FileExists(streamProvider.Combine(acqDataPath, "sample_info.xml"))
					|| streamProvider.FileExists(streamProvider.Combine(acqDataPath, "worklist.xml")))
				   && streamProvider.FileExists(streamProvider.Combine(acqDataPath, "Devices.xml"))
				   && (ContainsConvertibleMSFiles(streamProvider, acqDataPath) || ContainsGCFiles(streamProvider, acqDataPath)))
				{
					ret = true;
				}
			        }
			return ret;
		}

		private static bool IsMSDataPresent(IStreamProvider streamProvider, string path)
		{
			return streamProvider.FileExists(streamProvider.Combine(path, "AcqData", "MSScan.bin"));
		}

		private static bool ContainsConvertibleMSFiles(IStreamProvider streamProvider, string acqDataDir)
		{
			return        streamProvider.FileExists(streamProvider.Combine(acqDataDir, "MSScan.bin"))
				   && streamProvider.FileExists(streamProvider.Combine(acqDataDir, "MSScan.xsd"))
			           && streamProvider.FileExists(streamProvider.Combine(acqDataDir, "MSPeak.bin"));
		}


		private static bool ContainsGCFiles(IStreamProvider streamProvider, string acqDataDir)
		{
            // GC samples always contain an equal number of CD1 and CG1 signal files (if signals were acquired)
			// EXCEPT for MassHunter Flow Cool which contains zero CG1 and one CD1 file.
			string[] cdFilePaths = streamProvider.GetFiles(acqDataDir, "*.cd");
			string[] cgFilePaths = streamProvider.GetFiles(acqDataDir, "*.cg");
			// Examples: 2 .cd and 2 .cg files give true; 1 .cd and 0 .cg give false; 0 of each
			// give false.
			return (cdFilePaths.Length > 0 &&  cdFilePaths.Length == cgFilePaths.Length);
		}

		/// <summary>
		/// Specifies whether the given directory is skipped during conversion
		/// </summary>
		/// <param name="streamProvider">Stream provider to use</param>
		/// <param name="path">Path to .d directory or group directory</param>
		/// <returns>Returns true if path refers to a QuantResults or QuantReports directory, false otherwise</returns>
		/// 
		public static bool IgnoredDirectory(IStreamProvider streamProvider, string path)
		{
			string pathName = streamProvider.GetFileName(path);
			// The match is exact and case-sensitive, and applies to the last path segment only.
			return (pathName == "QuantResults" || pathName == "QuantReports");
		}

		/// <summary>
		/// Specifies whether the given path is a data directory containing spectra
		/// </summary>
		/// <param name="path">Path to .d directory</param>
		/// <returns>Returns true if path refers to a .d file, false otherwise</returns>
		public static bool IsSampleDataDirectory(string path)
		{
			return path.EndsWith(".d", StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Checks if an archer sample data directory has been converted already
		/// </summary>
		/// <param name="streamProvider">Stream provider</param>
		/// <param name="path"></param>
		/// <returns></returns>
		public static bool IsConvertedSample(IStreamProvider streamProvider, string path)
		{
			bool ret = false;
			bool isTof = ArcherUtil.IsTofData(streamProvider, path);
			var idxpath = IndexedDataAccess.GetIndexedFileName(streamProvider, path, isTof);
			if (streamProvider.FileExists(idxpath))
			{
				ret = true;
				if (isTof)
				{
					var tdapath = streamProvider.Combine(path, "AcqData", "TDA.bin");
					var tdaspecpath = streamProvider.Combine(path, "AcqData", "TDASpec.bin");
					// For TOF samples the index file alone is not enough; TDA.bin and TDASpec.bin
					// must also exist.
					ret = streamProvider.FileExists(tdapath) && streamProvider.FileExists(tdaspecpath);
				}
			}
			
			// If it's a TOF data file, then clean up any MSTree2.bin file present after successful conversion.
			if (isTof)
			{
				var mstree2path = streamProvider.Combine(path, "AcqData/MSTree2.bin");
				if (streamProvider.FileExists(mstree2path))
				{
					streamProvider.DeleteFile(mstree2path);
				}
			}
			
			return ret;
		}

		/// <summary>
		/// Fires when the conversion starts
		/// </summary>
		public event ConversionStartingEventHandler ConversionStarting;

		/// <summary>
		/// Event that fires when the sample conversion starts
		/// </summary>
		public event SampleConversionStartingEventHandler SampleConversionStarting;

		/// <summary>
		/// Event that fires when the tree of samples has finished being converted, whether it successfully finished, cancelled, or error occurred.
		/// </summary>
		public event ConversionFinishedEventHandler ConversionFinished;

		/// <summary>
		/// Raises the ConversionStarting event
		/// </summary>
		/// <param name="dataPath">Path to data</param>
		private void OnConversionStarting(string dataPath)
		{
			if (ConversionStarting != null)
				ConversionStarting(this, new ConversionEventArgs(dataPath));
		}

		/// <summary>
		/// Raises the SampleConversionStarting event
		/// </summary>
		/// <param name="sampleDataPath">Path to sample data being converted</param>
		private void OnSampleConversionStarting(string sampleDataPath)
		{
			if (SampleConversionStarting != null)
				SampleConversionStarting(this, new ConversionEventArgs(sampleDataPath));
		}

		private void OnConversionFinished()
		{
			if (ConversionFinished != null)
				ConversionFinished(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Handles ConversionStarting events
	/// </summary>
	public delegate void ConversionStartingEventHandler(object sender, ConversionEventArgs e);

	/// <summary>
	/// Handles SampleConversionStarting events
	/// </summary>
	public delegate void SampleConversionStartingEventHandler(object sender, ConversionEventArgs e);

	/// <summary>
	/// Handles events signalling completion of the converter tree
	/// </summary>
	public delegate void ConversionFinishedEventHandler(Object sender, System.EventArgs e);

	/// <summary>
	/// Contains information about the conversion event
	/// </summary>
	public class ConversionEventArgs
	{
		private string m_dataPath;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataPath"></param>
		public ConversionEventArgs(string dataPath)
		{
			m_dataPath = dataPath;
		}

		/// <summary>
		/// Gets the data path being converted
		/// </summary>
		public string DataPath
		{
			get { return m_dataPath; }
		}
	}

	/// <summary>
	/// A cache for acquisition methods, based on path of its acquired sample,
	/// to avoid loading the same acq method twice from disk.
	/// </summary>
	class AcquisitionMethodCache
	{
		Dictionary<string, AcquisitionMethod> _acqMethodByPath;

		internal AcquisitionMethodCache()
		{
			_acqMethodByPath = new Dictionary<string, AcquisitionMethod>();
		}
		
		internal AcquisitionMethod GetAcquisitionMethod(IStreamProvider streamProvider, string sampleDataPath)
		{
			// The lock is needed because samples are converted on parallel threads that share this
			// cache.
			lock (_acqMethodByPath)
			{
				foreach (var cachedPath in _acqMethodByPath.Keys)
				{
					string pathToCheck = AcquisitionMethod.GetAcquisitionMethodFilePath(streamProvider, sampleDataPath);
					// A cached entry is matched by comparing acquisition method file paths through
					// FileCompare, not by the sample path itself.
					if (ArcherUtil.FileCompare(streamProvider, pathToCheck, cachedPath))
					{
						return _acqMethodByPath[cachedPath];
					}
				}

				AcquisitionMethod acqMethod = null;
				try
				{
					acqMethod = new AcquisitionMethod();
					var reader = new AcquisitionMethodReader(acqMethod);
					reader.ReadFromSample(streamProvider, sampleDataPath);
					string path = AcquisitionMethod.GetAcquisitionMethodFilePath(streamProvider, sampleDataPath);
					_acqMethodByPath.Add(path, acqMethod);
				}
				catch (Exception)
				{
					// A failed read is not cached, so it is retried for every sample that needs
					// that method, returning null each time.
					acqMethod = null;
				}
				return acqMethod;
			}			
		}
	}

	/// <summary>
	/// Logs information about the conversion process. Use LogConversionStarting and LogConversionFinished to nest log messages
	/// </summary>
	public class ConverterLog : IDisposable
	{
		public const string LOG_FILE_NAME = "IndexedDataConverter.log";

		/// <summary>
		/// Support logging to file using streams
		/// </summary>
		StreamWriter m_tw;
		string m_logPath;

		/// <summary>
		/// Number of samples converted
		/// </summary>
		int m_sampleCount;

		/// <summary>
		/// Time conversion was started
		/// </summary>
		DateTime m_startTime;

		/// <summary>
		/// What this object will be locked on for writes
		/// </summary>
		private object m_lockObj;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="streamProvider">Indirection for providing local and network file streams</param>
		/// <param name="logDir">Directory to write log file to</param>
		public ConverterLog(IStreamProvider streamProvider, string logDir)
		{
			m_logPath = streamProvider.Combine(logDir, LOG_FILE_NAME);
			// FileMode.Create replaces the previous run's log, and FileShare.None keeps the file
			// exclusive while the converter exists.
			m_tw = new StreamWriter(streamProvider.Open(m_logPath, FileMode.Create, FileAccess.ReadWrite, FileShare.None));
			m_sampleCount = 0;
			// The elapsed time in the end statistics is measured from here, when the log is
			// created, not from when Convert is called.
			m_startTime = DateTime.Now;
			m_lockObj = new Object();
		}

		/// <summary>
		/// Gets the path to the current log file
		/// </summary>
		public string LogFilePath
		{
			get { return m_logPath; }
		}

		/// <summary>
		/// Logs converting starting for indexed data
		/// </summary>
		/// <param name="dataDirPath"></param>
		internal void LogConversionStarting(string dataDirPath)
		{
			LogMessage("Converting data directory " + dataDirPath);
		}

		/// <summary>
		/// Logs conversion finished
		/// </summary>
		/// <param name="dataDirPath"></param>
		internal void LogConversionFinished(string dataDirPath)
		{
			LogMessage("Finished converting data directory " + dataDirPath);
		}

		/// <summary>
		/// Logs cancelling conversion
		/// </summary>
		internal void LogCancellingConversion()
		{
			LogMessage("Cancelling conversion...");
		}

		/// <summary>
		/// Logs conversion cancelled
		/// </summary>
		internal void LogConversionCancelled()
		{
			LogMessage("Conversion cancelled by user");
		}
		
		internal void LogEndStatistics()
		{
			// Log statistics
			TimeSpan ts = DateTime.Now - m_startTime;

			StringBuilder sb = new StringBuilder(256);
			sb.Append("Converted ");
			sb.Append(m_sampleCount);
			// Examples: "Converted 1 sample in 5 seconds" and "Converted 0 samples in 5 seconds".
			if (m_sampleCount == 1)
			{
				sb.Append(" sample in ");
			}
			else
			{
				sb.Append(" samples in ");
			}
			// Zero hours or minutes are left out. For example, 1 h 0 min 5 s prints "1 hours, 5
			// seconds". Only the Hours component is used, so whole days are not shown.
			if (ts.Hours > 0)
			{
				sb.Append(ts.Hours);
				sb.Append(" hours, ");
			}
			if (ts.Minutes > 0)
			{
				sb.Append(ts.Minutes);
				sb.Append(" minutes, ");
			}
			sb.Append(ts.Seconds);
			sb.Append(" seconds");
			LogMessage(sb.ToString());
		}

		/// <summary>
		/// Inserts sample conversion starting portion to log file
		/// </summary>
		/// <param name="dataDirPath"></param>
		internal void LogSampleConversionStarting(string dataDirPath)
		{
			string sample = System.IO.Path.GetFileName(dataDirPath);
			string msg = "Converting sample " + sample;
			LogMessage(msg);
		}

		/// <summary>
		/// Inserts sample conversion finished portion to log file
		/// </summary>
		/// <param name="dataDirPath"></param>
		internal void LogSampleConversionFinished(string dataDirPath)
		{
			string sample = System.IO.Path.GetFileName(dataDirPath);
			LogMessage("Finished converting sample " + sample);
			// Only finished samples are counted; skipped and failed samples are not.
			m_sampleCount++;
		}
				internal void LogSampleConversionSkipped(string dataDirPath)
		{
			string sample = System.IO.Path.GetFileName(dataDirPath);
         LogMessage("Skipped (previously converted) sample " + sample);
		}
		internal void LogSampleConversionSkipped_IncompleteAcq(string dataDirPath)
		{
			string sample = System.IO.Path.GetFileName(dataDirPath);
         LogMessage("Skipped (not fully acquired) sample " + sample);
		}


		/// <summary>
		/// Logs the exception, including inner exception if present
		/// </summary>
		/// <param name="e">Exception to log</param>
		internal void LogException(Exception e)
		{
			LogMessage("ERROR: " + e.Message);
			LogMessage("Stack trace: " + e.StackTrace);
			if (e.InnerException != null)
			{
				LogMessage("Inner Exception: " + e.InnerException.Message);
				LogMessage("Stack trace: " + e.InnerException.StackTrace);
			}
		}

		/// <summary>
		/// Closes the log file and saves data to it
		/// </summary>
		internal void Close()
		{
			m_tw.Flush();
			m_tw.Close();
		}

		private void LogMessage(string msg)
		{
			lock (m_lockObj)
			{
				// Each line is prefixed with a local timestamp to the millisecond, followed by two
				// spaces.
				msg = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.fff  ") + msg;
				m_tw.WriteLine(msg);
			}
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			System.GC.SuppressFinalize(this);
			Dispose(true);
		}

		/// <summary>
		/// This method is called by the public Dispose() method. 
		/// If disposing equals true, the method has been called directly or indirectly 
		/// by a user's code. Managed and unmanaged resources can be disposed.
		/// </summary>
		/// <param name="disposing"></param>
		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposing closes the log the same way Convert's finally block does.
				Close();
			}
		}
	}

}
