// Stands in for the quantitative compliance assembly's IBatchFileService contract, written from its local implementer (066 BatchFileService) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>Batch file operations of the compliance provider.</summary>
    public interface IBatchFileService
    {
        event EventHandler<ProgressEventArgs> Progress;
        string DefaultDataFolder { get; }
        string[] GetBatchFiles(string folder);
        Agilent.MassSpectrometry.DataAnalysis.Quantitative.IFileInfo[] GetBatchFileInfos(string folder);
        void BeforeNewBatch(string batchFolder, string batchFile, bool auditTrail);
        void AfterNewBatch(string batchFolder, string batchFile, bool auditTrail, bool error);
        void BeforeClose(string batchFolder, string batchFile);
        void AfterClose(string batchFolder, string fileName, bool hasError);
        void BeforeOpenBatch(string batchFolder, string batchFile, bool readOnly, string revisionNumber);
        void AfterOpenBatch(string batchFolder, string batchFile, bool readOnly, string revisionNumber, bool auditTrail, bool error);
        void BeforeSaveBatch(string batchFolder, string fileName, string revisionNumber, string appVersion);
        void AfterSaveBatch(string batchFolder, string fileName, string revisionNumber, string appVersion, string atFile, bool error);
        void BeforeSaveBatchAs(string batchFolder, string oldBatchFile, string batchFile, string appVersion);
        void AfterSaveBatchAs(string batchFolder, string oldBatchFile, string batchFile, string appVersion, bool error);
        string TranslateBatchToLocalPath(string batchFile, string revisionNumber);
        string GetLatestBatchRevisionNumber(string batchFolder, string batchFile);
        string GetMethodAppVersion(string path, string revisionNumber);
        void PrepareBatch(string batchFolder, string batchFile, Action<int, int, string> progress);
        bool BatchFileExists(string batchFolder, string batchFile);
        bool SampleFileExists(string samplePath);
        string GetLatestMethodRevisionNumber(string methodPath);
        bool MethodExists(string methodPath);
        bool IsMethodFolder(string methodPath);
        string TranslateMethodToLocalPath(string methodPath, string revisionNumber);
        string TranslateMethodContentToLocalPath(string methodPath, string revisionNumber, string[] elements);
        string GetBatchFilePath(string batchFolder, string batchFile);
        string[] GetSampleFileNames(string batchFolder);
        void PrepareSamples(string[] samples, bool autoConvert);
        void PrepareMethod(string methodPath, string revisionNumber);
        void UploadMethod(string pathName, string revisionNumber, string appVersion);
        IEnumerable<IRevisionHistory> GetMethodHistory(string pathName);
        bool LibraryExists(string libraryPath);
        void PrepareLibrary(string libraryPath, string revisionNumber);
        string GetLatestLibraryRevisionNumber(string libraryPath);
        void UploadLibrary(string libraryPath, string revisionNumber);
        bool IsBatchCheckedoutByCurrentUser(string batchFolder, string batchFile);
        void CheckoutBatch(string batchFolder, string batchFile);
        void UndoCheckoutBatch(string batchFolder, string batchFile);
        void AfterCloseMethod(string methodPath);
        Dictionary<string, object> GetSampleInfo(string samplePath);
        void UploadAuditTrailFile(string batchFolder, string batchFile, string revisionNumber, string appVersion, string atpath, string localatpath);
    }
}
