namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Properties {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Nachschlagen lokalisierter Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von einem StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comparison object is of type {0}, while target object is of type {1}. Types have to be equal..
        /// </summary>
        internal static string Error_CannotCompareObjectOfType {
            get {
                return ResourceManager.GetString("Error_CannotCompareObjectOfType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The property YValues must not be null..
        /// </summary>
        internal static string Error_EquidistantMissingYValue {
            get {
                return ResourceManager.GetString("Error_EquidistantMissingYValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The property XNonEquidistantValues must not be null..
        /// </summary>
        internal static string Error_MissingNonEquidistantXValues {
            get {
                return ResourceManager.GetString("Error_MissingNonEquidistantXValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The property YNonEquidistantValues must not be null..
        /// </summary>
        internal static string Error_MissingNonEquidistantYValues {
            get {
                return ResourceManager.GetString("Error_MissingNonEquidistantYValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of X-values for non-equidistant data (NonEquidistantDataCount) must be equal to the number of Y-values (NonEquidistantDataCount)..
        /// </summary>
        internal static string Error_NonEquidistantDataNumberOfXAndYMustBeEqual {
            get {
                return ResourceManager.GetString("Error_NonEquidistantDataNumberOfXAndYMustBeEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter {0} must be a positive value..
        /// </summary>
        internal static string FloatingPointOperations_CheckPositivePrecision {
            get {
                return ResourceManager.GetString("FloatingPointOperations_CheckPositivePrecision", resourceCulture);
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
        ///   Looks up a localized string similar to The name defining a ChannelInfo must not be null or empty..
        /// </summary>
        internal static string SignalInfo_Error_NoName {
            get {
                return ResourceManager.GetString("SignalInfo_Error_NoName", resourceCulture);
            }
        }
    }
}
