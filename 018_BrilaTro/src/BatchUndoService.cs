/*
 * Keeps an in-memory stack of undo snapshots, each one the whole batch zipped with one entry per
 * master list. WriteToUndo serializes the lists in parallel, zips them into a MemoryStream and
 * appends it. ReadFromUndo treats the newest snapshot as the current state: it drops that one and
 * rebuilds the batch from the one below it. The snapshot list is static and shared by every batch.
 * BatchPersisterService clears it on file save and load, then writes the first snapshot after a
 * load.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using AppSettings;
using MoreLinq;
using BrilaTro.Utils;
using SevenZip;

namespace BrilaTro
{
    public static class BatchUndoService
    {
        private const bool Use7Zip = false;
        /// <summary>
        /// Snapshots run oldest first, and the last entry is the state written by the latest
        /// WriteToUndo.
        /// </summary>
        private static readonly List<MemoryStream> _undoList = new List<MemoryStream>();

        #region Write

        /// <summary>
        /// Serializes like a file save but into memory, passing false to WriteToStream where file
        /// saves pass true. The primary indices and peak selection are stored first, so
        /// ReadFromUndo can restore the selection.
        /// </summary>
        public static void WriteToUndo(Batch batch)
        {
            batch.SetItemsSaveFlag(true);
            // Trims the list to its five newest snapshots before the new one is added. For
            // example, with six entries RemoveRange(0, 1) drops the oldest, and after the add
            // there are six again.
            if (_undoList.Count > 5)
            {
                _undoList.Take(_undoList.Count - 10).ForEach(s => s.Close());
                _undoList.RemoveRange(0, _undoList.Count - 5);
            }
            MemoryStream memoryStream = new MemoryStream();
            Stopwatch stopwatch = Stopwatch.StartNew();
            List<IItemList> masterLists = batch.MasterLists.ToList();
            masterLists.ForEach(l => l.ReIndexPrimary());
            batch.PeakList.StoreSelection();
            List<ListAndStream> listsAndStreams = masterLists.Select(list => new ListAndStream { List = list, Stream = new MemoryStream() }).ToList();
            Parallel.ForEach(listsAndStreams, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, i =>
            {
                i.List.ReIndex();
                i.List.WriteToStream(i.Stream, false);
                i.Stream.Position = 0;
            });
            stopwatch.Restart();
            WriteToZip(listsAndStreams, memoryStream);
            _undoList.Add(memoryStream);
            Logging.Logging.Debug($@"Batch added to undo list in {stopwatch.ElapsedMilliseconds}ms {memoryStream.Length / 1048576.0:F1}MB", "WriteToUndo");
            // Listeners hear about the new stack size before the batch is marked as saved to undo
            // and unmodified.
            batch.OnUndoStackChanged?.Invoke();
            batch.IsSavedToUndo = true;
            batch.ClearModified();
        }

        /// <summary>
        /// Snapshots are always written with System.IO.Compression, whatever the 7-Zip setting.
        /// </summary>
        private static void WriteToZip(List<ListAndStream> listsAndStreams, Stream archiveStream) => WriteWithNativeZip(listsAndStreams, archiveStream);

        private static void WriteWith7Zip(List<ListAndStream> listsAndStreams, Stream archiveStream)
        {
            SevenZipCompressor compressor = new SevenZipCompressor
            {
                CompressionLevel = SevenZip.CompressionLevel.Fast,
            };
            var files = new Dictionary<string, Stream>();
            foreach (ListAndStream ieAndStream in listsAndStreams)
            {
                files[ieAndStream.List.GetType().Name + ".tsv"] = ieAndStream.Stream;
            }
            compressor.CompressStreamDictionary(files, archiveStream);
            foreach (ListAndStream ieAndStream in listsAndStreams)
            {
                ieAndStream.Stream.Close();
            }
        }


        /// <summary>
        /// leaveOpen true keeps the target MemoryStream usable after the archive is disposed.
        /// Disposing the archive writes the zip directory into that stream.
        /// </summary>
        private static void WriteWithNativeZip(List<ListAndStream> listsAndStreams, Stream archiveStream)
        {
            using (var archive = new ZipArchive(archiveStream, ZipArchiveMode.Create, true))
            {
                foreach (var ie in listsAndStreams)
                {
                    var zap = archive.CreateEntry($"{ie.List.GetType().Name}.tsv", System.IO.Compression.CompressionLevel.Fastest);
                    using (var innerStream = zap.Open())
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
        /// Needs at least two snapshots. For example, with snapshots A, B and C, undo closes and
        /// drops C and loads B, leaving A and B, so B is the newest for the next undo.
        /// </summary>
        public static void ReadFromUndo(Batch batch)
        {
            if (_undoList.Count < 2) return;
            // Clearing happens only after the two-snapshot check, so with fewer snapshots the
            // batch is left untouched.
            batch.Clear();
            List<IItemList> masterLists = batch.MasterLists.ToList();
            Stopwatch stopwatch = Stopwatch.StartNew();
            MemoryStream stream = _undoList[_undoList.Count - 2];
            _undoList.Last().Close();
            _undoList.RemoveAt(_undoList.Count - 1);
            stream.Position = 0;
            // The copy is what the zip readers get, so the stored snapshot stream itself is never
            // handed to them and stays in the list for later undos.
            MemoryStream tempStream = new MemoryStream();
            stream.CopyTo(tempStream);
            tempStream.Position = 0;
            List<ListAndStream> listsAndStreams = masterLists.Select(list => new ListAndStream { List = list, Stream = new MemoryStream() }).ToList();
            var isRead = false;
            try
            {
                ReadWithNativeZip(tempStream, listsAndStreams);
                isRead = true;
                if (!isRead) ReadWith7Zip(tempStream, listsAndStreams);
            }
            catch
            {
                // If the native reader throws, the 7-Zip extractor is given the same copy.
                ReadWith7Zip(tempStream, listsAndStreams);
            }

            Parallel.ForEach(listsAndStreams, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, i =>
            {
                i.Stream.Position = 0;
                i.List.ReadFromStream(i.Stream);
                i.Stream.Close();
            });
            Logging.Logging.Debug($@"Batch loaded from undo list in {stopwatch.ElapsedMilliseconds}ms", "ReadFromUndo");
            stopwatch.Restart();
            // Relinking mirrors ReadFromZip, but without the sample-batch path rewrite. It also
            // adds CalculateRi on each sample before the selection is rebuilt.
            batch.SampleList.ForEach(s => s.DataPath = Path.Combine(batch.BatchPath, s.RelativePath.Replace('\\', Path.DirectorySeparatorChar)));
            masterLists.ForEach(b => b.ReReference());
            batch.ReferenceSample = batch.SampleList.FirstOrDefault(s => s.ReferenceSampleFromTsv);
            batch.PeakList
            .Where(p => p.Correlate == null).ToList()
            .ForEach(p => { p.Delete(); });
            batch.HitList.Where(h => h.LibEntry == null).ToList()
                .ForEach(h => { h.Delete(); });
            batch.ChromatogramList.ForEach(c => c.RereferencePreviousAndNext());
            batch.SampleList.ForEach(s => s.CalculateRi());
            batch.PeakList.RestoreSelection();
            batch.SampleList.SetSelection(batch.PeakList.Selection.Select(p => p.Chromatogram.Sample).Distinct());
            batch.SampleList.Current = batch.SampleList.Selection.FirstOrDefault() ?? batch.SampleList.FirstOrDefault();
            batch.Calculate();
            batch.QuantBatchForceReload();
            batch.InvokeChangeHandlers();
            batch.OnUndoStackChanged?.Invoke();
            batch.IsSavedToUndo = true;
            batch.ClearModified();
        }

        private static void ReadWith7Zip(MemoryStream tempStream, List<ListAndStream> listsAndStreams)
        {
            using (SevenZipExtractor extractor = new SevenZipExtractor(tempStream))
            {
                foreach (ArchiveFileInfo archiveFileInfo in extractor.ArchiveFileData)
                {
                    if (archiveFileInfo.IsDirectory) continue;
                    var shortFileName = Path.GetFileName(archiveFileInfo.FileName);
                    // Uses the same type-name matching as the file reader, but the streams are not
                    // emptied first.
                    var i = listsAndStreams.FirstOrDefault(t => shortFileName.Contains(t.List.GetType().Name));
                    extractor.ExtractFile(archiveFileInfo.Index, i.Stream);
                }
            }
        }

        private static void ReadWithNativeZip(MemoryStream tempStream, List<ListAndStream> listsAndStreams)
        {
            var archive = new ZipArchive(tempStream, ZipArchiveMode.Read);
            foreach (var entry in archive.Entries)
            {
                var shortFileName = Path.GetFileName(entry.FullName);
                // Entries whose file name contains no list's type name are skipped.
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
        #endregion

        public static bool CanUndo()
        {
            return _undoList.Count > 0;
        }

        public static int UndoSize()
        {
            return _undoList.Count;
        }

        /// <summary>
        /// BatchPersisterService calls this before each whole-batch save and load, so no snapshot
        /// crosses those.
        /// </summary>
        public static void ClearUndo()
        {
            _undoList.Clear();
        }
    }

}
