/*
 * Implements IStreamProvider by passing each call straight to FileStream, File, Directory and Path
 * on the local file system, with no path rewriting or caching. Exceptions from those classes reach
 * the caller unchanged.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// IStreamProvider over the local file system: the provider used where a caller gives a plain
    /// path and no storage provider.
    /// </summary>
    public class DefaultStreamProvider : IStreamProvider
    {
        /// <summary>
        /// A plain snapshot filled in by GetFileInfo; it does not track later changes to the file.
        /// </summary>
        public class _FileInfo : IFileInfo
        {
            public long Length { get; set; }
            public string Name { get; set; }
        }

        public Stream Open(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return new FileStream(path, mode, access, share);
        }

        public Stream OpenReadChunk(string path)
        {
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public bool FileExists(string path) { return File.Exists(path); }
        public bool FolderExists(string path) { return Directory.Exists(path); }
        public void DeleteFile(string path) { File.Delete(path); }
        public string Combine(params string[] elements) { return Path.Combine(elements); }
        public string GetFileName(string path) { return Path.GetFileName(path); }
        public string GetFolderPathName(string path) { return Path.GetDirectoryName(path); }
        public string[] GetFiles(string folderPath, string pattern) { return Directory.GetFiles(folderPath, pattern); }
        public string[] GetFolders(string folderPath, string pattern) { return Directory.GetDirectories(folderPath, pattern); }
        public void CreateFolder(string folderPath) { Directory.CreateDirectory(folderPath); }
        public void CopyFile(string from, string to, bool overwrite) { File.Copy(from, to, overwrite); }
        public void MoveFile(string from, string to) { File.Move(from, to); }

        public IFileInfo GetFileInfo(string filePath)
        {
            FileInfo info = new FileInfo(filePath);
            // FileInfo.Length throws FileNotFoundException for a missing file, so this fails for
            // such a path instead of returning a zero length.
            return new _FileInfo() { Name = info.Name, Length = info.Length };
        }
    }
}
