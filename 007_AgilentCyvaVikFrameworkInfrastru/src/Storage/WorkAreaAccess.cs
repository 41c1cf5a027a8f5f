using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using System.Threading;

using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;
using System.Globalization;

namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices.Storage
{
    /// <summary>
    /// Access to CyvaVik work area.
    /// </summary>
    /// <remarks>
    /// CyvaVik workarea is access via path manipulation
    ///   Example:
    ///       C:\Temp\workareas\<<Protocol>>\Data\Acquisition.dat
    /// </remarks>
    public class WorkAreaAccess : PathHelper, IStorageWorkAreaAccess, IStorageFileAccess, IPathHelper, IStorageFileSetAccess, IStorageRepositoryTransfer
    {
        readonly string workAreaRootPath;
        readonly string workAreaName;
        /// <summary>
        /// Initializes the WorkAreaAccess.
        /// </summary>
        /// <param name="workAreaName">The name of the workarea</param>
        public WorkAreaAccess(string workAreaName)
        {
            // An empty or null name leaves the root empty, which makes every path map to itself
            // and turns upload and download into no-ops.
            workAreaRootPath = string.Empty;
            if (!string.IsNullOrEmpty(workAreaName))
            {
                // Example: name "P1" gives %TEMP%\workareas\P1.
                workAreaRootPath = Path.Combine(Path.GetTempPath(), "workareas", workAreaName);
            }

            this.workAreaName = workAreaName;
        }


        /// <summary>
        /// Obtains the workarea name.
        /// </summary>
        /// <returns></returns>
        public string Name { get { return workAreaName; } }


        #region Identification
        /// <summary>
        /// Determines whether an item exists at the given location.
        /// </summary>
        /// <param name="path">URI to either file or folder to test.</param>
        /// <returns>Boolean flag. True - Item exists; False - Item not found.</returns>
        public bool Exists(string path)
        {
            string workAreaPath = GetWorkAreaPath(path);
            // Reports both files and folders.
            return File.Exists(workAreaPath) || Directory.Exists(workAreaPath);
        }

        /// <summary>
        /// Determines whether an item exists at the given location.
        /// </summary>
        /// <param name="path">URI to either file or folder to test.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>Boolean flag. True - Item exists; False - Item not found.</returns>
        public Task<bool> ExistsAsync(string path, CancellationToken cancellationToken)
        {
            return Task.FromResult(Exists(path));
        }

        /// <summary>
        /// Determine whether the given path refers to an existing file.
        /// </summary>
        /// <param name="path">The path to check.</param>
        /// <returns>True if path refers to an existing file. False if the path is a directory, or if the file does not exist.</returns>
        public bool IsFile(string path)
        {
            string workAreaPath = GetWorkAreaPath(path);
            return File.Exists(workAreaPath);
        }

        /// <summary>
        /// Determine whether the given path refers to an existing file. 
        /// </summary>
        /// <param name="path">The path to check.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>True if path refers to an existing file. False if the path is a directory, or if the file does not exist.</returns>
        public Task<bool> IsFileAsync(string path, CancellationToken cancellationToken)
        {
            return Task.FromResult(IsFile(path));
        }

        /// <summary>
        /// Determine whether the given path refers to an existing folder.
        /// </summary>
        /// <param name="path">The path to check.</param>
        /// <returns>True if path refers to an existing folder. False if the path is a file, or if the folder does not exist.</returns>
        public bool IsFolder(string path)
        {
            string workAreaPath = GetWorkAreaPath(path);
            return Directory.Exists(workAreaPath);
        }

        /// <summary>
        /// Determine whether the given path refers to an existing folder. 
        /// </summary>
        /// <param name="path">The path to check.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>True if path refers to an existing folder. False if the path is a file, or if the folder does not exist.</returns>
        public Task<bool> IsFolderAsync(string path, CancellationToken cancellationToken)
        {
            return Task.FromResult(IsFolder(path));
        }

        /// <summary>
        /// Gets the hash value of the file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns></returns>
        public string GetHashValue(string filePath)
        {
            string workAreaPath = GetWorkAreaPath(filePath);
            // The hash is taken from the last write time, so it changes when the file is
            // rewritten, not when content differs; a missing file still yields the value for the
            // default time Windows reports.
            return File.GetLastWriteTime(workAreaPath).GetHashCode().ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        #region Container Operations (Listing)

        /// <summary>
        /// List all files contained in a folder.
        /// </summary>
        /// <param name="folderPath">Folder to enumerate.</param>
        /// <returns>A list of file names.</returns>
        public IEnumerable<string> GetFiles(string folderPath)
        {
            string workAreaPath = GetWorkAreaPath(folderPath);
            // Returned names are work-area paths, not the storage paths the caller passed in.
            return Directory.EnumerateFiles(workAreaPath);
        }

        /// <summary>
        /// List all folders contained in a folder.
        /// </summary>
        /// <param name="folderPath">Folder to enumerate.</param>
        /// <returns>A list of folder names.</returns>
        public IEnumerable<String> GetFolders(String folderPath)
        {
            string workAreaPath = GetWorkAreaPath(folderPath);
            return Directory.EnumerateDirectories(workAreaPath);
        }

        #endregion

        #region File Operations

        /// <summary>
        /// Creates a new file, returning a stream that can be used for writing the file.
        /// </summary>
        /// <param name="path">The complete path of the file to be created.</param>
        /// <returns>A stream for writing the file.</returns>
        public Stream CreateFile(string path)
        {
            string workAreaPath = GetWorkAreaPath(path);
            return StorageExceptionUtils.TryCatchLogThrow(() =>
            {
                string directory = Path.GetDirectoryName(workAreaPath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // FileMode.Create truncates an existing file.
                return File.Open(workAreaPath, FileMode.Create, FileAccess.ReadWrite);
            });
        }

        ///<summary>
        /// Saves contents of a stream to a file.
        ///</summary>
        ///<param name="path">The complete path of the file to be saved.</param>
        ///<param name="data">The data to save to the file.</param>
        /// <example>
        ///     <code language="cs">
        ///         var file = @"C:\temp\agilent.html";
        ///         SaveFile( file,
        ///                     new System.IO.MemoryStream(
        ///                             System.Text.Encoding.UTF8.GetBytes("&lt;h1&gt;Hello, World!&lt;/h1&gt;")));
        ///     </code>
        ///     <code language="vb">
        ///         Dim file As String = "C:\temp\agilent.html"
        ///         SaveFile(file, New System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes("&lt;h1&gt;Hello, World!&lt;/h1&gt;")))
        ///     </code>
        /// </example>
        public void SaveFile(string path, Stream data)
        {
            string workAreaPath = GetWorkAreaPath(path);
            StorageExceptionUtils.TryCatchLogThrow(() =>
            {
                // Handle null data param the same way we do in the unmanaged code: save an empty file.
                if (data == null)
                {
                    data = new StringStream(String.Empty);
                }
                // Reset the stream position before saving
                data.Position = 0;

                string directory = Path.GetDirectoryName(workAreaPath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                using (FileStream dst = new FileStream(workAreaPath, FileMode.Create, FileAccess.Write))
                {
                    data.CopyTo(dst);
                }
            });
        }

        ///<summary>
        /// Saves contents of a stream to a file.
        ///</summary>
        ///<param name="path">The complete path of the file to be saved.</param>
        ///<param name="versionInfo">file version info</param>
        ///<param name="data">The data to save to the file.</param>
        /// <example>
        ///     <code language="cs">
        ///         var file = @"C:\temp\agilent.html";
        ///         SaveFile( file,
        ///                     new System.IO.MemoryStream(
        ///                             System.Text.Encoding.UTF8.GetBytes("&lt;h1&gt;Hello, World!&lt;/h1&gt;")),versionInfo);
        ///     </code>
        ///     <code language="vb">
        ///         Dim file As String = "C:\temp\agilent.html"
        ///         SaveFile(file, New System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes("&lt;h1&gt;Hello, World!&lt;/h1&gt;"), versionInfo))
        ///     </code>
        /// </example>
        public void SaveFile(string path, Stream data, VersionInfo versionInfo)
        {
            // The version is ignored; the local store keeps no file versions.
            SaveFile(path, data);
        }

        /// <summary>
        /// Open file for reading.
        /// </summary>
        /// <param name="path">URI identifying the file to be opened.</param>
        /// <example>
        ///     <code>
        ///         Stream data = OpenFile(@"C:\temp\agilent.html");
        ///     </code>
        /// </example>
        /// <returns>An opened stream for reading</returns>
        public Stream OpenFile(string path)
        {

            return StorageExceptionUtils.TryCatchLogThrow(() =>
            {
                string workAreaPath = GetWorkAreaPath(path);
                // FileShare.Read lets other readers open the file at the same time, as
                // OpenFileAsync requires.
                return File.Open(workAreaPath, FileMode.Open, FileAccess.Read, FileShare.Read);
            });
        }

        /// <summary>
        /// Open file for reading.
        /// </summary>
        /// <param name="path">URI identifying the file to be opened.</param>
        /// <param name="versionInfo">specifies the version info of the file</param>
        /// <returns>An opened stream for reading</returns>
        public Stream OpenFile(string path, VersionInfo versionInfo)
        {

            return OpenFile(path);
        }

        /// <summary>
        /// Open file for reading. This method MUST open with FileShare.Read
        /// </summary>
        /// <param name="path">URI identifying the file to be opened.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>An opened stream for reading</returns>
        public Task<Stream> OpenFileAsync(string path, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Cancellation only stops the open if the task has not started yet.
            return Task.Run(() => this.OpenFile(path), cancellationToken);
        }

        /// <summary>
        /// Open file for writing with read/write file share.
        /// </summary>
        public Stream OpenWrite(string path)
        {
            return StorageExceptionUtils.TryCatchLogThrow(() =>
            {
                string workAreaPath = GetWorkAreaPath(path);
                // Opens without truncating, so writing fewer bytes than the file holds leaves old
                // bytes at the end.
                return File.Open(workAreaPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
            });
        }

        /// <summary>
        /// Copies a file.
        /// </summary>
        public void CopyFile(string sourcePath, string targetPath)
        {
            StorageExceptionUtils.TryCatchLogThrow(() =>
            {
                string sourceWorkAreaPath = GetWorkAreaPath(sourcePath);
                string targetWorkAreaPath = GetWorkAreaPath(targetPath);

                // Copying a file onto itself would fail, so an identical source and target is a
                // no-op.
                if (Path.GetFullPath(sourceWorkAreaPath) != Path.GetFullPath(targetWorkAreaPath))
                {
                    File.Copy(sourceWorkAreaPath, targetWorkAreaPath, true);
                }
            });
        }


        /// <summary>
        /// Delete the file.
        /// </summary>
        /// <param name="path">URI identifying the item to be deleted.</param>
        /// <example>
        ///     <code language="cs">
        ///         var file = @"C:\temp\agilent.html";
        ///         DeleteFile(file);
        ///     </code>
        ///     
        ///     <code language="vb">
        ///         Dim file As String = "C:\temp\agilent.html"
        ///         DeleteFile(file)
        ///     </code>
        /// </example>
        public void DeleteFile(string path)
        {
            StorageExceptionUtils.TryCatchLogThrow(() =>
            {
                string workAreaPath = GetWorkAreaPath(path);
                File.Delete(workAreaPath);
            });
        }

        /// <summary>
        /// Move file within  the same region
        /// </summary>
        /// <param name="sourcePath">source path</param>
        /// <param name="targetPath">target path</param>
        public void MoveFile(string sourcePath, string targetPath)
        {
            StorageExceptionUtils.TryCatchLogThrow(() =>
            {
                string sourceWorkAreaPath = GetWorkAreaPath(sourcePath);
                string targetWorkAreaPath = GetWorkAreaPath(targetPath);

                File.Move(sourceWorkAreaPath, targetWorkAreaPath);
            });
        }

        #endregion

        /// <summary>
        /// export a file from the workarea to a temporary path
        /// </summary>
        /// <param name="sourcePath">source path in the workarea </param>
        /// <returns>temporary path the original file</returns>
        public string ExportFile(string sourcePath)
        {
            // A random file name keeps concurrent exports apart; the source extension is kept so
            // the file type is still recognised.
            string targetPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            string extension = Path.GetExtension(sourcePath);

            targetPath = Path.ChangeExtension(targetPath, extension);

            // Without the overwrite flag, this copy throws if the generated target already exists.
            File.Copy(GetWorkAreaPath(sourcePath), targetPath);

            return targetPath;
        }

        /// <summary>
        /// export a file from storage to a path. DO NOT download to WorkArea.
        /// </summary>
        /// <param name="sourcePath">source path in the storage </param>
        /// <param name="targetPath">target path </param>
        /// <remarks></remarks>
        public void ExportFile(string sourcePath, string targetPath)
        {
            string workAreaPath = GetWorkAreaPath(sourcePath);
            // The comparison is on the exact strings with case ignored, so differently written
            // paths to the same file still copy.
            if (workAreaPath.Equals(targetPath, StringComparison.OrdinalIgnoreCase))
            {
                // no need to copy if target path already in local work area
                return;
            }

            File.Copy(GetWorkAreaPath(sourcePath), targetPath, true);
        }

        /// <summary>
        /// check the file in to the storage from a path. DO NOT upload from local WorkArea.
        /// </summary>
        /// <param name="sourcePath">source path </param>
        /// <param name="targetPath">target path in the storage</param>
        /// <remarks></remarks>
        public void ImportFile(string sourcePath, string targetPath)
        {
            sourcePath = ParamValidator.CheckNotNull(sourcePath, "sourcePath");
                
            string workAreaPath = GetWorkAreaPath(targetPath);
            if (sourcePath.Equals(workAreaPath, StringComparison.OrdinalIgnoreCase))
            {
                // no need to copy if target path already in local work area
                return;
            }
                
            EnsureTargetDirectoryExists(workAreaPath);
                
            // Overwrites an existing work-area file.
            File.Copy(sourcePath, workAreaPath, true);
        }

        /// <summary>
        /// Maps a storage path into the work area by dropping its root and appending the rest, e.g.
        /// C:\Data\a.dat becomes %TEMP%\workareas\P1\Data\a.dat.
        /// </summary>
        internal string GetWorkAreaPath(string path)
        {
            if (string.IsNullOrEmpty(workAreaRootPath))
            {
                return path;
            }

            string root = Path.GetPathRoot(path);
            string relativePath = path;
            // GetPathRoot returns an empty string for relative paths, so nothing is skipped; it
            // returns null only for null input.
            if (root != null)
            {
                relativePath = new string(path.Skip(root.Length).ToArray());
            }
            return Path.Combine(workAreaRootPath, relativePath);
        }

        /// <summary>
        /// Clean up the WorkArea
        /// </summary>
        public void CleanUp ()
        {
            // With no work area name the root is empty and Directory.Exists is false, so nothing
            // is deleted.
            if (Directory.Exists(workAreaRootPath))
            {
                Directory.Delete(workAreaRootPath, true);
            }
        }

        /// <summary>
        /// Create a FileSet file
        /// </summary>
        /// <param name="fileSetPath">path of the file set file</param>
        /// <remarks>This method also create a file on the path.</remarks>
        public void CreateFileSet(string fileSetPath)
        {
            var fileSet = new LocalFsFileSet(fileSetPath);
            // Writes an empty FileVersions document so later loads of this path succeed.
            SaveFileSet(fileSet, fileSetPath);
        }



        #region IStorageFileSetAccess

        /// <summary>
        /// add a file to the file set
        /// </summary>
        /// <param name="fileSetPath">path of the file set file</param>
        /// <param name="fileNameOrPath">name (path relative to the file set file) or path of the file to be added to the file set</param>
        /// <returns>async task</returns>
        public Task AddFileAsync(string fileSetPath, string fileNameOrPath)
        {
            // Every file set change is load, modify, save of the whole XML file with no locking,
            // so concurrent changes to one set can overwrite each other.
            return Task.Run(() =>
            {
				LocalFsFileSet fileSet = LoadFileSet(fileSetPath);
                // Relative names are resolved against the folder of the file set file before
                // lookup, matching the absolute keys stored in the set.
                string path = IsPathRooted(fileNameOrPath) ? fileNameOrPath : Combine(new[] { GetParentFolderPath(fileSetPath), fileNameOrPath });
                fileSet.AddFile(path);
                SaveFileSet(fileSet, fileSetPath);
            });
        }

        /// <summary>
        /// add a file and its version to the file set
        /// </summary>
        /// <param name="fileSetPath">path of the file set file</param>
        /// <param name="fileNameOrPath">name (path relative to the file set file) or path of the file to be added to the file set</param>
        /// <param name="version">Version</param>
        /// <returns>async task</returns>
        public Task AddFileAsync(string fileSetPath, string fileNameOrPath, VersionInfo version)
        {
            return Task.Run(() =>
            {
				LocalFsFileSet fileSet = LoadFileSet(fileSetPath);
                string path = IsPathRooted(fileNameOrPath) ? fileNameOrPath : Combine(new[] { GetParentFolderPath(fileSetPath), fileNameOrPath });
                // A null version throws here inside the task, faulting the returned task.
                fileSet.AddFile(path, version.VersionLabel);
                SaveFileSet(fileSet, fileSetPath);
            });
        }

        /// <summary>
        /// remove a file from the file set
        /// </summary>
        /// <param name="fileSetPath">path of the file set file</param>
        /// <param name="fileNameOrPath">name (path relative to the file set file) or path of the file to be removed to the file set</param>
        /// <returns>async task</returns>
        public Task RemoveFileAsync(string fileSetPath, string fileNameOrPath)
        {
            return Task.Run(() =>
            {
				LocalFsFileSet fileSet = LoadFileSet(fileSetPath);
                string path = IsPathRooted(fileNameOrPath) ? fileNameOrPath : Combine(new[] { GetParentFolderPath(fileSetPath), fileNameOrPath });
                fileSet.RemoveFile(path);
                SaveFileSet(fileSet, fileSetPath);
            });

        }

        /// <summary>
        /// set a file version
        /// </summary>
        /// <param name="fileSetPath">path of the file set file</param>
        /// <param name="fileNameOrPath">name (path relative to the file set file) or path of the file to be updated</param>
        /// <param name="version">the version to be set for the file</param>
        /// <returns>async task</returns>
        public Task SetVersionAsync(string fileSetPath, string fileNameOrPath, VersionInfo version)
        {
            return Task.Run(() =>
            {
				LocalFsFileSet fileSet = LoadFileSet(fileSetPath);
                string path = IsPathRooted(fileNameOrPath) ? fileNameOrPath : Combine(new[] { GetParentFolderPath(fileSetPath), fileNameOrPath });
                fileSet.SetVersion(path, version.VersionLabel);
                SaveFileSet(fileSet, fileSetPath);
            });
        }

        /// <summary>
        /// set a file version
        /// </summary>
        /// <param name="fileSetPath">path of the file set file</param>
        /// <param name="fileNamesOrPaths">name (path relative to the file set file) or path of the file to be updated</param>
        /// <param name="version">the version to be set for the file</param>
        /// <returns>async task</returns>
        public Task SetVersionAsync(string fileSetPath, IEnumerable<string> fileNamesOrPaths, VersionInfo version)
        {
            return Task.Run(() =>
            {
				LocalFsFileSet fileSet = LoadFileSet(fileSetPath);
                foreach (var fileNameOrPath in fileNamesOrPaths)
                {
                    string path = IsPathRooted(fileNameOrPath) ? fileNameOrPath : Combine(new[] { GetParentFolderPath(fileSetPath), fileNameOrPath });
                    fileSet.SetVersion(path, version.VersionLabel);
                }
                SaveFileSet(fileSet, fileSetPath);
            });
        }

        /// <summary>
        /// set file versions
        /// </summary>
        /// <param name="fileSetPath">path of the file set file</param>
        /// <param name="versionMap">a map of file path (fileNameOrPath: name (path relative to the file set file) or path of the file to be updated, and version)</param>
        /// <returns>async task</returns>
        public Task SetVersionAsync(string fileSetPath, IReadOnlyDictionary<string, VersionInfo> versionMap)
        {
            return Task.Run(() =>
            {
				LocalFsFileSet fileSet = LoadFileSet(fileSetPath);
                foreach (var kvp in versionMap)
                {
                    var fileNameOrPath = kvp.Key;
                    // Entries with a null version are skipped rather than clearing the stored
                    // version.
                    if (kvp.Value != null)
                    {
                        string path = IsPathRooted(fileNameOrPath) ? fileNameOrPath : Combine(new[] { GetParentFolderPath(fileSetPath), fileNameOrPath });
                        fileSet.SetVersion(path, kvp.Value.VersionLabel);
                    }
                }
                SaveFileSet(fileSet, fileSetPath);
            });
        }

        /// <summary>
        /// get the version of the file
        /// </summary>
        /// <param name="fileSetPath">path of the file set file</param>
        /// <param name="fileNameOrPath">name (path relative to the file set file) or path of file</param>
        /// <returns>the file version</returns>
        public VersionInfo GetFileVersion(string fileSetPath, string fileNameOrPath)
        {
			LocalFsFileSet fileSet = LoadFileSet(fileSetPath);
            string path = IsPathRooted(fileNameOrPath) ? fileNameOrPath : Combine(new[] { GetParentFolderPath(fileSetPath), fileNameOrPath });
		    // A path not in the set yields a VersionInfo built from null.
		    return new VersionInfo(fileSet.GetVersion(path));
        }

        /// <summary>
        /// get versions for files in the file set
        /// </summary>
        /// <param name="fileSetPath">path of the file set file</param>
        /// <returns>a map of file path (fileNameOrPath: name (path relative to the file set file) or path of the file to be updated, and version)</returns>
        public IReadOnlyDictionary<string, VersionInfo> GetFileVersions(string fileSetPath)
        {
			LocalFsFileSet fileSet = LoadFileSet(fileSetPath);
            // The returned map is keyed by absolute paths, not by the names the caller used.
            return fileSet.GetVersions().ToDictionary(kvp => kvp.Key, kvp => new VersionInfo(kvp.Value));
        }

        /// <summary>
        /// Check-in the file set
        /// </summary>
        /// <param name="fileSetPath">path of the file set file</param>
        /// <param name="version">the version to be set for all files in the file set</param>
        /// <param name="cancellationToken">The Cancellation Token</param>
        /// <returns>async task</returns>
        public Task UploadFileSetAsync(string fileSetPath, VersionInfo version, CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
				LocalFsFileSet fileSet = LoadFileSet(fileSetPath);

                // Note: there could be some files that do not exist
                // but we cannot remove those files from the file set at this point
                // because the "result" of having a file set is updating the version
                // of its member files. Later we may add some parameterized operations
                // to support moving a member file to a different version to really
                // remove it from the file set.

                // this only applies to local file system, otherwise nothing need to be done here for remote storage
                if (!string.IsNullOrEmpty(this.Name))
                {
                    // do something for local file system
                    foreach (var kvp in fileSet.GetVersions())
                    {
                        // Member files are copied from the work area back to their storage paths;
                        // a member missing from the work area makes File.Copy throw and stops the
                        // upload.
                        File.Copy(GetWorkAreaPath(kvp.Key), kvp.Key, true);
                    }
                }

                // update versions for member files
                var versionMap = fileSet.GetVersions().ToDictionary(kvp => kvp.Key);
                foreach (var kvp in versionMap)
                {
                    fileSet.SetVersion(kvp.Key, version.VersionLabel);
                }

                // save the file set
                SaveFileSet(fileSet, fileSetPath);

                // The file set file is copied after the versions are updated, so the copy in
                // storage holds the new versions.
                if (!string.IsNullOrEmpty(this.Name))
                {
                    File.Copy(GetWorkAreaPath(fileSetPath), fileSetPath, true);
                }
            }, cancellationToken);
        }


        /// <summary>
        /// Buffered Check-in file set
        /// </summary>
        /// <param name="fileSetPath">path of the file set file</param>
        /// <param name="version">the version to be set for all files in the file set</param>
        /// <returns>async task</returns>
        public Task BufferedUploadFileSetAsync(string fileSetPath, VersionInfo version)
        {
            // Only copy files if there is a path to the workArea
            if (string.IsNullOrEmpty(this.Name))
            {
                // With no work area the task completes at once with nothing copied or versioned.
                return Task.FromResult(0);
            }

            // Sets the version using some methods. Then does an actual Upload.
            // (There was an implementation for OLSS a long time ago. It was removed at
            // the end. It was only for sets with 2 or more files because it prevented
            // deadlocks in the current implementation of SetVersionAsync which is used
            // by UploadFileSetAsync. )

            return this.UploadFileSetAsync(fileSetPath, version, CancellationToken.None);
        }


        #endregion

        #region IStorageRepositoryTransfer

        /// <summary>
        /// Check-in the file to storage server.
        /// </summary>
        /// <param name="path">file to be upload</param>
        /// <param name="cancellationToken">The Cancellation Token</param>
        /// <returns></returns>
        /// <example>
        ///     <code language="cs">
        ///         var file = @"C:\temp\agilent.html";
        ///         UploadFileAsync( file );
        ///     </code>
        ///     <code language="vb">
        ///         Dim file As String = "C:\temp\agilent.html"
        ///         UploadFileAsync(file)
        ///     </code>
        /// </example>
        public Task UploadFileAsync(string path, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only copy files if there is a path to the workArea
            if (string.IsNullOrEmpty(this.Name))
            {
                return Task.FromResult(0);
            }


            // Only errors from starting the task are wrapped; a copy failure faults the returned
            // task with the raw exception.
            return
                StorageExceptionUtils.TryCatchLogThrow(
                    () =>
                        Task.Run(
                            () =>
                            {
                                string workAreaPath = GetWorkAreaPath(path);
                                // The storage-side folder is created before copying out of the
                                // work area.
                                EnsureTargetDirectoryExists(path);
                                File.Copy(workAreaPath, path, true);
                            }, cancellationToken));
        }

        /// <summary>
        /// Check-in a versioned file to storage server.
        /// </summary>
        /// <param name="path">file to be upload</param>
        /// <param name="versionInfo">file version</param>
        /// <param name="cancellationToken">The Cancellation Token</param>
        /// <returns></returns>
        /// <example>
        ///     <code language="cs">
        ///         var file = @"C:\temp\agilent.html";
        ///         UploadFileAsync( file,versionInfo );
        ///     </code>
        ///     <code language="vb">
        ///         Dim file As String = "C:\temp\agilent.html"
        ///         UploadFileAsync(file,versionInfo)
        ///     </code>
        /// </example>
        public Task UploadFileAsync(string path, VersionInfo versionInfo, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only copy files if there is a path to the workArea
            if (string.IsNullOrEmpty(this.Name))
            {
                return Task.FromResult(0);
            }

            return
                StorageExceptionUtils.TryCatchLogThrow(
                    () =>
                        Task.Run(
                            () =>
                            {
                                string workAreaPath = GetWorkAreaPath(path);
                                EnsureTargetDirectoryExists(path);
                                File.Copy(workAreaPath, path, true);
                            }, cancellationToken));
        }

        /// <summary>
        /// Buffered Check-in file to storage server.
        /// </summary>
        /// <param name="path">file to be upload</param>
        /// <returns></returns>
        /// <example>
        ///     <code language="cs">
        ///         var file = @"C:\temp\agilent.html";
        ///         UploadFileBufferedAsync( file );
        ///     </code>
        ///     <code language="vb">
        ///         Dim file As String = "C:\temp\agilent.html"
        ///         UploadFileBufferedAsync(file)
        ///     </code>
        /// </example>
        public Task UploadFileBufferedAsync(string path)
        {
            // Only copy files if there is a path to the workArea
            if (string.IsNullOrEmpty(this.Name))
            {
                return Task.FromResult(0);
            }


            return
                StorageExceptionUtils.TryCatchLogThrow(
                    () =>
                        Task.Run(
                            () =>
                            {
                                string workAreaPath = GetWorkAreaPath(path);
                                EnsureTargetDirectoryExists(path);
                                // No cancellation token, so the copy always runs once started.
                                File.Copy(workAreaPath, path, true);
                            }));
        }

        /// <summary>
        /// Buffered Check-in versioned file to storage server.
        /// </summary>
        /// <param name="path">file to be upload</param>
        /// <param name="versionInfo">file version</param>
        /// <returns></returns>
        /// <example>
        ///     <code language="cs">
        ///         var file = @"C:\temp\agilent.html";
        ///         UploadFileBufferedAsync( file ,versionInfo);
        ///     </code>
        ///     <code language="vb">
        ///         Dim file As String = "C:\temp\agilent.html"
        ///         UploadFileBufferedAsync(file,versionInfo)
        ///     </code>
        /// </example>
        public Task UploadFileBufferedAsync(string path, VersionInfo versionInfo)
        {
            // Only copy files if there is a path to the workArea
            if (string.IsNullOrEmpty(this.Name))
            {
                return Task.FromResult(0);
            }


            return
                StorageExceptionUtils.TryCatchLogThrow(
                    () =>
                        Task.Run(
                            () =>
                            {
                                string workAreaPath = GetWorkAreaPath(path);
                                EnsureTargetDirectoryExists(path);
                                File.Copy(workAreaPath, path, true);
                            }));
        }

        /// <summary>
        /// Check-out the file from storage server.
        /// </summary>
        /// <param name="path">path </param>
        /// <param name="cancellationToken">Cancellation Token</param>
        public Task DownloadFileAsync(string path, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only copy files if there is a path to the workArea
            if (string.IsNullOrEmpty(this.Name))
            {
                return Task.FromResult(0);
            }

            return
                StorageExceptionUtils.TryCatchLogThrow(
                    () =>
                        Task.Run(
                            () =>
                            {
                                string workAreaPath = GetWorkAreaPath(path);
                                // The work-area folder is created, since download copies from
                                // storage into the work area.
                                EnsureTargetDirectoryExists(workAreaPath);
                                File.Copy(path, workAreaPath, true);
                            }, cancellationToken));
        }

        /// <summary>
        /// Check-out the file from storage server.
        /// </summary>
        /// <param name="path">path </param>
        /// <param name="versionInfo">file version</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        public Task DownloadFileAsync(string path, VersionInfo versionInfo, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only copy files if there is a path to the workArea
            if (string.IsNullOrEmpty(this.Name))
            {
                return Task.FromResult(0);
            }

            return
                StorageExceptionUtils.TryCatchLogThrow(
                    () =>
                        Task.Run(
                            () =>
                            {
                                string workAreaPath = GetWorkAreaPath(path);
                                EnsureTargetDirectoryExists(workAreaPath);
                                File.Copy(path, workAreaPath, true);
                            }, cancellationToken));
        }

        /// <summary>
        /// Check-out the file from storage server.
        /// </summary>
        /// <param name="path">path </param>
        public void DownloadFile(string path)
        {
            // Only copy files if there is a path to the workArea
            if (string.IsNullOrEmpty(this.Name))
            {
                return;
            }

            // Blocks until the copy completes; Wait wraps a failure in AggregateException.
            Task.Run(() => DownloadFileAsync(path)).Wait();
        }

        /// <summary>
        /// Check-out the file from storage server.
        /// </summary>
        /// <param name="path">file to be checked out</param>
        /// <param name="versionInfo">file version</param>
        public void DownloadFile(string path, VersionInfo versionInfo)
        {
            // Only copy files if there is a path to the workArea
            if (string.IsNullOrEmpty(this.Name))
            {
                return;
            }

            // The version is not passed on; this behaves exactly like DownloadFile(path).
            Task.Run(() => DownloadFileAsync(path)).Wait();
        }

        /// <summary>
        /// Check if upload is required for a file
        /// </summary>
        /// <param name="path">file path</param>
        /// <returns>always true</returns>
        public bool RequiresUpload(string path)
        {
            // There is no change tracking, so every file is treated as needing upload.
            return true;
        }
        #endregion

        /// <summary>
        /// GetDirectoryName returns null for a root path, which makes Directory.Exists false and
        /// CreateDirectory throw.
        /// </summary>
        private static void EnsureTargetDirectoryExists(string path)
        {
            string directory = Path.GetDirectoryName(path);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }         
        }

        void SaveFileSet(LocalFsFileSet fileSet, string path)
        {
            // The old file is deleted first; CreateFile would truncate anyway, so a failure in
            // between leaves the set file missing.
            if (Exists(path))
            {
                DeleteFile(path);
            }

            using (var stream = CreateFile(path))
            {
                fileSet.SaveFileSet(stream);
            }
        }

        LocalFsFileSet LoadFileSet(string path)
        {
            // Both calls map the path into the work area, so file set files are read and written
            // there, while the set keeps the given path for resolving members.
            using (var stream = OpenFile(path))
            {
                var fileSet = new LocalFsFileSet(path);
                fileSet.LoadFileSet(stream);
                return fileSet;
            }
        }
    }
}
