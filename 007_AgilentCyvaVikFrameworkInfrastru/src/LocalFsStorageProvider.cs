using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Agilent.CyvaVik.Framework.Infrastructure.DefaultServices.Storage;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
    /// <summary>
    /// Storage provider over the local file system: files are read and written at their own paths (a work area
    /// without a name maps every path to itself), work areas are folders under %TEMP%\workareas, and the local
    /// file system keeps no file metadata.
    /// </summary>
    public class LocalFsStorageProvider : WorkAreaAccess, IStorageProvider
    {
        public LocalFsStorageProvider()
            : base(null)
        {
        }

        /// <summary>
        /// Gets the work area of the given name.
        /// </summary>
        public IStorageWorkAreaAccess GetWorkArea(string workAreaName)
        {
            return new WorkAreaAccess(workAreaName);
        }

        /// <summary>
        /// The local file system keeps no metadata beside a file: always null.
        /// </summary>
        public string GetFileMetaData(string path)
        {
            return null;
        }

        /// <summary>
        /// The local file system keeps no metadata and no versions: always null.
        /// </summary>
        public string GetFileMetaData(string path, VersionInfo versionInfo)
        {
            return null;
        }

        /// <summary>
        /// Opens a file for reading; the local file system keeps one version only.
        /// </summary>
        public Task<Stream> OpenFileAsync(string path, VersionInfo versionInfo, CancellationToken cancellationToken)
        {
            return OpenFileAsync(path, cancellationToken);
        }

        /// <summary>
        /// Describes the file at the given path.
        /// </summary>
        public GenericFileInfo GetFileInfo(string path)
        {
            return StorageExceptionUtils.TryCatchLogThrow(() =>
            {
                var fileInfo = new FileInfo(path);
                if (!fileInfo.Exists)
                {
                    throw new FileNotFoundException(path, path);
                }

                return (GenericFileInfo)new LocalFsFile(fileInfo);
            });
        }

        /// <summary>
        /// Describes the folder at the given path; an empty path is the storage root.
        /// </summary>
        public GenericFolderInfo GetFolderInfo(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return new LocalFsRootFolder();
            }

            return StorageExceptionUtils.TryCatchLogThrow(() =>
            {
                var directoryInfo = new DirectoryInfo(path);
                if (!directoryInfo.Exists)
                {
                    throw new DirectoryNotFoundException(path);
                }

                return (GenericFolderInfo)new LocalFsFolder(directoryInfo);
            });
        }
    }
}
