namespace Gcf7890.Properties {
    // The assembly's strongly typed resources (Resources.resx).
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Gcf7890.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ERR_CP_NULL_PARAM {
            get {
                return ResourceManager.GetString("ERR_CP_NULL_PARAM", resourceCulture);
            }
        }

        internal static string ERR_FILE_CODE_MISMATCH {
            get {
                return ResourceManager.GetString("ERR_FILE_CODE_MISMATCH", resourceCulture);
            }
        }

        internal static string ERR_NOT_IMPLEMENTED {
            get {
                return ResourceManager.GetString("ERR_NOT_IMPLEMENTED", resourceCulture);
            }
        }

        internal static string ERR_SIGNAL_ID {
            get {
                return ResourceManager.GetString("ERR_SIGNAL_ID", resourceCulture);
            }
        }

        internal static string IDS_7890_FILE_ID {
            get {
                return ResourceManager.GetString("IDS_7890_FILE_ID", resourceCulture);
            }
        }

        internal static string IDS_7890_NEW_FILE {
            get {
                return ResourceManager.GetString("IDS_7890_NEW_FILE", resourceCulture);
            }
        }

        internal static string IDS_ERR_FCOMMON_DATAFILE {
            get {
                return ResourceManager.GetString("IDS_ERR_FCOMMON_DATAFILE", resourceCulture);
            }
        }

        internal static string IDS_ERR_INVALID_FILE {
            get {
                return ResourceManager.GetString("IDS_ERR_INVALID_FILE", resourceCulture);
            }
        }

        internal static string IDS_MS_TIC_DESCRIPTION {
            get {
                return ResourceManager.GetString("IDS_MS_TIC_DESCRIPTION", resourceCulture);
            }
        }
    }
}
