namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    using System;

    /// <summary>The exception texts of the commands of this assembly (QuantAppCmd).</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExceptionMessages {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ExceptionMessages() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.ExceptionMessages", typeof(ExceptionMessages).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to The command {0} cannot be run from a script.</summary>
        internal static string CommandNotSupportedWhileScripting {
            get {
                return ResourceManager.GetString("CommandNotSupportedWhileScripting", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to No sample of the batch has unmodified integration parameters for compound {0}.</summary>
        internal static string FailedToFindUnmodifiedIntegrationMethod {
            get {
                return ResourceManager.GetString("FailedToFindUnmodifiedIntegrationMethod", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The method could not be imported from the batch.</summary>
        internal static string FailedToImportMethodFromBatch {
            get {
                return ResourceManager.GetString("FailedToImportMethodFromBatch", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The peak could not be selected.</summary>
        internal static string ManualPeakSelectionFailed {
            get {
                return ResourceManager.GetString("ManualPeakSelectionFailed", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Manual integration of qualifier {0} of compound {1} in sample {2} failed.</summary>
        internal static string QualifierManualIntegrationFailed {
            get {
                return ResourceManager.GetString("QualifierManualIntegrationFailed", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Manual integration of compound {0} in sample {1} failed.</summary>
        internal static string QuantifierManualIntegrationFailed {
            get {
                return ResourceManager.GetString("QuantifierManualIntegrationFailed", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The peak could not be zeroed out.</summary>
        internal static string ZeroOutPeakFailed {
            get {
                return ResourceManager.GetString("ZeroOutPeakFailed", resourceCulture);
            }
        }
    }
}
