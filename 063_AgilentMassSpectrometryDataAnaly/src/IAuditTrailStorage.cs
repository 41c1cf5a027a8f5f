using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService
{
    /// <summary>
    /// The storage access
    /// </summary>
    public interface IAuditTrailStorage
    {
        /// <summary>
        /// Get the absolute uri of folder contained the path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        string GetFolderPathName(string path);

        /// <summary>
        /// Combine paths in storage server.
        /// </summary>
        /// <param name="elements">The paths</param>
        /// <returns>The combined path</returns>
        string CombineStoragePath(params string[] elements);

        /// <summary>
        /// Combine path in local machine.
        /// </summary>
        /// <param name="elements">The paths</param>
        /// <returns>The combined path</returns>
        string CombineLocalPath(params string[] elements);
        /// <summary>
        /// Translate the storage server path to local cached path.
        /// </summary>
        /// <param name="pathname">The storage server path</param>
        /// <param name="revision">Revison number, if null will translate the latest</param>
        /// <returns>The local cached path</returns>
        string TranslateToLocalPath(string pathname, string revision);

        /// <summary>
        /// Is the path a local existed file.
        /// </summary>
        /// <param name="localpath">Local path</param>
        /// <returns>true for local file</returns>
        bool LocalFileExists(string localpath);

        /// <summary>
        /// Is the path a local existed folder.
        /// </summary>
        /// <param name="localpath">Local path</param>
        /// <returns>true for local folder</returns>
        bool LocalFolderExists(string localpath);

        /// <summary>
        /// Is the path exist in storage server
        /// </summary>
        /// <param name="stgpath">A valid storage path</param>
        /// <returns>True if exist</returns>
        bool StorageFileExists(string stgpath);

        /// <summary>
        /// Is the path exist in storage server
        /// </summary>
        /// <param name="stgpath">A valid storage path</param>
        /// <param name="revision">Revison number, if null will check to the latest</param>
        /// <returns>True if exist</returns>
        bool StorageFileExists(string stgpath, string revision);

        /// <summary>
        /// Get the initial revision number (When using object storage)
        /// </summary>
        string InitialRevisionNumber { get; }
        /// <summary>
        /// Open the local path like Stream.Open
        /// </summary>
        /// <param name="localpath">Cached local path</param>
        /// <param name="mode">File mode</param>
        /// <param name="access">File access</param>
        /// <param name="share">File sharing</param>
        /// <returns>New stream instance</returns>
        Stream Open(string localpath, FileMode mode, FileAccess access, FileShare share);
        /// <summary>
        /// Download latest file from storage server
        /// </summary>
        /// <param name="path">The storage server path, must be a file path</param>
        /// <param name="revision">Revison number, if null will fetch the latest</param>
        void DownloadFile(string path, string revision);
    }
}
