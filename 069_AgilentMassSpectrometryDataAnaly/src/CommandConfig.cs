/*
 * Produces the command assembly names by merging a built-in comma-separated default list with the
 * comma-separated CommandAssemblies setting from the AppLogic group's Command section in local
 * configuration. Both lists feed one HashSet, so a name that appears in both lists, or twice in
 * one, is returned once.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Command configuration group settings.
    /// </summary>
    public sealed class CommandConfig
    {
        #region Constants
        private const string GroupName = "AppLogic";
        private const string SectionName = "Command";

		/// <summary>
		/// These four names are included whatever the setting holds.
		/// </summary>
		private const string DEFAULT_COMMAND_ASSEMBLIES =
            "AppCommandContext,QuantAppCmd,QuantReport,QuantUIUtils";
		#endregion

        private CommandConfig()
        {
        }

        /// <summary>
        /// String list of unique command assembly names
        /// </summary>
        public static string[] GetCommandAssemblyNames()
        {
            // Without a local configuration the setting stays null and only the default names are
            // returned.
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
			string strAssemblyNamesFromSettings = null;
			if(config != null)
				strAssemblyNamesFromSettings = config.GetString( 
                    CommandConfig.GroupName, CommandConfig.SectionName,
					CommandConfig.SettingName.CommandAssemblies );
            // The set compares names exactly and case-sensitively, and Split does not trim, so a
            // setting of "QuantReport, Extra" treats QuantReport as a duplicate but adds " Extra"
            // with its leading space.
            HashSet<string> dStack = new HashSet<string>();
            string[] astrAssemblyNames = DEFAULT_COMMAND_ASSEMBLIES.Split(',');
            if (astrAssemblyNames != null)
            {
                foreach (string t in astrAssemblyNames)
                {
                    if (!dStack.Contains(t))
                    {
                        dStack.Add(t);
                    }
                }
            }
            if (!string.IsNullOrEmpty(strAssemblyNamesFromSettings))
            {
                // A setting such as "A,,B" also adds an empty name to the result.
                astrAssemblyNames = strAssemblyNamesFromSettings.Split(',');
                if (astrAssemblyNames != null)
                {
                    foreach (string t in astrAssemblyNames)
                    {
                        if (!dStack.Contains(t))
                        {
                            dStack.Add(t);
                        }
                    }
                }
            }
            List<string> lstAssyNames = new List<string>(dStack);

            return lstAssyNames.ToArray();
        }

        #region Classes
        /// <summary>Names of configuration settings</summary>
        private sealed class SettingName
        {
            /// <summary>
            /// Command Context Assemblies
            /// </summary>
            public const string CommandAssemblies = "CommandAssemblies";

            private SettingName()
            {
            }
        }
        #endregion
    }
}
