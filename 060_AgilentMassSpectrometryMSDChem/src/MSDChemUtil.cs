using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Shared MSDChem helpers: program and install folders, INI access (the managed profile
    /// calls of MSDChemAcqMethod), window-layout documents, date stamps, help pages, report
    /// templates and the kind of a GC signal file.
    /// </summary>
    public static partial class MSDChemUtil
    {
        public static string GetExecutablesPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static string GetInstallPath()
        {
            return Path.GetDirectoryName(GetExecutablesPath().TrimEnd(Path.DirectorySeparatorChar));
        }

        /// <summary>True when msdchem.ini lies beside the programs rather than in the Windows folder.</summary>
        public static bool IsMsinsctlNet()
        {
            return File.Exists(Path.Combine(GetExecutablesPath(), "msdchem.ini"));
        }

        /// <summary>The workstation's secure local file-system setting, as the command processor reads it.</summary>
        public static bool SecureLocalFileSystemMode()
        {
            return DORMEREX.CommandProcessorEx.SecureLocalFileSystemMode();
        }

        public static uint GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string fileName)
        {
            return Method.GetPrivateProfileString(section, key, defaultValue, result, size, fileName);
        }

        public static uint GetPrivateProfileInt(string section, string key, int defaultValue, string fileName)
        {
            return Method.GetPrivateProfileInt(section, key, defaultValue, fileName);
        }

        public static uint WritePrivateProfileString(string section, string key, string value, string fileName)
        {
            return Method.WritePrivateProfileString(section, key, value, fileName);
        }

        /// <summary>The window-layout XML document, or null when the file is missing or unreadable.</summary>
        public static XmlDocument GetWindowDoc(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(path);
                return document;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        /// <summary>The local date and time, with its offset from UTC when asked, e.g. "2026-12-13 11:30:00 (UTC+01:00)".</summary>
        public static string GetDateStampWithUTCOffset(DateTime time, bool bShowOffset)
        {
            string stamp = time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (!bShowOffset)
            {
                return stamp;
            }
            TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(time);
            return string.Format(CultureInfo.InvariantCulture, "{0} (UTC{1}{2:hh\\:mm})", stamp, offset < TimeSpan.Zero ? "-" : "+", offset.Duration());
        }

        public static void ShowHTMLHelp(string helpPage)
        {
            try
            {
                Process.Start(helpPage);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        /// <summary>The report template file in the given folder, else beside the programs.</summary>
        public static string GetRDLCTemplate(string folder, string templateFile)
        {
            return Path.Combine(folder ?? GetExecutablesPath(), templateFile);
        }

        /// <summary>5890, 6890 or 7890: the GC whose signal-file type code the file starts with.</summary>
        public static int ChromatographFileType(string fileName)
        {
            uint typeCode;
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
            {
                typeCode = reader.ReadUInt32();
            }
            if (typeCode == 0x313802 || typeCode == 0x31383103)
            {
                return 6890;
            }
            return typeCode == 959918339u ? 7890 : 5890;
        }
    }
}
