/*
 * Saves a batch as one compressed archive plus a separate info file, and loads it back. On save,
 * every master list is serialized in parallel into its own MemoryStream. The streams are packed
 * into a temp file, using 7-Zip or System.IO.Compression depending on the Use7Zip setting, and
 * that file is copied over the data file. A BatchInfo file then records counts and the latest log
 * entry. On load, archive entries are matched to lists by type name, parsed, and relinked, and
 * peaks and hits whose links could not be resolved are deleted. Saving and loading a whole batch
 * both clear the undo history held by BatchUndoService.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppSettings;
using AppSettingsCore;
using BrilaTro.Utils;
using SevenZip;

namespace BrilaTro
{
    public static class BatchPersisterService
    {
        #region Write

        /// <summary>
        /// Writes the whole batch under batchPath with the given name. Undo history is cleared
        /// first, so no snapshot taken before this save can be restored afterwards. Copy or
        /// info-file errors are logged and shown, not thrown, and the batch is then not marked saved.
        /// </summary>
        public static void WriteToFile(Batch batch, string batchPath, string name)
        {
            // Every item is flagged for saving here. The sample overload instead clears all flags
            // and then sets only that sample's dependents.
            batch.SetItemsSaveFlag(true);
            BatchUndoService.ClearUndo();
            batch.BatchPath = batchPath;
            batch.Name = name;
            FileInfo tsvFile = new FileInfo(BatchInfo.GetFullInfoFileName(batch.BatchPath, batch.Name));
            FileInfo dataFile = new FileInfo(BatchInfo.GetFullBatchFileName(batch.BatchPath, batch.Name));
            tsvFile.Directory.Create();
            Stopwatch stopwatch = Stopwatch.StartNew();
            List<IItemList> masterLists = batch.MasterLists.ToList();
            // Primary indices are rebuilt on every master list in one sequential pass before the
            // parallel writes start, so no list is serialized while another is still being
            // renumbered.
            masterLists.ForEach(l => l.ReIndexPrimary());
            // The peak selection is stored into the peaks before serialization, so ReadFromFile
            // can bring it back with RestoreSelection.
            batch.PeakList.StoreSelection();
            List<ListAndStream> listsAndStreams = masterLists.Select(list => new ListAndStream { List = list, Stream = new MemoryStream() }).ToList();
            // Each list writes into its own MemoryStream, so lists can be serialized in parallel
            // without sharing a stream. Each stream is rewound to 0 so the archive writers copy it
            // from the start.
            Parallel.ForEach(listsAndStreams, AppSettings.Instance.Common.ComputingSettings.ParallelOptions,i =>
            {
                i.List.ReIndex();
                i.List.WriteToStream(i.Stream, true);
                i.Stream.Position = 0;
            });
            // The stopwatch is restarted here, so the logged time covers archiving, copying and
            // the info file but not serialization.
            stopwatch.Restart();
            string tempFile = Path.GetTempFileName();
            // Path.GetTempFileName creates an empty file, and ZipFile.Open in Create mode fails on
            // an existing file, so the file is deleted and the writer creates it fresh. WriteToZip
            // sits outside the try below, so its exceptions reach the caller.
            File.Delete(tempFile);
            WriteToZip(listsAndStreams, tempFile);
            try
            {
                // The old info file is removed before the data file is overwritten, and a new one
                // is written only after the copy has succeeded.
                if (tsvFile.Exists)
                {
                    tsvFile.Delete();
                }
                // The archive is completed in the temp file first and only then copied over the
                // data file with overwrite on.
                File.Copy(tempFile, dataFile.FullName, true);
                File.Delete(tempFile);
                BatchInfo batchInfo = new BatchInfo(batch.BatchPath, batch.Name);
                // Save metadata comes from the log entry with the latest Time. With no log
                // entries, Last throws, and the catch below reports it.
                Log lastLog = batch.LogList.GetLogs().OrderBy(l => l.Time).Last();
                batchInfo.LastComment = lastLog.Comment;
                batchInfo.LastUser = lastLog.User;
                batchInfo.LastSaved = lastLog.Time;
                batchInfo.SampleCount = batch.SampleList.Count;
                batchInfo.PeakCount = batch.PeakList.Count;
                batchInfo.SaveToFile(tsvFile);
                tsvFile = new FileInfo(BatchInfo.GetFullInfoFileName(batch.BatchPath, batch.Name));
                // Size in MB is bytes divided by 1048576; for example, a 3,145,728-byte data file
                // logs 3.0MB.
                Logging.Logging.Debug($@"Batch saved in {stopwatch.ElapsedMilliseconds}ms {dataFile.Length / 1048576.0:F1}MB", "WriteToFile");
                // Saved and unmodified state is set only on success, so a failure leaves the
                // modified state as it was.
                batch.IsSavedToFile = true;
                batch.ClearModified();
            }
            catch (Exception e)
            {
                var msg = "Failed saving batch " + e.Message;
                Logging.Logging.Debug(msg, "WriteToFile");
                MessageBoxEx.Show(Form.ActiveForm, msg, ProductNameService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves one sample as its own single-sample batch, using the sample's FullDotDFileName as
        /// batch path and BatchInfo.SampleBatchName for the file names. Unlike the batch overload,
        /// it leaves undo history, IsSavedToFile and the modified state alone. Every failure here,
        /// including archiving, is logged and shown rather than thrown.
        /// </summary>
        public static void WriteToFile(Sample sample)
        {
            List<IItemList> masterLists = sample.Batch.MasterLists;
            // All save flags are cleared first, then SetDependentsSaveFlag sets them again only on
            // items tied to this sample.
            sample.Batch.SetItemsSaveFlag(false);
            sample.SetDependentsSaveFlag();
            sample.Batch.ReIndexPrimary();
            var oldRelPath = sample.RelativePath;
            try
            {
                Stopwatch stopwatch = Stopwatch.StartNew();
                // The relative path is changed only for the duration of the save and is restored
                // in finally. A sample whose file extension is .sirslt, in any letter case, gets
                // @"..\..", and any other sample gets "..".
                sample.RelativePath = string.Equals(sample.FileNameExtension, ".sirslt", StringComparison.OrdinalIgnoreCase) ? @"..\.." : "..";
                List<ListAndStream> listsAndStreams = masterLists.Select(list => new ListAndStream { List = list, Stream = new MemoryStream() }).ToList();
                Parallel.ForEach(listsAndStreams, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, i =>
                {
                    i.List.ReIndex();
                    i.List.WriteToStream(i.Stream, true);
                    i.Stream.Position = 0;
                });
                BatchInfo batchInfo = new BatchInfo(sample.DataFile.FullDotDFileName, BatchInfo.SampleBatchName);
                FileInfo tsvFile = new FileInfo(BatchInfo.GetFullInfoFileName(sample.DataFile.FullDotDFileName, BatchInfo.SampleBatchName));
                FileInfo dataFile = new FileInfo(BatchInfo.GetFullBatchFileName(sample.DataFile.FullDotDFileName, BatchInfo.SampleBatchName));
                tsvFile.Directory.Create();
                // The temp file is handled as in the batch overload: created, deleted, then built
                // again by the archive writer.
                string tempFile = Path.GetTempFileName();
                File.Delete(tempFile);
                WriteToZip(listsAndStreams, tempFile);
                File.Copy(tempFile, dataFile.FullName, true);
                File.Delete(tempFile);
                // Name is set to the sample's own batch name after construction, while the file
                // names above use SampleBatchName.
                batchInfo.Name = sample.BatchName;
                Log lastLog = sample.Batch.LogList.GetLogs().OrderBy(l => l.Time).Last();
                batchInfo.LastComment = lastLog.Comment;
                batchInfo.SampleName = sample.SampleName;
                batchInfo.Acquired = sample.AcqDateTime;
                batchInfo.Method = sample.AcqMethod;
                batchInfo.OperatorName = sample.OperatorName;
                batchInfo.Instrument = sample.Instrument;
                batchInfo.LastUser = lastLog.User;
                batchInfo.LastSaved = lastLog.Time;
                batchInfo.SampleCount = 1;
                // Only flagged peaks are counted; for example, 40 flagged peaks out of 500 give a
                // PeakCount of 40.
                batchInfo.PeakCount = sample.Batch.PeakList.Count(p => p.SaveFlag);
                batchInfo.SaveToFile(tsvFile);
                Logging.Logging.Debug($@"Batch saved in {stopwatch.ElapsedMilliseconds}ms {dataFile.Length / 1048576.0:F1}MB", "WriteToFile");
            }
            catch (Exception e)
            {
                var msg = "Failed saving batch " + e.Message;
                Logging.Logging.Debug(msg, "WriteToFile");
                MessageBoxEx.Show(Form.ActiveForm, msg, ProductNameService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on both success and failure, so the sample always gets its original
                // relative path back.
                sample.RelativePath = oldRelPath;
            }
        }

        /// <summary>
        /// The archive format follows the Use7Zip setting. ReadFromZip tries both formats whatever
        /// the setting, so a file written under either setting can be loaded.
        /// </summary>
        private static void WriteToZip(List<ListAndStream> listsAndStreams, string tempFile)
        {
            if (AppSettings.Instance.Common.ComputingSettings.Use7Zip) WriteWith7Zip(listsAndStreams, tempFile);
            else WriteWithNativeZip(listsAndStreams, tempFile);
        }

        /// <summary>
        /// Builds a .7z archive in the temp file. Entries are keyed by list type name plus .tsv, so
        /// two lists of the same type would leave only the last stream in the dictionary. Streams
        /// are closed only after compression has read them.
        /// </summary>
        private static void WriteWith7Zip(List<ListAndStream> listsAndStreams, string tempFile)
        {
            SevenZipCompressor compressor = new SevenZipCompressor
            {
                CompressionLevel = SevenZip.CompressionLevel.Fast,
                ArchiveFormat = OutArchiveFormat.SevenZip,
            };
            var files = new Dictionary<string, Stream>();
            foreach (ListAndStream ieAndStream in listsAndStreams)
            {
                files[$"{ieAndStream.List.GetType().Name}.tsv"] = ieAndStream.Stream;
            }
            compressor.CompressStreamDictionary(files, tempFile);
            foreach (ListAndStream ieAndStream in listsAndStreams)
            {
                ieAndStream.Stream.Close();
            }
        }

        /// <summary>
        /// Builds a standard zip at Fastest level, written out when the archive is disposed at the
        /// end of the using block. Each stream is rewound, copied into its entry, then closed.
        /// </summary>
        private static void WriteWithNativeZip(List<ListAndStream> listsAndStreams, string tempFile)
        {
            using (var archive = ZipFile.Open(tempFile, ZipArchiveMode.Create))
            {
                foreach (var ie in listsAndStreams)
                {
                    var zap = archive.CreateEntry($"{ie.List.GetType().Name}.tsv", System.IO.Compression.CompressionLevel.Fastest);
                    using (Stream innerStream = zap.Open())
                    {
                        ie.Stream.Seek(0, SeekOrigin.Begin);
                        ie.Stream.CopyTo(innerStream);
                        ie.Stream.Close();
                    }
                }
            }
        }

        #endregion


        #region Read

        /// <summary>
        /// Loads the batch, then rebuilds selection, current sample and derived values. If there is
        /// no readable data file, it returns with only the path and name changed. Undo history is cleared
        /// either way, and after a load the first undo snapshot holds the loaded state.
        /// </summary>
        public static void ReadFromFile(Batch batch, string batchPath, string name)
        {
            BatchUndoService.ClearUndo();
            // Returns before any rebuild when the file is missing or unreadable. By then
            // ReadFromZip has already set BatchPath and Name.
            if (!ReadFromZip(batch, batchPath, name, true)) return;
            batch.PeakList.RestoreSelection();
            // Sample selection is derived from the restored peaks. For example, three selected
            // peaks from two samples select those two samples, each once because of Distinct.
            batch.SampleList.SetSelection(batch.PeakList.Selection.Select(p => p.Chromatogram.Sample).Distinct());
            // Current becomes the first selected sample, else the first sample, else null when the
            // batch has no samples.
            batch.SampleList.Current = batch.SampleList.Selection.FirstOrDefault() ?? batch.SampleList.FirstOrDefault();
            batch.Calculate();
            batch.InvokeChangeHandlers();
            batch.QuantBatchForceReload();
            batch.IsSavedToFile = true;
            batch.ClearModified();
            BatchUndoService.WriteToUndo(batch);
        }

        /// <summary>
        /// Loads and relinks the lists like ReadFromFile, but skips selection, calculation, change
        /// handlers and undo history, and ignores whether the read worked. With doParallel false,
        /// lists are parsed one after another.
        /// </summary>
        public static void JustReadFromFile(Batch batch, string batchPath, string name, bool doParallel = true)
        {
            ReadFromZip(batch, batchPath, name, doParallel);
        }



        /// <summary>
        /// Returns false when the data file is missing or cannot be read. Read failures are logged,
        /// not thrown.
        /// </summary>
        private static bool ReadFromZip(Batch batch, string batchPath, string name, bool doParallel)
        {
            // Path and name are set even if the file turns out to be missing. The DataPath step
            // below relies on BatchPath.
            batch.BatchPath = batchPath;
            batch.Name = name;
            FileInfo dataFile = new FileInfo(BatchInfo.GetFullBatchFileName(batchPath, name));
            if (!dataFile.Exists) return false;
            Stopwatch stopwatch = Stopwatch.StartNew();
            List<IItemList> masterLists = batch.MasterLists.ToList();
            // Each master list gets an empty MemoryStream, which the extractors fill with that
            // list's entry.
            List<ListAndStream> listsAndStreams = masterLists.Select(list => new ListAndStream { List = list, Stream = new MemoryStream() }).ToList();
            var isRead = false;
            
            // Read order is as follows. With Use7Zip off, one native zip attempt comes first. Then
            // up to three 7-Zip attempts follow, then one more 7-Zip attempt, and if that fails, a
            // final native attempt. A zip file read with the setting on is therefore reached only
            // after four failed 7-Zip tries.
            if (!AppSettings.Instance.Common.ComputingSettings.Use7Zip)
            {
                try
                {
                    ReadWithNativeZip(dataFile, listsAndStreams);
                    isRead = true;
                }
                catch (Exception ex)
                {
                    Logging.Logging.Debug(batch.FolderAndName, "ReadFromZip");
                    Logging.Logging.Exception(ex, "ReadFromZip");
                }
            }
            if (!isRead)
            {
                for (var i = 0; i < 3; i++)
                {
                    try
                    {
                        ReadWith7Zip(dataFile, listsAndStreams);
                        isRead = true;
                    }
                    catch (Exception ex)
                    {
                        Logging.Logging.Debug(batch.FolderAndName, "ReadFromZip");
                        Logging.Logging.Exception(ex, "ReadFromZip");
                        // The pause grows with each attempt: 0, 5 and 10 ms for i = 0, 1 and 2.
                        Thread.Sleep(5 * i);
                        continue;
                    }
                    break;
                }

                if (!isRead)
                {
                    try
                    {
                        ReadWith7Zip(dataFile, listsAndStreams);
                        isRead = true;
                    }
                    catch (Exception ex)
                    {
                        Logging.Logging.Debug(batch.FolderAndName, "ReadFromZip");
                        Logging.Logging.Exception(ex, "ReadFromZip");
                        try
                        {
                            ReadWithNativeZip(dataFile, listsAndStreams);
                            isRead = true;
                        }
                        catch (Exception ex1)
                        {
                            Logging.Logging.Debug(batch.FolderAndName, "ReadFromZip");
                            Logging.Logging.Exception(ex1, "ReadFromZip");
                        }
                    }
                }
            }
            // When no reader succeeded, nothing has been parsed yet, so the batch's lists are
            // untouched.
            if (!isRead) return false;
            // Extraction leaves each stream positioned at its end, so each one is rewound before
            // parsing. Each list parses only its own stream, which is what allows the parallel
            // branch.
            if (doParallel)
            {
                Parallel.ForEach(listsAndStreams, AppSettings.Instance.Common.ComputingSettings.ParallelOptions,
                    i =>
                    {
                        i.Stream.Position = 0;
                        i.List.ReadFromStream(i.Stream);
                        i.Stream.Close();
                    });
            }
            else
            {
                listsAndStreams.ForEach(i =>
                {
                    i.Stream.Position = 0;
                    i.List.ReadFromStream(i.Stream);
                    i.Stream.Close();
                });
            }

            batch.SampleList.ForEach(s =>
            {
                // Applies to a sample batch stored in a .d folder whose parent folder is a .sirslt
                // folder. There a stored relative path of ".." becomes @"..\.."; for example, a
                // batch path ending in A.sirslt\B.d.
                if (string.Equals(batch.Name, BatchInfo.SampleBatchName, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(Path.GetExtension(batchPath), ".d", StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(Path.GetExtension(Path.GetDirectoryName(batchPath)), ".sirslt", StringComparison.OrdinalIgnoreCase) &&
                    s.RelativePath == "..") s.RelativePath = @"..\..";
                // DataPath is BatchPath combined with the relative path, with backslashes turned
                // into the platform separator. When RelativePath is null, DataPath is BatchPath
                // itself.
                s.DataPath = s.RelativePath == null ? batch.BatchPath : Path.Combine(batch.BatchPath, s.RelativePath.Replace('\\', Path.DirectorySeparatorChar));
            });
            // Relinking runs only after every list has been parsed, so no list relinks against one
            // that is still loading.
            masterLists.ForEach(b => b.ReReference());
            batch.ReferenceSample = batch.SampleList.FirstOrDefault(s => s.ReferenceSampleFromTsv);
            // Peaks still without a Correlate and hits without a LibEntry after relinking are
            // deleted. ToList takes a copy first, so deletion runs over a fixed set.
            batch.PeakList
            .Where(p => p.Correlate == null).ToList()
            .ForEach(p => { p.Delete(); });
            batch.HitList.Where(h => h.LibEntry == null).ToList()
                .ForEach(h => { h.Delete(); });
            // Previous and next chromatogram links are rebuilt after the deletions above.
            batch.ChromatogramList.ForEach(c => c.RereferencePreviousAndNext());
            Logging.Logging.Debug($@"Batch loaded from file in {stopwatch.ElapsedMilliseconds}ms {dataFile.Length / 1048576.0:F1}MB", "ReadFromZip");
            return true;
        }

        private static void ReadWith7Zip(FileInfo fileInfo, List<ListAndStream> listsAndStreams)
        {
            // Streams are emptied first, so a retry after a failed or partial attempt does not
            // append to earlier data.
            listsAndStreams.ForEach(t => t.Stream.SetLength(0));
            using (SevenZipExtractor extractor = new SevenZipExtractor(fileInfo.FullName))
            {
                foreach (ArchiveFileInfo archiveFileInfo in extractor.ArchiveFileData)
                {
                    if (archiveFileInfo.IsDirectory) continue;
                    var shortFileName = Path.GetFileName(archiveFileInfo.FileName);
                    // The first list in master-list order whose type name occurs anywhere in the
                    // entry's file name receives the entry. Entries that match no list are
                    // skipped.
                    var i = listsAndStreams.FirstOrDefault(t => shortFileName.Contains(t.List.GetType().Name));
                    if (i != null) extractor.ExtractFile(archiveFileInfo.Index, i.Stream);
                }
            }
        }

        /// <summary>
        /// Uses the same emptying and name matching as the 7-Zip reader. A directory entry's file
        /// name is empty and so matches no list.
        /// </summary>
        private static void ReadWithNativeZip(FileInfo fileInfo, List<ListAndStream> listsAndStreams)
        {
            listsAndStreams.ForEach(t => t.Stream.SetLength(0));
            using (var archive = ZipFile.OpenRead(fileInfo.FullName))
            {
                foreach (var entry in archive.Entries)
                {
                    var shortFileName = Path.GetFileName(entry.FullName);
                    var listAndStream = listsAndStreams.FirstOrDefault(t => shortFileName.Contains(t.List.GetType().Name));
                    if (listAndStream != null)
                    {
                        using (var stream = entry.Open())
                        {
                            stream.CopyTo(listAndStream.Stream);
                        }
                    }
                }
            }
        }
        #endregion
    }

}
