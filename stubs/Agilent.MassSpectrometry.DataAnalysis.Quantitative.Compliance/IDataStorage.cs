// Stands in for the quantitative compliance assembly's IDataStorage contract, written from its local implementer (066 DataStorage) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>File storage of the compliance provider.</summary>
    public interface IDataStorage
    {
        bool IsOLSSForECM3x { get; }
        bool IsLocalFileStorage { get; }
        Boolean SupportsCheckout { get; }
        Boolean SupportsFileVersions { get; }
        Boolean IsChecksumEnabled { get; }
        IWorkAreaStreamProvider StreamProvider { get; }
        T GetUI<T>();
        Boolean IsPathRooted(String path);
        Boolean FolderExists(String path);
        Boolean FileExists(String path);
        Char PathSeparator { get; }
        String Combine(params String[] paths);
        String GetFolderPathName(String pathName);
        String GetFileName(String pathName);
        String TranslateToLocalPath(String path);
        bool IsRevisionSupported { get; }
        String InitialRevisionNumber { get; }
        String GetLatestRevisionNumber(String path);
        String GetAppVersion(String path, String revisionNumber);
        String GetNextRevisionNumber(String current);
        IEnumerable<IRevisionHistory> GetHistory(String pathName);
        void DownloadFile(String pathName, String revisionNumber);
        void DownloadFile(String pathName);
        void UploadFile(String pathName, String revisionNumber);
        Boolean OpenFolderSupported { get; }
        void OpenFolder(String folder);
        String[] GetFolders(String folder, String searchPattern);
        IFolderInfo[] GetFolderInfos(String folder, String searchPattern);
        String[] GetFiles(String folder, String searchPattern);
        Boolean IsFileCheckedoutByCurrentUser(String path);
        Stream Open(String path, FileMode mode, FileAccess access, FileShare share);
        Stream OpenReadChunk(String path);
        void DeleteFile(String path);
        void DeleteFolder(String path, Boolean recursive);
        ISampleStreamProvider OpenSampleStreamProvider(String path);
        IFileInfo GetFileInfo(string path);
        IFolderInfo GetFolderInfo(String path);
        void CreateFolder(String path);
        void CopyFile(String from, string to, Boolean overwrite);
        void MoveFile(String from, string to);
        void CheckoutFile(String path);
        void UndoCheckoutFile(String path);
    }
}
