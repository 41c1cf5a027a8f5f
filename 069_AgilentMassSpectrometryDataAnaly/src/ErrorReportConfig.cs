/*
 * Reads two flags and one string from the ErrorReporting section of the AppLogic group in local
 * configuration, looking each up afresh on every property access and returning its constant
 * default when no local configuration is available.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Error report configuration settings
	/// </summary>
	public class ErrorReportConfig
	{
		#region Constants
		private const string GroupName = "AppLogic";
		private const string SectionName = "ErrorReporting";

		/// <summary>
		/// With these defaults, a machine without local configuration reports errors but does not
		/// dump the log on a normal exit.
		/// </summary>
		private const bool DEFAULT_ERROR_REPORTING_ENABLED = true;
		private const bool DEFAULT_DUMP_LOG_ON_NORMAL_EXIT = false;
		private const string DEFAULT_EMAIL_ADDRESS = @"error_report@quantlab.example";

		class SettingName
		{
			/// <summary>"ErrorReportingEnabled"</summary>
			public const string ErrorReportingEnabled = "ErrorReportingEnabled";
			/// <summary>"DumpLogOnNormalExit"</summary>
			public const string DumpLogOnNormalExit = "DumpLogOnNormalExit";
			/// <summary>"EmailAddress"</summary>
			public const string EmailAddress = "EmailAddress";
		}
		#endregion

		/// <summary>
		/// Enable error reporting flag
		/// </summary>
		public static bool ErrorReportingEnabled
		{	
			get
			{
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.ErrorReportingEnabled, DEFAULT_ERROR_REPORTING_ENABLED );		
			}
		}

		/// <summary>
		/// Dump log on exit flag
		/// </summary>
		public static bool DumpLogOnNormalExit
		{	
			get
			{
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.DumpLogOnNormalExit, DEFAULT_DUMP_LOG_ON_NORMAL_EXIT );		
			}
		}

		/// <summary>
		/// Email address string
		/// </summary>
		public static string EmailAddress
		{	
			get
			{
				// The string default selects the string overload, so the value is read as
				// GetValue<string>.
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.EmailAddress, DEFAULT_EMAIL_ADDRESS );		
			}
		}
	}
}
