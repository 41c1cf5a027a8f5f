/*
 * Declares a storage abstraction for sample data. IStreamProvider supplies stream opening along
 * with path, folder and file operations. A factory opens an ISampleStreamProvider for one sample
 * path, which exposes its underlying IStreamProvider and can be closed or disposed.
 * IStreamDataAccess receives a sample path together with a provider when it opens a data file.
 */
using System;
using System.Linq;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public interface IStreamProvider
    {
        Stream Open(string path, FileMode mode, FileAccess access, FileShare share);
        Stream OpenReadChunk(string path);
        bool FileExists(string path);
        bool FolderExists(string path);
        void DeleteFile(string path);
        string Combine(params string[] elements);
        string GetFileName(string path);
        string GetFolderPathName(string path);
        string[] GetFiles(string folderPath, string pattern);
        string[] GetFolders(string folderPath, string pattern);
        IFileInfo GetFileInfo(string filePath);
        void CreateFolder(string folderPath);
        void CopyFile(string from, string to, bool overwrite);
        void MoveFile(string from, string to);
    }

    public interface IFileInfo
    {
        long Length { get; }

        string Name { get; }
    }

    public interface ISampleStreamProvider : IDisposable
    {
        IStreamProvider StreamProvider { get; }
        string PathName { get; }
        void Close();
        Stream Open(string pathName, FileMode mode, FileAccess access, FileShare share);
        /// <summary>
        /// The class constraint means T must be a reference type, such as an interface type.
        /// </summary>
        T GetProvider<T>() where T : class;
    }

    public interface ISampleStreamProviderFactory
    {
        ISampleStreamProvider OpenSampleStreamProvider(string pathName);
    }

    public interface IStreamDataAccess
    {
        /// <summary>
        /// The outcome of opening the data file is reported through the bool result.
        /// </summary>
        bool OpenDataFile(string sampleDataPath, IStreamProvider streamProvider);
    }
}
