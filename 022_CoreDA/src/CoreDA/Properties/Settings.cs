/*
 * Four user-scoped integers are kept under string keys in the ApplicationSettingsBase indexer and
 * reached through one shared instance. Each getter casts the stored object back to int.
 */
namespace CoreDA.Properties {
    // The module's settings: the edges of the SIM group table dialog, kept from its last OK.
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Created once, when the type is first used. Synchronized wraps it so that reads and
        /// writes from several threads are serialized on the one instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// User scope gives each user a separate stored value. A user who has none gets the
        /// attribute text, "100" here, parsed as an int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int SIMGroupTableTop {
            // The indexer key must match the property name exactly, or the settings base finds no
            // property to read.
            get { return ((int)(this["SIMGroupTableTop"])); }
            set { this["SIMGroupTableTop"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int SIMGroupTableLeft {
            get { return ((int)(this["SIMGroupTableLeft"])); }
            set { this["SIMGroupTableLeft"] = value; }
        }

        /// <summary>
        /// With the default edges the dialog spans 860 − 100 = 760 units wide and 560 − 100 = 460
        /// high.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("560")]
        public int SIMGroupTableBottom {
            get { return ((int)(this["SIMGroupTableBottom"])); }
            set { this["SIMGroupTableBottom"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("860")]
        public int SIMGroupTableRight {
            get { return ((int)(this["SIMGroupTableRight"])); }
            set { this["SIMGroupTableRight"] = value; }
        }
    }
}
