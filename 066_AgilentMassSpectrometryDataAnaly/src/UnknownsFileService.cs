using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
    /// <summary>
    /// Analysis files live in the UnknownsResults subfolder of the batch folder. There are no
    /// revisions or checkouts, and every permission check passes.
    /// </summary>
    public class UnknownsFileService : IUnknownsFileService
    {
        internal UnknownsFileService()
        {
        }

        ~UnknownsFileService()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Gets the latest revision for the analysis file.  If the analysis file does not exist then null is returned.  If there is a problem communicating with the 
        /// external storage then an exception should be thrown. (The file is in External Storage)
        /// </summary>
        /// <param name="batchFolder">The path to the folder that holds the batch that contains the analysis.</param>
        /// <param name="analysisFile">The file name of the analysis (i.e. no path).</param>
        /// <returns>the revision number</returns>
        public string GetLatestAnalysisRevision(string batchFolder, string analysisFile)
        {
            // This is always null, even when the file exists, because no revisions are kept on
            // local disk.
            return null;
        }

        /// <summary>
        /// Returns true if the analysis file exists.  There is no guarantee as to when the analysis will be accessed,  this API is just to know
        /// if the file exists.  If there is a problem identifying if there analysis file exists, then an exception should be thrown. (The file is in External Storage)
        /// </summary>
        /// <param name="batchFolder">The path to the folder that holds the batch that contains the analysis.</param>
        /// <param name="analysisFile">The file name of the analysis (i.e. no path).</param>
        /// <returns> true if it exists, false otherwise</returns>
        public bool AnalysisFileExists(string batchFolder, string analysisFile)
        {
            // Path.Combine throws on a null batchFolder or analysisFile before File.Exists is
            // reached. File.Exists itself reports false, not an exception, for a path it cannot
            // read.
            return File.Exists(GetAnalysisFilePath(batchFolder, analysisFile));
        }

        public string GetAnalysisFilePath(string batchFolder, string analysisFile)
        {
            return _GetAnalysisFilePath(batchFolder, analysisFile);
        }
        public static string _GetAnalysisFilePath(string batchFolder, string analysisFile)
        {
            // For batchFolder C:\Batches\B1 and analysisFile a.uaf, the result is
            // C:\Batches\B1\UnknownsResults\a.uaf. A rooted analysisFile replaces the whole
            // result, as Path.Combine always does.
            return Path.Combine(batchFolder, "UnknownsResults", analysisFile);
        }

        /// <summary>
        /// Translates the analysis path to a local path for use by the calling application. (The file is in External Storage)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="revisionNumber"></param>
        /// <returns></returns>
        public string TranslateAnalysisToLocalPath(string path, string revisionNumber)
        {
            // The file is used in place, so the revision number is ignored.
            return path;
        }

        /// <summary>
        ///  Downloads the an analysis file from external storage to a local folder.  For most implementations, this is a no-op.  If there any errors
        ///  downloading the file, then the API should throw an exception. (The file is in External Storage)
        /// </summary>
        /// <param name="batchFolder">The path to the folder that holds the batch that contains the analysis.</param>
        /// <param name="analysisFile">The file name of the analysis (i.e. no path).</param>
        /// <param name="revisionNumber">The revision to download.
        ///   If a null is passed for the revision number, then this is translating
        ///   an analysis file that the Compliance layer has never seen, for instance copying an analysis from one batch to another.  </param>
        public void DownloadAnalysisFile(string batchFolder, string analysisFile, string revisionNumber)
        {
            //No-op
        }

        /// <summary>
        /// Uploads an analysis file from the specified path.  This is used only to update the appVersion, it will not modify the bits of the file.
        /// If the Unknowns Analysis is not checked out, then null is passed for revision. (The file is in External Storage)
        /// </summary>
        /// <param name="batchFolder">The path to the folder that holds the batch that contains the analysis.</param>
        /// <param name="analysisFile">The file name of the analysis (i.e. no path).</param>
        /// <param name="revisionNumber">The revision number or null</param>
        /// <param name="appVersion">The application version currently running.</param>
        /// <param name="progress">The progress report, can be null.</param>
        public void UploadAnalysisFile(string batchFolder, string analysisFile, string revisionNumber, string appVersion, Action<int> progress)
        {
            //No-op
        }

        /// <summary>
        /// Returns true if the analysis file was checked out by the current user. 
        /// </summary>
        /// <param name="batchFolder">The path to the folder that contains the batch.</param>
        /// <param name="batchFile"></param>
        /// <returns></returns>
        public bool IsAnalysisCheckedoutByCurrentUser(string batchFolder, string batchFile)
        {
            // There is no checkout, so this is always false and the checkout methods do nothing.
            return false;
        }

        /// <summary>
        /// Undos a check out an analysis file that is checked out by the current user.
        /// </summary>
        /// <param name="batchFolder">The path to the folder that contains the batch.</param>
        /// <param name="batchFile"></param>
        public void UndoCheckoutAnalysis(string batchFolder, string batchFile)
        {
            //  No-op since there is no checkout
        }

        /// <summary>
        /// Checks out the specified analysis file.
        /// </summary>
        /// <param name="batchFolder">The path to the folder that contains the batch.</param>
        /// <param name="batchFile"></param>
        public void CheckoutAnalysis(string batchFolder, string batchFile)
        {
            //  No-op since there is no checkout
        }

        /// <summary>
        /// Gets the list of analysis files for the batch file specified.
        /// </summary>
        /// <param name="folder">The path of the folder that holds that batch.</param>
        /// <returns></returns>
        public string[] GetAnalysisFiles(string folder)
        {
            return _GetAnalysisFiles(folder);
        }

        public static string[] _GetAnalysisFiles(string folder)
        {
            // A null or empty folder gives null, while a batch without an UnknownsResults folder
            // gives an empty array. Callers must handle both.
            if (string.IsNullOrEmpty(folder))
            {
                return null;
            }
            string unknownsResultsPath = Path.Combine(folder, "UnknownsResults");
            if (Directory.Exists(unknownsResultsPath))
            {
                List<string> analysisFiles = new List<string>();
                // Only the top level is searched, and only bare file names are returned. A
                // three-letter extension pattern such as *.uaf also matches longer extensions that
                // begin with uaf.
                foreach (string s in Directory.GetFiles(unknownsResultsPath, "*.uaf"))
                {
                    analysisFiles.Add(Path.GetFileName(s));
                }
                return analysisFiles.ToArray();
            }
            else
            {
                return new string[0];
            }
        }

        public IFileInfo[] GetAnalysisFileInfos(string folder)
        {
            return _GetAnalysisFileInfos(folder);
        }
        public static IFileInfo[] _GetAnalysisFileInfos(string folder)
        {
            // Same null and empty rules as _GetAnalysisFiles.
            if (string.IsNullOrEmpty(folder))
            {
                return null;
            }
            string unknownsResultsPath = Path.Combine(folder, "UnknownsResults");
            if (Directory.Exists(unknownsResultsPath))
            {
                List<IFileInfo> fileinfos = new List<IFileInfo>();
                foreach (string s in Directory.GetFiles(unknownsResultsPath, "*.uaf"))
                {
                    System.IO.FileInfo file = new System.IO.FileInfo(s);
                    // DateUploaded stays null because nothing is uploaded from local disk. File
                    // length is never negative, so the cast to ulong keeps its value. Times are in
                    // local time.
                    fileinfos.Add(new Compliance.FileInfo() { Name = file.Name, Path = Path.Combine(unknownsResultsPath, file.Name), DateCreated = file.CreationTime, DateModified = file.LastWriteTime, DateUploaded = null, Size = (ulong)file.Length }
                        );
                }
                return fileinfos.ToArray();
            }
            else
            {
                return new IFileInfo[0];
            }
        }

        #region Permissions

        /// <summary>
        /// Unknowns doesn't have permissions.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public bool HasPermission(string command)
        {
            // Local storage has no permissions, so every command is allowed and no reason or user
            // check is ever required.
            return true;
        }

        /// <summary>
        /// Unknowns doesn't have permissions.
        /// </summary>
        /// <param name="command"></param>
        public void DemandPermission(string command)
        {}

        /// <summary>
        /// Unknowns doesn't have reasons
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public bool CommandReasonRequired(string command)
        {
            return false;
        }

        /// <summary>
        /// Unknowns doesn't have userToken.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public bool UserValidationRequired(string command)
        {
            return false;
        }

        /// <summary>
        /// Unknowns doesn't have pre-conditions.
        /// </summary>
        /// <param name="command"></param>
        public void CheckPreCommandCondition(string command)
        {}

        #endregion // Permissions
    }
}
