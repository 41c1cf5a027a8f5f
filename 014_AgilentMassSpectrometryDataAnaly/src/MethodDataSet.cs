/*
 * Holds one quantitation method in memory as a typed data set of target compounds, qualifiers and
 * calibration levels. A single pseudo-sample batch row keyed with IDs -1 owns all of them. Loading
 * always begins with InitNew, which resets everything; it then reads a method file or unified
 * method folder, or copies rows from one sample of the batch data set. Saving copies the three
 * editable tables into a temporary data set, writes it locally with an optional audit trail, and
 * uploads it through the compliance batch-file service. Edits arrive either as commands built by
 * CreateDeleteRowCommand and CreateSetColumnCommand, or as helper calls that take LockObject and
 * set SelfChanging around their row changes. Column handlers wired in ConnectColumns keep derived
 * values such as transitions, qualifier limits, neutral loss/gain and energy deltas consistent, so
 * they are detached on dispose and around bulk changes.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.IO;
    using System.Data;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Globalization;
    using System.Collections.Generic;

    using Agilent.MassSpectrometry;
    using Agilent.MassSpectrometry.Interfaces;

    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
    using Agilent.MassSpectrometry.DataAnalysis;


    /// <summary>
    /// Represents a strongly typed in-memory cache of data.
    ///</summary>
    public sealed class MethodDataSet : DataSetBase
    {
        /// <summary>
        /// Key shared by every method row. The method's batch row and all of its compounds,
        /// qualifiers and calibration levels carry BatchID -1 and SampleID -1, which is why lookups
        /// such as FindByBatchIDSampleIDCompoundID and the MethodReader are given these two
        /// constants.
        /// </summary>
        public const short BatchID = -1;
        public const short SampleID = -1;
        /// <summary>
        /// Relative location of the method XML inside a unified method folder. It is written with
        /// backslashes and converted before combining: ImportFromLocalFile swaps in the storage's
        /// own path separator, while SaveAs swaps in '/'.
        /// </summary>
        public const string UnifiedMethod_SubFolders = @"DaMethod\Quant";
        public const string UnifiedMethod_File = "quantitative.xml";

        private const string CatBase = "AppCommand.MethodDataSet";
        private const string CatError = "[ERROR] AppCommand.MethodDataSet";
        private const string CatWarning = "[WARNING] AppCommand.MethodDataSet";
        private const string CatVerbose = "[VERBOSE] AppCommand.MethodDataSet";

        /// <summary>
        /// Path the method was last imported from or saved to. InitNew sets it to null, and any
        /// non-empty previous value is first passed to the compliance service's AfterCloseMethod so
        /// that the service learns the method was closed.
        /// </summary>
        private string methodFilePath;
        /// <summary>
        /// Revision number recorded by ImportFromFile, or read back from the batch-file service
        /// after a successful SaveAs; InitNew leaves it untouched.
        /// </summary>
        private string m_revisionNumber;
        /// <summary>
        /// Application version string. ImportFromFile, ImportFromSample and ClearMethod set it, and
        /// SaveAs replaces it with a newly generated one. It is sent along with the upload, and
        /// "---" is sent in its place when it is empty.
        /// </summary>
        private string m_appVersion;
        /// <summary>
        /// Replaced by a fresh instance on every InitNew through InitBatchAttributes; a file read
        /// or a sample import then fills it. Its StandardAddition change event drives
        /// StandardAdditionChangeEventHandler.
        /// </summary>
        private BatchAttributes batchAttributes;
        /// <summary>
        /// The single Batch row created by InitNew, with both IDs -1, that parents every compound
        /// of the method. Helpers such as NormalizeMethod and UpdateAllQualifierLimits reach the
        /// compounds through it.
        /// </summary>
        private QuantitationDataSet.BatchRow sampleRow;
        /// <summary>
        /// Set by SetDirty, BeginChange and StartLargeDataSetChange; cleared by InitNew, by a
        /// successful local import and by a successful SaveAs.
        /// </summary>
        private bool dirty;
        /// <summary>
        /// Static, so it is shared by every instance and re-read from the command context's "MZ"
        /// number format on each InitNew. Every transition string built here uses it to print m/z
        /// values.
        /// </summary>
        private static INumericCustomFormat mzFormat; // M/Z
        /// <summary>
        /// Set through SetSampleAttributes and reset to Unknown by InitNew.
        /// GetDefaultIntegratorType looks at the separation type before the chromatography type,
        /// and FillInAcquisitionMethodData uses the chromatography type to remap GC scan types.
        /// </summary>
        private SeparationTechnique separationType;
        private ChromatographyType chromatographyType;

        /// <summary>
        /// True iff any target compound has been deleted
        /// </summary>
        private bool compoundsDeleted;

        /// <summary>
        /// True iff any target qualifier has been deleted
        /// </summary>
        private bool qualifiersDeleted;
        /// <summary>
        /// Created once in the constructor from the batch data set and this instance;
        /// SetSampleAttributes hands it a sample row so it can save manual integration results.
        /// </summary>
        private MethodSetupContext methodSetupContext;
        /// <summary>
        /// Owned audit trail, or null when the method has none. It is disposed whenever
        /// InitNewAuditTrail replaces it and on Dispose. SaveAs writes a trail file only when this
        /// is set.
        /// </summary>
        private AuditTrailService.IAuditTrailFile m_auditTrailFile = null;

        /// <summary>
        /// Column and table handlers are connected before InitNew runs, so every later row change,
        /// including InitNew's own rebuild of the sample row, happens with them attached.
        /// MethodSetupContext is created last and receives this instance after it has been
        /// initialised.
        /// </summary>
        internal MethodDataSet(AppCommandContext context)
            : base(context)
        {
            ConnectTables(true);
            ConnectColumns(true);
            this.InitNew();
            this.methodSetupContext = new MethodSetupContext(context.BatchDataSet, this);
        }
        

        /// <summary>
        /// Cleanup happens only on explicit disposal. The audit trail is disposed and cleared
        /// first. Then, under LockObject, the tables and column handlers attached in the
        /// constructor are detached, and the standard-addition subscription on the current
        /// BatchAttributes is removed before the base class releases the data set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (true == disposing)
            {
                if (null != m_auditTrailFile)
                {
                    m_auditTrailFile.Dispose();
                    m_auditTrailFile = null;
                }

                lock (LockObject)
                {
                    this.ConnectTables(false);
                    this.ConnectColumns(false);
                    if (null != this.BatchAttributes)
                    {
                        this.BatchAttributes.StandardAdditionChangeEvent -= new StandardAdditionChangedEventHandler(this.StandardAdditionChangeEventHandler);
                    }
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Reports whether the method has changed since the last reset, successful load or
        /// successful save. No row-level tracking is kept.
        /// </summary>
        public bool IsDirty
        {
            get { return this.dirty; }
        }

        public bool CompoundsDeleted { get { return this.compoundsDeleted; } }
        public bool QualifiersDeleted { get { return this.qualifiersDeleted; } }
        public BatchAttributes BatchAttributes { get { return this.batchAttributes; } }
        public QuantitationDataSet.BatchRow SampleRow { get { return this.sampleRow; } }
        public MethodSetupContext MethodSetupContext { get { return this.methodSetupContext; } }
        public string RevisionNumber { get { return this.m_revisionNumber; } }
        public string AppVersion { get { return this.m_appVersion; } }

        /// <summary>
        /// Registers the tables with the base class, or unregisters them, in two groups: compound,
        /// qualifier and calibration as editable; Batch, Peak and PeakQualifier as non-editable.
        /// The constructor passes true and Dispose passes false, so the two calls stay paired.
        /// </summary>
        private void ConnectTables(bool connect)
        {
            ConnectEditableTable(this.TargetCompound, connect);
            ConnectEditableTable(this.TargetQualifier, connect);
            ConnectEditableTable(this.Calibration, connect);

            ConnectNonEditableTable(this.Batch, connect);
            ConnectNonEditableTable(this.Peak, connect);
            ConnectNonEditableTable(this.PeakQualifier, connect);
        }

        /// <summary>
        /// Initialize this data set for a new method.
        /// </summary>
        private void InitNew()
        {
            // The previous SelfChanging value is saved and restored in the finally block. Callers
            // that already set it, such as ImportFromLocalFile or ClearMethod, therefore still
            // have it set after InitNew returns.
            lock (LockObject)
            {
                bool oldSelfChanging = this.SelfChanging;
                try
                {
                    // The old path is captured before it is cleared, so AfterCloseMethod can still
                    // be told which method was closed once the data set has been reset.
                    string oldMethodPath = this.methodFilePath;

                    this.SelfChanging = true;
                    this.dirty = false;
                    this.methodFilePath = null;
                    MethodDataSet.mzFormat = this.CommandContext.NumberFormat.GetFormat("MZ");

                    // Clear removes every row. The pseudo-sample row is then rebuilt with BatchID
                    // and SampleID -1, and its calibration reference points at its own sample ID,
                    // so compounds added later have a parent row.
                    this.Clear();
                    this.InitQuantDataSetReference();

                    this.sampleRow = this.Batch.NewBatchRow();
                    this.sampleRow.BatchID = MethodDataSet.BatchID;
                    this.sampleRow.SampleID = MethodDataSet.SampleID;
                    this.sampleRow.CalibrationReferenceSampleID = this.sampleRow.SampleID;
                    this.Batch.AddBatchRow(this.sampleRow);
                    // Runs after the sample row exists and creates a new BatchAttributes object,
                    // so attributes read from a previous file never carry over.
                    this.InitBatchAttributes();

                    this.separationType = SeparationTechnique.Unknown;
                    this.chromatographyType = ChromatographyType.Unknown;

                    // The close notice is sent only when a previous method path existed. A
                    // ComplianceException is traced and swallowed so that resetting cannot fail on
                    // it; any other exception propagates out of InitNew.
                    if (false == String.IsNullOrEmpty(oldMethodPath))
                    {
                        try
                        {
                            this.CommandContext.Compliance.BatchFileService.AfterCloseMethod(oldMethodPath);
                        }
                        catch (Compliance.ComplianceException ex)
                        {
                            Trace.WriteLineIf(ts.TraceError, ex, MethodDataSet.CatError);
                            // but ignore it
                        }
                    }
                }
                finally
                {
                    this.SelfChanging = oldSelfChanging;
                }
            }
        }

        /// <summary>
        /// Replaces the owned audit trail with a new one that is not bound to any stream, disposing
        /// the previous trail first, and stamps it with the compliance instrument, data-system and
        /// identity information. ClearMethod calls it only when a trail already existed.
        /// </summary>
        public AuditTrailService.IAuditTrailFile InitNewAuditTrail()
        {
            if (null != m_auditTrailFile)
            {
                m_auditTrailFile.Dispose();
            }
            m_auditTrailFile = AuditTrailService.AuditTrailService.New((Stream)null);

            // Set 'Compliance' provided InstrumentData,DataSystemData and Identity Info
            BatchFile.SetAuditTrailCommonInfo(CommandContext.Compliance, m_auditTrailFile);
            return m_auditTrailFile;
        }
        /// <summary>
        /// Returns the owned trail cast to T. The result is null both when there is no trail and
        /// when the trail is not a T.
        /// </summary>
        public T GetAuditTrailFile<T>() where T : class
        {
            return m_auditTrailFile as T;
        }

        internal AuditTrailService.IAuditTrailFile AuditTrailFile
        {
            get
            {
                return m_auditTrailFile;
            }
        }

        /// <summary>
        /// The row identifier is ignored: any reported change simply sets the data-set-wide dirty
        /// flag to the given value.
        /// </summary>
        internal override void SetDirty(RowIdBase rowId, bool dirty)
        {
            this.dirty = dirty;
        }

        /// <summary>
        /// Maps a row to the removal command for its table. Key values are read from the row's key
        /// columns and cast to short: compound rows give the compound ID, calibration rows give
        /// compound and level IDs, and qualifier rows give compound and qualifier IDs. Rows from
        /// any other table, including Batch and peak rows, throw ApplicationException.
        /// </summary>
        internal override AppCommandBase CreateDeleteRowCommand(DataRow row)
        {
            if (row is QuantitationDataSet.TargetCompoundRow)
            {
                return new CmdRemoveMethodTargetCompound(CommandContext,
                    (short)row[Quantitative.SchemaConsts.TargetCompoundCompoundID]);
            }
            else if (row is QuantitationDataSet.CalibrationRow)
            {
                return new CmdRemoveMethodCalibration(CommandContext,
                    (short)row[Quantitative.SchemaConsts.CalibrationCompoundID],
                    (short)row[Quantitative.SchemaConsts.CalibrationLevelID]);
            }
            else if (row is QuantitationDataSet.TargetQualifierRow)
            {
                return new CmdRemoveMethodTargetQualifier(CommandContext,
                    (short)row[Quantitative.SchemaConsts.TargetQualifierCompoundID],
                    (short)row[Quantitative.SchemaConsts.TargetQualifierQualifierID]);
            }

            throw new ApplicationException();
        }

        /// <summary>
        /// Builds the command that sets one column on a compound, calibration or qualifier row. The
        /// command carries the row's key IDs, the column name and the proposed value. Rows of any
        /// other table throw ApplicationException, just as in CreateDeleteRowCommand.
        /// </summary>
        internal override AppCommandBase CreateSetColumnCommand(DataRow row, DataColumn column, object proposedValue)
        {
            if (row is QuantitationDataSet.TargetCompoundRow)
            {
                return new CmdSetMethodTargetCompoundAttribute(CommandContext,
                       (short)row[Quantitative.SchemaConsts.TargetCompoundCompoundID],
                       column.ColumnName, proposedValue);
            }
            else if (row is QuantitationDataSet.CalibrationRow)
            {
                return new CmdSetMethodCalibrationAttribute(CommandContext,
                       (short)row[Quantitative.SchemaConsts.CalibrationCompoundID],
                       (short)row[Quantitative.SchemaConsts.CalibrationLevelID],
                       column.ColumnName, proposedValue);
            }
            else if (row is QuantitationDataSet.TargetQualifierRow)
            {
                return new CmdSetMethodTargetQualifierAttribute(CommandContext,
                       (short)row[Quantitative.SchemaConsts.TargetQualifierCompoundID],
                       (short)row[Quantitative.SchemaConsts.TargetQualifierQualifierID],
                       column.ColumnName, proposedValue);
            }

            throw new ApplicationException();
        }

        /// <summary>
        /// Return an unused compound id
        /// </summary>
        /// <returns>unused compound id</returns>
        internal short GetUniqueTargetCompoundId()
        {
            // Linear search from 0 for the first compound ID with no row under the method key.
            // With IDs 0, 1 and 3 in use it returns 2, so IDs freed by deletions are reused before
            // larger ones. The loop stops before short.MaxValue, so the method throws
            // ApplicationException once 0 through 32766 are all taken.
            for (short i = 0; i < short.MaxValue; ++i)
            {
                QuantitationDataSet.TargetCompoundRow row =
                    this.TargetCompound.FindByBatchIDSampleIDCompoundID(
                        MethodDataSet.BatchID, MethodDataSet.SampleID, i);
                if (null == row)
                {
                    return i;
                }
            }
            throw new ApplicationException();
        }

        /// <summary>
        /// Return an unused calibration level id for a compound
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns>unused calibration level id for the specified compound</returns>
        internal short GetUniqueLevelId(short compoundId)
        {
            // Same lowest-gap search as for compounds, restricted to the levels of one compound.
            // Level IDs only need to be unique within that compound, so compound 2 can get level 0
            // even when compound 1 already has a level 0.
            for (short i = 0; i < short.MaxValue; ++i)
            {
                QuantitationDataSet.CalibrationRow row =
                    this.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(
                        MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, i);
                if (null == row)
                {
                    return i;
                }
            }
            throw new ApplicationException();
        }

        /// <summary>
        /// Return an unused target qualifier id for a compound
        /// </summary>
        /// <param name="compoundId"></param>
        /// <returns>unused target qualifier id for the specified compound</returns>
        internal short GetUniqueTargetQualifierId(short compoundId)
        {
            // Lowest unused qualifier ID for one compound under the method key. With qualifiers 0
            // and 1 present it returns 2. It throws ApplicationException when 0 through 32766 are
            // all used.
            for (short i = 0; i < short.MaxValue; ++i)
            {
                QuantitationDataSet.TargetQualifierRow row =
                    this.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                        MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, i);
                if (null == row)
                {
                    return i;
                }
            }
            throw new ApplicationException();
        }

        /// <summary>
        /// Import a method file revision from an external file.
        /// </summary>
        /// <param name="fileName"></param>
        public void ImportFromFile(string fileName, string revisionNumber, string appVersion)
        {
            // Loads a method revision through compliance storage. An empty revision means the
            // latest one, and the server path is translated to its local copy. Under impersonation
            // the method is prepared, then read, with a hash check whenever compliance is active.
            // The identity fields and DAMethodPathFileNameOrigin are set only after the load
            // succeeds, and they record the server path rather than the local one stored by
            // ImportFromLocalFile.
            Trace.WriteLineIf(ts.TraceVerbose, "ImportFromFile", MethodDataSet.CatVerbose);
            ICompliance cpl = this.CommandContext.Compliance;
            IDataStorage dst = cpl.DataStorage;
            IBatchFileService bfs = cpl.BatchFileService;

            if (string.IsNullOrEmpty(revisionNumber))
            {
                revisionNumber = bfs.GetLatestMethodRevisionNumber(fileName);
            }
            // The local path is computed before impersonation starts, using the revision that was
            // resolved above, so the read below targets exactly the revision that PrepareMethod
            // fetches.
            string fileName_local = bfs.TranslateMethodToLocalPath(fileName, revisionNumber);

            // Ensure connection with CDS server
            using (cpl.Impersonate())
            {
                // Prepare the file
                cpl.BatchFileService.PrepareMethod(fileName, revisionNumber);

                // Compliance being active is passed as the hash-check flag, so files under an
                // active compliance system must carry a valid hash or the load fails.
                this.ImportFromLocalFile(fileName_local, cpl.IsActive);
                // batchAttributes here is the instance just read from the file, because
                // ImportFromLocalFile replaced the old one through InitNew. The audit trail is
                // opened only when the file says the method has one.
                if (this.batchAttributes.AuditTrail == true)
                {
                    this.OpenAuditTrail(fileName, revisionNumber);
                }
            }
            this.methodFilePath = fileName;
            this.m_revisionNumber = revisionNumber;
            this.m_appVersion = appVersion;

            this.BatchAttributes.DAMethodPathFileNameOrigin = fileName;
        }

        private void ImportFromLocalFile(string localFilePath)
        {
            ImportFromLocalFile(localFilePath, false /*no hash check*/);
        }
        /// <summary>
        /// Import a method file revision from an external file.
        /// </summary>
        /// <param name="fileName"></param>
        public void ImportFromLocalFile(string localFilePath, bool checkHashCode)
        {
            // Resets the data set, then reads method XML either from a plain file or from
            // quantitative.xml inside a unified method folder. SelfChanging, disabled column
            // events and disabled constraints keep handlers from rewriting values while rows
            // stream in. Any failure resets the data set again and rethrows. Errors from the
            // reading stage are wrapped in an ApplicationCommandException made of
            // FailedToOpenMethodFile plus the original message.
            Trace.WriteLineIf(ts.TraceVerbose, "ImportFromLocalFile", MethodDataSet.CatVerbose);
            lock (LockObject)
            {
                this.SelfChanging = true;
                this.ColumnEventsDisabled = true;

                try
                {
                    this.InitNew();
                    try
                    {
                        this.EnforceConstraints = false;

                        string fileName = null;

                        IDataStorage dstg = CommandContext.Compliance.DataStorage;
                        // A folder is treated as a unified method and the XML is looked up at
                        // DaMethod\Quant\quantitative.xml beneath it. If that file is absent,
                        // fileName stays null, nothing is read, and the steps below still record
                        // the path and clear the dirty flag.
                        if (dstg.StreamProvider.FolderExists(localFilePath))
                        {
                            // Unified method
                            string folder = dstg.Combine(localFilePath, UnifiedMethod_SubFolders.Replace('\\', dstg.PathSeparator));
                            string fileName_unifiedPath = dstg.Combine(folder, UnifiedMethod_File);
                            if (dstg.StreamProvider.FileExists(fileName_unifiedPath))
                            {
                                fileName = fileName_unifiedPath;
                            }
                        }
                        else
                        {
                            fileName = localFilePath;
                        }
                        if (null != fileName)
                        {
                            using (Stream stream = CommandContext.Compliance.DataStorage.StreamProvider.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                // The hash check consumes the stream, so the position is reset to
                                // 0 before the reader starts; without the rewind MethodReader
                                // would see an empty stream.
                                if (checkHashCode)
                                {
                                    if (!BatchWriter.CheckHashCode(stream))
                                    {
                                        throw new ApplicationCommandException(Quantitative.Properties.Resources.Exp_MethodFileHashError);
                                    }
                                    stream.Position = 0;
                                }
                                // MethodReader is given the method key (-1, -1), so rows arrive
                                // keyed under the pseudo-sample row that InitNew just created.
                                using (MethodReader reader = new MethodReader(stream, this, BatchID, SampleID))
                                {
                                    this.ReadXml(reader);
                                }
                            }
                        }
                        // Records the local path. ImportFromFile later overwrites it with the
                        // server path once the load has succeeded.
                        methodFilePath = localFilePath;
                        dirty = false;

                        // RM14982 HotFix 1; convert dataset to match version of service pack desired
                        if (this.batchAttributes.SchemaVersion != this.batchAttributes.AppSchemaVersion)
                        {
                            // The in-memory data is converted to the schema version the
                            // application writes, and is labelled with it from here on.
                            BatchSchemaUpgrade.ConvertDataSet(CommandContext.Compliance.DataStorage.StreamProvider, this, batchAttributes.SchemaVersion, batchAttributes.AppSchemaVersion);
                            batchAttributes.SchemaVersion = batchAttributes.AppSchemaVersion;
                        }
                    }
                    catch (Exception e)
                    {
                        // The partly loaded rows are discarded by a second reset before the error
                        // is wrapped, so a failed load leaves an empty method rather than a
                        // half-filled one.
                        this.InitNew();
                        throw new ApplicationCommandException(ExceptionMessages.FailedToOpenMethodFile + " " + e.Message);
                    }
                    finally
                    {
                        // Turning constraints back on validates every loaded row. A violation
                        // raises ConstraintException here, which the outer catch handles by
                        // resetting and rethrowing.
                        this.EnforceConstraints = true;
                    }

                }
                catch (Exception)
                {
                    // The outer handler also catches wrapped errors and constraint failures,
                    // resets once more, and rethrows them unchanged.
                    this.InitNew();
                    throw;
                }
                finally
                {
                    this.SelfChanging = false;
                    this.ColumnEventsDisabled = false;
                    // Runs even after a failure, so the fresh attributes created by the reset
                    // still name the local path as the method's origin.
                    this.BatchAttributes.DAMethodPathFileNameOrigin = localFilePath;
                }
            }
        }

        /// <summary>
        /// Opens the audit trail stored with the method revision through the compliance audit-trail
        /// storage. It passes the unified-folder path parts and the hash recorded in the method's
        /// attributes. The trail is then saved into a new MemoryStream that is not kept, and the
        /// compliance information is stamped on it.
        /// </summary>
        private void OpenAuditTrail(string methodPath, string revisionNumber)
        {
            ICompliance cpl = this.CommandContext.Compliance;

            IDataStorage dst = cpl.DataStorage;
            IStreamProvider stp = dst.StreamProvider;

            AuditTrailService.IAuditTrailStorage ats = new Compliance.AuditTrailStorage(cpl);

            try
            {
                m_auditTrailFile
                    = Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService.AuditTrailService.MethodOpen(
                        ats, methodPath, revisionNumber, new string[] {
                            "DaMethod",
                            "Quant",
                            UnifiedMethod_File
                        },
                        true,
                        false,
                        true,
                        batchAttributes.AuditTrailHashCode,
                        true);
                m_auditTrailFile.SaveAs(new MemoryStream());

                // Set 'Compliance' provided InstrumentData,DataSystemData and Identity Info
                BatchFile.SetAuditTrailCommonInfo(cpl, m_auditTrailFile);
            }
            catch (Exception e1)
            {
                // Failures are always traced. They are rethrown as ApplicationCommandException
                // only when SchemaVersionRead is 0x10045 or higher; for files with a lower schema
                // version the error is swallowed and loading continues.
                Trace.WriteLine(e1, CatError);
                if (batchAttributes.SchemaVersionRead >= 0x10045)
                {
                    throw new ApplicationCommandException(e1.Message, e1);
                }
            }
        }

        /// <summary>
        /// Import a single sample revision from data set.
        /// </summary>
        /// <param name="batchId"></param>
        /// <param name="sampleId"></param>
        public void ImportFromSample(short batchId, short sampleId, string appVersion)
        {
            // Rebuilds the method from one sample of the batch data set. After a reset, the batch
            // file's attributes are pushed into the extended properties of both data sets, and
            // this method's fresh attributes are loaded back from the batch data set's properties.
            // Every row of the given sample, in every table except Batch, is then copied into the
            // same-named table here. Limits saved as matrix-type overrides are restored last.
            Trace.WriteLineIf(ts.TraceVerbose, "ImportFromSample", MethodDataSet.CatVerbose);
            lock (LockObject)
            {
                this.SelfChanging = true;
                this.ColumnEventsDisabled = true;

                try
                {
                    this.InitNew();
                    BatchDataSet batchDataSet = this.CommandContext.BatchDataSet;
                    // The first call updates the batch data set's own properties, so the load
                    // below reads that batch file's attributes. The second writes the same values
                    // onto this data set.
                    batchDataSet.BatchFiles[batchId].BatchAttributes.ApplyToExtendedProperties(batchDataSet);
                    batchDataSet.BatchFiles[batchId].BatchAttributes.ApplyToExtendedProperties(this);
                    this.batchAttributes.LoadFromExtendedProperties(batchDataSet);

                    try
                    {
                        this.EnforceConstraints = false;

                        // The Batch table is skipped so that the pseudo-sample row created by
                        // InitNew stays the only parent; copying the sample's own batch row would
                        // add a second one.
                        foreach (DataTable batchTable in batchDataSet.Tables)
                        {
                            if (SchemaConsts.BatchTableName == batchTable.TableName)
                            {
                                continue;
                            }

                            // The filter is built from the key column names and the numeric IDs.
                            // For batch 2, sample 5 it reads "<batch column>=2 AND <sample
                            // column>=5", which selects exactly that sample's rows in each table.
                            foreach (DataRow fromRow in batchTable.Select(
                                SchemaConsts.BatchBatchID + "=" + batchId.ToString() + " AND " +
                                SchemaConsts.BatchSampleID + "=" + sampleId.ToString()))
                            {
                                // Each table of the batch data set must exist here under the same
                                // name and with the same columns, because rows are created by
                                // table name and filled column by column.
                                DataRow toRow = this.Tables[batchTable.TableName].NewRow();

                                foreach (DataColumn column in batchTable.Columns)
                                {
                                    string columnName = column.ColumnName;

                                    // Both key columns receive MethodDataSet.BatchID. This gives
                                    // the right key because BatchID and SampleID are both -1.
                                    if (SchemaConsts.BatchBatchID == columnName
                                        || SchemaConsts.BatchSampleID == columnName)
                                    {
                                        toRow[columnName] = MethodDataSet.BatchID;
                                    }
                                    else if("UserAnnotation" == columnName ||
                                             "CompoundApproved" == columnName)
                                    {
                                        toRow[columnName] = DBNull.Value;
                                    }
                                    else
                                    {
                                        toRow[columnName] = fromRow[columnName];
                                    }
                                }

                                this.Tables[batchTable.TableName].Rows.Add(toRow);
                            }
                        }

                        // Runs after all rows are copied, because it looks up the compounds
                        // through sampleRow and rewrites their columns from the stored override
                        // data.
                        this.RestoreOverridenLimits(batchId, sampleId);
                    }
                    finally
                    {
                        this.EnforceConstraints = true;
                        // The method's origin is taken from the batch file even if copying failed,
                        // so the origin always names the file the sample's method came from.
                        this.BatchAttributes.DAMethodPathFileNameOrigin = batchDataSet.BatchFiles[batchId].BatchAttributes.DAMethodPathFileNameOrigin;
                    }
                }
                finally
                {
                    this.SelfChanging = false;
                    this.ColumnEventsDisabled = false;
                    // The application version is recorded even when the import throws.
                    this.m_appVersion = appVersion;
                }
            }
        }

        /// <summary>
        /// For each method compound with MatrixTypeOverride XML, the override item whose MatrixType
        /// is null holds saved column values. Those values are written back onto the compound row,
        /// the item is removed from the list, and the remaining overrides are serialized back into
        /// the column. Items that do name a matrix type are left untouched.
        /// </summary>
        public void RestoreOverridenLimits(short batchId, short sampleId)
        {
            foreach (Quantitative.QuantitationDataSet.TargetCompoundRow methodRow in this.sampleRow.GetTargetCompoundRows())
            {
                if (!methodRow.IsMatrixTypeOverrideNull())
                {
                    MatrixTypeOverrides matrixTypeOverrides = MatrixTypeOverrides.XmlDeserializeFromString(methodRow.MatrixTypeOverride);
                    foreach (Quantitative.MatrixTypeOverrideItem item in matrixTypeOverrides.MatrixTypeOverrideItems)
                    {
                        if (null == item.MatrixType)
                        {
                            foreach (Quantitative.OverridenColumnValuePair pair in item.ColumnValuePairs)
                            {
                                Double value = pair.value;
                                // Double.MaxValue is the stored marker for a null value, so it
                                // clears the column instead of writing the number.
                                if (Double.MaxValue == pair.value)
                                {
                                    methodRow[pair.columnName] = DBNull.Value;
                                }
                                else
                                {
                                    methodRow[pair.columnName] = pair.value;
                                }
                            }
                            matrixTypeOverrides.MatrixTypeOverrideItems =
                                Quantitative.MatrixTypeOverrides.Remove(
                                matrixTypeOverrides.MatrixTypeOverrideItems, item);
                        }
                    }
                    methodRow.MatrixTypeOverride =
                        Quantitative.MatrixTypeOverrides.XmlSerializeToString(matrixTypeOverrides);
                }
            }
        }

        /// <summary>
        /// Return the path of the method file from which this method
        /// was imported.
        /// </summary>
        /// <returns>path of the method file from which this method was imported. May be null.</returns>
        public string GetMethodFilePath()
        {
            // May be null: InitNew and ClearMethodFilePath reset it, and a successful
            // ImportFromFile, ImportFromLocalFile or SaveAs sets it.
            return this.methodFilePath;
        }

        /// <summary>
        /// Clear the method file path to indicate that this method
        /// was not imported from a method file
        /// </summary>
        public void ClearMethodFilePath()
        {
            // Clears only the path. The dirty flag, revision and application version are left as
            // they are.
            this.methodFilePath = null;
        }

        /// <summary>
        /// Write this method dataset to the given stream
        /// </summary>
        /// <param name="stream"></param>
        public void WriteTo(Stream stream)
        {
            // Writes the compound, qualifier and calibration tables as method XML through
            // BatchWriter, with the current batch attributes as header information. AcceptChanges
            // runs first, so the copy takes rows as current data. This also commits every pending
            // change of this data set. Constraints are off on the copy, which receives no Batch
            // rows. The temporary data set is disposed; the caller's stream is not.
            using (QuantitationDataSet targetCopy = new QuantitationDataSet())
            {
                AcceptChanges();
                targetCopy.EnforceConstraints = false;
                targetCopy.TargetCompound.Merge(this.TargetCompound);
                targetCopy.TargetQualifier.Merge(this.TargetQualifier);
                targetCopy.Calibration.Merge(this.Calibration);

                using (BatchWriter writer = new BatchWriter(stream, targetCopy, this.batchAttributes))
                {
                    writer.WriteStartDocument();
                    targetCopy.WriteXml(writer);
                    writer.WriteEndDocument();
                    writer.Flush();
                }
            }
        }

        //get audittrailfile from unified methodfile
        private static void GetAuditTrailFilePath
            (ICompliance compliance, string methodPath, string revisionNumber, out string atpath, out string localatpath)
        {
            // Computes the server and local paths of a method's audit trail. For a method folder,
            // both sit at DaMethod/Quant/quantitative.audittrail.xml, the server path under
            // methodPath and the local path under the revision's local copy. For a single-file
            // method, AuditTrail.RemoveExtension strips ".xml", ".audittrail.xml" is appended, and
            // the local path comes from the batch translation rather than the method translation.
            IBatchFileService bfs = compliance.BatchFileService;

            IDataStorage dst = compliance.DataStorage;
            IStreamProvider prv = dst.StreamProvider;

            if (bfs.IsMethodFolder(methodPath))
            {
                atpath = dst.Combine(methodPath,
                    "DaMethod",
                    "Quant",
                    "quantitative.audittrail.xml");

                localatpath = bfs.TranslateMethodToLocalPath(methodPath, revisionNumber);
                localatpath = prv.Combine(localatpath,
                    "DaMethod",
                    "Quant",
                    "quantitative.audittrail.xml");
            }
            else
            {
                atpath = AuditTrail.RemoveExtension(methodPath, ".xml");
                atpath = atpath + ".audittrail.xml";
                localatpath = bfs.TranslateBatchToLocalPath(atpath, revisionNumber);
            }
        }

        /// <summary>
        /// Save this method data to the given file path.
        /// </summary>
        /// <param name="pathName"></param>
        public void SaveAs(string pathName, ICommand cmdToAudit, string fileRevision)
        {
            // Saves the method as a revision at pathName.
            // Compliance.Utils.CheckMethodPathForSaveAs must accept the target; otherwise an
            // already-exists error naming the path without extension is thrown. Files are written
            // locally under impersonation and then uploaded. Path, revision and application
            // version are updated, and the dirty flag cleared, only after the upload succeeds. IO,
            // access, compliance and not-supported errors are rethrown as
            // ApplicationCommandException.
            Trace.WriteLineIf(ts.TraceVerbose, "SaveAs", MethodDataSet.CatVerbose);

            string pathWithoutExtension;
            if (false == Compliance.Utils.CheckMethodPathForSaveAs(CommandContext.Compliance, methodFilePath, pathName,
                new string[] { "DaMethod", "Quant", UnifiedMethod_File }, out pathWithoutExtension))
            {
                throw new ApplicationCommandException(String.Format(CultureInfo.CurrentCulture,
                    Properties.Resources.Exp_FileAlreadyExists, pathWithoutExtension));
            }

            // The current path is kept so that, after a save to a different location, the
            // previously open method can be reported as closed.
            string orgMethodFilePath = methodFilePath;
            // Create a copy of the dataset
            QuantitationDataSet targetCopy = new QuantitationDataSet();
            IWorkAreaStreamProvider prv = CommandContext.Compliance.DataStorage.StreamProvider;

            try
            {
                // Accept the changes and create a new copy of the dataset (with all rows flagged [added])
                this.AcceptChanges();
                targetCopy.EnforceConstraints = false;
                targetCopy.TargetCompound.Merge(this.TargetCompound);
                targetCopy.TargetQualifier.Merge(this.TargetQualifier);
                targetCopy.Calibration.Merge(this.Calibration);

                // Upload to server
                ICompliance cpl = CommandContext.Compliance;
                IDataStorage dst = cpl.DataStorage;
                IBatchFileService bfs = cpl.BatchFileService;

                // An existing method continues from its latest revision number; a new one starts
                // at the storage's initial revision number.
                string revisionNum = bfs.MethodExists(pathName) ? bfs.GetLatestMethodRevisionNumber(pathName) : dst.InitialRevisionNumber;

                // Ensure connection with CDS server
                string pathName_local = bfs.TranslateMethodToLocalPath(pathName, revisionNum);

                string pathName_local_file;
                // Names ending in .m or .m.ssizip, compared without regard to case, are unified
                // method folders. For "x.m" the XML goes to <local
                // x.m>/DaMethod/Quant/quantitative.xml; any other name is itself the local file.
                if (pathName.EndsWith(".m", StringComparison.OrdinalIgnoreCase)
                    || pathName.EndsWith(".m.ssizip", StringComparison.OrdinalIgnoreCase)
                    )
                {
                    string pathName_local_folder = prv.Combine(pathName_local,
                        MethodDataSet.UnifiedMethod_SubFolders.Replace('\\', '/'));
                    pathName_local_file = prv.Combine(pathName_local_folder, MethodDataSet.UnifiedMethod_File);
                }
                else
                {
                    pathName_local_file = bfs.TranslateMethodToLocalPath(pathName, revisionNum);
                }
                using (cpl.Impersonate())
                {
                    // Save file first to ensure the folders are created.
                    string pathName_local_folderOnly = prv.GetFolderPathName(pathName_local_file);
                    if (!prv.FolderExists(pathName_local_folderOnly))
                        prv.CreateFolder(pathName_local_folderOnly);

                    string atPathName;
                    string atLocalPathName;
                    GetAuditTrailFilePath(cpl, pathName, revisionNum, out atPathName, out atLocalPathName);

                    //Audit Trail
                    string atSHACheckSum = null;
                    string atFileRevision = null;
                    // The audit trail is written before the method because the method's attributes
                    // record the trail's checksum and revision. An entry is appended only when a
                    // command to audit was supplied, and SaveTo returns the checksum.
                    if (m_auditTrailFile != null)
                    {
                        if (cmdToAudit != null)
                        {
                            AppCommandContext.AddAuditTrailEntry(cpl, m_auditTrailFile, cmdToAudit, pathName, fileRevision, m_appVersion, null);
                        }
                        using (Stream atStream = prv.Open(atLocalPathName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                        {
                            atSHACheckSum = m_auditTrailFile.SaveTo(atStream);
                        }

                        // The trail's revision is the one after its latest existing revision, or
                        // the initial revision when no trail file exists yet on the server.
                        atFileRevision = dst.FileExists(atPathName)
                            ? dst.GetNextRevisionNumber(dst.GetLatestRevisionNumber(atPathName))
                            : dst.InitialRevisionNumber;
                    }

                    // save dataset to stream
                    using (Stream stream = prv.Open(pathName_local_file, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                    {
                        // These attribute changes happen on the live BatchAttributes before
                        // writing and are not undone if a later step fails. With no trail,
                        // AuditTrail becomes false and the checksum and revision become null.
                        batchAttributes.DAMethodPathFileNameOrigin = pathName;

                        batchAttributes.AuditTrail = (m_auditTrailFile != null);
                        batchAttributes.AuditTrailHashCode = atSHACheckSum;
                        batchAttributes.AuditTrailFileRevision = atFileRevision;

                        using (BatchWriter writer = new BatchWriter(stream, targetCopy, this.batchAttributes))
                        {
                            writer.WriteStartDocument();
                            targetCopy.WriteXml(writer);
                            writer.WriteEndDocument();
                            writer.Flush();
                        }
                    }

                    // The upload always receives a non-empty version string, and "---" stands in
                    // when the method has none.
                    string appVerToUpload = m_appVersion;
                    if (string.IsNullOrEmpty(appVerToUpload))
                    {
                        appVerToUpload = "---";
                    }
                    cpl.BatchFileService.UploadMethod(pathName, revisionNum, appVerToUpload);
                }

                methodFilePath = pathName;
                // The revision is read back from the service after the upload instead of reusing
                // revisionNum, and a new application version is generated for subsequent saves.
                m_revisionNumber = cpl.BatchFileService.GetLatestMethodRevisionNumber(pathName);
                m_appVersion = Compliance.Utils.GetNewAppVersion();

                dirty = false;

                // The old method is reported closed only when it had a path that differs from
                // pathName, ignoring case. A ComplianceException from that report is traced and
                // ignored, so it never fails a save that has already succeeded.
                if (false == String.IsNullOrEmpty(orgMethodFilePath) && 0 != String.Compare(orgMethodFilePath, pathName, StringComparison.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        CommandContext.Compliance.BatchFileService.AfterCloseMethod(orgMethodFilePath);
                    }
                    catch (Compliance.ComplianceException ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, ex, MethodDataSet.CatError);
                        // but ignore it
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                throw new ApplicationCommandException(ex.Message, ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                throw new ApplicationCommandException(ex.Message, ex);
            }
            catch (Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ComplianceException ex)
            {
                throw new ApplicationCommandException(ex.Message, ex);
            }
            catch (NotSupportedException ex)
            {
                throw new ApplicationCommandException(ex.Message, ex);
            }
            finally
            {
                // The temporary data set is disposed on success and on every failure path.
                if (null != targetCopy)
                    targetCopy.Dispose();
            }
        }

        #region Signal handlers

        public void BeginChange()
        {
            // The dirty flag is set as soon as a change begins, before it is known whether the
            // change will complete.
            base.BeginChange();
            this.dirty = true;
        }


        public void EndChange()
        {
            base.EndChange();
        }


        // Following calls should bracket large data set changes for the method to improve performance
        public void StartLargeDataSetChange()
        {
            // Detaches every handler attached by ConnectColumns. Until EndLargeDataSetChange
            // reattaches them, transitions, qualifier limits, neutral loss/gain values, energy
            // deltas and the deletion flags are not maintained. Values changed in between are not
            // recomputed when the handlers return. Calls must be paired, since a second reattach
            // would subscribe each handler twice.
            this.ConnectColumns(false);
            this.dirty = true;
        }

        public void EndLargeDataSetChange()
        {
            this.ConnectColumns(true);
        }

        /// <summary>
        /// Splits a sample path into the sample row's file name and folder. For "D:\data\s1.d" it
        /// stores "s1.d" and "D:\data". UpdateMRMTransition later combines these two values again
        /// to read band information from the sample.
        /// </summary>
        public void SetSampleNameAndPath(string sampleDirPath)
        {
            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;
                    this.sampleRow.DataFileName = Path.GetFileName(sampleDirPath);
                    this.sampleRow.DataPathName = Path.GetDirectoryName(sampleDirPath);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        /// <summary>
        /// Only stores the two values. They take effect when defaults are next computed, in
        /// GetDefaultIntegratorType and FillInAcquisitionMethodData, and they stay until changed
        /// again or reset by InitNew.
        /// </summary>
        public void SetSampleAttributes(SeparationTechnique separationTechnique, ChromatographyType chromatographyType)
        {
            this.separationType = separationTechnique;
            this.chromatographyType = chromatographyType;
        }

        /// <summary>
        /// Copies every non-null column of a batch sample row onto the method's sample row, except
        /// the two key columns, which keep -1. Null source values leave the existing method values
        /// in place. Afterwards the setup context saves that sample's manual integration results.
        /// </summary>
        public void SetSampleAttributes(QuantitationDataSet.BatchRow batchSampleRow,
            SeparationTechnique separationTechnique, ChromatographyType chromatographyType)
        {
            this.separationType = separationTechnique;
            this.chromatographyType = chromatographyType;

            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    foreach (DataColumn column in this.Batch.Columns)
                    {
                        string columnName = column.ColumnName;
                        if ("BatchID" != columnName
                            && "SampleID" != columnName
                            && false == batchSampleRow.IsNull(columnName))
                        {
                            this.sampleRow[columnName] = batchSampleRow[columnName];
                        }
                    }

                    this.methodSetupContext.SaveManualIntegrationResults(batchSampleRow);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        /// <summary>
        /// Builds a compound from an acquisition compound in a fixed order. Identifying values come
        /// first. Then InitTargetCompoundRow fills defaults, which read ISTDFlag, ScanType and MZ.
        /// Then FillInAcquisitionMethodData overrides scan-specific values. Only after that is the
        /// row added to the table. rowId must name a compound key that is not in use yet.
        /// </summary>
        public Quantitative.QuantitationDataSet.TargetCompoundRow AddCompoundFromAcquisition(
            TargetCompoundRowId rowId, ITimeSegment timeSegment,
            IAcquisitionCompound compound, double mz, double rt)
        {
            Quantitative.QuantitationDataSet.TargetCompoundRow row;

            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    row = (Quantitative.QuantitationDataSet.TargetCompoundRow)
                        this.TargetCompound.NewRow();
                    row.BatchID = rowId.BatchId;
                    row.SampleID = rowId.SampleId;
                    row.CompoundID = rowId.CompoundId;
                    row.CompoundName = compound.Name;
                    row.ISTDFlag = compound.IsISTD;
                    // The group is set only when the acquisition compound has a non-empty one, so
                    // it otherwise stays DBNull.
                    if (false == String.IsNullOrEmpty(compound.Group))
                    {
                        row.CompoundGroup = compound.Group;
                    }
                    row.CompoundType = compound.IsISTD ? Enums.CompoundType_ISTD : Enums.CompoundType_Target;
                    row.TimeSegment = timeSegment.Index;
                    // SelectedMZ is filled from the precursor ion here, so InitTargetCompoundRow
                    // keeps it and does not copy MZ into it.
                    row.SelectedMZ = compound.PrecursorIonMZ;
                    row.MZ = mz;
                    row.RetentionTime = rt;

                    this.InitTargetCompoundRow(row);

                    //Extract ion info from an acquisition method if available
                    //->It simply overrides methedsetup info provided above
                    this.FillInAcquisitionMethodData(row, compound);

                    this.TargetCompound.AddTargetCompoundRow(row);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }

            return row;
        }

        internal void FillInAcquisitionMethodData(QuantitationDataSet.TargetCompoundRow compoundRow,
                IAcquisitionCompound compound)
        {
            // The scan element is looked up by the compound's MZ. When none is found, only the
            // triggered transitions are set and all other values keep their defaults.
            IScanElement scanElement = compound.GetScanElement(compoundRow.MZ);
            if (null != scanElement)
            {
                compoundRow.ScanType = Enums.GetScanTypeString(Enums.ToScanType(scanElement.ScanType));

                // workarounds the mismatch of ScanType representation between SS and LCMS MELS
                if (MSScanType.MRM == scanElement.ScanType)
                {
                    // For GC data an acquisition MRM scan is stored as Ms1Scan and a SIM scan as
                    // Ms1SIM. LC and unknown chromatography keep the mapped scan type.
                    if (ChromatographyType.GC == chromatographyType)
                    {
                        compoundRow.ScanType = Enums.ScanType_Ms1Scan;
                    }
                }
                else if (MSScanType.SIM == scanElement.ScanType)
                {
                    if (ChromatographyType.GC == chromatographyType)
                    {
                        compoundRow.ScanType = Enums.ScanType_Ms1SIM;
                    }
                }

                compoundRow.CollisionEnergy = scanElement.CollisionEnergy;
                compoundRow.FragmentorVoltage = scanElement.FragmentorVoltage;
                compoundRow.IonPolarity = Enums.GetIonPolarityString(scanElement.IonPolarity);

                // This test runs after the GC remapping, so a GC SIM compound (now Ms1SIM) gets
                // the MRM extraction window while a GC MRM compound (now Ms1Scan) keeps its
                // earlier window.
                if (compoundRow.ScanType == Enums.ScanType_MRM
                    || compoundRow.ScanType == Enums.ScanType_Ms1SIM
                    || compoundRow.ScanType == Enums.ScanType_Ms2SIM)
                {
                    compoundRow.MZExtractionWindowFilterLeft = MethodSetupConfig.MrmMzExtractionWindowLeft;
                    compoundRow.MZExtractionWindowFilterRight = MethodSetupConfig.MrmMzExtractionWindowRight;
                    compoundRow.MZExtractionWindowUnits = MethodSetupConfig.MrmMzExtractionWindowUnits;
                }

                compoundRow.IonSource = scanElement.IonSource;
                if (scanElement.CellAcceleratorVoltage != null)
                    compoundRow.CellAcceleratorVoltage = scanElement.CellAcceleratorVoltage.Value;
            }

            // Set whether or not a scan element was found, so it always reflects the acquisition
            // compound.
            compoundRow.TriggeredTransitions = TriggeredTransitions.GetTriggeredTransitions(compound);
        }

        /// <summary>
        /// Qualifier counterpart that copies energies, polarity, scan type and cell accelerator
        /// voltage from the scan element matching the qualifier's MZ. It applies no GC remapping
        /// and does not touch extraction windows. It is static because it uses no instance state.
        /// </summary>
        internal static void FillInAcquisitionMethodData(QuantitationDataSet.TargetQualifierRow qualifierRow,
                IAcquisitionCompound compound)
        {
            IScanElement scanElement = compound.GetScanElement(qualifierRow.MZ);
            if (null != scanElement)
            {
                qualifierRow.CollisionEnergy = scanElement.CollisionEnergy;
                qualifierRow.FragmentorVoltage = scanElement.FragmentorVoltage;
                qualifierRow.IonPolarity = Enums.GetIonPolarityString(scanElement.IonPolarity);
                qualifierRow.ScanType = Enums.GetScanTypeString(Enums.ToScanType(scanElement.ScanType));
                if (scanElement.CellAcceleratorVoltage != null)
                    qualifierRow.CellAcceleratorVoltage = scanElement.CellAcceleratorVoltage.Value;
            }
        }


        /// <summary>
        /// Fills configuration defaults onto a compound row. Most columns are overwritten
        /// unconditionally; ScanType and SelectedMZ are filled only when null. ISTD rows get their
        /// ISTD concentration and curve fit cleared, while other rows get the default fit type,
        /// origin and weighting.
        /// </summary>
        public void InitTargetCompoundRow(Quantitative.QuantitationDataSet.TargetCompoundRow row)
        {
            if (row.ISTDFlag)
            {
                row.SetISTDConcentrationNull();
                row.CurveFit = null;
                row.CurveFitOrigin = null;
                row.CurveFitWeight = null;
            }
            else
            {
                row.CurveFit = CurveFitEnums.GetCurveFitTypeString(
                    CurveFit.GetDefaultCurveFitType());
                row.CurveFitOrigin = CurveFitEnums.GetCurveFitOriginString(CurveFit.GetDefaultFitOriginType());
                row.CurveFitWeight = CurveFitEnums.GetCurveFitWeightingString(
                    CurveFit.GetDefaultFitWeightType());
            }
            row.Multiplier = QuantitationConfig.Multiplier;
            row.QuantitateByHeight = QuantitationConfig.QuantitateByHeight;
            row.ConcentrationUnits = QuantitationConfig.UnitOfConcentration;
            row.Integrator = Enums.GetIntegratorTypeString(this.GetDefaultIntegratorType());
            // Parameter-free integrators get an empty parameter string, the same value that
            // IntegrationParametersChangeEventHandler forces on later edits.
            row.IntegrationParameters = Enums.IsParameterFreeIntegrator(row.Integrator) ?
                String.Empty : QuantitationConfig.IntegratorParameters;
            row.PeakFilterThreshold = QuantitationConfig.PeakFilterThreshold;
            row.PeakFilterThresholdValue = QuantitationConfig.PeakFilterThresholdValue;
            row.ThresholdNumberOfPeaks = QuantitationConfig.PeakFilterMaxPeakCount;
            row.PeakSelectionCriterion = QuantitationConfig.PeakSelectionCriterion;
            if (row.IsScanTypeNull())
            {
                // The default scan mode depends on whether the application is configured for
                // tandem mass spectrometry.
                row.ScanType = AppLogicConfiguration.TandemMassSpec
                    ? MethodSetupConfig.ScanMode : MethodSetupConfig.NonTandemScanMode;
            }
            // The configured window is split evenly around the retention time. A 1.0 minute window
            // gives 0.5 minutes on each side.
            Double RtWindow = (QuantitationConfig.RetentionTimeWindow / 2); // for MS_00000439290
            row.LeftRetentionTimeDelta = RtWindow;
            row.RightRetentionTimeDelta = RtWindow;
            row.RetentionTimeDeltaUnits = Enums.RTRecognitionWindowUnits_Minutes;
            if (row.IsSelectedMZNull() && !row.IsMZNull())
            {
                row.SelectedMZ = row.MZ;
            }

            // Window priority: high mass accuracy wins and picks the feature-detection or TOF
            // window. Otherwise MRM and SIM scan types get the MRM window, and everything else
            // gets the general window. The scan type used here may be the default just assigned
            // above.
            if (AppLogicConfiguration.HighMassAccuracy)
            {
                if (this.BatchAttributes.FeatureDetection)
                {
                    row.MZExtractionWindowFilterLeft = MethodSetupConfig.SureMassMzExtractionWindowLeft;
                    row.MZExtractionWindowFilterRight = MethodSetupConfig.SureMassMzExtractionWindowRight;
                    row.MZExtractionWindowUnits = MethodSetupConfig.SureMassMzExtractionWindowUnits;
                }
                else
                {
                    row.MZExtractionWindowFilterLeft = MethodSetupConfig.TofMzExtractionWindowLeft;
                    row.MZExtractionWindowFilterRight = MethodSetupConfig.TofMzExtractionWindowRight;
                    row.MZExtractionWindowUnits = MethodSetupConfig.TofMzExtractionWindowUnits;
                }
            }
            else if (row.ScanType == Enums.ScanType_MRM
                    || row.ScanType == Enums.ScanType_Ms1SIM
                    || row.ScanType == Enums.ScanType_Ms2SIM)
            {
                row.MZExtractionWindowFilterLeft = MethodSetupConfig.MrmMzExtractionWindowLeft;
                row.MZExtractionWindowFilterRight = MethodSetupConfig.MrmMzExtractionWindowRight;
                row.MZExtractionWindowUnits = MethodSetupConfig.MrmMzExtractionWindowUnits;
            }
            else
            {
                row.MZExtractionWindowFilterLeft = MethodSetupConfig.MzExtractionWindowLeft;
                row.MZExtractionWindowFilterRight = MethodSetupConfig.MzExtractionWindowRight;
                row.MZExtractionWindowUnits = MethodSetupConfig.MzExtractionWindowUnits;
            }
            row.TimeReferenceFlag = MethodSetupConfig.TimeReferenceFlag;
            row.NoiseAlgorithmType = MethodSetupConfig.NoiseAlgorithmType;
            row.NoiseStandardDeviationMultiplier = MethodSetupConfig.NoiseStandardDeviationMultiplier;
            row.MinimumAssignedNoise = MethodSetupConfig.MinimumAssignedNoise;
            row.Smoothing = Enums.SmoothingType_None;
            row.SmoothingFunctionWidth = 15;
            row.SmoothingGaussianWidth = 5.0;
            row.SignalType = "MS";
            row.SpectrumScanInclusion = Enums.SpectrumScanInclusion_Average;
            // The spectrum peak height and saturation thresholds are set only for high mass
            // accuracy. Otherwise they are left as they were.
            if (AppLogicConfiguration.HighMassAccuracy)
            {
                // According to customer need, we will limit the peak height percent to 10.0%
                row.SpectrumPeakHeightPercentThreshold = 10.0;
                row.SpectrumPercentSaturationThreshold = 10.0;
            }
            row.SpectrumExtractionOverride = Enums.SpectrumExtractionOverride_Default;

            row.UncertaintyRelativeOrAbsolute = OutlierConfig.UncertaintyMode;
            row.AccuracyMaximumPercentDeviation = OutlierConfig.AccuracyMaxPercentDeviation;
            row.RetentionTimeWindow = OutlierConfig.RetentionTimeWindow;
            row.RetentionTimeWindowUnits = OutlierConfig.RetentionTimeWindowUnits;
            row.IonPolarity = Enums.Polarity_Positive;
        }

        private IntegratorType GetDefaultIntegratorType()
        {
            // Resolution order: a known separation technique decides first. Next comes the
            // chromatography type, then the application's GC or LC flavour, and finally the
            // generic default integrator.
            switch (this.separationType)
            {
                case SeparationTechnique.GasChromatography:
                    return Integrator.DefaultIntegratorTypeForGC;
                case SeparationTechnique.LiquidChromatography:
                    return Integrator.DefaultIntegratorTypeForLC;
                default:
                    if (ChromatographyType.GC == this.chromatographyType)
                    {
                        return Integrator.DefaultIntegratorTypeForGC;
                    }
                    else if (ChromatographyType.LC == this.chromatographyType)
                    {
                        return Integrator.DefaultIntegratorTypeForLC;
                    }
                    else if (AppLogicConfiguration.IsGCFlavor)
                    {
                        return Integrator.DefaultIntegratorTypeForGC;
                    }
                    else if (AppLogicConfiguration.IsLCFlavor)
                    {
                        return Integrator.DefaultIntegratorTypeForLC;
                    }
                    else
                    {
                        return Integrator.DefaultIntegratorType;
                    }
            }
        }

        /// <summary>
        /// Creates a qualifier and initializes it in order. InitTargetQualifierRow first sets
        /// windows, uncertainty and SelectedMZ from the parent compound. Acquisition data may then
        /// override energies, polarity and scan type. The parent compound named by rowId must
        /// already exist, because initialization reads its ScanType.
        /// </summary>
        public Quantitative.QuantitationDataSet.TargetQualifierRow AddQualifierFromAcquisition(
            TargetQualifierRowId rowId, IAcquisitionCompound compound, double mz, double responseRatio)
        {
            Quantitative.QuantitationDataSet.TargetQualifierRow row;

            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    row = this.TargetQualifier.NewTargetQualifierRow();
                    row.BatchID = rowId.BatchId;
                    row.SampleID = rowId.SampleId;
                    row.CompoundID = rowId.CompoundId;
                    row.QualifierID = rowId.QualifierId;
                    row.MZ = mz;
                    row.RelativeResponse = responseRatio;

                    InitTargetQualifierRow(row);

                    //Overrides with the information extracted from the previously 
                    //acquisited method if it exists
                    FillInAcquisitionMethodData(row, compound);

                    this.TargetQualifier.AddTargetQualifierRow(row);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }

            return row;
        }

        /// <summary>
        /// Builds a qualifier from a triggered MRM without calling InitTargetQualifierRow. The MRM
        /// extraction window and the qualifier uncertainty are set directly. SelectedMZ comes from
        /// the first-stage m/z and MZ from the second-stage m/z.
        /// </summary>
        public Quantitative.QuantitationDataSet.TargetQualifierRow AddQualifierFromTriggereMRM(
            TargetQualifierRowId rowId, string compoundPolarity, Agilent.MassSpectrometry.DataAnalysis.Quantitative.MRMScanElement triggeredMRM,
            double responseRatio)
        {
            Quantitative.QuantitationDataSet.TargetQualifierRow row;

            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    row = this.TargetQualifier.NewTargetQualifierRow();
                    row.BatchID = rowId.BatchId;
                    row.SampleID = rowId.SampleId;
                    row.CompoundID = rowId.CompoundId;
                    row.QualifierID = rowId.QualifierId;
                    row.SelectedMZ = triggeredMRM.Ms1mz;
                    row.MZ = triggeredMRM.Ms2mz;
                    row.RelativeResponse = responseRatio;
                    row.MZExtractionWindowFilterLeft = MethodSetupConfig.MrmMzExtractionWindowLeft;
                    row.MZExtractionWindowFilterRight = MethodSetupConfig.MrmMzExtractionWindowRight;
                    row.MZExtractionWindowUnits = MethodSetupConfig.MrmMzExtractionWindowUnits;
                    row.Uncertainty = OutlierConfig.QualifierRatioUncertainty;
                    row.CollisionEnergy = triggeredMRM.CollisionEnergy;
                    row.FragmentorVoltage = triggeredMRM.FragmentorVoltage;
                    // A polarity-agnostic transition inherits the compound's polarity string; any
                    // other polarity is converted to its own string.
                    row.IonPolarity = triggeredMRM.IonPolarity == Agilent.MassSpectrometry.DataAnalysis.IonPolarity.Agnostic ?
                        compoundPolarity : Enums.GetIonPolarityString(triggeredMRM.IonPolarity);
                    row.ScanType = Enums.GetScanTypeString(Enums.ToScanType(triggeredMRM.ScanType));
                    if (triggeredMRM.CellAcceleratorVoltage != null)
                        row.CellAcceleratorVoltage = triggeredMRM.CellAcceleratorVoltage.Value;
                    this.TargetQualifier.AddTargetQualifierRow(row);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }

            return row;
        }

        public QuantitationDataSet.TargetQualifierRow ConvertQuantIonToQualifier(
            QuantitationDataSet.TargetCompoundRow fromCpdRow,
            QuantitationDataSet.TargetCompoundRow toCpdRow,
            short qualifierId,
            double responseRatio)
        {
            Quantitative.QuantitationDataSet.TargetQualifierRow qualRow;

            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    // Turns the quantifier ion of fromCpdRow into a new qualifier of toCpdRow,
                    // copying MZ, energies, polarity and scan type, and then removes fromCpdRow
                    // from the table.
                    qualRow = this.TargetQualifier.NewTargetQualifierRow();
                    qualRow.BatchID = fromCpdRow.BatchID;
                    qualRow.SampleID = fromCpdRow.SampleID;
                    qualRow.CompoundID = toCpdRow.CompoundID;
                    qualRow.QualifierID = qualifierId;
                    qualRow.MZ = fromCpdRow.MZ;
                    qualRow.RelativeResponse = responseRatio;
                    qualRow.CollisionEnergy = fromCpdRow.CollisionEnergy;
                    qualRow.FragmentorVoltage = fromCpdRow.FragmentorVoltage;
                    qualRow.IonPolarity = fromCpdRow.IonPolarity;
                    qualRow.ScanType = fromCpdRow.ScanType;

                    InitTargetQualifierRow(qualRow);
                    // SelectedMZ is restored after initialization because InitTargetQualifierRow
                    // overwrites it with the new parent's SelectedMZ.
                    qualRow.SelectedMZ = fromCpdRow.SelectedMZ;

                    this.TargetQualifier.AddTargetQualifierRow(qualRow);
                    this.TargetCompound.RemoveTargetCompoundRow(fromCpdRow);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }

            return qualRow;
        }

        public QuantitationDataSet.TargetQualifierRow ConvertQualifier(
            QuantitationDataSet.TargetQualifierRow qualRow,
            QuantitationDataSet.TargetCompoundRow toCpdRow,
            short qualifierId,
            double responseRatio)
        {
            Quantitative.QuantitationDataSet.TargetQualifierRow fromQualRow;

            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    // Moves qualRow under toCpdRow with the given qualifierId by adding a copy and
                    // removing the original afterwards. The old parent compound is read before the
                    // removal.
                    fromQualRow = this.TargetQualifier.NewTargetQualifierRow();

                    QuantitationDataSet.TargetCompoundRow fromCompoundRow = qualRow.TargetCompoundRowParent;

                    fromQualRow.BatchID = fromCompoundRow.BatchID;
                    fromQualRow.SampleID = fromCompoundRow.SampleID;
                    fromQualRow.CompoundID = toCpdRow.CompoundID;
                    fromQualRow.QualifierID = qualifierId;
                    fromQualRow.MZ = qualRow.MZ;
                    fromQualRow.RelativeResponse = responseRatio;
                    fromQualRow.CollisionEnergy = qualRow.CollisionEnergy;
                    fromQualRow.FragmentorVoltage = qualRow.FragmentorVoltage;
                    // Polarity and scan type of the copy come from the old parent compound, not
                    // from qualRow. MZ, energies and SelectedMZ come from qualRow itself.
                    fromQualRow.IonPolarity = fromCompoundRow.IonPolarity;
                    fromQualRow.ScanType = fromCompoundRow.ScanType;

                    InitTargetQualifierRow(fromQualRow);
                    fromQualRow.SelectedMZ = qualRow.SelectedMZ;

                    this.TargetQualifier.AddTargetQualifierRow(fromQualRow);
                    this.TargetQualifier.RemoveTargetQualifierRow(qualRow);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }

            return fromQualRow;
        }


        public static void InitTargetQualifierRow(Quantitative.QuantitationDataSet.TargetQualifierRow qrow)
        {
            // Sets a qualifier's extraction window, ratio uncertainty and SelectedMZ from its
            // parent compound. The window choice mirrors the compound's, with high mass accuracy
            // first and then the parent's MRM or SIM scan type. Feature-detection windows apply
            // only when the parent belongs to a MethodDataSet with feature detection on; otherwise
            // the TOF window is used.
            QuantitationDataSet.TargetCompoundRow crow = qrow.TargetCompoundRowParent;
            string scanType = crow.ScanType;
            if (AppLogicConfiguration.HighMassAccuracy)
            {
                MethodDataSet methodDs = crow.QuantDataSet as MethodDataSet;
                if (null != methodDs && null != methodDs.BatchAttributes
                    && methodDs.BatchAttributes.FeatureDetection)
                {
                    qrow.MZExtractionWindowFilterLeft = MethodSetupConfig.SureMassMzExtractionWindowLeft;
                    qrow.MZExtractionWindowFilterRight = MethodSetupConfig.SureMassMzExtractionWindowRight;
                    qrow.MZExtractionWindowUnits = MethodSetupConfig.SureMassMzExtractionWindowUnits;
                }
                else
                {
                    qrow.MZExtractionWindowFilterLeft = MethodSetupConfig.TofMzExtractionWindowLeft;
                    qrow.MZExtractionWindowFilterRight = MethodSetupConfig.TofMzExtractionWindowRight;
                    qrow.MZExtractionWindowUnits = MethodSetupConfig.TofMzExtractionWindowUnits;
                }
            }
            else if (scanType == Enums.ScanType_MRM
                    || scanType == Enums.ScanType_Ms1SIM
                    || scanType == Enums.ScanType_Ms2SIM)
            {
                qrow.MZExtractionWindowFilterLeft = MethodSetupConfig.MrmMzExtractionWindowLeft;
                qrow.MZExtractionWindowFilterRight = MethodSetupConfig.MrmMzExtractionWindowRight;
                qrow.MZExtractionWindowUnits = MethodSetupConfig.MrmMzExtractionWindowUnits;
            }
            else
            {
                qrow.MZExtractionWindowFilterLeft = MethodSetupConfig.MzExtractionWindowLeft;
                qrow.MZExtractionWindowFilterRight = MethodSetupConfig.MzExtractionWindowRight;
                qrow.MZExtractionWindowUnits = MethodSetupConfig.MzExtractionWindowUnits;
            }
            qrow.Uncertainty = OutlierConfig.QualifierRatioUncertainty;
            // SelectedMZ comes from the parent when the parent has one, otherwise from the
            // qualifier's own MZ. When both are null it is left unchanged.
            if (false == crow.IsSelectedMZNull())
            {
                qrow.SelectedMZ = crow.SelectedMZ;
            }
            else if (false == qrow.IsMZNull())
            {
                qrow.SelectedMZ = qrow.MZ;
            }
        }

        /// <summary>
        /// Adds a calibration level with no standard path, under the lock and with SelfChanging
        /// set.
        /// </summary>
        public Quantitative.QuantitationDataSet.CalibrationRow AddCalibrationLevel(
            CalibrationRowId rowId, CalibrationType calibrationType,
            string levelName, double concentration)
        {
            Quantitative.QuantitationDataSet.CalibrationRow row;

            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    row = AddCalibrationLevelImpl(rowId, calibrationType, levelName, concentration, String.Empty);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }

            return row;
        }

        /// <summary>
        /// Same as the other overload, but also records the calibration standard path when it is
        /// not blank.
        /// </summary>
        public Quantitative.QuantitationDataSet.CalibrationRow AddCalibrationLevel(
            CalibrationRowId rowId, CalibrationType calibrationType,
            string levelName, double concentration, string calPathName)
        {
            Quantitative.QuantitationDataSet.CalibrationRow row;

            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    row = AddCalibrationLevelImpl(rowId, calibrationType, levelName, concentration, calPathName);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }

            return row;
        }

        private QuantitationDataSet.CalibrationRow AddCalibrationLevelImpl(
            CalibrationRowId rowId, CalibrationType calibrationType,
            string levelName, double concentration, string calPathName)
        {
            // The caller holds the lock and has set SelfChanging. The new level starts enabled
            // with an averaging counter of 1, which CombineCalibrationReplicatesImpl later uses as
            // its weight, and is stamped with local time.
            Quantitative.QuantitationDataSet.CalibrationRow row =
                this.Calibration.NewCalibrationRow();

            row.BatchID = rowId.BatchId;
            row.SampleID = rowId.SampleId;
            row.CompoundID = rowId.CompoundId;
            row.LevelID = rowId.LevelId;
            row.CalibrationType = Enums.GetCalibrationTypeString(calibrationType);
            row.LevelName = levelName;
            row.LevelConcentration = concentration;
            row.LevelAverageCounter = 1;
            row.LevelEnable = true;
            row.LevelLastUpdateTime = System.DateTime.Now;
            if (!string.IsNullOrWhiteSpace(calPathName))
            {
                row.CalibrationSTDPathName = calPathName;
            }
            this.Calibration.AddCalibrationRow(row);

            return row;
        }

        /// <summary>
        /// Replaces dest's calibration levels with copies of src's, keeping level IDs but using
        /// dest's compound ID. The same is done between their related ISTD compounds when dest has
        /// one, src has one and the two differ. The dilution and curve-fit settings are then
        /// copied, with nulls copied as nulls.
        /// </summary>
        public void CopyCalibrationLevels(
            QuantitationDataSet.TargetCompoundRow src, QuantitationDataSet.TargetCompoundRow dest)
        {
            lock (LockObject)
            {
                try
                {
                    this.DeleteAllCalibrationRows(dest);
                    foreach (QuantitationDataSet.CalibrationRow row in src.GetCalibrationRows())
                    {
                        CalibrationRowId rowId = new CalibrationRowId(
                            row.BatchID, row.SampleID, dest.CompoundID, row.LevelID);
                        this.CopyCalibrationRow(rowId, row);
                    }

                    QuantitationDataSet.TargetCompoundRow destISTD = this.FindRelatedISTDCompoundRow(dest);
                    if (null != destISTD)
                    {
                        QuantitationDataSet.TargetCompoundRow srcISTD = this.FindRelatedISTDCompoundRow(src);
                        if (null != srcISTD && !Object.ReferenceEquals(destISTD, srcISTD))
                        {
                            this.DeleteAllCalibrationRows(destISTD);
                            foreach (QuantitationDataSet.CalibrationRow row in srcISTD.GetCalibrationRows())
                            {
                                CalibrationRowId rowId = new CalibrationRowId(
                                    row.BatchID, row.SampleID, destISTD.CompoundID, row.LevelID);
                                this.CopyCalibrationRow(rowId, row);
                            }
                        }
                    }

                    // SelfChanging is set only for the column copies below. The row copies above
                    // set and clear it themselves inside CopyCalibrationRow, while the deletions
                    // run without it.
                    this.SelfChanging = true;

                    dest.DilutionPattern = (src.IsDilutionPatternNull())
                        ? null : src.DilutionPattern;
                    if (src.IsDilutionHighestConcentrationNull())
                        dest["DilutionHighestConcentration"] = DBNull.Value;
                    else
                        dest.DilutionHighestConcentration = src.DilutionHighestConcentration;
                    dest.CurveFit = (src.IsCurveFitNull()) ? null : src.CurveFit;
                    dest.CurveFitFormula = (src.IsCurveFitFormulaNull()) ? null : src.CurveFitFormula;
                    dest.CurveFitOrigin = (src.IsCurveFitOriginNull()) ? null : src.CurveFitOrigin;
                    dest.CurveFitStatus = (src.IsCurveFitStatusNull()) ? null : src.CurveFitStatus;
                    dest.CurveFitWeight = (src.IsCurveFitWeightNull()) ? null : src.CurveFitWeight;
                    if (src.IsCurveFitR2Null())
                        dest["CurveFitR2"] = DBNull.Value;
                    else
                        dest.CurveFitR2 = src.CurveFitR2;
                    if (src.IsCurveFitRNull())
                        dest["CurveFitR"] = DBNull.Value;
                    else
                        dest.CurveFitR = src.CurveFitR;
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        public void DeleteAllCalibrationRows(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // GetCalibrationRows returns an array, so removing rows inside the loop does not
            // disturb iteration. Each removal goes through CalibrationRowId.RemoveRowFrom, and no
            // lock is taken here.
            foreach (QuantitationDataSet.CalibrationRow calibrationRow in compoundRow.GetCalibrationRows())
            {
                CalibrationRowId calRowId = new CalibrationRowId(
                    calibrationRow.BatchID, calibrationRow.SampleID,
                    calibrationRow.CompoundID, calibrationRow.LevelID);
                calRowId.RemoveRowFrom(this);
            }
        }

        /// <summary>
        /// Copies every column of the source level into a new row, then applies the target compound
        /// ID, level ID and a fresh timestamp. Constraints are switched off around the add and
        /// switched back on in the finally block, which re-validates the data set.
        /// </summary>
        public Quantitative.QuantitationDataSet.CalibrationRow CopyCalibrationRow(
            CalibrationRowId rowId, Quantitative.QuantitationDataSet.CalibrationRow sourceCalRow)
        {
            Quantitative.QuantitationDataSet.CalibrationRow row;

            lock (LockObject)
            {
                this.SelfChanging = true;
                this.EnforceConstraints = false;
                try
                {
                    row = this.Calibration.NewCalibrationRow();

                    foreach (DataColumn column in this.Calibration.Columns)
                    {
                        row[column] = sourceCalRow[column];
                    }
                    row.CompoundID = rowId.CompoundId;
                    row.LevelID = rowId.LevelId;
                    row.LevelLastUpdateTime = System.DateTime.Now;
                    this.Calibration.AddCalibrationRow(row);
                }
                finally
                {
                    this.EnforceConstraints = true;
                    this.SelfChanging = false;
                }
            }

            return row;
        }



        /// <summary>
        /// A compoundId of -1 means every compound of the method. Each compound is combined
        /// together with its related ISTD, so an ISTD shared by several compounds is visited again;
        /// later passes find one row per level and change nothing. A missing method row is traced
        /// as an error and a missing compound as a warning, and both return without changes.
        /// </summary>
        public void CombineCalibrationReplicates(short compoundId)
        {
            lock (LockObject)
            {
                this.SelfChanging = true;
                try
                {
                    if (-1 == compoundId)
                    {
                        QuantitationDataSet.BatchRow bRow = this.Batch.FindByBatchIDSampleID(MethodDataSet.BatchID, MethodDataSet.SampleID);
                        if (bRow == null)
                        {
                            Trace.WriteLineIf(ts.TraceError, "CombineCalibrationReplicates cannot find method sample", MethodDataSet.CatError);
                            return;
                        }

                        foreach (QuantitationDataSet.TargetCompoundRow compoundRow
                            in bRow.GetTargetCompoundRows())
                        {
                            this.CombineCalibrationReplicatesImpl(compoundRow);
                            QuantitationDataSet.TargetCompoundRow istdCompoundRow =
                                this.FindRelatedISTDCompoundRow(compoundRow);
                            if (null != istdCompoundRow)
                            {
                                this.CombineCalibrationReplicatesImpl(istdCompoundRow);
                            }
                        }
                    }
                    else
                    {
                        QuantitationDataSet.TargetCompoundRow compoundRow =
                            this.TargetCompound.FindByBatchIDSampleIDCompoundID(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId);
                        if (null == compoundRow)
                        {
                            Trace.WriteLineIf(ts.TraceWarning, "CombineCalibrationReplicates cannot find compoundId = " + compoundId.ToString(), MethodDataSet.CatWarning);
                            return;
                        }
                        this.CombineCalibrationReplicatesImpl(compoundRow);

                        QuantitationDataSet.TargetCompoundRow istdCompoundRow =
                            this.FindRelatedISTDCompoundRow(compoundRow);
                        if (null != istdCompoundRow)
                        {
                            this.CombineCalibrationReplicatesImpl(istdCompoundRow);
                        }
                    }
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        /// <summary>
        /// Groups enabled levels other than QC and CC by exact LevelName. Each group with more than
        /// one row collapses into its first row that has a response, a response factor and a
        /// counter. The master row gets the counter-weighted means and a counter of 1, and the
        /// other rows of the group are removed.
        /// </summary>
        private void CombineCalibrationReplicatesImpl(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Collect all the levels in a dictionary
            Dictionary<string, List<QuantitationDataSet.CalibrationRow>> dictionary =
                new Dictionary<string, List<QuantitationDataSet.CalibrationRow>>();

            foreach (QuantitationDataSet.CalibrationRow row in compoundRow.GetCalibrationRows())
            {
                if (Enums.CalibrationType_QC != row.CalibrationType && Enums.CalibrationType_CC != row.CalibrationType && row.LevelEnable)
                {
                    if (!dictionary.ContainsKey(row.LevelName))
                    {
                        dictionary[row.LevelName] = new List<QuantitationDataSet.CalibrationRow>();
                    }
                    dictionary[row.LevelName].Add(row);
                }
            }

            // Loop over all levels
            foreach (string levelName in dictionary.Keys)
            {
                // Get the replicates of the current level
                List<QuantitationDataSet.CalibrationRow> rows =
                    dictionary[levelName];

                if (rows.Count > 1)
                {
                    QuantitationDataSet.CalibrationRow masterRow = null;

                    double muY = 0;
                    double muRF = 0;
                    double n = 0;
                    foreach (QuantitationDataSet.CalibrationRow calibrationRow in rows)
                    {
                        if (!calibrationRow.IsLevelResponseNull() && !calibrationRow.IsLevelResponseFactorNull() && !calibrationRow.IsLevelAverageCounterNull())
                        {
                            // A counter of 0 still counts with weight 1. For responses 100
                            // (counter 2) and 130 (counter 1), the master's response is (200 +
                            // 130) / 3 = 110, and the response factor is averaged the same way.
                            double actualN = calibrationRow.LevelAverageCounter;
                            double addingCalN = (actualN == 0) ? 1 : actualN;
                            muY += calibrationRow.LevelResponse * addingCalN;
                            muRF += calibrationRow.LevelResponseFactor * addingCalN;
                            n += addingCalN;

                            if (null == masterRow)
                            {
                                masterRow = calibrationRow;
                            }
                        }
                        if (!object.ReferenceEquals(calibrationRow, masterRow))
                        {
                            this.Calibration.RemoveCalibrationRow(calibrationRow);
                        }
                    }
                    if (n > 0)
                    {
                        masterRow.LevelResponse = muY / n;
                        masterRow.LevelResponseFactor = muRF / n;
                        masterRow.LevelAverageCounter = 1;
                    }
                }
            }
        }


        public void UpdateRetentionTime(short compoundId, double retentionTime)
        {
            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    // FindCompoundRow searches only the compounds of the method's sample row. An
                    // unknown compoundId throws TargetCompoundNotFound and changes nothing.
                    QuantitationDataSet.TargetCompoundRow compoundRow =
                        FindCompoundRow(this.sampleRow, compoundId);
                    if (null != compoundRow)
                    {
                        compoundRow.RetentionTime = retentionTime;
                    }
                    else
                        throw new ApplicationCommandException(
                            ExceptionMessages.TargetCompoundNotFound);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        public void UpdateCASNumber(short compoundId, string cas)
        {
            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    // Same lookup and not-found behaviour as UpdateRetentionTime; only the CAS
                    // number is replaced.
                    QuantitationDataSet.TargetCompoundRow compoundRow =
                        FindCompoundRow(this.sampleRow, compoundId);
                    if (null != compoundRow)
                    {
                        compoundRow.CASNumber = cas;
                    }
                    else
                        throw new ApplicationCommandException(
                            ExceptionMessages.TargetCompoundNotFound);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        public void UpdateMZ(short compoundId, double mz)
        {
            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    QuantitationDataSet.TargetCompoundRow compoundRow =
                        FindCompoundRow(this.sampleRow, compoundId);
                    if (null != compoundRow)
                    {
                        compoundRow.MZ = mz;
                        // SelectedMZ follows MZ only when the scan type is single-stage MS. For
                        // MS/MS scan types the selected precursor m/z keeps its own value.
                        if (false == compoundRow.IsScanTypeNull())
                        {
                            MSLevel msLevel = Enums.ToMSLevel(Enums.ParseScanType(compoundRow.ScanType));
                            if (MSLevel.MS == msLevel)
                            {
                                compoundRow.SelectedMZ = mz;
                            }
                        }
                    }
                    else
                        throw new ApplicationCommandException(
                            ExceptionMessages.TargetCompoundNotFound);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        public void UpdateQualifierMZ(short compoundId, short qualifierId, double mz)
        {
            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    // A qualifier's SelectedMZ follows its new MZ only when the parent compound's
                    // scan type is single-stage MS. An unknown qualifier throws
                    // TargetQualifierNotFound.
                    Quantitative.QuantitationDataSet.TargetQualifierRow qualifierRow =
                        GetTargetQualifierRow(BatchID, SampleID, compoundId, qualifierId);
                    if (null != qualifierRow)
                    {
                        qualifierRow.MZ = mz;
                        QuantitationDataSet.TargetCompoundRow cpdRow = qualifierRow.TargetCompoundRowParent;
                        if (false == cpdRow.IsScanTypeNull())
                        {
                            Agilent.MassSpectrometry.DataAnalysis.MSLevel msLevel =
                                Enums.ToMSLevel(Enums.ParseScanType(cpdRow.ScanType));
                            if (Agilent.MassSpectrometry.DataAnalysis.MSLevel.MS == msLevel)
                            {
                                qualifierRow.SelectedMZ = mz;
                            }
                        }
                    }
                    else
                        throw new ApplicationCommandException(
                            ExceptionMessages.TargetQualifierNotFound);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        public void UpdateQualifierRatio(short compoundId, short qualifierId, double qualifierRatio)
        {
            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;


                    // Only RelativeResponse is written. The qualifier's range limits are derived
                    // from it by QualifierLimitsChangeEventHandler when column handlers are
                    // connected.
                    QuantitationDataSet.TargetQualifierRow qualifierRow =
                        this.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                            MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, qualifierId);
                    if (null != qualifierRow)
                    {
                        qualifierRow.RelativeResponse = qualifierRatio;
                    }
                    else
                        throw new ApplicationCommandException(
                            ExceptionMessages.TargetQualifierNotFound);
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        public void NormalizeMethod()
        {
            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    // For every compound, level names are trimmed, qualifier IDs are made
                    // contiguous, and a missing time segment defaults to 1.
                    if (null != this.sampleRow)
                    {
                        QuantitationDataSet.TargetCompoundRow[] compoundRows = this.sampleRow.GetTargetCompoundRows();
                        foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
                        {
                            TrimWhiteSpaceFromLevelNames(compoundRow.GetCalibrationRows());

                            CloseGapsInQualifierIDList(compoundRow);

                            if (compoundRow.IsTimeSegmentNull())
                            {
                                compoundRow.TimeSegment = 1;
                            }
                        }
                    }
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        private static void TrimWhiteSpaceFromLevelNames(QuantitationDataSet.CalibrationRow[] calRows)
        {
            // Trimming matters because CombineCalibrationReplicatesImpl groups replicates by exact
            // level name, so " L1" and "L1" would otherwise count as separate levels.
            foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
            {
                if (false == calRow.IsLevelNameNull())
                {
                    calRow.LevelName = calRow.LevelName.Trim();
                }
            }
        }

        /// <summary>
        /// Temporary method to remove black holes from qualifierID list.
        /// When qualifier is removed, row will be empty. This method will
        /// attempt to close up the holes.
        /// </summary>
        /// <param name="compoundRow"></param>
        private static void CloseGapsInQualifierIDList(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Starting from -1 means a compound without qualifiers never triggers renumbering. For
            // IDs 0, 2 and 3, the maximum 3 is at least the count 3, so the IDs become 0, 1 and 2.
            // For IDs 0, 1 and 2 the maximum 2 is below 3 and nothing changes.
            short maxId = -1;

            QuantitationDataSet.TargetQualifierRow[] qualifierRows =
                compoundRow.GetTargetQualifierRows();

            // Find the highest qualifier id for the given compound
            foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in qualifierRows)
            {
                short id = qualifierRow.QualifierID;
                if (id > maxId)
                {
                    maxId = id;
                }
            }

            // maxId is now the highest qualifier id. If it less the number of
            // target qualifiers for this compound, we have a gap and must
            // redefine all qualifierIds.
            if (maxId >= qualifierRows.Length)
            {
                short newId = 0;
                // New IDs follow the order of the array returned by GetTargetQualifierRows, which
                // need not be the order of the old IDs.
                foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in qualifierRows)
                {
                    short oldId = newId++;
                    qualifierRow.QualifierID = oldId;
                }
            }
        }

        /// <summary>
        /// Clear (reset) this method dataset.
        /// </summary>
        public void ClearMethod(string appVersion = null)
        {
            // Resets to an empty method and writes the fresh attributes into the extended
            // properties. A new audit trail is started only if the method already had one. The
            // application version is set in the finally block even if the reset throws: it becomes
            // the given value, or a newly generated one when none is given.
            Trace.WriteLine("ClearMethod appVersion=" + appVersion, CatVerbose);

            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    this.InitNew();
                    this.batchAttributes.ApplyToExtendedProperties(this);
                    if (m_auditTrailFile != null)
                    {
                        InitNewAuditTrail();
                    }
                }
                finally
                {
                    if (string.IsNullOrEmpty(appVersion))
                    {
                        m_appVersion = Compliance.Utils.GetNewAppVersion();
                    }
                    else
                    {
                        m_appVersion = appVersion;
                    }
                    this.SelfChanging = false;
                }
            }
        }

        public QuantitationDataSet.TargetCompoundRow ShallowCopyTargetCompoundRow(
            QuantitationDataSet.TargetCompoundRow source)
        {
            QuantitationDataSet.TargetCompoundRow row;

            // Copies only the compound row, with no qualifiers or calibration levels, and gives it
            // an unused compound ID under the method key. Constraints are off while every column
            // is copied and back on in the finally block.
            lock (LockObject)
            {
                this.SelfChanging = true;
                this.EnforceConstraints = false;
                try
                {
                    row = this.TargetCompound.NewTargetCompoundRow();

                    foreach (DataColumn column in this.TargetCompound.Columns)
                    {
                        row[column] = source[column];
                    }
                    row.CompoundID = this.FindUnusedCompoundID(MethodDataSet.BatchID, MethodDataSet.SampleID);
                    this.TargetCompound.AddTargetCompoundRow(row);
                }
                finally
                {
                    this.EnforceConstraints = true;
                    this.SelfChanging = false;
                }
            }

            return row;
        }

        public void DeleteCompounds(List<QuantitationDataSet.TargetCompoundRow> compounds)
        {
            lock (LockObject)
            {
                try
                {
                    this.SelfChanging = true;

                    // Each compound's qualifiers and calibration levels are removed before the
                    // compound itself, so no child row is left referring to a deleted parent.
                    foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compounds)
                    {
                        foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in compoundRow.GetTargetQualifierRows())
                        {
                            this.TargetQualifier.RemoveTargetQualifierRow(qualifierRow);
                        }
                        foreach (QuantitationDataSet.CalibrationRow calibrationRow in compoundRow.GetCalibrationRows())
                        {
                            this.Calibration.RemoveCalibrationRow(calibrationRow);
                        }
                        this.TargetCompound.RemoveTargetCompoundRow(compoundRow);
                    }
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        public MethodState GetMethodState()
        {
            // Builds a flag set describing what the method contains. There are flags for
            // compounds, qualifiers and calibration levels being present, and for rows of each
            // kind missing a required value. An empty method returns None.
            MethodState state = MethodState.None;
            if (this.TargetCompound.Rows.Count > 0)
            {
                // Target compounds defined
                state = MethodState.TargetCompounds;

                foreach (QuantitationDataSet.TargetCompoundRow row in this.TargetCompound.Rows)
                {
                    // A compound missing its name, MZ, selected m/z or retention time marks the
                    // whole method with TargetHasNulls.
                    if (row.IsCompoundNameNull() ||
                        row.IsMZNull() ||
                        row.IsSelectedMZNull() ||
                        row.IsRetentionTimeNull())
                    {
                        state |= MethodState.TargetHasNulls;
                    }
                    if ((row.IsISTDFlagNull() || row.ISTDFlag == false) &&
                        row.IsISTDCompoundIDNull())
                    {
                        state &= ~MethodState.TargetHasISTDIds;
                    }
                }
            }
            if (this.TargetQualifier.Rows.Count > 0)
            {
                // Qualifier compounds defined
                state |= MethodState.QualifierCompounds;

                foreach (QuantitationDataSet.TargetQualifierRow row in this.TargetQualifier.Rows)
                {
                    // Qualifiers need an MZ, a relative response and an uncertainty; a missing one
                    // sets QualifierHasNulls.
                    if (row.IsMZNull() ||
                        row.IsRelativeResponseNull() ||
                        row.IsUncertaintyNull())
                    {
                        state |= MethodState.QualifierHasNulls;
                    }
                }
            }
            if (this.Calibration.Rows.Count > 0)
            {
                // Calibration rows defined
                state |= MethodState.CalibrationLevels;

                foreach (QuantitationDataSet.CalibrationRow row in this.Calibration.Rows)
                {
                    // Calibration levels need a response, a concentration and an averaging
                    // counter; a missing one sets CalibrationHasNulls.
                    if (row.IsLevelResponseNull() ||
                        row.IsLevelConcentrationNull() ||
                        row.IsLevelAverageCounterNull())
                    {
                        state |= MethodState.CalibrationHasNulls;
                    }
                }
            }
            return state;
        }

        public void SwapQualifierQuantifier(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            lock (LockObject)
            {
                this.SelfChanging = true;
                try
                {
                    // Swaps a qualifier with its compound's quantifier ion. A null qualifier is
                    // ignored.
                    if (null != qualifierRow)
                    {
                        QuantitationDataSet.TargetCompoundRow compoundRow = qualifierRow.TargetCompoundRowParent;

                        // The qualifier's ion values are saved before anything is overwritten. A
                        // qualifier without its own scan type hands the compound's current scan
                        // type back to the compound, so in that case the compound keeps its own.
                        object mz = qualifierRow.IsMZNull() ? DBNull.Value : (object)qualifierRow.MZ;
                        object selMz = qualifierRow.IsSelectedMZNull() ? DBNull.Value : (object)qualifierRow.SelectedMZ;
                        string transition = qualifierRow.IsTransitionNull() ? null : qualifierRow.Transition;
                        string scanType = qualifierRow.IsScanTypeNull() ? compoundRow.ScanType : qualifierRow.ScanType;

                        // MZ, SelectedMZ, Transition and ScanType are always exchanged, with null
                        // values carried across as DBNull.
                        qualifierRow["MZ"] = (compoundRow.IsMZNull()) ? DBNull.Value : (object)compoundRow.MZ;
                        qualifierRow["SelectedMZ"] = (compoundRow.IsSelectedMZNull()) ? DBNull.Value : (object)compoundRow.SelectedMZ;
                        qualifierRow["Transition"] = (compoundRow.IsTransitionNull()) ? DBNull.Value : (object)compoundRow.Transition;
                        qualifierRow["ScanType"] = (compoundRow.IsScanTypeNull()) ? DBNull.Value : (object)compoundRow.ScanType;
                        compoundRow["MZ"] = mz;
                        compoundRow["SelectedMZ"] = selMz;
                        compoundRow["Transition"] = transition;
                        compoundRow["ScanType"] = scanType;
                        // Integration parameters, peak filter settings and the peak count are
                        // exchanged only when the qualifier has its own value. When the
                        // qualifier's value is null, both rows keep what they had.
                        if (false == qualifierRow.IsIntegrationParametersNull())
                        {
                            String savedSettings = qualifierRow.IntegrationParameters;
                            if (!compoundRow.IsIntegrationParametersNull())
                                qualifierRow["IntegrationParameters"] = compoundRow.IntegrationParameters;
                            else
                                qualifierRow["IntegrationParameters"] = DBNull.Value;
                            compoundRow["IntegrationParameters"] = savedSettings;
                        }

                        if (false == qualifierRow.IsPeakFilterThresholdNull())
                        {
                            string savedSetting = qualifierRow.PeakFilterThreshold;
                            if (!compoundRow.IsPeakFilterThresholdNull())
                                qualifierRow["PeakFilterThreshold"] = compoundRow.PeakFilterThreshold;
                            else
                                qualifierRow["PeakFilterThreshold"] = DBNull.Value;
                            compoundRow["PeakFilterThreshold"] = savedSetting;
                        }

                        if (false == qualifierRow.IsPeakFilterThresholdValueNull())
                        {
                            double savedSetting = qualifierRow.PeakFilterThresholdValue;
                            if (!compoundRow.IsPeakFilterThresholdValueNull())
                                qualifierRow["PeakFilterThresholdValue"] = compoundRow.PeakFilterThresholdValue;
                            else
                                qualifierRow["PeakFilterThresholdValue"] = DBNull.Value;
                            compoundRow["PeakFilterThresholdValue"] = savedSetting;
                        }

                        if (false == qualifierRow.IsThresholdNumberOfPeaksNull())
                        {
                            double savedSetting = qualifierRow.ThresholdNumberOfPeaks;
                            if (!compoundRow.IsThresholdNumberOfPeaksNull())
                                qualifierRow["ThresholdNumberOfPeaks"] = compoundRow.ThresholdNumberOfPeaks;
                            else
                                qualifierRow["ThresholdNumberOfPeaks"] = DBNull.Value;
                            compoundRow["ThresholdNumberOfPeaks"] = savedSetting;
                        }

                        // UserDefined, IonPolarity and the two window edges move in both
                        // directions. When only the compound has a value, it moves to the
                        // qualifier and the compound's value becomes null.
                        if (false == qualifierRow.IsUserDefinedNull())
                        {
                            string savedSetting = qualifierRow.UserDefined;
                            if (!compoundRow.IsUserDefinedNull())
                                qualifierRow["UserDefined"] = compoundRow.UserDefined;
                            else
                                qualifierRow["UserDefined"] = DBNull.Value;
                            compoundRow["UserDefined"] = savedSetting;
                        }
                        else if (false == compoundRow.IsUserDefinedNull())
                        {
                            qualifierRow["UserDefined"] = compoundRow.UserDefined;
                            compoundRow["UserDefined"] = DBNull.Value;
                        }
                        if (false == qualifierRow.IsIonPolarityNull())
                        {
                            string savedSetting = qualifierRow.IonPolarity;
                            if (!compoundRow.IsIonPolarityNull())
                                qualifierRow["IonPolarity"] = compoundRow.IonPolarity;
                            else
                                qualifierRow["IonPolarity"] = DBNull.Value;
                            compoundRow["IonPolarity"] = savedSetting;
                        }
                        else if (false == compoundRow.IsIonPolarityNull())
                        {
                            qualifierRow["IonPolarity"] = compoundRow.IonPolarity;
                            compoundRow["IonPolarity"] = DBNull.Value;
                        }

                        if (false == qualifierRow.IsMZExtractionWindowFilterLeftNull())
                        {
                            double savedSetting = qualifierRow.MZExtractionWindowFilterLeft;
                            if (!compoundRow.IsMZExtractionWindowFilterLeftNull())
                                qualifierRow["MZExtractionWindowFilterLeft"] = compoundRow.MZExtractionWindowFilterLeft;
                            else
                                qualifierRow["MZExtractionWindowFilterLeft"] = DBNull.Value;
                            compoundRow["MZExtractionWindowFilterLeft"] = savedSetting;
                        }
                        else if (false == compoundRow.IsMZExtractionWindowFilterLeftNull())
                        {
                            qualifierRow["MZExtractionWindowFilterLeft"] = compoundRow.MZExtractionWindowFilterLeft;
                            compoundRow["MZExtractionWindowFilterLeft"] = DBNull.Value;
                        }
                        if (false == qualifierRow.IsMZExtractionWindowFilterRightNull())
                        {
                            double savedSetting = qualifierRow.MZExtractionWindowFilterRight;
                            if (!compoundRow.IsMZExtractionWindowFilterRightNull())
                                qualifierRow["MZExtractionWindowFilterRight"] = compoundRow.MZExtractionWindowFilterRight;
                            else
                                qualifierRow["MZExtractionWindowFilterRight"] = DBNull.Value;
                            compoundRow["MZExtractionWindowFilterRight"] = savedSetting;
                        }
                        else if (false == compoundRow.IsMZExtractionWindowFilterRightNull())
                        {
                            qualifierRow["MZExtractionWindowFilterRight"] = compoundRow.MZExtractionWindowFilterRight;
                            compoundRow["MZExtractionWindowFilterRight"] = DBNull.Value;
                        }

                        this.SwapQuantifierQualfierEnergies(qualifierRow);

                        // Relative responses are re-based on the new quantifier. A swapped
                        // qualifier at 50 becomes 1/50 × 10000 = 200, and another qualifier at 25
                        // becomes 25/50 × 100 = 50. Every qualifier's range limits are then
                        // recomputed from these values.
                        if (false == qualifierRow.IsRelativeResponseNull())
                        {
                            double savedSetting = qualifierRow.RelativeResponse;
                            qualifierRow["RelativeResponse"] = (1 / savedSetting) * 10000;

                            foreach (QuantitationDataSet.TargetQualifierRow qRow in compoundRow.GetTargetQualifierRows())
                            {
                                if (!object.ReferenceEquals(qualifierRow, qRow))
                                {
                                    qRow["RelativeResponse"] = (qRow.RelativeResponse / savedSetting) * 100;
                                }
                                UpdateQualifierLimits(qRow);
                            }
                        } 
                        
                    }
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        private void SwapQuantifierQualfierEnergies(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            // Exchanges collision energy, fragmentor voltage, their deltas and the cell
            // accelerator voltage between a qualifier and its compound. The qualifier's values are
            // saved first, with Double.MaxValue standing for null, so a stored Double.MaxValue is
            // written back as DBNull.
            QuantitationDataSet.TargetCompoundRow compoundRow = qualifierRow.TargetCompoundRowParent;

            double qualifierce = qualifierRow.IsCollisionEnergyNull() ? Double.MaxValue : qualifierRow.CollisionEnergy;
            double qualifiercea = qualifierRow.IsCollisionEnergyDeltaNull() ? Double.MaxValue : qualifierRow.CollisionEnergyDelta;
            double qualifierfv = qualifierRow.IsFragmentorVoltageNull() ? Double.MaxValue : qualifierRow.FragmentorVoltage;
            double qualifierfva = qualifierRow.IsFragmentorVoltageDeltaNull() ? Double.MaxValue : qualifierRow.FragmentorVoltageDelta;
            double qualifiercav = qualifierRow.IsCellAcceleratorVoltageNull() ? Double.MaxValue : qualifierRow.CellAcceleratorVoltage;

            /** Set Qualifier energies to quant */
            if (compoundRow.IsCollisionEnergyNull())
                qualifierRow["CollisionEnergy"] = DBNull.Value;
            else
                qualifierRow["CollisionEnergy"] = compoundRow.CollisionEnergy;

            if (compoundRow.IsCollisionEnergyDeltaNull())
                qualifierRow["CollisionEnergyDelta"] = DBNull.Value;
            else
                qualifierRow["CollisionEnergyDelta"] = compoundRow.CollisionEnergyDelta;

            if (compoundRow.IsFragmentorVoltageNull())
                qualifierRow["FragmentorVoltage"] = DBNull.Value;
            else
                qualifierRow["FragmentorVoltage"] = compoundRow.FragmentorVoltage;

            if (compoundRow.IsFragmentorVoltageDeltaNull())
                qualifierRow["FragmentorVoltageDelta"] = DBNull.Value;
            else
                qualifierRow["FragmentorVoltageDelta"] = compoundRow.FragmentorVoltageDelta;

            if (compoundRow.IsCellAcceleratorVoltageNull())
                qualifierRow["CellAcceleratorVoltage"] = DBNull.Value;
            else
                qualifierRow["CellAcceleratorVoltage"] = compoundRow.CellAcceleratorVoltage;

            /** Set Quant energies to qualifier */

            if (qualifierce != Double.MaxValue)
                compoundRow["CollisionEnergy"] = qualifierce;
            else
                compoundRow["CollisionEnergy"] = DBNull.Value;

            if (qualifiercea != Double.MaxValue)
                compoundRow["CollisionEnergyDelta"] = qualifiercea;
            else
                compoundRow["CollisionEnergyDelta"] = DBNull.Value;

            if (qualifierfv != Double.MaxValue)
                compoundRow["FragmentorVoltage"] = qualifierfv;
            else
                compoundRow["FragmentorVoltage"] = DBNull.Value;

            if (qualifierfva != Double.MaxValue)
                compoundRow["FragmentorVoltageDelta"] = qualifierfva;
            else
                compoundRow["FragmentorVoltageDelta"] = DBNull.Value;

            if (qualifiercav != Double.MaxValue)
                compoundRow["CellAcceleratorVoltage"] = qualifiercav;
            else
                compoundRow["CellAcceleratorVoltage"] = DBNull.Value;

        }

        public void UpdateAllQualifierLimits()
        {
            lock (LockObject)
            {
                this.SelfChanging = true;
                try
                {
                    // Recomputes the range limits of every qualifier of every method compound, for
                    // example after qualifier ratios or uncertainties were changed while handlers
                    // were detached.
                    if (null != this.sampleRow)
                    {
                        foreach (QuantitationDataSet.TargetCompoundRow compoundRow in this.sampleRow.GetTargetCompoundRows())
                        {
                            foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in compoundRow.GetTargetQualifierRows())
                            {
                                UpdateQualifierLimits(qualifierRow);
                            }
                        }
                    }
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        private static void UpdateQualifierLimits(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            // Limits are cleared first, so they stay null unless the relative response, the
            // uncertainty and the compound's uncertainty mode are all set. In absolute mode, 50
            // with uncertainty 20 gives 30 to 70. In relative mode, 20 means 20 percent, giving 40
            // to 60. The minimum never falls below 0, so 10 with an absolute 20 gives 0 to 30.
            if (null != qualifierRow)
            {
                qualifierRow["QualifierRangeMinimum"] = DBNull.Value;
                qualifierRow["QualifierRangeMaximum"] = DBNull.Value;
                if (!qualifierRow.IsRelativeResponseNull() && !qualifierRow.IsUncertaintyNull()
                    && !qualifierRow.TargetCompoundRowParent.IsUncertaintyRelativeOrAbsoluteNull())
                {
                    double relativeResponse = qualifierRow.RelativeResponse;
                    double uncertainty = qualifierRow.Uncertainty;
                    if (Enums.UncertaintyMode_Absolute == qualifierRow.TargetCompoundRowParent.UncertaintyRelativeOrAbsolute)
                    {
                        qualifierRow.QualifierRangeMinimum = Math.Max(0.0, relativeResponse - uncertainty);
                        qualifierRow.QualifierRangeMaximum = relativeResponse + uncertainty;
                    }
                    else
                    {
                        double fraction = uncertainty / 100.0;
                        qualifierRow.QualifierRangeMinimum = Math.Max(0.0, relativeResponse * (1.0 - fraction));
                        qualifierRow.QualifierRangeMaximum = relativeResponse * (1.0 + fraction);
                    }
                }
            }
        }

        private void InitBatchAttributes()
        {
            // Each reset starts from new attributes with the configured library path. The
            // audit-trail flag is copied from the batch data set when one exists.
            this.batchAttributes = new BatchAttributes();
            this.batchAttributes.LibraryPathFileName = MethodSetupConfig.LibraryPath;
            if (null != this.CommandContext.BatchDataSet)
            {
                this.batchAttributes.AuditTrail = this.CommandContext.BatchDataSet.AuditTrail;
            }
            // The subscription is made on the new instance, so standard-addition changes always
            // reach the handler through the current attributes.
            this.BatchAttributes.StandardAdditionChangeEvent +=
                new StandardAdditionChangedEventHandler(this.StandardAdditionChangeEventHandler);
        }

        private void ConnectColumns(bool connect)
        {
            // Attaches or detaches the same handler set, so adding a handler means adding it to
            // both branches. Changing events (integration parameters, level concentration) can
            // alter the proposed value before it is stored, while Changed events react after the
            // value is stored.
            if (connect == true)
            {
                this.TargetCompound.IntegrationParametersChanging +=
                    new DataColumnChangeEventHandler(this.IntegrationParametersChangeEventHandler);
                this.TargetCompound.MZChanged +=
                    new DataColumnChangeEventHandler(this.MZChangeEventHandler);
                this.TargetCompound.SelectedMZChanged +=
                    new DataColumnChangeEventHandler(this.SelectedMZChangeEventHandler);
                this.TargetCompound.NeutralLossGainChanged +=
                    new DataColumnChangeEventHandler(this.NeutralLossGainChangeEventHandler);
                this.TargetCompound.ScanTypeChanged +=
                    new DataColumnChangeEventHandler(this.ScanTypeChangeEventHandler);
                this.TargetCompound.CompoundTypeChanged +=
                    new DataColumnChangeEventHandler(this.CompoundTypeChangeEventHandler);
                this.TargetCompound.ISTDConcentrationChanged +=
                    new DataColumnChangeEventHandler(this.ISTDConcChangeEventHandler);
                this.TargetCompound.UncertaintyRelativeOrAbsoluteChanged +=
                    new DataColumnChangeEventHandler(this.UncertantyModeChangeEventHandler);
                this.TargetCompound.ISTDCompoundIDChanged +=
                    new DataColumnChangeEventHandler(this.ISTDCompoundIDChangeEventHandler);
                this.TargetCompound.RowDeleted +=
                    new DataRowChangeEventHandler(this.CompoundRowDeletedEventHandler);

                this.TargetQualifier.ScanTypeChanged +=
                    new DataColumnChangeEventHandler(this.QualifierScanTypeChangeEventHandler);
                this.TargetQualifier.MZChanged +=
                    new DataColumnChangeEventHandler(this.QualifierTransitionChangeEventHandler);
                this.TargetQualifier.SelectedMZChanged +=
                    new DataColumnChangeEventHandler(this.QualifierTransitionChangeEventHandler);
                this.TargetQualifier.UncertaintyChanged +=
                    new DataColumnChangeEventHandler(this.QualifierLimitsChangeEventHandler);
                this.TargetQualifier.RelativeResponseChanged +=
                    new DataColumnChangeEventHandler(this.QualifierLimitsChangeEventHandler);
                this.TargetQualifier.AreaSumChanged +=
                    new DataColumnChangeEventHandler(this.AreaSumChangeEventHandler);
                this.TargetQualifier.RowDeleted +=
                    new DataRowChangeEventHandler(this.QualifierRowDeletedEventHandler);

                this.Calibration.LevelConcentrationChanging +=
                    new DataColumnChangeEventHandler(this.CalibrationLevelChangeEventHandler);

                this.TargetCompound.CollisionEnergyChanged +=
                    new DataColumnChangeEventHandler(this.TargetCompoundCollisionEnergyChanged);
                this.TargetCompound.CollisionEnergyDeltaChanged +=
                    new DataColumnChangeEventHandler(this.TargetCompoundCollisionEnergyChanged);
                this.TargetCompound.FragmentorVoltageChanged +=
                    new DataColumnChangeEventHandler(this.TargetCompoundFragmentorVoltageChanged);
                this.TargetCompound.FragmentorVoltageDeltaChanged +=
                    new DataColumnChangeEventHandler(this.TargetCompoundFragmentorVoltageChanged);
                this.TargetQualifier.CollisionEnergyChanged +=
                    new DataColumnChangeEventHandler(this.TargetQualifierCollisionEnergyChanged);
                this.TargetQualifier.CollisionEnergyDeltaChanged +=
                    new DataColumnChangeEventHandler(this.TargetQualifierCollisionEnergyChanged);
                this.TargetQualifier.FragmentorVoltageChanged +=
                    new DataColumnChangeEventHandler(this.TargetQualifierFragmentorVoltageChanged);
                this.TargetQualifier.FragmentorVoltageDeltaChanged +=
                    new DataColumnChangeEventHandler(this.TargetQualifierFragmentorVoltageChanged);
                this.TargetCompound.SpeciesChanged +=
                    new DataColumnChangeEventHandler(this.TargetCompoundSpeciesChanged);

            }
            else
            {
                this.TargetCompound.IntegrationParametersChanging -=
                    new DataColumnChangeEventHandler(this.IntegrationParametersChangeEventHandler);
                this.TargetCompound.MZChanged -=
                    new DataColumnChangeEventHandler(this.MZChangeEventHandler);
                this.TargetCompound.SelectedMZChanged -=
                    new DataColumnChangeEventHandler(this.SelectedMZChangeEventHandler);
                this.TargetCompound.NeutralLossGainChanged -=
                    new DataColumnChangeEventHandler(this.NeutralLossGainChangeEventHandler);
                this.TargetCompound.ScanTypeChanged -=
                    new DataColumnChangeEventHandler(this.ScanTypeChangeEventHandler);
                this.TargetCompound.CompoundTypeChanged -=
                    new DataColumnChangeEventHandler(this.CompoundTypeChangeEventHandler);
                this.TargetCompound.ISTDConcentrationChanged -=
                    new DataColumnChangeEventHandler(this.ISTDConcChangeEventHandler);
                this.TargetCompound.UncertaintyRelativeOrAbsoluteChanged -=
                    new DataColumnChangeEventHandler(this.UncertantyModeChangeEventHandler);
                this.TargetCompound.ISTDCompoundIDChanged -=
                    new DataColumnChangeEventHandler(this.ISTDCompoundIDChangeEventHandler);
                this.TargetCompound.RowDeleted -=
                    new DataRowChangeEventHandler(this.CompoundRowDeletedEventHandler);

                this.TargetQualifier.ScanTypeChanged -=
                    new DataColumnChangeEventHandler(this.QualifierScanTypeChangeEventHandler);
                this.TargetQualifier.MZChanged -=
                    new DataColumnChangeEventHandler(this.QualifierTransitionChangeEventHandler);
                this.TargetQualifier.SelectedMZChanged -=
                    new DataColumnChangeEventHandler(this.QualifierTransitionChangeEventHandler);
                this.TargetQualifier.UncertaintyChanged -=
                    new DataColumnChangeEventHandler(this.QualifierLimitsChangeEventHandler);
                this.TargetQualifier.RelativeResponseChanged -=
                    new DataColumnChangeEventHandler(this.QualifierLimitsChangeEventHandler);
                this.TargetQualifier.AreaSumChanged -=
                    new DataColumnChangeEventHandler(this.AreaSumChangeEventHandler);
                this.TargetQualifier.RowDeleted -=
                    new DataRowChangeEventHandler(this.QualifierRowDeletedEventHandler);

                this.Calibration.LevelConcentrationChanging -=
                    new DataColumnChangeEventHandler(this.CalibrationLevelChangeEventHandler);

                this.TargetCompound.CollisionEnergyChanged -=
                    new DataColumnChangeEventHandler(this.TargetCompoundCollisionEnergyChanged);
                this.TargetCompound.CollisionEnergyDeltaChanged -=
                    new DataColumnChangeEventHandler(this.TargetCompoundCollisionEnergyChanged);
                this.TargetCompound.FragmentorVoltageChanged -=
                    new DataColumnChangeEventHandler(this.TargetCompoundFragmentorVoltageChanged);
                this.TargetCompound.FragmentorVoltageDeltaChanged -=
                    new DataColumnChangeEventHandler(this.TargetCompoundFragmentorVoltageChanged);
                this.TargetQualifier.CollisionEnergyChanged -=
                    new DataColumnChangeEventHandler(this.TargetQualifierCollisionEnergyChanged);
                this.TargetQualifier.CollisionEnergyDeltaChanged -=
                    new DataColumnChangeEventHandler(this.TargetQualifierCollisionEnergyChanged);
                this.TargetQualifier.FragmentorVoltageChanged -=
                    new DataColumnChangeEventHandler(this.TargetQualifierFragmentorVoltageChanged);
                this.TargetQualifier.FragmentorVoltageDeltaChanged -=
                    new DataColumnChangeEventHandler(this.TargetQualifierFragmentorVoltageChanged);

                this.TargetCompound.SpeciesChanged -=
                    new DataColumnChangeEventHandler(this.TargetCompoundSpeciesChanged);
            }
        }

        private void TargetQualifierFragmentorVoltageChanged(
            object sender, DataColumnChangeEventArgs e)
        {
            // Keeps the qualifier's fragmentor voltage delta consistent. When a voltage is set and
            // the delta is null or not positive, the delta becomes 0.1; when the voltage is null,
            // any delta is cleared. The handler unsubscribes from the delta event while it writes
            // the delta, so its own write does not re-enter it.
            this.TargetQualifier.FragmentorVoltageDeltaChanged -= TargetQualifierFragmentorVoltageChanged;
            QuantitationDataSet.TargetQualifierRow qualifierRow = e.Row as QuantitationDataSet.TargetQualifierRow;
            if (null != qualifierRow)
            {
                if (!qualifierRow.IsFragmentorVoltageNull() && (qualifierRow.IsFragmentorVoltageDeltaNull()
                    || qualifierRow.FragmentorVoltageDelta <= 0))
                { qualifierRow.FragmentorVoltageDelta = 0.1; }
                else if (qualifierRow.IsFragmentorVoltageNull() && !qualifierRow.IsFragmentorVoltageDeltaNull())
                { qualifierRow.SetFragmentorVoltageDeltaNull(); }
            }
            this.TargetQualifier.FragmentorVoltageDeltaChanged += TargetQualifierFragmentorVoltageChanged;
        }

        private void TargetQualifierCollisionEnergyChanged(
            object sender, DataColumnChangeEventArgs e)
        {
            // Same rule for the qualifier's collision energy: a set energy gets a positive delta,
            // defaulting to 0.1, and a null energy clears the delta. The delta event is detached
            // during the write to avoid re-entry.
            this.TargetQualifier.CollisionEnergyDeltaChanged -= TargetQualifierCollisionEnergyChanged;
            QuantitationDataSet.TargetQualifierRow qualifierRow = e.Row as QuantitationDataSet.TargetQualifierRow;
            if (null != qualifierRow)
            {
                if (!qualifierRow.IsCollisionEnergyNull() && (qualifierRow.IsCollisionEnergyDeltaNull()
                    || qualifierRow.CollisionEnergyDelta <= 0))
                { qualifierRow.CollisionEnergyDelta = 0.1; }
                else if (qualifierRow.IsCollisionEnergyNull() && !qualifierRow.IsCollisionEnergyDeltaNull())
                { qualifierRow.SetCollisionEnergyDeltaNull(); }
            }
            this.TargetQualifier.CollisionEnergyDeltaChanged += TargetQualifierCollisionEnergyChanged;
        }

        private void TargetCompoundFragmentorVoltageChanged(
            object sender, DataColumnChangeEventArgs e)
        {
            // Compound counterpart of the fragmentor voltage rule: a delta of 0.1 is set when the
            // voltage exists but the delta is null or at most 0, and the delta is cleared when the
            // voltage is null.
            this.TargetCompound.FragmentorVoltageDeltaChanged -= TargetCompoundFragmentorVoltageChanged;
            QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;
            if (null != compoundRow)
            {
                if (!compoundRow.IsFragmentorVoltageNull() && (compoundRow.IsFragmentorVoltageDeltaNull()
                    || compoundRow.FragmentorVoltageDelta <= 0))
                { compoundRow.FragmentorVoltageDelta = 0.1; }
                else if (compoundRow.IsFragmentorVoltageNull() && !compoundRow.IsFragmentorVoltageDeltaNull())
                { compoundRow.SetFragmentorVoltageDeltaNull(); }
            }
            this.TargetCompound.FragmentorVoltageDeltaChanged += TargetCompoundFragmentorVoltageChanged;
        }

        private void TargetCompoundCollisionEnergyChanged(
            object sender, DataColumnChangeEventArgs e)
        {
            // Compound counterpart of the collision energy rule. A negative or zero delta, for
            // example -1, is replaced by 0.1 whenever an energy is set.
            this.TargetCompound.CollisionEnergyDeltaChanged -= TargetCompoundCollisionEnergyChanged;
            QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;
            if (null != compoundRow)
            {
                if (!compoundRow.IsCollisionEnergyNull() && (compoundRow.IsCollisionEnergyDeltaNull()
                    || compoundRow.CollisionEnergyDelta <= 0))
                { compoundRow.CollisionEnergyDelta = 0.1; }
                else if (compoundRow.IsCollisionEnergyNull() && !compoundRow.IsCollisionEnergyDeltaNull())
                { compoundRow.SetCollisionEnergyDeltaNull(); }
            }
            this.TargetCompound.CollisionEnergyDeltaChanged += TargetCompoundCollisionEnergyChanged;
        }

        private void CompoundRowDeletedEventHandler(object sender, DataRowChangeEventArgs e)
        {
            // Records that at least one compound row was deleted; callers read it through
            // CompoundsDeleted.
            this.compoundsDeleted = true;
        }

        private void QualifierRowDeletedEventHandler(object sender, DataRowChangeEventArgs e)
        {
            // Records that at least one qualifier row was deleted; callers read it through
            // QualifiersDeleted.
            this.qualifiersDeleted = true;
        }

        private void ScanTypeChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // A compound's scan type change refreshes its own transition and every qualifier's
            // transition, because qualifiers without their own scan type follow the compound's.
            QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
            if (null != row)
            {
                UpdateTransition(row);
                foreach (QuantitationDataSet.TargetQualifierRow qRow in row.GetTargetQualifierRows())
                {
                    UpdateTransition(qRow);
                }
            }
        }

        private void QualifierScanTypeChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            QuantitationDataSet.TargetQualifierRow row = e.Row as QuantitationDataSet.TargetQualifierRow;
            if (null != row)
            {
                // A qualifier's own scan type change always rebuilds its transition in the MRM
                // style, whatever the new scan type is.
                UpdateQualifierTransition(CommandContext.Compliance.DataStorage.StreamProvider, row);
            }
        }

        private void MZChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
            if (null != row)
            {
                // Passing true tells neutral loss/gain compounds that MZ moved, so the gain is
                // recomputed from MZ and SelectedMZ rather than MZ from the gain.
                this.UpdateTransition(row, true);
            }
        }

        private void SelectedMZChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
            if (null != row)
            {
                // Passing false means SelectedMZ moved: for neutral loss/gain compounds MZ is
                // recomputed as SelectedMZ plus the stored gain.
                this.UpdateTransition(row, false);
            }
        }

        private void QualifierTransitionChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            QuantitationDataSet.TargetQualifierRow row = e.Row as QuantitationDataSet.TargetQualifierRow;
            if (null != row)
            {
                // A qualifier's MZ or SelectedMZ change rebuilds that qualifier's transition
                // string.
                this.UpdateTransition(row);
            }
        }

        private void AreaSumChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            QuantitationDataSet.TargetQualifierRow row = e.Row as QuantitationDataSet.TargetQualifierRow;
            if (null != row)
            {
                // A qualifier's AreaSum flag changes its parent's transition, because
                // MakeQualifierString appends the m/z of every area-sum qualifier.
                this.UpdateTransition(row.TargetCompoundRowParent);
            }
        }

        private void NeutralLossGainChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
            // Applies only to neutral loss and neutral gain compounds. A scan type string that is
            // not a ScanType name makes Enum.Parse throw out of this handler.
            if (null != row && !row.IsScanTypeNull())
            {
                ScanType scanType = (ScanType)Enum.Parse(typeof(ScanType), row.ScanType);

                if (ScanType.NeutralLoss == scanType || ScanType.NeutralGain == scanType)
                {
                    if (!row.IsNeutralLossGainNull() && !row.IsSelectedMZNull())
                    {
                        // MZ is derived as SelectedMZ plus the gain: 300 with -18 gives 282.
                        // Column events are disabled around the write so the MZ handler does not
                        // recompute the gain from the new MZ.
                        this.ColumnEventsDisabled = true;
                        row.MZ = row.SelectedMZ + row.NeutralLossGain;
                        this.ColumnEventsDisabled = false;
                    }
                    UpdateNeutralLossGainTransition(row);
                }
            }
        }

        private void TargetCompoundSpeciesChanged(object sender, DataColumnChangeEventArgs e)
        {
            QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
            if (null != row)
            {
                // The species and adduct cache is cleared before recalculating so that m/z values
                // are computed from the new species.
                SpeciesAndAdductCache.Clear();
                UpdateAdditionalMZ(row);
            }
        }

        private void UpdateAdditionalMZ(QuantitationDataSet.TargetCompoundRow compound)
        {
            // Needs both a molecular formula and a species list separated by ';'. The first
            // species sets MZ from the first isotope peak's centroid. Each further species adds
            // that centroid in "F4" format followed by ';', so three species give two values with
            // a trailing separator.
            if (!compound.IsMolecularFormulaNull() && !compound.IsSpeciesNull())
            {
                string molecularFormula = compound.MolecularFormula;
                string[] species = compound.Species.Split(new char[] { ';' });
                Agilent.MassSpectrometry.DataAnalysis.ISpeciesDefinition
                    speciesDef = Agilent.MassSpectrometry.DataAnalysis.SpeciesDefinition.Parse(species[0]);
                compound.MZ = Agilent.MassSpectrometry.DataAnalysis.MSCalculator.CalculateIsotopePattern(
                    molecularFormula, speciesDef).Peaks[0].CentroidMZ;
                StringBuilder mzAdditionalBuffer = new StringBuilder();
                for (int i = 1; i < species.Length; i++)
                {
                    speciesDef = Agilent.MassSpectrometry.DataAnalysis.SpeciesDefinition.Parse(species[i]);
                    mzAdditionalBuffer.Append(Agilent.MassSpectrometry.DataAnalysis.MSCalculator.CalculateIsotopePattern(
                        molecularFormula, speciesDef).Peaks[0].CentroidMZ.ToString("F4"));
                    mzAdditionalBuffer.Append(";");
                }
                compound.MZAdditional = mzAdditionalBuffer.ToString();
            }
        }
        
        private void UpdateNeutralLossGain(QuantitationDataSet.TargetCompoundRow compound, bool mzUpdated)
        {
            // When MZ moved, the gain is set to MZ minus SelectedMZ: 282 and 300 give -18.
            // Otherwise MZ is set to SelectedMZ plus the gain. Column events are disabled around
            // each write so the two values do not trigger each other.
            if (mzUpdated)
            {
                if (!compound.IsMZNull() && !compound.IsSelectedMZNull())
                {
                    this.ColumnEventsDisabled = true;
                    compound.NeutralLossGain = compound.MZ - compound.SelectedMZ;
                    this.ColumnEventsDisabled = false;
                }
            }
            else if (!compound.IsSelectedMZNull() && !compound.IsNeutralLossGainNull())
            {
                this.ColumnEventsDisabled = true;
                compound.MZ = compound.SelectedMZ + compound.NeutralLossGain;
                this.ColumnEventsDisabled = false;
            }
        }

        public void UpdateTransition(QuantitationDataSet.TargetCompoundRow compound)
        {
            // Public entry point that rebuilds a compound's transition, treating MZ as the value
            // that changed.
            UpdateTransition(compound, true);
        }

        private void UpdateTransition(QuantitationDataSet.TargetCompoundRow compound, bool mzUpdated)
        {
            // No transition is built while the scan type is unknown. MRM and SIM use the
            // band-based form, neutral loss/gain first reconcile MZ with the gain, and all other
            // scan types show only the formatted MZ. Any failure, including an unparsable scan
            // type, is traced as a warning and not rethrown.
            if (compound.IsScanTypeNull())
            {
                return;
            }

            try
            {
                switch ((ScanType)Enum.Parse(typeof(ScanType), compound.ScanType))
                {
                    case ScanType.MRM:
                    case ScanType.Ms1SIM:
                    case ScanType.Ms2SIM:
                        UpdateMRMTransition(CommandContext.Compliance.DataStorage.StreamProvider, compound);
                        break;
                    case ScanType.NeutralLoss:
                    case ScanType.NeutralGain:
                        UpdateNeutralLossGain(compound, mzUpdated);
                        UpdateNeutralLossGainTransition(compound);
                        break;
                    default:
                        compound.Transition =
                            compound.IsMZNull() ? null : NumericFormatUtils.ToString(compound.MZ, MethodDataSet.mzFormat);
                        break;
                }
            }
            catch (Exception ex)
            {
                string cpdname = compound.GetCompoundName();
                Trace.WriteLineIf(ts.TraceWarning, "UpdateTransition failed for compound " + cpdname + ", scanType = '" + compound.ScanType + "': " + ex.Message, MethodDataSet.CatWarning);
            }
        }

        public void UpdateTransition(QuantitationDataSet.TargetQualifierRow qualifier)
        {
            // The qualifier's own scan type is used when set, otherwise the compound's. Nothing is
            // built while the compound has no scan type. Neutral loss and gain qualifiers share
            // the MRM form, other scan types show only MZ, and failures are traced, not rethrown.
            QuantitationDataSet.TargetCompoundRow compound = qualifier.TargetCompoundRowParent;
            if (compound.IsScanTypeNull())
            {
                return;
            }

            try
            {
                ScanType scanType =
                    (ScanType)Enum.Parse(typeof(ScanType), qualifier.IsScanTypeNull() ? compound.ScanType : qualifier.ScanType);

                switch (scanType)
                {
                    case ScanType.MRM:
                    case ScanType.Ms1SIM:
                    case ScanType.Ms2SIM:
                    case ScanType.NeutralLoss:
                    case ScanType.NeutralGain:
                        UpdateQualifierTransition(CommandContext.Compliance.DataStorage.StreamProvider, qualifier);
                        break;
                    default:
                        qualifier.Transition =
                            qualifier.IsMZNull() ? null : NumericFormatUtils.ToString(qualifier.MZ, MethodDataSet.mzFormat);
                        break;
                }
            }
            catch (Exception ex)
            {
                string cpdname = compound.GetCompoundName();
                Trace.WriteLineIf(ts.TraceWarning, "UpdateTransition failed for qualifier of compound " + cpdname + ", scanType = '" + compound.ScanType + "': " + ex.Message, MethodDataSet.CatWarning);
            }
        }

        private static void UpdateMRMTransition(IStreamProvider isp, QuantitationDataSet.TargetCompoundRow compound)
        {
            // When the sample row names a data file, band information is read from it. A
            // containing band gives a transition like "min-max -> mz", with the band limits
            // printed as whole numbers. If bands exist but none contains the compound, the
            // transition is left unchanged.
            QRAI_BandInfo bandInfo = null;
            IBatchRow bRow = compound.GetBatchRowParent();
            if (!bRow.IsDataPathNameNull() && !bRow.IsDataFileNameNull())
            {
                bandInfo = QRAI_BandInfo.Read(isp,
                    isp.Combine(bRow.DataPathName, bRow.DataFileName));
            }

            if (null != bandInfo)
            {
                QRAI_Band band = bandInfo.GetNearestContainingBand(
                    compound.TimeSegment, compound.SelectedMZ);
                if (null != band)
                {
                    compound.Transition = String.Format("{0}-{1} -> {2}",
                    band.MzRange.Min.ToString("F0"),
                    band.MzRange.Max.ToString("F0"),
                    NumericFormatUtils.ToString(compound.MZ, MethodDataSet.mzFormat)
                    );
                }
            }
            else
            {
                // Without band information, the transition reads "selected -> mz", followed by the
                // m/z of each area-sum qualifier, and needs both m/z values.
                if (!compound.IsMZNull() && !compound.IsSelectedMZNull())
                {
                    compound.Transition = String.Format("{0} -> {1}{2}",
                        NumericFormatUtils.ToString(compound.SelectedMZ, MethodDataSet.mzFormat),
                        NumericFormatUtils.ToString(compound.MZ, MethodDataSet.mzFormat),
                        MakeQualifierString(compound)
                    );
                }
            }
        }

        internal static void UpdateQualifierTransition(IStreamProvider isp, QuantitationDataSet.TargetQualifierRow qualifier)
        {
            // Qualifier counterpart of UpdateMRMTransition. It uses the parent compound's time
            // segment for the band lookup and never appends area-sum m/z values.
            QRAI_BandInfo bandInfo = null;
            IBatchRow bRow = qualifier.GetTargetCompoundRowParent().GetBatchRowParent();
            if (!bRow.IsDataPathNameNull() && !bRow.IsDataFileNameNull())
            {
                bandInfo = QRAI_BandInfo.Read(isp,
                    Path.Combine(bRow.DataPathName, bRow.DataFileName));
            }

            if (null != bandInfo)
            {
                QRAI_Band band = bandInfo.GetNearestContainingBand(
                    qualifier.GetTargetCompoundRowParent().TimeSegment, qualifier.SelectedMZ);
                if (null != band)
                {
                    qualifier.Transition = String.Format("{0}-{1} -> {2}",
                    band.MzRange.Min.ToString("F0"),
                    band.MzRange.Max.ToString("F0"),
                    NumericFormatUtils.ToString(qualifier.MZ, MethodDataSet.mzFormat)
                    );
                }
            }
            else
            {
                if (!qualifier.IsMZNull() && !qualifier.IsSelectedMZNull())
                {
                    qualifier.Transition = String.Format("{0} -> {1}",
                        NumericFormatUtils.ToString(qualifier.SelectedMZ, MethodDataSet.mzFormat),
                        NumericFormatUtils.ToString(qualifier.MZ, MethodDataSet.mzFormat)
                    );
                }
            }
        }

        private void UpdateNeutralLossGainTransition(QuantitationDataSet.TargetCompoundRow compound)
        {
            // Built only when SelectedMZ, MZ and the gain are all set. Selected 300, gain -18 and
            // MZ 282 give a string shaped like "300 -[18] -> 282", while a positive gain drops the
            // minus sign. Area-sum qualifier m/z values follow.
            if (!compound.IsSelectedMZNull() && !compound.IsMZNull() && !compound.IsNeutralLossGainNull())
            {
                compound.Transition = String.Format("{0}{1}[{2}] -> {3}{4}",
                    NumericFormatUtils.ToString(compound.SelectedMZ, MethodDataSet.mzFormat),
                    (compound.NeutralLossGain < 0) ? " -" : " ",
                    NumericFormatUtils.ToString(Math.Abs(compound.NeutralLossGain), MethodDataSet.mzFormat),
                    NumericFormatUtils.ToString(compound.MZ, MethodDataSet.mzFormat),
                    MakeQualifierString(compound)
                    );
            }
        }


        private static string MakeQualifierString(
            QuantitationDataSet.TargetCompoundRow compound)
        {
            // Each qualifier flagged for area summing and having an MZ adds ", " plus its
            // formatted m/z. With no such qualifier the result is empty.
            StringBuilder sb = new StringBuilder(32);

            foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in compound.GetTargetQualifierRows())
            {
                if (!qualifierRow.IsAreaSumNull() &&
                    qualifierRow.AreaSum &&
                    !qualifierRow.IsMZNull())
                {
                    sb.Append(", ");
                    sb.Append(NumericFormatUtils.ToString(qualifierRow.MZ, MethodDataSet.mzFormat));
                }
            }
            return sb.ToString();
        }



        private void IntegrationParametersChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // Runs before the value is stored: for a parameter-free integrator, any proposed
            // parameter string is replaced by an empty one.
            QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
            if (null != row && !row.IsIntegratorNull() && Enums.IsParameterFreeIntegrator(row.Integrator))
            {
                e.ProposedValue = String.Empty;
            }
        }

        private void CompoundTypeChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // Moving away from ISTD clears the ISTD concentration and, when no curve fit is set,
            // applies the default fit, origin and weighting. The expected concentration is cleared
            // on every compound type change.
            QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
            if (null != row)
            {
                if (!row.IsCompoundTypeNull() && row.CompoundType != Enums.CompoundType_ISTD)
                {
                    row["ISTDConcentration"] = DBNull.Value;
                    if (row.IsCurveFitNull())
                    {
                        row.CurveFit = CurveFitEnums.GetCurveFitTypeString(CurveFit.GetDefaultCurveFitType());
                        row.CurveFitOrigin = CurveFitEnums.GetCurveFitOriginString(CurveFit.GetDefaultFitOriginType());
                        row.CurveFitWeight = CurveFitEnums.GetCurveFitWeightingString(CurveFit.GetDefaultFitWeightType());
                    }
                }
                row["ExpectedConcentration"] = DBNull.Value;
            }
        }

        private void ISTDConcChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // added for method setup dialog
            QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
            // Acts only on ISTD compounds that have a concentration. Levels with no concentration
            // are filled with it. If all the others were equal, every level takes the new value:
            // levels 5, 5 and null with a new concentration of 10 all end at 10.
            if (null != row && !row.IsISTDConcentrationNull() && !row.IsCompoundTypeNull())
            {
                if (row.CompoundType == Enums.CompoundType_ISTD && !row.IsISTDFlagNull() && row.ISTDFlag)
                {
                    double istdConc = row.ISTDConcentration;
                    bool identical = true;
                    double val = Double.MinValue;
                    foreach (QuantitationDataSet.CalibrationRow cRow
                        in row.GetCalibrationRows())
                    {
                        if (cRow.IsLevelConcentrationNull())
                            cRow.LevelConcentration = istdConc;
                        else if (identical && val != Double.MinValue)
                        {
                            if (cRow.LevelConcentration != val)
                                identical = false;
                        }
                        else
                            val = cRow.LevelConcentration;
                    }
                    if (identical)
                    {
                        foreach (QuantitationDataSet.CalibrationRow cRow
                           in row.GetCalibrationRows())
                        {
                            cRow.LevelConcentration = istdConc;
                        }
                    }
                }
            }
        }

        private void ISTDFlagChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
            if (null != row && !row.IsISTDFlagNull() && row.ISTDFlag)
            {
                row.CurveFit = null;
                row.CurveFitOrigin = null;
                row.CurveFitWeight = null;
            }
        }

        private void ISTDCompoundIDChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
            // Assigning an ISTD fills in the configured relative retention time deviation when
            // none is set; removing the ISTD clears that deviation.
            if (null != row)
            {
                if (!row.IsISTDCompoundIDNull())
                {
                    if (row.IsRelativeRetentionTimeMaximumPercentDeviationNull())
                    {
                        row.RelativeRetentionTimeMaximumPercentDeviation = OutlierConfig.RelativeRetentionTimeWindow;
                    }
                }
                else
                {
                    row["RelativeRetentionTimeMaximumPercentDeviation"] = DBNull.Value;
                }
            }
        }

        private void QualifierLimitsChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // Recomputes the qualifier's range limits whenever its uncertainty or relative
            // response changes.
            QuantitationDataSet.TargetQualifierRow row = e.Row as QuantitationDataSet.TargetQualifierRow;
            if (null != row)
            {
                UpdateQualifierLimits(row);
            }
        }

        // for ouliers:
        private void UncertantyModeChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // A change between relative and absolute uncertainty recomputes the limits of every
            // qualifier of that compound.
            QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
            if (null != row && !row.IsUncertaintyRelativeOrAbsoluteNull())
            {
                foreach (QuantitationDataSet.TargetQualifierRow qualRow in row.GetTargetQualifierRows())
                {
                    UpdateQualifierLimits(qualRow);
                }
            }
        }

        /*for bug 725*/
        private void CalibrationLevelChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // Runs before a level's concentration is stored and clears the parent compound's
            // dilution pattern and highest concentration, because hand-edited levels no longer
            // follow a pattern.
            Quantitative.QuantitationDataSet.CalibrationRow row =
                e.Row as Quantitative.QuantitationDataSet.CalibrationRow;
            if (null != row)
            {
                Quantitative.QuantitationDataSet.TargetCompoundRow compoundRow =
                    row.TargetCompoundRowParent;
                if (null != compoundRow)
                {
                    compoundRow.DilutionPattern = null;
                    compoundRow["DilutionHighestConcentration"] = DBNull.Value;
                }
            }
        }

        private void StandardAdditionChangeEventHandler(object sender, EventArgs e)
        {
            lock (LockObject)
            {
                try
                {
                    // Applies to every compound: the curve becomes linear, with the origin ignored
                    // when standard addition is on and forced when it is off. Turning standard
                    // addition off also removes every zero-standard calibration level.
                    this.SelfChanging = true;

                    String fitType = CurveFitEnums.CurveFitType_fitLinear;
                    String fitOrigin = this.batchAttributes.StandardAddition ? CurveFitEnums.CurveFitOrigin_originIgnore
                        : CurveFitEnums.CurveFitOrigin_originForce;
                    foreach (Quantitative.QuantitationDataSet.TargetCompoundRow tcRow
                        in this.TargetCompound.Rows)
                    {
                        tcRow.CurveFit = fitType;
                        tcRow.CurveFitOrigin = fitOrigin;
                        if (!this.BatchAttributes.StandardAddition)
                        {
                            foreach (Quantitative.QuantitationDataSet.CalibrationRow calRow in tcRow.GetCalibrationRows())
                            {
                                if (calRow.CalibrationType == Enums.CalibrationType_ZeroStandard)
                                    this.Calibration.RemoveCalibrationRow(calRow);
                            }
                        }
                    }
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
        }

        #endregion
        private static void CopyFolder(IStreamProvider streamProvider, string source, string destination)
        {
            if (!streamProvider.FolderExists(destination))
                streamProvider.CreateFolder(destination);

            string[] folders = streamProvider.GetFolders(source, "*");
            if (folders != null)
            {
                for (int i = 0; i < folders.Length; i++)
                {
                    string childFolderName = streamProvider.GetFileName(folders[i]);

                    CopyFolder(streamProvider,
                        streamProvider.Combine(source, childFolderName),
                        streamProvider.Combine(destination, childFolderName));
                }
            }

            string[] files = streamProvider.GetFiles(source, "*");
            if (files != null)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    string destinationFileName = streamProvider.GetFileName(files[i]);
                    streamProvider.CopyFile(files[i], streamProvider.Combine(destination, destinationFileName), true); // overwrite: true
                }
            }
        }

        #region Thread delegates
        private delegate void ImportFromFileMethod(string fileName);
        private delegate void ImportFromSampleMethod(short batchId, short sampleId);
        private delegate void SaveAsMethod(string pathName);
        #endregion

    }
}
