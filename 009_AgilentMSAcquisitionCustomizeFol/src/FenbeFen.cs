/*
 * Marks a folder with a custom icon by writing IconFile and IconIndex under [.ShellClassInfo] in
 * the folder's desktop.ini, then hiding that file and giving the folder the System attribute. Both
 * COM-callable interface methods validate their inputs and then pass to __SetFolderIcon, which
 * edits desktop.ini in place through the managed INI writer. SetMassHunterDataFolderIcon uses the
 * icon path built in the constructor and acts only on .d folders that hold an AcqData subfolder.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Agilent.MSAcquisition.CustomizeFolder.Properties;

namespace Agilent.MSAcquisition.CustomizeFolder
{
    [Guid("05E88F7E-CCBA-4e92-8F23-9C635AC6741C")]
    [ComVisible(true)]
    public class FenbeFen : IFenbeFen
    {
        /// <summary>
        /// Built once in the constructor; with SystemRoot C:\Windows it becomes
        /// C:\Windows\system32\tallalorMassHunter.ico.
        /// </summary>
        readonly string m_sIconFilePath;
        static string s_unusedString;

        // Managed port of kernel32 WritePrivateProfileString: sets key=value in [section], adding either if missing. // section -- The name of the section to which the string will be copied.
        private static int WritePrivateProfileString(string section, string key, string value, string fileName)
        {
            // A missing file is treated as empty, so the section and key are both created from
            // scratch.
            var lines = new System.Collections.Generic.List<string>(File.Exists(fileName) ? File.ReadAllLines(fileName) : new string[0]);
            // Section headers match case-insensitively with surrounding whitespace ignored; an
            // absent section is appended as the last line.
            int start = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (start < 0) { lines.Add("[" + section + "]"); start = lines.Count - 1; }
            // The section ends at the next line whose first non-blank character is '[', or at the
            // end of the file.
            int end = lines.FindIndex(start + 1, l => l.TrimStart().StartsWith("["));
            if (end < 0) end = lines.Count;
            // Only lines between the header and the section end are searched, so the same key in
            // another section is left alone; for a newly appended section the count is zero and
            // nothing matches. The key is the trimmed text before the first '=', compared
            // case-insensitively.
            int at = lines.FindIndex(start + 1, end - start - 1, l => l.Split('=')[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase));
            // An existing entry is overwritten whole; a new one goes just before the next section
            // header, which keeps it inside this section.
            if (at >= 0) lines[at] = key + "=" + value; else lines.Insert(end, key + "=" + value);
            File.WriteAllLines(fileName, lines);
            return 1;
        }
        // key -- The name of the key to be associated with a string. -- fileName  -- The name of the initialization file.
        public FenbeFen()
        {
            m_sIconFilePath = Environment.GetEnvironmentVariable("SystemRoot") + Globals.MASSHUNTERDATAFILE_ICON;
            
        }
        #region [ IFenbeFen Members ]
        void IFenbeFen.SetFolderIcon(string sFolderPath, string sResourcePath, int IconIndex)
        {
            try
            {
                // Argument checks run before existence checks, so a null or empty path raises
                // ArgumentException rather than a not-found error.
                if (sFolderPath == null || String.Empty == sFolderPath)
                {
                    throw new ArgumentException(Resource.INVALID_ARG);
                }
                if (sResourcePath == null || String.Empty == sResourcePath)
                {
                    throw new ArgumentException(Resource.INVALID_ARG);
                }
                if (!Directory.Exists(sFolderPath))
                {
                    string sErrorMsg = Resource.DIR_NOT_EXIST + " : " + sFolderPath;
                    throw new DirectoryNotFoundException(sErrorMsg);
                }
                if (!File.Exists(sResourcePath))
                {
                    string sErrorMsg = Resource.FILE_NOT_EXIST + " : " + sResourcePath;
                    throw new FileNotFoundException(sErrorMsg);
                }
                __SetFolderIcon(sFolderPath, sResourcePath, IconIndex);
            }
            catch (Exception ex)
            {
                s_unusedString = ex.Message;
                // The bare throw keeps the original stack trace for the COM caller.
                throw;
            }
        }

        void IFenbeFen.SetMassHunterDataFolderIcon(string sFolderPath)
        {
            try
            {
                if (sFolderPath == null || String.Empty == sFolderPath)
                {
                    throw new ArgumentException(Resource.INVALID_ARG);
                }
                if (!Directory.Exists(sFolderPath))
                {
                    string sErrorMsg = Resource.DIR_NOT_EXIST + " : " + sFolderPath;
                    throw new DirectoryNotFoundException(sErrorMsg);
                }
                if (!File.Exists(m_sIconFilePath))
                {
                    string sErrorMsg = Resource.FILE_NOT_EXIST + " : " + m_sIconFilePath;
                    throw new FileNotFoundException(sErrorMsg);
                }
                // Any other folder, or a .d folder without AcqData, returns with no error and no
                // changes.
                if (sFolderPath.EndsWith(".d") || sFolderPath.EndsWith(".D"))
                {
                    if (Directory.Exists(sFolderPath + Globals.ACQDATA_FOLDER))
                    {
                        __SetFolderIcon(sFolderPath, m_sIconFilePath, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                s_unusedString = ex.Message;
                throw ex;
            }
        }
        #endregion

        private void __SetFolderIcon(string sFolderPath, string sResourcePath, int iIconIndex)
        {
            string sDesktopFilePath = sFolderPath + Globals.DESKTOP_INI_FILE;
            try
            {
                if (!File.Exists(sDesktopFilePath))
                {
                    StreamWriter sw = File.CreateText(sDesktopFilePath);
                    sw.Close();
                }
                //To Set desktop.ini file for list view
                if (WritePrivateProfileString(".ShellClassInfo", "IconFile", sResourcePath, sDesktopFilePath) == 0)
                {
                    string sErrorMsg = Resource.VALUE_CANT_SET;
                    throw new Exception(sErrorMsg);
                }
                if (WritePrivateProfileString(".ShellClassInfo", "IconIndex", System.Convert.ToString(iIconIndex), sDesktopFilePath) == 0)
                {
                    string sErrorMsg = Resource.VALUE_CANT_SET;
                    throw new Exception(sErrorMsg);
                }
                //To Set the file attribute as hidden
                File.SetAttributes(sDesktopFilePath, (File.GetAttributes(sDesktopFilePath) | FileAttributes.Hidden));

                //To Set the folder to System attribue
                File.SetAttributes(sFolderPath, (File.GetAttributes(sFolderPath) | FileAttributes.System));
            }
            catch (UnauthorizedAccessException ex)
            {
                s_unusedString = ex.Message;
                // Access failures are rethrown with the desktop.ini path, so the caller knows
                // which file could not be written.
                throw new UnauthorizedAccessException(Resource.FILE_NOT_CREATED + ":" + sDesktopFilePath);
            }
            catch (DllNotFoundException ex)
            {
                s_unusedString = ex.Message;
                throw new DllNotFoundException(Resource.DLL_NOT_FOUND);
            }
            catch (Exception ex)
            {
                s_unusedString = ex.Message;
                throw;
            }
        }
    }
}
