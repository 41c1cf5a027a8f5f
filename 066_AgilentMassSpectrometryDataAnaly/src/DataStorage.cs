/*
 * Maps the data storage and stream provider interfaces directly onto the local file system through
 * System.IO. Calls for paths, existence checks, listings, opening, copying, moving and deleting go
 * straight to Path, File and Directory. Revision, download, upload and checkout members report no
 * support: they return false or null, do nothing, or throw NotSupportedException. The owning
 * ComplianceLocal is consulted only for the checksum flag, and sample stream providers receive
 * this instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
    ///<summary>
    /// Implement IDataStorage. 
    ///</summary>
    public class DataStorage : IDataStorage, IDisposable, IWorkAreaStreamProvider, IStreamProvider, ISampleStreamProviderFactory
    {
        private const string CatError = "[ERROR] DataStorage";

        /// <summary>
        /// Owner passed in by ComplianceLocal; only IsChecksumEnabled reads it.
        /// </summary>
        ComplianceLocal m_compliance; 
        
        public DataStorage(ComplianceLocal compliance)
        {
            m_compliance = compliance;
        }

        ~DataStorage()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Holds no resources of its own, so both the finalizer and Dispose end here without work.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
        }

        #region IDataStorage Members

        ///<summary>
        /// Gets value indicate whether it is a local file data store implementation.
        ///</summary>
        ///<remarks>
        /// The value will be false in an ECM implementation.
        ///</remarks>
        public bool IsLocalFileStorage
        {
            get { return true; }
        }

        ///<summary>
        /// Indicate whether the ECM version is before 3.0.
        ///</summary>
        public bool IsOLSSForECM3x
        {
            get { return false; }
        }

        ///<summary>
        /// Gets value indicate whether this data store supports check in and check out operations.
        ///</summary>
        public Boolean SupportsCheckout
        {
            get { return false; }
        }

        ///<summary>
        /// Gets a value indicating whether this file storage area supports file versions.
        ///</summary>
        public Boolean SupportsFileVersions
        {
            get { return false; }
        }

        ///<summary>
        /// Gets a value indicating whether the checksum is enabled.
        ///</summary>
        public Boolean IsChecksumEnabled
        {
            // Mirrors the owner's IsActive, so it is true under ComplianceLocalActive and false
            // under plain ComplianceLocal.
            get { return m_compliance.IsActive; }
        }

        ///<summary>
        /// Gets the IFileStorage of this storage.
        ///</summary>
        public IWorkAreaStreamProvider StreamProvider
        {
            get { return this; }
        }

        public T GetUI<T>()
        {
           throw new NotImplementedException();
        }

        public Boolean IsPathRooted(String path)
        {
            // Any exception is traced, and the path is then treated as not rooted.
            try
            {
                return Path.IsPathRooted(path);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e, CatError);
            }

            return false;
        }

        public Boolean FolderExists(String path)
        {
            // IO and argument errors, such as an invalid path, are swallowed and reported as not
            // existing; other exceptions propagate.
            try
            {
                return Directory.Exists(path);
            }
            catch (IOException)
            {
            }
            catch (ArgumentException)
            {
            }
            return false;
        }

        public Boolean FileExists(String path)
        {
            // Same handling as FolderExists: IO and argument errors become false.
            try
            {
                return File.Exists(path);
            }
            catch (IOException)
            {
            }
            catch (ArgumentException)
            {
            }
            return false;
        }

        public Char PathSeparator
        {
            get { return Path.DirectorySeparatorChar; }
        }

        public String Combine(params String[] paths)
        {
            return Path.Combine(paths);
        }

        public String GetFolderPathName(String pathName)
        {
            return Path.GetDirectoryName(pathName);
        }

        public String GetFileName(String pathName)
        {
            return Path.GetFileName(pathName);
        }

        public String TranslateToLocalPath(String path)
        {
            // Local paths need no translation, so both overloads return the path unchanged and
            // ignore any revision.
            return path;
        }

        public String TranslateToLocalPath(String path, String revisionNumber)
        {
            return path;
        }

        public bool IsRevisionSupported
        {
            get { return false; }
        }

        public String InitialRevisionNumber
        {
            get { return null; }
        }

        public String GetLatestRevisionNumber(String path)
        {
            // No revisions exist locally: revision queries return null, and the download and
            // upload members below do nothing.
            return null;
        }

        public String GetAppVersion(String path, String revisionNumber)
        {
            return null;
        }

        public String GetNextRevisionNumber(String current)
        {
            return null;
        }

        public IEnumerable<IRevisionHistory> GetHistory(String pathName)
        {
            return null;
        }

        public void DownloadFile(String pathName, String revisionNumber)
        {
        }

        public void DownloadFile(String pathName)
        {
        }

        public void UploadFile(String pathName, String revisionNumber)
        {
        }

        public void UploadFile(String pathName)
        {
        }

        public Boolean OpenFolderSupported
        {
            get { return true;}
        }

        public void OpenFolder(String folder)
        {
            // Shell execution opens the folder with the system's default handler. Disposing the
            // Process object afterwards releases only its handle, not the opened window.
            using (Process p = new Process())
            {
                p.StartInfo.FileName = folder;
                p.StartInfo.UseShellExecute = true;
                p.Start();
            }
        }

        public String[] GetFolders(String folder, String searchPattern)
        {
            // A null or empty pattern lists all subfolders instead of passing an empty pattern to
            // Directory.
            if (String.IsNullOrEmpty(searchPattern))
            {
                return Directory.GetDirectories(folder);
            }

            return Directory.GetDirectories(folder, searchPattern);
        }

        public IFolderInfo[] GetFolderInfos(String folder, String searchPattern)
        {
            DirectoryInfo dir = new DirectoryInfo(folder);
            // The pattern is passed through as given. Each result's Path is rebuilt from the given
            // folder and the subfolder name, so it keeps the caller's relative or absolute form.
            DirectoryInfo[] allSubfolder = dir.GetDirectories(searchPattern);
            if (allSubfolder != null)
            {
                List<IFolderInfo> folders = new List<IFolderInfo>();
                for (int i = 0; i < allSubfolder.Length; i++)
                {
                    folders.Add(new FolderInfo()
                                    {
                                        Name = allSubfolder[i].Name,
                                        Path = Path.Combine(folder, allSubfolder[i].Name),
                                        DateModified = allSubfolder[i].LastWriteTime
                                    });
                }
                return folders.ToArray();
            }
            
            return null;
        }

        public String[] GetFiles(String folder, String searchPattern)
        {
            if (String.IsNullOrEmpty(searchPattern))
            {
                return Directory.GetFiles(folder);
            }

            return Directory.GetFiles(folder, searchPattern);
        }

        public Boolean IsFileCheckedoutByCurrentUser(String path)
        {
            return false;
        }

        public Stream Open(String path, FileMode mode, FileAccess access, FileShare share)
        {
            // For Create, CreateNew and OpenOrCreate the parent folder is created first; for
            // example, Create on C:\data\new\a.txt creates C:\data\new when it is missing. The
            // other modes leave folders alone, so a missing folder makes FileStream fail.
            if (mode == FileMode.Create ||
                mode == FileMode.CreateNew ||
                mode == FileMode.OpenOrCreate
                )
            {
                if (!Directory.Exists(Path.GetDirectoryName(path)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                }
            }

            return new FileStream(path, mode, access, share);
        }

        public Stream OpenReadChunk(String path)
        {
            // Returns null rather than throwing when the file is missing. FileShare.ReadWrite lets
            // other processes keep writing to the file while it is read.
            if (File.Exists(path))
            {
                return Open(path, FileMode.Open, FileAccess.Read,FileShare.ReadWrite);
            }

            return null;
        }

        public void DeleteFile(String path)
        {
            // File.Delete does not throw when the file is already absent.
            File.Delete(path);
        }

        public void DeleteFolder(String path, Boolean recursive)
        {
            // With recursive false, a folder that is not empty makes Directory.Delete throw
            // IOException.
            Directory.Delete(path, recursive);
        }

        public ISampleStreamProvider OpenSampleStreamProvider(String path)
        {
            return new SampleStreamProvider(path, this);
        }

        // Data storage operations
        Compliance.IFileInfo IDataStorage.GetFileInfo(string path)
        {
            // Callers through IDataStorage get this explicit version: name, path, size and
            // modified time, with the creation and upload dates null. The public GetFileInfo below
            // returns only name and length. FileInfo.Length throws FileNotFoundException for a
            // missing file.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
            return new Compliance.FileInfo() 
            { 
                Name = fileInfo.Name, 
                Path = path,
                DateCreated = null,
                DateUploaded = null, 
                Size = (UInt64)fileInfo.Length, 
                DateModified = fileInfo.LastWriteTime 
            };
        }

        public IFileInfo GetFileInfo(string path)
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
            // Returns only the name and length, in the stream provider's file-info type.
            return new DefaultStreamProvider._FileInfo() { Name = fileInfo.Name, Length = fileInfo.Length };
        }

        public IFolderInfo GetFolderInfo(String path)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            return new FolderInfo()
            {
                Name = di.Name,
                Path = path,
                DateModified = di.LastWriteTime
            };
        }

        public void CreateFolder(String path)
        {
            Directory.CreateDirectory(path);
        }

        public void CopyFile(String from, string to, Boolean overwrite)
        {
            File.Copy(from, to, overwrite);
        }

        public void MoveFile(String from, string to)
        {
            // File.Move throws when the destination exists, unlike CopyFile, which follows its
            // overwrite flag.
            File.Move(from, to);
        }

        public void CheckoutFile(String path)
        {
            // Checkout is not supported locally, matching SupportsCheckout returning false.
            throw new NotSupportedException();
        }

        public void UndoCheckoutFile(String path)
        {
            throw new NotSupportedException();
        }

        #endregion // IDataStorage Members
    }
}
