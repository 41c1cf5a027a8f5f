namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.Properties {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to The data translator is not installed..
        /// </summary>
        internal static string ErrMsg_TranslatorNotInstalled {
            get {
                return ResourceManager.GetString("ErrMsg_TranslatorNotInstalled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The batch does not exist: {0}.
        /// </summary>
        internal static string Exp_BatchDoesNotExist {
            get {
                return ResourceManager.GetString("Exp_BatchDoesNotExist", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot add sample {0}: the acquisition has not finished..
        /// </summary>
        internal static string Exp_CannotAddSample_AcquisitionNotFinished {
            get {
                return ResourceManager.GetString("Exp_CannotAddSample_AcquisitionNotFinished", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot add sample {0}: failed to read file {1}..
        /// </summary>
        internal static string Exp_CannotAddSample_FailedToReadFile {
            get {
                return ResourceManager.GetString("Exp_CannotAddSample_FailedToReadFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot add sample {0}: file not found: {1}..
        /// </summary>
        internal static string Exp_CannotAddSample_FileNotFound {
            get {
                return ResourceManager.GetString("Exp_CannotAddSample_FileNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot read the batch information..
        /// </summary>
        internal static string Exp_CannotReadBatchInformation {
            get {
                return ResourceManager.GetString("Exp_CannotReadBatchInformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File already exists: {0}.
        /// </summary>
        internal static string Exp_FileAlreadyExists {
            get {
                return ResourceManager.GetString("Exp_FileAlreadyExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid token..
        /// </summary>
        internal static string Exp_InvalidToken {
            get {
                return ResourceManager.GetString("Exp_InvalidToken", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You do not have permission to run the command {0}. Required roles: {1}.
        /// </summary>
        internal static string Exp_Permission {
            get {
                return ResourceManager.GetString("Exp_Permission", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A reason is required..
        /// </summary>
        internal static string Exp_ReasonRequired {
            get {
                return ResourceManager.GetString("Exp_ReasonRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A valid user name and password are required..
        /// </summary>
        internal static string Exp_ValidUserNameAndPasswordRequired {
            get {
                return ResourceManager.GetString("Exp_ValidUserNameAndPasswordRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logged on as {0}.
        /// </summary>
        internal static string LogonInfo {
            get {
                return ResourceManager.GetString("LogonInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Converting {0}.
        /// </summary>
        internal static string Progress_Converting {
            get {
                return ResourceManager.GetString("Progress_Converting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unlock.
        /// </summary>
        internal static string Title_Unlock {
            get {
                return ResourceManager.GetString("Title_Unlock", resourceCulture);
            }
        }
    }
}
