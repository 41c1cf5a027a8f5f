namespace CommandProcessorEx.Properties {
    // The module's settings: whether DDEINITIATE raises an error when no remoting server answers.
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GenerateErrorForNoCPNetRemotingConnection {
            get {
                return ((bool)(this["GenerateErrorForNoCPNetRemotingConnection"]));
            }
        }
    }
}
