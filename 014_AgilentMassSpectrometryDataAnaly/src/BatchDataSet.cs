/*
 * Manages the batches loaded into one quantitation data set and the work done on them. It creates,
 * opens, saves and closes batch files through the compliance batch file service. It imports sample
 * rows from acquisition folders, applies the method data set to samples, and computes chromatogram
 * scales from calibration data. Every batch lives in the batchFiles collection under a short batch
 * id, and most changes run under LockObject. SelfChanging is set while this class edits rows, so
 * the column-change handlers do not turn those edits into commands. Service calls follow a fixed
 * order: a Before* call, then the in-memory change, then an After* call whose last argument is
 * true when the step failed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using FileMode = System.IO.FileMode;
using Path = System.IO.Path;
using Stream = System.IO.Stream;
using Agilent.MSAcquisition.SampleInfoRW;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Typed quantitation data set that also owns the per-batch file objects; rows of all open
    /// batches share its tables and are told apart by their BatchID column.
    /// </summary>
    [SuppressMessage ("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="MSL")]    
    public sealed class BatchDataSet : DataSetBase
    {
        /// <summary>
        /// Trace category strings; CatError and CatVerbose add a severity prefix to CatBase and are
        /// passed as the category argument of every Trace call in this class.
        /// </summary>
        [SuppressMessage ("Microsoft.Performance", "CA1818:DoNotConcatenateStringsInsideLoops")]
        private const string CatBase = "AppCommand.BatchDataSet";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        /// <summary>
        /// Name of the sub-folder under a batch data path that holds the batch file itself; both
        /// GetFullBatchFilePath overloads insert it between the data path and the file name.
        /// </summary>
        public static readonly string QuantResultsDir = "QuantResults" ;
        /// <summary>
        /// Per-batch file objects, indexed by the short batch id returned from Add; owned by this
        /// data set, disposed in Dispose, and mostly read or changed while LockObject is held.
        /// </summary>
        private BatchFiles batchFiles;
        
        /// <summary>
        /// The BatchFiles collection shares the context's lock object and compliance provider, so
        /// its file operations serialise with this data set's own locked sections.
        /// </summary>
        public BatchDataSet(AppCommandContext context) :
			base(context)
		{
			this.batchFiles = new BatchFiles(context.LockObject, context.Compliance);
			
			// Paired with ConnectTables(false) in Dispose; the method body below is empty, so
			// neither call changes any table.
			ConnectTables(true);
		}

        #region Dispose
        /// <summary>
        /// Runs the managed cleanup under LockObject so it cannot overlap an open, save or close in
        /// progress; base.Dispose is called in both the disposing and finalizer paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (LockObject)
                {
                    ConnectTables(false);
                    
                    // BUG FIX, set batchFiles to null after disposing it (S0001329X)
                    // Otherwise, Dispose is called twice and the second time it will throw
                    // 'cannot access a disposed object' error.
                    if(batchFiles != null)
                    {
                        // Disposing the batch files releases their streams and audit trail objects
                        // before the base data set releases its tables.
                        batchFiles.Dispose();
                        batchFiles = null;
                    }                
				}
			}

            base.Dispose(disposing);
		}
		#endregion Dispose

		#region Table queries
        
        /// <summary>
        /// Empty hook called with true from the constructor and false from Dispose.
        /// </summary>
        private void ConnectTables(bool connect)
		{
		}

        #endregion Table queries

        #region Public functions
        /// <summary>
        /// Exposes the live collection, not a copy, so callers see batches added or removed later.
        /// </summary>
        public BatchFiles BatchFiles
        {
            get
            {
                return batchFiles;
            }
        }

        /// <summary>
        /// Reports the audit trail setting only when exactly one batch is open; with zero or
        /// several batches it returns false, because there is no single batch to ask.
        /// </summary>
        public bool AuditTrail
        {
            get
            {
                bool result = false;

                if (batchFiles.Count == 1)
                {
                    result = batchFiles[0].BatchAttributes.AuditTrail;
                }

                return result;
            }
        }

        /// <summary>
        /// Dirty state is tracked per batch file, not per row, so marking any row of batch 2 marks
        /// the whole of batch 2 as needing a save.
        /// </summary>
        internal override void SetDirty(RowIdBase rowId, bool dirty)
        {
            batchFiles[rowId.BatchId].SetDirty(dirty);
        }

        /// <summary>
        /// Deleting a sample row in the grid becomes an undoable CmdRemoveSample built from the
        /// row's key columns; the (short) unboxing casts need Int16 values, and a DBNull key would
        /// throw InvalidCastException.
        /// </summary>
        internal override AppCommandBase CreateDeleteRowCommand(DataRow row)
        {
            return new CmdRemoveSample(CommandContext, (short)row[SchemaConsts.BatchBatchID], (short)row[SchemaConsts.BatchSampleID]);
        }

        /// <summary>
        /// Turns a proposed cell edit into the matching undoable command, chosen by the typed row
        /// class; any other row type throws InvalidOperationException.
        /// </summary>
        internal override AppCommandBase CreateSetColumnCommand(DataRow row, DataColumn column, object proposedValue)
        {
            if (row is QuantitationDataSet.BatchRow)
            {
                return new CmdSetSampleAttribute(CommandContext,
                    (short)row[SchemaConsts.BatchBatchID],
                    (short)row[SchemaConsts.BatchSampleID],
                    column.ColumnName, proposedValue);
            }
            else if (row is QuantitationDataSet.TargetCompoundRow)
            {
                // Target compound edits also carry the compound id, because a compound row is
                // keyed by batch, sample and compound; the trailing false is passed on to the
                // command unchanged.
                return new CmdSetTargetCompoundAttribute(CommandContext,
                    (short)row[SchemaConsts.TargetCompoundBatchID],
                    (short)row[SchemaConsts.TargetCompoundSampleID],
                    (short)row[SchemaConsts.TargetCompoundCompoundID],
                    column.ColumnName, proposedValue, false);
            }

            throw new InvalidOperationException();
        }
        #endregion Public functions
        
        //This method is triggered when a value in Dataset changes (BatchDataSet | MethodDataSet).
        internal override void EditableTableColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Adds nothing to the base handling; kept as the override point for editable-column
            // changes in this data set.
            base.EditableTableColumnChanged(sender, e);
        }

        //This method is triggered when a value in Dataset changing (BatchDataSet | MethodDataSet).
        internal override void NonEditableTableRowChanging(object sender, DataRowChangeEventArgs e)
        {        
            // Changes to an existing target compound row skip the base row-changing handling; adds
            // and deletes of such rows, and every action on other tables, still go through the
            // base.
            if (e.Action == DataRowAction.Change && e.Row is QuantitationDataSet.TargetCompoundRow)
            {
                return;
            }

            base.NonEditableTableRowChanging(sender, e);
        }

        //This method is triggered when a value in Dataset changing (BatchDataSet | MethodDataSet).
        internal override void NonEditableTableColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Concentration changes are executed through commands so that they are undoable.
            if (e.Row is QuantitationDataSet.TargetCompoundRow)
            {
                // Only the expected and ISTD concentration columns are redirected; other target
                // compound columns fall through to the base handler at the end.
                if ((SchemaConsts.TargetCompoundExpectedConcentration == e.Column.ColumnName) ||
                    (SchemaConsts.TargetCompoundISTDConcentration == e.Column.ColumnName))
                {
                    lock (LockObject)
                    {
                        // SelfChanging is true while a command created here is running and while
                        // other methods of this class edit rows, so changes made then return
                        // without creating a second command.
                        if (this.SelfChanging)
                        {
                            return;
                        }

                        // Fix to S1693, when user removes samples from presentation grid (by shifting and then select all then hit delete),
                        // if Focus bar tries to edit a cell, it causes a fatal error on G5006.
                        if (DataRowState.Detached == e.Row.RowState)
                        {
                            return;
                        }

                        // Built before SelfChanging is set, so the command sees the row as it is
                        // before the proposed value is applied.
                        AppCommandBase cmd = this.CreateSetColumnCommand(e.Row, e.Column, e.ProposedValue);

                        try
                        {
                            // The flag is set around Execute and cleared in finally, so a command
                            // that throws still leaves the data set accepting user edits again.
                            this.SelfChanging = true;
                            cmd.Execute();
                        }
                        finally
                        {
                            this.SelfChanging = false;
                        }
                    }

                    // Returning here skips the base non-editable check for these two columns,
                    // which is what lets concentration cells be edited at all.
                    return;
                }
            }

            base.NonEditableTableColumnChanging(sender, e);
        }

        /// <summary>
        /// Validates the name, lets the batch file service approve the new batch, adds the batch in
        /// memory, optionally starts its audit trail and then reports success. Any failure reports
        /// AfterNewBatch with the failure flag set, and compliance exceptions reach the caller as
        /// ApplicationCommandException.
        /// </summary>
        public short NewBatchTable(string dataPath, string fileName, string appVersion, bool auditTrail)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("NewBatchTable - DataPath:" + dataPath + ", FileName:" + fileName, CatVerbose);
            }

            // An empty or null file name skips the character check entirely; only names that
            // contain a character from GetInvalidFileNameChars, such as '|' or '"', are rejected.
            char[] badChars = Path.GetInvalidFileNameChars();

            if (!string.IsNullOrEmpty(fileName))
            {
                int i;
                i= fileName.IndexOfAny(badChars);
                if (0 <= i)
                {
                    throw new ApplicationCommandException(string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.Exp_BatchFileContainsInvalidCharacter));
                }
            }

            var compliance = CommandContext.Compliance;

            try
            {
                // BeforeNewBatch runs before the existence check, so the service sees every
                // attempt, including one that ends because the file already exists.
                compliance.BatchFileService.BeforeNewBatch(dataPath, fileName, auditTrail);
                if (compliance.BatchFileService.BatchFileExists(dataPath, fileName))
                    throw new ApplicationCommandException(ExceptionMessages.BatchFileAlreadyExists);

                short batchId;
                lock (this.LockObject)
                {
                    // Adds the batch as writable and with no revision number; the returned id is
                    // the key used for every later call about this batch.
                    batchId = this.batchFiles.Add(dataPath, fileName, false, true, null, appVersion);
                    this.batchFiles[batchId].BatchAttributes.AuditTrail = auditTrail;
                    // The batch name is the file name with whichever of the three batch suffixes
                    // it carries removed.
                    this.batchFiles[batchId].BatchAttributes.BatchName = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.AuditTrail.RemoveExtension(fileName, new string[] { ".batch.xml", ".batch.bin", ".batch.bin.ssizip" });
                    // The progress callback is a no-op, so batch preparation during creation
                    // reports no progress to the UI.
                    compliance.BatchFileService.PrepareBatch(dataPath, fileName, (cur, max, s) => {});
                }  

                // The audit trail is created only after PrepareBatch has succeeded under the lock,
                // so a batch rejected by the service never gets an audit trail file.
                if (auditTrail)
                {
                    this.batchFiles[batchId].NewAuditTrail(dataPath, fileName);
                }

                // A new batch always receives an e-signature document GUID before any save, so
                // CheckSignatureLock and the registration step have an id to parse later.
                this.SetESignatureDocumentIDIfNull(batchId);
                // The success notification goes out before the created event, so handlers of the
                // event find the service already in the post-create state.
                compliance.BatchFileService.AfterNewBatch(dataPath, fileName, auditTrail, false);
                this.CommandContext.OnBatchFileCreated(new BatchEventArgs(batchId));
                return batchId;
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // The failure flag true tells the service the creation did not complete, whichever
                // step threw.
                compliance.BatchFileService.AfterNewBatch(dataPath, fileName, auditTrail, true);
                // Only ComplianceException is wrapped; other exceptions are rethrown with their
                // original type and stack.
                if (ex is ComplianceException)
                {
                    throw new ApplicationCommandException(ex.Message, ex);
                }
                throw;
            }
        }

        /// <summary>
        /// Strips a batch suffix to get the base name from which SaveBatchTable builds the
        /// ".audittrail.xml" file name.
        /// </summary>
        internal static string GetBatchBaseName(string batchFile)
        {
            return Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.AuditTrail.RemoveExtension(batchFile, new string[] { ".batch.bin", ".batch.bin.ssizip", ".batch.xml" });
        }        

        /// <summary>
        /// Builds the batch file path from a data folder and file name, inserting QuantResults
        /// unless the parent of batchDataDir already ends with it.
        /// </summary>
        public static string GetFullBatchFilePath(string batchDataDir, string batchFileName)
        {
            // The test uses GetDirectoryName, so a trailing separator matters:
            // "D:\Data\Run\QuantResults\" has parent "D:\Data\Run\QuantResults" and is used as is,
            // while "D:\Data\Run" has parent "D:\Data" and becomes "D:\Data\Run\QuantResults"
            // before "\" and the name are appended.
            return ((Path.GetDirectoryName(batchDataDir).EndsWith(QuantResultsDir))?batchDataDir:Path.Combine(batchDataDir, QuantResultsDir)) + "\\" + batchFileName;
        }

        /// <summary>
        /// Instance form that always inserts QuantResults between the batch's data path and file
        /// name, using Path.Combine instead of a literal separator.
        /// </summary>
        public string GetFullBatchFilePath(short batchId)
        {
            string fullPath = null;
            BatchFile batchFile = this.BatchFiles[batchId];
            // Returns null when the indexer yields no batch file for the id, instead of throwing.
            if (null != batchFile)
            {
                fullPath = System.IO.Path.Combine(batchFile.DataPath, QuantResultsDir);
                fullPath = System.IO.Path.Combine(fullPath, batchFile.FileName);
            }
            return fullPath;
        }

        /// <summary>
        /// Imports sample folders into a batch one by one and keeps going past failures. Each
        /// folder that imports takes the next free sample id, and a folder that yields no row does
        /// not use one. Errors are gathered and reported together after the loop. A null or empty
        /// array returns an empty array without touching the service.
        /// </summary>
        public QuantitationDataSet.BatchRow[] ImportSamplesUsingWorklistData(string[] sampleDirectories, short batchId)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "ImportSamplesUsingWorklistData", CatVerbose);
            
            // Progress events raised by the batch file service are forwarded through the command
            // context for as long as this import runs.
            EventHandler<ProgressEventArgs> progressHandler = (s, e) => this.CommandContext.OnProgress(e);

            ICompliance compliance = CommandContext.Compliance;
            IDataStorage storage = compliance.DataStorage;            
            List<QuantitationDataSet.BatchRow> addedSampleRows = new List<QuantitationDataSet.BatchRow>();
            // With no directories, the service hooks, impersonation and progress subscription are
            // all skipped.
            if (null != sampleDirectories && sampleDirectories.Length > 0)
            {
                
                // The first sample id is found once; later samples take consecutive ids. For
                // example, a start of 5 with three folders where the second fails gives the other
                // two folders ids 5 and 6.
                short sampleId = FindUnusedSampleID(batchId);
                List<string> errorMessages = new List<string>();
                try
                {
                    // Subscribed before PrepareSamples so progress from the prefetch step is also
                    // shown; it is removed in the finally block.
                    compliance.BatchFileService.Progress += progressHandler;

                    // The impersonation scope covers the prefetch and every per-sample import, so
                    // all file access runs under the compliance identity and ends when the scope
                    // is disposed.
                    using (compliance.Impersonate())
                    {
                        // The whole list is prepared up front, before any single sample is read.
                        compliance.BatchFileService.PrepareSamples(sampleDirectories, true);

                        int count = 0;
                        foreach (string sampleDir in sampleDirectories)
                        {
                            try
                            {
                                // The counter moves for every folder, including ones that fail, so
                                // the progress bar always reaches the total count.
                                count++;
                                CommandContext.OnProgress(new ProgressEventArgs(sampleDirectories.Length, count, string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.Progress_AddingSample, storage.GetFileName(sampleDir))));

                                // Storage paths are turned into local paths before import, because
                                // the static importer reads through the local stream provider.
                                var localSampleDir = storage.TranslateToLocalPath(sampleDir);
                                // A null row means none of the three sample-information sources
                                // existed; the folder is skipped silently and no id is used.
                                QuantitationDataSet.BatchRow sampleRow = ImportSampleInformation(localSampleDir, batchId, sampleId);
                                if (null != sampleRow)
                                {
                                    addedSampleRows.Add(sampleRow);
                                    sampleId++;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only the message is kept; the loop continues, so one bad folder
                                // does not stop the others from importing.
                                errorMessages.Add(ex.Message);
                            }
                        }
                    }
                }
                finally
                {
                    // Logged in finally, so the count is traced even when the import throws.
                    Trace.WriteLineIf(ts.TraceVerbose, "Imported " + addedSampleRows.Count + " samples from worklist", CatVerbose);
                    compliance.BatchFileService.Progress -= progressHandler;

                    // Throwing from finally replaces the normal return: when any folder failed,
                    // the caller gets this exception and no array, even for rows that did import.
                    // It also replaces any exception still in flight from the try block.
                    if (errorMessages.Count > 0)
                    {
                        // The message is the fixed heading followed by one line per failed folder,
                        // in the order the folders were processed.
                        StringBuilder sb = new StringBuilder(ExceptionMessages.FailedToAddSamplesFromWorklist);
                        sb.AppendLine();
                        foreach (string message in errorMessages)
                        {
                            sb.AppendLine(message);
                        }
                        throw new ApplicationCommandException(sb.ToString());
                    }
                }
            }

            return addedSampleRows.ToArray();
        }

        /// <summary>
        /// Instance convenience overload that supplies the compliance stream provider, this data
        /// set and the batch's data path to the static importer.
        /// </summary>
        private QuantitationDataSet.BatchRow ImportSampleInformation(string sampleDir, short batchId, short sampleId)
        {
            // sample comparison -> use stream provider to access folder location.
            return ImportSampleInformation(CommandContext.Compliance.DataStorage.StreamProvider, this, this.BatchFiles[batchId].DataPath, sampleDir, batchId, sampleId);
        }

        /// <summary>
        /// Builds one sample row from an acquisition folder. A relative folder is resolved against
        /// batchDataDir. The folder and its AcqData sub-folder must exist. The row then comes from
        /// the first source that exists: a sequence file, then AcqData\Worklist.xml, then
        /// AcqData\sample_info.xml. Instrument and device details are filled in, and missing sample
        /// amounts are taken from sample_info.xml. It returns null when none of the sources exist.
        /// </summary>
        public static QuantitationDataSet.BatchRow ImportSampleInformation(IStreamProvider streamProvider, QuantitationDataSet ds, string batchDataDir, string sampleDir, short batchId, short sampleId)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "ImportSampleInformation - sampleDir:" + sampleDir, CatVerbose);
            
            // If the sample sequence does not exist, load the sample from Worklist.xml.
            QuantitationDataSet.BatchRow sampleRow = null;

            // The data file name is the last segment of sampleDir as given, such as "Run1.d" for
            // "Data\Run1.d".
            var sampleDataFileName = streamProvider.GetFileName(sampleDir);
            var sampleFullPath = sampleDir;
            // Rooted paths are used unchanged; relative ones are joined to batchDataDir through
            // the provider, so storage other than plain disk paths is also handled.
            if (!Path.IsPathRooted(sampleDir))
            {
                sampleFullPath = streamProvider.Combine(batchDataDir, sampleDir);
            }

            // sample directory existance check - instead of passing raw file name to QuantitationDataSet
            if (!streamProvider.FolderExists(sampleFullPath))
            {
                // A missing folder stops this sample with an exception that includes the full path
                // tried.
                Trace.WriteLineIf(ts.TraceError, "Sample directory not found: " + sampleFullPath, CatError);
                throw new ApplicationCommandException(ExceptionMessages.SampleDirectoryNotFound + sampleFullPath);
            }

            // check if the sample is MassHunter data format.
            if (!streamProvider.FolderExists(streamProvider.Combine(sampleFullPath, "AcqData")))
            {
                // A folder without an AcqData sub-folder is rejected as not being acquisition
                // data, before any file in it is read.
                Trace.WriteLineIf(ts.TraceError, "Invalid MassHunter data: " + sampleFullPath, CatError);
                throw new ApplicationCommandException(ExceptionMessages.InvalidMHData + sampleFullPath);
            }

            // The sequence table is located from the folder part and file name of sampleDir as
            // passed in, not from the resolved sampleFullPath.
            SequenceTable sequenceTable = new SequenceTable(streamProvider, streamProvider.GetFolderPathName(sampleDir), sampleDataFileName);
            string worklistFile = streamProvider.Combine(sampleFullPath, "AcqData", "Worklist.xml");
            string sampleInfoXml = streamProvider.Combine(sampleFullPath, "AcqData", "sample_info.xml");

            // The source is chosen by which file exists, not by which one parses: if the sequence
            // file exists but cannot be read, the loader throws and the worklist is never tried.
            if (sequenceTable.SequenceFileExists)
            {
                sampleRow = LoadSampleInfoFromSequenceTable(ds, batchId, sampleId, sampleRow, sequenceTable);
            }
            else if (streamProvider.FileExists(worklistFile))
            {
                sampleRow = LoadSampleInfoFromWorklist(streamProvider, ds, batchId, sampleId, sampleRow, batchDataDir, sampleDataFileName, sampleFullPath);
            }
            else if (streamProvider.FileExists(sampleInfoXml))
            {
                sampleRow = LoadSampleInfoFromSampleInfoXml(streamProvider, ds, batchId, sampleId, sampleRow, sampleDataFileName, sampleFullPath);
            }

            // The post-processing below runs only when a source produced a row; with no source the
            // method returns null at the end.
            if (null != sampleRow)
            {
                // Instrument type is always read from the folder itself, whichever source produced
                // the row.
                sampleRow.InstrumentType = ArcherUtil.ReadInstrumentType(streamProvider, sampleFullPath);

                // Only a null instrument name triggers the fallback search; a row holding an empty
                // string keeps it.
                if (sampleRow.IsInstrumentNameNull())
                {
                   AdjustInstrumentName(streamProvider, ds, batchId, sampleId, sequenceTable, sampleRow, worklistFile, batchDataDir, sampleDataFileName, sampleFullPath, sampleInfoXml);
                }

                // Device configuration is optional; ReadDeviceConfigInfo logs and ignores every
                // failure of its own.
                ReadDeviceConfigInfo(streamProvider, sampleDir, sampleRow);
            }

            // Some samples may not have total sample amount. We must read it from sample_info.xml
            if (null != sampleRow)
            {
                // When either amount is null, sample_info.xml is read into a second row and each
                // non-null amount from it is copied across. For example, a worklist row with
                // SampleAmount 1.5 and no total, read against a file holding 2.0 and 10, ends with
                // 2.0 and 10: an amount that was already set is also replaced when the file has
                // one.
                if (sampleRow.IsTotalSampleAmountNull() || sampleRow.IsSampleAmountNull())
                {
                    // No sample_info.xml means the missing amounts stay null; this is not an
                    // error.
                    if (streamProvider.FileExists(sampleInfoXml))
                    {
                        QuantitationDataSet.BatchRow sampleRow2 = null;
                        // Uses the same batch and sample id as the main row, and only its two
                        // amount fields are used.
                        sampleRow2 = LoadSampleInfoFromSampleInfoXml(streamProvider, ds, batchId, sampleId, sampleRow, sampleDataFileName, sampleFullPath);
                        if (sampleRow2 != null)
                        {
                            if (!sampleRow2.IsSampleAmountNull())
                            {
                                sampleRow.SampleAmount = sampleRow2.SampleAmount;
                            }

                            if (!sampleRow2.IsTotalSampleAmountNull())
                            {
                                sampleRow.TotalSampleAmount = sampleRow2.TotalSampleAmount;
                            }
                        }
                    }
                }
            }
            return sampleRow;
        }

        /// <summary>
        /// Copies valve position settings from AcqData\DeviceConfigInfo.xml into the sample row. A
        /// missing file leaves the typed data set empty, so the loops below run zero times.
        /// </summary>
        private static void ReadDeviceConfigInfo(IStreamProvider streamProvider, string sampleDir,
                                          QuantitationDataSet.BatchRow sampleRow)
        {
            try
            {
                // A fresh typed data set is used for each sample, so values from one sample cannot
                // carry over to the next.
                DeviceConfigInformation deviceConfigInfo = new DeviceConfigInformation();
                string deviceConfigPath = streamProvider.Combine(sampleDir, "AcqData", "DeviceConfigInfo.xml");
                if (streamProvider.FileExists(deviceConfigPath))
                {
                    // FileShare.ReadWrite lets the file be read while another process still has it
                    // open for writing.
                    using (Stream stream = streamProvider.Open(deviceConfigPath, FileMode.Open,
                                                        FileAccess.Read, FileShare.ReadWrite))
                    {
                        deviceConfigInfo.ReadXml(stream);
                    }
                }
            
                // Parameters are matched across every device row; when two devices define the same
                // ResourceID, the one read later wins.
                foreach (DeviceConfigInformation.DeviceRow deviceRow in deviceConfigInfo.Device.Rows)
                {
                    foreach (DeviceConfigInformation.ParameterRow paramRow in deviceRow.GetParameterRows())
                    {
                        // Four ResourceIDs map to the four valve columns; every other parameter is
                        // ignored.
                        switch (paramRow.ResourceID)
                        {
                            case "RunStart_ValvePosition_Description":
                                sampleRow.RunStartValvePositionDescription = paramRow.Value;
                                break;
                            case "RunStart_ValvePosition_Number":
                                sampleRow.RunStartValvePositionNumber = paramRow.Value;
                                break;
                            case "RunStop_ValvePosition_Description":
                                sampleRow.RunStopValvePositionDescription = paramRow.Value;
                                break;
                            case "RunStop_ValvePosition_Number":
                                sampleRow.RunStopValvePositionNumber = paramRow.Value;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // All errors, including malformed XML, are only traced; any valve values already
                // copied stay on the row.
                Trace.WriteLineIf(ts.TraceError, "Error reading DeviceConfigInfo.xml :" + e.Message, CatError);
            }      
        }

        /// <summary>
        /// Fills a missing instrument name by reloading every available source in the same priority
        /// order as the import: sequence table, worklist, sample_info.xml. It takes the first name
        /// that is neither null nor empty, and otherwise asks ArcherUtil to read the name from the
        /// folder.
        /// </summary>
        private static void AdjustInstrumentName(IStreamProvider streamProvider, QuantitationDataSet ds, short batchId, short sampleId,
                                                 SequenceTable sequenceTable, QuantitationDataSet.BatchRow sampleRow, string worklistFile,
                                                 string batchDataDir, string sampleName, string sampleFullPath, string sampleInfoXml)
        {
            QuantitationDataSet.BatchRow batchRow1 = null;
            QuantitationDataSet.BatchRow batchRow2 = null;
            QuantitationDataSet.BatchRow batchRow3 = null;

            // Unlike the import chain, every existing source is loaded here, so a name found only
            // in sample_info.xml is still used when a worklist also exists.
            if (sequenceTable.SequenceFileExists)
            {
                batchRow1 = LoadSampleInfoFromSequenceTable(ds, batchId, sampleId, sampleRow, sequenceTable);
            }

            if (streamProvider.FileExists(worklistFile))
            {
                batchRow2 = LoadSampleInfoFromWorklist(streamProvider, ds, batchId, sampleId, sampleRow, batchDataDir, sampleName, sampleFullPath);                
            }

            if (streamProvider.FileExists(sampleInfoXml))
            {
                batchRow3 = LoadSampleInfoFromSampleInfoXml(streamProvider, ds, batchId, sampleId, sampleRow, sampleName, sampleFullPath);
            }

            // An empty string counts as no name: for example, a sequence name of "" with a
            // worklist name of "QTOF-1" gives "QTOF-1".
            if (null != batchRow1 && !batchRow1.IsInstrumentNameNull() && (batchRow1.InstrumentName != String.Empty))
            {
                sampleRow.InstrumentName = batchRow1.InstrumentName;
            }
            else if (null != batchRow2 && !batchRow2.IsInstrumentNameNull() && (batchRow2.InstrumentName != String.Empty))
            {
                sampleRow.InstrumentName = batchRow2.InstrumentName;
            }
            else if (null != batchRow3 && !batchRow3.IsInstrumentNameNull() && (batchRow3.InstrumentName != String.Empty))
            {
                sampleRow.InstrumentName = batchRow3.InstrumentName;
            }

            // Reached when all three candidates were missing or empty; ArcherUtil's value is taken
            // as is, even if it is null.
            if (sampleRow.IsInstrumentNameNull())
            {
               sampleRow.InstrumentName = ArcherUtil.ReadInstrumentName(streamProvider, sampleFullPath);
            }
        }

        /// <summary>
        /// Reads one sample row from AcqData\sample_info.xml through SampleInfo. Any failure is
        /// traced and rethrown as ApplicationCommandException with a source-specific message,
        /// keeping the original as the inner exception.
        /// </summary>
        private static QuantitationDataSet.BatchRow LoadSampleInfoFromSampleInfoXml(IStreamProvider streamProvider, QuantitationDataSet ds, short batchId, short sampleId, QuantitationDataSet.BatchRow sampleRow, string sampleName, string sampleFullPath)
        {
            try
            {
                string sampleInfoFile = streamProvider.Combine(sampleFullPath, "AcqData", "sample_info.xml");
                // The SampleInfo reader is given the sample name and the full path of the XML
                // file; the stream provider is passed on separately for the actual read.
                SampleInfo sampleInfo = new SampleInfo(sampleName, sampleInfoFile);
                sampleRow = sampleInfo.LoadSampleInfo(streamProvider, ds, batchId, sampleId);

                Trace.WriteLine("Imported sample " + sampleName + " from sampl_info.xml", CatVerbose);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ExceptionMessages.FailedToImportSampleFromSampleInfoXml +  " :" + ex.Message, CatError);
                // Wrapping turns parse or I/O errors into the application exception type that the
                // worklist import collects per folder.
                throw new ApplicationCommandException(ExceptionMessages.FailedToImportSampleFromSampleInfoXml, ex);
            }

            return sampleRow;
        }

        /// <summary>
        /// Reads one sample row from AcqData\Worklist.xml through Worklist, which is also given the
        /// batch folder. Errors are traced and wrapped in the same way as the sample_info loader.
        /// </summary>
        private static QuantitationDataSet.BatchRow LoadSampleInfoFromWorklist(IStreamProvider streamProvider, QuantitationDataSet ds, short batchId, short sampleId, QuantitationDataSet.BatchRow sampleRow, string batchFolder, string sampleName, string sampleFullPath)
        {
            try
            {
                string worklistFile = streamProvider.Combine(sampleFullPath, "AcqData", "Worklist.xml");
                Worklist worklist = new Worklist(batchFolder, sampleName, worklistFile);
                sampleRow = worklist.LoadSampleInfo(streamProvider, ds, batchId, sampleId);

                Trace.WriteLine("Imported sample " + sampleName + " from worklist", CatVerbose);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ExceptionMessages.FailedToImportSampleFromWorklist + " :" + ex.Message, CatError);
                // The inner exception keeps the original cause for callers that inspect it.
                throw new ApplicationCommandException(ExceptionMessages.FailedToImportSampleFromWorklist, ex);
            }

            return sampleRow;
        }

        /// <summary>
        /// Gets the row from an already built sequence table. A null result is allowed and passed
        /// back, and then the caller treats the folder as having no source.
        /// </summary>
        private static QuantitationDataSet.BatchRow LoadSampleInfoFromSequenceTable(QuantitationDataSet ds, short batchId, short sampleId, QuantitationDataSet.BatchRow sampleRow, SequenceTable sequenceTable)
        {
            try
            {
                // The loader is given the target batch and sample ids, so the row it returns
                // already carries this batch's key values.
                sampleRow = sequenceTable.LoadSampleInfo(ds, batchId, sampleId);
                // The trace only runs for a row, because DataFileName would not be available on a
                // null result.
                if (null != sampleRow)
                {
                    Trace.WriteLine("Imported sample " + sampleRow.DataFileName + " from sequence file " + sequenceTable.SequenceFile, CatVerbose);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, "Failed to import sample from sequence table :" + ex.Message, CatError);
                // The wrapper message is the fixed sequence-import text; the inner exception holds
                // the details.
                throw new ApplicationCommandException(ExceptionMessages.FailedToImportSampleFromSequence, ex);
            }

            return sampleRow;
        }

        delegate short OpenBatchTableMethod(string dataPath, string fileName, bool readOnly);

        /// <summary>
        /// Opens with hash-code checking of the audit trail turned on.
        /// </summary>
        public short OpenBatchTable(string dataPath, string fileName, bool readOnly, string revisionNumber, string appVersion)
        {
            return this.OpenBatchTable(dataPath, fileName, readOnly, revisionNumber, appVersion, true /*checkHashCode*/);
        }

        /// <summary>
        /// Opens an existing batch file. It picks the revision, lets the service approve and
        /// prepare the batch, loads it into this data set under the lock, and opens its audit trail
        /// if the batch uses one. It then prefetches the batch's sample files and reports success.
        /// It returns the new batch id, and on failure it leaves no partly opened batch.
        /// </summary>
        public short OpenBatchTable(string dataPath, string fileName, bool readOnly, string revisionNumber, string appVersion, bool checkHashCode)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "OpenBatchTable - dataPath=" + dataPath + ", fileName=" + fileName +
                ", readOnly=" + readOnly + ", revisionNumber=" + revisionNumber + ", appVersion=" + appVersion, CatVerbose);

            // Add 2 steps for extra progress reported after disk access activities.
            // 8/31/2011 - increased to 2*2 -> increase the limit for loading data within batch file, not provide by dataaccesservice anymore.
            EventHandler<ProgressEventArgs> progressHandler = (s, e) =>
                {
                    // Service progress is shifted to leave room for the steps this method reports
                    // itself. A report with an upper bound of 0 becomes 1 of 20, and 3 of 10
                    // becomes 5 of 12.
                    if (e.UpperBound == 0)
                    {
                        e = new ProgressEventArgs(20, 1, e.Message);
                    }
                    else
                    {
                        e = new ProgressEventArgs(e.UpperBound + 2, e.Current + 2, e.Message);
                    }

                    this.CommandContext.OnProgress(e);
                };

            // The service is held in a local so the same instance is used for the hooks and for
            // unsubscribing in finally.
            ICompliance compliance = this.CommandContext.Compliance;
            var storage = compliance.DataStorage;
            var dbs = compliance.BatchFileService;
            // Subscribed before any service call, so progress from revision lookup and preparation
            // is also forwarded.
            dbs.Progress += progressHandler;
            // -1 marks no batch added yet; both catch blocks test for 0 or more before removing
            // anything.
            short batchId = -1;

            try
            {
                // A null or empty revision means the latest revision from the service; the
                // resolved value is used for every hook and for the audit trail.
                if (string.IsNullOrEmpty(revisionNumber))
                {
                    revisionNumber = dbs.GetLatestBatchRevisionNumber(dataPath, fileName);
                }

                // The open is announced to the service before compatibility preparation, so the
                // service can refuse the open first.
                dbs.BeforeOpenBatch(dataPath, fileName, readOnly, revisionNumber);
                // Check compatibility before doing anything else.
                dbs.PrepareBatch(dataPath, fileName, (i, j, s) => { });
                // Becomes true only after the audit trail has opened, and is then reported to
                // AfterOpenBatch.
                bool auditTrail = false;
                // Adding the batch, loading its rows and opening the audit trail happen under one
                // lock, so no other thread sees the batch half loaded.
                lock (this.LockObject)
                {
                    // Registered with the caller's read-only flag and the resolved revision; the
                    // fourth argument false differs from the true used when a batch is created.
                    batchId = this.batchFiles.Add(dataPath, fileName, readOnly, false, revisionNumber, appVersion);
                    // The opening event fires with the new id before the rows are loaded.
                    this.CommandContext.OnBatchFileOpening(new BatchEventArgs(batchId));
                    try
                    {
                        // Fixed step 2 of 20, matching the scale the progress handler uses for
                        // reports with no upper bound.
                        this.CommandContext.OnProgress(new ProgressEventArgs(20, 2, Properties.Resources.Progress_LoadingBatchFile));
                        BatchFile batchFile = this.batchFiles[batchId];
                        // Loads the batch's rows into this data set's shared tables.
                        batchFile.Load(this);
                        // The audit trail opens with the revision and hash code stored in the
                        // batch attributes; with checkHashCode false the stored hash is still
                        // passed on.
                        if (batchFile.BatchAttributes.AuditTrail)
                        {
                            batchFile.OpenAuditTrail(dataPath, fileName, revisionNumber, batchFile.BatchAttributes.AuditTrailFileRevision, checkHashCode, batchFile.BatchAttributes.AuditTrailHashCode, readOnly);
                            auditTrail = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while loading removes the batch again and closes it at the
                        // service, then throws. The outer catch then clears the data set and
                        // reports a failed open.
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        if (0<=batchId && this.batchFiles.Contains(batchId))
                        {
                            this.batchFiles.Remove(batchId);
                        }
                        batchId = -1;
                        // The close hooks run so the service releases what BeforeOpenBatch and
                        // PrepareBatch set up for this file.
                        dbs.BeforeClose(dataPath, fileName);
                        dbs.AfterClose(dataPath, fileName, false);
                        // Only the message of the original exception is kept, added to the fixed
                        // failed-to-open text.
                        throw new ApplicationCommandException(ExceptionMessages.FailedToOpenBatchFile + " " + ex.Message);
                    }                    
                }
                // Runs outside the lock, after the batch's rows are in place.
                this.InitQuantDataSetReference();

                // Populate file path list.
                List<string> filePathList = new List<string>();
                // Collects the data file of every sample row of this batch that has one, joined to
                // the batch data path; rows with a null DataFileName are left out.
                foreach (QuantitationDataSet.BatchRow row in CommandContext.BatchDataSet.Batch)
                {
                    if (batchId == row.BatchID && !row.IsDataFileNameNull())
                    {
                        // Paths are joined through the data storage, so they match the form
                        // PrepareSamples expects.
                        filePathList.Add(storage.Combine(dataPath, row.DataFileName));
                    }
                }
                // Set sample references for compatibility and security check.
                // 8/31/2011 - prefetch all files referenced by this batch.
                dbs.PrepareSamples(filePathList.ToArray(), true);

                // Success is reported with the real audit trail flag and false for the failure
                // argument.
                compliance.BatchFileService.AfterOpenBatch(dataPath, fileName, readOnly, revisionNumber, auditTrail, false);
                this.CommandContext.OnBatchFileOpened(new BatchEventArgs(batchId));
                // 1 of 1 with an empty message marks the progress as finished.
                this.CommandContext.OnProgress(new ProgressEventArgs(1, 1, string.Empty));
            }
            catch (Exception ex)
            {
                // Outer failure path for any step, including the exception thrown by the inner
                // catch.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // Clear empties every table of the data set, not only this batch's rows, so rows
                // of other open batches are lost too.
                this.Clear();
                if (0<=batchId && this.batchFiles.Contains(batchId))
                {
                    this.batchFiles.Remove(batchId);
                }
                batchId = -1;
                // The service always hears about a failed open, with the audit trail flag false.
                dbs.AfterOpenBatch(dataPath, fileName, readOnly, revisionNumber, false, true);
                // Compliance exceptions are wrapped; others, including the inner catch's
                // ApplicationCommandException, are rethrown unchanged.
                if (ex is ComplianceException)
                {
                    throw new ApplicationCommandException(ex.Message, ex);
                }
                throw;
            }
            finally
            {
                // The progress subscription is always removed, so repeated opens do not stack
                // handlers on the shared service.
                dbs.Progress -= progressHandler;
            }

            return batchId;
        }

        /// <summary>
        /// Registers the batch with the e-signature service after a save. A document that is
        /// already registered gets the current user added as author, and a new one is registered
        /// with the project id and path. Every missing prerequisite (document id, valid GUID,
        /// project settings or project id, service) ends the method with only a trace.
        /// </summary>
        private void ESignature_RegisterDocumentOrAuthor(BatchAttributes attrs, string pathName)
        {
            Trace.WriteLine("ESignature_RegisterDocumentOrAuthor", CatVerbose);

            var compliance = CommandContext.Compliance;
            string documentIDStr = attrs.ESignatureDocumentID;
            // Batches saved through SaveBatchTable or SaveBatchTableAs always have an id by this
            // point; an empty value returns early.
            if (string.IsNullOrEmpty(documentIDStr))
            {
                Trace.WriteLine("Doc ID is not available", CatVerbose);
                return;
            }

            var documentID = Guid.Empty;
            // A non-GUID id is traced and ignored, so the save itself still succeeds.
            if (!Guid.TryParse(documentIDStr, out documentID))
            {
                Trace.WriteLine("Guid parse failed.", CatVerbose);
                return;
            }

            var projSettings = compliance.GetService<IProjectSettings>();
            // Both the settings service and a current project are needed, because registration
            // needs a project id.
            if ((null == projSettings) || (projSettings.CurrentProjectID == null))
            {
                Trace.WriteLine("No project ID. Can't register document/author to E-Signature service.", CatVerbose);
                return;
            }

            // The nullable project id was checked for null just above, so .Value cannot throw
            // here.
            var projectID = projSettings.CurrentProjectID.Value;
          
            var esigSvc = compliance.GetService<IESignatureService>();
            if (esigSvc == null)
            {
                Trace.WriteLine("ESignature service is not available.", CatVerbose);
                return;
            }
            else
            {
                // An already registered document keeps its registration; the saving user is only
                // added as an author.
                if (esigSvc.IsDocumentRegistered(documentID))
                {
                    esigSvc.RegisterAuthor(documentID);
                }
                else
                {
                    var fullPathName = pathName;
                    // The given path is used as both the full path and the display path; the fixed
                    // application title and the compliance server complete the registration.
                    esigSvc.RegisterDocument(documentID, projectID, fullPathName, "Agilent MassHunter Quantitative Analysis", pathName, compliance.Server);
                }
            }
        }

        delegate void SaveBatchAsMethod(short batchId, string dataPath, string fileName);

        /// <summary>
        /// Saves an open batch to its own file. It checks the e-signature lock, makes sure there is
        /// a document id, and tells the service a save is starting. It then writes the batch in
        /// binary form or through the Save As path, and tells the service the save finished. Last
        /// it registers the e-signature document, refreshes the current revision and raises the
        /// saved event. Failures report AfterSaveBatch with the failure flag set.
        /// </summary>
        public void SaveBatchTable(short batchId, AppCommandBase cmdToAudit, string appVersion)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "SaveBatchTable", CatVerbose);
            var compliance = this.CommandContext.Compliance;
            string path = null; 
            string fileName = null;
            string oldRevisionNumber = null;
            string auditTrailFileName = null;
            try
            {
                // The whole save, service hooks included, runs under LockObject, so edits from
                // other threads cannot change rows in the middle of a save.
                lock (this.LockObject)
                {
                    // A missing batch fails before path and fileName are filled in, so the failure
                    // call in the catch receives nulls for them.
                    if (!this.batchFiles.Contains(batchId))
                        throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);

                    BatchFile batchFile = this.batchFiles[batchId];
                    // Checked before anything is written, so a batch locked by a signature is
                    // never changed on disk.
                    this.CheckSignatureLock(batchFile);
                    // Batches loaded without a document id get one here, and it is written into
                    // this save.
                    this.SetESignatureDocumentIDIfNull(batchId);
                    path = batchFile.DataPath;
                    fileName = batchFile.FileName;
                    // The audit trail file name is reported to the service only for batches that
                    // have an audit trail file.
                    if (null != batchFile.AuditTrailFile)
                    {
                        auditTrailFileName = GetBatchBaseName(fileName) + ".audittrail.xml";
                    }
                    // The service gets the revision that was opened, which lets it detect a
                    // conflicting newer revision.
                    compliance.BatchFileService.BeforeSaveBatch(path, fileName, batchFile.RevisionNumberOpened, appVersion);

                    // Binary batches save in place; XML batches go through the Save As path to the
                    // same folder and name, with the XML backup turned on.
                    if (batchFile.IsBinary)
                    {
                        batchFile.Save(this, batchId, cmdToAudit);
                    }
                    else
                    {
                        this._SaveBatchTableAs(batchId, batchFile.DataPath, batchFile.FileName, true, cmdToAudit);
                    }

                    // In this compliance mode the batch file's stream is closed while the service
                    // uploads it, and reopened in the finally block below.
                    bool cyvaVik = ComplianceFactory.ComplianceName_CyvaVik == compliance.Name;                    
                    if (cyvaVik)
                    {                        
                        // On CyvaVik the batch stream is closed while the service uploads, and it
                        // is reopened in finally even if the upload fails.
                        batchFile.CloseStreamForUpload();
                        
                    }
                    // The inner try makes sure the stream is reopened and the revision refreshed
                    // even if the upload or registration throws.
                    try
                    {
                        // The opened revision is passed to the success notification; the stored
                        // revision is then refreshed in finally.
                        compliance.BatchFileService.AfterSaveBatch(batchFile.DataPath, batchFile.FileName, batchFile.RevisionNumberOpened, appVersion, auditTrailFileName, false);    
                        // register document
                        if (!CommandContext.SavingBySigning) // Bug fix OLC00778276 - E-Sign document will be "Obsolete" when save an existing analysis.
                            this.ESignature_RegisterDocumentOrAuthor(batchFile.BatchAttributes, compliance.DataStorage.Combine(path, fileName));
                    }
                    finally
                    {                        
                        // Reopening in finally keeps the BatchFile usable after a failed upload.
                        if (cyvaVik)
                        {                            
                            batchFile.ReopenStreamAfterUpload();
                            
                        }
                        
                        // Runs on both success and failure of the upload, so later saves compare
                        // against the revision now on record.
                        batchFile.UpdateCurrentRevisionNumber();
                    }

                    // Raised only after a complete save, still inside the lock.
                    CommandContext.OnBatchFileSaved(new BatchEventArgs(batchId));                    
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // Failure is reported with the same path, file name and audit trail name that were
                // filled in before the error.
                compliance.BatchFileService.AfterSaveBatch(path, fileName, oldRevisionNumber, appVersion, auditTrailFileName, true);
                if (ex is ComplianceException)
                {
                    throw new ApplicationCommandException(ex.Message, ex);
                }
                throw;
            }
        }

        /// <summary>
        /// Stops a normal save of a batch whose e-signature document is locked. Signing saves skip
        /// the check, and so does a document id that is not a GUID. The check only applies in the
        /// compliance mode compared by name below, and needs the e-signature service to be present.
        /// </summary>
        private void CheckSignatureLock(BatchFile file)
        {
            // A save done as part of signing must be able to write the signed state, so the lock
            // is not checked for it.
            if (this.CommandContext.SavingBySigning)
            {
                return;
            }
            Guid documentId = Guid.Empty;
            string strId = file.BatchAttributes.ESignatureDocumentID;
            // An unreadable id is traced as an error and the save is allowed to go on.
            if (!Guid.TryParse(strId, out documentId))
            {
                Trace.WriteLine("Failed to convert Document ID to GUID: " + strId, CatError);
                return;
            }
            if (ComplianceFactory.ComplianceName_CyvaVik == this.CommandContext.Compliance.Name)
            {
                IESignatureService esignatureService = this.CommandContext.Compliance.GetService<IESignatureService>();
                
                if (esignatureService != null)
                {
                    // With the service reachable, its live lock state decides; a document that is
                    // not registered is never locked.
                    if (esignatureService.IsServiceAvailable())
                    {
                        // Thrown as ComplianceException, which SaveBatchTable's catch turns into
                        // an ApplicationCommandException for the caller.
                        if (esignatureService.IsDocumentRegistered(documentId) && esignatureService.IsLocked(documentId))
                        {
                            throw new ComplianceException(ExceptionMessages.CannotSaveAnalysisIsLockedByESignature);
                        }
                    }
                    else if (file.BatchAttributes.ESignatureLocked)
                    {
                        // With the service unreachable, the ESignatureLocked flag stored in the
                        // batch attributes decides instead.
                        throw new ComplianceException(ExceptionMessages.CannotSaveAnalysisIsLockedByESignature);    
                    }
                }
            }
        }

        /// <summary>
        /// Gives a batch a fresh GUID document id only when it has none; an existing id, even one
        /// that is not a GUID, is kept.
        /// </summary>
        private void SetESignatureDocumentIDIfNull(short batchID)
        {
            if (string.IsNullOrEmpty(this.batchFiles[batchID].BatchAttributes.ESignatureDocumentID))
            {
                this.batchFiles[batchID].BatchAttributes.ESignatureDocumentID = Guid.NewGuid().ToString();
            }
        }

        /// <summary>
        /// Saves a batch under a new folder and name. The batch always gets a new e-signature
        /// document id before writing, then it follows the same service, upload and registration
        /// steps as SaveBatchTable. The revision number is refreshed in finally, whatever the
        /// outcome.
        /// </summary>
        public void SaveBatchTableAs(short batchId, string dataPath, string fileName, string appVersion, AppCommandBase cmdToAudit)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "SaveBatchTableAs - batchId=" + batchId + ", dataPath=" + dataPath + ", fileName=" + fileName, CatVerbose);
            var compliance = this.CommandContext.Compliance;
            // Looked up before the try, so an unknown id fails in the indexer without the failure
            // notification to the service.
            BatchFile batchFile = this.BatchFiles[batchId];
            try
            {
                string previousFileName = batchFile.FileName;                
                // Called outside the lock, with the batch's current file name as the previous
                // name.
                compliance.BatchFileService.BeforeSaveBatchAs(dataPath, previousFileName, fileName, appVersion);
                lock (this.LockObject)
                {
                    if (!this.BatchFiles.Contains(batchId))
                        throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);

                    // Save As scenario -> need to update ESignatureDocumentID before saving bcz of audit trail and all related hash code 
                    this.BatchFiles[batchId].BatchAttributes.ESignatureDocumentID = Guid.NewGuid().ToString();                    
                    // The XML backup flag is false here, unlike a plain save of an XML batch.
                    this._SaveBatchTableAs(batchId, dataPath, fileName, false, cmdToAudit);

                    // The same stream close and reopen as SaveBatchTable, chosen by comparing the
                    // compliance name.
                    bool cyvaVik = compliance.Name == "CyvaVik";
                    if (cyvaVik)
                    {
                        batchFile.CloseStreamForUpload();
                        
                    }
                    try
                    {
                        // Reports success with the old and new names, then registers the new
                        // document unless this save is part of signing.
                        compliance.BatchFileService.AfterSaveBatchAs(dataPath, previousFileName, fileName, appVersion, false);
                        // register document
                        if (!CommandContext.SavingBySigning) // Bug fix OLC00778276 - E-Sign document will be "Obsolete" when save an existing analysis.
                            this.ESignature_RegisterDocumentOrAuthor(batchFile.BatchAttributes, compliance.DataStorage.Combine(dataPath, fileName));
                    }
                    finally
                    {
                        if (cyvaVik)
                        {                            
                            batchFile.ReopenStreamAfterUpload();
                            
                        }
                    }

                    this.CommandContext.OnBatchFileSaved(new BatchEventArgs(batchId));                    
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // The failure call reads batchFile.FileName at the time of the error, which may
                // already be the new name if SaveAs has run.
                compliance.BatchFileService.AfterSaveBatchAs(dataPath, batchFile.FileName, fileName, appVersion, true);
                // IOException is wrapped here as well, so disk errors during Save As reach the
                // caller as ApplicationCommandException.
                if (ex is ComplianceException || ex is IOException)
                {
                    throw new ApplicationCommandException(ex.Message, ex);
                }
                throw;
            }
            finally
            {
                // Refreshed in every outcome, even when the failure came before anything was
                // written.
                batchFile.UpdateCurrentRevisionNumber();
            }
        }

        /// <summary>
        /// Writes a batch to a folder and file name. It first turns an ".bin.ssizip" name into
        /// ".bin" and moves any existing file at the target aside. After writing, it deletes the
        /// old local file if the batch was new and that file is still empty.
        /// </summary>
        private void _SaveBatchTableAs(short batchId, string dataPath, string fileName, bool saveXmlBak, AppCommandBase cmdToAudit)
        {
            var compliance = this.CommandContext.Compliance;
            BatchFile batchFile = this.BatchFiles[batchId];
            // Worked out before SaveAs, because SaveAs changes the batch's path and revision.
            string oldBatchFilePath = compliance.BatchFileService.TranslateBatchToLocalPath(batchFile.BatchFilePath, batchFile.RevisionNumberOpened);
            // Taken before SaveAs for the same reason: the cleanup below depends on what the batch
            // was before this save.
            bool isNewFile = batchFile.IsNewFile;
            // In case the user provides a ".bin.ssizip" for binary Batch files, we must strip it out
            string intendedFile = fileName;
            // Matched without regard to case, for example "Run1.batch.BIN.SSIZIP" becomes
            // "Run1.batch.bin".
            if (fileName.EndsWith(".bin.ssizip", StringComparison.OrdinalIgnoreCase))
            {
                // Cuts the whole suffix off and appends ".bin", so only the packaged form is
                // replaced.
                intendedFile = fileName.Substring(0,intendedFile.Length - ".bin.ssizip".Length);
                intendedFile += ".bin";
            }
           
            // batch won't be saved on CyvaVik until we save it to local temp folder, getting batch's temp file path -> 
            // which will be used in MakeSureBatchFileCanBeWritten (if previous file name is same as new file name - bug mainly in CyvaVik)
            // Note: OLC bugs 12350 and 05226(Existing bug) that are being dependent on this.
            string batchFilePath = compliance.BatchFileService.GetBatchFilePath(dataPath, fileName);
            // Only the folder of the service's path is kept; the file name used below is
            // intendedFile.
            batchFilePath = compliance.DataStorage.GetFolderPathName(batchFilePath);

            // Runs before SaveAs, so an existing file with the target name is moved aside before
            // the new content is written.
            this.MakeSureBatchFileCanBeWritten(batchFilePath, intendedFile);
            batchFile.SaveAs(this, batchId, dataPath, intendedFile, saveXmlBak, cmdToAudit);
            // The placeholder file of a batch that was never saved is deleted only when it has
            // length 0, so a file with content is never removed here.
            if (isNewFile)
            {
                IStreamProvider storage = compliance.DataStorage.StreamProvider;
                using (compliance.Impersonate())
                {
                    // If previous file path was temp batch file path -> delete file only if length is zero.
                    if (storage.FileExists(oldBatchFilePath) && storage.GetFileInfo(oldBatchFilePath).Length == 0)
                    {
                        // Deleted through the stream provider under impersonation, the same
                        // identity used for other storage access.
                        storage.DeleteFile(oldBatchFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Moves an existing batch file out of the way by renaming it to the name without its last
        /// extension plus ".save". For example "Run1.batch.bin" in folder F becomes
        /// F\Run1.batch.save. A missing file leaves everything unchanged.
        /// </summary>
        private void MakeSureBatchFileCanBeWritten(string batchFilePath, string fileName)
        {
            string batchPathFileName = System.IO.Path.Combine(batchFilePath, fileName);
            // Uses System.IO.File directly, so it works only on paths of the local file system.
            if (System.IO.File.Exists(batchPathFileName))
            {
                string previousBatchFile = System.IO.Path.Combine(batchFilePath, System.IO.Path.GetFileNameWithoutExtension(batchPathFileName) + ".save");
                // File.Move throws when the target exists, so an older backup is deleted first;
                // only one backup is ever kept.
                if (System.IO.File.Exists(previousBatchFile))
                {
                    System.IO.File.Delete(previousBatchFile);
                }
                System.IO.File.Move(batchPathFileName, previousBatchFile);
            }
        }

        delegate void CloseAllTablesMethod();

        /// <summary>
        /// Closes every batch at once. It raises closing and closed events with batch id -1, and
        /// under the lock empties all tables and the batch file collection. No batch file service
        /// hooks are called here.
        /// </summary>
        public void CloseAllTables()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "CloseAllTables", CatVerbose);
            // The same event object is passed to both events, so handlers can pass state from
            // closing to closed through it.
            var eventArgs = new BatchEventArgs(-1);
            this.CommandContext.OnBatchFileClosing(eventArgs);
            lock (this.LockObject)
            {
                try
                {
                    // SelfChanging is set so that deleting every row does not turn into
                    // remove-sample commands through the row handlers.
                    this.SelfChanging = true;
                    // Tables are cleared before the batch files, so no row is left pointing at a
                    // batch that is gone.
                    this.Clear();
                    this.BatchFiles.Clear();
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
            // Raised outside the lock, after the flag has been reset in finally.
            this.CommandContext.OnBatchFileClosed(eventArgs);
        }

        /// <summary>
        /// Closes one batch. The service is told first, then the batch's sample rows and its batch
        /// file are removed under the lock, and a close result is always reported. The closed event
        /// is raised only when no exception was thrown.
        /// </summary>
        public void CloseBatchTable(short batchId)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "CloseBatchTable", CatVerbose);
            var compliance = this.CommandContext.Compliance;
            var eventArgs = new BatchEventArgs(batchId);
            // Raised before the lock is taken, even when the id turns out to be unknown.
            this.CommandContext.OnBatchFileClosing(eventArgs);
            string batchDataDir = null;
            string batchFileName = null;
            lock (this.LockObject)
            {                
                try
                {
                    this.SelfChanging = true;
                    // Path and name are read before the check, so for an unknown id BeforeClose is
                    // called with nulls and the throw below follows.
                    if (this.batchFiles.Contains(batchId))
                    {
                        batchDataDir = this.batchFiles[batchId].DataPath;
                        batchFileName = this.batchFiles[batchId].FileName;
                    }
                    compliance.BatchFileService.BeforeClose(batchDataDir, batchFileName);

                    // Throwing inside the try sends an unknown id through the catch, which reports
                    // a failed close.
                    if (!this.batchFiles.Contains(batchId))
                        throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);

                    // Select returns an array, so removing rows inside the loop does not disturb
                    // the enumeration.
                    foreach (QuantitationDataSet.BatchRow row in this.Batch.Select(SchemaConsts.BatchBatchID + "=" + batchId))
                    {
                        this.Batch.RemoveBatchRow(row);
                    }
                    // The batch file is removed after its rows, matching the order used by
                    // CloseAllTables.
                    this.BatchFiles.Remove(batchId);
                    compliance.BatchFileService.AfterClose(batchDataDir, batchFileName, false);
                }
                catch (System.Exception)
                {
                    // Every failure, including an unknown id, is reported to the service before it
                    // is rethrown.
                    compliance.BatchFileService.AfterClose(batchDataDir, batchFileName, true);
                    throw;
                }
                finally
                {
                    this.SelfChanging = false;
                }
            }
            this.CommandContext.OnBatchFileClosed(eventArgs);
        }

        /// <summary>
        /// Passes this data set so the batch file can write the audit trail with the current rows.
        /// </summary>
        public void SaveAndUploadAuditTrail(short batchId)
        {
            Trace.WriteLine("SaveAndUploadAuditTrail", CatVerbose);
            batchFiles[batchId].SaveAndUploadAuditTrail(this, batchId);
        }

        /// <summary>
        /// Removes the peak and peak-qualifier rows of one batch and clears every compound's
        /// primary-hit link. It commits the result and marks the batch as needing a save. Any
        /// failure undoes all changes made since the first AcceptChanges.
        /// </summary>
        public void ClearResults(short batchId)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "ClearResults", CatVerbose);
            // Committing first makes RejectChanges in the catch undo only the deletions below, not
            // earlier edits.
            this.AcceptChanges();
            try
            {
                this.SelfChanging = true;
                // Constraints are turned off so peaks can be deleted while compound rows still
                // point at them through PrimaryHitPeakID.
                this.EnforceConstraints = false;

                // The filter is built from a short value, so it holds only digits and a minus sign
                // and needs no quoting.
                foreach (DataRow peakRow in this.Peak.Select(SchemaConsts.PeakBatchID + "=" + batchId))
                {
                    peakRow.Delete();
                }

                foreach (DataRow qualifierRow in this.PeakQualifier.Select(SchemaConsts.PeakQualifierBatchID + "=" + batchId))
                {
                    qualifierRow.Delete();
                }

                // The link is nulled so no compound still points at a removed peak when
                // constraints come back on.
                foreach (DataRow compoundRow in this.TargetCompound.Select(SchemaConsts.TargetCompoundBatchID + "=" + batchId))
                {
                    compoundRow[SchemaConsts.TargetCompoundPrimaryHitPeakID] = DBNull.Value;
                }
                // Commits the deletions, which removes the rows from their tables for good.
                this.AcceptChanges();
                batchFiles[batchId].SetBatchState(BatchState.NeedToSave);
            }
            catch 
            {
                // Restores every deleted row and every nulled link, then rethrows.
                this.RejectChanges();
                throw;
            }
            finally
            {
                // Re-enabling runs in finally; this method does not use SafeEnforceConstraints, so
                // a ConstraintException here reaches the caller.
                this.EnforceConstraints = true;
                this.SelfChanging = false;
            }

            this.AcceptChanges();
        }

        /// <summary>
        /// Makes refSampleRow the calibration reference of sampleRow. When the two rows differ, the
        /// sample's own calibration rows are deleted, since it now takes its calibration from the
        /// reference. The batch is marked dirty even if this fails.
        /// </summary>
        public void SetupCalibrationReference(QuantitationDataSet.BatchRow sampleRow, QuantitationDataSet.BatchRow refSampleRow)
        {
            this.BeginChange();

            try
            {
                // Set before the equality test, so making a sample its own reference keeps its
                // calibration rows.
                sampleRow.CalibrationReferenceSampleID = refSampleRow.SampleID;
                // Reference comparison of the row objects: only the same row instance counts as
                // self-reference.
                if (sampleRow != refSampleRow)
                {
                    foreach (QuantitationDataSet.TargetCompoundRow compoundRow in sampleRow.GetTargetCompoundRows())
                    {
                        foreach (QuantitationDataSet.CalibrationRow calibrationRow in compoundRow.GetCalibrationRows())
                        {
                            this.Calibration.RemoveCalibrationRow(calibrationRow);
                        }
                    }
                }
            }
            finally
            {
                // EndChange and the dirty flag run in finally, so a partly done removal still
                // leaves the batch marked as changed.
                this.EndChange();
                this.batchFiles[sampleRow.BatchID].SetDirty(true);
            }
        }

        delegate void BatchTableMethod(short batchId);
        delegate void ApplyMethodToSampleMethod(short batchId, short sampleId);

        /// <summary>
        /// Applies the current method to every sample of a batch. It prepares the method data set
        /// once, raises a started event listing all samples, and applies the method sample by
        /// sample with an event after each. The batch attributes are stamped and the ended event
        /// raised in finally, even after a failure.
        /// </summary>
        public void ApplyMethodToAllSamples(AppCommandContext context, short batchId)
        {
            // Row ids are gathered before any change, so the started event lists the samples as
            // they were.
            DataRow[] sampleRows = this.Batch.Select(SchemaConsts.BatchBatchID + "=" + batchId);
            List<SampleRowId> rowIdList = new List<SampleRowId>();
            foreach (QuantitationDataSet.BatchRow batchrow in sampleRows)
            {
                rowIdList.Add(new SampleRowId(batchrow.BatchID, batchrow.SampleID));
            }

            // Qualifier limits and integration parameter flags are made consistent once for the
            // whole run, not once per sample.
            CommandContext.MethodDataSet.UpdateAllQualifierLimits();

            ClearIntegrationParamsModifications(batchId, context.MethodDataSet);

            var eventArgs = new ApplyMethodEventArgs(context.MethodDataSet, rowIdList);
            context.OnApplyMethodStarted(eventArgs);
            try
            {
                // Constraints stay off for the whole run, because each sample's rows are removed
                // and merged back in between.
                this.EnforceConstraints = false;

                foreach (QuantitationDataSet.BatchRow sampleRow in this.Batch.Select(SchemaConsts.BatchBatchID + "=" + batchId))
                {
                    // Sleep(0) gives up the rest of the time slice so other threads waiting to run
                    // can do so during a long apply.
                    Thread.Sleep(0);
                    this.ApplyMethodToSampleImpl(batchId, sampleRow.SampleID);
                    Thread.Sleep(0);
                    context.OnMethodAppliedToSample(new ApplyMethodEventArgs(context.MethodDataSet, new SampleRowId(sampleRow.BatchID, sampleRow.SampleID)));
                }

                // Marks the method data set as not dirty after every sample has it applied; a
                // failure skips this.
                CommandContext.MethodDataSet.SetDirty(null, false);
            }
            finally
            {
                // SafeEnforceConstraints removes all peak data instead of throwing if the rows
                // break constraints.
                this.SafeEnforceConstraints();

                BatchAttributes attributes = this.BatchFiles[batchId].BatchAttributes;
                // Stamped with local time even when the apply failed part way.
                attributes.DAMethodLastAppliedTimeStamp = DateTime.Now;
                attributes.DAMethodPathFileNameOrigin = CommandContext.MethodDataSet.BatchAttributes.DAMethodPathFileNameOrigin;
                attributes.AnalyzeQuantVersion = null;
                // The user name comes from compliance when available; a null or empty name falls
                // back to the Windows account in Environment.UserName.
                var compliance = CommandContext != null ? CommandContext.Compliance : null;
                var username = compliance != null ? compliance.UserName : null;
                if (string.IsNullOrEmpty(username))
                    username = Environment.UserName;
                attributes.AnalystName = username;

                // Raised with the same event object as the started event.
                context.OnApplyMethodEnded(eventArgs);
            }
        }

        /// <summary>
        /// Single-sample form of ApplyMethodToAllSamples: the same preparation and per-sample
        /// apply, but no apply events and no stamping of batch attributes.
        /// </summary>
        public void ApplyMethodToSample(short batchId, short sampleId)
        {
            this.EnforceConstraints = false;

            CommandContext.MethodDataSet.UpdateAllQualifierLimits();

            ClearIntegrationParamsModifications(batchId, CommandContext.MethodDataSet);

            this.ApplyMethodToSampleImpl(batchId, sampleId);
            SafeEnforceConstraints();            
        }

        /// <summary>
        /// Turns constraint checking back on. If that throws ConstraintException, every row of the
        /// Peak and PeakQualifier tables of all batches is removed and checking is enabled again. A
        /// second failure from other tables reaches the caller.
        /// </summary>
        private void SafeEnforceConstraints()
        {
            try
            {
                this.EnforceConstraints = true;
            }
            catch (ConstraintException)
            {
                // BUG FIX OLC01881823 - Only fix the data corruption, exception and crash issue. Root cause in the future.
                // Heuristic - 
                // 1) It happened when reading demo data sets LCQT_PFOS.batch.bin.ssizip (main thread) and TOXID_Q8_036.batch.bin.ssizip (refresh thread).
                // 2) In the prior exception free round, both thread did read and processed the demo data sets as normal. 
                // 3) But the thread raising constraint exception tend to have less # of PeakRow (only 2).
                // 4) Observed parent ID are -1, 0, 0, 1, ... for all of TargetCompoundRow, PeakRow, PeakRow, PeakQualifierRow, ... 
                // 5) The foreign keys can not be clean up by using AcceptChanges().
                // 6) The constraint are clean up in this fix and that lead to no exception, no crash and good data (by off-line verified, gotten every PeakRow, ...).
                // Observed psuedo deadlock as well. 

                foreach (DataRow row in new System.Collections.ArrayList(this.Peak.Rows))
                {
                    // The rows are copied into an ArrayList first, because removing from Rows
                    // while enumerating it directly would throw.
                    this.Peak.Rows.Remove(row);
                }
                foreach (DataRow row in new System.Collections.ArrayList(this.PeakQualifier.Rows))
                {
                    this.PeakQualifier.Rows.Remove(row);
                }

                // After the peak tables are emptied only the remaining tables are checked; peak
                // results must then be produced again by quantitation.
                this.EnforceConstraints = true;
            }
        }

        /// <summary>
        /// Replaces one sample's method-derived rows with the current method data set. User edits,
        /// manual integrations and ISTD concentrations are saved first. The sample's child rows are
        /// removed and the method's compounds, calibrations and qualifiers are merged in under this
        /// sample's key. The saved values are then put back and results, messages and limits reset.
        /// Any failure undoes all changes since the two AcceptChanges calls.
        /// </summary>
        private void ApplyMethodToSampleImpl(short batchId, short sampleId)
        {
            lock (this.LockObject)
            {
                try
                {
                    if (!this.batchFiles.Contains(batchId))
                    {
                        throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);
                    }

                    MethodDataSet methodDataSet = CommandContext.MethodDataSet;
                    if (methodDataSet == null)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.MethodDataNotFound);
                    }

                    // Both data sets are committed first so that RejectChanges in the catch undoes
                    // only this apply.
                    methodDataSet.AcceptChanges();
                    this.AcceptChanges();

                    SampleRowId sampleRowId = new SampleRowId(batchId, sampleId);
                    // The batch is marked dirty before any row changes, so even a failed apply
                    // leaves it marked.
                    this.SetDirty(sampleRowId, true);

                    QuantitationDataSet.BatchRow sampleRow = this.Batch.FindByBatchIDSampleID(batchId, sampleId);

                    // Manual integration results are kept in the method setup context and copied
                    // back as new peak rows further down.
                    methodDataSet.MethodSetupContext.SaveManualIntegrationResults(sampleRow);
                    // Compound and qualifier rows with user edits are copied aside before
                    // RemoveChildRows deletes them; null means there was nothing to keep.
                    QuantitationDataSet editedDS = SaveEditedParametersInBatchMethodDataSet(sampleRow, methodDataSet);
                    // ISTD concentrations that differ from their calibration levels are copied
                    // aside for the same reason.
                    QuantitationDataSet editedDS2 = SaveIstdCalibrationLevelConcentrations(sampleRow, methodDataSet);

                    // From here on the sample has no compound, calibration or qualifier rows until
                    // the merges below add them back.
                    this.RemoveChildRows(sampleRowId);

                    // Merged rows arrive with the method data set's key values; on each Add the
                    // handler rewrites them to this batch and sample, so the merged rows belong to
                    // this sample.
                    DataRowChangeEventHandler method = delegate(object sender, DataRowChangeEventArgs e)
                    {
                        if (DataRowAction.Add == e.Action)
                        {
                            // The handler writes through the TargetCompound column-name constants
                            // for rows of all three tables, so Calibration and TargetQualifier
                            // must use the same BatchID and SampleID column names.
                            e.Row[SchemaConsts.TargetCompoundBatchID] = batchId;
                            e.Row[SchemaConsts.TargetCompoundSampleID] = sampleId;
                        }
                    };

                    // Set before the merges so the column-change handlers do not turn the merged
                    // values into commands.
                    this.SelfChanging = true;
                    try
                    {
                        this.TargetCompound.RowChanged += method;
                        this.Calibration.RowChanged += method;
                        this.TargetQualifier.RowChanged += method;

                        // preserveChanges false lets the method's values replace any matching
                        // rows.
                        this.TargetCompound.Merge(methodDataSet.TargetCompound, false);

                        BatchAttributes methodSetupAttribute = methodDataSet.BatchAttributes;
                        // Standard addition and any bracketing type require each sample to
                        // calibrate against itself, so the sample becomes its own reference.
                        if (methodSetupAttribute.StandardAddition || methodSetupAttribute.BracketingType != BracketingType.None)
                        {
                            sampleRow.CalibrationReferenceSampleID = sampleRow.SampleID;
                        }

                        // Calibration rows are merged only into a sample that is its own
                        // reference; other samples use the rows of their reference sample.
                        if (!sampleRow.IsCalibrationReferenceSampleIDNull() && sampleRow.CalibrationReferenceSampleID == sampleRow.SampleID)
                        {
                            this.Calibration.Merge(methodDataSet.Calibration, false);
                        }

                        this.TargetQualifier.Merge(methodDataSet.TargetQualifier, false);
                        // Saved edits are restored after all merges, so they overwrite the
                        // method's values for the same compounds and qualifiers.
                        RestoreEditedParametersInBatchMethodDataSet(sampleRow, editedDS);
                        RestoreIstdCalibrationLevelConcentrations(sampleRow, editedDS2);

                        // Manual integrations are looked up by sample id only.
                        List<QuantitationDataSet.PeakRow> manuallyIntegratedRows = methodDataSet.MethodSetupContext.GetManuallyIntegratedPeakRows(sampleId);

                        // Add manual integration result to to the merge result 
                        if (manuallyIntegratedRows != null && manuallyIntegratedRows.Count > 0)
                        {
                            foreach (QuantitationDataSet.PeakRow row in manuallyIntegratedRows)
                            {
                                // Every column is copied by name, keys included, so the restored
                                // peak keeps the batch, sample and peak ids it had before.
                                QuantitationDataSet.PeakRow newRow = this.Peak.NewPeakRow();
                                foreach (DataColumn column in this.Peak.Columns)
                                {
                                    newRow[column.ColumnName] = row[column.ColumnName];
                                }

                                this.Peak.AddPeakRow(newRow);
                                // Each restored peak becomes its compound's primary hit, so a
                                // manual integration wins over the method's own pick.
                                newRow.TargetCompoundRowParent.PrimaryHitPeakID = newRow.PeakID;
                            }
                        }

                        // Qualifier peaks are copied by column in the same way but do not change
                        // any primary-hit link.
                        List<QuantitationDataSet.PeakQualifierRow> manuallyIntegratedQualifierRows = methodDataSet.MethodSetupContext.GetManuallyIntegratedQualifierRows(sampleId);
                        if (manuallyIntegratedQualifierRows != null && manuallyIntegratedQualifierRows.Count > 0)
                        {
                            foreach (QuantitationDataSet.PeakQualifierRow row in manuallyIntegratedQualifierRows)
                            {
                                QuantitationDataSet.PeakQualifierRow newRow = this.PeakQualifier.NewPeakQualifierRow();
                                foreach (DataColumn column in this.PeakQualifier.Columns)
                                {
                                    newRow[column.ColumnName] = row[column.ColumnName];
                                }
                                this.PeakQualifier.AddPeakQualifierRow(newRow);
                            }
                        }

                        // Calibration, QC and CC samples take their expected concentration from
                        // the calibration level whose name matches the sample's level.
                        if (!sampleRow.IsSampleTypeNull() && (Enums.IsCalibrationOrQCOrCCSample(sampleRow.SampleType)))
                        {
                            // A null sample level becomes null while a null calibration level
                            // becomes an empty string, and the two never match; a sample without a
                            // level keeps a null expected concentration.
                            string levelName = sampleRow.IsLevelNameNull() ? null : sampleRow.LevelName;

                            foreach (QuantitationDataSet.TargetCompoundRow compoundRow in sampleRow.GetTargetCompoundRows())
                            {
                                // Cleared first, so a compound with no matching level ends up null
                                // instead of keeping an old value.
                                compoundRow["ExpectedConcentration"] = DBNull.Value;
                                // The filter uses only CompoundID, and the first row with a
                                // matching level name wins. For example, with levels L1=1 and
                                // L3=10 for the compound, a sample at level "L3" gets 10.
                                foreach (QuantitationDataSet.CalibrationRow calibrationRow in this.Calibration.Select("CompoundID=" + compoundRow.CompoundID))
                                {
                                    string level = calibrationRow.IsLevelNameNull() ? string.Empty : calibrationRow.LevelName;

                                    if (level == levelName)
                                    {
                                        compoundRow.ExpectedConcentration = calibrationRow.LevelConcentration;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Other sample types have no expected concentration.
                            foreach (QuantitationDataSet.TargetCompoundRow compoundRow in sampleRow.GetTargetCompoundRows())
                            {
                                compoundRow["ExpectedConcentration"] = DBNull.Value;
                            }
                        }

                        // Copy batch attributes from method
                        // Apply Method -> we need below adjustment
                        // 1) Integrator - Integrators in target compound/qualifiers -> we don't want to have default packaged integrator specified in compound-level.
                        // It should be always from the batch level because methodDataSet.BatchAttributes.AlgorithmType always contains user intention.                        
                        // 2) NominalMassMode - batchAttribute's NominalMassMode must be copied to target compound's NominalMassMode as reflecting actual application on apply method.                       
                        this.BatchFiles[batchId].SetBatchAttributes(methodDataSet.BatchAttributes, true, true);

                        // Set after copying the attributes, so the copy cannot leave the batch
                        // marked as saved.
                        batchFiles[batchId].BatchAttributes.BatchState = BatchState.NeedToSave;

                        // A method edited since it was loaded no longer matches its file, so the
                        // file origin is cleared and the sample records no method file.
                        if (CommandContext.MethodDataSet.IsDirty)
                        {
                            CommandContext.MethodDataSet.BatchAttributes.DAMethodPathFileNameOrigin = null;
                        }

                        // The origin is split into the sample's file and path columns:
                        // "C:\Methods\a.m" gives "a.m" and "C:\Methods".
                        string methodPathFileName = CommandContext.MethodDataSet.BatchAttributes.DAMethodPathFileNameOrigin;
                        if (methodPathFileName != null && methodPathFileName != string.Empty)
                        {
                            sampleRow.DAMethodFileName = Path.GetFileName(methodPathFileName);
                            sampleRow.DAMethodPathName = Path.GetDirectoryName(methodPathFileName);
                        }
                        else
                        {
                            sampleRow.SetDAMethodPathNameNull();
                            sampleRow.SetDAMethodFileNameNull();
                        }

                        // Messages from an earlier quantitation no longer apply once the method
                        // has changed.
                        sampleRow.QuantitationMessage = null;

                        foreach (QuantitationDataSet.TargetCompoundRow compoundRow in sampleRow.GetTargetCompoundRows())
                        {
                            // Computed results and outlier flags are reset; peak rows are not
                            // touched here.
                            ClearResultsInCompoundRow(compoundRow);
                            compoundRow.QuantitationMessage = null;

                            // Only missing transitions are filled from the method data set;
                            // existing ones are kept.
                            if (compoundRow.IsTransitionNull())
                            {
                                methodDataSet.UpdateTransition(compoundRow);
                            }

                            foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in compoundRow.GetTargetQualifierRows())
                            {
                                qualifierRow.QuantitationMessage = null;
                                if (qualifierRow.IsTransitionNull())
                                {
                                    methodDataSet.UpdateTransition(qualifierRow);
                                }
                            }
                        }

                        // Matrix-specific limits are applied last, after every other compound
                        // column is in place, with the originals stored for later restoring.
                        OverrideMatrixDependentLimit(sampleRow, true);
                    }
                    finally
                    {
                        // The key-rewriting handler is always removed, so later adds to these
                        // tables keep their own keys.
                        this.TargetCompound.RowChanged -= method;
                        this.Calibration.RowChanged -= method;
                        this.TargetQualifier.RowChanged -= method;
                    }
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    // Undoes every row change made since the AcceptChanges at the top, including
                    // the removed child rows.
                    this.RejectChanges();
                    throw;
                }
                finally
                {
                    // Cleared in the outer finally, after the inner one has removed the handlers.
                    this.SelfChanging = false;
                }
            }
        }
        
        /// <summary>
        /// Applies matrix-specific column overrides stored as XML on each compound to that
        /// compound's row, picked by the sample's matrix type. When storeOriginal is true, it first
        /// records the method data set's value for each overridden column. Those values are saved
        /// as an extra override item with a null matrix type, and the XML is written back.
        /// </summary>
        public void OverrideMatrixDependentLimit(QuantitationDataSet.BatchRow sampleRow, bool storeOriginal)
        {
            this.BeginChange();
            try
            {
                // A sample with no matrix type uses null, which matches override items whose
                // MatrixType is null, including restoring items added by earlier calls.
                string sampleRowMatrixType = sampleRow.IsMatrixTypeNull() ? null : sampleRow.MatrixType;

                // Holds the original values gathered while the pairs are read.
                List<OverridenColumnValuePair> tmpOverridenColumnValuePairList = new List<OverridenColumnValuePair>();
                foreach (QuantitationDataSet.TargetCompoundRow targetRow in sampleRow.GetTargetCompoundRows())
                {
                    // Compounds without override XML are left unchanged.
                    if (!targetRow.IsMatrixTypeOverrideNull())
                    {
                        MatrixTypeOverrides matrixTypeOverrides = MatrixTypeOverrides.XmlDeserializeFromString(targetRow.MatrixTypeOverride);

                        // Get target compound's coloumn value, which indicates additional target compound information for
                        // MS parameters and matrix-dependent data, i.e. expected RT, RT window, compound-specific matrix
                        // matrix type, threshold limits, etc.
                        foreach (MatrixTypeOverrideItem item in matrixTypeOverrides.MatrixTypeOverrideItems)
                        {
                            // Items with no column pairs are skipped.
                            if (item.ColumnValuePairs != null)
                            {
                                foreach (OverridenColumnValuePair pair in item.ColumnValuePairs)
                                {
                                    OverridenColumnValuePair overridenColumnValuePair = new OverridenColumnValuePair();

                                    // Originals are read from the method data set's compound row
                                    // for batch -1 and sample -1 with the same compound id.
                                    if (storeOriginal)
                                    {
                                        try
                                        {
                                            // Get original limit value from method dataset which is derived from DA method file
                                            // stored in ExperimentMethodPathName and ExperimentMethodFileName in method dataset.
                                            // As of 2013-08-28, method dataset doesn't directly retrieve these values from the 
                                            // DA method file, so no calculation is done.  This will be placed in the method
                                            // dataset later.
                                            double refVal = (double)CommandContext.MethodDataSet.GetCompoundRow((short)-1, (short)-1, targetRow.CompoundID)[pair.columnName];
                                            // double.MaxValue means no value, so it is not copied
                                            // as an original.
                                            if (refVal != double.MaxValue)
                                            {
                                                overridenColumnValuePair.value = refVal;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failed lookup, such as a missing row or a column
                                            // that is not a double, is recorded as the no-value
                                            // marker instead of stopping the loop.
                                            overridenColumnValuePair.value = double.MaxValue;
                                            Trace.WriteLineIf(ts.TraceError, ex, CatError);
                                        }
                                        overridenColumnValuePair.columnName = pair.columnName;
                                        tmpOverridenColumnValuePairList.Add(overridenColumnValuePair);
                                    }

                                    // Only items for the sample's own matrix type are applied. For
                                    // matrix "M1", pair (ColA, 5.0) sets ColA to 5.0, pair (ColB,
                                    // MaxValue) sets ColB to null, and items for other matrix
                                    // types are ignored.
                                    if (item.MatrixType == sampleRowMatrixType && pair.value != double.MaxValue)
                                    {
                                        targetRow[pair.columnName] = pair.value;
                                    }
                                    else if (item.MatrixType == sampleRowMatrixType && pair.value == double.MaxValue)
                                    {
                                        targetRow[pair.columnName] = DBNull.Value;
                                    }
                                }
                            }
                        }

                        // The originals are kept as an item with a null matrix type, which is how
                        // a sample with no matrix type gets them back.
                        MatrixTypeOverrideItem restoringMatrixTypeOverrideItem = new MatrixTypeOverrideItem();
                        restoringMatrixTypeOverrideItem.MatrixType = null;
                        restoringMatrixTypeOverrideItem.ColumnValuePairs = tmpOverridenColumnValuePairList.ToArray();
                        matrixTypeOverrides.MatrixTypeOverrideItems = MatrixTypeOverrides.Add(matrixTypeOverrides.MatrixTypeOverrideItems, restoringMatrixTypeOverrideItem);
                        // Written through the generated property, so the updated XML is part of
                        // the row that gets saved.
                        targetRow.MatrixTypeOverride = MatrixTypeOverrides.XmlSerializeToString(matrixTypeOverrides);
                    }
                }
            }
            finally
            {
                // The batch is marked dirty in finally even if an override failed part way.
                this.EndChange();
                this.batchFiles[sampleRow.BatchID].SetDirty(true);
            }
        }


        /// <summary>
        /// Resets a compound's calculated values and outlier flags, and its qualifiers'
        /// peak-not-found flags, so results from an earlier method cannot show before the next
        /// quantitation.
        /// </summary>
        public static void ClearResultsInCompoundRow(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            compoundRow.SetAverageResponseFactorNull();
            compoundRow.SetAverageResponseFactorRSDNull();
            compoundRow.SetRelativeStandardErrorNull();

            compoundRow.OutlierAverageResponseFactor = null;
            compoundRow.OutlierAverageResponseFactorRSD = null;
            compoundRow.OutlierBlankResponseOutsideLimit = null;
            compoundRow.OutlierCCAverageResponseFactor = null;
            compoundRow.OutlierCCRelativeResponseFactor = null;
            compoundRow.OutlierCustomCalculation = null;
            compoundRow.OutlierMethodDetectionLimit = null;
            compoundRow.OutlierMinimumCurveFitR2 = null;
            compoundRow.OutlierCurveFitR = null;
            compoundRow.OutlierRelativeResponseFactor = null;
            compoundRow.OutlierRelativeStandardError = null;
            compoundRow.OutlierResponseCheckBelowLimit = null;
            compoundRow.OutlierResponseFactor = null;
            compoundRow.OutlierAlternativePeak = null;
            compoundRow.SetUserCustomCalculationNull();
            compoundRow.OutlierPeakNotFound = null;

            // Noise is a calculated value too, so it is cleared along with the outliers.
            compoundRow.SetNoiseOfRawSignalNull();

            // Qualifiers keep their other values; only the peak-not-found outlier is reset.
            foreach (QuantitationDataSet.TargetQualifierRow qualifier in compoundRow.GetTargetQualifierRows())
            {
                qualifier.OutlierPeakNotFound = null;
            }
        }

        /// <summary>
        /// Copies aside the ISTD compound rows of a sample whose ISTD concentration differs from at
        /// least one level concentration of its calibration reference. It does this only when the
        /// method's sample is a calibration or QC sample (not CC). It returns null when nothing
        /// needs keeping.
        /// </summary>
        private QuantitationDataSet SaveIstdCalibrationLevelConcentrations(QuantitationDataSet.BatchRow sampleRow, MethodDataSet methodDataSet)
        {
            QuantitationDataSet editedDS = null;

            if (!methodDataSet.SampleRow.IsSampleTypeNull() && Enums.IsCalibrationOrQCSample(methodDataSet.SampleRow.SampleType))
            {
                var rowsToSave = new List<QuantitationDataSet.TargetCompoundRow>();
                // When the method has deleted compounds, nothing is kept, because the saved rows
                // might match no compound after the merge.
                if (!methodDataSet.CompoundsDeleted)
                {
                    foreach (QuantitationDataSet.TargetCompoundRow compoundRow in sampleRow.GetCompoundRows())
                    {
                        if (compoundRow.ISTDFlag)
                        {
                            // Compounds without a calibration reference row, or whose reference
                            // has no calibration rows, are not kept.
                            QuantitationDataSet.TargetCompoundRow calReferenceRow = GetCalReferenceCompoundRow(compoundRow);
                            if (calReferenceRow != null)
                            {
                                ICalibrationRow[] calRows = calReferenceRow.GetCalRows();
                                if (calRows != null)
                                {
                                    foreach (ICalibrationRow calRow in calRows)
                                    {
                                        bool bSave = false;
                                        // One differing level is enough: an ISTD at 50 with levels
                                        // 50, 50 and 40 is kept, while one at 50 with all levels
                                        // at 50 is not.
                                        if (calRow.LevelConcentration != compoundRow.ISTDConcentration)
                                            bSave = true;                                            
                                        
                                        if (bSave)
                                        {
                                            rowsToSave.Add(compoundRow);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The copy lives in a separate data set with constraints off, so compound rows can
                // be added without their parent sample rows.
                if (rowsToSave.Count > 0)
                {
                    editedDS = new QuantitationDataSet();
                    editedDS.EnforceConstraints = false;
                    foreach (var targetRow in rowsToSave)
                    {
                        var row = editedDS.TargetCompound.NewTargetCompoundRow();
                        foreach (DataColumn column in editedDS.TargetCompound.Columns)
                        {
                            row[column.ColumnName] = targetRow[column.ColumnName];
                        }
                        editedDS.TargetCompound.AddTargetCompoundRow(row);
                    }
                }
            }

            return editedDS;
        }

        /// <summary>
        /// Copies aside the compound rows that carry user edits (changed integration parameters,
        /// annotation, user-defined fields or approval) and the qualifier rows with changed
        /// integration or user-defined values. It returns null when there are none.
        /// </summary>
        private QuantitationDataSet SaveEditedParametersInBatchMethodDataSet(QuantitationDataSet.BatchRow sampleRow, MethodDataSet methodDataSet)
        {
            QuantitationDataSet editedDS = null;
            var rowsToSave = new List<QuantitationDataSet.TargetCompoundRow>();
            var rows2ToSave = new List<QuantitationDataSet.TargetQualifierRow>();

            // Skipped entirely when the method has deleted compounds, for the same reason as in
            // the ISTD copy.
            if (!methodDataSet.CompoundsDeleted)
            {
                foreach (QuantitationDataSet.TargetCompoundRow compoundRow in sampleRow.GetTargetCompoundRows())
                {
                    // Any one non-null user field is enough; the integration flag counts only when
                    // it is set and true.
                    if ((!compoundRow.IsIntegrationParametersModifiedNull() && compoundRow.IntegrationParametersModified) ||
                        !compoundRow.IsUserAnnotationNull() ||
                        !compoundRow.IsUserDefinedNull() ||
                        !compoundRow.IsUserDefined1Null() ||
                        !compoundRow.IsUserDefined2Null() ||
                        !compoundRow.IsUserDefined3Null() ||
                        !compoundRow.IsUserDefined4Null() ||
                        !compoundRow.IsUserDefined5Null() ||
                        !compoundRow.IsUserDefined6Null() ||
                        !compoundRow.IsUserDefined7Null() ||
                        !compoundRow.IsUserDefined8Null() ||
                        !compoundRow.IsUserDefined9Null() ||
                        !compoundRow.IsCompoundApprovedNull())
                    {
                        rowsToSave.Add(compoundRow);
                    }

                    // Qualifiers are checked for every compound, whether or not the compound
                    // itself was kept.
                    if (!methodDataSet.QualifiersDeleted)
                    {
                        foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in compoundRow.GetTargetQualifierRows())
                        {
                            if ((!qualifierRow.IsIntegrationParametersModifiedNull() && qualifierRow.IntegrationParametersModified) ||
                                !qualifierRow.IsUserDefinedNull())
                            {
                                rows2ToSave.Add(qualifierRow);
                            }
                        }
                    }
                }
            }

            // The copy data set is only created when something was collected.
            if (rowsToSave.Count > 0 || rows2ToSave.Count > 0)
            {
                editedDS = new QuantitationDataSet();
                editedDS.EnforceConstraints = false;
                foreach (var targetRow in rowsToSave)
                {
                    var row = editedDS.TargetCompound.NewTargetCompoundRow();
                    foreach (DataColumn column in editedDS.TargetCompound.Columns)
                    {
                        row[column.ColumnName] = targetRow[column.ColumnName];
                    }
                    editedDS.TargetCompound.AddTargetCompoundRow(row);
                }
                // Qualifier rows may be added without their compound rows, because constraints are
                // off in the copy.
                foreach (var qualifierRow in rows2ToSave)
                {
                    var row = editedDS.TargetQualifier.NewTargetQualifierRow();
                    foreach (DataColumn column in editedDS.TargetQualifier.Columns)
                    {
                        row[column.ColumnName] = qualifierRow[column.ColumnName];
                    }
                    editedDS.TargetQualifier.AddTargetQualifierRow(row);
                }
            }

            return editedDS;
        }

        /// <summary>
        /// For each method compound or qualifier flagged as having changed integration parameters,
        /// the parameters are copied from the first batch row of the same compound (and qualifier)
        /// that is unflagged, and the flag is cleared. Method rows with no unflagged match keep
        /// their values.
        /// </summary>
        private void ClearIntegrationParamsModifications(short batchId, MethodDataSet methodDataSet)
        {
            // The old flag is put back rather than false, so a caller that had SelfChanging set
            // keeps it.
            bool prev = methodDataSet.SelfChanging;
            
            try
            {
                methodDataSet.SelfChanging = true;
                // Committed first so the changes below are the only pending ones.
                methodDataSet.AcceptChanges();
                foreach (QuantitationDataSet.TargetCompoundRow methodCompoundRow in methodDataSet.TargetCompound.Rows)
                {
                    if (!methodCompoundRow.IsIntegrationParametersModifiedNull() && methodCompoundRow.IntegrationParametersModified)
                    {
                        // Looks across every sample of the batch; the row returned first by Select
                        // supplies the values.
                        QuantitationDataSet.TargetCompoundRow[] targetRows = FindCompoundRowsWithUnmodifiedIntegrationParameters(batchId, methodCompoundRow.CompoundID);
                        if (targetRows.Length > 0)
                        {
                            // A null IntegrationParameters on the batch row becomes a null on the
                            // method row.
                            methodCompoundRow.Integrator = targetRows[0].Integrator;
                            methodCompoundRow.IntegrationParameters = targetRows[0].IsIntegrationParametersNull() ? null : targetRows[0].IntegrationParameters;
                            methodCompoundRow.IntegrationParametersModified = false;
                        }
                    }
                }

                foreach (QuantitationDataSet.TargetQualifierRow methodQualifierRow in methodDataSet.TargetQualifier.Rows)
                {
                    if (!methodQualifierRow.IsIntegrationParametersModifiedNull() && methodQualifierRow.IntegrationParametersModified)
                    {
                        QuantitationDataSet.TargetQualifierRow[] targetRows2 = FindQualifierRowsWithUnmodifiedIntegrationParameters(batchId, methodQualifierRow.CompoundID, methodQualifierRow.QualifierID);
                        if (targetRows2.Length > 0)
                        {
                            // Qualifiers copy only their parameters; they have no integrator of
                            // their own here.
                            methodQualifierRow.IntegrationParameters = targetRows2[0].IsIntegrationParametersNull() ? null : targetRows2[0].IntegrationParameters;
                            methodQualifierRow.IntegrationParametersModified = false;
                        }
                    }
                }
            }
            finally
            {
                // Restored in finally even if an update throws.
                methodDataSet.SelfChanging = prev;
            }
        }

        /// <summary>
        /// Compound rows of one batch whose integration flag is false or null, across all samples;
        /// the array is empty when there are none.
        /// </summary>
        public QuantitationDataSet.TargetCompoundRow[] FindCompoundRowsWithUnmodifiedIntegrationParameters(short batchId, short compoundId)
        {
            QuantitationDataSet.TargetCompoundRow[] rows = this.TargetCompound.Select("BatchID=" + batchId + " AND CompoundID=" + compoundId + " AND (NOT IntegrationParametersModified OR IntegrationParametersModified IS NULL)") as QuantitationDataSet.TargetCompoundRow[];
            
            return rows;
        }

        /// <summary>
        /// Same filter for qualifier rows, narrowed to one qualifier of one compound.
        /// </summary>
        public QuantitationDataSet.TargetQualifierRow[] FindQualifierRowsWithUnmodifiedIntegrationParameters(short batchId, short compoundId, short qualifierId)
        {
            return this.TargetQualifier.Select("BatchID=" + batchId + " AND CompoundID=" + compoundId + " AND QualifierID=" + qualifierId + " AND (NOT IntegrationParametersModified OR IntegrationParametersModified IS NULL)") as QuantitationDataSet.TargetQualifierRow[];
        }

        /// <summary>
        /// Puts ISTD concentrations back after the method merge, in three passes. First it restores
        /// the saved values and copies them to dependent analytes. Next, for calibration or QC
        /// samples, it sets each ISTD from the method calibration row whose standard file matches
        /// the sample's data file. Last it copies each related ISTD's concentration to every
        /// non-ISTD compound row in the data set. Nothing happens when no values were saved.
        /// </summary>
        private void RestoreIstdCalibrationLevelConcentrations(QuantitationDataSet.BatchRow sampleRow, QuantitationDataSet editedDS)
        {
            if (editedDS != null)
            {
                try
                {
                    // Column events are off so these writes neither create commands nor run the
                    // concentration handlers.
                    this.ColumnEventsDisabled = true;

                    foreach (QuantitationDataSet.TargetCompoundRow editedRow in editedDS.TargetCompound.Rows)
                    {
                        // Rows are looked up with the sample's batch id and the saved sample and
                        // compound ids; rows that no longer exist are skipped.
                        QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.TargetCompound.FindByBatchIDSampleIDCompoundID(sampleRow.BatchID, editedRow.SampleID, editedRow.CompoundID);
                        if (targetCompoundRow != null)
                        {                            
                            targetCompoundRow.ISTDConcentration = editedRow.ISTDConcentration;
                            
                            foreach (QuantitationDataSet.TargetCompoundRow depRow in this.GetDependentTargetCompounds(sampleRow.BatchID, editedRow.SampleID, editedRow.CompoundID))
                            {                                
                                // ISTDs that depend on this ISTD keep their own concentration;
                                // only analytes get the copied value.
                                if (!IsIstd(depRow)) // Apply ISTD concentration to analytes only (not istd dependents).
                                {                                    
                                    depRow.ISTDConcentration = targetCompoundRow.ISTDConcentration;                                    
                                }
                            }                                                        
                        }
                    }

                    if (!sampleRow.IsSampleTypeNull() && Enums.IsCalibrationOrQCSample(sampleRow.SampleType))
                    {
                        foreach (QuantitationDataSet.TargetCompoundRow compoundRow in sampleRow.GetCompoundRows())
                        {
                            if (IsIstd(compoundRow))
                            {
                                foreach (QuantitationDataSet.CalibrationRow calibrationRow in CommandContext.MethodDataSet.GetCalibrationRows())
                                {
                                    // Matching compares the sample's data file name with the file
                                    // part of CalibrationSTDPathName. There is no break, so with
                                    // several matches the last one wins.
                                    if (compoundRow.CompoundID == calibrationRow.CompoundID
                                        && !calibrationRow.IsCalibrationSTDPathNameNull()
                                        && sampleRow.DataFileName == Path.GetFileName(calibrationRow.CalibrationSTDPathName))
                                    {
                                        compoundRow.ISTDConcentration = calibrationRow.LevelConcentration;
                                    }
                                }
                            }
                        }
                    }

                    foreach (QuantitationDataSet.TargetCompoundRow compoundRow in this.GetTargetCompoundRows())
                    {
                        // Compounds with no related ISTD, and ISTDs themselves, keep their current
                        // value.
                        QuantitationDataSet.TargetCompoundRow istdCompoundRow = this.FindRelatedISTDCompoundRow(compoundRow);
                        if (!IsIstd(compoundRow) && istdCompoundRow != null)
                        {
                            compoundRow.ISTDConcentration = istdCompoundRow.ISTDConcentration;
                        }
                    }                                       
                }
                finally
                {
                    this.ColumnEventsDisabled = false;
                }
            }
        }

        /// <summary>
        /// A null flag counts as not an ISTD.
        /// </summary>
        private bool IsIstd(ITargetCompoundRow compoundRow)
        {
            return !compoundRow.IsISTDFlagNull() && compoundRow.ISTDFlag;
        }

        /// <summary>
        /// Puts saved user edits back onto the merged rows. Integration settings return only when
        /// they were flagged as changed, while annotation and approval are always restored. A null
        /// annotation is written as null and a null approval as false.
        /// </summary>
        private void RestoreEditedParametersInBatchMethodDataSet(QuantitationDataSet.BatchRow sampleRow, QuantitationDataSet editedDS)
        {
            if (editedDS != null)
            {
                try
                {
                    this.ColumnEventsDisabled = true;

                    foreach (QuantitationDataSet.TargetCompoundRow editedRow in editedDS.TargetCompound.Rows)
                    {
                        QuantitationDataSet.TargetCompoundRow targetRow = this.TargetCompound.FindByBatchIDSampleIDCompoundID(sampleRow.BatchID, editedRow.SampleID, editedRow.CompoundID);
                        if (targetRow != null)
                        {
                            // Restores the integrator, the parameters and the flag together, so
                            // the row stays marked as user-modified.
                            if (editedRow.IntegrationParametersModified)
                            {
                                targetRow.Integrator = editedRow.Integrator;
                                targetRow.IntegrationParameters = editedRow.IsIntegrationParametersNull() ? null : editedRow.IntegrationParameters;
                                targetRow.IntegrationParametersModified = true;
                            }

                            targetRow.UserAnnotation = editedRow.IsUserAnnotationNull() ? null : editedRow.UserAnnotation;
                            // A null approval is written as false, not null.
                            targetRow.CompoundApproved = !editedRow.IsCompoundApprovedNull() && editedRow.CompoundApproved;
                        }
                    }

                    // Qualifier parameters return when either the qualifier or its parent compound
                    // was flagged, so a compound-level edit also brings back its qualifiers'
                    // settings.
                    foreach (QuantitationDataSet.TargetQualifierRow editedRow in editedDS.TargetQualifier.Rows)
                    {
                        QuantitationDataSet.TargetQualifierRow targetRow = this.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(sampleRow.BatchID, editedRow.SampleID, editedRow.CompoundID, editedRow.QualifierID);  
                        if (targetRow != null)
                        {
                            // The parent is looked up inside the copy data set, and may be null
                            // when only the qualifier was copied; the null test covers that case.
                            if (editedRow.IntegrationParametersModified ||
                                (editedRow.TargetCompoundRowParent != null && editedRow.TargetCompoundRowParent.IntegrationParametersModified))
                            {
                                targetRow.IntegrationParameters = editedRow.IsIntegrationParametersNull() ? null : editedRow.IntegrationParameters;
                            }
                        }
                    }
                }
                finally
                {
                    this.ColumnEventsDisabled = false;
                }
            }
        }

        /// <summary>
        /// Picks the sample to act as a batch's method source. It searches calibration, QC and CC
        /// samples first, then plain samples, then any sample of the batch. It returns null when no
        /// sample of the batch has compound rows.
        /// </summary>
        public QuantitationDataSet.BatchRow GetMethodSample(short batchId)
        {
            QuantitationDataSet.BatchRow sampleRow = null;
            // SampleType is compared as stored text: 'Calibration', 'QC' and 'CC' form the first
            // group.
            QuantitationDataSet.BatchRow[] sampleRows = this.Batch.Select("BatchID=" + batchId + " AND (SampleType='Calibration' OR SampleType='QC' OR SampleType='CC')") as QuantitationDataSet.BatchRow[];
            sampleRow = this.GetMethodSample(sampleRows);
            if (sampleRow == null)
            {
                sampleRows = this.Batch.Select("BatchID=" + batchId + " AND SampleType='Sample'") as QuantitationDataSet.BatchRow[];
                sampleRow = this.GetMethodSample(sampleRows);
                if (sampleRow == null)
                {
                    // The last search has no type filter, so samples of any other type are only
                    // picked when no earlier group has a sample with compounds.
                    sampleRows = this.Batch.Select("BatchID=" + batchId) as QuantitationDataSet.BatchRow[];
                    sampleRow = this.GetMethodSample(sampleRows);
                }
            }
            return sampleRow;
        }

        /// <summary>
        /// Within one group, the candidate nearest the end of the array that has at least one
        /// compound row wins.
        /// </summary>
        private QuantitationDataSet.BatchRow GetMethodSample(QuantitationDataSet.BatchRow[] candidateSampleRows)
        {
            QuantitationDataSet.BatchRow sampleRow = null;
            for (int i = candidateSampleRows.Length - 1; i >= 0; i--)
            {
                QuantitationDataSet.BatchRow row = candidateSampleRows[i];
                QuantitationDataSet.TargetCompoundRow[] compoundRows = row.GetTargetCompoundRows();
                if (compoundRows.Length > 0)
                {
                    sampleRow = row;
                    break;
                }
            }

            return sampleRow;
        }

        /// <summary>
        /// Adds newly imported rows to the batch table and numbers every row, old and new, from 0
        /// by acquisition date. Rows without a date come first, in their current order. New rows
        /// get their final id before they are added to the table, and the batch of the first new
        /// row is marked dirty even if this fails.
        /// </summary>
        public void AddSamplesSortByAcqDate(QuantitationDataSet.BatchRow[] addedSampleRows)
        {
            try
            {
                List<QuantitationDataSet.BatchRow> tmpAddedRows = new List<QuantitationDataSet.BatchRow>(addedSampleRows);

                // The size counts every row of the Batch table, rows of other open batches
                // included, plus the new rows.
                int batchSize = this.Batch.Rows.Count + tmpAddedRows.Count;
                List<QuantitationDataSet.BatchRow> batchRows = new List<QuantitationDataSet.BatchRow>(batchSize);

                QuantitationDataSet.BatchRow[] oldBatchRows = Batch.Select() as QuantitationDataSet.BatchRow[];
                batchRows.AddRange(oldBatchRows);
                batchRows.AddRange(addedSampleRows);

                // The limit is 16383, half of Int16.MaxValue; 16383 or more rows are refused.
                short limit = (short)(Int16.MaxValue / 2);
                if (batchSize >= limit)
                {
                    throw new ApplicationCommandException(string.Format(ExceptionMessages.TooManySamples, batchSize, limit));
                }

                // Assign temporary IDs to the rows.
                List<short> sampleIdList = new List<short>(batchRows.Count);
                // Tracks every id in use, so a temporary id never collides with a current one.
                foreach (QuantitationDataSet.BatchRow row in batchRows)
                {
                    sampleIdList.Add(row.SampleID);
                }
                // Each row is first moved to the smallest free id at or above batchSize. For
                // existing ids 0 and 1 plus one new row with id 0, batchSize is 3, and the rows
                // move to 3, 4 and 5, which leaves 0 to 2 free for the final numbering.
                foreach (QuantitationDataSet.BatchRow addedSampleRow in batchRows)
                {
                    // The search starts at batchSize, which no final id can reach, because final
                    // ids run from 0 to batchSize-1.
                    for (short sampleId = (short)batchSize; sampleId < Int16.MaxValue; sampleId++)
                    {
                        if (!sampleIdList.Contains(sampleId))
                        {
                            sampleIdList.Remove(addedSampleRow.SampleID);
                            sampleIdList.Add(sampleId);
                            this.AssignSampleID(addedSampleRow, sampleId);
                            break;
                        }
                    }
                }

                // Sort the rows by acquisition date.
                List<QuantitationDataSet.BatchRow> sortedBatchRows = new List<QuantitationDataSet.BatchRow>(batchSize);
                // Rows with no acquisition date are kept apart so they can be placed first.
                List<QuantitationDataSet.BatchRow> zeroDateRows = new List<QuantitationDataSet.BatchRow>();
                // Old rows come before new rows in batchRows, and that order is kept among the
                // undated rows.
                foreach (QuantitationDataSet.BatchRow sampleRow in batchRows)
                {
                    if (!sampleRow.IsAcqDateTimeNull())
                    {
                        sortedBatchRows.Add(sampleRow);
                    }
                    else
                    {
                        zeroDateRows.Add(sampleRow);
                    }
                }
                // List.Sort is not stable, so rows with equal acquisition times may come out in
                // either order.
                sortedBatchRows.Sort(new SampleComparer());
                // Reassign sample IDs according to the order of samples.
                QuantitationDataSet.BatchRow[] batchAry = new QuantitationDataSet.BatchRow[batchSize];
                // Undated rows fill the first slots and the sorted dated rows follow. Old row A at
                // 10:00, old row B undated and new row C at 09:00 end up as B=0, C=1, A=2.
                short sIndex = 0;
                foreach (QuantitationDataSet.BatchRow sampleRow in zeroDateRows)
                {
                    batchAry[sIndex++] = sampleRow;
                }
                foreach (QuantitationDataSet.BatchRow sampleRow in sortedBatchRows)
                {
                    batchAry[sIndex++] = sampleRow;
                }
                short nRows = (short)batchSize;
                for (sIndex = 0; sIndex < nRows; sIndex++)
                {
                    QuantitationDataSet.BatchRow row = batchAry[sIndex];

                    // Rows already in the table are renumbered through AssignSampleID; new rows
                    // get the id directly and are added to the table only now.
                    if (!tmpAddedRows.Contains(row))
                    {
                        this.AssignSampleID(row, sIndex);
                    }
                    else
                    {
                        row.SampleID = sIndex;
                        this.Batch.AddBatchRow(row);
                    }
                }
            }
            finally
            {
                // Marks only the batch of the first new row; an empty array marks nothing, though
                // the existing rows were renumbered.
                if (addedSampleRows.Length > 0)
                {
                    this.BatchFiles[addedSampleRows[0].BatchID].SetDirty(true);
                }
            }
        }

        /// <summary>
        /// Returns the lowest sample id not used in the batch, for example 2 when 0, 1 and 3 are
        /// taken.
        /// </summary>
        internal short GetNewSampleId(short batchId)
        {
            for (short sampleId = 0; sampleId<Int16.MaxValue; sampleId++)
            {
                if (null == this.Batch.FindByBatchIDSampleID(batchId, sampleId))
                {
                    return sampleId;
                }
            }
            // Reached only when every id from 0 to 32766 is in use.
            throw new ApplicationException();
        }

        /// <summary>
        /// Defaults to scaling from the lowest calibration response.
        /// </summary>
        public double GetFixedYScaleForChromatogram(short batchId, short sampleId, short compoundId)
        {
            return this.GetFixedYScaleForChromatogram(batchId, sampleId, compoundId, true);
        }

        public double GetFixedYScaleForChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            return this.GetFixedYScaleForChromatogram(compoundRow, true);
        }

        /// <summary>
        /// Looks up the compound row by its full key; an unknown key throws instead of returning a
        /// scale.
        /// </summary>
        public double GetFixedYScaleForChromatogram(short batchId, short sampleId, short compoundId, bool useLowestCalLevel)
        {
            QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)this.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
            if (null == compoundRow)
            {
                throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
            }

            return this.GetFixedYScaleForChromatogram(compoundRow, useLowestCalLevel);
        }

        /// <summary>
        /// Works out a fixed chromatogram Y maximum for a compound from its reference sample's
        /// calibration levels, taking the lowest or the highest enabled response. A
        /// height-quantitated compound uses that response directly. Otherwise the area is turned
        /// into a height with the batch's height-to-area ratio: a lowest area of 2000 with a ratio
        /// of 0.1 gives 200.
        /// </summary>
        public double GetFixedYScaleForChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow, bool useLowestCalLevel)
        {
            // Find the highest response at the calibration level for the target compound.
            QuantitationDataSet.CalibrationRow[] calRows = (QuantitationDataSet.CalibrationRow[])
                this.Calibration.Select("BatchID=" + compoundRow.BatchID + " AND SampleID=" + compoundRow.BatchRowParent.CalibrationReferenceSampleID + " AND CompoundID=" + compoundRow.CompoundID);
            // Both helpers skip levels that are disabled or have no response; the highest search
            // throws when none is left, and the lowest does too unless there are no calibration
            // rows at all.
            double maxAreaInCalLevel = useLowestCalLevel ? FindLowestCalResponse(calRows) : FindHighestCalResponse(calRows);

            double yMax = 0;
            // A null QuantitateByHeight counts as quantitating by area.
            if (!compoundRow.IsQuantitateByHeightNull() && compoundRow.QuantitateByHeight)
            {
                yMax = maxAreaInCalLevel;
            }
            else
            {
                // If it's by area and the current compound is not identified, the Y scale is based on the detection limit (area).
                // Note: or the peak should be based on the peak-height:area ratio in the calitration levels?                
                double heightAreaRatio = this.EstimatePeakHeightAreaRatio(compoundRow.CompoundID);

                // When no sample has a peak with a positive area, the ratio is NaN and so is the
                // result.
                yMax = maxAreaInCalLevel * heightAreaRatio;
            }
            return yMax;
        }

        /// <summary>
        /// Largest response among enabled levels that have one; throws when no level qualifies,
        /// including for an empty array.
        /// </summary>
        private static double FindHighestCalResponse(QuantitationDataSet.CalibrationRow[] calRows)
        {
            double maxResp = double.MinValue;
            foreach (QuantitationDataSet.CalibrationRow row in calRows)
            {
                if (!row.IsLevelResponseNull() && row.LevelEnable && row.LevelResponse > maxResp)
                {
                    maxResp = row.LevelResponse;
                }
            }

            if (maxResp == double.MinValue)
            {
                throw new ApplicationCommandException(ExceptionMessages.FailedToFindFixedYScale);
            }

            return maxResp;
        }

        /// <summary>
        /// Smallest response among enabled levels that have one. For levels 500 (enabled), 100
        /// (disabled) and 300 (enabled) it returns 300. A null or empty array returns
        /// double.MaxValue without throwing.
        /// </summary>
        private static double FindLowestCalResponse(QuantitationDataSet.CalibrationRow[] calRows)
        {
            double minResp = double.MaxValue;

            if (null != calRows && calRows.Length > 0)
            {
                foreach (QuantitationDataSet.CalibrationRow row in calRows)
                {
                    if (!row.IsLevelResponseNull() && row.LevelEnable && row.LevelResponse < minResp)
                    {
                        minResp = row.LevelResponse;
                    }
                }

                // Rows exist but none qualified, so there is no usable scale.
                if (minResp == double.MaxValue)
                {
                    throw new ApplicationCommandException(ExceptionMessages.FailedToFindFixedYScale);
                }
            }

            return minResp;
        }

        /// <summary>
        /// Returns the height-to-area ratio of the primary peak with the largest area for this
        /// compound across every sample in the Batch table, not the largest ratio. Areas 1000
        /// (height 80) and 4000 (height 200) give 200/4000 = 0.05. The result is NaN when no peak
        /// has a positive area.
        /// </summary>
        private double EstimatePeakHeightAreaRatio(short compoundId)
        {
            double maxArea = 0;
            double heightForMaxArea = 0;
            // Let's find the high height:area ratio

            QuantitationDataSet.BatchRow[] sampleRows = this.Batch.Select() as QuantitationDataSet.BatchRow[];
            // Every row of the Batch table is searched, so samples of other open batches take part
            // too.
            foreach (QuantitationDataSet.BatchRow sampleRow in sampleRows)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)this.TargetCompound.FindByBatchIDSampleIDCompoundID(
                    sampleRow.BatchID, sampleRow.SampleID, compoundId);

                QuantitationDataSet.PeakRow peakRow = this.FindPrimaryPeak(compoundRow);

                // Peaks missing area or height are skipped, and only a strictly larger area
                // replaces the current pick; ties keep the first peak found.
                if (peakRow != null && !peakRow.IsAreaNull() && !peakRow.IsHeightNull() && peakRow.Area > maxArea)
                {
                    maxArea = peakRow.Area;
                    heightForMaxArea = peakRow.Height;
                }
            }

            // NaN is the no-data result, and GetFixedYScaleForChromatogram passes it on.
            double heightAreaRatio = Double.NaN;
            if (maxArea > 0)
            {
                heightAreaRatio = heightForMaxArea / maxArea;
            }

            return heightAreaRatio;
        }

#region SampleComparer Class

        /// <summary>
        /// Orders sample rows by acquisition time, with rows that have no time placed before rows
        /// that have one.
        /// </summary>
        private class SampleComparer : IComparer<QuantitationDataSet.BatchRow>
        {
            #region IComparer<BatchRow> Members

            public int Compare(QuantitationDataSet.BatchRow x, QuantitationDataSet.BatchRow y)
            {
                int result = 0;
                // The same row instance compares equal without reading its date.
                if (x != y)
                {
                    if (!x.IsAcqDateTimeNull())
                    {
                        if (!y.IsAcqDateTimeNull())
                        {
                            result = x.AcqDateTime.CompareTo(y.AcqDateTime);
                        }
                        else
                        {
                            // x has a date and y does not, so x sorts after y.
                            result = 1;
                        }
                    }
                    else if (!y.IsAcqDateTimeNull())
                    {
                        // x has no date and y does, so x sorts before y; two undated rows compare
                        // equal.
                        result = -1;
                    }
                }

                return result;
            }

            #endregion
       }
#endregion SampleComparer Class

    }
}
