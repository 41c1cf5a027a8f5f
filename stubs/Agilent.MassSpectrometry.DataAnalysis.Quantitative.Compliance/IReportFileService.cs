// Stands in for the quantitative compliance assembly's IReportFileService contract, written from its local implementer (066 ReportFileService) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>Report file operations.</summary>
    public interface IReportFileService
    {
        string GetDefaultOutputFolder(string batchFolder, string batchFile);
        string TranslateToWorkPath(string path);
        void DownloadFileToWorkArea(string path);
        void DownloadFileAndUnzipToWorkArea(string path);
        void DownloadFolderToWorkArea(String path);
        void UploadFileFromWorkArea(string path);
        void OpenFile(string path);
        void Print(string path, string printer);
    }
}
