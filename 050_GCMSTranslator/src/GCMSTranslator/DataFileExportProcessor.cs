/*
 * Translates acquisition folders whose names end in .D into output data files written through an
 * IBaseDataWriter. ProcessListOfDataMSFiles walks the folder arguments. In each .D,
 * GetAllSignalFileNames sorts .MS and .CH files. AnalyzeMSDataFiles opens the MS files into the
 * shared dataMsFile and dataSimMsFile fields, and the .CH files are classified by their first four
 * bytes and opened into the sorted GCDataFiles list. GenerateArcherDataFile then writes one sample
 * per GC signal, and at least one sample, with MS data only in the first. Sample metadata is
 * layered from pre_post.ini, a RegFileReader pass, the MS header and the GC headers; some later
 * sources overwrite fields, while others fill only fields still at their default text. The shared
 * fields are reset for each .D, so folders are translated one after another on one instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Globalization;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.MSDChem;

using GCMSTranslator.Properties;

namespace GCMSTranslator
{
	internal partial class DataFileExportProcessor
	{     
		/// <summary>
		/// Custom sample attribute name; it is also the pre_post.ini POSTRUN key that supplies its
		/// value.
		/// </summary>
		internal const string CustSampAttrTuneName = "TuneName";
		internal const string CustSampAttrTunePath = "TunePath";
		/// <summary>
		/// Attribute name for the tune date, whose value comes from the differently named ini key
		/// "TuneDate".
		/// </summary>
		internal const string CustSampAttrTuneDateStamp = "TuneDateStamp";
		/// <summary>
		/// Attribute name whose value is read from the ini key Sequence/SeqFileName.
		/// </summary>
		internal const string CustSampAttrSequenceFileName = "SequencePath";
		string m_strXMLOutputFile;
		string m_strArcherDataSchema; 
		/// <summary>
		/// When empty, GenerateArcherPathFile writes output next to the source .D.
		/// </summary>
		string m_strOutputDir;
		bool m_bKeepXMLOutputFile;
		bool m_bMZDataFileOnly;
		List<string> m_strFolders;
		IReportTranslationProgress reportProgress;

		/// <summary>
		/// Maps upper-case run-type keywords to sample-type names. Lookups upper-case the key
		/// first, so "spike" maps to "Matrix", and any keyword not listed passes through unchanged.
		/// </summary>
		Dictionary<string,string> m_RunTypeToSampleType;
		/// <summary>
		/// These four defaults also act as sentinels: later steps compare a field against them to
		/// decide whether it is still unassigned. A real value that equals a sentinel's text counts
		/// as unassigned and may be replaced.
		/// </summary>
		const string DEFAULT_SAMPLE_NAME = "Sample Run on ChemStation";
		const string DEFAULT_USER_NAME = "MassHunter GC/MS Translator";
		const string DEFAULT_METHOD_NAME_PATH = "MassHunter GC/MS Translator";
		const string DEFAULT_VIAL = "Unknown Vial";

		/// <summary>
		/// One opened GC signal file with its decoded ordinal and signal name. It is used as both
		/// key and value of a SortedList, so CompareTo fixes the order in which detectors become
		/// samples, and index 0 is the sample that also carries the MS data.
		/// </summary>
		internal class GCFileListMember : IComparable<GCFileListMember>
		{
			IChemStationDataFile	dataFile;
			int						i32SignalOrdinal;
			string					strSignalName;
			string					strDataFileName;
			internal IChemStationDataFile DataFile
			{
				get
				{
					return this.dataFile;
				}
			}
			internal int SignalOrdinal
			{
				get
				{
					return this.i32SignalOrdinal;
				}
			}
			internal string SignalName
			{
				get
				{
					return this.strSignalName;
				}
			}
			internal string DataFileName
			{
				get
				{
					return this.strDataFileName;
				}
			}
			/// <summary>
			/// Stores the values as given; the reader is expected to be already open.
			/// </summary>
			internal GCFileListMember(string strDataFileName, IChemStationDataFile dataFile, int i32SignalOrdinal, string strSignalName)
			{
				this.strDataFileName	= strDataFileName	;
				this.dataFile			= dataFile			;
				this.i32SignalOrdinal	= i32SignalOrdinal	;
				this.strSignalName		= strSignalName		;
			}

			/// <summary>
			/// Orders by ordinal, then by a culture-sensitive compare of signal names, then by an
			/// ordinal compare of file names. For example FID1A (1,"A") &lt; FID1B (1,"B") &lt;
			/// FID2A (2,"A"). It returns 0 only when all three match, which within one folder means
			/// the same file.
			/// </summary>
			public int CompareTo(GCFileListMember other)
			{
				if(this.i32SignalOrdinal < other.i32SignalOrdinal)
				{
					return -1;
				}
				if(this.i32SignalOrdinal > other.i32SignalOrdinal)
				{
					return 1;
				}
				int iNameOrder = this.strSignalName.CompareTo(other.strSignalName);
				if(0 != iNameOrder)
				{
					return iNameOrder;
				}
				return string.CompareOrdinal(this.strDataFileName, other.strDataFileName);
			}
		} // end of "class GCFileListMember".
		/// <summary>
		/// Reused across .D folders. GenerateArcherDataFile creates it once and clears it on each
		/// later call.
		/// </summary>
		SortedList<GCFileListMember, GCFileListMember>	GCDataFiles;
		/// <summary>
		/// Scan file opened by AnalyzeMSDataFiles, read by DetermineInstrumentName and
		/// ProcessMSDataFiles, then closed and set to null once translated.
		/// </summary>
		MSDChemDataMSFile								dataMsFile;
		MSDChemDataMSFile								dataSimMsFile;

		/// <summary>
		/// Win32 ANSI ini reader bound by P/Invoke; it copies at most nSize characters into
		/// lpReturnedString and returns the count copied.
		/// </summary>
		[DllImport("KERNEL32.DLL",
			EntryPoint = "GetPrivateProfileStringA",
			CharSet = CharSet.Ansi,
			ExactSpelling = false,
			CallingConvention = CallingConvention.StdCall)]
		private static extern uint GetPrivateProfileString(
								string lpAppName,
								string lpKeyName,
								string lpDefault,
								StringBuilder lpReturnedString,
								int nSize,
								string lpFileName);

		/// <summary>
		/// Each strFolders entry is either a .D folder or a parent folder whose child .D folders
		/// are translated.
		/// </summary>
		public DataFileExportProcessor(
					string strXMLOutputFile,
					string strArcherDataSchema,
					string strOutputDir,
					bool bKeepXMLOutputFile,
					bool bMZDataFileOnly,
					List<string>  strFolders,
					IReportTranslationProgress reportProgress)
        {
			m_strXMLOutputFile		= strXMLOutputFile;
			m_strArcherDataSchema	= strArcherDataSchema;
			m_strOutputDir			= strOutputDir;
			m_bKeepXMLOutputFile	= bKeepXMLOutputFile;
			m_bMZDataFileOnly		= bMZDataFileOnly;
			m_strFolders			= strFolders;
			this.reportProgress		= reportProgress;
			MakeRunTypeMapping();
		}

		void MakeRunTypeMapping()
		{
			// The capacity of 20 covers the 16 entries. A repeated key in Add would throw here,
			// during construction.
			this.m_RunTypeToSampleType = new Dictionary<string,string>(20);
			this.m_RunTypeToSampleType.Add("BFB",			"TuneCheck");
			this.m_RunTypeToSampleType.Add("CALIBRATOR",	"Calibration");
			this.m_RunTypeToSampleType.Add("CUTOFF",		"Calibration");
			this.m_RunTypeToSampleType.Add("DAILYCAL",		"CC");
			this.m_RunTypeToSampleType.Add("DFTPP",			"TuneCheck");
			this.m_RunTypeToSampleType.Add("DUPLICATE",		"MatrixDup");
			this.m_RunTypeToSampleType.Add("GENCONT",		"QC");
			this.m_RunTypeToSampleType.Add("HICONT",		"QC");
			this.m_RunTypeToSampleType.Add("LOWCONT",		"QC");
			this.m_RunTypeToSampleType.Add("MEDCONT",		"QC");
			this.m_RunTypeToSampleType.Add("NEGATIVE",		"Blank");
			this.m_RunTypeToSampleType.Add("NON SPIKE",		"MatrixBlank");
			this.m_RunTypeToSampleType.Add("REARCAL",		"Calibration");
			this.m_RunTypeToSampleType.Add("REARSAMP",		"Sample");
			this.m_RunTypeToSampleType.Add("SPECIMEN",		"Sample");
			this.m_RunTypeToSampleType.Add("SPIKE",			"Matrix");
		}

		/// <summary>
		/// Arguments are handled in list order. TranslationSessionDone is reported once after all
		/// of them, and an exception from any folder stops the loop before that report.
		/// </summary>
		public void ProcessListOfDataMSFiles() 
		{
			int iIndex;
			for(iIndex = 0; iIndex < m_strFolders.Count; iIndex++)
			{
				this.ProcessOneFileArgument(m_strFolders[iIndex]);
			}
			reportProgress.TranslationSessionDone();
		}

		private void ProcessOneFileArgument(string strFileArgument)
		{
			string[] dotDFolders;
			// An argument ending in .D (any case) is one acquisition. Anything else is scanned for
			// immediate subfolders, and only those ending in .D are translated.
			if(strFileArgument.ToUpper().EndsWith(@".D"))
			{
				dotDFolders = new string[]{strFileArgument};
			}
			else
			{
				dotDFolders = Directory.GetDirectories(strFileArgument);
				if(null == dotDFolders)
				{
					return;
				}
			}
			// The count passed in includes any subfolders that are later skipped because they do
			// not end in .D.
			reportProgress.TranslationSessionBegin(dotDFolders.Length);
			foreach(string thisDotD in dotDFolders)
			{
				string thisDotDUpper = thisDotD.ToUpper();
				if(thisDotDUpper.EndsWith(@".D"))
				{
					string strFileNameMSScan;
					string strFileNameMSSIM;
					List<string> strFileNamesOtherMSSignals;
					List<string> strFileNamesGCSignals;
					int iSignalFileCount = GetAllSignalFileNames(thisDotD, out strFileNameMSScan, out strFileNameMSSIM, out strFileNamesOtherMSSignals, out strFileNamesGCSignals);
					// Folders with no .MS or .CH file are skipped before TranslationStarted, so
					// they receive no rank and no success report.
					if(0 == iSignalFileCount)
					{
						continue; // Nothing to translate here.
					}

					// The rank returned here pairs this folder's success report with its start
					// report.
					int iTranslationRank = reportProgress.TranslationStarted(thisDotD);
					string strTranslationActivityComment;
					GenerateArcherDataFile(thisDotD, strFileNameMSScan, strFileNameMSSIM,
									strFileNamesOtherMSSignals, strFileNamesGCSignals,
									out strTranslationActivityComment);
					// The comment passed on is null unless MS translation reported out-of-order
					// retention times or a missing SIM method.
					reportProgress.TranslationSucceeded(iTranslationRank, strTranslationActivityComment);
				}
			}
		}

		private static bool IsDefaultSampleName(Sample sample)
		{
			// Culture-sensitive and case-sensitive compare against the placeholder name.
			return (string.Compare(sample.SampleName, DEFAULT_SAMPLE_NAME) == 0);
		}

		private static bool IsEmptySampleName(Sample sample)
		{
			return (string.IsNullOrEmpty(sample.SampleName));
		}

		private static bool SampleNameHasBeenAssigned(Sample sample)
		{
			// A name counts as assigned only when it is neither null/empty nor the placeholder.
			// The MS and GC steps replace the name only while this is false, so the first source
			// with a name wins.
			return (!IsDefaultSampleName(sample) && !IsEmptySampleName(sample));
		}

		// Gets the .CH GC file
		private IChemStationDataFile Analyze5890GCInputFile(string thisDotD, string strMyFile, out int iSignalOrdinal, out string strSignalName, int i32FileSubType)
		{
			// The subtype code comes from ChromatographFileType's header check. Only this reader
			// takes one; the 6890 and 7890 readers are built without it.
			GC5890DataFile gc5890in;
			String strMyFilePath;
			gc5890in = new GC5890DataFile(i32FileSubType);
			strMyFilePath = Path.Combine(thisDotD, strMyFile);
			gc5890in.OpenRead(strMyFilePath);

			// Ordinal and signal name come from the relative file name, e.g. "FID1A.CH" gives 1
			// and "A", and they become the GCFileListMember sort key.
			DecodeGCFileName(strMyFile, out iSignalOrdinal, out strSignalName);

			return gc5890in;
		}

		private IChemStationDataFile Analyze6890GCInputFile(string thisDotD, string strMyFile, out int iSignalOrdinal, out string strSignalName)
		{
			// Same flow as the 5890 variant: open the file inside the .D, then decode its name.
			GC6890DataFile gc6890in;
			String strMyFilePath;
			gc6890in = new GC6890DataFile();
			strMyFilePath = Path.Combine(thisDotD, strMyFile);
			gc6890in.OpenRead(strMyFilePath);

			DecodeGCFileName(strMyFile, out iSignalOrdinal, out strSignalName);

			return gc6890in;
		}

		private IChemStationDataFile Analyze7890GCInputFile(string thisDotD, string strMyFile, out int iSignalOrdinal, out string strSignalName)
		{
			// Same flow as the 6890 variant, using the 7890 reader.
			GC7890DataFile gc7890in;
			String strMyFilePath;
			gc7890in = new GC7890DataFile();
			strMyFilePath = Path.Combine(thisDotD, strMyFile);
			gc7890in.OpenRead(strMyFilePath);

			DecodeGCFileName(strMyFile, out iSignalOrdinal, out strSignalName);

			return gc7890in;
		}

		/// <summary>
		/// Update a sample attribute, if it exists, or add it to the list if it doesn't exist.
		/// </summary>
		/// <param name="customAttributes">List of sample attributes to search.</param>
		/// <param name="name">Name of the sample attribute to find.</param>
		/// <param name="value">Value of the sample attribute to update/create.</param>
		private void UpdateSampleAttribute(List<SampleCustomAttribute> customAttributes, string name, string value)
		{
			SampleCustomAttribute sca;
			sca = ContainsSampleAttribute(customAttributes, name);
			if(null == sca)
			{
				SampleCustomAttribute sampleAttribute = new SampleCustomAttribute();
				sampleAttribute.AttributeName = name;
				sampleAttribute.AttributeValue = value;
				// The prefix is the 1-based position at insertion. The three seeded attributes get
				// "1", "2" and "3", and the next new name gets "4". Updating an existing attribute
				// keeps its prefix.
				sampleAttribute.SystemNamePrefix = (customAttributes.Count + 1).ToString();
				customAttributes.Add(sampleAttribute);
			}
			else
			{
				sca.AttributeValue = value;
			}
		} // end of "UpdateSampleAttribute(()".

		private SampleCustomAttribute ContainsSampleAttribute(List<SampleCustomAttribute> customAttributes, string name)
		{
			// Linear search with a culture-sensitive, case-sensitive compare. It returns the first
			// match or null.
			foreach(SampleCustomAttribute sca in customAttributes)
			{
				if(0 == string.Compare(sca.AttributeName, name))
				{
					return sca;
				}
			}
			return null;
		}

		/// <summary>
		/// Generate a full set of Archer contents "this.xml" and "data.xml"
		/// from the translated contents of one .D (which might include several detectors).
		/// </summary>
		/// <param name="strMSDChemSourceDotD">Path of the .D folder to be translated</param>
		/// <param name="strMSScanFileName">File name of the MS Scan data</param>
		/// <param name="strMSSIMFileName">File name of the MS SIM data</param>
		/// <param name="strOtherMSFileNames">MS filenames (excluding MS scan and SIM)</param>
		/// <param name="strOtherSignalFileNames">GC filenames</param>
		private void GenerateArcherDataFile(string strMSDChemSourceDotD, 
											string strMSScanFileName, string strMSSIMFileName,
											List<string> strOtherMSFileNames, List<string> strOtherSignalFileNames,
											out string strTranslationActivityComment)
		{
			// Stays null unless MS translation flags something. If both flags are raised, the
			// SIM-method message set later replaces the retention-time message.
			strTranslationActivityComment = null;

			// There are two descriptions for a single file, as you need to know about the
			// source *and* the destination.  We have to tell the BaseDataWriter where the
			// file came from in the reporting process, *and* we need the BaseDataWriter to
			// know where the destination is so it knows where to write the translated file.
			string destinationFile					  = GenerateArcherPathFile(strMSDChemSourceDotD);
			// Clearing stops readers from the previous .D from being written again for this one.
			if(null == this.GCDataFiles)
			{
				this.GCDataFiles  = new SortedList<GCFileListMember, GCFileListMember>();
			}
			else
			{
				this.GCDataFiles.Clear();
			}

			// This must run before DetermineInstrumentName and the sample loop, because both read
			// the dataMsFile field it sets.
			AnalyzeMSDataFiles(strMSDChemSourceDotD, strMSScanFileName, strMSSIMFileName, strOtherMSFileNames);

			foreach(string strMyFileInDotDUpper in strOtherSignalFileNames)
			{
				// The name keeps its case: it is the file that is opened (file names are case
				// sensitive on Linux).
				string newPath				= strMyFileInDotDUpper;
				string strMyDotDRelativeFile= newPath;
				int i32FileSubType;
				// The type check opens the full path returned by Directory.GetFiles. It returns
				// null for an unrecognized header or an IOException on open, and such files match
				// none of the branches below and are skipped.
				Type fileType				= this.ChromatographFileType (newPath, out i32FileSubType);
				try
				{
					// The name is reduced to its file part because the Analyze methods combine it
					// again with the .D folder path.
					strMyDotDRelativeFile = Path.GetFileName(newPath);
				}
				catch(System.ArgumentException)
				{
					// Do nothing - keep the full path.
				}
				if(typeof(GC5890DataFile) == fileType)
				{
					int iSignalOrdinal;
					string strSignalName;
					IChemStationDataFile gc5890FileInput = this.Analyze5890GCInputFile(strMSDChemSourceDotD, strMyDotDRelativeFile, out iSignalOrdinal, out strSignalName, i32FileSubType);
					GCFileListMember gml5890 = new GCFileListMember(strMyDotDRelativeFile, gc5890FileInput, iSignalOrdinal, strSignalName);
					// SortedList.Add throws on a duplicate key. The key also compares the file
					// name, so two GC files that decode to the same ordinal and signal name
					// still get distinct keys.
					GCDataFiles.Add(gml5890, gml5890);
				}
				else if(typeof(GC6890DataFile) == fileType)
				{
					int iSignalOrdinal;
					string strSignalName;
					IChemStationDataFile gc6890FileInput = this.Analyze6890GCInputFile(strMSDChemSourceDotD, strMyDotDRelativeFile, out iSignalOrdinal, out strSignalName);
					GCFileListMember gml6890 = new GCFileListMember(strMyDotDRelativeFile, gc6890FileInput, iSignalOrdinal, strSignalName);
					GCDataFiles.Add(gml6890, gml6890);
				}
				else if(typeof(GC7890DataFile) == fileType)
				{
					int iSignalOrdinal;
					string strSignalName;
					IChemStationDataFile gc7890FileInput = this.Analyze7890GCInputFile(strMSDChemSourceDotD, strMyDotDRelativeFile, out iSignalOrdinal, out strSignalName);
					GCFileListMember gml7890 = new GCFileListMember(strMyDotDRelativeFile, gc7890FileInput, iSignalOrdinal, strSignalName);
					GCDataFiles.Add(gml7890, gml7890);
				}
			}

			// A new writer is made for each .D; CreateDataFile must be called before
			// BeginStoringData.
			IBaseDataWriter baseDataWriter = new BaseDataWriter();
			baseDataWriter.GenerateChecksum = true;
			baseDataWriter.CreateDataFile(destinationFile, m_strArcherDataSchema, false);

			// The contents header time comes from the MS file header. A folder with only GC files
			// gets the current UTC time here; each sample's own AcqTime is set later from its GC
			// header.
			DateTime dateTimeOfAcquisition;
			if(this.dataMsFile != null)
			{
				if(this.dataMsFile.UsesExtendedHeaderFormat)
				{
					dateTimeOfAcquisition = this.dataMsFile.GetExtendedHeaderTime();
				}
				else
				{
					dateTimeOfAcquisition = ToDateTime(this.dataMsFile.GetStandardHeaderTime());
				}
			}
			else
			{
				dateTimeOfAcquisition = DateTime.UtcNow;
			}

			// pre_post.ini is read from inside the .D, both for the instrument name and for each
			// sample's metadata.
			string strPrePostIniFile = Path.Combine(strMSDChemSourceDotD, @"pre_post.ini");
			string strInstrumentName = DetermineInstrumentName(strPrePostIniFile);
			Contents contents = SetUpContents(strInstrumentName, dateTimeOfAcquisition);
			
			baseDataWriter.BeginStoringData(contents);

			// At least one pass, so an MS-only folder still yields one sample. Three GC files give
			// three samples (MS data goes with the first), and zero GC files give one.
			int iEnoughLoops = Math.Max(1, this.GCDataFiles.Count);
			for(int ii = 0; ii < iEnoughLoops; ii++)
			{
				Sample sampleInformation;
				List<SampleCustomAttribute> customSampleAttributes;
				// A fresh Sample on every pass, so metadata read for one detector does not carry
				// into the next; each pass rebuilds it from the ini file and the RegFileReader.
				sampleInformation = new Sample();
				sampleInformation.SampleName = DEFAULT_SAMPLE_NAME;
				sampleInformation.DataFileNamePath = destinationFile;
				sampleInformation.AcqMethodNamePath = DEFAULT_METHOD_NAME_PATH;
				sampleInformation.SamplePosition = DEFAULT_VIAL;

				customSampleAttributes = new List<SampleCustomAttribute>();

				// Seeded empty so that these three attributes always exist, in this order, with
				// prefixes 1 to 3, before later steps fill them.
				UpdateSampleAttribute(customSampleAttributes, "Expected Barcode", string.Empty);
				UpdateSampleAttribute(customSampleAttributes, "Sample Amount", string.Empty);
				UpdateSampleAttribute(customSampleAttributes, "Vial", string.Empty);

				IonPolarity ionPolarity;
				// The ini is read on every pass, but the ion polarity it yields is used only on
				// the first pass, by the MS translation.
				ProcessPrePostIni(strMSDChemSourceDotD, strPrePostIniFile, sampleInformation, customSampleAttributes, out ionPolarity);
				GetSampleInformationFromDOP(
							strMSDChemSourceDotD,
							contents, sampleInformation, customSampleAttributes);

				// MS data is translated only on pass 0. ProcessMSDataFiles closes the MS files and
				// clears dataMsFile, so it could not run again for a later detector.
				if(0 == ii)
				{
					// Process MS Data, noting whether it is non-monotonic (jumping around in time).
					// Process only once (not per detector).
					bool bAllPointsInRetentionTimeOrder = true; // assume true, but test each time.
					bool bEmbeddedSIMMethodFound;
					bool bSIMAcquisitionPerformed;
					ProcessMSDataFiles(baseDataWriter, strMSScanFileName, 
						sampleInformation, customSampleAttributes, ionPolarity,
						ref bAllPointsInRetentionTimeOrder, out bSIMAcquisitionPerformed, out bEmbeddedSIMMethodFound);
					// The engine clears this ref flag when scans are not in retention-time order.
					if(!bAllPointsInRetentionTimeOrder)
					{
						strTranslationActivityComment = Resources.IDS_NON_MONOTONICALLY_INCREASING_RT;
					}
					if(bSIMAcquisitionPerformed && !bEmbeddedSIMMethodFound)
					{
						strTranslationActivityComment = Resources.IDS_SIM_METHOD_MISSING;
					}
				}

				// Process GC data (multiple detectors).  For each iteration, we base the sample on the source .CH file.
				if(ii < this.GCDataFiles.Count)
				{
					if(this.GCDataFiles.Keys[ii].DataFile is GC5890DataFile)
					{
						Process5890GCFile(ii, this.GCDataFiles, baseDataWriter, sampleInformation, customSampleAttributes);
					}
					else if(this.GCDataFiles.Keys[ii].DataFile is GC6890DataFile)
					{
						Process6890GCFile(ii, this.GCDataFiles, baseDataWriter, sampleInformation, customSampleAttributes);
					}
					else if(this.GCDataFiles.Keys[ii].DataFile is GC7890DataFile)
					{
						Process7890GCFile(ii, this.GCDataFiles, baseDataWriter, sampleInformation, customSampleAttributes);
					}
				}

				// Copied to an array only after every step has finished updating the list.
				sampleInformation.CustomAttributes = customSampleAttributes.ToArray();
				// A dilution factor of zero, such as from Multiplier=0 in the ini, is written as
				// 1.0 instead.
				if(0 == sampleInformation.DilutionFactor)
				{
					sampleInformation.DilutionFactor = 1.0;
				}

				// The first pass writes the sample and later passes append, giving one sample
				// entry per detector in the output.
				if(0 == ii)
				{
					baseDataWriter.WriteSample(sampleInformation);
				}
				else
				{
					baseDataWriter.AppendSample(sampleInformation);
				}
			}

			/* now wrap it up! */
			baseDataWriter.EndStoringData();
		}

		/// <summary>
		/// A RegFileReader over the .D fills the shared Contents and this Sample in place. The time
		/// it returns is discarded, and the Contents is the same object already given to
		/// BeginStoringData.
		/// </summary>
		private void GetSampleInformationFromDOP(
					string strMSDChemSourceDotD,
					Contents contents,
					Sample sample,
					List<SampleCustomAttribute> samparray)
		{
			RegFileReader rr = new RegFileReader(strMSDChemSourceDotD, "dummy-output-file-name");
			DateTime sampleInfoTime = default(DateTime);
			rr.PopulateContentsXML(ref contents, ref sampleInfoTime);
			rr.PopulateSampleInformation(ref sample);
		}

		private string DetermineInstrumentName(string strPrePostIniFile)
		{
			// Precedence: the ini POSTRUN "Instrument Name", then the MS scan header, then the SIM
			// header, then GC headers in sort order. The first non-empty value wins.
			string strInstrumentName = GetIniString("POSTRUN", "Instrument Name", string.Empty, strPrePostIniFile);
			if(!string.IsNullOrEmpty(strInstrumentName))
			{
				return strInstrumentName;
			}

			string strBaseName;
			if(this.dataMsFile != null)
			{
				strBaseName = this.dataMsFile.InstrumentName;
				if(!string.IsNullOrEmpty(strBaseName))
				{
					return strBaseName;
				}
			}

			if(this.dataSimMsFile != null)
			{
				strBaseName = this.dataSimMsFile.InstrumentName;
				if(!string.IsNullOrEmpty(strBaseName))
				{
					return strBaseName;
				}
			}

			for(int ii = 0; ii < this.GCDataFiles.Count; ii++)
			{
				strBaseName = this.GCDataFiles.Keys[ii].DataFile.InstrumentName;
				if(!string.IsNullOrEmpty(strBaseName))
				{
					return strBaseName;
				}
			}
			// Fixed fallback used when no source names an instrument.
			return @"WJB";
		}
		
		/// <summary>
		/// Open the MSD Chem MS data files, not forgetting to close them when we are done.
		/// </summary>
		/// <param name="thisDataMS">File name of the MSD Chem MS data file.</param>
		/// <param name="thisDataSimMS">File name of the SIM data file.</param>
		/// <param name="otherMSFiles">Other file names.</param>
		private void AnalyzeMSDataFiles(string strMSDChemSourceDotD, String thisDataMS, string thisDataSimMS, List<string> otherMSFiles)
		{
			// Reset first, so a .D without a scan file leaves dataMsFile null, and
			// ProcessMSDataFiles then skips MS translation.
			this.dataMsFile = null;
			if(null == thisDataMS)
			{
				return;
			}
			string strMyMsDataFile = Path.Combine(strMSDChemSourceDotD, thisDataMS);
			if(null == strMyMsDataFile)
			{
				return;
			}

			this.dataMsFile = new MSDChemDataMSFile();
			if(!this.dataMsFile.OpenRead(strMyMsDataFile))
			{
				return;
			}

			// The SIM file is considered only after the scan file has opened.
			this.dataSimMsFile = null;
			if(thisDataSimMS != null)
			{
				this.dataSimMsFile = new MSDChemDataMSFile();
				string strMyMsSimDataFile = Path.Combine(strMSDChemSourceDotD, thisDataSimMS);
				this.dataSimMsFile.OpenRead(strMyMsSimDataFile);
			}
		}

		public static string GetIniString(string sectionName, string keyName, string defaultValue, string iniFileName)
		{
			// The buffer capacity, 255, is also the size passed to the profile reader.
			StringBuilder sbIniText = new StringBuilder(255);
			Agilent.MassSpectrometry.MSDChem.Method.GetPrivateProfileString(sectionName, keyName, defaultValue, sbIniText, 255, iniFileName);
			return sbIniText.ToString();
		}

		// We assume here that no instrument in the world outputs UTF-8, ASCII text only.
		private void ProcessPrePostIni(string strThisDotD, string strPrePostIniFile, Sample sample, List<SampleCustomAttribute> samparray, out IonPolarity ionPol)
		{
			// Polarity defaults to positive. Without a pre_post.ini nothing else on the sample is
			// touched here.
			ionPol = IonPolarity.Positive;
			if(!File.Exists(strPrePostIniFile))
			{
				return;
			}

			string strSampleAmount  = GetIniString("POSTRUN",  "SampleAmount"         , string.Empty      , strPrePostIniFile);
			string strMultiplier    = GetIniString("POSTRUN",  "Multiplier"           , "1.0"              , strPrePostIniFile);
			string strTuneName		= GetIniString("POSTRUN",  CustSampAttrTuneName   , string.Empty       , strPrePostIniFile);
			string strTunePath		= GetIniString("POSTRUN",  CustSampAttrTunePath   , string.Empty       , strPrePostIniFile);
			string strTuneDate		= GetIniString("POSTRUN",  "TuneDate"             , string.Empty       , strPrePostIniFile);
			string strPolarity      = GetIniString("POSTRUN",  "CIPolarity"           , string.Empty       , strPrePostIniFile);
			string strSeqRunType    = GetIniString("Sequence", "RunType"              , string.Empty       , strPrePostIniFile);
			// The run type is mapped through m_RunTypeToSampleType: "BFB" becomes "TuneCheck",
			// while an absent key gives an empty string, which passes through unchanged.
			sample.SampleType		= this.MassHunterKeyword(strSeqRunType);
			string strSequenceName  = GetIniString("Sequence", "SeqFileName"          , string.Empty       , strPrePostIniFile);
			if(!string.IsNullOrEmpty(strSequenceName))
			{
				this.UpdateSampleAttribute(samparray, CustSampAttrSequenceFileName, strSequenceName);
			}
			string strCalibrationLevel = GetIniString("Sequence", "Level_ID"       , string.Empty       , strPrePostIniFile);
			if(!string.IsNullOrEmpty(strCalibrationLevel))
			{
				sample.CalibLevelName = strCalibrationLevel;
			}

			// MiscInfo is used only when the sample has no comments yet.
			if(string.IsNullOrEmpty(sample.Comments))
			{
				string strComments      = GetIniString("POSTRUN",  "MiscInfo"          , string.Empty       , strPrePostIniFile);
				sample.Comments = strComments;
			}

			double dDil;
			int iPolarity;

			// The number is parsed with the invariant culture, so a point is always the decimal
			// mark whatever the machine's culture.
			if(System.Double.TryParse(strMultiplier, NumberStyles.Float, CultureInfo.InvariantCulture, out dDil))
			{
				// The ini default is "1.0". A value such as "2,5" fails to parse and the factor
				// falls back to 1.0.
				sample.DilutionFactor = dDil;
			}
			else
			{
				sample.DilutionFactor = 1.0;
			}
				
			// UserName default, until a data file supplies one.
			sample.UserName = DataFileExportProcessor.DEFAULT_USER_NAME;

			// This parse uses the current culture, unlike the multiplier parse. An amount that
			// parses as 0 leaves the seeded empty attribute, and a non-zero amount is stored as
			// the original ini text.
			if(!string.IsNullOrEmpty(strSampleAmount))
			{
				double dAmount = 0.0;
				if(System.Double.TryParse(strSampleAmount, out dAmount))
				{
					if(0.0 != dAmount)
					{
						UpdateSampleAttribute(samparray, @"Sample Amount", strSampleAmount);
					}
				}
			}

			// Tune values become attributes only when present, so a missing key never overwrites
			// an existing value with empty text.
			if(!string.IsNullOrEmpty(strTuneName))
			{
				UpdateSampleAttribute(samparray, CustSampAttrTuneName, strTuneName);
			}
			if(!string.IsNullOrEmpty(strTunePath))
			{
				UpdateSampleAttribute(samparray, CustSampAttrTunePath, strTunePath);
			}
			if(!string.IsNullOrEmpty(strTuneDate))
			{
				UpdateSampleAttribute(samparray, CustSampAttrTuneDateStamp, strTuneDate);
			}

			// CIPolarity 0 gives Positive, 1 Negative and 2 Mixed. Any other number, or text that
			// does not parse, leaves Positive.
			if(System.Int32.TryParse(strPolarity, out iPolarity))
			{
				if(0 == iPolarity)
				{
					ionPol = IonPolarity.Positive;
				}
				else if(1 == iPolarity)
				{
					ionPol = IonPolarity.Negative;
				}
				else if(2 == iPolarity)
				{
					ionPol = IonPolarity.Mixed;
				}
				else
				{
					ionPol = IonPolarity.Positive;
				}
			}
		} // end of "ProcessPrePostIni(()".

		private string MassHunterKeyword(string strMSDChemStationKeyword)
		{
			string strMassHunterTerm;
			// The lookup key is upper-cased; on a miss the original, un-upper-cased keyword is
			// returned.
			if(!this.m_RunTypeToSampleType.TryGetValue(strMSDChemStationKeyword.ToUpper(), out strMassHunterTerm))
			{
				return strMSDChemStationKeyword;
			}
			return strMassHunterTerm;
		}

		private Contents SetUpContents(string strInstrumentName, DateTime dateTimeOfAcquisition)
		{
			// Fills the fixed chromatographic GC header fields. GetSampleInformationFromDOP later
			// receives the same object and may change it.
			Contents contents = new Contents();

			// The .XML schema's Instrument "header" tag is where this information
			// gets placed:
			contents.AcquiredTime		= dateTimeOfAcquisition;
			contents.InstrumentName		= strInstrumentName;
			contents.MeasurementType	= MeasurementType.Chromatographic;
			contents.SeparationTechnique= SeparationTechnique.GC;
			return contents;
		}
		
		// Create a list of all signal files we find, so we can process them appropriately.
		private int GetAllSignalFileNames(
									string thisDotD,
									out string strFileNameMSScan, out string strFileNameMSSIM,
									out List<string> strFileNamesOtherMSSignals,
									out List<string> strFileNamesGCSignals)
		{
			// Every .MS and .CH file adds one to the count. data.ms and msd1.ms both set the scan
			// name, and whichever is enumerated last wins. datasim.ms sets the SIM name, and other
			// .MS files are kept as full paths. A folder holding data.ms and FID1A.CH returns 2.
			strFileNameMSScan			= null;
			strFileNameMSSIM			= null;
			strFileNamesOtherMSSignals	= new List<string>();
			strFileNamesGCSignals		= new List<string>();
			int iSignalDataFileCount = 0;

			foreach(string strMyFileInDotDUpper in Directory.GetFiles(thisDotD))
			{
				if(IsMSDChemDataFile(strMyFileInDotDUpper))
				{
					string strMyDotDRelativeFile = Path.GetFileName(strMyFileInDotDUpper);
					// Names are compared case-insensitively, so DATA.MS and data.ms are treated
					// alike.
					if(0 == string.Compare(strMyDotDRelativeFile, "data.ms", true))
					{
						strFileNameMSScan		= strMyDotDRelativeFile;
					}
					else if(0 == string.Compare(strMyDotDRelativeFile, "datasim.ms", true))
					{
						strFileNameMSSIM		= strMyDotDRelativeFile;
					}
					else if(0 == string.Compare(strMyDotDRelativeFile, "msd1.ms", true)) // SIM data file, masquerading as a MS Scan file.
					{
						strFileNameMSScan = strMyDotDRelativeFile;
					}
					else
					{
						if(null == strFileNamesOtherMSSignals)
						{
							strFileNamesOtherMSSignals = new List<string>();
						}
						// Other MS files keep their full path, unlike the scan and SIM names,
						// which are reduced to file names.
						strFileNamesOtherMSSignals.Add(strMyFileInDotDUpper); 
					}
					iSignalDataFileCount++;
				}
				if(IsGCChemDataFile(strMyFileInDotDUpper))
				{
					if(null == strFileNamesGCSignals)
					{
						strFileNamesGCSignals = new List<string>();
					}
					// GC files keep their full path; GenerateArcherDataFile opens it for the type
					// check and then reduces it to the file name.
					strFileNamesGCSignals.Add(strMyFileInDotDUpper); 
					iSignalDataFileCount++;
				}
			}
			return iSignalDataFileCount;
		}

		private bool IsGCChemDataFile(string strMyFile)
		{
			// Extension test by upper-case suffix, so "x.ch" matches as well.
			return strMyFile.ToUpper().EndsWith(@".CH");
		}

		private bool IsMSDChemDataFile(string strMyFile)
		{
			return strMyFile.ToUpper().EndsWith(@".MS");
		}

		private void Process5890GCFile(	
									int i32ListIndex,
									SortedList<GCFileListMember, GCFileListMember> gc5890files,
									IBaseDataWriter iWriter,
									Sample sample,
									List<SampleCustomAttribute> customSampleAttributes)
		{
			// Process GC Data
			GCFileListMember gml		= gc5890files.Keys[i32ListIndex];
			// The `as` cast matches the type chosen in GenerateArcherDataFile from the same reader
			// object. The signal goes to the writer first, labelled "5890" with its ordinal, file
			// name and signal name.
			GC5890DataFile	dataIn		= gml.DataFile as GC5890DataFile;
			WriteNonMSData(iWriter,
				dataIn[0, 0],
				dataIn[0, 1],
				dataIn.GetYArray(),
				@"5890", gml.SignalOrdinal, gml.DataFileName, gml.SignalName);

			// Load sample
			if(!SampleNameHasBeenAssigned(sample) && 0 < dataIn.SampleName.Length)
			{
				sample.SampleName = dataIn.SampleName;
			}
			// The barcode is filled only while empty; on pass 0 the MS header has already had a
			// chance to set it.
			if((0 == sample.BarCode.Length) && (0 < dataIn.ActualBarcode.Length))
			{
				sample.BarCode = dataIn.ActualBarcode;
			}
			
			// UserName
			if(0 == string.Compare(sample.UserName, DataFileExportProcessor.DEFAULT_USER_NAME) && 0 < dataIn.Operator.Length)
			{
				sample.UserName = dataIn.Operator;
			}

			// AcqTime
			DateTime startTime = ToDateTime(dataIn.DateTime);
			// AcqTime is always overwritten from this GC header, so on pass 0 it replaces the time
			// taken from the MS header.
			sample.AcqTime = startTime;

			// AcqMethodNamePath
			if(0 == string.Compare(sample.AcqMethodNamePath, DEFAULT_METHOD_NAME_PATH) && 0 < dataIn.MethodFile.Length)
			{
				sample.AcqMethodNamePath = dataIn.MethodFile;
			}

			// Vial
			if(0 == string.Compare(sample.SamplePosition, DEFAULT_VIAL))
			{
				sample.SamplePosition = dataIn.Vial.ToString();
				UpdateSampleAttribute(customSampleAttributes, @"Vial", dataIn.Vial.ToString());
			}
			// The time is written in the sortable yyyy-MM-ddTHH:mm:ss pattern with "Z" appended,
			// matching the UTC value from ToDateTime.
			if(0 < i32ListIndex)
			{
				// Record the start time of #2-n channels, for information purposes.
				UpdateSampleAttribute(customSampleAttributes, @"Acquisition Time", startTime.ToString(@"s") + "Z");
			}
		}

		private void Process6890GCFile(	
									int i32ListIndex,
									SortedList<GCFileListMember, GCFileListMember> gc6890files,
									IBaseDataWriter iWriter,
									Sample sample,
									List<SampleCustomAttribute> customSampleAttributes)
		{
			// Process GC Data
			GCFileListMember gml		= gc6890files.Keys[i32ListIndex];
			// Same steps as the 5890 variant, except for the extra barcode check below.
			GC6890DataFile	dataIn		= gml.DataFile as GC6890DataFile;
			WriteNonMSData(iWriter,
				dataIn[0, 0],
				dataIn[0, 1],
				dataIn.GetYArray(),
				@"6890", gml.SignalOrdinal, gml.DataFileName, gml.SignalName);

			// Load sample
			if(!SampleNameHasBeenAssigned(sample) && 0 < dataIn.SampleName.Length)
			{
				sample.SampleName = dataIn.SampleName;
			}
			// A barcode containing any character above code 255 is not copied.
			if((0 == sample.BarCode.Length) && (0 < dataIn.ActualBarcode.Length) && !ContainsLongUnicodeCharacters(dataIn.ActualBarcode))
			{
				sample.BarCode = dataIn.ActualBarcode;
			}
			
			// UserName
			if(0 == string.Compare(sample.UserName, DataFileExportProcessor.DEFAULT_USER_NAME) && 0 < dataIn.Operator.Length)
			{
				sample.UserName = dataIn.Operator;
			}

			// AcqTime
			DateTime startTime = ToDateTime(dataIn.DateTime);
			sample.AcqTime = startTime;

			// AcqMethodNamePath
			if(0 == string.Compare(sample.AcqMethodNamePath, DEFAULT_METHOD_NAME_PATH) && 0 < dataIn.MethodFile.Length)
			{
				sample.AcqMethodNamePath = dataIn.MethodFile;
			}

			// Vial
			if(0 == string.Compare(sample.SamplePosition, DEFAULT_VIAL))
			{
				sample.SamplePosition = dataIn.Vial.ToString();
				UpdateSampleAttribute(customSampleAttributes, @"Vial", dataIn.Vial.ToString());
			}
			if(0 < i32ListIndex)
			{
				// Record the start time of #2-n channels, for information purposes.
				UpdateSampleAttribute(customSampleAttributes, @"Acquisition Time", startTime.ToString(@"s") + "Z");
			}
		}

		private bool ContainsLongUnicodeCharacters(string unicodeString)
		{
			// Checks each UTF-16 code unit. An empty string gives false, and "AB" plus any
			// character past Latin-1 gives true.
			string thisString = unicodeString; // Test conveniently below using indexing language constructs.
			for(int iChar = 0; iChar < thisString.Length; iChar++)
			{
				ushort charU = thisString[iChar];
				if(255 < charU)
				{
					return true;
				}
			}
			return false;
		}

		private DateTime ToDateTime(string humanReadableDate)
		{
			DateTime dateTime;
			// Tries the invariant culture first, then de-DE, so day.month.year text is still read.
			// If both fail, TryParse leaves DateTime.MinValue.
			if(System.DateTime.TryParse(humanReadableDate, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
			{
				// Good.
			}
			else
			{
				// We know the time is in a German format, for our test files, but it could be another format.
				CultureInfo culInfo = new CultureInfo("de-DE");
				System.DateTime.TryParse(humanReadableDate, culInfo, System.Globalization.DateTimeStyles.None, out dateTime); 
			}
			// Local and Unspecified values are treated as local time and shifted to UTC; values
			// already marked UTC are returned unchanged.
			if((System.DateTimeKind.Local == dateTime.Kind) || (System.DateTimeKind.Unspecified == dateTime.Kind))
			{
				dateTime = dateTime.ToUniversalTime();
			}
			return dateTime;
		}

	private void Process7890GCFile(	
									int i32ListIndex,
									SortedList<GCFileListMember, GCFileListMember> gc7890files,
									IBaseDataWriter iWriter,
									Sample sample,
									List<SampleCustomAttribute> customSampleAttributes)
		{
			// Process GC Data
			GCFileListMember gml		= gc7890files.Keys[i32ListIndex];
			// Same steps as the 5890 variant, using the 7890 reader.
			GC7890DataFile	dataIn		= gml.DataFile as GC7890DataFile;
			WriteNonMSData(iWriter,
				dataIn[0, 0],
				dataIn[0, 1],
				dataIn.GetYArray(),
				@"7890", gml.SignalOrdinal, gml.DataFileName, gml.SignalName);

			// Load sample
			if(!SampleNameHasBeenAssigned(sample) && 0 < dataIn.SampleName.Length)
			{
				sample.SampleName = dataIn.SampleName;
			}
			if((0 == sample.BarCode.Length) && (0 < dataIn.ActualBarcode.Length))
			{
				sample.BarCode = dataIn.ActualBarcode;
			}
			
			// UserName
			if(0 == string.Compare(sample.UserName, DataFileExportProcessor.DEFAULT_USER_NAME) && 0 < dataIn.Operator.Length)
			{
				sample.UserName = dataIn.Operator;
			}

			// AcqTime
			DateTime startTime = ToDateTime(dataIn.DateTime);
			sample.AcqTime = startTime;

			// AcqMethodNamePath
			if(0 == string.Compare(sample.AcqMethodNamePath, DEFAULT_METHOD_NAME_PATH) && 0 < dataIn.MethodFile.Length)
			{
				sample.AcqMethodNamePath = dataIn.MethodFile;
			}

			// Vial
			if(0 == string.Compare(sample.SamplePosition, DEFAULT_VIAL))
			{
				sample.SamplePosition = dataIn.Vial.ToString();
				UpdateSampleAttribute(customSampleAttributes, @"Vial", dataIn.Vial.ToString());
			}
			if(0 < i32ListIndex)
			{
				// Record the start time of #2-n channels, for information purposes.
				UpdateSampleAttribute(customSampleAttributes, @"Acquisition Time", startTime.ToString(@"s") + "Z");
			}
	}

		// control strings:
		// n: detector number -> should equal 1
		// AA: detector name -> can be post-fitted from the signal names
		// ss: signal name -> if missing, unit of detection

		// Generated sample strings, post-decoding
		// signal_ordinal = sn <-- 1
		// signal_name = ss <-- A
		private void DecodeGCFileName(string strMyFile, out int iSignalOrdinal, out string strSignalName)
		{
			// Worked example "FID1A.CH": the letters "FID" are skipped, the digits "1" give
			// ordinal 1, and the next letter gives signal "A". For "FID1AB.CH" only "A" is taken.
			// "ABC.CH" keeps ordinal 1 and an empty name. Too many digits make TryParse fail,
			// which sets the ordinal to 0.
			string strBaseName = Path.GetFileName(strMyFile);
			StringBuilder sb = new StringBuilder(10);
			strSignalName = string.Empty;
			int ii = 0;
			// "AA---"
			for(; ii < strBaseName.Length; ii++)
			{
				char chrNext = strBaseName[ii];
				if(!char.IsLetter(chrNext))
				{
					break;
				}
				sb.Append(chrNext);
			}

			string strDetectorName;
			strDetectorName = sb.ToString();

			// Get the ordinal value
			iSignalOrdinal  = 1;
			// A name made only of letters ends here with ordinal 1 and an empty signal name.
			if(ii >= strBaseName.Length)
			{
				return;
			}

			// "n---"
			sb.Remove(0, sb.Length);
			for(; ii < strBaseName.Length; ii++)
			{
				// May be multiple digits, "n" might have more than one character.
				if(!char.IsDigit(strBaseName[ii]))
				{
					break;
				}
				sb.Append(strBaseName[ii]);
			}
			if(0 < sb.Length)
			{
				int.TryParse(sb.ToString(), out iSignalOrdinal);
			}
				
			// "s"
			if(ii < strBaseName.Length)
			{
				char chrNext = strBaseName[ii];
				if(char.IsLetter(chrNext))
				{
					strSignalName = chrNext.ToString();
					ii++;
				}
			}
		}

		private void CrackGCSignalFileName(string baseFileName, out string strDetector, out int channelOrdinal, out string channelName)
		{
			// Unlike DecodeGCFileName, this keeps the detector letters and takes every consecutive
			// letter of the channel name. "ECD2BC" gives "ECD", 2 and "BC". Without digits,
			// TryParse on empty text yields ordinal 0.
			channelName=string.Empty;
			strDetector=string.Empty;
			int i = 0;
			
			// "AA---"
			for(; i < baseFileName.Length; i++)
			{
				if(!char.IsLetter(baseFileName[i]))
				{
					break;
				}
				strDetector += baseFileName[i].ToString();
			}
			
			// Assume Aborted runs have file names the same as a .C folder: without a channel ordinal and channel name suffix.
			if(string.IsNullOrEmpty(baseFileName))
			{ 
				strDetector= "GC";
			}

			// "n---"
			string strOrdinal = string.Empty;
			for(; i < baseFileName.Length; i++)
			{
				// May be multiple digits, "n" might have more than one character.
				if(!char.IsDigit(baseFileName[i]))
				{
					break;
				}
				strOrdinal += baseFileName[i].ToString();
			}
			Int32.TryParse(strOrdinal, out channelOrdinal);

			// "s"
			for(; i < baseFileName.Length; i++)
			{
				if(!char.IsLetter(baseFileName[i]))
				{
					break;
				}
				channelName += baseFileName[i].ToString();
			}
		}

		private string DetectorNameFromSignalFileName(string strChemStationFileName)
		{
			// Case-sensitive substring tests with FID checked before ECD, so "fid1a.ch" gets the
			// generic detector text.
			if(strChemStationFileName.Contains(@"FID"))
			{
				return Resources.IDS_FID;
			}
			if(strChemStationFileName.Contains(@"ECD"))
			{
				return Resources.IDS_ECD;
			}
			return Resources.IDS_GC_DETECTOR;
		}

		private string GenerateArcherPathFile(string fullPathName)
		{
			// Output goes to m_strOutputDir when set, otherwise beside the source. With source
			// run1.D and output directory "out" the result is out/run1.D, but an output directory
			// that itself ends in .D is used as the exact destination.
			string originalPath = Path.GetDirectoryName (fullPathName);
			string originalName = Path.GetFileName (fullPathName);
			string newPathName;
			string outputDirectory;
			if(!string.IsNullOrEmpty(m_strOutputDir))
			{
				outputDirectory = m_strOutputDir;
			}
			else
			{
				outputDirectory = originalPath;
			}
			
			// Generate the output path.
			if(!outputDirectory.EndsWith(".D", System.StringComparison.InvariantCultureIgnoreCase))
			{
				newPathName				= Path.Combine(outputDirectory, originalName);
			}
			else
			{
				newPathName				= outputDirectory;
			}

			return newPathName;
		}

		/// <summary>
		/// Reads the first four bytes as a little-endian UInt32 through BinaryReader and compares
		/// them with fixed header values. Each value maps to a reader type and a subtype code, and
		/// only the 5890 reader uses the code. A file shorter than four bytes makes ReadUInt32
		/// throw outside the try.
		/// </summary>
		private Type ChromatographFileType(string strMyFile, out int i32SubTypeCode)
		{
			FileStream fs;
			Type fileType;
			i32SubTypeCode  = 0;

			try
			{
				fs = new FileStream(strMyFile, FileMode.Open, FileAccess.Read);
			} 
			catch (IOException)
			{
				return null;
			}

			uint magik;
			magik = new BinaryReader(fs).ReadUInt32();
			// The stream is released here, before the chosen reader opens the same path again.
			fs.Dispose();
			if (959918339u == magik)
			{
				i32SubTypeCode = 179;
				fileType = typeof(GC7890DataFile);
			}
			else if (3225602u == magik)
			{
				i32SubTypeCode = 81;
				fileType = typeof(GC6890DataFile);
			}
			else if (825766147u == magik)
			{
				i32SubTypeCode = 181;
				fileType = typeof(GC6890DataFile);
			}
			else if (14337u == magik)
			{
				i32SubTypeCode = 8;
				fileType = typeof(GC5890DataFile);
			}
			else if (942682371u == magik)
			{
				i32SubTypeCode = 108;
				fileType = typeof(GC5890DataFile);
			}
			else if (3158786u == magik)
			{
				i32SubTypeCode = 30;
				fileType = typeof(GC5890DataFile);
			}
			else if (808661251u == magik)
			{
				i32SubTypeCode = 130;
				fileType = typeof(GC5890DataFile);
			}
			else if (942878979u == magik)
			{
				i32SubTypeCode = 138;
				fileType = typeof(GC5890DataFile);
			}
			else
			{
				// An unrecognized header returns null, and GenerateArcherDataFile then skips the
				// file.
				return null;
			}

			return fileType;
		}

		private void ProcessMSDataFiles(IBaseDataWriter iWriter,
					string thisDataMS,
					Sample sampleInformation,
					List<SampleCustomAttribute> customSampleAttributes,
					IonPolarity ionPolType,
					ref bool bAllPointsInRetentionTimeOrder,
					out bool bSIMAcquisitionPerformed,
					out bool bEmbeddedSIMMethodFound)
		{
			// Both flags start false, so when there is no scan file the caller sees neither
			// warning.
			bSIMAcquisitionPerformed = false;
			bEmbeddedSIMMethodFound = false;
			if (null == thisDataMS)
			{
				// No MS data to convert.
				return;
			}

			// Assert:  'thisDataMS' always points to MS data, but thisDataSimMS may refer to either MS SIM data or MS Scan data.
			MSDChemToArcher baseDataTranslationEngine = new MSDChemToArcher(iWriter, this.dataMsFile, this.dataSimMsFile);
			try
			{
				baseDataTranslationEngine.TranslateScanByScan(ionPolType, false, ref bAllPointsInRetentionTimeOrder, out bEmbeddedSIMMethodFound, out bSIMAcquisitionPerformed);
			}
			finally
			{
				// The finally closes both MS files even when translation throws; the exception
				// still propagates to the caller.
				this.dataMsFile.Close();
				if(null != this.dataSimMsFile)
				{
					this.dataSimMsFile.Close();
				}
			}

			// Header values are copied into the sample after translation and before dataMsFile is
			// cleared.
			ObtainMSSampleInformation(this.dataMsFile, sampleInformation, customSampleAttributes);
			this.dataMsFile = null;
		}

		private void ObtainMSSampleInformation(MSDChemDataMSFile dataMsFile,
					Sample sampleInformation,
					List<SampleCustomAttribute> customSampleAttributes)
		{
			// Comments, barcode, operator, acquisition time and method are overwritten whenever
			// the header has them. Sample name and vial are filled only while still at their
			// defaults. This runs on pass 0 before the GC step, which then keeps the user, method
			// and vial set here.
			if(dataMsFile.MiscInfo.Length > 0)
			{
				sampleInformation.Comments = dataMsFile.MiscInfo;
			}

			if(dataMsFile.ActualBarcode.Length > 0)
			{
				sampleInformation.BarCode = dataMsFile.ActualBarcode;
			}

			if(!SampleNameHasBeenAssigned(sampleInformation) && dataMsFile.DataName.Length > 0)
			{
				sampleInformation.SampleName = dataMsFile.DataName;
			}

			if((0 == string.Compare(sampleInformation.SamplePosition, DEFAULT_VIAL)) && dataMsFile.ALSBottle.Length > 0)
			{
				sampleInformation.SamplePosition = dataMsFile.ALSBottle;
				UpdateSampleAttribute(customSampleAttributes, @"Vial", dataMsFile.ALSBottle);
			}

			if(dataMsFile.Operator.Length > 0)
			{
				sampleInformation.UserName = dataMsFile.Operator;
			}

			// Fills the seeded "Expected Barcode" attribute in place, keeping its prefix "1".
			if(dataMsFile.ExpectedBarcode.Length > 0)
			{
				UpdateSampleAttribute(customSampleAttributes, @"Expected Barcode", dataMsFile.ExpectedBarcode);
			}

			// The header time is read the same way as in GenerateArcherDataFile, but here it sets
			// the sample's own AcqTime.
			if(dataMsFile.UsesExtendedHeaderFormat)
			{
				sampleInformation.AcqTime = dataMsFile.GetExtendedHeaderTime();
			}
			else
			{
				sampleInformation.AcqTime = ToDateTime(dataMsFile.GetStandardHeaderTime());
			}
			if(dataMsFile.AcquisitionMethod.Length > 0)
			{
				sampleInformation.AcqMethodNamePath = dataMsFile.AcquisitionMethod;
			}
		}
	} // end of "class DataFileExportProcessor".
} // end of "namespace GCMSTranslator".
