// Stands in for the quantitative compliance assembly's ILibraryFileService contract, written from its local implementer (066 LibraryFileService) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>Library file operations.</summary>
    public interface ILibraryFileService
    {
        bool LibraryExists(string path);
        void PrepareLibrary(string path, string revision);
        string GetLatestLibraryRevisionNumber(string pathName);
        string TranslateLibraryToLocalPath(string pathname, string revisionNumber);
        void AfterNewLibrary(string pathname, bool newfileCreated, bool error);
        void BeforeSaveLibrary(string pathName, string revisionNumber);
        void AfterSaveLibrary(string pathName, string revisionNumber, bool newLibrary, bool error);
        void BeforeClose();
        void AfterClose(string pathName, bool error, bool newLibrary);
        void BeforeNewLibrary(string pathName);
        void BeforeOpenLibrary(string pathName, string revisionNumber, bool readOnly);
        void AfterOpenLibrary(string pathName, string revisionNumber, bool readOnly, bool error);
        void BeforeSaveLibraryAs(string pathName);
        void AfterSaveLibraryAs(string pathName, bool newLibrary, string createdNewLibraryPathName, bool error);
        void DemandPermission(string command);
        bool CommandReasonRequired(string command);
        bool UserValidationRequired(string command);
        void CheckPreCommandCondition(string command);
    }
}
