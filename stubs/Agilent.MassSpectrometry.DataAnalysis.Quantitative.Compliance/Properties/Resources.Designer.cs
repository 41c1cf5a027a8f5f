// Stands in for the quantitative compliance assembly's public resources: the logon messages its callers show.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Properties {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logon is not required; no user name may be given..
        /// </summary>
        public static string ErrMsg_LogonNotRequired {
            get {
                return ResourceManager.GetString("ErrMsg_LogonNotRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The logon of {0} was refused..
        /// </summary>
        public static string ErrMsg_LogonRefused {
            get {
                return ResourceManager.GetString("ErrMsg_LogonRefused", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logon is required..
        /// </summary>
        public static string ErrMsg_LogonRequired {
            get {
                return ResourceManager.GetString("ErrMsg_LogonRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close the application?.
        /// </summary>
        public static string Prompt_CloseApplication {
            get {
                return ResourceManager.GetString("Prompt_CloseApplication", resourceCulture);
            }
        }
    
        /// <summary>
        ///   Looks up a localized string similar to Quantitative Analysis.
        /// </summary>
        public static string Compliance_AppName_Quant {
            get {
                return ResourceManager.GetString("Compliance_AppName_Quant", resourceCulture);
            }
        }
    }
}
