namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.Properties
{
	/// <summary>
	/// User settings of this assembly: the folder Mol files were last exported to.
	/// </summary>
	internal sealed class Settings : System.Configuration.ApplicationSettingsBase
	{
		private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("")]
		public string PreviousExportLocation
		{
			get { return (string)this["PreviousExportLocation"]; }
			set { this["PreviousExportLocation"] = value; }
		}
	}
}
