/*
 * Exposes one shared, synchronized settings instance through Default, with a single read-only
 * flag.
 */
namespace VelriLix.Properties {
    // The assembly's settings: whether a parameter-type mismatch names the full .NET type.
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// An application-scoped setting has only a getter; the default text "False" is read as a
        /// bool.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ParameterMismatchShowFullTypeName {
            get {
                return ((bool)(this["ParameterMismatchShowFullTypeName"]));
            }
        }
    }
}
