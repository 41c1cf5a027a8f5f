using System;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Security;
using System.Security.Cryptography;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService;
using CommandCore;
using BaseCommon;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class represents a Quant set of results for data analysis.
    /// </summary>
    public sealed class BatchFile : MarshalByRefObject
    {
        private const string CatBase = "AppCommand.BatchFile";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        private const string CatDebug = "[DEBUG] " + CatBase;

        internal const string BINARY_FILE_EXT = ".bin";
        internal const string BINARY_FILE_EXT_ECM = ".bin.ssizip";

        #region Member variables

        /// <summary>
        /// Shared with other code that references the same batch file. Dispose takes this lock.
        /// </summary>
        private object lockObject = null;
        private ICompliance m_compliance = null;
        private short batchId = -1;     // Not a persistent value!
        private string dataPath = null;
        private string batchFilePath = null;  // Fully qualified .batch.xml file path
        private string fileName = null; // Excludes path.  Includes .batch.xml extension
        private bool isNewFile = false;
        private bool dirty = false;
        private bool isSingleSample = false;

        private Stream stream = null;
        private Exception exception = null;
        private BatchAttributes batchAttributes = null;
        private bool isReadOnly;
        private bool binary;

        /// <summary>
        /// To save off the revision that was opened just in case user does save as
        /// this needs to be preserved to delete the old revision if the save fails.
        /// </summary>
        private string m_revisionNumberOpened;

        private string m_currentRevisionNumber;
        private string m_currentAppVersion;

        private IAuditTrailFile m_auditTrailFile = null;

        #endregion

        #region Lifetime Methods

        /// <summary>
        /// This constructor is used internally to open or create batch files.
        /// </summary>
        /// <param name="lockObj">A Lock object that can be used to sync various code referencing the same batchfile.</param>
        /// <param name="compliance">Compliance Object</param>
        /// <param name="id">ID to access this batch file from the Document(Batch Index)</param>
        /// <param name="batchFileDir">Gets the batch Results file path wihtout the file itself Eg. 300ug/Results/ main/Results/</param>
        /// <param name="batchFileName">batch.xml file name.</param>
        /// <param name="readOnly">Open batch file ReadOnly for true.</param>
        /// <param name="newFile">New file.</param>
        /// <param name="revisionNumber">Revision Number of the batch file, empty for new batches</param>
        /// <param name="appVersion">Application version used to create the batch file</param>
        internal BatchFile(object lockObj, ICompliance compliance, short id, string batchFileDir, string batchFileName, bool readOnly, bool newFile, string revisionNumber, string appVersion)
        {
            this.lockObject = lockObj;
            this.m_compliance = compliance;
            this.batchId = id;
            this.dataPath = BatchFileDirToDataPath(compliance, batchFileDir);
            this.fileName = batchFileName;
            this.batchAttributes = new BatchAttributes();
            this.isReadOnly = readOnly;
            this.batchFilePath = compliance.BatchFileService.GetBatchFilePath(batchFileDir, batchFileName);
            this.isNewFile = newFile;

            // Optimization: Binary flag is used to avoid comparisons on string extension.
            this.binary = batchFileName.EndsWith(BINARY_FILE_EXT, StringComparison.OrdinalIgnoreCase) ||
                batchFileName.EndsWith(BINARY_FILE_EXT_ECM, StringComparison.OrdinalIgnoreCase);

            this.m_revisionNumberOpened = revisionNumber;

            // these will need to be set on save, but are used by upload of the audit trail file
            this.m_currentRevisionNumber = revisionNumber;
            // An empty or null version is replaced by the current application version, so
            // CurrentAppVersion is never left empty by this constructor.
            this.m_currentAppVersion = String.IsNullOrEmpty(appVersion) ? Utils.GetNewAppVersion() : appVersion;

            string fullBatchPath = compliance.BatchFileService.TranslateBatchToLocalPath(batchFilePath, revisionNumber);

            // Open failures are not thrown. They are kept in Exception and leave stream null, so
            // callers must check Exception before using the file.
            try
            {
                using (m_compliance.Impersonate())
                {
                    // A new file is created or truncated. An existing one is opened exclusively
                    // (FileShare.None) when writable, or shared for reading when read-only.
                    if (isNewFile)
                    {
                        this.stream = m_compliance.DataStorage.StreamProvider.Open(fullBatchPath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                    }
                    else
                    {
                        this.stream = m_compliance.DataStorage.StreamProvider.Open(fullBatchPath, FileMode.Open, readOnly ? FileAccess.Read : FileAccess.ReadWrite, readOnly ? FileShare.Read : FileShare.None);
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                this.exception = ex;
            }
            catch (System.Security.SecurityException ex)
            {
                this.exception = ex;
            }
            catch (UnauthorizedAccessException ex)
            {
                this.exception = ex;
            }
        }

        ~BatchFile()
        {
            Dispose(false); // destructor indicates that we are NOT disposing and GC is doing the work
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <remarks>
        /// Application code would call Dispose only once, to free the resources that were allocated in the constructor.
        /// The client code should not call Close or Finalize, but instead, call Dispose.
        /// A remoting client should NOT call Dispose, as [disposing] doesn't seem to tell if it is an appdomain unload or an actual dispose call.
        /// It may be prudent to call GC.SuppressFinalize() to prevent the garbage collector from calling Finalize when
        /// Dispose was already called to release the resources used.
        /// </remarks>
        internal void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // When called from the finalizer (disposing false) nothing is released here, since the
            // stream and the lock object may already be finalized.
            if (disposing)
            {
                lock (lockObject)
                {
                    // if the batch was not saved after creation, delete it (aka Undo a create new batch file)
                    bool deleteCreatedBatchFile = (this.stream != null && this.isNewFile == true);

                    if (this.stream != null)
                    {
                        this.stream.Close();
                        this.stream = null;
                    }

                    if (m_auditTrailFile != null)
                    {
                        m_auditTrailFile.Dispose();
                        m_auditTrailFile = null;
                    }

                    // delete both batch and audittrail file if new file was not saved
                    if (deleteCreatedBatchFile)
                    {
                        // delete the batch file
                        DeleteBatchFile(m_compliance, this.dataPath, this.fileName, this.m_revisionNumberOpened);

                        // delete audit trail files too
                        DeleteAuditTrailFile(m_compliance, this.dataPath, this.fileName, this.m_revisionNumberOpened);
                    }

                    this.dataPath = null;
                    this.batchFilePath = null;
                    this.fileName = null;
                    this.exception = null;
                }
            }
        }

        /// <summary>
        /// Deletes a batch file.
        /// </summary>
        private static void DeleteBatchFile(ICompliance compliance, string batchFolder, string batchFile, string revisionNumber)
        {
            using (compliance.Impersonate())
            {
                // Best-effort: all errors, including a missing file, are swallowed.
                try
                {
                    var batchFileService = compliance.BatchFileService;
                    var fullBatchPath = batchFileService.TranslateBatchToLocalPath(batchFileService.GetBatchFilePath(batchFolder, batchFile), revisionNumber);
                    if (compliance.DataStorage.StreamProvider.FileExists(fullBatchPath))
                    {
                        compliance.DataStorage.StreamProvider.DeleteFile(fullBatchPath);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Delete Audit Trail file.
        /// </summary>
        private static void DeleteAuditTrailFile(ICompliance compliance, string batchFolder, string batchFile, string revisionNumber)
        {
            string atFilePath;
            string localStoragePath;
            GetAuditTrailPath(compliance, batchFolder, batchFile, revisionNumber, out atFilePath, out localStoragePath);

            using (compliance.Impersonate())
            {
                try
                {
                    var sp = compliance.DataStorage.StreamProvider;

                    // local batch folder will act as a cache of the remote files
                    if (sp.FileExists(localStoragePath))
                    {
                        sp.DeleteFile(localStoragePath);
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Batch ID.
        /// </summary>
        public short ID
        {
            get { return this.batchId; }
        }

        /// <summary>
        /// Returns true if the batch is a new file.
        /// </summary>
        public bool IsNewFile
        {
            get { return this.isNewFile; }
        }

        public string DataPath
        {
            get { return this.dataPath; }
        }

        /// <summary>
        /// Gets the batch file path.
        /// </summary>
        public string BatchFilePath
        {
            get { return this.batchFilePath; }
        }

        public string RevisionNumberOpened
        {
            get { return this.m_revisionNumberOpened; }
        }

        public string CurrentRevisionNumber
        {
            get { return this.m_currentRevisionNumber; }
        }

        public string CurrentAppVersion
        {
            get { return this.m_currentAppVersion; }
        }

       /// <summary>
        /// Gets the batch file name.
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
        }

        /// <summary>
        /// Returns true if the batch has been modified.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // A reviewed audit trail counts as a change even when no batch data changed.
                if (this.dirty)
                    return true;

                // modified audit trail considered a modification too
                else if (m_auditTrailFile != null && m_auditTrailFile.IsReviewed)
                    return true;

                return false;
            }
        }

        public bool IsBinary
        {
            get { return binary; }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
        }

        public BatchAttributes BatchAttributes
        {
            get { return this.batchAttributes; }
        }

        public BatchState BatchState
        {
            get { return BatchAttributes.BatchState; }
        }

        /// <summary>
        /// Returns true if the batch contains a single sample only.
        /// </summary>
        public bool IsSingleSampleMode
        {
            get { return this.isSingleSample; }
        }

        internal IAuditTrailFile AuditTrailFile { get { return m_auditTrailFile; } }

        public T GetAuditTrailFile<T>() where T : class
        {
            return m_auditTrailFile as T;
        }

        internal Exception Exception
        {
            get { return this.exception; }
        }

        #endregion

        #region Methods

        internal void SetDirty(bool dirtyFlag)
        {
            this.dirty = dirtyFlag;
        }

        internal void SetBatchState(BatchState state)
        {
            this.BatchAttributes.BatchState = state;
        }

        internal void SetSingleSampleMode(bool flag)
        {
            this.isSingleSample = flag;
        }

        /// <summary>
        /// Loads all the tables of the given dataset from this file object.
        /// </summary>
        /// <param name="dataset">The dataset to load.</param>
        internal void Load(BatchDataSet dataset)
        {
            // Rewind
            this.stream.Position = 0;

            try
            {
                dataset.BeginChange();
                dataset.ColumnEventsDisabled = true;

                // Don't validate contraints
                dataset.EnforceConstraints = false;
                foreach (DataTable table in dataset.Tables)
                    table.BeginLoadData();
                // Committing the current state first means RejectChanges in the catch discards
                // exactly the rows added by this load.
                dataset.AcceptChanges();

                if (this.binary)
                {
                    // Binary batch file (.bin)
                    BinaryBatch.Read(dataset, this.batchId, this.stream);
                }
                else
                {
                    // Custom XmlReader to substitute nulls for values that are out-of-range
                    // Avoids exceptions thrown by the underlying XmlTextReader
                    using (BatchReader reader = new BatchReader(this.stream, dataset, this.batchId, this.batchAttributes))
                    {
                        try
                        {
                            dataset.ReadXml(reader);
                        }
                        catch (System.Xml.XmlException)
                        {
                            // A binary batch may have been saved with an .xml name; try to read it as binary
                            try
                            {
                                this.stream.Position = 0;
                                BinaryBatch.Read(dataset, this.batchId, this.stream);
                            }
                            catch (Exception exceptionBin)
                            {
                                throw new ApplicationCommandException(ExceptionMessages.FailedToOpenBatchFile, exceptionBin);
                            }
                        }
                    }
                }

                // now that the batch was completely read store schema version read
                batchAttributes.SchemaVersionRead = batchAttributes.SchemaVersion;

                // schema valid because we have loaded it, upgrade it all at once and don't read each component seperately
                // this check ensures we don't call upgrade for schema that is understood already.
                if (batchAttributes.SchemaVersion != batchAttributes.AppSchemaVersion)
                    BatchSchemaUpgrade.ConvertDataSet(m_compliance.DataStorage.StreamProvider, dataset, batchAttributes.SchemaVersion, batchAttributes.AppSchemaVersion);

                batchAttributes.LoadFromExtendedProperties(dataset);

                // Always the same as the latest revision opened
                this.batchAttributes.RepositoryRevisionNumber = this.m_revisionNumberOpened;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);

                // Discard changes
                dataset.RejectChanges();
                throw;
            }
            finally
            {
                foreach (DataTable table in dataset.Tables)
                    table.EndLoadData();

                // Reset default properties
                dataset.EnforceConstraints = true;
                dataset.ColumnEventsDisabled = false;
                dataset.EndChange();
            }
        }

        internal void SaveAs(BatchDataSet dataset, short batchId, string path, string file, bool saveBackupFile, AppCommandBase cmdToAudit)
        {
            ts.Enter("SaveAs", CatBase);

            // Single-sample batches cannot be saved under a new name.
            if (isSingleSample)
                throw new NotSupportedException(ExceptionMessages.SaveSingleSampleNotSupported);

            // Old state is captured so the catch block can point the object back at the original
            // file if any step fails. The old stream stays open until the new file has been
            // written.
            Stream oldStream = this.stream;
            string oldFileName = this.fileName;
            string oldDataPath = this.dataPath;
            string oldBatchFilePath = this.batchFilePath;
            string oldRevisionNumberOpened = this.m_revisionNumberOpened;
            Stream fileStream = null;

            try
            {
                var batchFileService = m_compliance.BatchFileService;
                var dataStorage = m_compliance.DataStorage;

                // no backup file for binary format now
                binary = file.EndsWith(BINARY_FILE_EXT, StringComparison.OrdinalIgnoreCase) ||
                    file.EndsWith(BINARY_FILE_EXT_ECM, StringComparison.OrdinalIgnoreCase);

                string newBatchFilePath = batchFileService.GetBatchFilePath(path, file);
                string newDataPath = BatchFileDirToDataPath(m_compliance, path);

                // current revision number is of no use as we are creating a new batch file

                // save audit trail first
                if (m_auditTrailFile != null)
                {
                    string newAtFilePath, newLocalATFilePath;
                    GetAuditTrailPath(m_compliance, newDataPath, file, dataStorage.InitialRevisionNumber, out newAtFilePath, out newLocalATFilePath);

                    // add event to audit trail first
                    AppCommandContext.AddAuditTrailEntry(m_compliance, m_auditTrailFile, cmdToAudit, dataStorage.Combine(path, file), cmdToAudit.EntityRevisionNumber, cmdToAudit.EntityAppVersion, null);

                    // the local path will act as a cache of the remote files, otherwise
                    // we have to download files on each batch load
                    using (m_compliance.Impersonate())
                    {
                        Stream atStream = dataStorage.StreamProvider.Open(newLocalATFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                        string hashCode = m_auditTrailFile.SaveAs(atStream);

                        batchAttributes.AuditTrail = true;
                        batchAttributes.AuditTrailHashCode = hashCode;
                        batchAttributes.AuditTrailFileRevision = m_compliance.DataStorage.InitialRevisionNumber;
                    }

                }

                // These fields must be updated before _Save, which reads BatchFilePath, dataPath
                // and fileName for the attributes and the revision lookup.
                this.batchFilePath = newBatchFilePath;
                this.dataPath = newDataPath;
                this.fileName = file;
                this.m_revisionNumberOpened = dataStorage.InitialRevisionNumber;

                // this is supposed to convert ECM Path into local path, but with no revision this is also valid as ECM path
                string newBatchFullPath = batchFileService.TranslateBatchToLocalPath(newBatchFilePath, this.m_revisionNumberOpened);
                using (m_compliance.Impersonate())
                {
                    fileStream = dataStorage.StreamProvider.Open(newBatchFullPath, FileMode.Create, FileAccess.Write, FileShare.Read);
                    this.stream = fileStream;
                }

                _Save(dataset, batchId);
                // The original file is released only after the new one was written successfully.
                oldStream.Close();

                // Rename .xml => .xml.bak for backwards compatibility
                if (binary && saveBackupFile)
                    RenameBatchXmlFile();

                // A save-as always produces a writable file, even if the source was opened
                // read-only.
                this.isReadOnly = false;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);

                this.stream = oldStream;
                this.fileName = oldFileName;
                this.dataPath = oldDataPath;
                this.batchFilePath = oldBatchFilePath;
                this.m_revisionNumberOpened = oldRevisionNumberOpened;

                if (null != fileStream)
                    fileStream.Dispose();

                throw;
            }
            finally
            {
                ts.Finish("SaveAs", CatBase);
            }
        }

        internal void Save(BatchDataSet dataset, short batchId, AppCommandBase cmdToAudit)
        {
            // A read-only batch is refused before any audit trail entry is added.
            if (isReadOnly)
                throw new ApplicationCommandException(Properties.Resources.ErrMsg_BatchWasOpenedAsReadOnly);

            if (m_auditTrailFile != null)
            {
                var dataStorage = m_compliance.DataStorage;

                // Without a command, no audit entry is added, but the audit trail file is still
                // saved.
                if (cmdToAudit != null)
                {
                    // message audit trail with the message
                    AppCommandContext.AddAuditTrailEntry(m_compliance, m_auditTrailFile, cmdToAudit, cmdToAudit.EntityName, cmdToAudit.EntityRevisionNumber, cmdToAudit.EntityAppVersion, null);
                }

                string atFilePath;
                string localStoragePath;
                GetAuditTrailPath(m_compliance, DataPath, fileName, m_revisionNumberOpened, out atFilePath, out localStoragePath);

                string atHashCode;

                // When the audit trail has no open stream, or was migrated, its full content is
                // written fresh into the local cache file (FileMode.Create truncates it).
                // Otherwise it saves through its own stream.
                if (!m_auditTrailFile.IsStreamOpened || m_auditTrailFile.Migrated)
                {
                    // the local path will act as a cache of the remote files, otherwise
                    // we have to download file on each batch load
                    using (m_compliance.Impersonate())
                    {
                        using (Stream stream = dataStorage.StreamProvider.Open(localStoragePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                        {
                            atHashCode = m_auditTrailFile.SaveTo(stream);
                        }
                    }

                }
                else
                {
                    atHashCode = m_auditTrailFile.Save();
                }

                // Marks the batch as carrying an audit trail and records its hash code, so the
                // link is stored with the batch.
                this.BatchAttributes.AuditTrail = true;
                batchAttributes.AuditTrailHashCode = atHashCode;

                // The audit trail revision follows the same rule as the batch: next after the
                // latest stored revision, else the initial revision.
                bool fileExists = dataStorage.FileExists(atFilePath);
                string version = fileExists ? dataStorage.GetLatestRevisionNumber(atFilePath) : null;
                batchAttributes.AuditTrailFileRevision = fileExists ? dataStorage.GetNextRevisionNumber(version) : dataStorage.InitialRevisionNumber;
            }

            _Save(dataset, batchId);
        }

        private void _Save(BatchDataSet dataset, short batchId)
        {
            // The analyst falls back to the Windows user when no compliance user name is
            // available.
            ICompliance compliance = (null == dataset.CommandContext) ? null : dataset.CommandContext.Compliance;
            string username = (null == compliance) ? null : compliance.UserName;
            if (String.IsNullOrEmpty(username))
            {
                username = System.Environment.UserName;
            }

            this.batchAttributes.AnalystName = username;
            this.batchAttributes.BatchDataPathFileName = BatchFilePath;
            this.batchAttributes.BatchName = fileName;
            // The patch number is appended to the version string stored in the batch.
            this.batchAttributes.AnalyzeQuantVersion = "12.1" + PatchNumberAttribute.GetPatchNumber();
            this.batchAttributes.ComplianceName = (null == m_compliance) ? null : m_compliance.Name;
            this.batchAttributes.ComplianceVersion = (null == m_compliance) ? null : m_compliance.Version;
            this.batchAttributes.ComplianceServer = (null == m_compliance) ? null : m_compliance.Server;

            // if revisions supported
            if (null != m_compliance && m_compliance.DataStorage.IsRevisionSupported)
            {
                var batchFileService = m_compliance.BatchFileService;
                var dataStorage = m_compliance.DataStorage;
                string revisionNumber;

                if (batchFileService.BatchFileExists(dataPath, fileName))
                {
                    string version = batchFileService.GetLatestBatchRevisionNumber(dataPath, fileName);
                    revisionNumber = dataStorage.GetNextRevisionNumber(version);
                }
                else
                {
                    revisionNumber = dataStorage.InitialRevisionNumber;
                }

                this.batchAttributes.RepositoryRevisionNumber = revisionNumber;
            }

            // Where the data file name is missing and the sample name has a .d extension,
            // use the sample name as data file name for backwards compat.
            foreach (QuantitationDataSet.BatchRow batchRow in dataset.Batch.Rows)
            {
                if (batchRow.IsDataFileNameNull())
                {
                    // Only rows with no data file name change, and only when the sample name ends
                    // in ".d" in any case.
                    string sampleName = batchRow.SampleName;

                    if (sampleName.ToLower(CultureInfo.CurrentCulture).EndsWith(".d"))
                        batchRow.DataFileName = sampleName;
                }
            }

            // Create a new dataset for only the data belonging to this batch
            using (QuantitationDataSet dsBatch = new QuantitationDataSet())
            {
                dsBatch.EnforceConstraints = false;

                // Copy the data at this batch id into the new batch dataset
                foreach (DataTable table in dataset.Tables)
                {
                    // Only rows whose BatchID equals this batch's id are copied. The shared
                    // dataset can hold rows of several batches.
                    DataRow[] rows = dataset.Tables[table.TableName].Select(SchemaConsts.BatchBatchID + "=" + batchId.ToString());
                    dsBatch.Merge(rows);

                    // Ensure the BatchID (a public docmument ID) of all results is set correctly
                    // if SaveAs was called
                    foreach (DataRow row in dsBatch.Tables[table.TableName].Rows)
                    {
                        // BatchID is an in-memory document index and is not persisted, so saved
                        // rows always carry -1 whatever id they had in the shared dataset.
                        row[SchemaConsts.BatchBatchID] = -1;
                    }
                }

                dsBatch.AcceptChanges();
                dsBatch.EnforceConstraints = true;

                // First write the batch file to a temporary file.
                // When batch write has been completed, we will copy the file contents to the compliance data source.
                string tempFile = System.IO.Path.GetTempFileName();

                using (FileStream tempStream = new FileStream(tempFile, FileMode.Create, FileAccess.ReadWrite))
                {
                    if (binary)
                    {
                        // Write binary batch file
                        byte[] hashBytes = BinaryBatch.Write(dataset, batchId, tempStream);
                        batchAttributes.SetHashCode(XmlHashWriter.BytesToString(hashBytes));
                    }
                    else
                    {
                        // Write .XML batch file

                        // Custom XmlWriter (just wraps an XmlTextWriter but serializes
                        // CDATA blocks for all strings that contains characters)
                        using (BatchWriter writer = new BatchWriter(tempStream, dsBatch, this.batchAttributes))
                        {
                            writer.WriteStartDocument();
                            dsBatch.WriteXml(writer);
                            writer.WriteEndDocument();
                            writer.Flush();
                        }
                    }
                }

                // Clear the old file contents
                stream.SetLength(0);

                // Copy the temporary file contents to the other compliance data source
                using (var readStream = new FileStream(tempFile, FileMode.Open, FileAccess.Read))
                {
                    // Copies in 1024-byte chunks until Read returns zero.
                    byte[] buffer = new byte[1024];
                    int bytesRead = 0;

                    while (0 < (bytesRead = readStream.Read(buffer, 0, 1024)))
                    {
                        stream.Write(buffer, 0, bytesRead);
                    }
                }
                stream.Flush();

                // A leftover temporary file is only traced as a warning and does not fail the
                // save.
                try
                {
                    System.IO.File.Delete(tempFile);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceWarning, "Failed to delete temporary file.\r\n" + ((e == null) ? null : e.ToString()), CatWarning);
                }

                // Clearing isNewFile here is what stops Dispose from deleting the file as an
                // unsaved new batch.
                this.isNewFile = false;
                this.dirty = false;
            }
        }

        private void RenameBatchXmlFile()
        {
            // Only a batch path with an .xml extension is renamed. The copy overwrites any
            // existing .bak, and failures are only traced.
            if (System.IO.Path.GetExtension(this.batchFilePath).ToLower() == ".xml")
            {
                try
                {
                    System.IO.File.Copy(batchFilePath, batchFilePath + ".bak", true);
                    System.IO.File.Delete(batchFilePath);
                }
                catch (Exception)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceWarning, "Failed to rename batch.xml file to .xml.bak", CatWarning);
                }
            }
        }

        internal void SetBatchAttributes(BatchAttributes batchAttributes, bool preserveAuditTrail, bool preserveESignature)
        {
            // Audit trail and e-signature values are captured before the replacement, because the
            // clone below overwrites them.
            bool auditTrail = this.BatchAttributes.AuditTrail;
            string esignatureDocumentId = this.batchAttributes.ESignatureDocumentID;
            bool esignatureLocked = this.batchAttributes.ESignatureLocked;

            // Cloned so this batch never shares an attributes object with the caller.
            this.batchAttributes = (BatchAttributes)batchAttributes.Clone();
            if (preserveAuditTrail)
            {
                this.batchAttributes.AuditTrail = auditTrail;
            }
            if (preserveESignature)
            {
                this.batchAttributes.ESignatureDocumentID = esignatureDocumentId;
                this.batchAttributes.ESignatureLocked = esignatureLocked;
            }
        }
        /// <summary>
        /// Accepts batch directory and just to append batch file name to it to create Batch FullPath.
        /// </summary>
        /// <param name="compliance"></param>
        /// <param name="batchFileDir"> Eg. 300ug/Results/ or main/Results/</param>
        /// <param name="fileName"> Batch file Name</param>
        public static string GetFullBatchPath(ICompliance compliance, string batchFileDir, string fileName)
        {
            return compliance.DataStorage.Combine(BatchFileDirToDataPath(compliance, batchFileDir), fileName);
        }

        /// <summary>
        /// Converts Batch directory to a Dataanalysis Aganostic folder. in LocalFileStorage it also removes the Results Dir.
        /// </summary>
        /// <param name="compliance">ICompliance object</param>
        /// <param name="batchFileDir">Folder Path where Batch resistes. Eg Windows: main/Results/Eg. for ECM: 300ug/Results/  (no need for just path to include filename)
        /// </param>
        /// <returns>Batch DataAnalysis Directory with trailing '/' for  Eg. Windows: main/    Eg. ECM: 300ug/ </returns>
        internal static string BatchFileDirToDataPath(ICompliance compliance, string batchFileDir)
        {
            // Example from the parameter docs: on local storage "main/Results/" becomes "main/".
            // On other storage "300ug/Results/" stays "300ug/Results/". The result always ends in
            // the storage path separator unless it is empty.
            string dataPath = batchFileDir.TrimEnd(new char[] { '/', '\\' });

            // trim extra "results" directory at the end if we are saving back to the local file system
            if (compliance.DataStorage.IsLocalFileStorage && String.Compare(compliance.DataStorage.GetFileName(dataPath), BatchDataSet.QuantResultsDir, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                dataPath = compliance.DataStorage.GetFolderPathName(dataPath);
            }

            // A zero-length path gets no separator, so it stays relative to the storage root.
            if ((0 < dataPath.Length) && (dataPath[dataPath.Length - 1] != compliance.DataStorage.PathSeparator))
            {
                dataPath += compliance.DataStorage.PathSeparator;
            }

            return dataPath;
        }

        // ensure that opened files are closed before doing batch upload
        internal void CloseStreamForUpload()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
            if (m_auditTrailFile != null)
                m_auditTrailFile.CloseStreamForUpload();
        }

        internal void ReopenStreamAfterUpload()
        {
            // we have uploaded files under new revision, so must reopen
            string fullBatchPath = m_compliance.BatchFileService.TranslateBatchToLocalPath(batchFilePath, m_revisionNumberOpened);

            // now reopen batch file
            using (m_compliance.Impersonate())
            {
                stream = m_compliance.DataStorage.StreamProvider.Open(fullBatchPath, System.IO.FileMode.Open, IsReadOnly ? FileAccess.Read : FileAccess.ReadWrite, IsReadOnly ? FileShare.Read : FileShare.None);

                if (m_auditTrailFile != null)
                {
                    string atFilePath, localStoragePath;
                    GetAuditTrailPath(m_compliance, DataPath, fileName, m_revisionNumberOpened, out atFilePath, out localStoragePath);

                    m_auditTrailFile.SetStreamAfterUpload( m_compliance.DataStorage.StreamProvider.Open(localStoragePath, System.IO.FileMode.Open, IsReadOnly ? FileAccess.Read : FileAccess.ReadWrite, IsReadOnly ? FileShare.Read : FileShare.None) );
                }
            }
        }

        internal void UpdateCurrentRevisionNumber()
        {
            // Refreshes from storage after an upload, together with the app version recorded for
            // the upload.
            m_currentRevisionNumber = m_compliance.BatchFileService.GetLatestBatchRevisionNumber(dataPath, fileName);
            m_currentAppVersion = Utils.GetNewAppVersion();
        }

        public bool ReadBatchHeader(out int schemaVersion, out string hashCode, out bool isAuditTrail, out BatchAttributes attrs)
        {
            // The read position is restored, so reading the header does not disturb a later Load
            // or Save.
            long oldPosition = this.stream.Position;

            // Rewind
            this.stream.Position = 0;

            // Returns true when the header identifies a binary batch.
            bool binaryBatch = Compliance.ComplianceUtils.ReadBatchHeader(stream, out schemaVersion, out hashCode, out isAuditTrail, out attrs);

            // Restore original position
            this.stream.Position = oldPosition;

            return binaryBatch;
        }

        public void SaveAndUploadAuditTrail(BatchDataSet dataset, short batchId)
        {
            try
            {
                _SaveAndUploadAuditTrail(dataset, batchId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex, CatError);
                throw;
            }
        }

        private void _SaveAndUploadAuditTrail(BatchDataSet dataset, short batchId)
        {
            // Batches without an audit trail have nothing to upload.
            if (m_auditTrailFile == null)
                return;

            string atFilePath, localStoragePath;
            GetAuditTrailPath(m_compliance, DataPath, fileName, m_revisionNumberOpened, out atFilePath, out localStoragePath);

            var dataStorage = m_compliance.DataStorage;
            // For CyvaVik storage with revisions (not the ECM 3.x variant) only the audit trail is
            // rewritten and the batch file is left untouched. All other storages go through the
            // full Save.
            if (ComplianceFactory.ComplianceName_CyvaVik == m_compliance.Name && !m_compliance.DataStorage.IsOLSSForECM3x && m_compliance.DataStorage.IsRevisionSupported)
            {
                // the local path will act as a cache of the remote files, otherwise
                // we have to download files on each batch load
                if (!m_auditTrailFile.IsStreamOpened || m_auditTrailFile.Migrated)
                {
                    using (m_compliance.Impersonate())
                    {
                        using (Stream stream = dataStorage.StreamProvider.Open(localStoragePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                        {
                            m_auditTrailFile.SaveTo(stream);
                        }
                    }
                }
                else {
                    m_auditTrailFile.Save();
                }
            }
            else
            {
                // A null command means no new audit entry is added by this save.
                Save(dataset, batchId, null);
            }

            // The ECM 3.x variant closes and later reopens both the batch and audit trail streams.
            // Other storages only release the audit trail stream for the upload.
            if (m_compliance.DataStorage.IsOLSSForECM3x)
            {
                CloseStreamForUpload();
            }
            else {
                // now close opened streams (will be reopened after upload)
                m_auditTrailFile.CloseStreamForUpload();
            }

            // The upload runs while both the batch and the audit trail streams are released as
            // decided above.
            using (m_compliance.Impersonate())
            {
                m_compliance.BatchFileService.UploadAuditTrailFile(dataPath, fileName, m_revisionNumberOpened, m_currentAppVersion, atFilePath, localStoragePath);

                if (m_compliance.DataStorage.IsOLSSForECM3x)
                {
                    ReopenStreamAfterUpload();
                }
                else {
                    // The audit trail cache is reopened read-write but shared for reading, unlike
                    // the exclusive open used after a full upload.
                    var stream = dataStorage.StreamProvider.Open(localStoragePath, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);
                    m_auditTrailFile.SetStreamAfterUpload(stream);
                }
            }
        }

        /// <summary>
        /// GetAuditTrailPath - returns both an ECM path and local file cache path for an audit trail file corresponding
        /// to a batch file part of a same data path. The data path should be the one of the batch file, and the file name
        /// the batch file name, plus the revision of the batch file if applicable.
        /// </summary>
        private static void GetAuditTrailPath(ICompliance compliance, string batchFolder, string fileName, string revisionNumber, out string atFilePath, out string localAtFilePath)
        {
            var dataStorage = compliance.DataStorage;
            var batchFileService = compliance.BatchFileService;

            var sp = dataStorage.StreamProvider;

            // ECM path to the batch file
            string batchFile = batchFileService.GetBatchFilePath(batchFolder, fileName);
            // The audit trail sits next to the batch and shares its base name, both in storage and
            // in the local cache for the given revision.
            string atName = BatchDataSet.GetBatchBaseName(fileName) + ".audittrail.xml";

            // path to audit trail file
            atFilePath = dataStorage.Combine(dataStorage.GetFolderPathName(batchFile), atName);

            // convert the ECM/STORAGE path into a local equivalent
            string localATBatchFileDir = batchFileService.TranslateBatchToLocalPath(batchFile, revisionNumber);

            // path used to store a cache copy of the remote audit trail file (it will be read from here later)
            localAtFilePath = sp.Combine(sp.GetFolderPathName(localATBatchFileDir), atName);
        }

        public void NewAuditTrail(string dataPath, string batchFileName)
        {
            string atFilePath, localStoragePath;
            // Uses the fileName field, not the batchFileName argument. A null revision gives the
            // unrevisioned local cache path.
            GetAuditTrailPath(m_compliance, dataPath, fileName, null, out atFilePath, out localStoragePath);

            using (m_compliance.Impersonate())
            {
                // the local path will act as a cache of the remote files, otherwise
                // we have to download file on each batch load
                System.IO.Stream st = m_compliance.DataStorage.StreamProvider.Open(localStoragePath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, FileShare.Read);

                // The new audit trail owns the stream opened above.
                m_auditTrailFile = AuditTrailService.AuditTrailService.New(st);
                SetAuditTrailCommonInfo(m_compliance, m_auditTrailFile);
                this.batchAttributes.AuditTrail = true;
            }
        }

        /// <summary>
        /// OpenAuditTrail - opens a corresponding audit trail file to the batch one specified by data path and file name
        /// The respective audit trail path and local file name will be assumed based on the batch storage/revision optionally checking for hash code.
        /// </summary>
        internal void OpenAuditTrail(string dataPath, string batchFileName, string batchRevisionNumber, string atRevisionNumber, bool checkHashCode, string atHashCodeRecorded, bool readOnly)
        {
            string atFilePath;
            string localStoragePath;
            GetAuditTrailPath(m_compliance, dataPath, fileName, batchRevisionNumber, out atFilePath, out localStoragePath);

            var dataStorage = m_compliance.DataStorage;
            var atStorage = new AuditTrailStorage(m_compliance);

            // Current revision number
            bool currentRevision = true;

            // Batches read with an older schema version force hash checking for legacy audit
            // trails.
            bool forceCheckingHashCodeForLegacy = (BatchAttributes.SchemaVersionRead < 65605);

            using (m_compliance.Impersonate())
            {
                string revision = atRevisionNumber;
                // ECM stores the audit trail under the batch revision, so the separate audit trail
                // revision is ignored there.
                if (ComplianceFactory.ComplianceName_ECM == m_compliance.Name)
                {
                    revision = batchRevisionNumber;
                }

                try
                {
                    m_auditTrailFile = AuditTrailService.AuditTrailService.Open(atStorage, AuditTrail.RemoveExtension(atFilePath, new string[] { ".audittrail.xml", ".audit.xml" }), revision, currentRevision, forceCheckingHashCodeForLegacy, checkHashCode && currentRevision, atHashCodeRecorded, readOnly);
                }
                catch (AuditTrailException)
                {
                    // For CyvaVik, an audit trail opened without a revision is retried once at the
                    // initial revision. Any other failure is rethrown.
                    if ( ComplianceFactory.ComplianceName_CyvaVik == m_compliance.Name && String.IsNullOrEmpty(revision) )
                    {
                        revision = m_compliance.DataStorage.InitialRevisionNumber;
                        m_auditTrailFile = AuditTrailService.AuditTrailService.Open(atStorage, AuditTrail.RemoveExtension(atFilePath, new string[] { ".audittrail.xml", ".audit.xml" }), revision, currentRevision, forceCheckingHashCodeForLegacy, checkHashCode && currentRevision, atHashCodeRecorded, readOnly);
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            // Common user, host and project info is set again after each open, since it is not
            // taken from the file.
            SetAuditTrailCommonInfo(m_compliance, m_auditTrailFile);
            this.batchAttributes.AuditTrail = true;
        }

        internal static void SetAuditTrailCommonInfo(ICompliance compliance, IAuditTrailFile iatf)
        {
            // Without compliance the audit trail keeps no common info.
            if (compliance == null)
                return;

            IProjectSettings ips = compliance.GetService<IProjectSettings>();
            // Zero stands for "no project", since no real project has that ID.
            int projectId = 0;
            string projectName = null;
            if (ips != null)
            {
                projectName = ips.CurrentProjectName;
                // An unset project ID leaves projectId at zero.
                if (ips.CurrentProjectID.HasValue)
                    projectId = ips.CurrentProjectID.Value;
            }

            // note that patch number is necessary to compute HashCode, for backwards compatibility
            string version = PatchNumberAttribute.GetFullVersionString();

            // Note CurrentProjectID may be unset. Zero project ID is reserved, never have a project 
            // with such ID, useful to translate nulls, where at XML level there are strings, not nulls.
            iatf.SetCommonInfo(
                compliance.UserName, compliance.UserFullName, compliance.ClientHostName,
                projectId, projectName,
                Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Properties.Resources.Compliance_AppName_Quant, version,
                // for now pass no signature information
                null, null);
        }

        #endregion
    }

    /// <summary>
    /// Meant for a using block: the constructor releases every batch stream in the context and
    /// Dispose reopens them.
    /// </summary>
    public class CloseReopenBatchStreamForUpload : IDisposable
    {
        private AppCommandContext m_context;
        public CloseReopenBatchStreamForUpload(AppCommandContext context)
        {
            m_context = context;
            foreach (BatchFile bf in m_context.BatchFiles)
            {
                bf.CloseStreamForUpload();
            }
        }

        /// <summary>
        /// Dispose of the unmanaged objects held
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Nulling the context makes a second Dispose a no-op, so streams are reopened only
            // once.
            if (disposing && m_context != null)
            {
                foreach (BatchFile bf in m_context.BatchFiles)
                {
                    bf.ReopenStreamAfterUpload();
                }

                m_context = null;
            }
        }
    }
}
