/*
 * Holds a quantitation batch's settings and bookkeeping values and moves them between three
 * places: this object's fields, XML attributes, and the ExtendedProperties table of a
 * System.Data.DataSet, keyed by the BatchAttr constants. The settings include retrieval windows,
 * multiplier flags, library and data paths, names, timestamps, version strings and compliance
 * details. WriteXml emits the values as attributes of an element the caller has already opened and
 * returns the stream offset where the trailing HashCode attribute starts. ReadXml parses such
 * attributes back and, when handed a DataSet, copies the settings into its ExtendedProperties
 * through ApplyToExtendedProperties. LoadFromExtendedProperties goes the other way, unboxing each
 * key that exists back into the fields, and four boolean setters raise change events for
 * subscribers.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.Globalization;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Each value uses one constant string as its name in both the XML and the DataSet, so renaming
    /// a key here changes both formats at once. Copies are shallow, made by Clone through
    /// MemberwiseClone.
    /// </summary>
    public class BatchAttributes : ICloneable
    {
        #region Constants...

        private const string CatBase = "BatchAttributes";
        /// <summary>
        /// Category strings passed to Trace.WriteLineIf. Every loader that fails tags its message
        /// with the warning category. The error category is used only for the exception that
        /// LoadExtendedProperty logs.
        /// </summary>
        private const string CatError = "[ERROR] BatchAttributes";
        private const string CatWarning = "[WARNING] BatchAttributes";

        // When creating a new attribute in the version file, if it is currently stored in the cxt file, 
        // the name must match the extended property name that the attribute is stored as in the cxt file.

        public const string BatchAttrSchemaVersion                                  = "SchemaVersion";
        /// <summary>
        /// Names the counter that WriteXml emits one higher than the in-memory value and that
        /// ApplyToExtendedProperties stores without that increment.
        /// </summary>
        public const string BatchAttrDataVersion                                    = "DataVersion";

        /// <summary>
        /// The names from here on are matched in ReadXml's switch as exact, case-sensitive strings.
        /// An attribute whose name differs only in case is skipped without any message.
        /// </summary>
        public const string BatchAttrBatchState                                     = "BatchState";
        public const string BatchAttrReferenceWindow                                = "ReferenceWindow";
        public const string BatchAttrReferenceWindowPercentOrMinutes                = "ReferenceWindowPercentOrMinutes";
        public const string BatchAttrNonReferenceWindow                             = "NonReferenceWindow";
        public const string BatchAttrNonReferenceWindowPercentOrMinutes             = "NonReferenceWindowPercentOrMinutes";
        public const string BatchAttrCorrelationWindow                              = "CorrelationWindow";
        public const string BatchAttrApplyMultiplierTarget                          = "ApplyMultiplierTarget";
        public const string BatchAttrApplyMultiplierSurrogate                       = "ApplyMultiplierSurrogate";
        public const string BatchAttrApplyMultiplierMatrixSpike                     = "ApplyMultiplierMatrixSpike";
        public const string BatchAttrApplyMultiplierISTD                            = "ApplyMultiplierISTD"; // must be kept in sync with const in QuantCompoundCollection.cs.
        public const string BatchAttrIgnorePeaksNotFound                            = "IgnorePeaksNotFound";
        public const string BatchAttrRelativeISTD                                   = "RelativeISTD";
        /// <summary>
        /// AuditTrail round-trips as a boolean. The hash code and file revision beside it are plain
        /// strings, copied verbatim in every direction with no parsing or validation.
        /// </summary>
        public const string BatchAttrAuditTrail                                     = "AuditTrail";
        public const string BatchAttrAuditTrailHashCode                             = "AuditTrailHashCode";
        public const string BatchAttrAuditTrailFileRevision                         = "AuditTrailFileRevision";
        public const string BatchAttrLibraryPathFileName                            = "LibraryPathFileName"; // must be kept in sync with const in QuantCompoundCollection.cs.
        public const string BatchAttrLibraryMethodPathFileName                      = "LibraryMethodPathFileName"; // must be kept in sync with const in QuantCompoundCollection.cs.
        public const string BatchAttrRefLibraryPathFileName                         = "RefLibraryPathFileName"; // must be kept in sync with const in QuantCompoundCollection.cs.
        public const string BatchAttrRefLibraryPatternPathFileName                  = "RefLibraryPatternPathFileName"; // must be kept in sync with const in QuantCompoundCollection.cs.
        public const string BatchAttrCCMaximumElapsedTimeInHours                    = "CCMaximumElapsedTimeInHours";
        public const string BatchAttrBracketingType                                 = "BracketingType";
        public const string BatchAttrStandardAddition                               = "StandardAddition";
        public const string BatchAttrDynamicBackgroundSubtraction                   = "DynamicBackgroundSubtraction";
        public const string BatchAttrBatchName                                      = "BatchName";
        public const string BatchAttrBatchDataPathFileName                          = "BatchDataPathFileName";
        public const string BatchAttrDAMethodPathFileNameOrigin                     = "DAMethodPathFileNameOrigin";
        public const string BatchAttrAnalystName                                    = "AnalystName";
        public const string BatchAttrReportGeneratorName                            = "ReportGeneratorName";
        public const string BatchAttrAnalysisTimeStamp                              = "AnalysisTimeStamp";
        public const string BatchAttrDAMethodLastAppliedTimeStamp                   = "DAMethodLastAppliedTimeStamp";
        public const string BatchAttrCalibrationLastUpdatedTimeStamp                = "CalibrationLastUpdatedTimeStamp";
        public const string BatchAttrReportGenerationStartedTimeStamp               = "ReportGenerationStartedTimeStamp";
        public const string BatchAttrReportResultsDataPathFileName                  = "ReportResultsDataPathFileName";
        public const string BatchAttrAnalyzeQuantVersion                            = "AnalyzeQuantVersion";
        public const string BatchAttrReportQuantVersion                             = "ReportQuantVersion";
        /// <summary>
        /// HashCode is the last attribute WriteXml writes, and its offset is what WriteXml returns.
        /// ApplyToExtendedProperties does not store it and LoadFromExtendedProperties does not read
        /// it.
        /// </summary>
        public const string BatchAttrHashCode                                       = "HashCode";
        public const string BatchAttrComplianceName                                 = "ComplianceName";
        public const string BatchAttrComplianceVersion                              = "ComplianceVersion";
        public const string BatchAttrComplianceServer                               = "ComplianceServer";
        public const string BatchAttrFeatureDetection                               = "FeatureDetection";
        public const string BatchAttrRepositoryRevisionNumber                       = "RepositoryRevisionNumber";
        public const string BatchAttrUseProfileData                                 = "UseProfileData";
        /// <summary>
        /// The two ESignature names serve only as ExtendedProperties keys. WriteXml does not emit
        /// them, and ReadXml's switch has no case for them.
        /// </summary>
        public const string BatchAttrESignatureDocumentID                           = "ESignatureDocumentID";
        public const string BatchAttrESignatureLocked = "ESignatureLocked";

        /// <summary>
        /// Default for schemaVersion and the value AppSchemaVersion returns. It is written out
        /// verbatim as the SchemaVersion attribute unless a read or a caller has replaced
        /// schemaVersion.
        /// </summary>
        public const int APP_SCHEMA_VERSION = 65616;

        #endregion //Constants

        #region Properties...

        /// <summary>
        /// Returns the compiled-in constant on every call. SchemaVersion, by contrast, can be
        /// replaced with a file's value by ReadXml or by LoadFromExtendedProperties.
        /// </summary>
        public int AppSchemaVersion     { get { return APP_SCHEMA_VERSION; } }

        /// <summary>
        /// Starts at the application constant. Both ReadXml and LoadSchemaVersion overwrite it, so
        /// a load followed by a save writes back the loaded version unless a caller sets
        /// SchemaVersion in between.
        /// </summary>
        private int schemaVersion       = APP_SCHEMA_VERSION; // Schema version that will be written.
        public int SchemaVersion        { get { return schemaVersion; } set { schemaVersion = value; } }

        /// <summary>
        /// Stays 0 until ReadXml meets a SchemaVersion or SchemaVersionRead attribute. No loader in
        /// LoadFromExtendedProperties touches it, and its setter is internal.
        /// </summary>
        private int schemaVersionRead   = 0; // Schema version of the file read.
        public int SchemaVersionRead    { get { return schemaVersionRead; } internal set { schemaVersionRead = value; } }

        /// <summary>
        /// Starts at -1 so that the first WriteXml, which writes DataVersion + 1, emits 0.
        /// Likewise, a file read with DataVersion 4 is saved with 5.
        /// </summary>
        private int dataVersion         = -1;

        public int DataVersion { get { return dataVersion; } set { dataVersion = value; } }

        /// <summary>
        /// Starts at the enum's zero value. ReadXml parses it by name with Enum.Parse, and the
        /// DataSet copy holds it as a boxed BatchState.
        /// </summary>
        BatchState batchState;

        public BatchState BatchState { get { return batchState; } set { batchState = value; } }

        /// <summary>
        /// Defaults to 80 in the unit held by referenceWindowPercentOrMinutes, which defaults to
        /// Percent. The number and its unit are separate attributes and separate keys, so changing
        /// one leaves the other as it was.
        /// </summary>
        private double referenceWindow          = 80.0;
        public double ReferenceWindow           { get { return referenceWindow; } set { referenceWindow = value; } }

        private RTRecognitionWindowUnits referenceWindowPercentOrMinutes    = RTRecognitionWindowUnits.Percent;
        public RTRecognitionWindowUnits ReferenceWindowPercentOrMinutes     { get { return referenceWindowPercentOrMinutes; } set { referenceWindowPercentOrMinutes = value; } }

        /// <summary>
        /// Defaults to 70, again in Percent, with its unit stored in its own attribute and key like
        /// the reference window.
        /// </summary>
        private double nonReferenceWindow               = 70.0;
        public double NonReferenceWindow                { get { return nonReferenceWindow; } set { nonReferenceWindow = value; } }

        private RTRecognitionWindowUnits nonReferenceWindowPercentOrMinutes = RTRecognitionWindowUnits.Percent;
        public RTRecognitionWindowUnits NonReferenceWindowPercentOrMinutes  { get { return nonReferenceWindowPercentOrMinutes; } set { nonReferenceWindowPercentOrMinutes = value; } }

        /// <summary>
        /// Held as a fraction. With the invariant culture in WriteXml, 0.1 is written as "0.1", and
        /// ReadXml parses it back the same way.
        /// </summary>
        private double correlationWindow                = 0.1; // 10%
        public  double CorrelationWindow                { get { return correlationWindow; } set { correlationWindow = value; } }

        /// <summary>
        /// The four multiplier flags default to true for target, surrogate and matrix spike but to
        /// false for ISTD. All of them round-trip as "true" or "false".
        /// </summary>
        private bool applyMultiplierTarget              = true;
        public  bool ApplyMultiplierTarget              { get { return applyMultiplierTarget; } set { applyMultiplierTarget = value; } }

        private bool applyMultiplierSurrogate           = true;
        public  bool ApplyMultiplierSurrogate           { get { return applyMultiplierSurrogate; } set { applyMultiplierSurrogate = value; } }

        private bool applyMultiplierMatrixSpike         = true;
        public  bool ApplyMultiplierMatrixSpike         { get { return applyMultiplierMatrixSpike; } set { applyMultiplierMatrixSpike = value; } }

        private bool applyMultiplierISTD                = false;
        public  bool ApplyMultiplierISTD                { get { return applyMultiplierISTD; } set { applyMultiplierISTD = value; } }

        /// <summary>
        /// These two flags start false and are plain get/set pairs with no change event.
        /// </summary>
        private bool ignorePeaksNotFound                = false;
        public  bool IgnorePeaksNotFound                { get { return ignorePeaksNotFound; } set { ignorePeaksNotFound = value; } }

        private bool relativeISTD                       = false;
        public  bool RelativeISTD                       { get { return relativeISTD; } set { relativeISTD = value; } }

        private bool auditTrail                         = false; 
        public  bool AuditTrail                         { get { return auditTrail; } set { auditTrail = value; } }

        /// <summary>
        /// Null until set or loaded. ApplyToExtendedProperties stores a null value as null, and
        /// LoadAuditTrailHashCode casts that null back without error.
        /// </summary>
        private string auditTrailHashCode               = null; 
        public  string AuditTrailHashCode               { get { return auditTrailHashCode; } set { auditTrailHashCode = value; } }

        private string auditTrailFileRevision           = null; 
        public  string AuditTrailFileRevision           { get { return auditTrailFileRevision; } set { auditTrailFileRevision = value; } }

        /// <summary>
        /// The path strings default to null and are copied exactly as given. Nothing in this class
        /// checks that a path exists or is well formed.
        /// </summary>
        private string libraryPathFileName;
        public  string LibraryPathFileName              { get { return libraryPathFileName; } set { libraryPathFileName = value; } }

        private string libraryMethodPathFileName;
        public  string LibraryMethodPathFileName        { get { return libraryMethodPathFileName; } set { libraryMethodPathFileName = value; } }

        private string refLibraryPathFileName;
        public  string RefLibraryPathFileName          { get { return refLibraryPathFileName; } set { refLibraryPathFileName = value; } }

        private string refLibraryPatternPathFileName;
        public  string RefLibraryPatternPathFileName    { get { return refLibraryPatternPathFileName; } set { refLibraryPatternPathFileName = value; } }

        /// <summary>
        /// Zero by default. It is written and parsed with the invariant culture, so "1.5" means one
        /// and a half hours whatever the machine's locale.
        /// </summary>
        private double ccMaxElapsedTimeInHours          = 0.0;
        public  double CCMaximumElapsedTimeInHours      { get { return ccMaxElapsedTimeInHours; } set { ccMaxElapsedTimeInHours = value; } }

        /// <summary>
        /// Starts at the enum's zero value. WriteXml writes it by member name, and ReadXml turns
        /// that name back with Enum.Parse.
        /// </summary>
        private BracketingType bracketingType;
        public BracketingType BracketingType            { get { return bracketingType; } set { bracketingType = value; } }

        private bool standardAddition                   = false;
        /// <summary>
        /// The setter raises StandardAdditionChangeEvent on every assignment, even when the value
        /// is unchanged. ReadXml and LoadStandardAddition write the field directly, so loading
        /// raises no event.
        /// </summary>
        public bool StandardAddition                    { get { return standardAddition; } set { standardAddition = value; OnStandardAdditionChanged(BatchAttrStandardAddition); } }

        private bool dynamicBackgroundSubtraction       = false;
        /// <summary>
        /// Same pattern as StandardAddition: each set raises BackgroundSubtractionChangeEvent, but
        /// ReadXml and LoadDynamicBackgroundSubtraction bypass the setter and raise nothing.
        /// </summary>
        public bool DynamicBackgroundSubtraction        { get { return dynamicBackgroundSubtraction; } set { dynamicBackgroundSubtraction = value; OnBackgroundSubtractionChanged(BatchAttrDynamicBackgroundSubtraction); } }

        /// <summary>
        /// The name and path strings that follow are plain values with no events. They are null
        /// until set or loaded.
        /// </summary>
        private string batchName;
        public string BatchName                    { get { return batchName; } set { batchName = value; } }

        private string batchDataPathFileName;
        public string BatchDataPathFileName            { get { return batchDataPathFileName; } set { batchDataPathFileName = value; } }

        private string daMethodPathFileNameOrigin;
        public string DAMethodPathFileNameOrigin    { get { return daMethodPathFileNameOrigin; } set { daMethodPathFileNameOrigin = value; } }

        private string analystName;
        public string AnalystName                    { get { return analystName; } set { analystName = value; } }

        private string reportGeneratorName;
        public string ReportGeneratorName            { get { return reportGeneratorName; } set { reportGeneratorName = value; } }

        /// <summary>
        /// The four DateTime fields start at DateTime.MinValue. WriteXml writes them as local-time
        /// XML dates, and ReadXml parses them back with DateTime.Parse.
        /// </summary>
        private DateTime analysisTimeStamp;
        public DateTime AnalysisTimeStamp            { get { return analysisTimeStamp; } set { analysisTimeStamp = value; } }

        private DateTime daMethodLastAppliedTimeStamp;
        public DateTime DAMethodLastAppliedTimeStamp    { get { return daMethodLastAppliedTimeStamp; } set { daMethodLastAppliedTimeStamp = value; } }

        private DateTime calibrationLastUpdatedTimeStamp;
        public DateTime CalibrationLastUpdatedTimeStamp    { get { return calibrationLastUpdatedTimeStamp; } set { calibrationLastUpdatedTimeStamp = value; } }

        private DateTime reportGenerationStartedTimeStamp;
        public DateTime ReportGenerationStartedTimeStamp    { get { return reportGenerationStartedTimeStamp; } set { reportGenerationStartedTimeStamp = value; } }

        private string reportResultsDataPathFileName;
        public string ReportResultsDataPathFileName    { get { return reportResultsDataPathFileName; } set { reportResultsDataPathFileName = value; } }

        private string analyzeQuantVersion;
        public string AnalyzeQuantVersion { get { return analyzeQuantVersion; } set { analyzeQuantVersion = value; } }

        private string reportQuantVersion;
        public string ReportQuantVersion { get { return reportQuantVersion; } set { reportQuantVersion = value; } }

        private string hashCode;
        /// <summary>
        /// Has no setter. The hash changes only through SetHashCode or when ReadXml reads a
        /// HashCode attribute.
        /// </summary>
        public string HashCode { get { return hashCode; } }
        [SDKVisible]
        public void SetHashCode(string code) { hashCode = code; }

        private string complianceName;
        public string ComplianceName { get { return complianceName; } set { complianceName = value; } }

        private string complianceVersion;
        public string ComplianceVersion { get { return complianceVersion; } set { complianceVersion = value; } }

        private string complianceServer;
        public string ComplianceServer { get { return complianceServer; } set { complianceServer = value; } }

        private bool featureDetection;
        /// <summary>
        /// The setter raises FeatureDetectionChangeEvent on every assignment. Unlike
        /// StandardAddition, ReadXml assigns through this property, so reading a file that carries
        /// FeatureDetection fires the event, while LoadFeatureDetection does not.
        /// </summary>
        public bool FeatureDetection { get { return featureDetection; } set { featureDetection = value; OnFeatureDetectionChanged(); } }

        private string repositoryRevisionNumber;
        public string RepositoryRevisionNumber { get { return repositoryRevisionNumber; } set { repositoryRevisionNumber = value; } }

        private bool useProfileData;
        /// <summary>
        /// Same contract as FeatureDetection: every set raises UseProfileDataChangeEvent. ReadXml
        /// goes through this setter, whereas LoadUseProfileData writes the field and stays silent.
        /// </summary>
        public bool UseProfileData
        {
            get { return useProfileData; }
            set
            {
                useProfileData = value;
                OnUseProfileDataChanged();
            }
        }
        /// <summary>
        /// Auto-properties that travel only through ExtendedProperties. LoadFromExtendedProperties
        /// changes them only when the key exists and its value casts to the right type.
        /// </summary>
        public string ESignatureDocumentID { get; set; }
        public bool ESignatureLocked { get; set; }

        #endregion //Properties

        #region Construction...

        /// <summary>
        /// Leaves every field at its initializer default. Nothing is read until ReadXml or
        /// LoadFromExtendedProperties is called.
        /// </summary>
        [SDKVisible]
        public BatchAttributes() { }

        #endregion //Construction

        #region Public methods & properties (called by Analyze SDK)...

        /// <summary>
        /// Writes attributes only, so the caller must already have opened the element and must
        /// close it afterwards. The writer also needs a BaseStream, because that stream's position
        /// is read before the HashCode attribute is written.
        /// </summary>
        [SDKVisible]
        public long WriteXml(XmlTextWriter writer)
        {
            // Write the (extracted) attributes from the cxt file only.

            int dataVersion = DataVersion + 1; // increment dfd before write

            // The local dataVersion shadows the field, and the field is left unchanged. With
            // DataVersion at 3, the file gets 4 while the object still reports 3, and
            // ApplyToExtendedProperties also stores 3.
            writer.WriteAttributeString(BatchAttrSchemaVersion, SchemaVersion.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(BatchAttrDataVersion, dataVersion.ToString(CultureInfo.InvariantCulture));

            // Enum values are written by member name through ToString. ReadXml's Enum.Parse, or
            // Enums.ParseRTRecognitionWindowUnits for the two unit values, reads those names back.
            writer.WriteAttributeString(BatchAttrBatchState, BatchState.ToString());
            // Numbers use the invariant culture, so 80.5 is written as "80.5" even under a culture
            // that uses a decimal comma. This matches the invariant parse in ReadXml.
            writer.WriteAttributeString(BatchAttrReferenceWindow, ReferenceWindow.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(BatchAttrReferenceWindowPercentOrMinutes, this.ReferenceWindowPercentOrMinutes.ToString());
            writer.WriteAttributeString(BatchAttrNonReferenceWindow, this.NonReferenceWindow.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(BatchAttrNonReferenceWindowPercentOrMinutes, this.NonReferenceWindowPercentOrMinutes.ToString());
            writer.WriteAttributeString(BatchAttrCorrelationWindow, this.CorrelationWindow.ToString(CultureInfo.InvariantCulture));
            // XmlConvert writes lowercase "true" or "false". bool.Parse in ReadXml ignores case,
            // so the flags read back unchanged.
            writer.WriteAttributeString(BatchAttrApplyMultiplierTarget, XmlConvert.ToString(this.ApplyMultiplierTarget));
            writer.WriteAttributeString(BatchAttrApplyMultiplierSurrogate, XmlConvert.ToString(this.ApplyMultiplierSurrogate));
            writer.WriteAttributeString(BatchAttrApplyMultiplierMatrixSpike, XmlConvert.ToString(this.applyMultiplierMatrixSpike));
            writer.WriteAttributeString(BatchAttrApplyMultiplierISTD, XmlConvert.ToString(this.ApplyMultiplierISTD));
            writer.WriteAttributeString(BatchAttrIgnorePeaksNotFound, XmlConvert.ToString(this.IgnorePeaksNotFound));
            writer.WriteAttributeString(BatchAttrRelativeISTD, XmlConvert.ToString(this.RelativeISTD));
            writer.WriteAttributeString(BatchAttrAuditTrail, XmlConvert.ToString(this.AuditTrail));
            // The audit hash and revision are written straight from their fields with no
            // formatting, just as ReadXml stores them.
            writer.WriteAttributeString(BatchAttrAuditTrailHashCode, this.auditTrailHashCode);
            writer.WriteAttributeString(BatchAttrAuditTrailFileRevision, this.auditTrailFileRevision);
            // Path and name strings go out exactly as held, with XmlTextWriter escaping any
            // characters that are special in attribute values.
            writer.WriteAttributeString(BatchAttrLibraryPathFileName, this.LibraryPathFileName);
            writer.WriteAttributeString(BatchAttrLibraryMethodPathFileName, this.LibraryMethodPathFileName);
            writer.WriteAttributeString(BatchAttrRefLibraryPathFileName, this.RefLibraryPathFileName);
            writer.WriteAttributeString(BatchAttrRefLibraryPatternPathFileName, this.RefLibraryPatternPathFileName);
            writer.WriteAttributeString(BatchAttrCCMaximumElapsedTimeInHours, this.CCMaximumElapsedTimeInHours.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(BatchAttrBracketingType, this.BracketingType.ToString());
            writer.WriteAttributeString(BatchAttrStandardAddition, XmlConvert.ToString(this.StandardAddition));
            writer.WriteAttributeString(BatchAttrDynamicBackgroundSubtraction, XmlConvert.ToString(this.DynamicBackgroundSubtraction));
            writer.WriteAttributeString(BatchAttrBatchName, this.BatchName);
            writer.WriteAttributeString(BatchAttrBatchDataPathFileName, this.BatchDataPathFileName);
            writer.WriteAttributeString(BatchAttrDAMethodPathFileNameOrigin, this.DAMethodPathFileNameOrigin);
            writer.WriteAttributeString(BatchAttrAnalystName, this.AnalystName);
            writer.WriteAttributeString(BatchAttrReportGeneratorName, this.ReportGeneratorName);
            // XmlDateTimeSerializationMode.Local writes an ISO 8601 value carrying the local UTC
            // offset. DateTime.Parse in ReadXml accepts that form and converts it back to local
            // time.
            writer.WriteAttributeString(BatchAttrAnalysisTimeStamp, XmlConvert.ToString(this.AnalysisTimeStamp, XmlDateTimeSerializationMode.Local));
            writer.WriteAttributeString(BatchAttrDAMethodLastAppliedTimeStamp, XmlConvert.ToString(this.DAMethodLastAppliedTimeStamp, XmlDateTimeSerializationMode.Local));
            writer.WriteAttributeString(BatchAttrCalibrationLastUpdatedTimeStamp, XmlConvert.ToString(this.CalibrationLastUpdatedTimeStamp, XmlDateTimeSerializationMode.Local));
            writer.WriteAttributeString(BatchAttrReportGenerationStartedTimeStamp, XmlConvert.ToString(this.ReportGenerationStartedTimeStamp, XmlDateTimeSerializationMode.Local));
            writer.WriteAttributeString(BatchAttrReportResultsDataPathFileName, this.ReportResultsDataPathFileName);
            writer.WriteAttributeString(BatchAttrAnalyzeQuantVersion, this.AnalyzeQuantVersion);
            writer.WriteAttributeString(BatchAttrReportQuantVersion, this.ReportQuantVersion);
            writer.WriteAttributeString(BatchAttrComplianceName, this.ComplianceName);
            writer.WriteAttributeString(BatchAttrComplianceVersion, this.ComplianceVersion);
            writer.WriteAttributeString(BatchAttrComplianceServer, complianceServer);
            // This and the following lines read fields rather than properties. The result is the
            // same because those properties are plain getters.
            writer.WriteAttributeString(BatchAttrFeatureDetection, XmlConvert.ToString(featureDetection));
            writer.WriteAttributeString(BatchAttrRepositoryRevisionNumber, repositoryRevisionNumber);
            writer.WriteAttributeString(BatchAttrUseProfileData, XmlConvert.ToString(this.UseProfileData));

            // Flush pushes buffered text into the stream so that Position counts every attribute
            // written so far. Without it, the offset would lag behind the text already produced.
            writer.Flush();
            // The position is captured before HashCode is written, so it marks where that final
            // attribute's text begins in the stream.
            long hashCodeAttributeByteOffset = writer.BaseStream.Position;
            // HashCode is written after the offset is captured and is not flushed here. Later
            // writes or a flush by the caller push it into the stream.
            writer.WriteAttributeString(BatchAttrHashCode, this.hashCode);

            // The offset is in bytes of the writer's underlying stream, measured from that
            // stream's start rather than from the element.
            return hashCodeAttributeByteOffset;
        }

        /// <summary>
        /// Expects the reader on an element whose attributes hold the values, and visits each
        /// attribute once in document order. Unknown names are ignored, and parse exceptions
        /// propagate with no catch, so fields set by earlier attributes stay set.
        /// </summary>
        [SDKVisible]
        public void ReadXml(XmlReader reader, DataSet dataset)
        {
            // The return value of MoveToFirstAttribute is not tested, so the do-while body runs at
            // least once on whatever node the reader is on.
            reader.MoveToFirstAttribute();
            do
            {
                // Matching is an ordinal, case-sensitive string switch. A repeated attribute name
                // overwrites the earlier value, and attribute order does not matter apart from the
                // SchemaVersionRead case below.
                switch (reader.Name)
                {
                    case BatchAttrSchemaVersion:
                        // This overwrites the schema version that will be written next time with
                        // the one found in the file, and records it as the version read.
                        schemaVersionRead = schemaVersion = int.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    // Enum.Parse here is case-sensitive. It also accepts a numeric string, and an
                    // unknown name throws ArgumentException out of ReadXml.
                    case BatchAttrBatchState:
                        batchState = (BatchState)Enum.Parse(typeof(BatchState), reader.Value);
                        break;

                    // Sets only the field. The increment happens later, when WriteXml emits
                    // DataVersion + 1.
                    case BatchAttrDataVersion:
                        dataVersion = int.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    // The window values are parsed with the invariant culture, matching how
                    // WriteXml formats them. A value that does not parse throws FormatException
                    // out of ReadXml.
                    case BatchAttrReferenceWindow:
                        referenceWindow = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case BatchAttrNonReferenceWindow:
                        nonReferenceWindow = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case BatchAttrCorrelationWindow:
                        correlationWindow = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    // The units go through Enums.ParseRTRecognitionWindowUnits rather than
                    // Enum.Parse and are assigned through the property, which has a plain setter.
                    case BatchAttrReferenceWindowPercentOrMinutes:
                        this.ReferenceWindowPercentOrMinutes = Enums.ParseRTRecognitionWindowUnits(reader.Value);
                        break;

                    case BatchAttrNonReferenceWindowPercentOrMinutes:
                        this.NonReferenceWindowPercentOrMinutes = Enums.ParseRTRecognitionWindowUnits(reader.Value);
                        break;

                    // bool.Parse accepts "true" or "false" in any case, with or without
                    // surrounding white space. A value such as "1" or "0" throws FormatException.
                    case BatchAttrApplyMultiplierTarget:
                        this.ApplyMultiplierTarget = bool.Parse(reader.Value);
                        break;

                    case BatchAttrApplyMultiplierSurrogate:
                        this.ApplyMultiplierSurrogate = bool.Parse(reader.Value);
                        break;
                    
                    case BatchAttrApplyMultiplierMatrixSpike:
                        this.applyMultiplierMatrixSpike = bool.Parse(reader.Value);
                        break;

                    case BatchAttrApplyMultiplierISTD:
                        this.ApplyMultiplierISTD = bool.Parse(reader.Value);
                        break;

                    case BatchAttrIgnorePeaksNotFound:
                        this.IgnorePeaksNotFound = bool.Parse(reader.Value);
                        break;

                    case BatchAttrRelativeISTD:
                        this.RelativeISTD = bool.Parse(reader.Value);
                        break;

                    case BatchAttrAuditTrail:
                        this.AuditTrail = bool.Parse(reader.Value);
                        break;

                    // The audit strings are taken verbatim, and an empty attribute value becomes
                    // an empty string rather than null.
                    case BatchAttrAuditTrailHashCode:
                        this.auditTrailHashCode = reader.Value;
                        break;

                    case BatchAttrAuditTrailFileRevision:
                        this.auditTrailFileRevision = reader.Value;
                        break;

                    // The path attributes are assigned through their plain setters, with no checks
                    // or events.
                    case BatchAttrLibraryPathFileName:
                        this.LibraryPathFileName = reader.Value;
                        break;

                    case BatchAttrLibraryMethodPathFileName:
                        this.LibraryMethodPathFileName = reader.Value;
                        break;

                    case BatchAttrRefLibraryPathFileName:
                        this.RefLibraryPathFileName = reader.Value;
                        break;

                    case BatchAttrRefLibraryPatternPathFileName:
                        this.RefLibraryPatternPathFileName = reader.Value;
                        break;

                    // Parsed with the invariant culture straight into the field, so "2.5" becomes
                    // 2.5 hours.
                    case BatchAttrCCMaximumElapsedTimeInHours:
                        this.ccMaxElapsedTimeInHours = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    // Same rule as BatchState: a member name or a number is accepted, and anything
                    // else throws.
                    case BatchAttrBracketingType:
                        this.bracketingType = (BracketingType)Enum.Parse(typeof(BracketingType), reader.Value);
                        break;

                    // Assigns the field and bypasses the StandardAddition setter, so no
                    // StandardAdditionChangeEvent is raised during the read.
                    case BatchAttrStandardAddition:
                        this.standardAddition = bool.Parse(reader.Value);
                        break;
                    
                    // Also writes the field directly, so BackgroundSubtractionChangeEvent stays
                    // quiet while reading.
                    case BatchAttrDynamicBackgroundSubtraction:
                        this.dynamicBackgroundSubtraction = bool.Parse(reader.Value);
                        break;

                    // Name and path strings from here on go straight into fields with no
                    // validation.
                    case BatchAttrBatchName:
                        this.batchName = reader.Value;
                        break;

                    case BatchAttrBatchDataPathFileName:
                        this.batchDataPathFileName = reader.Value;
                        break;

                    case BatchAttrDAMethodPathFileNameOrigin:
                        this.daMethodPathFileNameOrigin = reader.Value;
                        break;
                    
                    case BatchAttrAnalystName:
                        this.analystName = reader.Value;
                        break;

                    case BatchAttrReportGeneratorName:
                        this.reportGeneratorName = reader.Value;
                        break;

                    // DateTime.Parse uses the invariant culture. A value carrying a UTC offset, as
                    // WriteXml produces, comes back converted to the machine's local time.
                    case BatchAttrAnalysisTimeStamp:
                        this.analysisTimeStamp = DateTime.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case BatchAttrDAMethodLastAppliedTimeStamp:
                        this.daMethodLastAppliedTimeStamp = DateTime.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case BatchAttrCalibrationLastUpdatedTimeStamp:
                        this.calibrationLastUpdatedTimeStamp = DateTime.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case BatchAttrReportGenerationStartedTimeStamp:
                        this.reportGenerationStartedTimeStamp = DateTime.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case BatchAttrReportResultsDataPathFileName:
                        this.reportResultsDataPathFileName = reader.Value;
                        break;

                    // The version strings are stored as text. Nothing here compares them with
                    // AppSchemaVersion or with each other.
                    case BatchAttrAnalyzeQuantVersion:
                        this.AnalyzeQuantVersion = reader.Value;
                        break;

                    case BatchAttrReportQuantVersion:
                        this.ReportQuantVersion = reader.Value;
                        break;

                    // The hash is kept as text. Nothing in this method checks it against the other
                    // attributes.
                    case BatchAttrHashCode:
                        this.hashCode = reader.Value;
                        break;

                    case BatchAttrComplianceName:
                        this.ComplianceName = reader.Value;
                        break;

                    case BatchAttrComplianceVersion:
                        this.ComplianceVersion = reader.Value;
                        break;

                    case BatchAttrComplianceServer:
                        this.ComplianceServer = reader.Value;
                        break;

                    // Goes through the FeatureDetection property, so FeatureDetectionChangeEvent
                    // fires for subscribers in the middle of the read.
                    case BatchAttrFeatureDetection:
                        this.FeatureDetection = bool.Parse(reader.Value);
                        break;

                    case BatchAttrRepositoryRevisionNumber:
                        this.RepositoryRevisionNumber = reader.Value;
                        break;

                    // Matches a literal name that has no constant, and WriteXml never writes it.
                    // It sets only schemaVersionRead, so if it follows SchemaVersion it replaces
                    // the recorded read version while the version to write stays as parsed.
                    case "SchemaVersionRead":
                        {
                            schemaVersionRead = XmlConvert.ToInt32(reader.Value);
                            break;
                        }

                    // Uses the property, so UseProfileDataChangeEvent is raised during the read.
                    case BatchAttrUseProfileData:
                        this.UseProfileData = bool.Parse(reader.Value);
                        break;
                }
            } while (reader.MoveToNextAttribute());

            // With a DataSet, every setting now held, whether just read or left from before, is
            // copied into its ExtendedProperties. With null, only this object changes.
            if (dataset != null)
            {
                ApplyToExtendedProperties(dataset);
            }
        }


        /// <summary>
        /// Pulls each known key from the DataSet into the fields. An absent key, or a value of the
        /// wrong boxed type, leaves that field as it was, and the wrong type also logs a trace
        /// warning. Values are cast, not parsed, so they must be stored with the exact type, as
        /// ApplyToExtendedProperties stores them.
        /// </summary>
        [SDKVisible]
        public void LoadFromExtendedProperties(System.Data.DataSet dataSet)
        {
            // The loaders write fields directly, so no change events fire here. Each one sets a
            // single field, so their order does not change the outcome.
            LoadSchemaVersion(dataSet);
            LoadDataVersion(dataSet);
            LoadBatchState(dataSet);
            LoadReferenceWindow(dataSet);
            LoadReferenceWindowPercentOrMinutes(dataSet);
            LoadNonReferenceWindow(dataSet);
            LoadNonReferenceWindowPercentOrMinutes(dataSet);
            LoadCorrelationWindow(dataSet);
            LoadApplyMultiplierTarget(dataSet);
            LoadApplyMultiplierSurrogate(dataSet);
            LoadApplyMultiplierMatrixSpike(dataSet);
            LoadApplyMultiplierISTD(dataSet);
            LoadIgnorePeaksNotFound(dataSet);
            LoadRelativeISTD(dataSet);
            LoadAuditTrail(dataSet);
            LoadAuditTrailHashCode(dataSet);
            LoadAuditTrailFileRevision(dataSet);
            LoadLibraryPathFileName(dataSet);
            LoadLibraryMethodPathFileName(dataSet);
            LoadRefLibraryPathFileName(dataSet);
            LoadRefLibraryPatternPathFileName(dataSet);
            LoadCCMaximumElapsedTimeInHours(dataSet);
            LoadBracketingType(dataSet);
            LoadStandardAddition(dataSet);
            LoadDynamicBackgroundSubtraction(dataSet);
            LoadBatchName(dataSet);
            LoadBatchDataPathFileName(dataSet);
            LoadDAMethodPathFileNameOrigin(dataSet);
            LoadAnalystName(dataSet);
            LoadReportGeneratorName(dataSet);
            LoadAnalysisTimeStamp(dataSet);
            LoadDAMethodLastAppliedTimeStamp(dataSet);
            LoadCalibrationLastUpdatedTimeStamp(dataSet);
            LoadReportGenerationStartedTimeStamp(dataSet);
            LoadReportResultsDataPathFileName(dataSet);
            LoadAnalyzeQuantVersion(dataSet);
            LoadReportQuantVersion(dataSet);
            // The compliance values behave differently. LoadCompliance returns null for an absent
            // key, so these three fields are cleared rather than kept when the DataSet lacks them,
            // and a value that is not a string also becomes null.
            this.complianceName = LoadCompliance(dataSet, BatchAttrComplianceName);
            this.complianceVersion = LoadCompliance(dataSet, BatchAttrComplianceVersion);
            this.complianceServer = LoadCompliance(dataSet, BatchAttrComplianceServer);
            LoadFeatureDetection(dataSet);
            LoadRepositoryRevisionNumber(dataSet);
            LoadUseProfileData(dataSet);

            // The e-signature values go through the generic helper. Its return value lets an
            // absent or wrongly typed key leave the current property alone.
            string docID;
            if (LoadExtendedProperty<string>(dataSet, BatchAttrESignatureDocumentID, out docID))
            {
                ESignatureDocumentID = docID;
            }

            bool docLocked;
            // For bool, a failed load still puts false in docLocked, which is why the assignment
            // waits on the return value.
            if (LoadExtendedProperty<bool>(dataSet, BatchAttrESignatureLocked, out docLocked))
            {
                ESignatureLocked = docLocked;
            }
        }

        /// <summary>
        /// Stores each setting under its constant key as a boxed int, double, bool, enum, string or
        /// DateTime. These are the types the casts in the Load methods expect, so a Load after an
        /// Apply restores the same values. HashCode and SchemaVersionRead are not stored.
        /// </summary>
        [SDKVisible]
        public void ApplyToExtendedProperties(System.Data.DataSet dataSet)
        {
            // Write the (extracted) attributes from the cxt file only.
            if (dataSet.ExtendedProperties.Contains(BatchAttrSchemaVersion))
                dataSet.ExtendedProperties.Remove(BatchAttrSchemaVersion);

            // Removing the key first and then assigning leaves exactly one entry per key holding
            // the current value, whether or not the key existed before.
            dataSet.ExtendedProperties[BatchAttrSchemaVersion] = SchemaVersion;

            if (dataSet.ExtendedProperties.Contains(BatchAttrDataVersion))
                dataSet.ExtendedProperties.Remove(BatchAttrDataVersion);

            // Stored as held, without the + 1 that WriteXml applies.
            dataSet.ExtendedProperties[BatchAttrDataVersion] = DataVersion;

            if (dataSet.ExtendedProperties.Contains(BatchAttrBatchState))
                dataSet.ExtendedProperties.Remove(BatchAttrBatchState);

            // Stored as the boxed enum itself, which is the form LoadBatchState casts back to
            // BatchState.
            dataSet.ExtendedProperties[BatchAttrBatchState] = BatchState;

            if (dataSet.ExtendedProperties.Contains(BatchAttrReferenceWindow))
                dataSet.ExtendedProperties.Remove(BatchAttrReferenceWindow);

            // Stored as a boxed double. LoadReferenceWindow unboxes with (double), which would
            // throw for a boxed int 80 or the string "80", though not for 80.0.
            dataSet.ExtendedProperties[BatchAttrReferenceWindow] = ReferenceWindow;

            if (dataSet.ExtendedProperties.Contains(BatchAttrReferenceWindowPercentOrMinutes))
                dataSet.ExtendedProperties.Remove(BatchAttrReferenceWindowPercentOrMinutes);

            dataSet.ExtendedProperties[BatchAttrReferenceWindowPercentOrMinutes] = ReferenceWindowPercentOrMinutes;

            if (dataSet.ExtendedProperties.Contains(BatchAttrNonReferenceWindow))
                dataSet.ExtendedProperties.Remove(BatchAttrNonReferenceWindow);

            dataSet.ExtendedProperties[BatchAttrNonReferenceWindow] = NonReferenceWindow;

            if (dataSet.ExtendedProperties.Contains(BatchAttrNonReferenceWindowPercentOrMinutes))
                dataSet.ExtendedProperties.Remove(BatchAttrNonReferenceWindowPercentOrMinutes);

            dataSet.ExtendedProperties[BatchAttrNonReferenceWindowPercentOrMinutes] = NonReferenceWindowPercentOrMinutes;

            if (dataSet.ExtendedProperties.Contains(BatchAttrCorrelationWindow))
                dataSet.ExtendedProperties.Remove(BatchAttrCorrelationWindow);

            // Stored as the fraction, so 0.1 in the field is 0.1 here, not 10.
            dataSet.ExtendedProperties[BatchAttrCorrelationWindow] = this.CorrelationWindow;

            if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierTarget))
                dataSet.ExtendedProperties.Remove(BatchAttrApplyMultiplierTarget);

            dataSet.ExtendedProperties[BatchAttrApplyMultiplierTarget] = this.ApplyMultiplierTarget;

            if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierSurrogate))
                dataSet.ExtendedProperties.Remove(BatchAttrApplyMultiplierSurrogate);

            dataSet.ExtendedProperties[BatchAttrApplyMultiplierSurrogate] = this.ApplyMultiplierSurrogate;

            if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierMatrixSpike))
                dataSet.ExtendedProperties.Remove(BatchAttrApplyMultiplierMatrixSpike);

            dataSet.ExtendedProperties[BatchAttrApplyMultiplierMatrixSpike] = this.applyMultiplierMatrixSpike;

            if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierISTD))
                dataSet.ExtendedProperties.Remove(BatchAttrApplyMultiplierISTD);

            dataSet.ExtendedProperties[BatchAttrApplyMultiplierISTD] = this.ApplyMultiplierISTD;

            if (dataSet.ExtendedProperties.Contains(BatchAttrIgnorePeaksNotFound))
                dataSet.ExtendedProperties.Remove(BatchAttrIgnorePeaksNotFound);

            dataSet.ExtendedProperties[BatchAttrIgnorePeaksNotFound] = this.IgnorePeaksNotFound;

            if (dataSet.ExtendedProperties.Contains(BatchAttrRelativeISTD))
                dataSet.ExtendedProperties.Remove(BatchAttrRelativeISTD);

            dataSet.ExtendedProperties[BatchAttrRelativeISTD] = this.RelativeISTD;

            if (dataSet.ExtendedProperties.Contains(BatchAttrAuditTrail))
                dataSet.ExtendedProperties.Remove(BatchAttrAuditTrail);

            dataSet.ExtendedProperties[BatchAttrAuditTrail] = this.AuditTrail;

            if (dataSet.ExtendedProperties.Contains(BatchAttrAuditTrailHashCode))
                dataSet.ExtendedProperties.Remove(BatchAttrAuditTrailHashCode);

            // A null string is kept as a null value under its key, and LoadAuditTrailHashCode
            // casts that null back without error.
            dataSet.ExtendedProperties[BatchAttrAuditTrailHashCode] = this.auditTrailHashCode;

            if (dataSet.ExtendedProperties.Contains(BatchAttrAuditTrailFileRevision))
                dataSet.ExtendedProperties.Remove(BatchAttrAuditTrailFileRevision);

            dataSet.ExtendedProperties[BatchAttrAuditTrailFileRevision] = this.auditTrailFileRevision;

            if (dataSet.ExtendedProperties.Contains(BatchAttrLibraryPathFileName))
                dataSet.ExtendedProperties.Remove(BatchAttrLibraryPathFileName);

            dataSet.ExtendedProperties[BatchAttrLibraryPathFileName] = this.LibraryPathFileName;

            if (dataSet.ExtendedProperties.Contains(BatchAttrLibraryMethodPathFileName))
                dataSet.ExtendedProperties.Remove(BatchAttrLibraryMethodPathFileName);

            dataSet.ExtendedProperties[BatchAttrLibraryMethodPathFileName] = this.LibraryMethodPathFileName;

            if (dataSet.ExtendedProperties.Contains(BatchAttrRefLibraryPathFileName))
                dataSet.ExtendedProperties.Remove(BatchAttrRefLibraryPathFileName);

            dataSet.ExtendedProperties[BatchAttrRefLibraryPathFileName] = this.RefLibraryPathFileName;

            if (dataSet.ExtendedProperties.Contains(BatchAttrRefLibraryPatternPathFileName))
                dataSet.ExtendedProperties.Remove(BatchAttrRefLibraryPatternPathFileName);

            dataSet.ExtendedProperties[BatchAttrRefLibraryPatternPathFileName] = this.RefLibraryPatternPathFileName;

            if (dataSet.ExtendedProperties.Contains(BatchAttrCCMaximumElapsedTimeInHours))
                dataSet.ExtendedProperties.Remove(BatchAttrCCMaximumElapsedTimeInHours);

            dataSet.ExtendedProperties[BatchAttrCCMaximumElapsedTimeInHours] = this.CCMaximumElapsedTimeInHours;

            if (dataSet.ExtendedProperties.Contains(BatchAttrBracketingType))
                dataSet.ExtendedProperties.Remove(BatchAttrBracketingType);

            // Stored as the boxed enum, matching the cast in LoadBracketingType.
            dataSet.ExtendedProperties[BatchAttrBracketingType] = this.BracketingType;

            if (dataSet.ExtendedProperties.Contains(BatchAttrStandardAddition))
                dataSet.ExtendedProperties.Remove(BatchAttrStandardAddition);

            dataSet.ExtendedProperties[BatchAttrStandardAddition] = this.StandardAddition;

            if (dataSet.ExtendedProperties.Contains(BatchAttrDynamicBackgroundSubtraction))
                dataSet.ExtendedProperties.Remove(BatchAttrDynamicBackgroundSubtraction);

            dataSet.ExtendedProperties[BatchAttrDynamicBackgroundSubtraction] = this.DynamicBackgroundSubtraction;

            if (dataSet.ExtendedProperties.Contains(BatchAttrBatchDataPathFileName))
                dataSet.ExtendedProperties.Remove(BatchAttrBatchDataPathFileName);

            // These two keys sit in the opposite order to WriteXml's attributes. Lookups are by
            // key, so the order in this table has no effect.
            dataSet.ExtendedProperties[BatchAttrBatchDataPathFileName] = this.BatchDataPathFileName;

            if (dataSet.ExtendedProperties.Contains(BatchAttrBatchName))
                dataSet.ExtendedProperties.Remove(BatchAttrBatchName);
            
            dataSet.ExtendedProperties[BatchAttrBatchName] = this.BatchName;

            if (dataSet.ExtendedProperties.Contains(BatchAttrDAMethodPathFileNameOrigin))
                dataSet.ExtendedProperties.Remove(BatchAttrDAMethodPathFileNameOrigin);

            dataSet.ExtendedProperties[BatchAttrDAMethodPathFileNameOrigin] = this.DAMethodPathFileNameOrigin;

            if (dataSet.ExtendedProperties.Contains(BatchAttrAnalystName))
                dataSet.ExtendedProperties.Remove(BatchAttrAnalystName);

            dataSet.ExtendedProperties[BatchAttrAnalystName] = this.AnalystName;

            if (dataSet.ExtendedProperties.Contains(BatchAttrReportGeneratorName))
                dataSet.ExtendedProperties.Remove(BatchAttrReportGeneratorName);

            dataSet.ExtendedProperties[BatchAttrReportGeneratorName] = this.ReportGeneratorName;

            if (dataSet.ExtendedProperties.Contains(BatchAttrAnalysisTimeStamp))
                dataSet.ExtendedProperties.Remove(BatchAttrAnalysisTimeStamp);

            // Stored as DateTime values, not text, so the Kind and ticks survive a round trip
            // through LoadAnalysisTimeStamp unchanged.
            dataSet.ExtendedProperties[BatchAttrAnalysisTimeStamp] = this.AnalysisTimeStamp;

            if (dataSet.ExtendedProperties.Contains(BatchAttrDAMethodLastAppliedTimeStamp))
                dataSet.ExtendedProperties.Remove(BatchAttrDAMethodLastAppliedTimeStamp);

            dataSet.ExtendedProperties[BatchAttrDAMethodLastAppliedTimeStamp] = this.DAMethodLastAppliedTimeStamp;

            if (dataSet.ExtendedProperties.Contains(BatchAttrCalibrationLastUpdatedTimeStamp))
                dataSet.ExtendedProperties.Remove(BatchAttrCalibrationLastUpdatedTimeStamp);

            dataSet.ExtendedProperties[BatchAttrCalibrationLastUpdatedTimeStamp] = this.CalibrationLastUpdatedTimeStamp;

            if (dataSet.ExtendedProperties.Contains(BatchAttrReportGenerationStartedTimeStamp))
                dataSet.ExtendedProperties.Remove(BatchAttrReportGenerationStartedTimeStamp);

            dataSet.ExtendedProperties[BatchAttrReportGenerationStartedTimeStamp] = this.ReportGenerationStartedTimeStamp;

            if (dataSet.ExtendedProperties.Contains(BatchAttrReportResultsDataPathFileName))
                dataSet.ExtendedProperties.Remove(BatchAttrReportResultsDataPathFileName);

            dataSet.ExtendedProperties[BatchAttrReportResultsDataPathFileName] = this.ReportResultsDataPathFileName;


            if (dataSet.ExtendedProperties.Contains(BatchAttrAnalyzeQuantVersion))
                dataSet.ExtendedProperties.Remove(BatchAttrAnalyzeQuantVersion);

            // Read from the fields rather than the properties, which gives the same value because
            // the getters are plain.
            dataSet.ExtendedProperties[BatchAttrAnalyzeQuantVersion] = this.analyzeQuantVersion;


            if (dataSet.ExtendedProperties.Contains(BatchAttrReportQuantVersion))
                dataSet.ExtendedProperties.Remove(BatchAttrReportQuantVersion);

            dataSet.ExtendedProperties[BatchAttrReportQuantVersion] = this.reportQuantVersion;


            if (dataSet.ExtendedProperties.Contains(BatchAttrComplianceName))
                dataSet.ExtendedProperties.Remove(BatchAttrComplianceName);

            // Stored even when null, which a later LoadCompliance returns as null again.
            dataSet.ExtendedProperties[BatchAttrComplianceName] = this.complianceName;   


            if (dataSet.ExtendedProperties.Contains(BatchAttrComplianceVersion))
                dataSet.ExtendedProperties.Remove(BatchAttrComplianceVersion);

            dataSet.ExtendedProperties[BatchAttrComplianceVersion] = this.complianceVersion;


            if (dataSet.ExtendedProperties.Contains(BatchAttrComplianceServer))
                dataSet.ExtendedProperties.Remove(BatchAttrComplianceServer);

            dataSet.ExtendedProperties[BatchAttrComplianceServer] = this.complianceServer;


            if (dataSet.ExtendedProperties.Contains(BatchAttrFeatureDetection))
                dataSet.ExtendedProperties.Remove(BatchAttrFeatureDetection);

            dataSet.ExtendedProperties[BatchAttrFeatureDetection] = this.FeatureDetection;
            

            if (dataSet.ExtendedProperties.Contains(BatchAttrRepositoryRevisionNumber))
                dataSet.ExtendedProperties.Remove(BatchAttrRepositoryRevisionNumber);

            dataSet.ExtendedProperties[BatchAttrRepositoryRevisionNumber] = this.repositoryRevisionNumber;


            if (dataSet.ExtendedProperties.Contains(BatchAttrUseProfileData))
                dataSet.ExtendedProperties.Remove(BatchAttrUseProfileData);

            dataSet.ExtendedProperties[BatchAttrUseProfileData] = this.UseProfileData;

            // The e-signature entries are the only settings this method stores that WriteXml does
            // not emit.
            if (dataSet.ExtendedProperties.Contains(BatchAttrESignatureDocumentID))
                dataSet.ExtendedProperties.Remove(BatchAttrESignatureDocumentID);

            dataSet.ExtendedProperties[BatchAttrESignatureDocumentID] = this.ESignatureDocumentID;

            if (dataSet.ExtendedProperties.Contains(BatchAttrESignatureLocked))
                dataSet.ExtendedProperties.Remove(BatchAttrESignatureLocked);

            dataSet.ExtendedProperties[BatchAttrESignatureLocked] = this.ESignatureLocked;
        }

        /// <summary>
        /// MemberwiseClone copies every field, including the delegate fields behind the four
        /// events, so the copy starts with the same subscribers. The strings and DateTimes need no
        /// deeper copy because strings are immutable and DateTimes are values.
        /// </summary>
        [SDKVisible]
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion //Public methods & properties

        #region Private methods (called by Read methods)...


        /// <summary>
        /// Sets only schemaVersion, not schemaVersionRead, unlike the SchemaVersion case in
        /// ReadXml.
        /// </summary>
        private void LoadSchemaVersion(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrSchemaVersion))
            {
                try
                {
                    // This is an unboxing cast, not a parse. A stored string such as "12" throws
                    // InvalidCastException and leaves the field unchanged.
                    schemaVersion = (int)dataSet.ExtendedProperties[BatchAttrSchemaVersion];
                }
                catch (Exception)
                {
                    // The catch logs the stored value and swallows the exception, so a bad entry
                    // keeps the previous value and LoadFromExtendedProperties carries on with the
                    // next key.
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse SchemaVersion attribute = " + dataSet.ExtendedProperties[BatchAttrSchemaVersion].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Restores the counter that WriteXml will emit, incremented, on the next save.
        /// </summary>
        private void LoadDataVersion(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrDataVersion))
            {
                try
                {
                    dataVersion = (int)dataSet.ExtendedProperties[BatchAttrDataVersion];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse DataVersion attribute = " + dataSet.ExtendedProperties[BatchAttrDataVersion].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Unboxes to BatchState. A name string stored under this key fails the cast and is not
        /// parsed.
        /// </summary>
        private void LoadBatchState(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrBatchState))
            {
                try
                {
                    batchState = (BatchState)dataSet.ExtendedProperties[BatchAttrBatchState];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse BatchState attribute = " + dataSet.ExtendedProperties[BatchAttrBatchState].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Requires a boxed double. A boxed int such as 80 throws InvalidCastException, and the
        /// field keeps its earlier value, 80.0 on a new object.
        /// </summary>
        private void LoadReferenceWindow(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrReferenceWindow))
            {
                try
                {
                    referenceWindow = (double)dataSet.ExtendedProperties[BatchAttrReferenceWindow];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ReferenceWindow attribute = " + dataSet.ExtendedProperties[BatchAttrReferenceWindow].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Unboxes to RTRecognitionWindowUnits. Text such as "Percent" is not converted and ends in
        /// the warning branch.
        /// </summary>
        private void LoadReferenceWindowPercentOrMinutes(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrReferenceWindowPercentOrMinutes))
            {
                try
                {
                    referenceWindowPercentOrMinutes = (RTRecognitionWindowUnits)dataSet.ExtendedProperties[BatchAttrReferenceWindowPercentOrMinutes];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ReferenceWindowPercentOrMinutes attribute = " + dataSet.ExtendedProperties[BatchAttrReferenceWindowPercentOrMinutes].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same double-only rule as LoadReferenceWindow. On failure the field stays at its previous
        /// value, 70.0 by default.
        /// </summary>
        private void LoadNonReferenceWindow(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrNonReferenceWindow))
            {
                try
                {
                    nonReferenceWindow = (double)dataSet.ExtendedProperties[BatchAttrNonReferenceWindow];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse NonReferenceWindow attribute = " + dataSet.ExtendedProperties[BatchAttrNonReferenceWindow].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same enum-unboxing rule as the reference window units.
        /// </summary>
        private void LoadNonReferenceWindowPercentOrMinutes(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrNonReferenceWindowPercentOrMinutes))
            {
                try
                {
                    nonReferenceWindowPercentOrMinutes = (RTRecognitionWindowUnits)dataSet.ExtendedProperties[BatchAttrNonReferenceWindowPercentOrMinutes];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse NonReferenceWindowPercentOrMinutes attribute = " + dataSet.ExtendedProperties[BatchAttrNonReferenceWindowPercentOrMinutes].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Expects the fraction as a boxed double. A boxed float or decimal also fails the unboxing
        /// cast.
        /// </summary>
        private void LoadCorrelationWindow(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrCorrelationWindow))
            {
                try
                {
                    correlationWindow = (double)dataSet.ExtendedProperties[BatchAttrCorrelationWindow];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse CorrelationWindow attribute = " + dataSet.ExtendedProperties[BatchAttrCorrelationWindow].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Requires a boxed bool. The string "true" is not converted, so the default true stays and
        /// a warning is logged.
        /// </summary>
        private void LoadApplyMultiplierTarget(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierTarget))
            {
                try
                {
                    applyMultiplierTarget = (bool)dataSet.ExtendedProperties[BatchAttrApplyMultiplierTarget];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ApplyMultiplierTarget attribute = " + dataSet.ExtendedProperties[BatchAttrApplyMultiplierTarget].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same boxed-bool rule. A failed cast leaves the default true in place.
        /// </summary>
        private void LoadApplyMultiplierSurrogate(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierSurrogate))
            {
                try
                {
                    applyMultiplierSurrogate = (bool)dataSet.ExtendedProperties[BatchAttrApplyMultiplierSurrogate];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ApplyMultiplierSurrogate attribute = " + dataSet.ExtendedProperties[BatchAttrApplyMultiplierSurrogate].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same boxed-bool rule, writing the field directly as ReadXml's matching case does.
        /// </summary>
        private void LoadApplyMultiplierMatrixSpike(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierMatrixSpike))
            {
                try
                {
                    applyMultiplierMatrixSpike = (bool)dataSet.ExtendedProperties[BatchAttrApplyMultiplierMatrixSpike];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ApplyMultiplierMatrixSpike attribute = " + dataSet.ExtendedProperties[BatchAttrApplyMultiplierMatrixSpike].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same boxed-bool rule. Note that the default for this flag is false.
        /// </summary>
        private void LoadApplyMultiplierISTD(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierISTD))
            {
                try
                {
                    applyMultiplierISTD = (bool)dataSet.ExtendedProperties[BatchAttrApplyMultiplierISTD];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ApplyMultiplierISTD attribute = " + dataSet.ExtendedProperties[BatchAttrApplyMultiplierISTD].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same boxed-bool rule, with false as the default.
        /// </summary>
        private void LoadIgnorePeaksNotFound(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrIgnorePeaksNotFound))
            {
                try
                {
                    ignorePeaksNotFound = (bool)dataSet.ExtendedProperties[BatchAttrIgnorePeaksNotFound];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse IgnorePeaksNotFound attribute = " + dataSet.ExtendedProperties[BatchAttrIgnorePeaksNotFound].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same boxed-bool rule for the audit-trail flag.
        /// </summary>
        private void LoadAuditTrail(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrAuditTrail))
            {
                try
                {
                    auditTrail = (bool)dataSet.ExtendedProperties[BatchAttrAuditTrail];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse AuditTrail attribute = " + dataSet.ExtendedProperties[BatchAttrAuditTrail].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// A null entry casts cleanly to null and overwrites the field. Only a value that is not a
        /// string reaches the catch.
        /// </summary>
        private void LoadAuditTrailHashCode(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrAuditTrailHashCode))
            {
                try
                {
                    auditTrailHashCode = (string)dataSet.ExtendedProperties[BatchAttrAuditTrailHashCode];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse AuditTrailHashCode attribute = " + dataSet.ExtendedProperties[BatchAttrAuditTrailHashCode].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string cast as the audit hash: null passes through, and other types are logged and
        /// skipped.
        /// </summary>
        private void LoadAuditTrailFileRevision(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrAuditTrailFileRevision))
            {
                try
                {
                    auditTrailFileRevision = (string)dataSet.ExtendedProperties[BatchAttrAuditTrailFileRevision];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse BatchAttrAuditTrailFileRevision attribute = " + dataSet.ExtendedProperties[BatchAttrAuditTrailFileRevision].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same boxed-bool rule for RelativeISTD.
        /// </summary>
        private void LoadRelativeISTD(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrRelativeISTD))
            {
                try
                {
                    relativeISTD = (bool)dataSet.ExtendedProperties[BatchAttrRelativeISTD];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse RelativeISTD attribute = " + dataSet.ExtendedProperties[BatchAttrRelativeISTD].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// A string cast, so null is accepted and overwrites the field, and only a value of another
        /// type is logged and skipped.
        /// </summary>
        private void LoadLibraryPathFileName(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrLibraryPathFileName))
            {
                try
                {
                    libraryPathFileName = (string)dataSet.ExtendedProperties[BatchAttrLibraryPathFileName];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse LibraryPathFileName attribute = " + dataSet.ExtendedProperties[BatchAttrLibraryPathFileName]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string-cast rule as LoadLibraryPathFileName.
        /// </summary>
        private void LoadLibraryMethodPathFileName(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrLibraryMethodPathFileName))
            {
                try
                {
                    libraryMethodPathFileName = (string)dataSet.ExtendedProperties[BatchAttrLibraryMethodPathFileName];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse LibraryMethodPathFileName attribute = " + dataSet.ExtendedProperties[BatchAttrLibraryMethodPathFileName]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string-cast rule for the reference library path.
        /// </summary>
        private void LoadRefLibraryPathFileName(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrRefLibraryPathFileName))
            {
                try
                {
                    refLibraryPathFileName = (string)dataSet.ExtendedProperties[BatchAttrRefLibraryPathFileName];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse RefLibraryPathFileName attribute = " + dataSet.ExtendedProperties[BatchAttrRefLibraryPathFileName]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string-cast rule for the reference library pattern path.
        /// </summary>
        private void LoadRefLibraryPatternPathFileName(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrRefLibraryPatternPathFileName))
            {
                try
                {
                    refLibraryPatternPathFileName = (string)dataSet.ExtendedProperties[BatchAttrRefLibraryPatternPathFileName];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse RefLibraryPatternPathFileName attribute = " + dataSet.ExtendedProperties[BatchAttrRefLibraryPatternPathFileName]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Requires a boxed double of hours. A boxed int such as 24 fails the cast and leaves the
        /// previous value.
        /// </summary>
        private void LoadCCMaximumElapsedTimeInHours(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrCCMaximumElapsedTimeInHours))
            {
                try
                {
                    ccMaxElapsedTimeInHours = (double)dataSet.ExtendedProperties[BatchAttrCCMaximumElapsedTimeInHours];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse CCMaximumElapsedTimeInHours attribute = " + dataSet.ExtendedProperties[BatchAttrCCMaximumElapsedTimeInHours].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Unboxes to BracketingType. A name string is not parsed here, unlike in ReadXml.
        /// </summary>
        private void LoadBracketingType(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrBracketingType))
            {
                try
                {
                    bracketingType = (BracketingType)dataSet.ExtendedProperties[BatchAttrBracketingType];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse BracketingType attribute = " + dataSet.ExtendedProperties[BatchAttrBracketingType].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Writes the field, so StandardAdditionChangeEvent is not raised while loading.
        /// </summary>
        private void LoadStandardAddition(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrStandardAddition))
            {
                try
                {
                    standardAddition = (bool)dataSet.ExtendedProperties[BatchAttrStandardAddition];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse StandardAddition attribute = " + dataSet.ExtendedProperties[BatchAttrStandardAddition].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Writes the field, so BackgroundSubtractionChangeEvent is not raised while loading.
        /// </summary>
        private void LoadDynamicBackgroundSubtraction(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrDynamicBackgroundSubtraction))
            {
                try
                {
                    dynamicBackgroundSubtraction = (bool)dataSet.ExtendedProperties[BatchAttrDynamicBackgroundSubtraction];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse DynamicBackgroundSubtraction attribute = " + dataSet.ExtendedProperties[BatchAttrDynamicBackgroundSubtraction].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// String cast. A null entry clears the batch name, and a value of another type is logged
        /// and skipped.
        /// </summary>
        private void LoadBatchName(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrBatchName))
            {
                try
                {
                    batchName = (string)dataSet.ExtendedProperties[BatchAttrBatchName];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse BatchName attribute = " + dataSet.ExtendedProperties[BatchAttrBatchName]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string-cast rule for the batch data path.
        /// </summary>
        private void LoadBatchDataPathFileName(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrBatchDataPathFileName))
            {
                try
                {
                    batchDataPathFileName = (string)dataSet.ExtendedProperties[BatchAttrBatchDataPathFileName];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse BatchDataPathFileName attribute = " + dataSet.ExtendedProperties[BatchAttrBatchDataPathFileName]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string-cast rule for the method path origin.
        /// </summary>
        private void LoadDAMethodPathFileNameOrigin(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrDAMethodPathFileNameOrigin))
            {
                try
                {
                    daMethodPathFileNameOrigin = (string)dataSet.ExtendedProperties[BatchAttrDAMethodPathFileNameOrigin];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse DAMethodPathFileNameOrigin attribute = " + dataSet.ExtendedProperties[BatchAttrDAMethodPathFileNameOrigin]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string-cast rule for the analyst name.
        /// </summary>
        private void LoadAnalystName(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrAnalystName))
            {
                try
                {
                    analystName = (string)dataSet.ExtendedProperties[BatchAttrAnalystName];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse AnalystName attribute = " + dataSet.ExtendedProperties[BatchAttrAnalystName]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string-cast rule for the report generator name.
        /// </summary>
        private void LoadReportGeneratorName(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrReportGeneratorName))
            {
                try
                {
                    reportGeneratorName = (string)dataSet.ExtendedProperties[BatchAttrReportGeneratorName];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ReportGeneratorName attribute = " + dataSet.ExtendedProperties[BatchAttrReportGeneratorName]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Needs a boxed DateTime, as ApplyToExtendedProperties stores it. A date held as text
        /// fails the cast and the field keeps its value.
        /// </summary>
        private void LoadAnalysisTimeStamp(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrAnalysisTimeStamp))
            {
                try
                {
                    analysisTimeStamp = (DateTime)dataSet.ExtendedProperties[BatchAttrAnalysisTimeStamp];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse AnalysisTimeStamp attribute = " + dataSet.ExtendedProperties[BatchAttrAnalysisTimeStamp].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same boxed-DateTime rule as LoadAnalysisTimeStamp.
        /// </summary>
        private void LoadDAMethodLastAppliedTimeStamp(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrDAMethodLastAppliedTimeStamp))
            {
                try
                {
                    daMethodLastAppliedTimeStamp = (DateTime)dataSet.ExtendedProperties[BatchAttrDAMethodLastAppliedTimeStamp];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse DAMethodLastAppliedTimeStamp attribute = " + dataSet.ExtendedProperties[BatchAttrDAMethodLastAppliedTimeStamp].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same boxed-DateTime rule for the calibration timestamp.
        /// </summary>
        private void LoadCalibrationLastUpdatedTimeStamp(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrCalibrationLastUpdatedTimeStamp))
            {
                try
                {
                    calibrationLastUpdatedTimeStamp = (DateTime)dataSet.ExtendedProperties[BatchAttrCalibrationLastUpdatedTimeStamp];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse CalibrationLastUpdatedTimeStamp attribute = " + dataSet.ExtendedProperties[BatchAttrCalibrationLastUpdatedTimeStamp].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same boxed-DateTime rule for the report start timestamp.
        /// </summary>
        private void LoadReportGenerationStartedTimeStamp(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrReportGenerationStartedTimeStamp))
            {
                try
                {
                    reportGenerationStartedTimeStamp = (DateTime)dataSet.ExtendedProperties[BatchAttrReportGenerationStartedTimeStamp];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ReportGenerationStartedTimeStamp attribute = " + dataSet.ExtendedProperties[BatchAttrReportGenerationStartedTimeStamp].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string-cast rule for the report results path.
        /// </summary>
        private void LoadReportResultsDataPathFileName(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrReportResultsDataPathFileName))
            {
                try
                {
                    reportResultsDataPathFileName = (string)dataSet.ExtendedProperties[BatchAttrReportResultsDataPathFileName];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ReportResultsDataPathFileName attribute = " + dataSet.ExtendedProperties[BatchAttrReportResultsDataPathFileName]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string-cast rule, writing the field behind AnalyzeQuantVersion.
        /// </summary>
        private void LoadAnalyzeQuantVersion(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrAnalyzeQuantVersion))
            {
                try
                {
                    this.analyzeQuantVersion = (string)dataSet.ExtendedProperties[BatchAttrAnalyzeQuantVersion];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse AnalyzeQuantVersion attribute = " + dataSet.ExtendedProperties[BatchAttrAnalyzeQuantVersion]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string-cast rule, writing the field behind ReportQuantVersion.
        /// </summary>
        private void LoadReportQuantVersion(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrReportQuantVersion))
            {
                try
                {
                    this.reportQuantVersion = (string)dataSet.ExtendedProperties[BatchAttrReportQuantVersion];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ReportQuantVersion attribute = " + dataSet.ExtendedProperties[BatchAttrReportQuantVersion]?.ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Returns the stored string, or null when the key is absent or the value is not a string.
        /// The as operator does not throw on a wrong type, so, unlike the other loaders, such a
        /// value is not logged.
        /// </summary>
        private string LoadCompliance(System.Data.DataSet dataSet, string name)
        {
            if (dataSet.ExtendedProperties.Contains(name))
            {
                try
                {
                    return dataSet.ExtendedProperties[name] as string;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse " + name + " attribute:" + ex.ToString(), CatWarning);
                }
            }

            // Null is also what the caller assigns when the key is absent, which clears any
            // earlier compliance value.
            return null;
        }

        /// <summary>
        /// Writes the field, so FeatureDetectionChangeEvent is not raised here, even though
        /// ReadXml's case for the same key does raise it.
        /// </summary>
        private void LoadFeatureDetection(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrFeatureDetection))
            {
                try
                {
                    this.featureDetection = (bool)dataSet.ExtendedProperties[BatchAttrFeatureDetection];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse Feature Detection attribute = " + dataSet.ExtendedProperties[BatchAttrFeatureDetection].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Same string-cast rule for the repository revision number.
        /// </summary>
        private void LoadRepositoryRevisionNumber(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrRepositoryRevisionNumber))
            {
                try
                {
                    this.repositoryRevisionNumber = (string)dataSet.ExtendedProperties[BatchAttrRepositoryRevisionNumber];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse Repository Revision Number attribute = " + dataSet.ExtendedProperties[BatchAttrRepositoryRevisionNumber].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Writes the field, so UseProfileDataChangeEvent is not raised, unlike ReadXml, which
        /// assigns through the property.
        /// </summary>
        private void LoadUseProfileData(System.Data.DataSet dataSet)
        {
            if (dataSet.ExtendedProperties.Contains(BatchAttrUseProfileData))
            {
                try
                {
                    this.useProfileData = (bool)dataSet.ExtendedProperties[BatchAttrUseProfileData];
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, "Failed to parse Feature Detection attribute = " + dataSet.ExtendedProperties[BatchAttrUseProfileData].ToString(), CatWarning);
                }
            }
        }

        /// <summary>
        /// Generic form of the loaders. It returns true only when the key exists and its value
        /// casts to T, and the caller decides whether to assign.
        /// </summary>
        private bool LoadExtendedProperty<T>(DataSet dataSet, string name, out T value)
        {
            // Assigns the out parameter first so it is set on every path. For T = bool, an absent
            // key yields false together with a false return.
            value = default(T);
            if (dataSet.ExtendedProperties.Contains(name))
            {
                try
                {
                    // For a value type T, the stored object must be exactly that boxed type. For a
                    // reference type T, null or an instance of a derived type also passes.
                    value = (T)dataSet.ExtendedProperties[name];
                    return true;
                }
                catch (Exception ex)
                {
                    // Logs a warning with the key and value, then an error-category entry carrying
                    // the exception, and falls through to return false.
                    Trace.WriteLineIf(ts.TraceWarning, string.Format("Failed to parse attribute {0} = {1}", name, dataSet.ExtendedProperties[name]), CatWarning);
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                }
            }

            // Reached both for an absent key and for a failed cast, so callers cannot tell the two
            // apart from the result.
            return false;
        }

        #endregion //Private methods


        #region Event Management...

        /// <summary>
        /// Raised by the StandardAddition setter with this object as sender and EventArgs.Empty.
        /// </summary>
        public event StandardAdditionChangedEventHandler StandardAdditionChangeEvent;
        private void OnStandardAdditionChanged(string attrName)
        {
            // The null test skips the call when there are no subscribers.
            if (StandardAdditionChangeEvent != null)
                StandardAdditionChangeEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised by the DynamicBackgroundSubtraction setter with this object as sender and
        /// EventArgs.Empty.
        /// </summary>
        public event BackgroundSubtractionChangedEventHandler BackgroundSubtractionChangeEvent;
        private void OnBackgroundSubtractionChanged(string attrName)
        {
            if (BackgroundSubtractionChangeEvent != null)
                BackgroundSubtractionChangeEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised by the FeatureDetection setter, including during ReadXml, with EventArgs.Empty.
        /// </summary>
        public event FeatureDetectionChangedEventHandler FeatureDetectionChangeEvent;
        private void OnFeatureDetectionChanged()
        {
            if (FeatureDetectionChangeEvent != null)
                FeatureDetectionChangeEvent(this, EventArgs.Empty);

        }

        /// <summary>
        /// Raised by the UseProfileData setter, including during ReadXml, with EventArgs.Empty.
        /// </summary>
        public event UseProfileDataChangedEventHandler UseProfileDataChangeEvent;
        private void OnUseProfileDataChanged()
        {
            if (UseProfileDataChangeEvent != null)
                UseProfileDataChangeEvent(this, EventArgs.Empty);

        }

        #endregion // Event Management

    }
}
