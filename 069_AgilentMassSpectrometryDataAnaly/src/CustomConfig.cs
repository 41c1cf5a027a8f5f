/*
 * Exposes the CustomExpressions section of the AppLogic group in local configuration as four
 * static properties. Each getter calls AppLogicConfiguration.GetLocalValue on every access, so
 * nothing is cached, and each falls back to its constant default when no local configuration is
 * available.
 */
using System.Diagnostics;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Custom Expressions configuration settings
	/// </summary>
	public class CustomConfig
	{
		#region Constants
		private const string GroupName = "AppLogic";
		private const string SectionName = "CustomExpressions";

		private const string DEFAULT_COMPONENT_CONFIG_FILE = "component.config.xml";
		private const string DEFAULT_ASSEMBLY_NAME = "CustomExpressions.dll";
		private const string DEFAULT_SCRIPT_FILE = "";
		private const bool DEFAULT_DEBUG_SCRIPT = false;

		class SettingName
		{
			/// <summary>"ComponentConfigFile"</summary>
			public const string ComponentConfigFile = "ComponentConfigFile";
			/// <summary>"AssemblyName"</summary>
			public const string AssemblyName = "AssemblyName";
			/// <summary>"ScriptFile"</summary>
			public const string ScriptFile = "ScriptFile";
			/// <summary>"DebugScript"</summary>
			public const string DebugScript = "DebugScript";
		}
		#endregion
		/// <summary>
		/// Component config file name
		/// </summary>
		public static string ComponentConfigFile
		{
			get
			{
				// The string default selects the string overload of GetLocalValue, which reads the
				// setting through GetValue<string>.
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.ComponentConfigFile, DEFAULT_COMPONENT_CONFIG_FILE);
			}
		}

		/// <summary>
		/// Assembly name name
		/// </summary>
		public static string AssemblyName
		{
			get
			{	
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.AssemblyName, DEFAULT_ASSEMBLY_NAME);		
			}
		}

		/// <summary>
		/// Script file name
		/// </summary>
		public static string ScriptFile
		{
			get
			{	
				// The default is an empty string rather than null, so without configuration
				// callers still get a non-null string.
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.ScriptFile, DEFAULT_SCRIPT_FILE);		
			}
		}

		/// <summary>
		/// Debug script flag
		/// </summary>
		public static bool DebugScript
		{	
			get
			{
				// Because the default constant is bool, the bool overload is chosen and the value
				// is read as GetValue<bool>.
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.DebugScript, DEFAULT_DEBUG_SCRIPT );		
			}
		}

	}
}
