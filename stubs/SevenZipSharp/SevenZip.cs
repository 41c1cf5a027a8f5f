// Stands in for the SevenZipSharp wrapper around the native 7z library (not available here).
// Only the members the batch persister calls; the archives it writes and reads are plain zip files.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace SevenZip
{
    public enum CompressionLevel { None, Fast, Low, Normal, High, Ultra }

    public enum OutArchiveFormat { SevenZip, Zip }

    public struct ArchiveFileInfo
    {
        public int Index { get; set; }
        public string FileName { get; set; }
        public bool IsDirectory { get; set; }
    }

    public class SevenZipCompressor
    {
        public CompressionLevel CompressionLevel { get; set; } = CompressionLevel.Normal;
        public OutArchiveFormat ArchiveFormat { get; set; } = OutArchiveFormat.SevenZip;

        public void CompressStreamDictionary(IDictionary<string, Stream> streams, string archiveName)
        {
            using (var file = File.Create(archiveName)) CompressStreamDictionary(streams, file);
        }

        public void CompressStreamDictionary(IDictionary<string, Stream> streams, Stream archiveStream)
        {
            // Only three zip levels are used here. None gives NoCompression, Fast and Low give
            // Fastest, and Normal, High and Ultra all give Optimal. So High and Ultra compress no
            // harder than Normal, unlike the native 7z library, where each level changes the
            // compression.
            var level = CompressionLevel == CompressionLevel.None ? System.IO.Compression.CompressionLevel.NoCompression
                : CompressionLevel <= CompressionLevel.Low ? System.IO.Compression.CompressionLevel.Fastest : System.IO.Compression.CompressionLevel.Optimal;
            using (var archive = new ZipArchive(archiveStream, ZipArchiveMode.Create, true))
            {
                foreach (var pair in streams)
                {
                    using (var entry = archive.CreateEntry(pair.Key, level).Open())
                    {
                        if (pair.Value.CanSeek) pair.Value.Position = 0;
                        pair.Value.CopyTo(entry);
                    }
                }
            }
        }
    }

    public class SevenZipExtractor : IDisposable
    {
        private readonly ZipArchive _archive;

        public SevenZipExtractor(string archiveFullName) : this(File.OpenRead(archiveFullName), false) { }

        public SevenZipExtractor(Stream archiveStream) : this(archiveStream, true) { }

        private SevenZipExtractor(Stream stream, bool leaveOpen)
        {
            _archive = new ZipArchive(stream, ZipArchiveMode.Read, leaveOpen);
        }

        public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData =>
            _archive.Entries.Select((e, i) => new ArchiveFileInfo { Index = i, FileName = e.FullName, IsDirectory = e.FullName.EndsWith("/") }).ToList().AsReadOnly();

        public void ExtractFile(int index, Stream stream)
        {
            using (var entry = _archive.Entries[index].Open()) entry.CopyTo(stream);
        }

        public void Dispose() => _archive.Dispose();
    }
}
