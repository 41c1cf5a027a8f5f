using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
    public class ReportFileService : IReportFileService
    {
        private const string CatVerbose = "[VERBOSE] " + nameof(ReportFileService);
        private const string CatError = "[ERROR] " + nameof(ReportFileService);
        
        /// <summary>
        /// The constructor is internal so the constructor can't be called from outside this assembly.
        /// </summary>
        internal ReportFileService()
        {}

        ~ReportFileService()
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
        /// Gets the default output folder.  
        /// </summary>
        /// <param name="batchFolder">The batch folder.</param>
        /// <param name="batchFile">The batch file.</param>
        /// <returns></returns>
        public string GetDefaultOutputFolder(string batchFolder, string batchFile)
        {
            return _GetDefaultOutputFolder(batchFolder, batchFile);
        }

        /// <summary>
        /// Drops one trailing XML batch extension and then one binary batch extension, both
        /// case-insensitive, and returns the first free folder under batchFolder\QuantReports. If
        /// Run1 and Run1-1 already exist, the result is ...\QuantReports\Run1-2. The folder is not
        /// created here, so two calls made before either result is created return the same path. A
        /// null batchFile throws.
        /// </summary>
        public static string _GetDefaultOutputFolder(string batchFolder, string batchFile)
        {
            string fileName = batchFile;

            string extension = "." + FileUtilities.XmlBatchFileExtension;
            if (fileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
            {
                fileName = fileName.Substring(0, fileName.Length - extension.Length);
            }
            // This is checked after the XML extension, so a name that ends in the binary extension
            // followed by the XML extension loses both.
            extension = "." + FileUtilities.BinBatchFileExtension;
            if (fileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
            {
                fileName = fileName.Substring(0, fileName.Length - extension.Length);
            }
            
            string defaultOutputFolder = Path.Combine(batchFolder, "QuantReports", fileName);
            string outputFolder = defaultOutputFolder;
            int i = 1;
            // Only directories count as taken. A plain file with the candidate name does not cause
            // a suffix.
            while (Directory.Exists(outputFolder))
            {
                outputFolder = defaultOutputFolder + "-" + i.ToString();
                i++;
            }
            defaultOutputFolder = outputFolder;
            return defaultOutputFolder;
        }

        /// <summary>
        /// Translates the path to a path in the work area. As of Revision A, there isn't a working area so the path is returned untouched.
        /// </summary>
        /// <param name="path">The path to be translated.</param>
        /// <returns></returns>
        public string TranslateToWorkPath(string path)
        {
            // There is no work area, so paths are returned unchanged and the download and upload
            // methods do nothing.
            return path;
        }

        /// <summary>
        /// Downloads one file into the work area. As of Revision A, there isn't a working area.
        /// </summary>
        /// <param name="path">Path to the file to be downloaded.</param>
        public void DownloadFileToWorkArea(string path)
        {

        }

        /// <summary>
        /// Downloads and unzips a file into the work area. If the file doesn't exist, it is not an error. As of Revision A, there isn't a working area.
        /// </summary>
        /// <param name="path">Path to the file to be downloaded.</param>
        public void DownloadFileAndUnzipToWorkArea(string path)
        {
        }

        /// <summary>
        ///  Downloads a folder (including everything in it and everthing in any sub-folders) into the work area. If the folder doesn't exist, it is not an error. As of Revision A, there isn't a working area.
        /// </summary>
        /// <param name="path">Path to a folder.</param>
        public void DownloadFolderToWorkArea(String path)
        {
        }

        public void UploadFileFromWorkArea(string path)
        {
            //  As of revision A, there is no work area.
        }

        /// <summary>
        /// Opens a file.
        /// </summary>
        /// <param name="path">Path to the file to be opened.</param>
        public void OpenFile(string path)
        {
            Trace.WriteLineIf(TraceLevels.TraceVerbose, "OpenFile - " + path, CatVerbose);
            Process process = new Process();
            // The path is quoted so it reaches the shell as a single name even when it contains
            // spaces.
            process.StartInfo.FileName = "\"" + path + "\"";
            // Shell execution opens the file with the program that Windows associates with its
            // type.
            process.StartInfo.UseShellExecute = true;
            process.Start();
        }

        public void Print(string path, string printer)
        {
            Trace.WriteLineIf(TraceLevels.TraceVerbose, "Print - file=" + path + ", Printer=" + printer, CatVerbose);
            PrintUtils.PrintFile(path, printer);
        }
    }
}
