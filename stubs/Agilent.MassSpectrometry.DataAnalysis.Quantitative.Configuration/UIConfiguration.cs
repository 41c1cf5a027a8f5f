// Stands in for the Quant UI configuration assembly's UI settings, kept in the application settings (AppLogicConfiguration).
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    public static partial class UIConfiguration
    {
        private const string Group = "Quant";
        private const string Section = "UI";

        /// <summary>True when number formats are locked by the administrator and may not be edited.</summary>
        public static bool LockNumberFormats
        {
            get { return AppLogicConfiguration.GetLocalValue(Group, Section, "LockNumberFormats", false); }
        }

        /// <summary>The date/time format strings offered for date columns: the setting AvailableDateTimeFormats
        /// (separated by '|'), else the standard short and long date/time patterns.</summary>
        public static string[] AvailableDateTimeFormats
        {
            get
            {
                string formats = AppLogicConfiguration.GetLocalValue(Group, Section, "AvailableDateTimeFormats", "g|G|d|D|f|F|yyyy-MM-dd HH:mm:ss|s|u");
                return formats.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        // User values set during this session; the settings-file writer is not rebuilt, so they are not saved to disk.
        private static readonly Dictionary<string, object> s_userValues = new Dictionary<string, object>();

        /// <summary>A user value: the one set in this session, else the user settings file's, else the default.</summary>
        public static T GetUserValue<T>(string group, string section, string setting, T defaultValue)
        {
            object value;
            lock (s_userValues)
            {
                if (s_userValues.TryGetValue(group + "/" + section + "/" + setting, out value))
                {
                    return (T)value;
                }
            }
            AppConfiguration user = AppConfiguration.GetUserConfiguration();
            return user == null ? defaultValue : user.GetValue<T>(group, section, setting, defaultValue);
        }

        /// <summary>The library file last chosen in a library dialog.</summary>
        public static string LastLibraryPath
        {
            get { return GetUserValue(Section, "Library", "LastLibraryPath", string.Empty); }
            set { SetUserValue(Section, "Library", "LastLibraryPath", value); }
        }

        /// <summary>The folder of the method last saved from a method dialog.</summary>
        public static string LastMethodFolder
        {
            get { return GetUserValue(Section, "Method", "LastMethodFolder", string.Empty); }
            set { SetUserValue(Section, "Method", "LastMethodFolder", value); }
        }

        /// <summary>The folder of the file last chosen in an export or save dialog.</summary>
        public static string LastFileFolder
        {
            get { return GetUserValue(Section, "File", "LastFileFolder", string.Empty); }
            set { SetUserValue(Section, "File", "LastFileFolder", value); }
        }

        /// <summary>The batch folder last opened.</summary>
        public static string LastBatchFolder
        {
            get { return GetUserValue(Section, "File", "LastBatchFolder", string.Empty); }
            set { SetUserValue(Section, "File", "LastBatchFolder", value); }
        }

        /// <summary>The retention-time calibration file last chosen.</summary>
        public static string LastRTCalibrationFile
        {
            get { return GetUserValue(Section, "Library", "LastRTCalibrationFile", string.Empty); }
            set { SetUserValue(Section, "Library", "LastRTCalibrationFile", value); }
        }

        public static string GetUserValue(string group, string section, string setting, string defaultValue)
        {
            return GetUserValue<string>(group, section, setting, defaultValue);
        }

        public static void SetUserValue<T>(string group, string section, string setting, T value)
        {
            lock (s_userValues)
            {
                s_userValues[group + "/" + section + "/" + setting] = value;
            }
        }
    }
}
