namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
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
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Continuing Calibration.</summary>
        internal static string Alternate_CC_Sample_Type_String {
            get {
                return ResourceManager.GetString("Alternate_CC_Sample_Type_String", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Quality Control.</summary>
        internal static string Alternate_QC_Sample_Type_String {
            get {
                return ResourceManager.GetString("Alternate_QC_Sample_Type_String", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Another command is running..</summary>
        internal static string ErrMsg_AnotherCommandIsRunning {
            get {
                return ResourceManager.GetString("ErrMsg_AnotherCommandIsRunning", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The batch was opened read-only..</summary>
        internal static string ErrMsg_BatchWasOpenedAsReadOnly {
            get {
                return ResourceManager.GetString("ErrMsg_BatchWasOpenedAsReadOnly", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to A compound cannot have more than {0} qualifiers..</summary>
        internal static string ErrMsg_TooManyQualifiers {
            get {
                return ResourceManager.GetString("ErrMsg_TooManyQualifiers", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The batch file name contains an invalid character..</summary>
        internal static string Exp_BatchFileContainsInvalidCharacter {
            get {
                return ResourceManager.GetString("Exp_BatchFileContainsInvalidCharacter", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The column &#x27;{0}&#x27; cannot be changed..</summary>
        internal static string Exp_ColumnCannotBeChanged {
            get {
                return ResourceManager.GetString("Exp_ColumnCannotBeChanged", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The file &#x27;{0}&#x27; already exists..</summary>
        internal static string Exp_FileAlreadyExists {
            get {
                return ResourceManager.GetString("Exp_FileAlreadyExists", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The method file has been changed outside the application: its hash code does not match..</summary>
        internal static string Exp_MethodFileHashError {
            get {
                return ResourceManager.GetString("Exp_MethodFileHashError", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Adding sample {0}....</summary>
        internal static string Progress_AddingSample {
            get {
                return ResourceManager.GetString("Progress_AddingSample", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Loading batch file....</summary>
        internal static string Progress_LoadingBatchFile {
            get {
                return ResourceManager.GetString("Progress_LoadingBatchFile", resourceCulture);
            }
        }
    }
}
