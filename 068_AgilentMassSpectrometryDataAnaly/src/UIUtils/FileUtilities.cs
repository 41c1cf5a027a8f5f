using System;
using System.Reflection;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{

  /// <summary>
  /// Utilities for UI related file operations.
  /// </summary>
  public sealed class FileUtilities
  {
    private const string CatWarning = "[WARNING] UiFileUtil";


    #region external constants

    /// <summary>Extension (exclusive period) for column settings files.</summary>
    private const string s_ExtColumnSettings = "quantcolumns.xml";

    /// <summary>Extension (exclusive period) for graphics color settings files.</summary>
    private const string s_ExtGraphicsSettings = "quantgraphics.xml";

    /// <summary>Extension (exclusive period) for fixed graphics settings files.</summary>
    private const string s_ExtFixedGraphicsFile = "quantfixedgr.xml";

    /// <summary>File name extension (exclusive period) for macro control layout files of Quant/Unknowns.</summary>
    private const string s_ExtLayout = "quantlayout.xml";

    /// <summary>File name extension (exclusive period) for WPF layout files of Quant/Unknowns.</summary>
    private const string s_ExtLayoutWpf = "quantwpflayout.xml";

    /// <summary>Extension (exclusive period) for .bin batch files.</summary>
    private const string s_ExtBatchFileBin = "batch.bin";

    /// <summary>Extension (exclusive period) for .xml batch files.</summary>
    private const string s_ExtBatchFileXml = "batch.xml";

    /// <summary>Folder extension (exclusive period) for batch.xml files without .xml</summary>
    private const string s_ExtBatchFolder = "b";

    /// <summary>Folder extension (exclusive period) for sample folders.</summary>
    private const string s_ExtSampleFolder = "d";

    // Extended File name extension (exclusive period) for Unified Method esp. for Quant method.
    /// <summary>Extension (exclusive period) for a method file.</summary>
    private const string s_ExtMethodFile = "quantmethod.xml";

    /// <summary>Folder Extension (exclusive period) for legacy method folders </summary>
    private const string s_ExtMethodFolder = "m";

    /// <summary>File Name for the result file for the PDF/ReportBuilder reports.</summary>
    private const string s_ReportResultFileName = "report.results.xml";

    /// <summary> File Name for the audit trail file for the PDF/ReportBuilder reports.</summary>
    private const string s_ReportAuditTrailFileName = "report.audit.xml";

    /// <summary>Path for the Report Templates.</summary>
    private const string s_ReportTemplatesFolder = @"Report Templates\Quant";

    /// <summary>File name extension (exclusive period) for XML MS library file</summary>
    private const string s_ExtMSLibraryXml = "mslibrary.xml";

    /// <summary>File name extension (exclusive period) for MS library file in binary format</summary>
    private const string s_ExtMSLibraryBin = "mslibrary";

    /// <summary>File name extension (exclusive period) for Reference library file</summary>
    private const string s_ExtRefLibrary = "reflibrary.xml";

    /// <summary>File name extension (exclusive period) for Pattern Reference library file</summary>
    private const string s_ExtPatRefLibrary = "pattern.reflibrary.xml";

    /// <summary>Folder extension (exclusive period) for NIST libraries</summary>
    private const string s_ExtNistLibraryFolder = "L";

    /// <summary>File name extension (exclusive period) for RT calibration file</summary>
    private const string s_ExtRTCalibration = "rtc";

    /// <summary>File name extension (exclusive period) for PDF Report template file</summary>
    private const string s_ExtPDFReportTemplateExt = "report.xml";

    /// <summary>File name extension (exclusive period) for PDF/ReportBuilder Unknowns Report template file</summary>
    private const string s_ExtPDFReportUnknownsTemplateExt = "uareport.xml";

    /// <summary>File name extension (exclusive period) for Report Builder Report template file</summary>
    private const string s_ExtReportBuilderTemplateExt = "template.xml";
    #endregion

    /// <summary>Folder Extension (exclusive period) for Method Folders and associated files.</summary>
    public const string MethodFolderExt = "m";

    /// <summary>UnifiedMethod ReportMethod path relative to Customer Home dir.</summary>
    public const string UnifiedMethod_ReportMethodPath_Quant = @"DaMethod\Quant";

    /// <summary>UnifiedMethod file name (exclusive period) for Quant method.</summary>
    public const string UnifiedMethod_MethodFile_Quant = "quantitative.xml";

    /// <summary>UnifiedMethod ReportMethod path relative to Customer Home dir.</summary>
    public const string UnifiedMethod_ReportMethodPath_Unknowns = @"DaMethod\Unknowns";

    /// <summary>UnifiedMethod file name (exclusive period) for Report method.</summary>
    public const string UnifiedMethod_ReportMethodFile = "reportmethod.xml";

    /// <summary>UnifiedMethod file name (exclusive period) for Tune Evaluation.</summary>
    public const string UnifiedMethod_MethodFile_TuneEval = "TuneEvaluation.xml";

    /// <summary>File name (exclusive period) for Quant report method.</summary>
    public const string Ext_ReportMethodFile_Quant = "quantreportmethod.xml";

    /// <summary>File name (exclusive period) for Unknowns report method.</summary>
    public const string Ext_ReportMethodFile_Unknowns = "unknownsreportmethod.xml";

    /// <summary>File name extension (exclusive period) for CDB files</summary>
    public const string Ext_CdbFiles = "cdb";

    /// <summary>Extension (exclusive period) for Unknowns Analysis files.</summary>
    public const string Ext_UnknownsAnalysisFile = "uaf";

    /// <summary>Results folder name.</summary>
    private static readonly string s_ResultsFolder = BatchDataSet.QuantResultsDir;


    // Disallow constructor
    private FileUtilities()
    { }


    #region batch files

    /// <summary>Gets the results folder name.</summary>
    public static string ResultsFolderName
    {
      // Read once, when the class is first used, from BatchDataSet.QuantResultsDir. Later changes
      // to that source are not seen here.
      get { return s_ResultsFolder; }
    }


    /// <summary>Gets (exclusive period) extension of native batch files.</summary>
    public static string BinBatchFileExtension
    {
      get { return s_ExtBatchFileBin; }
    }


    /// <summary>Gets (exclusive period) extension of xml batch files.</summary>
    public static string XmlBatchFileExtension
    {
      get { return s_ExtBatchFileXml; }
    }


    /// <summary>
    /// Gets file filter for batch files
    /// </summary>
    /// <param name="includeXml">indicates whether include xml pattern or not.</param>
    /// <returns>filter pattern for batch file dialogs.</returns>
    public static string GetBatchFileFilter(bool includeXml)
    {
      if (includeXml)
      {
        // The extensions are concatenated into the format string, so only {0} is a placeholder.
        // The result is "<label> (*.batch.bin;*.batch.xml)|*.batch.bin;*.batch.xml": display text
        // and pattern are split by '|', patterns by ';'.
        return String.Format(CultureInfo.CurrentUICulture,
                             "{0} (*." + BinBatchFileExtension + ";*." + XmlBatchFileExtension + ")|" + "*." +
                             BinBatchFileExtension + ";*." + XmlBatchFileExtension,
                             Resources.Label_BatchFiles);
      }
      else
      {
        // Only the binary pattern, and there is no "all files" entry, unlike the other filters.
        return String.Format(CultureInfo.CurrentUICulture, "{0} (*." + BinBatchFileExtension + ")|" + "*." + BinBatchFileExtension, Resources.Label_BatchFiles);
      }
    }


    /// <summary>Gets (exclusive period) extension of batch folders.</summary>
    public static string BatchFolderExtension
    {
      get { return s_ExtBatchFolder; }
    }


    /// <summary>Gets File Name for the result for the PDF/ReportBuilder report.</summary>
    public static string ReportResultFileName
    {
      get { return s_ReportResultFileName; }
    }


    /// <summary>Gets File Name for the audit trail for the PDF/ReportBuilder report.</summary>
    public static string ReportAuditTrailFileName
    {
      get { return s_ReportAuditTrailFileName; }
    }


    /// <summary>Gets (exclusive period) extension of sample folders.</summary>
    public static string SampleFolderExtension
    {
      get { return s_ExtSampleFolder; }
    }

    #endregion


    #region method files

    /// <summary>Gets extension (exclusive period) of native method file.</summary>
    public static string MethodFileExtension
    {
      get { return s_ExtMethodFile; }
    }


    /// <summary>Gets (exclusive period) extension of method folders.</summary>
    public static string MethodFolderExtension
    {
      get { return MethodFolderExt; }
    }

    #endregion method files


    /// <summary>Gets file path of Report Templates folder under ProgramData folder</summary>
    public static string ReportTemplatesFolder
    {
      // A relative folder path, not a full one. Callers must combine it with a base folder.
      get { return s_ReportTemplatesFolder; }
    }

    #region column files

    /// <summary>Gets (exclusive period) extension of column setting files.</summary>
    public static string ColumnsSettingsFileExtension
    {
      get { return s_ExtColumnSettings; }
    }


    /// <summary>
    /// Gets (exclusive period) extension of RT calibration files
    /// </summary>
    public static string RTCalibrationFileExtension
    {
      get { return s_ExtRTCalibration; }
    }


    /// <summary>Gets file filter for column settings files</summary>
    public static string ColumnsSettingsFileFilter
    {
      get
      {
        // Two display/pattern pairs: "<label> (*.quantcolumns.xml)|*.quantcolumns.xml" followed by
        // "<all files label> (*.*)|*.*".
        return String.Format(CultureInfo.CurrentUICulture,
                             "{0} (*." + ColumnsSettingsFileExtension + ")|*." + ColumnsSettingsFileExtension + "|{1} (*.*)|*.*",
                             Resources.Label_ColumnSettingsFiles,
                             Resources.Label_AllFiles);
      }
    }

    #endregion


    #region graphics color settings files

    /// <summary>Gets (exclusive period) extension of graphics setting files.</summary>
    public static string GraphicsSettingsFileExtension
    {
      get { return s_ExtGraphicsSettings; }
    }


    /// <summary>Gets file filter for setting files</summary>
    public static string GraphicsSettingsFileFilter
    {
      get
      {
        return String.Format(CultureInfo.CurrentUICulture,
                             "{0} (*." + GraphicsSettingsFileExtension + ")|*." + GraphicsSettingsFileExtension + "|{1} (*.*)|*.*",
                             Resources.Label_GraphicsSettingsFiles,
                             Resources.Label_AllFiles);
      }
    }

    /// <summary>Gets (exclusive period) extension of Fixed graphics setting files.</summary>
    public static string FixedGraphicsFileExtension
    {
      get { return s_ExtFixedGraphicsFile; }
    }


    /// <summary>Gets file filter for Fixed Graphics setting files</summary>
    public static string FixedGraphicsFileFilter
    {
      get
      {
        return String.Format(CultureInfo.CurrentUICulture,
                             "{0} (*." + FixedGraphicsFileExtension + ")|*." + FixedGraphicsFileExtension + "|{1} (*.*)|*.*",
                             Resources.Label_FixedGraphicsFiles,
                             Resources.Label_AllFiles);
      }
    }

    #endregion


    #region layout settings files

    /// <summary>Gets (exclusive period) extension of layout files.</summary>
    public static string LayoutFileExtension
    {
      // The value depends on the hosting process. A WPF host gets "quantwpflayout.xml" and a
      // WinForms host gets "quantlayout.xml", so each host's filter lists only its own layout
      // files.
      get
      {
        // Wpf or WinForms depending on whether a wpf application
        if (System.Windows.Application.Current != null)
          return s_ExtLayoutWpf;
        return s_ExtLayout;
      }
    }


    /// <summary>Gets file filter for layout files.</summary>
    public static string LayoutFileFilter
    {
      get
      {
        // Reads LayoutFileExtension twice. Both reads give the same value within one process.
        return String.Format(CultureInfo.CurrentUICulture,
                             "{0} (*." + LayoutFileExtension + ")|*." + LayoutFileExtension + "|{1} (*.*)|*.*",
                             Resources.Label_LayoutFiles,
                             Resources.Label_AllFiles);
      }
    }

    #endregion

    #region customer home directories

    /// <summary>Gets shared customer home dir in program data folder, eg. between Quant and Unknowns</summary>
    public static string SharedCustomerHome
    {
      // May be null or empty. GetFullPathName then substitutes "..".
      get { return UIUtils2.Utilities.CustomerHome; }
    }


    /// <summary>
    /// Gets file name extension for MS library file saved in xml format
    /// </summary>
    public static string MSLibraryExtensionXml
    {
      get { return s_ExtMSLibraryXml; }
    }

    /// <summary>
    /// Gets file name extension for MS library file saved in binary format
    /// </summary>
    public static string MSLibraryExtensionBin
    {
      get { return s_ExtMSLibraryBin; }
    }

    /// <summary>
    /// Gets file name extension for reference library file
    /// </summary>
    public static string RefLibraryExtension
    {
      get { return s_ExtRefLibrary; }
    }

    /// <summary>
    /// Gets file name extension for pattern reference library file
    /// </summary>
    public static string PatternRefLibraryExtension
    {
      get { return s_ExtPatRefLibrary; }
    }

    /// <summary>
    /// Gets extension of NIST library folders
    /// </summary>
    public static string NistLibraryFolderExtension
    {
      get { return s_ExtNistLibraryFolder; }
    }

    /// <summary>
    /// Gets (exclusive period) extension of the PDF Report Template file.
    /// </summary>
    public static string PDFReportTemplateExtension
    {
      get { return s_ExtPDFReportTemplateExt; }
    }

    /// <summary>
    /// Gets (exclusive period) extension of the PDF/ReportBuilder Unknowns Report Template file.
    /// </summary>
    public static string PDFReportUnknownsTemplateExtension
    {
      get { return s_ExtPDFReportUnknownsTemplateExt; }
    }

    /// <summary>
    /// Gets (exclusive period) extension of the ReportBuilder Report Template file.
    /// </summary>
    public static string ReportBuilderTemplateExtension
    {
      get { return s_ExtReportBuilderTemplateExt; }
    }
    #endregion


    #region path process

    /// <summary>
    /// Gets full path name from the entry assembly.
    /// </summary>
    public static string GetFullPathName(string path)
    {
      // GetEntryAssembly is null when the process was started from unmanaged code. In that case
      // the overload below throws ArgumentNullException.
      return GetFullPathName(Assembly.GetEntryAssembly(), path);
    }

    /// <summary>
    /// Gets full path name from the specified assembly.
    /// </summary>
    public static string GetFullPathName(Assembly assembly, string path)
    {
      if (null == assembly)
      {
        throw new ArgumentNullException("assembly");
      }

      // Relative paths resolve against the folder holding the assembly file, not the current
      // directory.
      return GetFullPathName(Path.GetDirectoryName(assembly.Location), path);
    }

    /// <summary>
    /// Gets the full path by a combination of the base path and the input path.
    /// </summary>
    public static string GetFullPathName(string basePath, string path)
    {
      // Order matters: the placeholder is replaced before the rooted check, because the
      // substituted home folder can make a relative-looking path rooted.
      if (null == path)
      {
        throw new ArgumentNullException("path");
      }

      // Replace customer home dir with hard-coded path.
      if (path.Contains("$(CustomerHome)"))
      {
        string customerHome = SharedCustomerHome;
        if (String.IsNullOrEmpty(customerHome))
        {
          // Falls back to the parent of basePath. With basePath "C:\App\bin" and path
          // "$(CustomerHome)\x", the result is "C:\App\x".
          System.Diagnostics.Trace.WriteLineIf(ts.TraceWarning, "GetFullPathName: Failed to retrieve CustomerHome path. Using '..' instead." , CatWarning);
          customerHome = "..";
        }

        path = path.Replace("$(CustomerHome)", customerHome );
      }
      // A rooted path ignores basePath completely.
      if ( !Path.IsPathRooted( path ) )
      {
        path = Path.Combine(basePath, path);
      }

      // Collapses "." and ".." segments, so "C:\App\bin\..\x" becomes "C:\App\x". Throws on
      // invalid path characters.
      return Path.GetFullPath(path);
    }

    /// <summary>Gets file filter for method files</summary>
    public static string MethodFileFilter
    {
      get
      {
        // Gives "<label> (*.quantmethod.xml)|*.quantmethod.xml|<all files label> (*.*)|*.*".
        return String.Format(CultureInfo.CurrentUICulture,
                             "{0} (*." + MethodFileExtension +
                             ")|*." + MethodFileExtension +
                             "|{1} (*.*)|*.*",
                             Resources.Label_MethodFiles,
                             Resources.Label_AllFiles);
      }
    }
    #endregion


    #region file operations

    /// <summary>Gets the folder for batch result files.</summary>
    public static string GetResultsFolder(string batchFolder)
    {
      // Path.Combine throws ArgumentNullException for a null batchFolder.
      return Path.Combine(batchFolder, s_ResultsFolder);
    }


    /// <summary>Gets the full path of a batch file.</summary>
    public static string GetBatchFilePath(string batchFolder, string batchFile)
    {
      // Batch files live inside the results folder, not directly in the batch folder.
      return Path.Combine(GetResultsFolder(batchFolder), batchFile);
    }


    /// <summary>Finds batch files from Batch folder.</summary>
    public static string[] FindBatchFiles(string batchFolder)
    {
      // Returns file names only, without folders: all binary batch files first, then all xml ones.
      // The two patterns cannot match the same name, so no name appears twice.
      List<string> results = new List<string>();

      string resultFolder = GetResultsFolder(batchFolder);
      string filter = "*." + BinBatchFileExtension;
      // Throws DirectoryNotFoundException if the results folder does not exist.
      foreach (string file in Directory.GetFiles(resultFolder, filter))
      {
        results.Add(Path.GetFileName(file));
      }

      filter = "*." + XmlBatchFileExtension;
      foreach (string file in Directory.GetFiles(resultFolder, filter))
      {
        results.Add(Path.GetFileName(file));
      }

      return results.ToArray();
    }


    /// <summary>Finds sample directories in Batch folder.</summary>
    public static string[] FindSampleDirectories(string batchFolder)
    {
      // Returns folder names only, not full paths. Only the top level of batchFolder is searched.
      List<string> results = new List<string>();

      // each sample in <Batch>.b directory has a folder named as <sample data file name>.d
      foreach (string file in Directory.GetDirectories(batchFolder, "*." + SampleFolderExtension))
      {
        results.Add(Path.GetFileName(file));
      }

      return results.ToArray();
    }

    #endregion

  }
}
