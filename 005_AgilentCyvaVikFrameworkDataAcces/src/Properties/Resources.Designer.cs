namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Properties {

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Properties.Resources", typeof(Resources).Assembly);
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

        /// <summary>
        ///   Looks up a localized string similar to The peak associated with the peak reference {0} was not found..
        /// </summary>
        internal static string Error_AssociatedPeakForPeakReferenceNotFound {
            get {
                return ResourceManager.GetString("Error_AssociatedPeakForPeakReferenceNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The item type of the custom field is not supported..
        /// </summary>
        internal static string Error_CustomFieldItemTypeNotSupported {
            get {
                return ResourceManager.GetString("Error_CustomFieldItemTypeNotSupported", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The injection measurement data {0} was not found..
        /// </summary>
        internal static string Error_InjectionMeasDataNotFound {
            get {
                return ResourceManager.GetString("Error_InjectionMeasDataNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The injection result {0} was not found..
        /// </summary>
        internal static string Error_InjectionResultNotFound {
            get {
                return ResourceManager.GetString("Error_InjectionResultNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to null.
        /// </summary>
        internal static string NullValue {
            get {
                return ResourceManager.GetString("NullValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ms.
        /// </summary>
        internal static string TimeUnit_Milliseconds {
            get {
                return ResourceManager.GetString("TimeUnit_Milliseconds", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to min.
        /// </summary>
        internal static string TimeUnit_Minutes {
            get {
                return ResourceManager.GetString("TimeUnit_Minutes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to s.
        /// </summary>
        internal static string TimeUnit_Seconds {
            get {
                return ResourceManager.GetString("TimeUnit_Seconds", resourceCulture);
            }
        }
    }
}
