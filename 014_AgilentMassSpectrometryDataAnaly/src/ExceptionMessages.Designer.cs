namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    using System;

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

        /// <summary>Looks up a localized string similar to Adding a row is not supported for this table..</summary>
        internal static string AddingRowNotSupported {
            get {
                return ResourceManager.GetString("AddingRowNotSupported", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The batch file already exists..</summary>
        internal static string BatchFileAlreadyExists {
            get {
                return ResourceManager.GetString("BatchFileAlreadyExists", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The batch was not found..</summary>
        internal static string BatchNotFound {
            get {
                return ResourceManager.GetString("BatchNotFound", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The calibration level was not found..</summary>
        internal static string CalibrationNotFound {
            get {
                return ResourceManager.GetString("CalibrationNotFound", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The row cannot be changed..</summary>
        internal static string CannotChangeRow {
            get {
                return ResourceManager.GetString("CannotChangeRow", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The batch cannot be saved: it is locked by an electronic signature..</summary>
        internal static string CannotSaveAnalysisIsLockedByESignature {
            get {
                return ResourceManager.GetString("CannotSaveAnalysisIsLockedByESignature", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Failed to access the sample data..</summary>
        internal static string DataAccessFailed {
            get {
                return ResourceManager.GetString("DataAccessFailed", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Failed to read the binary batch file..</summary>
        internal static string FailedReadBinaryBatchFile {
            get {
                return ResourceManager.GetString("FailedReadBinaryBatchFile", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Failed to add samples from the worklist:.</summary>
        internal static string FailedToAddSamplesFromWorklist {
            get {
                return ResourceManager.GetString("FailedToAddSamplesFromWorklist", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Failed to find a fixed Y scale for the chromatogram..</summary>
        internal static string FailedToFindFixedYScale {
            get {
                return ResourceManager.GetString("FailedToFindFixedYScale", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Failed to import the sample from sample_info.xml..</summary>
        internal static string FailedToImportSampleFromSampleInfoXml {
            get {
                return ResourceManager.GetString("FailedToImportSampleFromSampleInfoXml", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Failed to import the sample from the sequence..</summary>
        internal static string FailedToImportSampleFromSequence {
            get {
                return ResourceManager.GetString("FailedToImportSampleFromSequence", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Failed to import the sample from the worklist..</summary>
        internal static string FailedToImportSampleFromWorklist {
            get {
                return ResourceManager.GetString("FailedToImportSampleFromWorklist", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Failed to open the batch file..</summary>
        internal static string FailedToOpenBatchFile {
            get {
                return ResourceManager.GetString("FailedToOpenBatchFile", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Failed to open the method file..</summary>
        internal static string FailedToOpenMethodFile {
            get {
                return ResourceManager.GetString("FailedToOpenMethodFile", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Failed to set batch attribute &#x27;{0}&#x27; to &#x27;{1}&#x27;: {2}.</summary>
        internal static string FailedToSetBatchAttribute {
            get {
                return ResourceManager.GetString("FailedToSetBatchAttribute", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The file has been changed outside the application: its hash code does not match..</summary>
        internal static string HashcodeMismatch {
            get {
                return ResourceManager.GetString("HashcodeMismatch", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to An I/O error occurred while reading the binary batch file..</summary>
        internal static string IOErrorReadBinaryBatchFile {
            get {
                return ResourceManager.GetString("IOErrorReadBinaryBatchFile", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The schema version {0} is not compatible with version {1}..</summary>
        internal static string IncompatibleSchemaVersions {
            get {
                return ResourceManager.GetString("IncompatibleSchemaVersions", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The file type is not valid..</summary>
        internal static string InvalidFileType {
            get {
                return ResourceManager.GetString("InvalidFileType", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The folder is not a valid sample data folder: .</summary>
        internal static string InvalidMHData {
            get {
                return ResourceManager.GetString("InvalidMHData", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The data schema version {0} is not valid for application schema version {1}..</summary>
        internal static string InvalidSchemaVersion {
            get {
                return ResourceManager.GetString("InvalidSchemaVersion", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Invalid worklist {0}: element &#x27;{1}&#x27; not found under &#x27;{2}&#x27;..</summary>
        internal static string InvalidWorklist_ElementNotFound {
            get {
                return ResourceManager.GetString("InvalidWorklist_ElementNotFound", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The method data was not found..</summary>
        internal static string MethodDataNotFound {
            get {
                return ResourceManager.GetString("MethodDataNotFound", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to No method is open..</summary>
        internal static string MethodDataNotOpened {
            get {
                return ResourceManager.GetString("MethodDataNotOpened", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Method editing has already been started..</summary>
        internal static string MethodEditingAlreadyStarted {
            get {
                return ResourceManager.GetString("MethodEditingAlreadyStarted", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Method editing has not been started..</summary>
        internal static string MethodEditingNotStarted {
            get {
                return ResourceManager.GetString("MethodEditingNotStarted", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The batch holds no data path for sample &#x27;{0}&#x27;..</summary>
        internal static string NoSamplePathInBatch {
            get {
                return ResourceManager.GetString("NoSamplePathInBatch", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Failed to open the sample data &#x27;{0}&#x27;..</summary>
        internal static string OpenDataAccessFailed {
            get {
                return ResourceManager.GetString("OpenDataAccessFailed", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The row was not found..</summary>
        internal static string RowNotFound {
            get {
                return ResourceManager.GetString("RowNotFound", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The sample folder was not found: .</summary>
        internal static string SampleDirectoryNotFound {
            get {
                return ResourceManager.GetString("SampleDirectoryNotFound", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The sample was not found..</summary>
        internal static string SampleNotFound {
            get {
                return ResourceManager.GetString("SampleNotFound", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Saving a single sample is not supported..</summary>
        internal static string SaveSingleSampleNotSupported {
            get {
                return ResourceManager.GetString("SaveSingleSampleNotSupported", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The target compound was not found..</summary>
        internal static string TargetCompoundNotFound {
            get {
                return ResourceManager.GetString("TargetCompoundNotFound", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The target qualifier was not found..</summary>
        internal static string TargetQualifierNotFound {
            get {
                return ResourceManager.GetString("TargetQualifierNotFound", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The batch would hold {0} samples; the limit is {1}..</summary>
        internal static string TooManySamples {
            get {
                return ResourceManager.GetString("TooManySamples", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to The file format version is not known..</summary>
        internal static string UnknownFileFormatVersion {
            get {
                return ResourceManager.GetString("UnknownFileFormatVersion", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to Unknown record type {0} in the binary batch file..</summary>
        internal static string UnknownRecordType {
            get {
                return ResourceManager.GetString("UnknownRecordType", resourceCulture);
            }
        }
    }
}
