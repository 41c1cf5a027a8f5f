// Stands in for the quantitative compliance assembly's IUnknownsFileService contract, written from its local implementer (066 UnknownsFileService) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>Unknowns analysis file operations.</summary>
    public interface IUnknownsFileService
    {
        string GetLatestAnalysisRevision(string batchFolder, string analysisFile);
        bool AnalysisFileExists(string batchFolder, string analysisFile);
        string GetAnalysisFilePath(string batchFolder, string analysisFile);
        string TranslateAnalysisToLocalPath(string path, string revisionNumber);
        void DownloadAnalysisFile(string batchFolder, string analysisFile, string revisionNumber);
        void UploadAnalysisFile(string batchFolder, string analysisFile, string revisionNumber, string appVersion, Action<int> progress);
        bool IsAnalysisCheckedoutByCurrentUser(string batchFolder, string batchFile);
        void UndoCheckoutAnalysis(string batchFolder, string batchFile);
        void CheckoutAnalysis(string batchFolder, string batchFile);
        string[] GetAnalysisFiles(string folder);
        Agilent.MassSpectrometry.DataAnalysis.Quantitative.IFileInfo[] GetAnalysisFileInfos(string folder);
        void DemandPermission(string command);
        bool HasPermission(string command);
        bool CommandReasonRequired(string command);
        bool UserValidationRequired(string command);
        void CheckPreCommandCondition(string command);
    }
}
