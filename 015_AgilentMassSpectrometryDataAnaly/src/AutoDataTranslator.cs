/*
 * Checks that a path is a .D folder or an .sms, .xms or .olax file, works out its data format by
 * looking at the files inside, and starts the matching external translator as a hidden process
 * that callers can wait on or kill. A translation counts as finished only when the target .D
 * folder holds AcqData/Contents.xml with AcqStatus 2 and at least one .bin or .cg file. Translator
 * paths are found lazily: first the cached value if it still exists, then an XML config beside the
 * assembly, then a fixed install path, then empty. The three static path caches are shared by all
 * instances. Arguments and the per-instance translator path are cached on first read, so
 * OutputDirectory must be set before StartTranslation or TranslatorArguments is first read.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml.XPath;
using System.Xml;
using System.Diagnostics;
using System.Reflection;

// AutoDataTranslator - utility to trigger data translation automatically

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Tracks at most one translator process per instance, because StartTranslation does nothing
    /// once mTranslatorProcess is set; translating again needs a new instance.
    /// </summary>
    public sealed class AutoDataTranslator : IDisposable
    {
        /// <summary>
        /// GetFileType returns Undefined when no probe matches, and then TranslatorArguments is
        /// empty, so StartTranslation never launches anything.
        /// </summary>
        public enum DataFileType
        {
            Undefined = 0,
            GCMSChemStation,
            LCMSChemStation,
            Peltetec,
            CyvaVikarchive
        }

        /// <summary>
        /// Looked up in the directory of the executing assembly; its root element's children
        /// GCMSTranslatorPath and LCMSTranslatorPath hold the translator paths.
        /// </summary>
        private const string CONFIG_XML_FILE = "AutoDataTranslatorConfig.xml";

        /// <summary>
        /// Set only by a successful StartTranslation; while it is null, waiting and aborting do
        /// nothing.
        /// </summary>
        private Process mTranslatorProcess;
        private bool mDisposed;
        private string mOutputDirectory;
        private string mTranslatorArguments;
        private string mTranslatorFullPathName;
        /// <summary>
        /// Static caches shared across instances; each getter checks File.Exists on every read and
        /// resolves the path again if the cached file is gone.
        /// </summary>
        private static string mGCMSTranslatorFullPathName;
        private static string mCyvaVikTranslatorFullPathName;
        private static string mLCMSTranslatorFullPathName;

        /// <summary>
        /// A .D path only needs to be an existing folder here, so one with no recognised content is
        /// accepted and gets FileType Undefined; any other path throws ApplicationException with
        /// the resource message.
        /// </summary>
        public AutoDataTranslator(string dataFile)
        {
            // Validate the data filename
            if (IsDotDFile(dataFile) || IsPeltetecDataFile(dataFile) || IsCyvaVikDataFile(dataFile))
            {
                FileName = dataFile;
            }
            else
            {
                throw new ApplicationException(String.Format(
                    CultureInfo.CurrentUICulture, Agilent.MassSpectrometry.DataAnalysis.Properties.Resources.InvalidDataFile, dataFile));
            }
        }

        /// <summary>
        /// Start data translation
        /// </summary>
        public void StartTranslation()
        {
            // Reading TranslatorArguments here fills its cache, so later changes to
            // OutputDirectory no longer affect the command line.
            if (IsTranslatorInstalled() && !IsFileTranslated() && !string.IsNullOrEmpty(TranslatorArguments) && mTranslatorProcess == null)
            {
                // Launch failures are swallowed and mTranslatorProcess stays null, so the caller
                // learns the outcome only through IsFileTranslated.
                try
                {
                    ProcessStartInfo translatorInfo = new ProcessStartInfo();
                    translatorInfo.FileName = TranslatorFullPathName;
                    translatorInfo.Arguments = TranslatorArguments;
                    translatorInfo.UseShellExecute = true;
                    translatorInfo.WorkingDirectory = Path.GetDirectoryName(TranslatorFullPathName);
                    translatorInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    mTranslatorProcess = Process.Start(translatorInfo);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The result comes from the on-disk check, not from the exit code, so it is true even when
        /// nothing was started but the output already exists. Without abortIfNotFinished, a
        /// timed-out translator keeps running.
        /// </summary>
        public bool WaitForTranslationFinished(int timeoutInSeconds, bool abortIfNotFinished)
        {
            try
            {
                if (mTranslatorProcess != null)
                {
                    // For example, 30 seconds gives 30000 ms, while -1 gives -1000, which is
                    // replaced by int.MaxValue, so any negative timeout waits almost without
                    // limit.
                    int timeoutMillisecond = timeoutInSeconds * 1000;
                    if (timeoutMillisecond < 0)
                        timeoutMillisecond = int.MaxValue;
                    if (!mTranslatorProcess.WaitForExit(timeoutMillisecond))
                    {
                        if (abortIfNotFinished)
                            AbortTranslation();
                    }
                }
            }
            catch (Exception)
            {
            }
            return IsFileTranslated();  // "AcqData", "contents.xml" exists
        }

        /// <summary>
        /// Check if file is already translated 
        /// </summary>
        /// <param name="dataFile">The .D directory</param>
        /// <returns>True - file is translated, False - file is not translated</returns>
        public static bool IsFileTranslated(string dataFile)
        {
            string contentsXmlPath = Path.GetFullPath(Path.Combine(dataFile, @"AcqData/Contents.xml"));
            try
            {
                if (!File.Exists(contentsXmlPath))
                    return false;

                XPathDocument contentsXml = new XPathDocument(contentsXmlPath);
                // Value is the element's text, so the comparison below accepts only exactly "2";
                // surrounding whitespace makes it fail.
                XPathNavigator navigateStatus = contentsXml.CreateNavigator().SelectSingleNode("/Contents/AcqStatus");

                if (navigateStatus == null || "2" != navigateStatus.Value)
                    return false;
 
                if (GetFilesAnyCase(Path.Combine(dataFile, "AcqData"), "*.bin").Length > 0)
                    return true;  // This MS file was translated.
                if (GetFilesAnyCase(Path.Combine(dataFile, "AcqData"), "*.cg").Length > 0)
                    return true;  // This GC file was translated.
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Maps the source to the .D folder the translator is expected to write. With output
        /// "E:\out", the folder "C:\in\Run1.D" maps to "E:\out\Run1.D", the file "s.sms" to
        /// "E:\out\s.sms.D" with its extension kept, and "a.olax" to "E:\out\a.D" with its
        /// extension dropped.
        /// </summary>
        public bool IsFileTranslated()
        {
            string translatedFile = "";
            if (IsDotDFile(FileName))
            {
                translatedFile = Path.Combine(OutputDirectory, Path.GetFileName(FileName));
            }
            else if (IsPeltetecDataFile(FileName))
            {
                translatedFile = Path.Combine(OutputDirectory, Path.GetFileName(FileName) + ".D");
            }
            else if (IsCyvaVikDataFile(FileName))
            {
                translatedFile = Path.Combine(OutputDirectory, Path.GetFileNameWithoutExtension(FileName) + ".D");
            }
            return IsFileTranslated(translatedFile);
        }

        /// <summary>
        /// Kill runs only while the process is still running; errors, such as the process exiting
        /// between the check and the kill, are swallowed.
        /// </summary>
        public void AbortTranslation()
        {
            try
            {
                if (mTranslatorProcess != null && !mTranslatorProcess.HasExited)
                {
                    mTranslatorProcess.Kill();
                }
            }
            catch (Exception)
            {
            }
        }

        public string FileName { get; private set; }

        /// <summary>
        /// The getter falls back to the data file's own folder whenever the stored value is not an
        /// existing directory, including before any set and after the folder is deleted, and it
        /// stores that fallback.
        /// </summary>
        public string OutputDirectory
        {
            get
            {
                if (!Directory.Exists(mOutputDirectory))  // Output directory has not specified yet
                {
                    mOutputDirectory = InPlaceTranslationDirectory; // in-place translation.
                }
                return mOutputDirectory;
            }
            set
            {
                if (Directory.Exists(value))
                {
                    // Trailing separators are trimmed so that InPlaceTranslation can compare this
                    // with Path.GetDirectoryName output; for example "E:\out\" becomes "E:\out".
                    mOutputDirectory = value.TrimEnd(new char[] { '\\', '/' });
                }
                else
                {
                    throw new ApplicationException(String.Format(
                        CultureInfo.CurrentUICulture, Agilent.MassSpectrometry.DataAnalysis.Properties.Resources.InvalidDirectory, value));
                }
            }
        }
        
        /// <summary>
        /// Recomputed on every read by probing the disk, so its value can change if files are added
        /// or removed.
        /// </summary>
        public AutoDataTranslator.DataFileType FileType
        {
            get
            {
                return GetFileType(FileName);
            }
        }

        /// <summary>
        /// Only a non-empty value is reused; an empty one, from Undefined or from the setter, is
        /// rebuilt on the next read. A GC example is "\"C:\in\Run1.D\" /outputdir=\"E:\out\"", with
        /// the outputdir part left out for in-place runs.
        /// </summary>
        public string TranslatorArguments
        {
            get
            {
                if (!string.IsNullOrEmpty(mTranslatorArguments))
                    return mTranslatorArguments;
                switch (FileType)
                {
                    case DataFileType.GCMSChemStation:
                        mTranslatorArguments = String.Format(CultureInfo.InvariantCulture, "\"{0}\"", FileName);
                        if (!InPlaceTranslation)
                            mTranslatorArguments += " /outputdir=" + String.Format(CultureInfo.InvariantCulture, "\"{0}\"", OutputDirectory);
                        break;
                    case DataFileType.Peltetec:
                        mTranslatorArguments = String.Format(CultureInfo.InvariantCulture, "/MSWSData \"{0}\"", FileName);
                        if (!InPlaceTranslation)
                            mTranslatorArguments += " /outputdir=" + String.Format(CultureInfo.InvariantCulture, "\"{0}\"", OutputDirectory);
                        break;
                    // The LC command never includes OutputDirectory, so for LC data the translator
                    // decides where its output goes.
                    case DataFileType.LCMSChemStation:
                        mTranslatorArguments = String.Format(CultureInfo.InvariantCulture, "/t:cs /s:\"{0}\"", FileName);
                        break;
                    case DataFileType.CyvaVikarchive:
                        mTranslatorArguments = String.Format(CultureInfo.InvariantCulture, "\"{0}\"", FileName);
                        // The CyvaVik converter always receives the output folder as a second
                        // positional argument, even for in-place translation.
                        mTranslatorArguments += String.Format(CultureInfo.InvariantCulture, " \"{0}\"", OutputDirectory);
                        break;
                    default:
                        mTranslatorArguments = "";
                        break;
                }
                return mTranslatorArguments;
            }
            set
            {
                mTranslatorArguments = value;
            }
        }

        /// <summary>
        /// For other types this reads TranslatorFullPathName, which fills the instance and static
        /// path caches as a side effect.
        /// </summary>
        public bool IsTranslatorInstalled()
        {
            // CyvaVik files count as installed whether or not the converter file exists.
            return File.Exists(TranslatorFullPathName) || IsCyvaVikDataFile(FileName);
        }

        /// <summary>
        /// Reading the static path property runs the config-then-default lookup before the
        /// existence check.
        /// </summary>
        public static bool IsGCMSTranslatorInstalled()
        {
            return File.Exists(GCMSTranslatorFullPathName);
        }

        public static bool IsLCMSTranslatorInstalled()
        {
            return File.Exists(LCMSTranslatorFullPathName);
        }

        // The translator command, with the path to query for installed, GC or LC MSD translator package
        public string TranslatorFullPathName
        {
            get
            {
                if (File.Exists(mTranslatorFullPathName))
                    return mTranslatorFullPathName;
                switch (FileType)
                {
                    case DataFileType.GCMSChemStation:
                    case DataFileType.Peltetec:
                        mTranslatorFullPathName = GCMSTranslatorFullPathName;
                        break;
                    case DataFileType.LCMSChemStation:
                        mTranslatorFullPathName = LCMSTranslatorFullPathName;
                        break;
                    case DataFileType.CyvaVikarchive:
                        mTranslatorFullPathName = CyvaVikTranslatorFullPathName;
                        break;
                    default:
                        mTranslatorFullPathName = String.Empty;
                        break;
                }
                return mTranslatorFullPathName;
            }
            set
            {
                mTranslatorFullPathName = value;
            }
        }

        /// <summary>
        /// Resolution order is cached file, config node GCMSTranslatorPath, fixed install path, and
        /// finally an empty string when none of these exists.
        /// </summary>
        public static string GCMSTranslatorFullPathName
        {
            get
            {
                if (File.Exists(mGCMSTranslatorFullPathName))
                    return mGCMSTranslatorFullPathName;
                mGCMSTranslatorFullPathName = GetPathFromConfigFile("GCMSTranslatorPath");
                if (File.Exists(mGCMSTranslatorFullPathName))
                    return mGCMSTranslatorFullPathName;
                mGCMSTranslatorFullPathName = @"C:\Program Files (x86)\Agilent\MassHunter\GCMS Translator\GCMSTranslator.exe";
                if (File.Exists(mGCMSTranslatorFullPathName))
                    return mGCMSTranslatorFullPathName;
                mGCMSTranslatorFullPathName = String.Empty;
                return mGCMSTranslatorFullPathName;
            }
            set
            {
                mGCMSTranslatorFullPathName = value;
            }
        }

        /// <summary>
        /// Only the folder of the entry assembly is searched; there is no config-file or fixed-path
        /// fallback for this converter.
        /// </summary>
        public static string CyvaVikTranslatorFullPathName
        {
            get
            {
                if (File.Exists(mCyvaVikTranslatorFullPathName))
                    return mCyvaVikTranslatorFullPathName;

                string cyvaVikTranslator = "CyvaVikToMassHunterConsole.exe";
                string mshDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                string cyvaVikTranslatorPath = Path.Combine(mshDir, cyvaVikTranslator);
                if (File.Exists(cyvaVikTranslatorPath))  // in the MSH directory
                {
                    mCyvaVikTranslatorFullPathName = cyvaVikTranslatorPath;
                    return mCyvaVikTranslatorFullPathName;
                }

                mCyvaVikTranslatorFullPathName = String.Empty;
                return mCyvaVikTranslatorFullPathName;
            }
            set
            {
                mCyvaVikTranslatorFullPathName = value;
            }
        }

        /// <summary>
        /// Same order as the GC lookup, using the LCMSTranslatorPath node and a different fixed
        /// install path.
        /// </summary>
        public static string LCMSTranslatorFullPathName
        {
            get
            {
                if (File.Exists(mLCMSTranslatorFullPathName))
                    return mLCMSTranslatorFullPathName;
                mLCMSTranslatorFullPathName = GetPathFromConfigFile("LCMSTranslatorPath");
                if (File.Exists(mLCMSTranslatorFullPathName))
                    return mLCMSTranslatorFullPathName;
                mLCMSTranslatorFullPathName = @"C:\Program Files (x86)\Agilent\MassHunter\Workstation\ChemStationIntegration\Bin\TranslatorAutomation.exe";
                if (File.Exists(mLCMSTranslatorFullPathName))
                    return mLCMSTranslatorFullPathName;
                mLCMSTranslatorFullPathName = String.Empty;
                return mLCMSTranslatorFullPathName;
            }
            set
            {
                mLCMSTranslatorFullPathName = value;
            }
        }

        // Get the path to find GC/LCMS Translators installed path.
        private static string GetPathFromConfigFile(string nodeName)
        {
            string asmblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string xmlConfigPath = Path.Combine(asmblyPath, CONFIG_XML_FILE);

            string translatorFullPathName = String.Empty;
            if (File.Exists(xmlConfigPath))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(xmlConfigPath);
                    translatorFullPathName = doc.DocumentElement.SelectSingleNode(nodeName).InnerText;
                    if (!Path.IsPathRooted(translatorFullPathName)) // If the path exists in the XML file is a relative path, make it an absolute path.
                        translatorFullPathName = Path.Combine(asmblyPath, translatorFullPathName);
                }
                catch (Exception)
                {
                }
            }
            return translatorFullPathName;
        }

        /// <summary>
        /// The ".d" test ignores case through ToLower, so "Run1.D" qualifies, but only when it is
        /// an existing directory.
        /// </summary>
        private static bool IsDotDFile(string dataFile)
        {
            return Directory.Exists(dataFile) && dataFile.ToLower().EndsWith(".d");
        }

        private bool IsChemStationDataFile()
        {
            return IsChemStationDataFile(FileName);
        }

        private static bool IsChemStationDataFile(string dataFile)
        {
            return IsLCMSChemStationDataFile(dataFile) || IsGCMSChemStationDataFile(dataFile);
        }

        /// <summary>
        /// Probed before the LC rules in GetFileType, so a folder that matches both sets of rules
        /// is treated as GC data.
        /// </summary>
        private static bool IsGCMSChemStationDataFile(string dataFile)
        {
            if (!IsDotDFile(dataFile))
                return false;
            // for .D folders
            if (GetFilesAnyCase(dataFile, "data.ms").Length > 0)
                return true;  // ChemStation data
            if (GetFilesAnyCase(dataFile, "FID*.CH").Length > 0)
                return true;  // ChemStation data from GC/FID.
            if (GetFilesAnyCase(dataFile, "*.ch").Length > 0 && GetFilesAnyCase(dataFile, "*PRE_POST.INI").Length > 0)
                return true;  // ChemStation data from CE/DAD.
            return false;
        }
        
        private static bool IsLCMSChemStationDataFile(string dataFile)
        {
            if (!IsDotDFile(dataFile))
                return false;
            // "msd?.ms" matches names such as "MSD1.MS", with one character in place of the
            // question mark.
            if (GetFilesAnyCase(dataFile, "msd?.ms").Length > 0)
                return true;  // ChemStation data from LC/MSD
            if (GetFilesAnyCase(dataFile, "DAD*.ch").Length > 0)
                return true;  // ChemStation data from LC/DAD
            if (GetFilesAnyCase(dataFile, "*.ch").Length > 0 && GetFilesAnyCase(dataFile, "LCDIAG.REG").Length > 0)
                return true;  // ChemStation data from HPLC
            if (GetFilesAnyCase(dataFile, "*.ch").Length > 0 && GetFilesAnyCase(dataFile, "ACQRES.REG").Length > 0)
                return true;  // ChemStation data from ALS/LC
            return false;
        }

        // File names in foreign data folders come in either case; match them as Windows does.
        private static string[] GetFilesAnyCase(string folder, string pattern)
        {
            var regex = new System.Text.RegularExpressions.Regex("^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return Array.FindAll(Directory.GetFiles(folder), f => regex.IsMatch(Path.GetFileName(f)));
        }

        /// <summary>
        /// Requires an existing file, not a folder, with extension .sms or .xms in any case.
        /// </summary>
        private static bool IsPeltetecDataFile(string dataFile)
        {
            return File.Exists(dataFile) && (dataFile.ToLower().EndsWith(".sms") || dataFile.ToLower().EndsWith(".xms"));
        }

        private static bool IsCyvaVikDataFile(string dataFile)
        {
            return File.Exists(dataFile) && (dataFile.ToLower().EndsWith(".olax"));
        }

        /// <summary>
        /// The first matching probe wins, in the order GC, LC, Peltetec, CyvaVik.
        /// </summary>
        private static DataFileType GetFileType(string dataFile)
        {
            if (IsGCMSChemStationDataFile(dataFile))
                return DataFileType.GCMSChemStation;
            if (IsLCMSChemStationDataFile(dataFile))
                return DataFileType.LCMSChemStation;
            if (IsPeltetecDataFile(dataFile))
                return DataFileType.Peltetec;
            if (IsCyvaVikDataFile(dataFile))
                return DataFileType.CyvaVikarchive;
            return DataFileType.Undefined;
        }

        // Data file is translated at the directory which the data file locates.
        private string InPlaceTranslationDirectory
        {
            get
            {
                return Path.GetDirectoryName(FileName);
            }
        }

        /// <summary>
        /// This is a plain ordinal string comparison, so "c:\in" and "C:\in" count as different,
        /// and the outputdir switch is then added even though it names the same folder.
        /// </summary>
        private bool InPlaceTranslation
        {
            get
            {
                return OutputDirectory == InPlaceTranslationDirectory;
            }
        }

        #region IDisposable members

        /// <summary>
        /// There is no finalizer, so cleanup happens only through this call; SuppressFinalize keeps
        /// the usual pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); 
        }

        /// <summary>
        /// Repeated calls do nothing once mDisposed is set. A translator still running is killed
        /// here, so callers should wait for it before disposing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                if (disposing)
                { 
                    if (mTranslatorProcess != null)
                    {
                        AbortTranslation();
                        mTranslatorProcess.Dispose();
                    }
                }
                mDisposed = true;
            }
        }
        #endregion

    }
}
