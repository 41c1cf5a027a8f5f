/*
 * Turns MS Workstation data files, named directly or found in a folder, into .D data folders
 * through an IBaseDataWriter, and reports each file's start, success or failure to an
 * IReportTranslationProgress. ProcessListOfDataMSFiles walks the arguments. ProcessOneFileArgument
 * expands each argument into files, derives each output path and refuses an output already written
 * this session. GenerateArcherDataFile creates the output and builds a Sample with seven custom
 * attributes. It then lets PeltetecWSToArcher copy the scans, and writes the Sample last, once
 * fields read from the source have been filled in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.PeltetecWS;

namespace GCMSTranslator
{
    /// <summary>
    /// One instance serves a whole session: the constructor only stores its arguments, and
    /// mOutputsWritten grows across every file the instance processes.
    /// </summary>
    class PeltetecDataFileExportProcessor
    {
        #region Public data members
        /// <summary>
        /// Zero-based slots of the custom attributes in Sample.CustomAttributes, in the order
        /// GenerateArcherDataFile adds them; each SystemNamePrefix is the slot plus one, e.g.
        /// VIAL_NUMBER 2 gives "3".
        /// </summary>
        public const int EXPECTED_BARCODE  = 0;
        public const int SAMPLE_AMOUNT     = 1;
        public const int VIAL_NUMBER       = 2;
        public const int NUMBER_OF_INJECTIONS = 3;
        public const int TRAY_NAME         = 4;
        public const int USER_DEFINED_1    = 5;
        public const int USER_DEFINED_2    = 6;
        #endregion


        #region Private data members
        private string mArcherDataSchema;
        /// <summary>
        /// Null or empty places each output beside its input; otherwise every output goes directly
        /// into this folder.
        /// </summary>
        private string mOutputDir;

        private List<string> mFolders;
        private IReportTranslationProgress mReportProgress;       
        // Output folders written by this session; a later input that maps to one of them is not
        // translated, so it can neither overwrite nor delete that output.
        private List<string> mOutputsWritten = new List<string>();
        #endregion


        #region Constructor
        public PeltetecDataFileExportProcessor(string strArcherDataSchema, List<string> strFolders, string strOutputDir, IReportTranslationProgress reportProgress)
        {
            mArcherDataSchema = strArcherDataSchema;
            mFolders = strFolders;
            mReportProgress = reportProgress;
            mOutputDir = strOutputDir;
        }
        #endregion


        #region Public methods
        /// <summary>
        /// Each argument accepted as a file or an existing folder gets its own
        /// TranslationSessionBegin with its file count; TranslationSessionDone is sent once after
        /// the last argument, even for an empty list.
        /// </summary>
        public void ProcessListOfDataMSFiles()
        {
        	for (int i = 0; i < mFolders.Count; i++)
        	{
        		ProcessOneFileArgument(mFolders[i]);
        	}
        	mReportProgress.TranslationSessionDone();
        }
        #endregion


        #region Private methods

        /// <summary>
        /// Attributes such as read-only are cleared first because a recursive Directory.Delete
        /// fails on read-only files; any exception, including a missing folder, returns false
        /// instead of propagating.
        /// </summary>
        private bool DeleteDotD(string aFullDirectoryName)
        {
			try {
				foreach (var fileEntry in System.IO.Directory.GetFiles(aFullDirectoryName, "*.*", System.IO.SearchOption.AllDirectories))
					File.SetAttributes(fileEntry, System.IO.FileAttributes.Normal);
				 System.IO.Directory.Delete(aFullDirectoryName, true);
				return true;
			} catch (Exception) {
				return false;
			}
        }

        private void ProcessOneFileArgument(string strFileArgument)
        {
            string[] filesToBeProcessed;
            string currentDir;
             
            // The extension test ignores case and does not check that the file exists; any other
            // argument must be an existing folder, or it is skipped without any progress call.
            if (strFileArgument.ToUpper().EndsWith(".SMS") || strFileArgument.ToUpper().EndsWith(".XMS") || strFileArgument.ToUpper().EndsWith(".MTH"))
            {
                filesToBeProcessed = new string[1];
                filesToBeProcessed[0] = strFileArgument;
            }
            else if (Directory.Exists(strFileArgument))
            {
                // Searches only the folder's top level; .MTH files are picked up only when named
                // directly.
                filesToBeProcessed = Directory.GetFiles(strFileArgument, "*.?MS");
                if (filesToBeProcessed == null) return;
            }
            else
                return;


            mReportProgress.TranslationSessionBegin(filesToBeProcessed.Length);
            foreach (string fileName in filesToBeProcessed)
            {
                // Upper-casing the whole path carries into reports and output names:
                // c:\in\run1.sms is reported as C:\IN\RUN1.SMS and written to C:\IN\RUN1.SMS.D, or
                // to RUN1.SMS.D in mOutputDir.
                currentDir = fileName.ToUpper();
                int taskId = mReportProgress.TranslationStarted(currentDir);
                string sOutDir = GenerateArcherPathFile(currentDir + ".D");
                // Paths are compared as exact strings; with mOutputDir set, two inputs named
                // RUN1.SMS in different folders collide, and the second is reported as failed.
                if (mOutputsWritten.Contains(sOutDir))
                {
                	mReportProgress.TranslationFailed(taskId, Properties.Resources.IDS_CANNOT_OPEN_FILE_FOR_WRITE + " " + sOutDir);
                	continue;
                }

                try
                {
                    GenerateArcherDataFile(currentDir);
                }
                catch (Exception e)
                {
					// After a failure the output folder and everything in it are removed, and the
					// delete result is ignored; the message loses carriage returns and turns line
					// feeds into spaces, so "a\r\nb" becomes "a b".
					if (System.IO.Directory.Exists(sOutDir)) DeleteDotD(sOutDir);
					string msg = e.Message.Replace("\n", " ");
					msg = msg.Replace("\r", "");
                	mReportProgress.TranslationFailed(taskId, msg);                 
                	continue;                	
                }   
                // Only successes are recorded, so an output name whose translation failed may be
                // tried again by a later input.
                mOutputsWritten.Add(sOutDir);
                mReportProgress.TranslationSucceeded(taskId, string.Empty);
            }
        }

        /// <summary>
        /// Writer calls run as CreateDataFile, then the scans written by ProcessMSDataFiles, then
        /// WriteSample; EndStoringData always runs last, and any exception it throws is discarded
        /// on success or failure.
        /// </summary>
        private void GenerateArcherDataFile(string aPeltetecDataFile)
        {
        	IBaseDataWriter writer = new BaseDataWriter();
            try
            { 		
            	string outputArcherDataFile = GenerateArcherPathFile(aPeltetecDataFile + ".D");
            	writer.GenerateChecksum = true;
            	writer.CreateDataFile(outputArcherDataFile, mArcherDataSchema, false);

            	Sample oSampleInformation = new Sample();
            	oSampleInformation.SampleName       = "Sample Run on MS Workstation";
            	oSampleInformation.DataFileNamePath = outputArcherDataFile;
                oSampleInformation.AcqMethodNamePath = "Unknown MS Workstation method";
            	List<SampleCustomAttribute> customAttributes = new List<SampleCustomAttribute>();
            	SampleCustomAttribute attr;

            	attr = new SampleCustomAttribute();
            	attr.AttributeName       = "Expected Barcode";
            	attr.AttributeValue      = string.Empty;
            	attr.SystemNamePrefix    = (EXPECTED_BARCODE+1).ToString();
				customAttributes.Add(attr);

            	attr = new SampleCustomAttribute();
            	attr.AttributeName        = "Sample Amount";
            	attr.AttributeValue       = string.Empty;
            	attr.SystemNamePrefix     = (SAMPLE_AMOUNT+1).ToString();
				customAttributes.Add(attr);

            	attr = new SampleCustomAttribute();
            	attr.AttributeName        = "Vial";
            	attr.AttributeValue       = string.Empty;
            	attr.SystemNamePrefix     = (VIAL_NUMBER+1).ToString();
				customAttributes.Add(attr);

            	attr = new SampleCustomAttribute();
            	attr.AttributeName        = "Number of Injections";
            	attr.AttributeValue       = string.Empty;
            	attr.SystemNamePrefix     = (NUMBER_OF_INJECTIONS+1).ToString();
				customAttributes.Add(attr);

            	oSampleInformation.CustomAttributes = customAttributes.ToArray();

            	attr = new SampleCustomAttribute();
            	attr.AttributeName       = "TrayName";
            	attr.AttributeValue      = string.Empty;
            	attr.SystemNamePrefix    = (TRAY_NAME+1).ToString();
				customAttributes.Add(attr);
            	oSampleInformation.CustomAttributes = customAttributes.ToArray();

            	attr = new SampleCustomAttribute();
            	attr.AttributeName      = "User Defined 1";
            	attr.AttributeValue     = string.Empty;
            	attr.SystemNamePrefix	= (USER_DEFINED_1 +1).ToString();
				customAttributes.Add(attr);

            	attr = new SampleCustomAttribute();
            	attr.AttributeName      = "User Defined 2";
            	attr.AttributeValue     = string.Empty;
            	attr.SystemNamePrefix   = (USER_DEFINED_2+1).ToString();
				customAttributes.Add(attr);

            	// This last conversion holds all seven attributes in constant order;
            	// ObtainMSSampleInformation writes into it by fixed index, so reordering or
            	// dropping an attribute here shifts what those indexes reach.
            	oSampleInformation.CustomAttributes = customAttributes.ToArray();

            	// locate inside input folder
            	FileInfo info = new FileInfo(aPeltetecDataFile);
            	// ProcessMSDataFiles writes every scan and then copies header fields from the
            	// source into oSampleInformation.
            	ProcessMSDataFiles(writer, info.DirectoryName, outputArcherDataFile, info.Name, oSampleInformation);

            	// A source dilution factor of exactly 1.0 is not copied, and a stored 0.0 becomes
            	// 1.0 here; e.g. a source value of 0.0 is copied and then written as 1.0.
            	if (0.0 == oSampleInformation.DilutionFactor)
            	{
            		oSampleInformation.DilutionFactor = 1.0;
            	}

            	writer.WriteSample(oSampleInformation);
            }
            finally
            {
            	try
            	{
                	writer.EndStoringData();
            	}
            	catch {}
            }
        }

        /// <summary>
        /// With mOutputDir set, only the file name survives: C:\IN\RUN1.SMS.D becomes RUN1.SMS.D
        /// under mOutputDir; otherwise the path is rebuilt unchanged in its own folder.
        /// </summary>
        private string GenerateArcherPathFile(string fullPathName)
        {
            var aDir = Path.GetDirectoryName(fullPathName);
            var aFile = Path.GetFileName(fullPathName);
            string aPath;
        	if (string.IsNullOrEmpty(mOutputDir))
        		aPath = Path.Combine(aDir, aFile);
        	else 
        		aPath = Path.Combine(mOutputDir, aFile);
            return aPath;
        }

        /// <summary>
        /// A null file name returns with nothing written. A source the reader cannot open throws
        /// ApplicationException, which ProcessOneFileArgument reports as that file's failure.
        /// Sample fields are read only after every scan has been written.
        /// </summary>
        private void ProcessMSDataFiles(IBaseDataWriter aBaseDataWriter,
                                          string aPeltetecDataFilePath, 
                                          string aArcherOutputFullName, 
                                          string aPeltetecDataFileName, 
                                          Sample oSampleInformation)
        {
            if (aPeltetecDataFileName == null) return;
        	string aFullpath = Path.Combine(aPeltetecDataFilePath, aPeltetecDataFileName);
        	if (aFullpath == null) return;
            using (ICyleNo aMSDataFile = PeltetecFileReader.OpenDataFile(aFullpath))
            {
                if (aMSDataFile == null)
                {
                    throw new System.ApplicationException("Cannot open data file.");
                }

                PeltetecWSToArcher peltetecWSToArcher = new PeltetecWSToArcher(aBaseDataWriter, aMSDataFile);
                try
                {
                	peltetecWSToArcher.TranslateScanByScan();
                }
                finally
                {
                    aMSDataFile.Close();                	
                }

                ObtainMSSampleInformation(aMSDataFile, oSampleInformation);
            }
        }

        /// <summary>
        /// Analysis and any unlisted type both give "Sample"; VSAMPLE_TYPE_UNKNOWN never reaches
        /// here, because in that case the caller leaves SampleType as it was.
        /// </summary>
        private static string TranslatePeltetecSampleType(PeltetecSampleType aSampleType)
        {
            var aSampleTypeString = "Sample";

            switch (aSampleType)
            {
                case PeltetecSampleType.VSAMPLE_TYPE_ANALYSIS: aSampleTypeString = "Sample"; break;
                case PeltetecSampleType.VSAMPLE_TYPE_CALIBRATION: aSampleTypeString = "Calibration"; break;
                case PeltetecSampleType.VSAMPLE_TYPE_QC_SAMPLE: aSampleTypeString = "QC"; break; 
                case PeltetecSampleType.VSAMPLE_TYPE_BLANK: aSampleTypeString = "Blank"; break;
                default: aSampleTypeString = "Sample"; break;
            }

            return aSampleTypeString;
        }

        /// <summary>
        /// Text fields overwrite only when non-empty, so earlier defaults such as the sample name
        /// survive blanks; each must be non-null because Length is read directly. Slots written: 0
        /// barcode, 2 vial number, 3 injection count, 4 and 5 tray name, 6 vial name. AcqTime,
        /// InjectionVolume and the injection count are copied unconditionally.
        /// </summary>
        private static void ObtainMSSampleInformation(Agilent.MassSpectrometry.PeltetecWS.ICyleNo dataMsFile, Sample sampleInformation)
        {
            if (dataMsFile.SampleNotes.Length > 0)
            {
                sampleInformation.Comments = dataMsFile.SampleNotes;
            }

            if (dataMsFile.SampleID.Length > 0)
            {
                sampleInformation.SampleId = dataMsFile.SampleID;
            }

            if (dataMsFile.DataName.Length > 0)
            {
                sampleInformation.SampleName = dataMsFile.DataName;
            }

            if (dataMsFile.VialNumber.Length > 0)
            {
                sampleInformation.SamplePosition = dataMsFile.VialNumber;
                sampleInformation.CustomAttributes[2].AttributeValue = dataMsFile.VialNumber;
            }
            
            if (dataMsFile.VialName.Length > 0)
            {
                sampleInformation.CustomAttributes[6].AttributeValue = dataMsFile.VialName;
            }

            if (dataMsFile.TrayName.Length > 0)
            {
                sampleInformation.CustomAttributes[4].AttributeValue = dataMsFile.TrayName;
                sampleInformation.CustomAttributes[5].AttributeValue = dataMsFile.TrayName;
            }
            
            if (dataMsFile.Rack.Length > 0)
            {
                sampleInformation.RackPosition = dataMsFile.Rack;
            }
            
            if (dataMsFile.Operator.Length > 0)
            {
                sampleInformation.UserName = dataMsFile.Operator;
            }

            if (dataMsFile.SampleType != Agilent.MassSpectrometry.PeltetecWS.PeltetecSampleType.VSAMPLE_TYPE_UNKNOWN)
            {
                sampleInformation.SampleType = TranslatePeltetecSampleType(dataMsFile.SampleType);
            }
            
            if (dataMsFile.ExpectedBarcode.Length > 0)
            {
                sampleInformation.CustomAttributes[0].AttributeValue = dataMsFile.ExpectedBarcode;
            }
            
            if (dataMsFile.CalibrationLevelOneBased.Length > 0)
            {
                sampleInformation.CalibLevelName = dataMsFile.CalibrationLevelOneBased;
            }

            sampleInformation.AcqTime = dataMsFile.AcquisitionStartTimeInUTC;
            sampleInformation.InjectionVolume  = dataMsFile.InjectionVolumeInMicroLiter;
            
            if (dataMsFile.AcquisitionMethodName.Length > 0)
            {
                sampleInformation.AcqMethodNamePath = dataMsFile.AcquisitionMethodName;
            }
            
            if (dataMsFile.DataHandlingMethodName.Length > 0)
            {
                sampleInformation.DaMethodNamePath = dataMsFile.DataHandlingMethodName;
            }
            
            if (dataMsFile.DilutionFactor != 1.0)
            {
                sampleInformation.DilutionFactor = dataMsFile.DilutionFactor;
            }
            
            sampleInformation.CustomAttributes[3].AttributeValue = dataMsFile.NumberOfInjections.ToString();
        }    
        #endregion
    }
}
