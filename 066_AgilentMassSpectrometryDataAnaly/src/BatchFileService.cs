/*
 * Provides batch file handling for compliance data kept on the local file system: it lists batch
 * files, resolves batch, method, library and sample paths by plain path joins, and checks or
 * converts sample folders before they are used. The open, new, save and close hooks mostly just
 * trace their arguments. BeforeOpenBatch checks that the batch file exists and that its header can
 * be read, and BeforeSaveBatchAs refuses a target that already exists. AfterNewBatch and
 * AfterOpenBatch record the audit-trail flag on success, and AfterCloseMethod clears it. The
 * revision, checkout and upload members return null or false, or do nothing. Public static
 * underscore methods hold most of the logic and can be called without an instance, while the
 * instance members forward to them and pass in the compliance object's data storage where it is
 * needed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
   /// <summary>
   /// Existence checks and stream opens go partly through m_compliance.DataStorage and partly
   /// straight through System.IO, depending on the member, so a storage layer that differs from the
   /// disk can give different answers for different members.
   /// </summary>
   public class BatchFileService : IBatchFileService, IDisposable
   {
      /// <summary>
      /// Raised only through OnProgress, which _PrepareSamples calls while it converts sample data.
      /// </summary>
      public event EventHandler<ProgressEventArgs> Progress;

      private const string CatVerbose = "[VERBOSE] BatchFileService";
      private const string CatError = "[ERROR] BatchFileService";

      /// <summary>
      /// Supplies DataStorage for folder and file checks, stream access, sample listing and
      /// history. The constructor does not check it for null.
      /// </summary>
      protected ICompliance m_compliance;

      /// <summary>
      /// Set only by a successful AfterNewBatch or AfterOpenBatch and cleared only by
      /// AfterCloseMethod. It is read through AuditTrailing, which CommandPermission uses to decide
      /// whether reasons and user validation are enforced.
      /// </summary>
      private bool m_auditTrailing;

      public BatchFileService(ICompliance compliance)
      {
         m_compliance = compliance;
      }

      ~BatchFileService()
      {
         Dispose(false);
      }

      #region IDisposable Members
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Holds no resources of its own. A derived class can override this to release its resources.
      /// The finalizer passes false, so managed objects must only be touched when disposing is
      /// true.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
      }
      #endregion

      #region IBatchFileService Members

      public bool AuditTrailing
      {
         get { return m_auditTrailing; }
      }

      public virtual string DefaultDataFolder
      {
         get
         {
            // If CustomerHome is null or empty, or its Data subfolder is not in data storage, the
            // root "\\" is returned. For example, a home of C:\Home yields C:\Home\Data when that
            // folder exists.
            string folder = UIUtils2.Utilities.CustomerHome;
            if (!string.IsNullOrEmpty(folder))
            {
               folder = Path.Combine(folder, "Data");
               
               if (m_compliance.DataStorage.FolderExists(folder))
               {
                  return folder;
               }
            }
            return "\\";
         }
      }

      public static string[]
         _GetBatchFiles(string folder)
      {
         // A null or empty folder yields null, while a folder without a results subfolder yields
         // an empty array, so callers must handle both cases.
         if (string.IsNullOrEmpty(folder))
         {
            return null;
         }

         if (Directory.Exists(FileUtilities.GetResultsFolder(folder)))
         {
            return FileUtilities.FindBatchFiles(folder);
         }
         else
         {
            return new string[0];
         }
      }

      public string[] GetBatchFiles(string folder)
      {
         return _GetBatchFiles(folder);
      }

      public IFileInfo[] GetBatchFileInfos(string folder)
      {
         return _GetBatchFileInfos(folder);
      }

      /// <summary>
      /// Follows the same rules as _GetBatchFiles, but builds one FileInfo entry per found name,
      /// with its full batch path, its times and its size read from disk.
      /// </summary>
      public static IFileInfo[]
         _GetBatchFileInfos(string folder)
      {
         if (string.IsNullOrEmpty(folder))
         {
            return null;
         }

         if (Directory.Exists(FileUtilities.GetResultsFolder(folder)))
         {
            string[] files = FileUtilities.FindBatchFiles(folder);
            // A null result from FindBatchFiles falls through to the empty array at the end.
            if (files != null)
            {
               List<Compliance.FileInfo> infos = new List<Compliance.FileInfo>
               ();
               for (int i = 0; i < files.Length; i++)
               {
                  // System.IO.FileInfo reads metadata lazily. The Length property throws
                  // FileNotFoundException if the file is gone by the time it is read.
                  System.IO.FileInfo info = new System.IO.FileInfo(
                     FileUtilities.GetBatchFilePath(folder, files[i]));
                  infos.Add(new Compliance.FileInfo()
                  {
                     Name = files[i],
                     Path = FileUtilities.GetBatchFilePath( folder, files[i] ),
                     DateCreated = info.CreationTime,
                     DateModified = info.LastWriteTime,
                     DateUploaded = null,
                     Size = (ulong)info.Length
                  }
                     );
               }
               return infos.ToArray();
            }
         }
         return new IFileInfo[0];
      }
      /// <summary>
      /// Before New Batch is created
      /// </summary>
      /// <param name="batchFolder"></param>
      /// <param name="batchFile"></param>
      /// <param name="auditTrail"></param>
      public void BeforeNewBatch(string batchFolder, string batchFile, bool auditTrail)
      {
         // Only traces the call. Nothing is checked before a new batch is created.
         Trace.WriteLineIf(TraceLevels.TraceVerbose, string.Format
            (CultureInfo.InvariantCulture,
            "BeforeNewBatch - batchFolder={0}, batchFile={1}, auditTrail={2}",
             batchFolder, batchFile, auditTrail), CatVerbose);
      }

      /// <summary>
      /// After New Batch is created
      /// </summary>
      /// <param name="batchFolder"></param>
      /// <param name="batchFile"></param>
      /// <param name="auditTrail"></param>
      /// <param name="error">true if there was an error creating new batch</param>
      public void AfterNewBatch(string batchFolder, string batchFile, bool auditTrail, bool error)
      {
         Trace.WriteLineIf(TraceLevels.TraceVerbose, string.Format
            (CultureInfo.InvariantCulture,
            "AfterNewBatch - batchFolder={0}, batchFile={1}, auditTrail={2}, error={3}",
             batchFolder, batchFile, auditTrail, error), CatVerbose);
         
         // A failed creation leaves the previous audit-trail flag in place.
         if (!error)
         {
            m_auditTrailing = auditTrail;
         }
      }

      public void BeforeClose(string batchFolder, string batchFile)
      {
         Trace.WriteLineIf(TraceLevels.TraceVerbose, string.Format
            (CultureInfo.InvariantCulture,
            "BeforeClose - batchFolder={0}, batchFile={1}",
             batchFolder, batchFile), CatVerbose);
      }

      public void AfterClose(string batchFolder, string fileName, bool hasError)
      {
         Trace.WriteLineIf(TraceLevels.TraceVerbose, string.Format
            (CultureInfo.InvariantCulture,
            "AfterClose - batchFolder={0}, batchFile={1}, hasError={2}",
             batchFolder, fileName, hasError), CatVerbose);
      }

      /// <summary>
      /// Checks that the batch file exists and that its header can be read.
      /// </summary>
      /// <param name="batchFolder"></param>
      /// <param name="batchFile"></param>
      /// <param name="readOnly"></param>
      /// <param name="revisionNumber"></param>
      public void BeforeOpenBatch(string batchFolder, string batchFile, bool readOnly, string revisionNumber)
      {
         Trace.WriteLineIf(TraceLevels.TraceVerbose, string.Format
            (CultureInfo.InvariantCulture,
            "BeforeOpenBatch - batchFolder={0}, batchFile={1}, readOnly={2}, revisionNumber={3}",
             batchFolder, batchFile, readOnly, revisionNumber), CatVerbose);

         // These out values are required by ReadBatchHeader and are discarded. Only the success of
         // the read matters here.
         string dataFolder;
         int version;
         bool isLocked;
         BatchAttributes attributes;
         // Resolves to batchFolder, then the QuantResultsDir subfolder, then batchFile.
         string batchFilePath = GetBatchFilePath(batchFolder, batchFile);

         // Existence is checked through data storage, unlike BatchFileExists, which uses
         // File.Exists directly.
         if (!m_compliance.DataStorage.FileExists(batchFilePath))
         {
            throw new ComplianceException(string.Format
               (CultureInfo.CurrentCulture, Properties.Resources.Exp_BatchDoesNotExist, batchFilePath));
         }

         // FileShare.ReadWrite lets the header be read even while another handle has the batch
         // open for writing.
         using (Stream stream = m_compliance.DataStorage.StreamProvider.Open(batchFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
         {
            // If batch can't be read, however, it's fatal
            if (!Compliance.ComplianceUtils.ReadBatchHeader(stream, out version, out dataFolder, out isLocked, out attributes))
            {
               throw new ComplianceException(Properties.Resources.Exp_CannotReadBatchInformation);
            }
         }
      }

      public void AfterOpenBatch(string batchFolder, string batchFile, bool readOnly, string revisionNumber, bool auditTrail, bool error)
      {
         Trace.WriteLineIf(TraceLevels.TraceVerbose, string.Format
           (CultureInfo.InvariantCulture,
           "AfterOpenBatch - batchFolder={0}, batchFile={1}, readOnly={2}, revisionNumber={3}, auditTrail={4}, error={5}",
            batchFolder, batchFile, readOnly, revisionNumber, auditTrail, error), CatVerbose);

         // As in AfterNewBatch, the flag is taken only when the open succeeded.
         if (!error)
         {
            m_auditTrailing = auditTrail;
         }
      }

      public void BeforeSaveBatch(string batchFolder, string fileName, string revisionNumber, string appVersion)
      {
         Trace.WriteLineIf(TraceLevels.TraceVerbose, string.Format
            (CultureInfo.InvariantCulture,
            "BeforeSaveBatch - batchFolder={0}, fileName={1}, revisionNumber={2}",
             batchFolder, fileName, revisionNumber), CatVerbose);
      }

      public void AfterSaveBatch(string batchFolder, string fileName, string revisionNumber, string appVersion,
         string atFile, bool error)
      {
         Trace.WriteLineIf(TraceLevels.TraceVerbose, string.Format
            (CultureInfo.InvariantCulture,
            "AfterSaveBatch - batchFolder={0}, fileName={1}, revisionNumber={2}, atFile={3}, error={4}",
             batchFolder, fileName, revisionNumber, atFile, error), CatVerbose);
      }

         /// <summary>
      /// Before the batch file is copied to a new name
      /// </summary>
      /// <param name="batchFolder"></param>
      /// <param name="oldBatchFile"></param>
      /// <param name="batchFile"></param>
      public void BeforeSaveBatchAs(string batchFolder, string oldBatchFile, string batchFile, string appVersion)
      {
         Trace.WriteLineIf(TraceLevels.TraceVerbose, string.Format
            (CultureInfo.InvariantCulture,
            "BeforeSaveBatchAs - batchFolder={0}, batchFile={1}",
             batchFolder, batchFile), CatVerbose);

         // The check uses File.Exists on the resolved batch path. Throwing here stops the Save As
         // before an existing batch file could be overwritten.
         if (BatchFileExists(batchFolder, batchFile))
         {
            throw new ComplianceException(string.Format
               (CultureInfo.CurrentCulture, Properties.Resources.Exp_FileAlreadyExists, batchFile));
         }
      }

      /// <summary>
      /// After the batch file is copied to a new name
      /// </summary>
      /// <param name="batchFolder"></param>
      /// <param name="oldBatchFile"></param>
      /// <param name="batchFile"></param>
      /// <param name="error"></param>
      public void AfterSaveBatchAs(string batchFolder, string oldBatchFile, string batchFile, string appVersion, bool error)
      {
         Trace.WriteLineIf(TraceLevels.TraceVerbose, string.Format
            (CultureInfo.InvariantCulture,
            "AfterSaveBatchAs - batchFolder={0}, batchFile={1}, error={2}",
             batchFolder, batchFile, error), CatVerbose);
      }

      /// <summary>
      /// For local storage the batch path is already local and is returned unchanged.
      /// </summary>
      /// <param name="batchFile"></param>
      /// <returns></returns>
      public string TranslateBatchToLocalPath(string batchFile, string revisionNumber)
      {
         // Both revisionNumber and the path are passed through untouched.
         return batchFile;
      }

      public string
         GetLatestBatchRevisionNumber(string batchFolder, string batchFile)
      {
         // Null is returned because this local service keeps no batch revisions.
         return null;
      }

      public string GetMethodAppVersion(string path, string revisionNumber)
      {
         // compliance local doesn't have version
         return null;
      }

      public void PrepareBatch(string batchFolder, string batchFile,
         Action<int, int, string> progress)
      {
         // compliance local no need to prepare
      }

      public bool BatchFileExists(string batchFolder, string batchFile)
      {
         // Checks the file directly on disk, not through m_compliance.DataStorage.
         return File.Exists(GetBatchFilePath(batchFolder, batchFile));
      }

      public bool SampleFileExists(string samplePath)
      {
         return _SampleFileExists(m_compliance, samplePath);
      }

      public static bool _SampleFileExists(ICompliance compliance, string samplePath)
      {
         // A sample is a folder, so the check is FolderExists rather than FileExists.
         return compliance.DataStorage.FolderExists(samplePath);
      }

      public string GetLatestMethodRevisionNumber(string methodPath)
      {
         // Compliance local doesn't have versions
         return null;
      }

      public bool MethodExists(string methodPath)
      {
         return _MethodExists(methodPath);
      }

      public static bool
      _MethodExists(string methodPath)
      {
         // The ".m" match ignores case, so both "A.M" and "a.m" are treated as method folders. Any
         // other path must be an existing file. A null methodPath throws.
         if (methodPath.EndsWith(".m", StringComparison.OrdinalIgnoreCase))
         {
            return Directory.Exists(methodPath);
         }
         else
         {
            return File.Exists(methodPath);
         }
      }

      public static bool
      _IsMethodFolder(string methodPath)
      {
         return methodPath.EndsWith(".m", StringComparison.OrdinalIgnoreCase);
      }

      public bool IsMethodFolder(string methodPath)
      {
         return _IsMethodFolder(methodPath);
      }

      public string TranslateMethodToLocalPath(string methodPath, string revisionNumber)
      {
         return methodPath;
      }

      public string TranslateMethodContentToLocalPath(string methodPath, string revisionNumber, string[] elements)
      {
         return _TranslateMethodContentToLocalPath(methodPath, revisionNumber, elements);
      }

      /// <summary>
      /// The elements are appended one by one to methodPath. For example, "C:\M\a.m" with {"Sub",
      /// "x.xml"} gives "C:\M\a.m\Sub\x.xml". Null elements return methodPath unchanged, and
      /// revisionNumber is ignored. By Path.Combine rules, a rooted element replaces everything
      /// before it.
      /// </summary>
      public static string
         _TranslateMethodContentToLocalPath(string methodPath, string revisionNumber,
            string[] elements)
      {
         // for ComplianceLocal, local path can done simply
         string result = methodPath;
         
         if (null != elements)
         {
            for (int i = 0; i < elements.Length; i++)
            {
               result = Path.Combine(result, elements[i]);
            }            
         }
         return result;
      }

      public static string
      _GetBatchFilePath(string batchFolder, string batchFile)
      {
         // for ComplianceLocal, local path can done simply
         return Path.Combine(batchFolder, BatchDataSet.QuantResultsDir, batchFile);
      }

      public string GetBatchFilePath(string batchFolder, string batchFile)
      {
         return _GetBatchFilePath(batchFolder, batchFile);
      }

      public static string[]
         _GetSampleFileNames(ICompliance compliance, string batchFolder)
      {
         // Finds the sample folders matching "*.d" in batchFolder through data storage.
         string[] samples = compliance.DataStorage.GetFolders(batchFolder, "*.d");
         //For Local modes (file system, ECM 2.1, ECM Local) 
         //implementation GetSampleFileNames() should return only sample folder 
         //(i.e. without full path) for compatibility with ECM Network mode. 
         //This change should be applied in all 3 Compliance modes.
         for (int i = 0; i < samples.Length; i++)
         {
            // The array is rewritten in place to hold bare names only, so "D:\B\S1.d" becomes
            // "S1.d".
            samples[i] = Path.GetFileName(samples[i]);
         }
         return samples;
      }

      public string[] GetSampleFileNames(string batchFolder)
      {
         return _GetSampleFileNames(m_compliance, batchFolder);
      }

      public void PrepareSamples(string[] samples, bool autoConvert)
      {
         // Routes the static method's progress calls into this instance's Progress event.
         _PrepareSamples(this.m_compliance.DataStorage, samples, OnProgress, autoConvert);
      }

      /// <summary>
      /// Each entry that is an existing folder goes through up to three steps: translation when
      /// AcqData is missing, the acquisition check, and indexed-data conversion. Entries that are
      /// not existing folders are skipped silently. A null samples array throws.
      /// </summary>
      public static void _PrepareSamples(IDataStorage ids, string[] samples,
         Action<int,int, string> progress, bool autoConvert)
      {
         for (int i = 0; i < samples.Length; i++)
         {
            string sample = samples[i];
            if (Directory.Exists(sample))
            {
               // TOF Conversion
               if (autoConvert)
               {
                  try
                  {
                     using (AutoDataTranslator translator = new AutoDataTranslator(sample))
                     {
                        // Translation runs only when the sample has no AcqData subfolder yet.
                        // Otherwise the translator is created and disposed without doing anything.
                        if (!Directory.Exists(Path.Combine(sample, "AcqData")))
                        {
                           if (!translator.IsTranslatorInstalled())
                           {
                              // This is thrown inside the surrounding try, so the catch below only
                              // traces it, and the sample still goes on to the acquisition check.
                              throw new ApplicationCommandException(
                                 Properties.Resources.ErrMsg_TranslatorNotInstalled);
                           }

                           //Inform Progress
                           if (null != progress)
                           {
                              // The upper bound is one more than the sample count, and current is
                              // the zero-based index. With 3 samples, the calls report 4 as the
                              // upper bound and 0, 1 or 2 as current.
                              progress(samples.Length + 1,
                                 i, string.Format(CultureInfo.CurrentCulture,
                                 Properties.Resources.Progress_Converting,
                                 ids.GetFileName(sample)));
                           }

                           //Start translation
                           translator.StartTranslation();

                           bool isNewProcess = false;
                           int timeout = 120;
                           // Blocks until the translator reports that it has finished or the given
                           // timeout passes.
                           translator.WaitForTranslationFinished(timeout, isNewProcess);
                        }
                     }
                  }
                  catch (Exception ex)
                  {
                     // Every exception from the translation step is traced and then dropped.
                     Trace.WriteLineIf(TraceLevels.TraceError, ex, CatError);
                  }
               }

               // check batch in progress
               try
               {
                  // A sample that has no contents file, has an unreadable status, or has not
                  // finished acquiring is traced and skipped by the continue, so it gets no
                  // indexed-data conversion. Exceptions other than ApplicationCommandException
                  // propagate and end the whole loop.
                  CheckBeingAcquired(sample);
               }
               catch (ApplicationCommandException ex)
               {
                  Trace.WriteLineIf(TraceLevels.TraceError, ex, CatError);
                  // warning
                  // pass
                  continue;
               }

               // IDA Conversion
               if (autoConvert)
               {
                  try
                  {
                     // Conversion runs only when all three conditions hold: the sample is not TOF
                     // data, it has at least one unconverted item, and indexed data access is
                     // enabled. The conditions are evaluated left to right and stop at the first
                     // one that fails.
                     if (!ArcherUtil.IsTofData(ids.StreamProvider, sample)
                        && 0 < IndexedDataConverter.GetUnconvertedSampleCount(ids.StreamProvider, sample)
                        &&  DataAccessConfig.UseIndexedDataAccess)
                     {
                        if (null != progress)
                        {
                           progress(samples.Length + 1,
                              i,
                              string.Format(CultureInfo.CurrentCulture,
                                 Properties.Resources.Progress_Converting,
                                 ids.GetFileName(sample)));
                        }

                        // Passed to the converter as false, so the compounds region is not loaded.
                        Boolean loadCompoundsRegion = false;
                        //No need to update the IndexedData.zip, as the Ms<TICFileName>.csv
                        //files contain the TIC data required by the Signals Acquired plots
                        //in Worklist/Data Review, and the IndexedData.zip isn't needed for
                        //those plots.
                        var ic = new IndexedDataConverter(ids.StreamProvider, sample, loadCompoundsRegion);
                        ic.Convert();
                     }
                  }
                  catch (ApplicationCommandException ex)
                  {
                     // Only ApplicationCommandException is caught here. Any other failure from the
                     // checks or from Convert propagates out of _PrepareSamples.
                     Trace.WriteLineIf(TraceLevels.TraceError, ex, CatError);
                  }
               }
            } // if (Directory.Exists(sample))
         } // for (int i...

         return;
      }

      /// <summary>
      /// Passes only when AcqData/contents.xml exists, parses, and has a /Contents/AcqStatus node
      /// whose text is exactly "2". In every other case it throws ApplicationCommandException.
      /// </summary>
      private static void CheckBeingAcquired(string dir)
      {
         // GetFullPath turns the combined relative segment into an absolute path and normalizes
         // its separators.
         string dirAcqDataContents = Path.GetFullPath(Path.Combine(dir, 
            "AcqData/contents.xml"));

         try
         {
            if (!File.Exists(dirAcqDataContents))
            {
               // CmdAdMethod.Execute catches IOException as FileNotFoundException is IOException
               // and if AcqData/contents.xml file is not present using AutoDataTranslator
               // rather throw here so it can be treated as error
               // IOException.
               // Pass File name IOException to indicate what error
               throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, Properties.Resources.Exp_CannotAddSample_FileNotFound, dir, dirAcqDataContents));
            }
            XPathDocument xDoc;
            // DTDs are ignored and the resolver is null, so no external resources are fetched
            // while parsing.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(dirAcqDataContents, settings))
            {
               // The document is fully loaded before the reader is disposed, so the node lookup
               // below works on memory alone.
               xDoc = new XPathDocument(reader);
            }
            // There are many scenarios with present installations which breaks current
            // acquisition check. In older versions it was assumed that no AC/contents.xml file is
            // present and it worked, now with sample list and SBT because of the new option 
            // Notes, this file is present. But acquisition check passes eventually, often because
            // one in several samples got acquired in a same batch. At the same time - there are installations
            // where sample is really being acquired - and it does not pass. If anything needs to be
            // changed in dependency with would this or other check pass or not, it should be
            // discussed first. It can definitely be broken with some changes in the software
            XPathNavigator node = xDoc.CreateNavigator().SelectSingleNode("/Contents/AcqStatus");
            //It might file not found when creating a Batch with under Worklist: Sample folders.
            {
               // A missing AcqStatus node is reported the same way as an unparsable file.
               if (node == null)
               {
                  throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, Properties.Resources.Exp_CannotAddSample_FailedToReadFile, dir, dirAcqDataContents));
               }

               else if ("2" != node.Value)
               {
                  // String != compares content, so a status of " 2" or "02" also counts as not
                  // finished.
                  throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, Properties.Resources.Exp_CannotAddSample_AcquisitionNotFinished, dir));
               }
            }
         }
         catch (System.Xml.XmlException ex)
         {
            Trace.WriteLineIf(TraceLevels.TraceError, ex, CatError);
               // Only XmlException is caught and wrapped. The ApplicationCommandExceptions thrown
               // above pass through unchanged, and all of them reach _PrepareSamples as the same
               // exception type.
               throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, Properties.Resources.Exp_CannotAddSample_FailedToReadFile, dir, dirAcqDataContents), ex);
         }
      }

      /// <summary>
      /// Do nothing for local.
      /// </summary>
      /// <param name="methodPath"></param>
      /// <param name="revisionNumber"></param>
      public virtual void PrepareMethod(string methodPath, string revisionNumber)
      {
         return;
      }

      /// <summary>
      /// do nothing for local
      /// </summary>
      /// <param name="pathName"></param>
      /// <param name="revisionNumber"></param>
      /// <param name="appVersion"></param>
      public virtual void UploadMethod(string pathName, string revisionNumber, string appVersion)
      {
         return;
      }

      public IEnumerable<IRevisionHistory> GetMethodHistory(string pathName)
      {
         // History comes straight from data storage. This is the only method-related member here
         // that does not return null or do nothing.
         return m_compliance.DataStorage.GetHistory(pathName);
      }

      public bool LibraryExists(string libraryPath)
      {
         return _LibraryExists(libraryPath);
      }

      public static bool
      _LibraryExists(string libraryPath)
      {
         // Paths ending in "." plus the NIST library folder extension, matched without regard to
         // case, are library folders. Any other path must be an existing file.
         if (libraryPath.EndsWith("."+FileUtilities.NistLibraryFolderExtension, StringComparison.OrdinalIgnoreCase))
         {
            return Directory.Exists(libraryPath);
         }
         else
         {
            return File.Exists(libraryPath);
         }
      }

      public void PrepareLibrary(string libraryPath, string revisionNumber)
      {
         // do nothing for local library
         return;
      }

      public string GetLatestLibraryRevisionNumber(string libraryPath)
      {
         // Compliance local does not need to implement
         return null;
      }

      /// <summary>
      /// For local, do nothing
      /// </summary>
      /// <param name="libraryPath"></param>
      /// <param name="revisionNumber"></param>
      public void UploadLibrary(string libraryPath, string revisionNumber)
      {
         return;
      }

      public bool IsBatchCheckedoutByCurrentUser(string batchFolder, string batchFile)
      {
         // Local batches have no checkout, so this is always false, and the two checkout members
         // below do nothing.
         return false;
      }

      public void CheckoutBatch(string batchFolder, string batchFile)
      {
      }

      public void UndoCheckoutBatch(string batchFolder, string batchFile)
      {
      }

      public void AfterCloseMethod(string methodPath)
      {
         // Closing a method clears the audit-trail flag, even though closing a batch does not.
         m_auditTrailing = false;
      }

      #endregion

      private void OnProgress(int upper, int current, string message)
      {
         // The event is raised only when something has subscribed. Otherwise progress reports are
         // dropped.
         if (Progress != null)
         {
            Progress(this, new ProgressEventArgs(upper, current, message));
         }
      }

      public Dictionary<string, object> GetSampleInfo(string samplePath)
      {
         return _GetSampleInfo(m_compliance.DataStorage.StreamProvider, samplePath);
      }

      public static Dictionary<string, object>
      _GetSampleInfo(IStreamProvider streamProvider, string samplePath)
      {
         // Returns null unless both the sample folder and its AcqData subfolder exist on disk.
         if (Directory.Exists(samplePath) 
            && Directory.Exists(Path.Combine(samplePath, "AcqData")))
         {
            try
            {
               Dictionary<string, object> dict = new Dictionary<string,object>();
               using (QuantitationDataSet dataSet = new QuantitationDataSet())
               {
                  // The parent folder of the sample is used as the data directory. For example,
                  // "D:\B\S1.d" gives "D:\B".
                  string dataDir = Path.GetDirectoryName(samplePath);

                  // import. out exception information
                  QuantitationDataSet.BatchRow row = 
                     BatchDataSet.ImportSampleInformation(streamProvider, dataSet, dataDir, samplePath, 0, 0);

                  // If the import returns no row, the dictionary comes back empty rather than
                  // null.
                  if (null != row)
                  {
                     foreach (DataColumn col in dataSet.Batch.Columns)
                     {
                        // The batch and sample ID columns and any null cells are left out, and
                        // each remaining value is keyed by its column name.
                        if ((col != dataSet.Batch.BatchIDColumn)
                           && (col != dataSet.Batch.SampleIDColumn)
                           && !row.IsNull(col))
                        {
                           dict[col.ColumnName] = row[col];
                        }
                     }
                  }
               }
               return dict;
            }
            catch (ApplicationCommandException ex)
            {
               Trace.WriteLineIf(TraceLevels.TraceError, ex, CatError);
               // The import error is rethrown as a ComplianceException with the same message, and
               // the original is kept as the inner exception.
               throw new ComplianceException(ex.Message, ex);
            }
         }
         // Either null or a dictionary is returned. Callers must tell "no sample" apart from "no
         // fields".
         return null;
      }

      /// <summary>
      /// Does nothing here. The audit trail file stays wherever the caller wrote it.
      /// </summary>
      public void UploadAuditTrailFile(string batchFolder, string batchFile, string revisionNumber,
         string appVersion, string atpath, string localatpath)
      {
         //Local compliance won't do anything to update the batch AT
      }
   }
}
