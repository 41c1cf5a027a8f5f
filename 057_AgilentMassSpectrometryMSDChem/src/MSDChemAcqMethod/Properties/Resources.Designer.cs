namespace MSDChemAcqMethod.Properties {
    // The assembly's strongly typed resources (Resources.resx).
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MSDChemAcqMethod.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string IDS_FILE_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("IDS_FILE_DOES_NOT_EXIST", null);
            }
        }
    }
}
