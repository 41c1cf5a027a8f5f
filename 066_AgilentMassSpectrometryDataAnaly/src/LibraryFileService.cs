using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
    /// <summary>
    /// Local-disk library service. Files are used where they lie, and no revision or permission
    /// checks apply. Existence, preparation and revision lookups are passed to the batch file
    /// service of the compliance object.
    /// </summary>
    public class LibraryFileService : ILibraryFileService
    {
        private const string CatVerbose = "[VERBOSE] " + nameof(LibraryFileService);
        private const string CatError = "[ERROR] " + nameof(LibraryFileService);

        /// <summary>
        /// Stored without a null check. The forwarding methods dereference it, so a null compliance
        /// fails only when one of them is called.
        /// </summary>
        private ComplianceLocal m_compliance;
        
        public LibraryFileService(ComplianceLocal compliance)
        {
            m_compliance = compliance;
        }

        /// <summary>
        /// Dispose(bool) releases nothing, so the finalizer and Dispose only keep the usual dispose
        /// pattern for subclasses.
        /// </summary>
        ~LibraryFileService()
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

        public bool LibraryExists(string path)
        {
            return m_compliance._BatchFileService.LibraryExists(path);
        }

        public void PrepareLibrary(string path, string revision)
        {
            m_compliance._BatchFileService.PrepareLibrary(path, revision);
        }

        public string GetLatestLibraryRevisionNumber(string pathName)
        {
            return m_compliance._BatchFileService.GetLatestLibraryRevisionNumber(pathName);
        }

        /// <summary>
        /// The revision number is ignored and the path comes back unchanged, because the library is
        /// opened directly from disk.
        /// </summary>
        public string TranslateLibraryToLocalPath(string pathname, string revisionNumber)
        {
            return pathname;
        }

        /// <summary>
        /// Deletes the specified file.  Since this file service does nothing,  it is not an error if it fails. 
        /// </summary>
        /// <param name="pathName"></param>
        private static void DeleteFile(string pathName)
        {
            // A missing file is not an error; deletion is attempted only when the file exists.
            try
            {
                if (File.Exists(pathName))
                {
                    File.Delete(pathName);
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex, CatError);
                // IO and access errors are logged and swallowed so that a failed clean-up does not
                // abort the close or save that triggered it. Any other exception is logged and
                // then rethrown.
                if (!UIUtils.Utilities.IsKnownException(ex, new Type[] { typeof(IOException), typeof(UnauthorizedAccessException) }))
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            }
        }

        public void AfterNewLibrary(string pathname, bool newfileCreated, bool error)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "AfterNewLibrary: pathname={0}, newfileCreated={1}, error={2}", pathname, newfileCreated, error), CatVerbose);

            //  When creating a new library, the library file already exists since we had to create it to get the unique name. If an error occurred on the new, delete the file.
            if (error && newfileCreated)
            {
                Trace.WriteLine("Deleting new library file", CatVerbose);
                // Both flags must be set. An error on a library that was not freshly created never
                // deletes its file.
                DeleteFile(pathname);
            }
        }

        public void BeforeSaveLibrary(string pathName, string revisionNumber)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "BeforeSaveLirary: pathName={0}, revisionNumber={1}", pathName, revisionNumber), CatVerbose);
        }


        public void AfterSaveLibrary(string pathName, string revisionNumber, bool newLibrary, bool error)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "AfterSaveLibrary: pathName={0}, revisionNumber={1}, newLibrary={2}, error={3}", pathName, revisionNumber, newLibrary, error), CatVerbose);
        }
        public void BeforeClose()
        {
            Trace.WriteLine("BeforeClose", CatVerbose);
        }

        /// <summary>
        /// Performs tasks when the library is closed.
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="error"></param>
        /// <param name="newLibrary">true if the file being closed is a new library.</param>
        public void AfterClose(string pathName, bool error, bool newLibrary)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "AfterClose: pathName={0}, error={1}, newLibrary={2}", pathName, error, newLibrary), CatVerbose);

            //  When creating a new library, the library file already exists since we had to create it to get the unique name. When closing, if the library was never saved, delete the file.
            if (newLibrary)
            {
                // This runs whether or not error is set. A new library that reaches close without
                // being saved is always removed.
                Trace.WriteLine("Deleting new library file that is not saved", CatVerbose);
                DeleteFile(pathName);
            }
        }

        public void BeforeNewLibrary(string pathName)
        {
            Trace.WriteLine("BeforeNewLibrary: pathName=" + pathName, CatVerbose);
        }

        public void BeforeOpenLibrary(string pathName, string revisionNumber, bool readOnly)
        {
            Trace.WriteLine("BeforeOpenLibrary: pathName=" + pathName + ", revisionNumber=" + revisionNumber + ", readOnly=" + readOnly.ToString(), CatVerbose);
        }

        public void AfterOpenLibrary(string pathName, string revisionNumber, bool readOnly, bool error)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "AfterOpenLibrary: pathName={0}, revisionNumber={1}, readOnly={2}, error={3}", pathName, revisionNumber, readOnly, error), CatVerbose);
        }
        
        public void BeforeSaveLibraryAs(string pathName)
        {
            Trace.WriteLine("BeforeSaveLibraryAs: pathName=" + pathName, CatVerbose);
        }

        /// <summary>
        /// Invoked after a library is saved to a new name.
        /// </summary>
        /// <param name="pathName">The new path.</param>
        /// <param name="newLibrary">true if the library being saved as is a new library (i.e. New was used to start a new library.
        ///  In this case, when a new library is saved as the end result is taht there are two libraries on the system.   In compliance mode we need to check in
        ///  that orginal new library to conform with the delete registry on the underlying file system after reverting the library back to an unedited version.
        /// </param>
        /// <param name="createdNewLibraryPathName">The path of the library that was created when Save As was invoked.  In compliance mode, it is checked in.</param>
        /// <param name="error">true if an error occurred saving the library</param>
        public void AfterSaveLibraryAs(string pathName, bool newLibrary, string createdNewLibraryPathName, bool error)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "AfterSaveLibraryAs: pathName={0}, newLibrary={1}, createdNewLibraryPathName={2}, error={3}", pathName, newLibrary, createdNewLibraryPathName, error), CatVerbose);

            //  When creating a new library, the library file already exists since we had to create it to get the unique name. If the library was saved as, delete this new library that was created.
            if (!error)
            {
                // The placeholder from New is removed only after a successful Save As. After an
                // error it stays, so the user still has a file.
                if (newLibrary)
                {
                    DeleteFile(createdNewLibraryPathName);
                }
            }
        }
        
     
        #region Permissions

        /// <summary>
        /// Library doesn't have permissions.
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
        /// Library doesn't have permissions.
        /// </summary>
        /// <param name="command"></param>
        public void DemandPermission(string command)
        {}

        /// <summary>
        /// Library doesn't have reasons
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public bool CommandReasonRequired(string command)
        {
            return false;
        }

        /// <summary>
        /// Library doesn't have userToken.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public bool UserValidationRequired(string command)
        {
            return false;
        }

        /// <summary>
        /// Library doesn't have pre-conditions.
        /// </summary>
        /// <param name="command"></param>
        public void CheckPreCommandCondition(string command)
        {}

        #endregion // Permissions
    }
}
