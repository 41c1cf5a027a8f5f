using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Linq;
using System.Reflection;
using System.Globalization;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Xml.Linq;
using Agilent.MassSpectrometry.DataAnalysis.MassSpecLib;
using Agilent.MassSpectrometry.FormulaCalc;
using Agilent.MassSpectrometry.DataAnalysis.IO;
using Agilent.MassSpectrometry.DataAnalysis.Sampling;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Reporting;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis.Reporting.ValueModel;
using Agilent.CyvaVik.Framework;
using Agilent.MassSpectrometry.DataAnalysis.UnitsConversion;
using Agilent.MassSpectrometry.DataAnalysis.IO.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.PeakFinding;
using Agilent.MassSpectrometry.DataAnalysis.MassSpecDataclasses;
using Agilent.MassSpectrometry.DataAnalysis.SampleInfo;
using Agilent.MassSpectrometry.DataAnalysis.DataTypes;
using Agilent.MassSpectrometry.DataAnalysis.Messages;
using Agilent.MassSpectrometry.DataAnalysis.MetaData;
using Agilent.MassSpectrometry.UI;
using Agilent.BioDD.CommonFramework.CommonDataSecurity.AuditTrail;
using Agilent.BioDD.CommonFramework.CommonDataSecurity.eSignature;
using System.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.PlotControl;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains a collection of utilities required for processing data.
    /// </summary>
    public class CoreUtilities
    {
        #region Constants

        private static string m_csvCpdDbExtension = ".csv";
        private static string m_metlinCpdDbExtension = ".mtl";
        private static string m_defaultCpdDbName = "default.csv";
        private static string m_databaseFolderName = "databases";
        private static string m_libraryFolderName = "Library";
        private static string m_defaultNistLibName = "NIST08.L";
        /// <summary>
        /// This token is stored in generic paths. ConvertGenericPathToAbsolutePath swaps it for
        /// GetCustomerHomePath().
        /// </summary>
        internal const string GenericCustomerHome = "#CUSTOMERHOME#";
        private static string m_MethodDirExtension = ".m";
        private static string m_DataDirExtension = ".d";
        private static string m_DaMethodPath = "DaMethod";
        private const string DefaultDataFolderName = "Data";
        private const string DefaultPCDLFolderName = "PCDL";
        private const string DefaultProteinSequencesFolderName = "ProteinSequences";
        private const string ProjectDataFolder = "#PROJECTDATA#";
        private const string ProjectMethodsFolder = "#PROJECTMETHODS#";
        private const string ProjectMethodsFolderBase = "#PROJECTMETHODSBASE#";
        private const string ProjectDatabaseFolder = "#PROJECTDATABASES#";
        private const string ProjectProteinSequenceFolder = "#PROJECTPROTEINSEQUENCES#";
        private const string ProjectReportTemplateFolder = "#PROJECTREPORTTEMPLATES#";
        private static string m_CurrentExePath = string.Empty;
        /// <summary>
        /// Starts with a backslash because it is appended straight to a directory path with no
        /// separator added.
        /// </summary>
        private static string m_commonSettingsFile = "\\CommonAppSettings.xml";
        /// <summary>
        /// 32-bit registry view, read only after the native Acq key yields nothing.
        /// </summary>
        const string Acq_Location_32 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Agilent\MassHunter\Workstation\Acq";
        const string Acq_Location = @"HKEY_LOCAL_MACHINE\SOFTWARE\Agilent\MassHunter\Workstation\Acq";
        private static string m_scriptFolderName = "Scripts";
        private static string m_wizardFolderName = "Wizards";
        private static string m_windowLayoutFolderName = "Layouts";
        private static string m_configurationFolderName = "configuration";
        private static string m_ReportFolderName = "reports";
        /// <summary>
        /// IsProjectPath recognises only the tokens listed here. A new project token must be added
        /// here as well as to the conversion switches.
        /// </summary>
        private static readonly string[] s_projectPathPrefixes = new[] { ProjectDataFolder, ProjectMethodsFolder, ProjectMethodsFolderBase, ProjectDatabaseFolder, ProjectProteinSequenceFolder, ProjectReportTemplateFolder };

        #endregion

        #region Private Fields

        static Dictionary<string, Type> m_TypeInfoList = null;

        #endregion

        #region Public Functions

        /// <summary>
        /// Returns the Mass Hunter Software (MSD Chem Station) installation path.
        /// </summary>
        public static string GetCustomerHomePath()
        {
            string subUserKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Agilent\MassHunter";
            string subSysKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Agilent\MassHunter";
            string instDir;
            // When the Wow6432Node key exists, only that key is read. If it lacks CustomerHome,
            // the native key is not tried and the executable folder is used instead.
            // Registry.GetValue returns null for a missing key and "default" for a missing value,
            // and both mean unset.
            if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Agilent\MassHunter") != null)
            {
                instDir = (string)Registry.GetValue(subUserKey, "CustomerHome", "default");
            }
            else
            {
                instDir = (string)Registry.GetValue(subSysKey, "CustomerHome", "default");
            }
            if (instDir == null || instDir == "default")
            {
                //Fall back to the executable directory; if it ends in 'bin',
                //use its parent as the base dir.

                instDir = Path.GetDirectoryName(Application.ExecutablePath);
                // Example: "C:\Prog\Bin" becomes "C:\Prog". The comparison ignores case so that an
                // upper-case "Bin" matches; the path keeps its case (file systems may be case sensitive).
                if (instDir.EndsWith(Path.DirectorySeparatorChar + "bin", StringComparison.OrdinalIgnoreCase))
                {
                    instDir = instDir.Remove(instDir.Length - 4);
                }
            }

            // The trailing separator is removed so callers can append "\name": "D:\Home\" becomes
            // "D:\Home". Only one separator is removed.
            if (instDir.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                instDir = instDir.Remove(instDir.Length - 1);
            }

            return instDir;
        }

        /// <summary>
        /// Convenience function to return the default path for protein sequences.
        /// </summary>
        /// <returns>Default path to list of databases - dependent on installation</returns>
        public static string GetProteinSequencePath()
        {
            return Path.Combine(GetCustomerHomePath(), DefaultProteinSequencesFolderName);
        }

        /// <summary>
        /// Convenience function to return the default path for data to AssemblyLocation + "\Data". Same storage as FPS folder
        /// </summary>
        /// <returns>Default DA path to data - dependent on installation</returns>
        public static string GetDADefaultDataPath()
        {
            return Path.Combine(GetCustomerHomePath(), DefaultDataFolderName);
        }

        /// <summary>
        /// Returns list of known formula calculator database file extensions.
        /// </summary>
        public static List<string> CpdDatabaseFileExtensions()
        {
            // A new list is built on every call, so callers may change it freely.
            List<string> list = new List<string>();
            list.Add(m_csvCpdDbExtension);
            list.Add(m_metlinCpdDbExtension);
            return list;
        }

        /// <summary>
        /// The default database shipped to the Customer's machine
        /// </summary>
        public static String DefaultCpdDatabaseName()
        {
            return m_defaultCpdDbName;
        }
        public static String DefaultMetlinName()
        {
            return @"Metlin_AM_PCDL.cdb";
        }

        public static String DefaultMetlinAMRTName()
        {
            return @"Metlin_AMRT_PCDL.cdb";
        }


        //Default database folder in installation structure is \Program Files\Agilent\MasterHunter\[version]\databases
        public static String CpdDatabasePath()
        {
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_databaseFolderName;
        }

        /// <summary>
        /// Convenience function to return the default path for AMRT databases to AssemblyLocation + "\PCDL". Same storage as FPS folder
        /// </summary>
        /// <returns>Default AMRT path to PCDL - dependent on installation</returns>
        public static String AMRTDatabasePath()
        {
            return Path.Combine(GetCustomerHomePath(), DefaultPCDLFolderName);
        }

        //Default library folder in installation structure is \Program Files\Agilent\MasterHunter\Library
        public static String MhSpecLibraryPath()
        {
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_libraryFolderName;
        }

        public static String CsSpecLibraryPath()
        {
            return "C:" + Path.DirectorySeparatorChar + "DATABASE";
        }

        /// <summary>
        /// The default database shipped to the Customer's machine
        /// </summary>
        public static String DefaultNistLibraryName()
        {
            return m_defaultNistLibName;
        }

        /// <summary>
        /// Convenience function to return the Generic Folder Path for Reports
        /// </summary>
        /// <returns>#CustomerHome#/reports</returns>
        public static string GetDefaultReportDestinationPath()
        {
            // Returned in generic form, "#CUSTOMERHOME#\reports", and must be converted before
            // use.
            return Path.Combine(GenericCustomerHome, m_ReportFolderName);
        }

        /// <summary>
        /// Convenience function to return the DA script directory path.
        /// </summary>
        /// <returns>Script directory path</returns>
        /// <remarks>
        /// This function returns the directory path where the DA scripts are saved.  This path may not exist on the chemstation. 
        /// The caller of the function should verify the path exits and if needed create the path.
        /// </remarks>
        public static String GetDAScriptDirectoryPath()
        {
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_scriptFolderName;
        }
        /// <summary>
        /// Convenience function to return the DA Wizard directory path.
        /// </summary>
        /// <returns>Wizard directory path</returns>
        /// <remarks>
        /// This function returns the directory path where the DA wizards are saved.  This path may not exist on the chemstation. 
        /// The caller of the function should verify the path exits and if needed create the path.
        /// </remarks>
        public static string GetDAWizardDirectoryPath()
        {
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_wizardFolderName;
        }

        // Get Current Excetable Path.
        public static string CurrentExecutablePath
        {
            get
            {
                // Computed once and cached for the life of the process. It always ends in a
                // backslash, so file names can be appended directly.
                if (string.IsNullOrEmpty(m_CurrentExePath))
                {
                    string path = AppDomain.CurrentDomain.BaseDirectory;
                    if (!path.EndsWith("\\", StringComparison.Ordinal))
                    {
                        path += "\\";
                    }
                    m_CurrentExePath = path;
                }

                return m_CurrentExePath;
            }
        }

        public static string MethodDirExtension
        {
            get { return m_MethodDirExtension; }
        }

        public static string DataDirExtension
        {
            get { return m_DataDirExtension; }
        }

        /// <summary>
        /// Returns true if the methodPath is a Data directory method.
        /// </summary>
        /// <exception cref="ArgumentException">
        /// Thrown if:<br/>
        /// - methodPath is null or empty<br/>
        /// - methodPath has no extension and doesn't include either ".m" or ".d"
        /// </exception>
        public static bool IsDataDirMethod(string methodPath)
        {
            if (methodPath == string.Empty)
            {
                throw new ArgumentException(Resources.Method_Path_Is_Empty);
            }

            string methodExt = BaseUtilities.StripPathToExtension(methodPath, m_MethodDirExtension);
            if (methodExt == string.Empty)
            {
                throw new ArgumentException(Resources.Invalid_Method_Path_Format);
            }

            // The ".d" test runs only after a ".m" part was found. A data path without a method
            // part therefore throws instead of returning false.
            string dataExt = BaseUtilities.StripPathToExtension(methodPath, m_DataDirExtension);
            if (dataExt != string.Empty)
            { return true; }

            return false;
        }

        /// <summary>
        /// Convenience method to return the method default path for acq or quant method.
        /// </summary>
        /// <returns>Methods directory path</returns>
        public static string GetMethodDirectoryPath()
        {
            // In compliant mode the compliance root replaces the customer home. The result, e.g.
            // "<home>\Methods", is not created here.
            string customerHomePath = (AppFeatureConfig.IsCompliant()) ? BaseIOUtils.IBaseCompliance.RootPath : CoreUtilities.GetCustomerHomePath();
            StringBuilder methodPath2 = new StringBuilder();
            methodPath2.Append(customerHomePath);
            methodPath2.Append(BaseIOUtils.IBaseIOUtils.DirectorySeparatorChar);
            methodPath2.Append("Methods");
            return methodPath2.ToString();
        }

        /// <summary>
        /// Ensures that methodPath is valid and exists.
        /// </summary>
        /// <param name="methodPath">Method path to validate and optionally create.</param>
        /// <param name="createIfNotFound">If methodPath doesn't exists, whether to creates it or not.</param>
        /// <param name="throwOnError">If there are any errors, whether to throw an exception or not.</param>
        /// <returns>methodPath, if it exists.<br/>
        /// Null if methodPath doesn't exists and createIfNotFound is false and throwOnError is false.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Thrown if:<br/>
        /// - methodPath is null or empty<br/>
        /// - methodPath has no extension and doesn't include either ".m" or ".d"<br/>
        /// - methodPath doesn't exists and createIfNotFound is false and throwOnError is true.
        /// </exception>
        public static string ValidateOrCreateMethodPath(string methodPath,
            bool createIfNotFound,
            bool throwOnError = true)
        {
            if (string.IsNullOrEmpty(methodPath))
            {
                throw new ArgumentException(Resources.Method_Path_Is_Empty);
            }

            string methodExt = BaseUtilities.StripPathToExtension(methodPath, ".m");
            if (string.IsNullOrEmpty(methodExt))
            {
                throw new ArgumentException(Resources.Invalid_Method_Path_Format);
            }

            // Format errors above always throw whatever throwOnError says. throwOnError only
            // decides what happens when the directory is missing.
            var ioutil = BaseIOUtils.IBaseIOUtils;
            if (!ioutil.DirectoryExists(methodPath))
            {
                if (createIfNotFound)
                {
                    ioutil.CreateDirectory(methodPath);
                }
                else
                {
                    if (!throwOnError)
                    {
                        return null;
                    }
                    throw new ArgumentException(Resources.Method_Path_Not_Found);
                }
            }

            return methodPath;
        }

        /// <summary>
        /// In supplied methodPath, ensures that the DA method sub-folder exists - creates it if not found.
        /// </summary>
        /// <param name="methodPath">Method path that has the DA method sub-folder.</param>
        /// <param name="createIfNotFound">If DA method sub-folder doesn't exists, whether to creates it or not.</param>
        /// <param name="throwOnError">If there are any errors, whether to throw an exception or not.</param>
        /// <returns>DAMethod sub-folder path, if it exists.<br/>
        /// Null if DAMethod sub-folder doesn't exists and createIfNotFound is false and throwOnError is false.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Thrown if:<br/>
        /// - methodPath is null or empty<br/>
        /// - methodPath has no extension and doesn't include either ".m" or ".d"
        /// - methodPath doesn't exists<br/>
        /// - DA method sub-folder doesn't exists and createIfNotFound is false and throwOnError is true.
        /// </exception>
        public static string ValidateOrCreateDAMethodPath(string methodPath,
            bool createIfNotFound, bool throwOnError = true)
        {
            // Null here means the method folder is missing and throwOnError is false.
            // createIfNotFound applies to both the method folder and its DaMethod subfolder, so
            // with true both levels get created.
            string checkedPath = ValidateOrCreateMethodPath(methodPath, createIfNotFound, throwOnError);
            if (string.IsNullOrEmpty(checkedPath))
            {
                return null;
            }

            IBaseIOUtils ioutil = BaseIOUtils.IBaseIOUtils;
            StringBuilder daMethodPath2 = new StringBuilder();
            daMethodPath2.Append(methodPath);
            daMethodPath2.Append(ioutil.DirectorySeparatorChar);
            daMethodPath2.Append(m_DaMethodPath);
            string daMethodPath = daMethodPath2.ToString();
            if (!ioutil.DirectoryExists(daMethodPath))
            {
                if (createIfNotFound)
                {
                    ioutil.CreateDirectory(daMethodPath);
                }
                else
                {
                    if (!throwOnError)
                    {
                        return null;
                    }
                    throw new ArgumentException(Resources.Invalid_Method_Path_For_DAMethod_Dir);
                }
            }

            return daMethodPath;
        }

        #region DoesAcqMethodExist
        /// <summary>
        /// Checks whether an Acq method exists in the directory path provided or not.
        /// </summary>
        /// <param name="methodPath">Method directory whose existence is to be checked.</param>
        /// <returns> True if info.xml file exists. False if it doesn't.</returns>
        public static bool DoesAcqMethodExists(string methodPath)
        {
            IBaseIOUtils ioutils = BaseIOUtils.IBaseIOUtils;
            StringBuilder infoFilePath2 = new StringBuilder();
            infoFilePath2.Append(methodPath);
            infoFilePath2.Append(ioutils.DirectorySeparatorChar);
            infoFilePath2.Append("info.xml");
            string infoFilePath = infoFilePath2.ToString();
            // Only info.xml is checked, so a method folder without it counts as absent.
            bool retVal = ioutils.FileExists(infoFilePath);
            return retVal;
        }
        #endregion

        /// <summary>
        /// Copies the Method.
        /// </summary>
        /// <param name="sourceMethodPath">Method to be copied.</param>
        /// <param name="destinationMethodPath">Copied method.</param>
        public static void CopyMethod(string sourceMethodPath, string destinationMethodPath)
        {
            // Paths are compared ordinally and case-sensitively, so paths that differ only in case
            // or a trailing separator go on to the copy.
            if (sourceMethodPath == destinationMethodPath)
                return;

            BaseIOUtils.IBaseIOUtils.CopyDirectory(sourceMethodPath, destinationMethodPath);
        }

        /// <summary>
        /// Returns a list of possible paths to DA methods containing a path in given acq data directory.
        /// </summary>
        /// <param name="dataDirectoryPath">Acq data directory.</param>
        /// <returns>Ordered list of path containing DA Method subdir.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if:<br/>
        /// - dataDirectoryPath is null or empty<br/>
        /// </exception>
        /// <exception cref="ArgumentException"> Thrown if dataDirectoryPath doesn't exists</exception>
        /// <remarks><b>dataDirectoryPath</b> must be valid.</remarks>
        public static List<string> GetAcqDataDAMethodPaths(string dataDirectoryPath)
        {
            // Returns four candidates in this order. For "D:\s.d" they are
            // "D:\s.d\Reprocessing\MethodDA", "D:\s.d\Reprocessing\", "D:\s.d\AcqData\MethodDA"
            // and "D:\s.d\AcqData\". Only the data directory must exist, and the candidates are
            // not checked. The bare-folder entries keep their trailing separator.
            List<string> daPaths = new List<string>();
            IBaseIOUtils ioutils = BaseIOUtils.IBaseIOUtils;

            if (String.Empty == dataDirectoryPath)
            {
                throw new ArgumentNullException("Data path");
            }

            if (!ioutils.DirectoryExists(dataDirectoryPath))
            {
                throw new ArgumentException("Data path does not exists.");
            }

            StringBuilder reprocPath = new StringBuilder(dataDirectoryPath);
            reprocPath.Append(ioutils.DirectorySeparatorChar);
            reprocPath.Append("Reprocessing");
            reprocPath.Append(ioutils.DirectorySeparatorChar);

            StringBuilder dataFilePath2 = new StringBuilder();
            // The object overload appends the builder's current text.
            dataFilePath2.Append((object)reprocPath);
            dataFilePath2.Append("MethodDA");
            string dataFilePath = dataFilePath2.ToString();
            daPaths.Add(dataFilePath);

            #region Added check for the methodDA directory right in the Reprocessing dir

            //# 177080. This check needs to be made only under Reprocessing dir.

            dataFilePath2 = reprocPath;
            dataFilePath = dataFilePath2.ToString();
            daPaths.Add(dataFilePath);

            #endregion

            StringBuilder acqMethodPath = new StringBuilder(dataDirectoryPath);
            acqMethodPath.Append(ioutils.DirectorySeparatorChar);
            acqMethodPath.Append("AcqData");
            acqMethodPath.Append(ioutils.DirectorySeparatorChar);

            // A fresh builder is needed here because dataFilePath2 still refers to reprocPath.
            dataFilePath2 = new StringBuilder();
            dataFilePath2.Append((object)acqMethodPath);
            dataFilePath2.Append("MethodDA");
            dataFilePath = dataFilePath2.ToString();
            daPaths.Add(dataFilePath);

            #region Added check for the methodDA directory right in the AcqData dir

            //# 177080. This check needs to be made only under AcqData dir.

            dataFilePath2 = acqMethodPath;
            dataFilePath = dataFilePath2.ToString();
            daPaths.Add(dataFilePath);

            #endregion

            return daPaths;
        }

        /// <summary>
        /// Gets a default path and filename for path to the appSettings file (xml file) for current user for this assembly.
        /// </summary>        
        public static string GetCommonAppSettingsFilePath()
        {
            string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            StringBuilder commonFilePath = new StringBuilder(GetUserSettingsSubDirForAssembly(assemblyName, assemblyVersion));
            commonFilePath.Append(m_commonSettingsFile);
            return commonFilePath.ToString();
        }

        /// <summary>
        /// Gets a default path and filename for path to the appSettings file (xml file) for current user for this assembly.
        /// </summary>        
        public static string GetCommonAppSettingsFilePath(string appName)
        {
            string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            StringBuilder commonFilePath = new StringBuilder(GetUserSettingsSubDirForAssembly(appName, assemblyName, assemblyVersion));
            commonFilePath.Append(m_commonSettingsFile);
            return commonFilePath.ToString();
        }

        /// <summary>
        /// Gets a default subdirectory location that can be used to read and write user setttings for this assembly.
        /// </summary>
        /// <param name="assemblyName"> Name of assembly / executable (no extension).</param>
        /// <param name="assemblyVersion"> Assembly/executable version.</param>
        /// <returns> Returns a directory location to place specific files in.  The directory is created if it doesn't exist.</returns>
        /// <remarks>
        /// This routine is really convenient for the other routines above. It is also useful if you want your file
        /// to have a different file name - but still in the same directory structure.
        /// </remarks>
        public static string GetUserSettingsSubDirForAssembly(string assemblyName, string assemblyVersion)
        {
            string companyDirectoryName = GetCompanyDirectoryName();

            // UserAppDataPath is "<base>\<CompanyName>\<ProductName>\<ProductVersion>", and
            // Windows Forms creates it when it is read. For "C:\U\Roaming\Co Name\Prod\1.2",
            // tempUserPath is "...\Co Name\Prod", currentVersion is "Prod" and fullAppPath below
            // is "C:\U\Roaming\Co Name".
            string userPath = Application.UserAppDataPath;
            int lastSlashPosition = userPath.LastIndexOf('\\');
            string tempUserPath = userPath.Substring(0, lastSlashPosition);
            int previousSlashPosition = tempUserPath.LastIndexOf('\\');
            string currentVersion = tempUserPath.Substring(previousSlashPosition + 1);

            if (Directory.Exists(userPath))
            {
                // Clears the folder just created under the unmodified company name. If the company
                // folder holds only the product folder, the whole company folder is deleted;
                // otherwise only the product folder goes. Settings are kept under the underscore
                // form of the name, and failures are only traced.
                string fullAppPath = userPath.Substring(0, userPath.IndexOf(Application.CompanyName, StringComparison.Ordinal) + Application.CompanyName.Length);
                try
                {
                    if (IsDeleteAppDirAllowed(fullAppPath, currentVersion))
                        Directory.Delete(fullAppPath, true);
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Deleting : " + fullAppPath + " FAILED with exception : " + e.Message);
                }
            }

            StringBuilder fullUserAppPath = new StringBuilder(userPath.Substring(0, userPath.IndexOf(Application.CompanyName, StringComparison.Ordinal)));
            // The prefix is everything before the company name. The result is
            // "<base>\Co_Name\<assembly>\<version>", created if missing.
            fullUserAppPath.Append(@"\" + companyDirectoryName + @"\" + assemblyName + @"\" + assemblyVersion);

            if (!System.IO.Directory.Exists(fullUserAppPath.ToString()))
            {
                System.IO.Directory.CreateDirectory(fullUserAppPath.ToString());
            }

            return fullUserAppPath.ToString();
        }


        /// <summary>
        /// Gets a default subdirectory location that can be used to read and write user setttings for this assembly.
        /// </summary>
        /// <param name="assemblyName"> Name of assembly / executable (no extension).</param>
        /// <param name="assemblyVersion"> Assembly/executable version.</param>
        /// <returns> Returns a directory location to place specific files in.  The directory is created if it doesn't exist.</returns>
        /// <remarks>
        /// This routine is really convenient for the other routines above. It is also useful if you want your file
        /// to have a different file name - but still in the same directory structure.
        /// </remarks>
        public static string GetUserSettingsSubDirForAssembly(string appName, string assemblyName, string assemblyVersion)
        {
            string companyDirectoryName = GetCompanyDirectoryName();
            bool isAppCompliant = AppFeatureConfig.IsCompliant();

            // Enforce dependency in complaint mode.
            if (isAppCompliant && String.IsNullOrEmpty(appName))
            {
                throw new System.ArgumentException("In compliant mode you must specify an appName");
            }

            // Compliant mode uses the machine-wide CommonAppDataPath and separates users with a
            // user-name folder, which is why appName is required there.
            string userPath = isAppCompliant ? Application.CommonAppDataPath : Application.UserAppDataPath;
            int lastSlashPosition = userPath.LastIndexOf('\\');
            string tempUserPath = userPath.Substring(0, lastSlashPosition);
            int previousSlashPosition = tempUserPath.LastIndexOf('\\');
            string currentVersion = tempUserPath.Substring(previousSlashPosition + 1);

            if (Directory.Exists(userPath))
            {
                string fullAppPath = userPath.Substring(0, userPath.IndexOf(Application.CompanyName, StringComparison.Ordinal) + Application.CompanyName.Length);
                try
                {
                    if (IsDeleteAppDirAllowed(fullAppPath, currentVersion))
                        Directory.Delete(fullAppPath, true);
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Deleting : " + fullAppPath + " FAILED with exception : " + e.Message);
                }
            }

            StringBuilder fullUserAppPath = new StringBuilder(userPath.Substring(0, userPath.IndexOf(Application.CompanyName, StringComparison.Ordinal)));
            
            // We want appName level directory, too....
            if (String.IsNullOrEmpty(appName))
            {
                fullUserAppPath.Append("\\" + companyDirectoryName + "\\" + assemblyName + "\\" + assemblyVersion);
            }
            else if (isAppCompliant)
            {
                BaseIOUtils.IBaseCompliance.CurrentUser(out string username, out string machine, out string domain,
                    out string userIdentity);

                // Create subdirectories using C# vs doing a using on the WindowsIdentity class. 
                // Using currently loaded princpal for permissions changes. 
                string compDirString = fullUserAppPath.Append("\\" + companyDirectoryName).ToString();
                // Both strings are produced by appending to fullUserAppPath itself. The builder
                // therefore already ends in "\Co_Name\<appName>" when the user-name segment is
                // appended below.
                string appDirString = fullUserAppPath.Append("\\" + appName).ToString();

                if (!Directory.Exists(compDirString))
                {
                    DirectoryInfo info = Directory.CreateDirectory(compDirString);
                    System.Security.AccessControl.DirectorySecurity accessControl = info.GetAccessControl();
                    
                    // Add builtin users to directory. 
                    var buildInUsers = new System.Security.Principal.SecurityIdentifier(
                        System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null);
                    // Gives BUILTIN\Users Modify on the company folder itself, with no inheritance
                    // flags. Folders that already exist keep their permissions untouched.
                    var directoryRule = new System.Security.AccessControl.FileSystemAccessRule(buildInUsers, 
                        System.Security.AccessControl.FileSystemRights.Modify, System.Security.AccessControl.AccessControlType.Allow);
                    accessControl.ModifyAccessRule(System.Security.AccessControl.AccessControlModification.Add, 
                        directoryRule, out bool modified);

                    info.SetAccessControl(accessControl);
                }

                if (!Directory.Exists(appDirString))
                {
                    DirectoryInfo info = Directory.CreateDirectory(appDirString);
                    System.Security.AccessControl.DirectorySecurity accessControl = info.GetAccessControl();

                    // Add builtin users to directory. 
                    var buildInUsers = new System.Security.Principal.SecurityIdentifier(
                        System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null);
                    // With ContainerInherit and ObjectInherit plus InheritOnly, the Modify right
                    // covers everything created below the app folder, such as each user's folders
                    // and files, but not the app folder itself.
                    var directoryRule = new System.Security.AccessControl.FileSystemAccessRule(buildInUsers,
                        System.Security.AccessControl.FileSystemRights.Modify,
                        (System.Security.AccessControl.InheritanceFlags.ContainerInherit |
                        System.Security.AccessControl.InheritanceFlags.ObjectInherit),
                        System.Security.AccessControl.PropagationFlags.InheritOnly, 
                        System.Security.AccessControl.AccessControlType.Allow);
                    accessControl.ModifyAccessRule(System.Security.AccessControl.AccessControlModification.Add,
                        directoryRule, out bool modified);
                    info.SetAccessControl(accessControl);
                }

                // Final form: "<common>\Co_Name\<appName>\<user>\<assembly>\<version>". Only the
                // user name from CurrentUser is used.
                fullUserAppPath.Append("\\" + username + "\\" + assemblyName + "\\" + assemblyVersion);

            }
            else
            {
                // Final form: "<base>\Co_Name\<appName>\<assembly>\<version>".
                fullUserAppPath.Append(@"\" + companyDirectoryName + @"\" + appName + @"\" + assemblyName + @"\" + assemblyVersion);
            }

            if (!System.IO.Directory.Exists(fullUserAppPath.ToString()))
            {
                System.IO.Directory.CreateDirectory(fullUserAppPath.ToString());
            }

            return fullUserAppPath.ToString();
        }

        /// <summary>
        /// Returns true only when every top-level subfolder is named qualSubToDelete, or there are
        /// none, and the caller then deletes the whole folder. Otherwise this deletes that one
        /// subfolder and returns false. "Co Name" holding only "Prod" gives true. Holding "Prod"
        /// and "Other", "Prod" is removed and the result is false. GetDirectories throws when the
        /// folder is missing, and the caller catches it.
        /// </summary>
        private static bool IsDeleteAppDirAllowed(string dirNameWithSpaces, string qualSubToDelete)
        {
            //CrossCheck whether this application directory contains any other application's folder, if so, don't delete this folder. 
            DirectoryInfo userDir = new DirectoryInfo(dirNameWithSpaces);
            DirectoryInfo[] subUserDirs = userDir.GetDirectories("*.*", SearchOption.TopDirectoryOnly);

            foreach (DirectoryInfo suDir in subUserDirs)
                if (suDir.Name != qualSubToDelete)
                {
                    string newDir = dirNameWithSpaces + @"\" + qualSubToDelete;
                    if (Directory.Exists(newDir))
                        Directory.Delete(newDir, true);
                    return false;
                }
            return true;
        }

        private static string GetCompanyDirectoryName()
        {
            // "Co Name" becomes "Co_Name". Only spaces are replaced.
            return Application.CompanyName.Replace(' ', '_');
        }

        ///<summary>
        ///Gets the abbreviated file names in the full path
        ///format before the names are shown in the title bar.
        ///</summary>
        ///<param name="fullFileNames">String array containing full paths of the file 
        ///names.</param>
        public static void GetAbbreviatedFilesNames(string[] fullFileNames)
        {
            // Rewrites the array in place for display. A path whose file name is unique becomes
            // just the file name, and shared names go to AbbreviateSameFileNames. In ["C:\a\x.d",
            // "D:\b\x.d", "C:\c\y.d"] the third becomes "y.d". Entries must be distinct, because
            // Dictionary.Add throws ArgumentException on a repeated full path.
            if (fullFileNames == null || fullFileNames.Length == 0)
                return;
            int len = fullFileNames.Length;

            Dictionary<string, bool> fileNameList = new Dictionary<string, bool>();
            for (int dict = 0; dict < len; dict++)
            {
                fileNameList.Add(fullFileNames[dict], false);
            }


            ArrayList sameFileNames = null;
            bool addedOnce = true;
            string firstItem = string.Empty, tempFirstItem = string.Empty;
            string current = string.Empty, tempCurrent = string.Empty;
            for (int i = 0; i < len; i++)
            {
                addedOnce = true;
                firstItem = fullFileNames[i];
                if (fileNameList.ContainsKey(firstItem) && fileNameList[firstItem] == false)
                {
                    tempFirstItem = Path.GetFileName(firstItem);
                    //Find the similar names in other items
                    for (int innerLoop = i + 1; innerLoop < len; innerLoop++)
                    {
                        current = fullFileNames[innerLoop];
                        if (fileNameList.ContainsKey(current) && fileNameList[current] == false)
                        {
                            tempCurrent = Path.GetFileName(current);
                            // File names are compared case-sensitively under the current UI
                            // culture, so "X.d" and "x.d" count as different names.
                            if (String.Compare(tempFirstItem, tempCurrent, false, CultureInfo.CurrentUICulture) == 0)
                            {
                                if (addedOnce)
                                {
                                    addedOnce = false;
                                    sameFileNames = new ArrayList();
                                    sameFileNames.Add(fullFileNames[i]);
                                }

                                sameFileNames.Add(fullFileNames[innerLoop]);
                                fileNameList[current] = true;
                            }
                        }
                    }

                    fileNameList[firstItem] = true;

                    if (addedOnce) //No other file exists with the same name
                    {
                        fullFileNames[i] = Path.GetFileName(fullFileNames[i]);
                    }
                    else
                    {
                        string[] sameNamesList = (string[])sameFileNames.ToArray(typeof(string));
                        AbbreviateSameFileNames(sameNamesList, fullFileNames);
                    }
                }
            }
        }

        ///<summary>
        /// Goes through the list of filenames with the same name and then abbreviates them
        /// and finally sets them to the fullFileNames
        ///</summary>
        ///<param name="sameNamesList">List of filenames with same name</param>
        ///<param name="fullFileNames">list of full path of filesnames</param>
        private static void AbbreviateSameFileNames(string[] sameNamesList, string[] fullFileNames)
        {
            int len = sameNamesList.Length;
            // Get the directory seperator and set it as the token char for splitting
            IBaseIOUtils ioutils = BaseIOUtils.IBaseIOUtils;
            char[] dirSeperator = new char[] { ioutils.DirectorySeparatorChar };

            Dictionary<string, string[]> sameNames = new Dictionary<string, string[]>();
            Dictionary<string, bool> sameNamesProcessed = new Dictionary<string, bool>();
            bool addedOnce = false;

            bool sameDriveLetter = false;
            string firstDrive = string.Empty;

            for (int init = 0; init < len; init++)
            {
                // Example split: "D:\b\x.d" gives ["D:", "b", "x.d"], and the first segment is
                // treated as the drive.
                string[] temp = sameNamesList[init].Split(dirSeperator[0]);
                sameNames.Add(sameNamesList[init], temp);
                sameNamesProcessed.Add(sameNamesList[init], false);

                if (init == 0)
                {
                    firstDrive = temp[0];
                }
                else
                {
                    if (temp[0] != firstDrive)
                    {
                        // True when any entry's first segment differs, ordinally and
                        // case-sensitively, from the first entry's.
                        sameDriveLetter = true;
                    }
                }
            }

            ArrayList sameDriveNames = null;
            string firstItem = string.Empty, tempString = string.Empty;
            string[] firstItemArray = null, tempArray = null;
            for (int i = 0; i < len; i++)
            {
                addedOnce = false;
                firstItem = sameNamesList[i];
                if (sameNamesProcessed[firstItem] == false)
                {
                    firstItemArray = sameNames[firstItem];
                    for (int innerLoop = i + 1; innerLoop < len; innerLoop++)
                    {
                        tempString = sameNamesList[innerLoop];
                        if (sameNamesProcessed.ContainsKey(tempString) && sameNamesProcessed[tempString] == false)
                        {
                            tempArray = sameNames[tempString];
                            // Groups entries whose first segments are equal ignoring case.
                            if (String.Compare(firstItemArray[0], tempArray[0], true, CultureInfo.CurrentUICulture) == 0)
                            {
                                if (!addedOnce)
                                {
                                    addedOnce = true;
                                    sameDriveNames = new ArrayList();
                                    sameDriveNames.Add(firstItem);
                                }

                                sameDriveNames.Add(tempString);
                                sameNamesProcessed[tempString] = true;
                            }
                        }
                    }

                    sameNamesProcessed[firstItem] = true;

                    if (!addedOnce)
                    {
                        //Set the abbreviation and exit for this file name
                        StringBuilder path = new StringBuilder();
                        string[] tempArr = sameNames[firstItem];
                        int count = tempArr.Length;
                        path.Append(tempArr[0]);

                        // A file alone on its drive keeps the separator when it has two segments,
                        // as in "C:\x.d". Deeper paths collapse the middle to "...", so "D:\b\x.d"
                        // becomes "D:...x.d".
                        if (count == 2)
                        {
                            path.Append(ioutils.DirectorySeparatorChar);
                        }
                        else
                        {
                            path.Append(@"...");
                        }

                        path.Append(tempArr[count - 1]);

                        // The entry to replace is found by exact, case-sensitive match. Stopping
                        // at the first match is enough because entries are distinct.
                        for (int j = 0; j < fullFileNames.Length; j++)
                        {
                            if (String.Compare(firstItem, fullFileNames[j], false, CultureInfo.CurrentUICulture) == 0)
                            {
                                fullFileNames[j] = path.ToString();
                                break;
                            }
                        }
                    }
                    else
                    {
                        //Same name was found at different locations:
                        //Check if they are on the same drive letter then check to see if the 
                        //subdirectories are also the same.
                        string[] sameDriveList = (string[])sameDriveNames.ToArray(typeof(string));
                        processSameDriveSameName(sameDriveList, fullFileNames, sameDriveLetter);
                    }
                }
            }
        }

        ///<summary>
        /// Goes through the list of filenames with the same name and and a drive letter names and sets
        /// the abbreviated name to the current file.
        ///</summary>
        ///<param name="sameDriveNames">List of filenames with same name and on the same drive letter</param>
        ///<param name="fullFileNames">list of full path of filesnames</param>
        private static void processSameDriveSameName(string[] sameDriveNames, string[] fullFileNames, bool bUseDriveLetter)
        {
            int len = sameDriveNames.Length;
            // Get the directory seperator and set it as the token char for splitting
            IBaseIOUtils ioutils = BaseIOUtils.IBaseIOUtils;
            char[] dirSeperator = new char[] { ioutils.DirectorySeparatorChar };

            Dictionary<string, string[]> sameDrive = new Dictionary<string, string[]>();
            Dictionary<string, bool> sameDriveProcessed = new Dictionary<string, bool>();

            //For each file name fill the same drive 
            for (int init = 0; init < len; init++)
            {
                string[] temp = sameDriveNames[init].Split(dirSeperator[0]);
                sameDrive.Add(sameDriveNames[init], temp);
                sameDriveProcessed.Add(sameDriveNames[init], false);
            }

            bool addedOnce = false;
            string firstItem = string.Empty, tempString = string.Empty;
            string[] firstItemArray = null, tempArray = null;
            int maxLen = 0;
            for (int i = 0; i < len; i++)
            {
                addedOnce = false;
                firstItem = sameDriveNames[i];
                if (sameDriveProcessed[firstItem] == false)
                {
                    firstItemArray = sameDrive[firstItem];
                    maxLen = firstItemArray.Length;
                    for (int innerLoop = i + 1; innerLoop < len; innerLoop++)
                    {
                        tempString = sameDriveNames[innerLoop];
                        if (sameDriveProcessed.ContainsKey(tempString) && sameDriveProcessed[tempString] == false)
                        {
                            tempArray = sameDrive[tempString];
                            int paramLen = tempArray.Length;
                            //Skip checking the last subdirectory, since they will always be the same
                            if (String.Compare(firstItemArray[maxLen - 2], tempArray[paramLen - 2], false, CultureInfo.CurrentUICulture) == 0)
                            {
                                addedOnce = true;
                                sameDriveProcessed[tempString] = true;
                            }
                        }
                    }

                    if (!addedOnce)
                    {
                        //Set the abbreviation and exit for this file name
                        StringBuilder path = new StringBuilder();

                        path.Append(firstItemArray[0]);

                        // With a unique parent folder, "C:\a\b\x.d" becomes "C:...b\x.d" and
                        // "C:\x.d" stays "C:\x.d".
                        if (maxLen != 2)
                        {
                            path.Append(@"...");
                            path.Append(firstItemArray[maxLen - 2]);
                        }

                        path.Append(ioutils.DirectorySeparatorChar);
                        path.Append(firstItemArray[maxLen - 1]);

                        for (int j = 0; j < fullFileNames.Length; j++)
                        {
                            if (String.Compare(firstItem, fullFileNames[j], false, CultureInfo.CurrentUICulture) == 0)
                            {
                                fullFileNames[j] = path.ToString();
                                break;
                            }
                            //once the right match is made break from the loop for faster execution
                        }
                    }

                    sameDriveProcessed[firstItem] = true;
                }
            }
        }

        /*
         * Returns whether all the full names of the files start with the same drive letter and colon or not
         */
        private static bool IsSameDriveLetter(Dictionary<string, string[]> processInfo, string[] fullFileNames)
        {
            bool success = true;
            string firstDrive = null;
            string[] temp = null;
            for (int i = 0; i < fullFileNames.Length; i++)
            {
                temp = processInfo[fullFileNames[i]];
                if (i == 0)
                {
                    firstDrive = temp[0];
                }
                else
                {
                    if (String.Compare(firstDrive, temp[0], true, CultureInfo.CurrentUICulture) != 0)
                    {
                        success = false;
                        break;
                    }
                }
            }
            return success;
        }

        private static string[] GetFileNames(string[] fullFileNames)
        {
            if (fullFileNames == null)
            {
                throw new System.NullReferenceException("Invalid Args!");
            }

            int len = fullFileNames.Length;
            string[] fileNames = new string[len];

            for (int i = 0; i < fullFileNames.Length; i++)
            {
                fileNames[i] = Path.GetFileName(fullFileNames[i]);
            }
            return fileNames;
        }

        /// <summary>
        /// Convenience function to return the layout path.
        /// </summary>
        /// <returns>layout directory path - should exist at installation time</returns>        
        public static string GetWindowLayoutPath()
        {
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_windowLayoutFolderName;
        }

        /// <summary>
        /// Convenience function to return the configuration path.
        /// </summary>
        /// <returns>configuration directory path - should exist at installation time</returns>      		  
        public static string GetConfigurationPath()
        {
            return GetCustomerHomePath() + Path.DirectorySeparatorChar + m_configurationFolderName;
        }

        public static string GetSpecialTestFlags()
        {
            string specialTests;

            RegistryKey rk = Registry.LocalMachine;

            // Reads only the native key. A missing key or value gives an empty string.
            specialTests = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Agilent\MassHunter\Workstation\Qual", "SpecialTestFlags", "default");

            if (specialTests == null || specialTests == "default")
            {
                specialTests = string.Empty;
            }

            return specialTests;
        }

        public static string GetConfiguredMsDevice()
        {
            string msDevice = string.Empty;
            try
            {
                RegistryKey rk = Registry.LocalMachine;
                // Tries the native view first, then Wow6432Node. Any exception, such as access
                // denied, is swallowed and gives an empty string.
                msDevice = (string)Registry.GetValue(Acq_Location, "ConfiguredMsDevice", "none");
                if (msDevice == null || msDevice == "none")
                {
                    msDevice = (string)Registry.GetValue(Acq_Location_32, "ConfiguredMsDevice", "none");
                    if (msDevice == null || msDevice == "none")
                    {
                        msDevice = string.Empty;
                    }
                }
            }
            catch (Exception)
            {
            }

            return msDevice;
        }

        public static string GetConfiguredSeparationTechnique()
        {
            string st = string.Empty;
            try
            {
                RegistryKey rk = Registry.LocalMachine;
                // Uses the same lookup order and swallowing as GetConfiguredMsDevice.
                st = (string)Registry.GetValue(Acq_Location, "SeparationTechnique", "none");
                if (st == null || st == "none")
                {
                    st = (string)Registry.GetValue(Acq_Location_32, "SeparationTechnique", "none");
                    if (st == null || st == "none")
                    {
                        st = string.Empty;
                    }
                }
            }
            catch (Exception)
            {
            }

            return st;
        }
        //if the #CUSTOMERHOME# is found in the string then it is replaced with the 
        //absoulte path of Customer Home directory
        public static string ConvertGenericPathToAbsolutePath(string pathString)
        {
            if (string.IsNullOrEmpty(pathString))
                return pathString;

            if (pathString.IndexOf(GenericCustomerHome, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                //replace the string
                string relPath = pathString.Replace(GenericCustomerHome, string.Empty);

                //cover the case where the CustomerHome + relPath returns incorrect path due to a lack of front slash on the path
                if (relPath.StartsWith(Path.DirectorySeparatorChar.ToString()) || relPath.StartsWith(@"\"))
                    relPath = relPath.Substring(1);

                //now correct the slashes according to the OS
                pathString = Path.Combine(GetCustomerHomePath(), relPath);
            }

            return pathString;
        }

        //If the ToReplace path string if found then replace it with the #CUSTOMERHOME#
        public static string ConvertAbsolutePathToGenericPath(string pathString)
        {
            if (string.IsNullOrEmpty(pathString))
                return pathString;

            string toReplace = GetCustomerHomePath();
            if (pathString.IndexOf(toReplace, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                // The home path is escaped because its backslashes and dots are regex
                // metacharacters. IgnoreCase is needed because the fallback home path is
                // lowercased while stored paths keep their case. Every occurrence is replaced.
                // With home "c:\home", "C:\Home\Data\a.d" becomes "#CUSTOMERHOME#\Data\a.d".
                Regex replacer = new Regex(Regex.Escape(toReplace), RegexOptions.IgnoreCase);
                pathString = replacer.Replace(pathString, GenericCustomerHome);
            }
            return pathString;
        }

        //Check to see if the drive letter can be replaced.
        public static string MigrateCustomerHomeDrive(string pathString)
        {
            // Example: with home "C:\MH", "E:\MH\Data\x.d" contains the driveless "MH" and has
            // root "E:\", so it becomes "C:\MH\Data\x.d". A path already on an existing home drive
            // is left alone.
            if (string.IsNullOrEmpty(pathString))
                return pathString;

            // Do a comparison of paths minus the drive.  See if they match.
            // If so, then move the tail of the path to the customer home drive.

            string customerHomeBaseRoot = Path.GetPathRoot(CoreUtilities.GetCustomerHomePath());
            // With a home path that has no root, this stays empty. IndexOf("") is 0, so every
            // valid path then passes the containment test below.
            string customerHomePath = string.Empty;
            if (!string.IsNullOrEmpty(customerHomeBaseRoot))
            {
                // Get the customer home path sans the drive.
                customerHomePath = GetCustomerHomePath().Substring(customerHomeBaseRoot.Length);
            }

            // Invalid characters are screened out first because Path.GetPathRoot throws
            // ArgumentException on them. The containment test looks anywhere in the path, not only
            // at the front, so "E:\Backup\MH\x" also matches "MH".
            if (pathString.IndexOfAny(Path.GetInvalidPathChars()) == -1 &&
                pathString.IndexOf(customerHomePath, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                // At this point, check to see if pathString suffix contains customerhome path suffix, but pathString
                // drive differs from customer home path.
                string pathStringRoot = Path.GetPathRoot(pathString);
                if (!string.IsNullOrEmpty(pathStringRoot))
                {
                    if (Directory.Exists(pathStringRoot) == false ||
                        pathStringRoot.Equals(customerHomeBaseRoot) == false)
                    {
                        // String.Replace swaps every occurrence of the root text, not only the
                        // leading one.
                        pathString = pathString.Replace(pathStringRoot, customerHomeBaseRoot);
                    }
                }
            }
            return pathString;
        }

        /// <summary>
        /// If the supplied path is rooted in a well known folder, convert it to Project notation.
        /// </summary>
        /// <param name="path">The absolute path of the project data item to be converted.</param>
        /// <returns>The relativized path with project notation, if applicable.</returns>
        public static string ConvertGenericToProjectPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;

            // Cases are tried from top to bottom, and the first folder that matches wins.
            switch (path)
            {
                // The Project Data folder is the default location for Data files in Project mode.
                // Treat it as if it were separate from the global Data folder.
                case var p when PathComparison.PathStartsWithGeneric(p, DefaultDataFolderName):
                    return PathComparison.ReplacePathGeneric(path, DefaultDataFolderName, ProjectDataFolder);

                // In FPS and SequenceManager, "Methods", "PCDL", and "ProteinSequences" folders are considered shared and not project-specific
                case var p when PathComparison.PathStartsWithGeneric(p, "Methods"):
                    {
                        // Splitting drops empty segments, and Skip(1) drops the leading segment,
                        // which is the customer-home token of a generic path.
                        // "#CUSTOMERHOME#\Methods\Qual\<ver>\x.m" leaves [Methods, Qual, <ver>,
                        // x.m]. That is four segments, more than three, so "Methods\Qual\<ver>" is
                        // the part ReplacePathGeneric swaps for #PROJECTMETHODS#.
                        var splitPath = p.Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries).Skip(1);
                        if (splitPath.Count() > 3)
                        {
                            // In project mode, methods are stored in an "out of sight" "ProjectMethodsFolder" (e.g. #PROJECTMETHODSFOLDER# in BioConfirm, #PROJECTMETHODS# in SM, #PROJECTMETHODSBASE# in FPS).
                            // We need to remove the customizable portion of the path, e.g. "Methods\<configName>\<Version>", to convert the path.
                            string removeSubFolders = String.Join(Path.DirectorySeparatorChar.ToString(), splitPath.Take(3));
                            return PathComparison.ReplacePathGeneric(path, removeSubFolders, ProjectMethodsFolder);
                        }
                        else
                        {
                            // With three segments or fewer, such as "#CUSTOMERHOME#\Methods\x.m",
                            // only "Methods" is swapped for the base token.
                            return PathComparison.ReplacePathGeneric(path, "Methods", ProjectMethodsFolderBase);
                        }
                    }
                case var p when PathComparison.PathStartsWithGeneric(p, DefaultPCDLFolderName):
                    // convert to #PROJECTDATABASES#
                    return PathComparison.ReplacePathGeneric(path, DefaultPCDLFolderName, ProjectDatabaseFolder);
                case var p when PathComparison.PathStartsWithGeneric(p, DefaultProteinSequencesFolderName):
                    // convert to #PROJECTPROTEINSEQUENCES#
                    return PathComparison.ReplacePathGeneric(path, DefaultProteinSequencesFolderName, ProjectProteinSequenceFolder);

                // Some Report Templates are loaded from the default location, but we want to convert to a "compliance-friendly tree".
                case var p when PathComparison.PathStartsWithGeneric(p, "Report Templates"):
                    {
                        var splitPath = p.Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries).Skip(1);

                        // With more than three segments, the first three (e.g. "Report
                        // Templates\Qual\<ver>") are the part that gets replaced. With three or
                        // fewer, the whole remainder, file name included, is passed as the part to
                        // replace.
                        var removeSubFolders = string.Join(Path.DirectorySeparatorChar.ToString(), 
                            splitPath.Count() > 3 
                                ? splitPath.Take(3)
                                : splitPath);

                        return PathComparison.ReplacePathGeneric(path, removeSubFolders, ProjectReportTemplateFolder);
                    }
                default:
                    break;
            }
            return path;
        }

        /// <summary>
        /// Checks if this is a path rooted to the generic path
        /// </summary>
        /// <param name="path">The absolute path of the project data item to check</param>
        /// <returns>If path is truly generic</returns>
        public static Boolean IsGenericPath(string path)
        {
            // The path must not be null, and the token must sit at the very start.
            return path.StartsWith(GenericCustomerHome, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks if this is a path rooted to the project customer path
        /// </summary>
        /// <param name="path">The absolute path of the project data item to check</param>
        /// <returns>If path is in the project folders' customer path</returns>
        public static Boolean IsProjectPath(string path)
        {
            // The path must not be null. Prefixes are matched ordinally and ignoring case.
            return s_projectPathPrefixes.Any(prefix => path.StartsWith(
                prefix, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Takes a project path and returns the path that it references
        /// </summary>
        /// <param name="path">The relative path of the project data item to make absolute</param>
        /// <returns>A full path that the item can be loaded from</returns>
        public static string ConvertProjectPathToAbsolutePath(String path)
        {
            if (String.IsNullOrEmpty(path))
                return path;

            if (AppFeatureConfig.IsCompliant())
            {
                // In compliant mode IBaseCompliance is expected to be a BaseCompliance. Any other
                // implementation leaves rootProject null, and the first case then throws
                // NullReferenceException.
                var rootProject = BaseIOUtils.IBaseCompliance as BaseCompliance;

                switch (path)
                {
                    // Project Data folder is special.  It's the Default data using compliance-friendly path.
                    case var p when PathComparison.PathStartsWith(p, ProjectDataFolder):
                        return PathComparison.ReplacePath(path, ProjectDataFolder, rootProject.ProjectDataFilePath);
                    // "#PROJECTMETHODS#" and "#PROJECTMETHODSBASE#" differ at the character after
                    // METHODS. As text, neither is a prefix of the other, so the order of these
                    // cases does not decide between them.
                    case var p when PathComparison.PathStartsWith(p, ProjectMethodsFolder):
                        return PathComparison.ReplacePath(path, ProjectMethodsFolder, rootProject.ProjectMethodPath);
                    case var p when PathComparison.PathStartsWith(p, ProjectMethodsFolderBase):
                        return PathComparison.ReplacePath(path, ProjectMethodsFolderBase, rootProject.ProjectMethodPathBase);
                    case var p when PathComparison.PathStartsWith(p, ProjectDatabaseFolder):
                        return PathComparison.ReplacePath(path, ProjectDatabaseFolder, rootProject.ProjectDataBasesPath);
                    case var p when PathComparison.PathStartsWith(p, ProjectProteinSequenceFolder):
                        return PathComparison.ReplacePath(path, ProjectProteinSequenceFolder, rootProject.ProjectProteinSequencesPath);
                    case var p when PathComparison.PathStartsWith(p, ProjectReportTemplateFolder):
                        return PathComparison.ReplacePath(path, ProjectReportTemplateFolder, rootProject.ProjectReportTemplatesPath);

                    default:
                        // While this shouldn't happen, process case where path came in as GenericCustomerHome.
                        // Handle that consistently, although inform caller of possible error.
                        if (IsGenericPath(path))
                        {
                            return ConvertGenericPathToAbsolutePath(path);
                        }
                        break;
                }
            }
            else
            {
                switch (path)
                {
                    // Project Data folder is special.  It's the Default data using compliance-friendly path.
                    case var p when PathComparison.PathStartsWith(p, ProjectDataFolder):
                        return PathComparison.ReplacePathWithCustomerHome(path, ProjectDataFolder, DefaultDataFolderName);
                    case var p when PathComparison.PathStartsWith(p, ProjectMethodsFolder):
                        // In FPS/SequenceManager, project methods still refer to the global Versioned Methods folder, which allows users with .D folders to not need to perform migration prior to versioned methods.

                        var assemblyVersionAttr = typeof(CoreUtilities).Assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false)[0] as AssemblyInformationalVersionAttribute;
                        var prefix = AppFeatureConfig.IsBioconfirm() ? "BioConfirm" : "Qual";
                        var trailingPath = String.Join(Path.DirectorySeparatorChar.ToString(), new[] { "Methods", prefix, assemblyVersionAttr.InformationalVersion });
                        return PathComparison.ReplacePathWithCustomerHome(path, ProjectMethodsFolder, trailingPath);
                    case var p when PathComparison.PathStartsWith(p, ProjectMethodsFolderBase):
                        return PathComparison.ReplacePathWithCustomerHome(path, ProjectMethodsFolderBase, "Methods");
                    case var p when PathComparison.PathStartsWith(p, ProjectDatabaseFolder):
                        return PathComparison.ReplacePathWithCustomerHome(path, ProjectDatabaseFolder, DefaultPCDLFolderName);
                    case var p when PathComparison.PathStartsWith(p, ProjectProteinSequenceFolder):
                        return PathComparison.ReplacePathWithCustomerHome(path, ProjectProteinSequenceFolder, DefaultProteinSequencesFolderName);
                    case var p when PathComparison.PathStartsWith(p, ProjectReportTemplateFolder):

                        var assemblyVersionAttributes = typeof(CoreUtilities).Assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false)[0] as AssemblyInformationalVersionAttribute;
                        var prodName = AppFeatureConfig.IsBioconfirm() ? "BioConfirm" : "Qual";
                        // trailingPath was declared in the ProjectMethodsFolder section. All
                        // sections of one switch share a scope, so it is assigned here, not
                        // redeclared.
                        trailingPath = String.Join(Path.DirectorySeparatorChar.ToString(), new[] { "Report Templates", prodName, assemblyVersionAttributes.InformationalVersion });
                        return PathComparison.ReplacePathWithCustomerHome(path, ProjectReportTemplateFolder, trailingPath);
                    default:
                        // While this shouldn't happen, process case where path came in as GenericCustomerHome.
                        // Handle that consistently, although inform caller of possible error.
                        if (IsGenericPath(path))
                        {
                            return ConvertGenericPathToAbsolutePath(path);                            
                        }
                        // An unrecognised path that is not generic either is returned unchanged.
                        break;
                }
            }

            return path;
        }

        /// <summary>
        /// Converts a path into project notation if possible
        /// </summary>
        /// <param name="path">an absolute path to attempt to convert</param>
        /// <returns>the relativized path with project notation (if applicable)</returns>
        public static string ConvertAbsolutePathToProjectPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;

            if (AppFeatureConfig.IsCompliant())
            {
                var rootProject = BaseIOUtils.IBaseCompliance as BaseCompliance;
                var sep = rootProject.DirectorySeparatorChar;

                switch (path)
                {
                    // Project Data folder is special.  It's the Default data using compliance-friendly path.
                    case var p when PathComparison.PathStartsWith(p, rootProject.ProjectDataFilePath + sep.ToString()):
                        return PathComparison.ReplacePath(path, rootProject.ProjectDataFilePath, ProjectDataFolder);
                    case var p when PathComparison.PathStartsWith(p, rootProject.ProjectMethodPath + sep.ToString()):
                        return PathComparison.ReplacePath(path, rootProject.ProjectMethodPath, ProjectMethodsFolder);
                    case var p when PathComparison.PathStartsWith(p, rootProject.ProjectMethodPathBase + sep.ToString()):
                        return PathComparison.ReplacePath(path, rootProject.ProjectMethodPathBase, ProjectMethodsFolderBase);
                    case var p when PathComparison.PathStartsWith(p, rootProject.ProjectDataBasesPath + sep.ToString()):
                        return PathComparison.ReplacePath(path, rootProject.ProjectDataBasesPath, ProjectDatabaseFolder);
                    case var p when PathComparison.PathStartsWith(p, rootProject.ProjectProteinSequencesPath + sep.ToString()):
                        return PathComparison.ReplacePath(path, rootProject.ProjectProteinSequencesPath, ProjectProteinSequenceFolder);
                    case var p when PathComparison.PathStartsWith(p, rootProject.ProjectReportTemplatesPath + sep.ToString()):
                        return PathComparison.ReplacePath(path, rootProject.ProjectReportTemplatesPath, ProjectReportTemplateFolder);
                    default:
                        // The default path, which should not happen!
                        // But protect other default paths by converting to GenericCustomerHomePath.
                        Debug.Assert(false, "Unknown path to convert");
                        return ConvertAbsolutePathToGenericPath(path);
                }
            }
            else
            {
                var genericPath = ConvertAbsolutePathToGenericPath(path);
                // Outside compliant mode, project notation is used only by the bioconfirm and
                // sequence manager configurations. Every other configuration keeps the
                // #CUSTOMERHOME# form.
                return AppFeatureConfig.IsBioconfirm() || AppFeatureConfig.IsSequenceManager()
                    ? ConvertGenericToProjectPath(genericPath) : genericPath;
            }
        }

        /// <summary>
        /// Attempts to determine if a path is relative
        /// </summary>
        /// <param name="pathString">Path to validate.</param>
        /// <param name="fullPath">String builder to contain fullPath.</param>
        /// <returns>True if file already exists. False if not.</returns>
        public static bool ValidatePath(string pathString, out string fullPath)
        {
            // Returns true when the path passes the syntax checks below and its root directory
            // exists. The file or folder itself is never checked. fullPath is the input after
            // generic conversion, and it is normalised by GetFullPath only when it contains a dot.
            bool success = true;
            bool valid = true;
            pathString = ConvertGenericPathToAbsolutePath(pathString);
            fullPath = pathString;
            try
            {
                // Two backslashes anywhere fail, so UNC paths like "\\server\share" are rejected.
                if ((pathString.Contains("\\\\")) || (pathString.Contains("//"))) // Not including the drive
                {
                    success = false;
                }
                else if (pathString.Contains("/")) // Only "\\" are acceptable as a sub directory separator
                {
                    success = false;
                }
                else if (pathString[0].Equals(Path.DirectorySeparatorChar)) // This would be a root with respect to the current working directory.
                {
                    success = false;
                }
                else if (pathString.Length >= 3) //Should have atleast 3 characters like "D:\"
                {
                    string[] drives = Directory.GetLogicalDrives();
                    foreach (string drive in drives)
                    {
                        // For a letter that names a logical drive, the third character must be a
                        // separator, so "D:x" is rejected. An unknown drive letter skips this
                        // check and fails later at the root-exists test.
                        if (String.Compare(pathString.Substring(0, 2), drive.Substring(0, 2), true, CultureInfo.CurrentUICulture) == 0)
                        {
                            //Check drive letters are correct
                            //Ex: D:\ is correct while D:/ is wrong and it returns false
                            if (pathString[2] != System.IO.Path.DirectorySeparatorChar)
                            {
                                success = false;
                                break;
                            }
                        }
                    }
                }

                if (success)
                {
                    if (!Path.IsPathRooted(pathString)) //Not a correct path overall
                    {
                        success = false;
                    }
                    else
                    {
                        // Contains(".") already covers "..". Any name with an extension contains a
                        // dot, so most file paths are normalised here.
                        if (pathString.Contains(".") || pathString.Contains(".."))
                        {
                            valid = true; //It may be a valid relative path (check later when using full path.
                        }
                        else
                        {
                            valid = false;
                        }
                    }
                }

                if (success && valid)
                {
                    fullPath = Path.GetFullPath(pathString);
                }

                //Use GetPathRoot to see the drive letter is ok
                if (!System.IO.Directory.Exists(Path.GetPathRoot(fullPath)))
                {
                    success = false;
                }
            }
            catch
            {
                success = false;
            }

            return success;
        }

        //Check if deconvolution is installed
        public static bool IsDeconvolutionInstalled()
        {
            // The property short-circuits the check. Otherwise a specific DLL must sit beside the
            // executable, not beside this assembly.
            if (CircumventDeconvolutionCheck)
                return true;

            string AssemblyLocation;
            bool found = false;
            AssemblyLocation = Path.GetDirectoryName(Application.ExecutablePath);
            found = File.Exists(AssemblyLocation + @"\rzrmopx.dll");

            return found;
        }

        public static bool CircumventDeconvolutionCheck { get; set; }

        //Get the user culture and select the right default page size: A4 or Letter
        public static ReportPageSize DefaultPageSize()
        {
            ReportPageSize pageSize;

            CultureInfo cultureinfo = System.Globalization.CultureInfo.CurrentUICulture;
            Trace.WriteLine(String.Format("CoreUtilities.DefaultPageSize: CurrentUICulture='{0}'", cultureinfo.Name));
            // Only en-US, any Japanese culture and zh-CN are recognised. All others, including A4
            // regions such as de-DE, get Letter. GetCultureSpecificTemplateFolderPath mirrors
            // these branches and has to change with them.
            if (String.Compare(cultureinfo.Name, "en-US", StringComparison.InvariantCultureIgnoreCase) == 0)
                pageSize = ReportPageSize.Letter;
            else
                if (String.Compare(cultureinfo.TwoLetterISOLanguageName, "ja", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    String.Compare(cultureinfo.Name, "ja-JP", StringComparison.InvariantCultureIgnoreCase) == 0)
                pageSize = ReportPageSize.A4;
            else
                    if ((String.Compare(cultureinfo.Name, "zh-CN", StringComparison.InvariantCultureIgnoreCase) == 0))
                pageSize = ReportPageSize.A4;
            else
            {
                // Default our report to be letter size for the retail version if none of above culture infos match
                Trace.WriteLine(String.Format("CoreUtilities.DefaultPageSize: Unrecognized CurrentUICulture '{0}', defaulting to en-US", cultureinfo.Name));
                pageSize = ReportPageSize.Letter;
            }
            return pageSize;
        }

        /// <summary>
        /// Gets the free hard disk space, in GB of whichever drive includes the CustomerHome.
        /// </summary>
        /// <returns></returns>
        public static int GetCustomerHomeDriveAvailableSpaceGB()
        {
            var customerHomePath = GetCustomerHomePath();

            if (!Directory.Exists(customerHomePath))
                throw new DirectoryNotFoundException(String.Format("Cannot find MassHunter home:  {0}", customerHomePath));

            var driveLetter = Path.GetPathRoot(customerHomePath);
            // Drive names look like "C:\", so the root must be contained in one of them. A UNC
            // root matches no drive and leads to DriveNotFoundException.
            var customerHomeDrive = DriveInfo.GetDrives().FirstOrDefault(d => d.Name.Contains(driveLetter));

            if (customerHomeDrive == null)
                throw new DriveNotFoundException(String.Format("Cannot find drive {0}.  {0} may be a network drive or a USB external drive that is not mounted.", driveLetter));

            // Shifting right by 30 divides by 2^30 and truncates to whole GiB: 53,687,091,200
            // bytes gives 50 and 1,900,000,000 gives 1.
            return Convert.ToInt32(customerHomeDrive.AvailableFreeSpace >> 30);
        }

        /// <summary>
        /// Get the path to the Report Builder executable
        /// </summary>
        /// <returns></returns>
        public static string GetReportBuilderPath()
        {
            string reportBuilderPath = null;

            string agilentId = @"SOFTWARE\Wow6432Node\Agilent\MassHunter";
            string workstation = @"Workstation\ReportBuilder";

            string sUserKey = Path.Combine(@"HKEY_LOCAL_MACHINE\", @agilentId + "", @workstation);

            string agilentId2 = @"SOFTWARE\Agilent\MassHunter";
            string sSysKey = Path.Combine(@"HKEY_LOCAL_MACHINE\", @agilentId2 + "", @workstation);

            // The version subkey name comes from the ReportBuilderVersion app setting.
            string reportBuilderVersion = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ReportBuilderVersion"], System.Globalization.CultureInfo.InvariantCulture);

            string userKeyWithVersion = System.IO.Path.Combine(sUserKey, reportBuilderVersion);
            string sysKeywithVersion = System.IO.Path.Combine(sSysKey, reportBuilderVersion);

            string homepath = string.Empty;
            // Lookup order is the versioned Wow6432Node key, the versioned native key, the
            // unversioned Wow6432Node key, then the unversioned native key. GetValue returns null
            // only for a missing key. A key that exists without "Home" yields "notfound", which
            // stops the chain and leads to a null result. Null is also returned when the
            // executable is absent.
            if ((string)Microsoft.Win32.Registry.GetValue(userKeyWithVersion, "Home", "notfound") != null)
            {
                homepath = (string)Microsoft.Win32.Registry.GetValue(userKeyWithVersion, "Home", "notfound");
            }
            else if ((string)Microsoft.Win32.Registry.GetValue(sysKeywithVersion, "Home", "notfound") != null)
            {
                homepath = (string)Microsoft.Win32.Registry.GetValue(sysKeywithVersion, "Home", "notfound");
            }
            else if ((string)Microsoft.Win32.Registry.GetValue(sUserKey, "Home", "notfound") != null)
            {
                homepath = (string)Microsoft.Win32.Registry.GetValue(sUserKey, "Home", "notfound");
            }
            else if ((string)Microsoft.Win32.Registry.GetValue(sSysKey, "Home", "notfound") != null)
            {
                homepath = (string)Microsoft.Win32.Registry.GetValue(sSysKey, "Home", "notfound");
            }

            if (homepath != null && homepath != "notfound")
            {
                // Add Report Builder Installation Path
                string executableName = @"Agilent.MassHunter.ReportBuilder.exe";
                reportBuilderPath = Path.Combine(homepath, executableName);
                if (File.Exists(reportBuilderPath))
                {
                    return reportBuilderPath;
                }
            }

            return null;
        }

        public static string GetCultureSpecificTemplateFolderPath()
        {
            // Assemble base report template path
            var genericHome = ConvertAbsolutePathToGenericPath(GetCustomerHomePath());
            var reportTemplatePath = Path.Combine(genericHome, "Report Templates");
            var bioconfirmTemplatePath = Path.Combine(reportTemplatePath, AppFeatureConfig.IsBioconfirm() ? "BioConfirm" : "Qual");

            var assemblyVersionAttr = typeof(CoreUtilities).Assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false)[0] as AssemblyInformationalVersionAttribute;

            var versionedTemplatePath = Path.Combine(bioconfirmTemplatePath, assemblyVersionAttr.InformationalVersion);

            // Determine culture-specific portion of path
            var cultureinfo = System.Globalization.CultureInfo.CurrentUICulture;
            Trace.WriteLine(String.Format("GetCultureSpecificTemplateFolderPath: CurrentUICulture '{0}'", cultureinfo.Name));
            var pageSizeString = (CoreUtilities.DefaultPageSize() == ReportPageSize.A4) ? "A4" : "Letter";
            if (String.Compare(cultureinfo.Name, "en-US", StringComparison.InvariantCultureIgnoreCase) == 0)
                return Path.Combine(new[] {versionedTemplatePath, "en-US", pageSizeString});
            if (String.Compare(cultureinfo.TwoLetterISOLanguageName, "ja", StringComparison.InvariantCultureIgnoreCase) == 0 ||
        String.Compare(cultureinfo.Name, "ja-JP", StringComparison.InvariantCultureIgnoreCase) == 0)
                return Path.Combine(new[] {versionedTemplatePath, "ja", pageSizeString});
            if (String.Compare(cultureinfo.Name, "zh-CN", StringComparison.InvariantCultureIgnoreCase) == 0)
                return Path.Combine(new[] {versionedTemplatePath, "zh-CN", pageSizeString});

            
            // Default our report to English standard
            return Path.Combine(new[] { versionedTemplatePath, "en-US", pageSizeString });
        }

        public static string GetInstallHomeReportTemplatePath()
        {
            // Default path is install home.  i.e. executable / "Report Templates" / rest
            var installAssembly = Assembly.GetExecutingAssembly();
            // Two levels above this assembly's folder. The result is always en-US\Letter under a
            // fixed product folder, whatever the culture or feature flags.
            var startingPath = Path.GetDirectoryName(Path.GetDirectoryName(installAssembly.Location));
            var assemblyVersionAttr = installAssembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false)[0] as AssemblyInformationalVersionAttribute;
            return Path.Combine(new[] { startingPath, "Report Templates", "BioConfirm",  assemblyVersionAttr.InformationalVersion, "en-US", "Letter" });
        }

        /// <summary>Gets ApplicationTitle</summary>
        public static string ApplicationTitle { get; set; }
        #endregion

        #region Private methods

        /// <summary>
        /// Resolves a type by its full name across the assemblies already loaded into the
        /// AppDomain, and the first assembly that has it wins. Hits are cached in m_TypeInfoList,
        /// but misses are not. Each failing name therefore rescans every assembly, and a type in an
        /// assembly that has not been loaded yet is never found.
        /// </summary>
        public static Type GetTypeInfo(String psTypeName)
        {
            bool bFoundResource = false;
            Type objType = null;
            String assemblyName = null;

            objType = SearchTypeInfoInList(psTypeName);
            if (null == objType)
            {
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    assemblyName = asm.FullName;

                    objType = asm.GetType(psTypeName);
                    if (objType != null)
                    {
                        bFoundResource = true;
                        break;
                    }
                }

                if (bFoundResource)
                {
                    StoreTypeInfoInList(psTypeName, ref objType);
                }
            }

            if (null != objType)
            {
                return objType;
            }
            else
            {
                // An unresolvable name throws TypeLoadException rather than returning null.
                throw new TypeLoadException();
            }
        }

        static private void StoreTypeInfoInList(String psTypeName, ref Type objType)
        {
            if (m_TypeInfoList == null)
                m_TypeInfoList = new Dictionary<string, Type>();

            // The check keeps a second store under the same name from throwing on Dictionary.Add.
            if (!m_TypeInfoList.ContainsKey(psTypeName))
                m_TypeInfoList.Add(psTypeName, objType);
        }

        static private Type SearchTypeInfoInList(String psTypeName)
        {
            if (m_TypeInfoList == null)
                return null;

            if (m_TypeInfoList.ContainsKey(psTypeName))
                return m_TypeInfoList[psTypeName];
            else
                return null;
        }

        //*********** Dataset Functions ***********

        public static void RefreshDataSet(string externalKeyName, int externalkeyValue, ITableDefinition topMostTableDefinition, DataSet dataSet)
        {
            // -1 means no limit on rows at any level.
            RefreshDataSet(externalKeyName, externalkeyValue, topMostTableDefinition, dataSet, -1);
        }

        public static void RefreshDataSet(string externalKeyName, int externalkeyValue, ITableDefinition topMostTableDefinition, DataSet dataSet, int limitOnRows)
        {
            // First delete old rows
            DeleteRows(dataSet, topMostTableDefinition, externalKeyName, externalkeyValue);

            // The columns that use the fields in the external key names are created
            // outside the CreateTable to allow its use in recursive calls
            DataColumn ec = new DataColumn(externalKeyName);
            // The external key column is an int that cannot be null. It becomes the first
            // inherited key of the top table, and every table below inherits it too.
            ec.AllowDBNull = false;
            ec.DataType = typeof(int);

            List<DataColumn> externalKeyCols = new List<DataColumn>();
            externalKeyCols.Add(ec);

            AddTables(dataSet, topMostTableDefinition, externalKeyCols);

            //Need to pass in the arguments for the further classes as well
            List<string> fKeys = new List<string>();
            List<int> fKeyValues = new List<int>();
            // Since this is the first table, add the rows and the row values
            fKeys.Add(externalKeyName);
            fKeyValues.Add(externalkeyValue);

            FillRows(dataSet, topMostTableDefinition, fKeys, fKeyValues, limitOnRows);
        }


        public static DataSet CreateDataSet(string dataSetname,
            string externalKeyName, int externalkeyValue,
            ITableDefinition topMostTableDefinition,
            DataSet ds)
        {
            return CreateDataSet(dataSetname, externalKeyName, externalkeyValue, topMostTableDefinition, ds, -1);
        }


        public static DataSet CreateDataSet(string dataSetname,
            string externalKeyName, int externalkeyValue,
            ITableDefinition topMostTableDefinition,
            DataSet ds, int limitOnRows)
        {
            if (ds == null)
            {
                ds = new DataSet(dataSetname);
                ds.Locale = System.Globalization.CultureInfo.CurrentUICulture;
            }

            // The columns that use the fields in the external key names are created
            // outside the CreateTable to allow its use in recursive calls
            DataColumn ec = new DataColumn(externalKeyName);
            ec.AllowDBNull = false;
            ec.DataType = typeof(int);

            List<DataColumn> externalKeyCols = new List<DataColumn>();
            externalKeyCols.Add(ec);

            AddTables(ds, topMostTableDefinition, externalKeyCols);

            //Need to pass in the arguments for the further classes as well
            List<string> fKeys = new List<string>();
            List<int> fKeyValues = new List<int>();
            // Since this is the first table, add the rows and the row values
            fKeys.Add(externalKeyName);
            fKeyValues.Add(externalkeyValue);

            FillRows(ds, topMostTableDefinition, fKeys, fKeyValues, limitOnRows);

            return ds;
        }

        public static DataSet CreateDataSet(string dataSetname,
            ITableDefinition topMostTableDefinition)
        {
            return CreateDataSet(dataSetname, topMostTableDefinition, -1);
        }

        public static DataSet CreateDataSet(string dataSetname,
            ITableDefinition topMostTableDefinition, int limitOnRows)
        {
            DataSet ds = new DataSet(dataSetname);
            ds.Locale = System.Globalization.CultureInfo.CurrentUICulture;

            // Without an external key, the top table's primary key is only its key attribute.
            AddTables(ds, topMostTableDefinition, new List<DataColumn>());

            //Need to pass in the arguments for the further classes as well
            List<string> fKeys = new List<string>();
            List<int> fKeyValues = new List<int>();

            FillRows(ds, topMostTableDefinition, fKeys, fKeyValues, limitOnRows);

            return ds;
        }

        #region Table Creation
        /// <summary>
        /// Starting with an empty dataset, recursively add tables to the dataset,
        /// and set up parent-child relationships 
        /// </summary>
        /// <param name="ds">The dataset to which the table and columns are added</param>
        /// <param name="tableDefinition">The node whose subtree is to be added into the dataset</param>
        /// <param name="fKeyCols">The list of columns that this table will have in
        /// addition to the columns defined in the table definitions. These columns are
        /// required to set up a parent-child relationship between the parent and child
        /// nodes</param>
        internal static void AddTables(DataSet ds,
            ITableDefinition tableDefinition,
            List<DataColumn> fKeyCols)
        {
            // Define new list of columns to be used in case if the child node adds to the list
            List<DataColumn> pKeyCols = new List<DataColumn>();
            List<DataColumn> nextCols = new List<DataColumn>();
            // Create DataColumns for the row values corresponding to the row attributes of
            // the supplied node defintions. Add this table to the supplied dataset
            List<DataColumn> dataCols = new List<DataColumn>();
            CreateTable(ds, tableDefinition, fKeyCols, pKeyCols, nextCols, dataCols);

            // If this node doesn't have any child, we are done here.
            // Otherwise, we need to add columns corresponding to each of the child node
            // to set up a parent-child relationship
            if (tableDefinition.RowValues == null ||
                tableDefinition.RowValues.Count == 0)
            {
                return;
            }

            // Go through each child node for this level and add tables for the child nodes
            foreach (IResultAttributes ira in tableDefinition.RowValues)
            {
                ITableDefinition childTableDef = ira as ITableDefinition;
                // If the child is a table definition (which contains childs of its own)
                // then add its table
                if (childTableDef != null)
                {
                    // The child's table is built before the relation is added, because the
                    // relation looks both tables up by name.
                    AddTables(ds, childTableDef, nextCols);

                    SetParentChildDataRelation(ds, tableDefinition, pKeyCols, nextCols, childTableDef);
                }
            }
        }

        private static void SetParentChildDataRelation(DataSet ds, ITableDefinition tableDefinition, List<DataColumn> pKeyCols, List<DataColumn> nextCols, ITableDefinition childTableDef)
        {
            // Add a parent - child relationship if there is any child
            if (nextCols == null || nextCols.Count <= 0)
                return;

            // create the relationship columns and add it to the parent relation table
            // and the pass in this to the child for the next step and call FillRows

            string tableRelation = string.Format(CultureInfo.InvariantCulture,
                BaseUtilities.GetResourceString("CoreUtilities_ForeignKeyRelationShip", false),
                tableDefinition.TableName, childTableDef.TableName);
            // The relation name comes from the two table names. If it already exists, this pair
            // was linked earlier, for example by a previous refresh into the same DataSet.
            if (ds.Relations.Contains(tableRelation))
            {
                return;
            }

            DataTable ptb = ds.Tables[tableDefinition.TableName];
            DataTable rptb = ds.Tables[childTableDef.TableName];

            DataColumn[] pkeyColumn2Add;
            // Drops the child's first primary-key column, which is its own key attribute, and
            // keeps the inherited columns. With a parent key of [P.key, A] and a child key of
            // [C.key, FK(P), A], this leaves [FK(P), A]. That lines up column for column with the
            // parent's key, and every column on both sides is int. The alignment holds only when
            // the child table has a KeyAttribute column, because CreateTable puts that column
            // first.
            pkeyColumn2Add = rptb.PrimaryKey.Select((v, k) => new { k, v }).Where(x => x.k != 0).Select(x => x.v).ToArray(); //linq
            DataRelation relation = new DataRelation(tableRelation,
                ptb.PrimaryKey, pkeyColumn2Add);
            ds.Relations.Add(relation);
        }

        private static void CreateTable(DataSet ds, ITableDefinition tableDefinition,
            List<DataColumn> fKeyCols, List<DataColumn> pKeyCols,
            List<DataColumn> nextCols, List<DataColumn> dataCols)
        {
            List<DataColumn> myPrimaryKeyCols = new List<DataColumn>();

            if (fKeyCols != null)
            {
                foreach (DataColumn d in fKeyCols)
                {
                    // Two copies are made of each inherited key because a DataColumn can belong to
                    // only one DataTable. This copy is handed down to the children through
                    // nextCols, and the one below goes into this table.
                    DataColumn newd = new DataColumn(d.ColumnName);
                    newd.AllowDBNull = false;
                    newd.DataType = typeof(int);

                    nextCols.Add(newd);

                    DataColumn newD = new DataColumn(d.ColumnName);
                    newD.AllowDBNull = false;
                    newD.DataType = typeof(int);

                    myPrimaryKeyCols.Add(newD);
                }
            }
            // Add the field col_attr_id to all the headers because it will fail
            // if some of the children rows are null
            // However, add my key as the primary key

            IResultAttributeDefinitions attrDefs = tableDefinition.ColumnDefinitions;
            string foreignKeyColName = string.Empty; ;

            foreach (ResultAttribute ra in attrDefs.SupportedAttributes)
            {
                if (!attrDefs.SuitableForTable(ra))
                {
                    continue;
                }
                string colname2Add = GetColumnNameFromAttribute(tableDefinition, ra);

                Type colType = attrDefs.Type(ra);
                // Enum-typed attributes are stored as strings. FillSingleRow then writes
                // ValueString into these columns.
                if (colType.BaseType == typeof(System.Enum))
                {
                    colType = typeof(System.String);
                }
                DataColumn col2Add = new DataColumn(colname2Add, colType);
                col2Add.AllowDBNull = true;
                col2Add.Caption = attrDefs.AbbreviatedName(ra);

                if (ra == tableDefinition.KeyAttribute)
                {
                    col2Add.DataType = typeof(int);
                    pKeyCols.Add(col2Add);

                    // This name must equal the one FillRows builds: the table name plus the number
                    // of keys inherited from above. nextCols came in empty and got one copy per
                    // inherited key, so nextCols.Count here equals fKeys.Count there. For a table
                    // "Cpd" under one external key, both sides format "Cpd1" through the same
                    // resource string. If either count changes, rows are written to a column that
                    // does not exist.
                    DataColumn newCol2Add = new DataColumn(
                        string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("CoreUtilities_ForeignKey", false), tableDefinition.TableName + nextCols.Count.ToString()),
                        colType);
                    newCol2Add.DataType = typeof(int);

                    // Inserted at the front so that it pairs with the first column of this table's
                    // primary key, the key attribute, when the child's key is matched against it
                    // in SetParentChildDataRelation.
                    nextCols.Insert(0, newCol2Add);

                    dataCols.Add(col2Add);

                    foreignKeyColName = colname2Add;
                }
                else
                {
                    dataCols.Add(col2Add);
                }
            }

            // The key-attribute column comes before the inherited key columns in the primary key.
            // SetParentChildDataRelation depends on this order when it skips the child's first key
            // column.
            pKeyCols.AddRange(myPrimaryKeyCols);
            // When the table already exists, this returns only after pKeyCols and nextCols have
            // been filled. The caller still needs them to link children, even though the columns
            // built on this pass are discarded.
            if (ds.Tables.Contains(tableDefinition.TableName))
            {
                return;
            }

            DataTable tableToAdd = new DataTable(tableDefinition.TableName);
            tableToAdd.Locale = System.Globalization.CultureInfo.CurrentUICulture;
            tableToAdd.Columns.AddRange(myPrimaryKeyCols.ToArray());
            tableToAdd.Columns.AddRange(dataCols.ToArray());
            tableToAdd.PrimaryKey = pKeyCols.ToArray();
            // Set the extended property of the Table with the primary key name
            tableToAdd.ExtendedProperties.Add(ResultAttribute.ID.ToString(), foreignKeyColName);
            ds.Tables.Add(tableToAdd);
        }

        private static string GetColumnNameFromAttribute(ITableDefinition tableDefinition,
            ResultAttribute attr)
        {
            return attr.ToString();
        }
        #endregion

        #region Table Delete Rows
        /// <summary>
        /// Method to delete rows in a Dataset for a particular parent key id 
        /// (This is required when the user refreshes for another set of compounds
        /// with new predef results) - The old Compound rows are deleted before adding the actual rows
        /// </summary>
        /// <param name="ds">
        /// dataset containing the tables
        /// </param>
        /// <param name="tableDefinition">
        /// Is the generalized ITableDefinition containing the hierarchical structure of the data 
        /// that needs to be in the ds being worked upon.
        /// </param>
        /// <param name="keyColumnName">Key for the flat ds</param>
        /// <param name="keyValue">Parent ID key value for the ds</param>
        public static void DeleteRows(DataSet ds, ITableDefinition tableDefinition, string keyColumnName, int keyValue)
        {
            // Every table that carries the key column is purged, not only the top table.
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.Columns.Contains(keyColumnName))
                {
                    // Matching rows are copied into a list first, because removing from dt.Rows
                    // while enumerating it would throw. The int cast relies on key columns being
                    // non-null ints, as CreateTable and RefreshDataSet make them.
                    List<DataRow> dr = dt.Rows.OfType<DataRow>().ToList().FindAll(r => (int)r[keyColumnName] == keyValue);
                    foreach (DataRow row in dr)
                    {
                        dt.Rows.Remove(row);
                    }
                }
            }
        }
        #endregion

        #region Table Fill Rows
        internal static void FillRows(DataSet ds, ITableDefinition tableDefinition,
            List<string> fKeys, List<int> fKeyValues, int limitOnRows)
        {
            System.Data.DataTable tableToSelect = null;
            tableToSelect = ds.Tables[tableDefinition.TableName];

            // Without a table for this definition, nothing is filled for this node or for anything
            // beneath it.
            if (tableToSelect == null)
                return;
            // Loop through the attributes to find only those needed for this table
            List<ResultAttribute> attrList
                = new List<ResultAttribute>(tableDefinition.ColumnDefinitions.SupportedAttributes);
            IResultAttributeDefinitions attrDefn = tableDefinition.ColumnDefinitions;
            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet.
            for (int i = attrList.Count - 1; i >= 0; i--)
            {
                if (!attrDefn.SuitableForTable(attrList[i]))
                {
                    attrList.RemoveAt(i);
                }
            }
            // Now check if this definition has any row values
            List<string> fKeys2Pass = new List<string>(fKeys);
            List<int> fKeyValues2Pass = new List<int>(fKeyValues);
            IResultAttributes irav = tableDefinition as IResultAttributes;
            if (irav != null)
            {
                // A table definition that is also a row writes its own row using only the keys
                // inherited from above. Its ID then becomes the extra key for everything beneath
                // it.
                FillSingleRow(fKeys, fKeyValues, tableToSelect, tableDefinition, attrList, irav);

                // This is the same name CreateTable gave the foreign-key column. From here on this
                // node's ID is added to the keys handed to every child table and row.
                fKeys2Pass.Add(string.Format(CultureInfo.InvariantCulture,
                    BaseUtilities.GetResourceString("CoreUtilities_ForeignKey", false),
                    tableDefinition.TableName + fKeys.Count.ToString()));
                object temp = irav.Value(ResultAttribute.ID);
                fKeyValues2Pass.Add(System.Convert.ToInt32(temp));
            }
            int count = 0;
            // limitOnRows counts every row value at this level, child tables included, and starts
            // again at each level. -1 means no limit and 0 visits no children. With a limit of 2
            // and five row values, only the first two are filled.
            foreach (IResultAttributes ira in tableDefinition.RowValues)
            {
                if (limitOnRows >= 0 && count == limitOnRows)
                {
                    break;
                }
                count++;

                ITableDefinition childDef = ira as ITableDefinition;
                // A child definition without column definitions is written as a plain row into
                // this table instead of being recursed into.
                if (childDef != null && childDef.ColumnDefinitions != null)
                {
                    FillRows(ds, childDef, fKeys2Pass, fKeyValues2Pass, limitOnRows);
                }
                else
                {
                    FillSingleRow(fKeys2Pass, fKeyValues2Pass, tableToSelect, tableDefinition, attrList, ira);
                }
            }
        }

        private static void FillSingleRow(List<string> fKeys, List<int> fKeyValues,
            DataTable table, ITableDefinition tableDefinition,
            List<ResultAttribute> attrList, IResultAttributes ira)
        {
            if (ira == null)
            {
                return;
            }
            DataRow drow = table.NewRow();
            for (int i = 0; i < fKeys.Count; i++)
            {
                drow[fKeys[i]] = fKeyValues[i];
            }
            // Now add all the attributes for this definition

            foreach (ResultAttribute ra in attrList)
            {
                // First check if this attribute needs to be a part of this table
                string cname = GetColumnNameFromAttribute(tableDefinition, ra);
                if (table.Columns.Contains(cname))
                {
                    Type attrType = table.Columns[cname].DataType;

                    // An attribute without a value leaves the cell DBNull, which the data columns
                    // allow.
                    if (ira.HasValue(ra))
                    {
                        if (attrType == typeof(string) && table.Columns.Contains(cname))
                        {
                            drow[cname] = ira.ValueString(ra);
                        }
                        else
                        {
                            // Displaying using the CSpecCalc.FromDouble for the numerical DataTable values.
                            // This also makes it double checkable with the csv files.
                            // Storing double values as it is and then using CSpecCalc.FromDouble while displaying.
                            drow[cname] = ira.RoundedValue(ra);
                        }
                    }
                }
            }
            // Rows.Add enforces the primary key, so a repeated combination of key values throws
            // ConstraintException.
            table.Rows.Add(drow);
        }
        #endregion
        #endregion

        #region Attribute Sorting

        /// <summary>
        /// Suggests display order for the attributes based on first the category, then the individual ResultsAttribute enumeration
        /// </summary>
        /// <param name="attributesToOrder">Attribute list to organize</param>
        public static void SuggestAttributeDisplayOrder(ref List<ResultAttribute> attributesToOrder)
        {
            // List.Sort is not stable, so attributes that compare equal, such as several unlisted
            // ones, may come out in any order.
            attributesToOrder.Sort(new ResultAttributeComparer() as IComparer<ResultAttribute>);
        }

        /// <summary>
        /// Sort comparer for result attributes. Takes into account individual enumerations between categories (ugly) and ordering within. 
        /// </summary>
        private class ResultAttributeComparer : IComparer<ResultAttribute>
        {
            /// <summary>
            /// Logical grouping of results attributes
            /// </summary>
            private enum RADisplayCategory
            {
                /// <summary>
                /// The member order is the display order of categories, so reordering the enum
                /// reorders every sorted list. Name, Formula and MFGDetails have no array, so no
                /// attribute lands in them.
                /// </summary>
                Summary,
                Name,
                Formula,
                Mass,
                RT,
                Abundance,
                Score,
                DBDetails,
                MFGDetails,
                PurityDetails,
                Bioconfirm,
                AcqMethod,
                AccessionNums,
                Misc
            }

            /// <summary>
            /// The order of each array sets the display order within its category.
            /// </summary>
            private static ResultAttribute[] m_summaryList = { ResultAttribute.Best, 
                                     ResultAttribute.CompoundNumber,
                                     ResultAttribute.ID, //use me as the default attribute for a query
                                     ResultAttribute.Label,
                                     ResultAttribute.CompoundName,
                                     ResultAttribute.SequenceName,
                                     ResultAttribute.Location,
                                     ResultAttribute.SummaryMolecularFormula,
                                     ResultAttribute.IonSpecies,
                                     ResultAttribute.IonFormula,
                                     ResultAttribute.PurityResult,
                                     ResultAttribute.MergedIDOverallMatchScore                                               
                                   };

            private static ResultAttribute[] m_purityList = {ResultAttribute.PurityValue,
                                  ResultAttribute.PurityComments,
                                  ResultAttribute.PurityByADCPctArea,
                                  ResultAttribute.PurityByADCPctHeight,
                                  ResultAttribute.PurityByEICTICPctArea,
                                  ResultAttribute.PurityByEICTICPctHeight,
                                  ResultAttribute.PurityByTICPctArea,
                                  ResultAttribute.PurityByTICPctHeight,
                                  ResultAttribute.PurityByTWCPctArea,
                                  ResultAttribute.PurityByTWCPctHeight,
                                  ResultAttribute.PurityByUVAPctArea,
                                  ResultAttribute.PurityByUVAPctHeight,
                                  ResultAttribute.PurityByUVBPctArea,
                                  ResultAttribute.PurityByUVBPctHeight,
                                  ResultAttribute.PurityByUVCPctArea,
                                  ResultAttribute.PurityByUVCPctHeight}; //only show up when summing or selecting Merge

            private static ResultAttribute[] m_bioconfirmList = { ResultAttribute.Sequence,
                                       ResultAttribute.SequenceType,
                                       ResultAttribute.Coverage,
                                       ResultAttribute.DigestEnzyme,
                                       ResultAttribute.MissedCleavages,
                                       ResultAttribute.PredictedModifications,
                                       ResultAttribute.Modifications,
                                       ResultAttribute.Links};

            private static ResultAttribute[] m_massList = {  ResultAttribute.Mz,
                                ResultAttribute.CalculatedMz,                                
                                ResultAttribute.Mass,
                                ResultAttribute.AverageMass,
                                ResultAttribute.MassStdDev,
                                ResultAttribute.ChargeState,
                                ResultAttribute.TargetFormulaMass,
                                ResultAttribute.TargetMassToMatch,
                                ResultAttribute.NeutralLossMass,
                                ResultAttribute.ReferenceMass,
                                ResultAttribute.CalculatedMass,
                                ResultAttribute.RelativeDifference,
                                ResultAttribute.AbsoluteValue,           
                                ResultAttribute.Difference,
                                ResultAttribute.RelativeGeneratedMassDifference,
                                ResultAttribute.GeneratedMassDifference,
                                ResultAttribute.FormulaDifference,
                                ResultAttribute.DoubleBondEquivalent,
                                ResultAttribute.BioMatchDeltaPPM,
                                ResultAttribute.BasePeakMz,
                                ResultAttribute.SignificantIonMz,
                                ResultAttribute.ProductIonMZ,
                                ResultAttribute.IonPolarity,
                                ResultAttribute.MaxZ,
                                ResultAttribute.MinZ};

            private static ResultAttribute[] m_abundanceList = {ResultAttribute.Height,
                                    ResultAttribute.MaxY,
                                    ResultAttribute.CalculatedHeight,
                                    ResultAttribute.HeightPercent,   
                                    ResultAttribute.CalculatedHeightPercent,
                                    ResultAttribute.HeightSumPercent,
                                    ResultAttribute.CalculatedHeightSumPercent,
                                    ResultAttribute.NormalizedHeightPct,
                                    ResultAttribute.Abundance,
                                    ResultAttribute.Width, 
                                    ResultAttribute.Area,
                                    ResultAttribute.Volume,
                                    ResultAttribute.RelativeVolumePct,
                                    ResultAttribute.IonCount,
                                    ResultAttribute.ZCount,
                                    ResultAttribute.SaturationWarning};

            private static ResultAttribute[] m_RTList = {ResultAttribute.CenterX,
                                ResultAttribute.StartTime,
                                ResultAttribute.RetentionTime,
                                ResultAttribute.EndTime,
                                ResultAttribute.TgtRetentionTime,                              
                                ResultAttribute.ReferenceRetentionTimeAvailable,
                                ResultAttribute.ReferenceRetentionTime,
                                ResultAttribute.RetentionTimeDifference,
                                ResultAttribute.RtMatchProbability};

            private static ResultAttribute[] m_scoreList = {ResultAttribute.IdentificationSourceBest,
                                  ResultAttribute.IdentificationSourceAll,
                                  ResultAttribute.IdentificationSource, 
                                  ResultAttribute.OverallMatchScore,                                                             
                                  ResultAttribute.MatchScore,                                                           
                                  ResultAttribute.CrossScore,
                                  ResultAttribute.FragmentMatchScore,
                                  ResultAttribute.MassMatchProbability,                                                                      
                                  ResultAttribute.IsotopeAbundanceMatchProbability,
                                  ResultAttribute.IsotopeSpacingMatchProbability,
                                  ResultAttribute.ManualIDScore, 
                                  ResultAttribute.TgtMatchScore,
                                  ResultAttribute.LibMatchScore,
                                  ResultAttribute.DbMatchScore,                   
                                  ResultAttribute.HitCount,
                                  ResultAttribute.UniqueHitCount,
                                  ResultAttribute.CommonHitCount,
                                  ResultAttribute.NumSpectra,
                                  ResultAttribute.MfgMatchScore,
                                  ResultAttribute.TgtMfgHit,
                                  ResultAttribute.TgtMfgScoreChange,
                                  ResultAttribute.BioCombinedScore};

            private static ResultAttribute[] m_acqMethodList = {ResultAttribute.AcqMethodMatchScore,
                                      ResultAttribute.AcqMethodPrecursor,
                                      ResultAttribute.AcqMethodProduct};

            private static ResultAttribute[] m_accesssionList = {ResultAttribute.CompoundId,
                                       ResultAttribute.CasId,                                       
                                       ResultAttribute.HmpId,
                                       ResultAttribute.KeggId,
                                       ResultAttribute.LipidId,
                                       ResultAttribute.MetlinId,                                       
                                       ResultAttribute.SwissProtID}; 

            private static ResultAttribute[] m_miscList = {ResultAttribute.AlgorithmName,
                                     ResultAttribute.GroupNumber,
                                     ResultAttribute.CpdsInGroup,
                                     ResultAttribute.DataFileName,
                                     ResultAttribute.Description,
                                     ResultAttribute.Notes};

            private static Dictionary<ResultAttribute, RADisplayCategory> m_categoryDict;
            private static List<ResultAttribute> m_completeAttrList;

            /// <summary>
            /// Orders first by the RADisplayCategory value, then by position within that category's
            /// array. For example, Mass sorts before RetentionTime because Mass comes before RT in
            /// the enum, whatever order the arrays are in.
            /// </summary>
            int IComparer<ResultAttribute>.Compare(ResultAttribute attrLeft, ResultAttribute attrRight)
            {
                RADisplayCategory leftCategory = GetRADisplayCat(attrLeft);
                RADisplayCategory rightCategory = GetRADisplayCat(attrRight);

                if (leftCategory < rightCategory)
                    return -1;
                if (leftCategory > rightCategory)
                    return 1;

                // return by sub category
                return GetAttrIndex(attrLeft).CompareTo(GetAttrIndex(attrRight));
            }

            private RADisplayCategory GetRADisplayCat(ResultAttribute attr)
            {
                RADisplayCategory category;
                // Each attribute may appear in only one array. A repeat makes Dictionary.Add throw
                // the first time the comparer is used.
                if (m_categoryDict == null)
                {
                    m_categoryDict = new Dictionary<ResultAttribute, RADisplayCategory>();

                    foreach (ResultAttribute ra in m_summaryList)
                    {
                        m_categoryDict.Add(ra, RADisplayCategory.Summary);
                    }
                    foreach (ResultAttribute ra in m_bioconfirmList)
                    {
                        m_categoryDict.Add(ra, RADisplayCategory.Bioconfirm);
                    }
                    foreach (ResultAttribute ra in m_purityList)
                    {
                        m_categoryDict.Add(ra, RADisplayCategory.PurityDetails);
                    }

                    foreach (ResultAttribute ra in m_massList)
                    {
                        m_categoryDict.Add(ra, RADisplayCategory.Mass);
                    }
                    foreach (ResultAttribute ra in m_RTList)
                    {
                        m_categoryDict.Add(ra, RADisplayCategory.RT);
                    }
                    foreach (ResultAttribute ra in m_scoreList)
                    {
                        m_categoryDict.Add(ra, RADisplayCategory.Score);
                    }
                    foreach (ResultAttribute ra in m_acqMethodList)
                    {
                        m_categoryDict.Add(ra, RADisplayCategory.AcqMethod);
                    }
                    foreach (ResultAttribute ra in m_accesssionList)
                    {
                        m_categoryDict.Add(ra, RADisplayCategory.AccessionNums);
                    }
                    foreach (ResultAttribute ra in m_miscList)
                    {
                        m_categoryDict.Add(ra, RADisplayCategory.Misc);
                    }
                    foreach (ResultAttribute ra in m_abundanceList)
                    {
                        m_categoryDict.Add(ra, RADisplayCategory.Abundance);
                    }
                }

                if (!m_categoryDict.TryGetValue(attr, out category))
                {
                    return RADisplayCategory.Misc;
                }

                return category;
            }


            private int GetAttrIndex(ResultAttribute attr)
            {
                if (m_completeAttrList == null)
                {
                    m_completeAttrList = new List<ResultAttribute>();
                    m_completeAttrList.AddRange(m_summaryList);
                    m_completeAttrList.AddRange(m_bioconfirmList);
                    m_completeAttrList.AddRange(m_purityList);
                    m_completeAttrList.AddRange(m_massList);
                    m_completeAttrList.AddRange(m_RTList);
                    m_completeAttrList.AddRange(m_scoreList);
                    m_completeAttrList.AddRange(m_acqMethodList);
                    m_completeAttrList.AddRange(m_accesssionList);
                    m_completeAttrList.AddRange(m_miscList);
                    m_completeAttrList.AddRange(m_abundanceList);
                }
                return m_completeAttrList.IndexOf(attr);
            }
        }

        #endregion

        #region String update for BioConfirm
        public static string UpdateStringForBioConfirm(string rv)
        {
            if (AppFeatureConfig.IsBioconfirm())
            {
                // Only the first matching rule applies. A string containing both the lower-case
                // and the camel-case word gets only the lower-case one replaced. The precursor
                // label must match exactly. Outside this mode the input is returned unchanged.
                if (rv.Contains(Resources.StringLower_Compound))
                {
                    rv = rv.Replace(Resources.StringLower_Compound, Resources.StringLower_Biomolecule);
                }
                else if (rv.Contains(Resources.StringCamel_Compound))
                {
                    rv = rv.Replace(Resources.StringCamel_Compound, Resources.StringCamel_Biomolecule);
                }
                else if (rv.Equals(Resources.Qual_ResultAttribute_PrecursorMZ_D))
                {
                    rv = Resources.Bioconfirm_ResultAttribute_PrecursorMZ_D;
                }
                return rv;
            }
            return rv; 
        }   
        #endregion

        #region CSV string parsing - use BaseUtil(which uses Microsoft.VisualBasic)
        public static string[] ParseCsvString(string s)
        {
            return BaseUtilities.ParseCsvString(s);
        }
        #endregion

        // Implemented this function because of bug #:189229
        // Converts FX data to XML string
        public static string ConvertFXDatatoXMLString(ClipboardDataFlag flag, IDataItem[] dataItems)
        {
            bool bHasMSSpec = false;
            if (dataItems == null)
            {
                throw new ArgumentException("dataItems cannot be null");
            }
            string xmlString = string.Empty;
            Stream stream = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
            xmlWriter.WriteStartDocument();
            //write the flag indicating how the data is being presented
            xmlWriter.WriteStartElement(flag.ToString());
            foreach (IDataItem item in dataItems)
            {
                IFXData fxData = item.DataObj as IFXData;

                // Remove IChromatogramRegion to avoid copy/paste error.
                // IChromatogramRegion is not supporte now.
                IMassSpectrum spec = item.InnerDataObject as IMassSpectrum;
                // Spectra drawn Connected are left out. Other spectra and non-spectrum items are
                // each written as a "details" element named after the item title.
                if ((spec == null) || 
                    (spec.DefaultDrawingMode != DrawingMode.Connected))
                {
                    xmlWriter.WriteStartElement("details");
                    xmlWriter.WriteAttributeString("name", fxData.Title);

                    //If it's a mass spectrum, get the meta data:
                    if (spec != null)
                    {
                        WriteSpectrumMetaData(xmlWriter, spec);
                        bHasMSSpec = true;
                    }

                    xmlWriter.WriteStartElement("IFxData");
                    fxData.WriteXML(xmlWriter);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
            // XML is returned only when at least one mass spectrum was written, otherwise the
            // result is an empty string even if other items were written. Flush runs first so
            // buffered output reaches the stream. An empty array also gives an empty string.
            if (bHasMSSpec == true)
            {
                xmlString = StreamToString(stream);
            }

            xmlWriter.Close();
            stream.Dispose();
            return xmlString;
        }

        public static string IONIZATION_MODE_TAG = "IonizationMode";
        public static string IONPOLARITY_TAG = "IonPolarity";
        public static string CE_TAG = "CollisionEnergy";
        public static string FV_TAG = "FragmentorVoltage";
        public static string INSTRUMENT_TYPE_TAG = "InstrumentType";
        public static string SELECT_MZ_TAG = "SelectedMz";
        public static string RT_TAG = "RetentionTime";
        public static string SCAN_TYPE_TAG = "ScanType";
        public static string MEASURED_XMIN_TAG = "MeasuredXMin";
        public static string MEASURED_XMAX_TAG = "MeasuredXMax";
        public static string MS_STORAGE_FORMAT_TAG = "MSStorageFormat";
        public static string MS_STAGE_TAG = "MSStage";
        public static string YMAX_TAG = "YMax";

        /// <summary>
        /// Only MSStorageFormat and MSStage are always written, and the other elements are left out
        /// when unset, so readers must treat them as optional. Numbers use the invariant culture,
        /// so the decimal point is "." in every locale.
        /// </summary>
        private static void WriteSpectrumMetaData(XmlWriter xmlWriter, IMassSpectrum spec)
        {
            // MSDetails
            var msDetails = spec.Description.MSDetails;
            xmlWriter.WriteElementString(MS_STORAGE_FORMAT_TAG, msDetails.MSStorageMode.ToString());

            // YMax is written only for a non-empty spectrum, since YMaxIndex needs at least one
            // point.
            if (spec.Count > 0)
            {
                var yMaxIndex = spec.XYStore.YMaxIndex();
                var yMax = spec.XYStore.GetY(yMaxIndex);
                xmlWriter.WriteElementString(YMAX_TAG, yMax.ToString(CultureInfo.InvariantCulture));
            }
            if (msDetails.IonizationMode != IonizationMode.NotSpecified)
            {
                xmlWriter.WriteElementString(IONIZATION_MODE_TAG, msDetails.IonizationMode.ToString());
            }

            // Polarity is written only when it is a single polarity.
            if (msDetails.IonPolarity != IonPolarity.Both && msDetails.IonPolarity != IonPolarity.NotSpecified)
            {
                xmlWriter.WriteElementString(IONPOLARITY_TAG, msDetails.IonPolarity.ToString());
            }

            // Collision energy and fragmentor voltage are written only when fixed and non-zero,
            // and zero is taken as unset.
            if ((msDetails.CollisionEnergyIsDynamic == false) &&
                (msDetails.CollisionEnergy != 0))
            {
                xmlWriter.WriteElementString(CE_TAG, msDetails.CollisionEnergy.ToString(CultureInfo.InvariantCulture));
            }

            if ((msDetails.FragmentorIsDynamic == false) &&
                (msDetails.FragmentorVoltage != 0))
            {
                xmlWriter.WriteElementString(FV_TAG, msDetails.FragmentorVoltage.ToString(CultureInfo.InvariantCulture));
            }

            //DataSource
            var dsrc = spec.Description.DataSource as IAcqDataSource;
            if (dsrc != null && dsrc.DeviceType != DeviceType.None)
            {
                xmlWriter.WriteElementString(INSTRUMENT_TYPE_TAG, dsrc.DeviceType.ToString());
            }

            xmlWriter.WriteElementString(MS_STAGE_TAG, msDetails.MSStage.ToString(CultureInfo.InvariantCulture));

            // MzOfInterest
            var rangeCollection = msDetails.MZOfInterest;
            // The selected m/z is written only when there is exactly one range and it is a single
            // non-zero point.
            if (rangeCollection != null && rangeCollection.Count == 1)
            {
                var range = rangeCollection[0];
                if (range.Start == range.End && range.Start != 0)
                {
                    xmlWriter.WriteElementString(SELECT_MZ_TAG, range.Start.ToString(CultureInfo.InvariantCulture));
                }
            }

            // Retention Time
            var desc = spec.Description;
            var ranges = desc.AcqTimeRanges;
            // Retention time is written only when there is exactly one time range and it is a
            // single point.
            if (ranges != null && !ranges.IsEmpty() && ranges.Count == 1)
            {
                double dReten = 0.0;
                double baseX = 0.0;

                // ignore interval AcqTimeRangeCollection
                if (ranges[0].Start == ranges[0].End)
                {
                    baseX = ranges[0].Start;

                    if (ranges.DataUnit == DataUnit.Minutes)
                    {
                        dReten = baseX;
                    }
                    else if (ranges.DataUnit == DataUnit.Seconds)
                    {
                        dReten = (baseX / 60);
                    }
                    else
                    {
                        dReten = baseX;
                    }

                    xmlWriter.WriteElementString(RT_TAG, dReten.ToString(CultureInfo.InvariantCulture));
                }
            }


            if (msDetails.MSScanType != MSScanType.Unknown)
            {
                xmlWriter.WriteElementString(SCAN_TYPE_TAG, msDetails.MSScanType.ToString());
            }

            // get measured min/maxes
            var limits = spec.XYStore.Limits;
            if (limits != null)
            {
                xmlWriter.WriteElementString(MEASURED_XMIN_TAG, limits.MeasuredXMin.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteElementString(MEASURED_XMAX_TAG, limits.MeasuredXMax.ToString(CultureInfo.InvariantCulture));
            }
        }

        #region stream creation APIs
        /// <summary>
        /// creates an XmlStreamReader for an XMLStream.
        /// NOTE! Always use this function for this purpose, as it is also used
        /// to throw an exception that identifies where the XML time out occurred.
        /// </summary>
        /// <param name="stream">The stream to be read</param>
        /// <param name="conformance">The stream conformance level</param>
        /// <returns></returns>
        ///  Note: don't throw on this function (this is an application resources Library)
        public static System.Xml.XmlReader XmlStreamReader(Stream stream, System.Xml.ConformanceLevel conformance)
        {
            return BaseUtilities.XmlStreamReader(stream, conformance);
        }

        /// <summary>
        /// creates an XmlStreamReader for an XMLStream.
        /// NOTE! Always use this function for this purpose, as it is also used
        /// to throw an exception that identifies that the XML time out exception
        /// occured.
        /// </summary>
        /// <param name="stream">The stream that needs to be written out</param>
        /// <returns></returns>
        public static System.Xml.XmlWriter XmlStreamWriter(Stream stream, bool omitXmlDeclaration)
        {
           return BaseUtilities.XmlStreamWriter(stream, omitXmlDeclaration);
        }

        /// <summary>
        /// Creates a stream from a string
        /// </summary>
        /// <param name="source">the source to be streamed out</param>
        /// <returns></returns>
        public static MemoryStream StringToStream(string source)
        {
            return BaseUtilities.StringToStream(source);
        }

        /// <summary>
        /// Creates a string from a stream
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static string StreamToString(System.IO.Stream stream)
        {
            return BaseUtilities.StreamToString(stream);
        }
        #endregion
    }
}
