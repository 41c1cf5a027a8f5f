using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Licensing Config configuration settings
	/// </summary>
	public static class LicensingConfig
	{
		private const string GroupName = "AppLogic";
		private const string SectionName = "Licensing";

		private static class SettingName
		{
			/// <summary>"DefaultLicenseHost"</summary>
			public const string DefaultLicenseHost = "DefaultLicenseHost";
		}
		/// <summary>
		/// Return the default license host from appconfig
		/// </summary>
		public static string DefaultLicenseHost
		{
			// There is no built-in host. The result is null when the setting or the configuration
			// is missing, so callers must handle null.
			get
			{	
				// The null default binds to the string overload of GetLocalValue, the only
				// overload whose default can be null.
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.DefaultLicenseHost, null);		
			}
		}
	}

}
