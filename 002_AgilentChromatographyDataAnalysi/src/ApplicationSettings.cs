#region Using Directives

using System.Configuration;

#endregion

namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    /// <summary>
    /// The Application Settings. Also see ProjectSettings.
    /// </summary>
    internal class ApplicationSettings : Settings
    {
        /// <summary>
        /// The name of the Application Settings Section.
        /// </summary>
        private const string ApplicationSettingsSectionName = "ApplicationSettingsSection";
        /// <summary>
        /// Initializes a new instance of the ApplicationSettings class.
        /// </summary>
        /// <param name="configuration">The application configuration.</param>
        public ApplicationSettings(Configuration configuration)
            : base(configuration, ApplicationSettingsSectionName)
        {
        }
    }
}
