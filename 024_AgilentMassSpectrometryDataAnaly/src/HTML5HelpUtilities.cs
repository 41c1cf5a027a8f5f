/*
 * Turns help topic identifiers into file paths under an HTML5 help folder. The static constructor
 * reads the enabled flag, the base folder and the application folder from app config, using the
 * constants as defaults. It then fixes the help directory once as base\locale\app. A caller can
 * pass a relative topic path to GetHelpUrl, an enum value to GetHelpUrlFromHelpTopicEnum, or a
 * topic string that TopicIdConverter first maps to an enum value. Every route ends in GetHelpUrl,
 * and an empty string means no path could be built.
 */
using System;
using System.Globalization;
using System.IO;
using Agilent.TechnicalApplications.Common;
using Agilent.MassSpectrometry.DataAnalysis.Core;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public sealed class HTML5HelpUtilities
    {
        public const string HTML5HelpKeyName       = "HTML5_Help_Enabled";
        public const bool   HTML5HelpDefault       = false;

        public const string HTML5HelpBaseFolderKeyName = "HTML5_Help_BaseFolder";
        public const string HTML5HelpBaseFolderDefault = "C:\\Program Files (x86)\\Agilent Technologies\\MassHunter Help";

        public const string HTML5HelpAppFolderKeyName = "HTML5_Help_AppFolder";
        public const string HTML5HelpAppFolderDefault = "BioConfirm";

        /// <summary>
        /// Maps a topic string to the object handed to BaseUtilities.GetEnumString. With no
        /// converter set, GetHelpUrlFromTopicString returns an empty string.
        /// </summary>
        public delegate object HelpTopicDelegate(string topicString);

        public static bool Enabled { get; private set; }

        // Caller from each application must set this proper value if HTML5 help is enabled
        public static HelpTopicDelegate TopicIdConverter { get; set; }

        public static string GetHelpUrl(string topicUrl)
        {
            if (string.IsNullOrEmpty(topicUrl))
                return string.Empty;

            // Forward slashes become backslashes, so a URL-style topic such as "a/b.htm" joins as
            // "a\b.htm" under the help directory.
            string path = topicUrl.Contains("/") ? topicUrl.Replace("/", "\\") : topicUrl;

            return Path.Combine(s_baseHelpDirectory, path);
        }

        public static string GetHelpUrlFromHelpTopicEnum(object helpID)
        {
            var converted = BaseUtilities.GetEnumString(helpID, true);

            return (!string.IsNullOrEmpty(converted) ? GetHelpUrl(converted) : string.Empty);
        }

        public static string GetHelpUrlFromTopicString(string helpID)
        {
            if (TopicIdConverter != null)
            {
                object helpTopicID = TopicIdConverter(helpID);

                return GetHelpUrlFromHelpTopicEnum(helpTopicID);
            }

            return string.Empty;
        }

        static string s_baseFolder;
        static string s_appFolder;
        static string s_baseHelpDirectory;

        static HTML5HelpUtilities()
        {
            Enabled = BaseUtilities.GetAppConfigSetting<bool>(HTML5HelpKeyName, HTML5HelpDefault);

            s_baseFolder = BaseUtilities.GetAppConfigSetting<string>(HTML5HelpBaseFolderKeyName, HTML5HelpBaseFolderDefault);
            s_appFolder = BaseUtilities.GetAppConfigSetting<string>(HTML5HelpAppFolderKeyName, HTML5HelpAppFolderDefault);
            // Must run after both folder fields are set, since GetHelpFolder combines them.
            s_baseHelpDirectory = GetHelpFolder();
        }

        static string GetHelpFolder()
        {
            //
            // computes the path to the HTML5 help files 
            //
            var helpFolder = LocaleToUse();

            return Path.Combine(s_baseFolder, helpFolder, s_appFolder);
        }

        static string LocaleToUse()
        {
            // For Bioconfirm and Sequence Manager, return English always
            if (AppFeatureConfig.IsBioconfirm() || AppFeatureConfig.IsSequenceManager())
                return "en";

            // Only English, Japanese and Chinese folders are used. Any other UI language, say "de"
            // from de-DE, falls back to "en".
            string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.Trim();

            // Note: 'roll back' to the two letter language to pick up the culture-independent
            //       version of the folder (e.g.: 'en-US' rolls back to 'en', etc.)
            //
            if (language == "en" || language == "ja" || language == "zh")
                return language;

            return "en";
        }

    }
}
