/*
 * An application-scoped setting that holds the instrument component count, read through the one
 * shared Default instance; when no value is configured it reads 1.
 */
namespace Gcf_aia.Properties {
    // The plug-in's settings: the instrument component count written into an AIA file.
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int NumberOfInstruments {
            get {
                return ((int)(this["NumberOfInstruments"]));
            }
        }
    }
}
