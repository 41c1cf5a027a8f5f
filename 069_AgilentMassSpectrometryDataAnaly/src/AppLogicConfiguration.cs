#define TRACE

using System;
using System.Diagnostics;
using System.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;



namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Configuration file utilities.
	/// </summary>
	public partial class AppLogicConfiguration
	{
		/// <summary>Categories for tracing and app log</summary>
		const string CatBase = "AppLogicConfiguration";
		/// <summary>Catagory for errors</summary>
		const string CatError = "[ERROR] AppLogicConfiguration";
		/// <summary>Catagory for warnings</summary>
		const string CatWarning = "[WARNING] AppLogicConfiguration";

		/// <summary>
		/// The settings group name.
		/// </summary>
		/// <remarks>
		/// This constant can be used by the <see cref="GetLocalValue"/> and <see cref="GetUserValue"/>  
		/// methods to access <b>User</b> and <b>Local</b> group specific section handlers. 
		/// The constant matches the name specified in the Settings.config files.
		/// </remarks>
		public const string GroupName = "AppLogic";

		/// <summary>
		/// Indicates if the analysis flavor is related to a tandem (MS/MS) capable mass spectrometer
		/// </summary>
		/// <returns>True for Triple Quad and QTOF, False otherwise</returns>
		public static bool TandemMassSpec {
			// Only the first user argument counts, because index 0 of GetCommandLineArgs is the
			// program itself. With no argument at all the result is false. The value is not
			// cached, so every call reads the command line again.
			get {
				string[] arguments = System.Environment.GetCommandLineArgs();
				// The match is a case-insensitive substring test, so "qqq", "MyQQQ" and "QTOF_x"
				// all count as tandem.
				bool tandemMassSpec = (arguments.Length > 1) &&
					((arguments[1].ToUpper().Contains("QQQ") ||
					  (arguments[1].ToUpper().Contains("QTOF"))));
				return tandemMassSpec;
			}
		}

		/// <summary>
		/// Indicates high mass accuracy (HMA) mass spec
		/// </summary>
		/// <returns>True for all TOF and QTOF, False for all other mass specs</returns>
		public static bool HighMassAccuracy {
			// A substring test on "TOF" is also true for "QTOF", so a QTOF argument is both tandem
			// and high mass accuracy. For example, "qtof" gives true for both properties and "QQQ"
			// only for TandemMassSpec.
			get {
				string[] arguments = System.Environment.GetCommandLineArgs();
				bool highMassAccuracy = (arguments.Length > 1) &&
					 arguments[1].ToUpper().Contains("TOF");
				return highMassAccuracy;
			}
		}

		/// <summary>
		/// This is the same substring rule as the other flavor flags. These flags are not
		/// exclusive, so an argument containing both "GC" and "LC" makes both properties true.
		/// </summary>
		public static bool IsGCFlavor {
			get {
				string[] arguments = System.Environment.GetCommandLineArgs();
				bool isGCFlavor = (arguments.Length > 1) &&
					 arguments[1].ToUpper().Contains("GC");
				return isGCFlavor;
			}
		}
		/// <summary>
		/// The match is case-insensitive on "LC" anywhere in the first user argument. It is false
		/// when no argument is given.
		/// </summary>
		public static bool IsLCFlavor {
			get {
				string[] arguments = System.Environment.GetCommandLineArgs();
				bool isLCFlavor = (arguments.Length > 1) &&
					 arguments[1].ToUpper().Contains("LC");
				return isLCFlavor; 
			}
		}

		#region Getters



		/// <summary>
		/// Gets the Int16 value.
		/// </summary>
		public static short GetLocalValue(string group, string section, string setting, short defaultValue)
		{
			// The overload is picked by the static type of defaultValue, and that type also fixes
			// the type requested from GetValue. A missing local configuration never throws here;
			// the caller simply gets its default back.
			AppConfiguration localConfiguration = AppConfiguration.GetLocalConfiguration();

			if (localConfiguration == null)
			{
				return defaultValue;
			}

			return localConfiguration.GetValue<short>(group, section, setting, defaultValue);
		}

		/// <summary>
		/// Gets the Int16 value.
		/// </summary>
		public static short GetUserValue(string group, string section, string setting, short defaultValue)
		{
			// This reads the per-user configuration rather than the local one. Apart from that it
			// follows the same rule: with no configuration, the default comes back unchanged.
			AppConfiguration userConfiguration = AppConfiguration.GetUserConfiguration();

			if (userConfiguration == null)
			{
				return defaultValue;
			}

			return userConfiguration.GetValue<short>(group, section, setting, defaultValue);
		}

		/// <summary>
		/// Gets the Int64 value.
		/// </summary>
		public static long GetLocalValue(string group, string section, string setting, long defaultValue)
		{
			AppConfiguration localConfiguration = AppConfiguration.GetLocalConfiguration();

			if (localConfiguration == null)
			{
				return defaultValue;
			}

			return localConfiguration.GetValue<long>(group, section, setting, defaultValue);
		}

		/// <summary>
		/// Gets the Int64 value.
		/// </summary>
		public static long GetUserValue(string group, string section, string setting, long defaultValue)
		{
			AppConfiguration userConfiguration = AppConfiguration.GetUserConfiguration();

			if (userConfiguration == null)
			{
				return defaultValue;
			}

			return userConfiguration.GetValue<long>(group, section, setting, defaultValue);
		}

		/// <summary>
		/// Gets the double value.
		/// </summary>
		public static double GetLocalValue(string group, string section, string setting, double defaultValue)
		{
			AppConfiguration localConfiguration = AppConfiguration.GetLocalConfiguration();

			if (localConfiguration == null)
			{
				return defaultValue;
			}

			return localConfiguration.GetValue<double>(group, section, setting, defaultValue);
		}

		/// <summary>
		/// Gets the double value.
		/// </summary>
		public static double GetUserValue(string group, string section, string setting, double defaultValue)
		{
			AppConfiguration userConfiguration = AppConfiguration.GetUserConfiguration();

			if (userConfiguration == null)
			{
				return defaultValue;
			}

			return userConfiguration.GetValue<double>(group, section, setting, defaultValue);
		}

		/// <summary>
		/// Gets the bool value.
		/// </summary>
		public static bool GetLocalValue(string group, string section, string setting, bool defaultValue)
		{
			AppConfiguration localConfiguration = AppConfiguration.GetLocalConfiguration();

			if (localConfiguration == null)
			{
				return defaultValue;
			}

			return localConfiguration.GetValue<bool>(group, section, setting, defaultValue);
		}

		/// <summary>
		/// Gets the bool value.
		/// </summary>
		public static bool GetUserValue(string group, string section, string setting, bool defaultValue)
		{
			AppConfiguration userConfiguration = AppConfiguration.GetUserConfiguration();

			if (userConfiguration == null)
			{
				return defaultValue;
			}

			return userConfiguration.GetValue<bool>(group, section, setting, defaultValue);
		}

		/// <summary>
		/// Gets the string value.
		/// </summary>
		public static string GetLocalValue(string group, string section, string setting, string defaultValue)
		{
			// String settings also come through this overload when the default is the literal
			// null. Among the overloads, string is the only reference type, so null cannot bind to
			// any of the others.
			AppConfiguration localConfiguration = AppConfiguration.GetLocalConfiguration();

			if (localConfiguration == null)
			{
				return defaultValue;
			}

			return localConfiguration.GetValue<string>(group, section, setting, defaultValue);
		}

		/// <summary>
		/// Gets the string value.
		/// </summary>
		public static string GetUserValue(string group, string section, string setting, string defaultValue)
		{
			AppConfiguration userConfiguration = AppConfiguration.GetUserConfiguration();

			if (userConfiguration == null)
			{
				return defaultValue;
			}

			return userConfiguration.GetValue<string>(group, section, setting, defaultValue);
		}

		/// <summary>
		/// Gets a string from a user file for fine grain control over how the settings
		/// are applied
		/// </summary>
		public static string GetUserStringFromFile(string fileNameSetting, string defaultValue)
		{
			// The default is returned whenever the file cannot be opened or read. Any exception is
			// caught and written to the trace as a warning, and nothing is rethrown to the caller.
			string lines = defaultValue;
			TextReader tr = null; 
			try {
				// The argument is used directly as the file path, whatever its parameter name
				// suggests. The whole file is returned as one string, line breaks included.
				tr = new StreamReader(fileNameSetting);
				lines = tr.ReadToEnd();
			}
			catch (Exception ex) {
				Trace.WriteLineIf(ts.TraceWarning, 
					string.Format(CultureInfo.InvariantCulture, 
						"Failed to load user configuration data file {0}\r\n{1}",
                       fileNameSetting, ex), CatWarning);
			}
			finally {
				// Closing in finally releases the file even when ReadToEnd throws partway through.
				// The null check covers the case where the constructor itself failed.
				if (tr != null) tr.Close();
			}

			return lines;
		}
		#endregion Getters


	}
}
