namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml.Serialization;

    using Agilent.CyvaVik.Framework.Common.Utilities;

    /// <summary>The module that gave out the data (used by Search)</summary>
    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class InstrumentModuleType : IInstrumentModuleType
    {
        private string nameField;

        private string displayNameField;

        private string manufacturerField;

        private string typeField;

        private string partNoField;

        private string serialNoField;

        private string firmwareRevisionField;

        private string driverVersionField;

        private string connectionInfoField;

        private string additionalInformationField;

        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        public string DisplayName
        {
            get { return this.displayNameField; }
            set { this.displayNameField = value; }
        }

        public string Manufacturer
        {
            get { return this.manufacturerField; }
            set { this.manufacturerField = value; }
        }

        public string Type
        {
            get { return this.typeField; }
            set { this.typeField = value; }
        }

        public string PartNo
        {
            get { return this.partNoField; }
            set { this.partNoField = value; }
        }

        public string SerialNo
        {
            get { return this.serialNoField; }
            set { this.serialNoField = value; }
        }

        public string FirmwareRevision
        {
            get { return this.firmwareRevisionField; }
            set { this.firmwareRevisionField = value; }
        }

        public string DriverVersion
        {
            get { return this.driverVersionField; }
            set { this.driverVersionField = value; }
        }

        public string ConnectionInfo
        {
            get { return this.connectionInfoField; }
            set { this.connectionInfoField = value; }
        }

        public string AdditionalInformation
        {
            get { return this.additionalInformationField; }
            set { this.additionalInformationField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class InstrumentAppSpecType
    {
        private TallalorChemStoreInstrumentType itemField;

        [XmlElement("TallalorChemStore")]
        public TallalorChemStoreInstrumentType Item
        {
            get { return this.itemField; }
            set { this.itemField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class TallalorChemStoreInstrumentType
    {
        private string hostnameField;

        private byte[] hashValueField;

        public string Hostname
        {
            get { return this.hostnameField; }
            set { this.hostnameField = value; }
        }

        [XmlElement(DataType = "base64Binary")]
        public byte[] HashValue
        {
            get { return this.hashValueField; }
            set { this.hashValueField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class UserType : NamedGenericVersionedObjectType
    {
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class CustomFieldContentType
    {
    }

    /// <summary>
    /// To fix the EntityKeyType identifier attributes.
    /// </summary>
    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class EntityKeyType
    {
        private string iidField;

        private int verField;

        [XmlAttribute(AttributeName = "iid")]
        public string Iid
        {
            get { return this.iidField; }
            set { this.iidField = value; }
        }

        [XmlAttribute(AttributeName = "ver")]
        public int Ver
        {
            get { return this.verField; }
            set { this.verField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class LongUnitType : CoreTypes.ValueBaseType, ILongUnitType, ILongType
    {
        private long valField;

        private string unitField;

        [XmlAttribute(AttributeName = "val")]
        public long Val
        {
            get { return this.valField; }
            set { this.valField = value; }
        }

        [XmlAttribute(AttributeName = "unit")]
        public string Unit
        {
            get { return this.unitField; }
            set { this.unitField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class IntegerUnitType : CoreTypes.ValueBaseType, IIntegerUnitType, CoreTypes.IIntegerType
    {
        private int valField;

        private string unitField;

        [XmlAttribute(AttributeName = "val")]
        public int Val
        {
            get { return this.valField; }
            set { this.valField = value; }
        }

        [XmlAttribute(AttributeName = "unit")]
        public string Unit
        {
            get { return this.unitField; }
            set { this.unitField = value; }
        }
    }

    /// <summary>
    /// To add Measured data properties directly to InjectionType
    /// </summary>
    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class InjectionsType : IInjectionsType, IContent, CoreTypes.IObjectRoot
    {
        private List<InjectionMeasDataType> measDataField;

        private List<InjectionResultType> resultField;

        [XmlElement("MeasData")]
        public List<InjectionMeasDataType> MeasData
        {
            get { return this.measDataField; }
            set { this.measDataField = value; }
        }

        [XmlElement("Result")]
        public List<InjectionResultType> Results
        {
            get { return this.resultField; }
            set { this.resultField = value; }
        }
    }

    /// <summary>
    /// To add Setup, MeasData properties directly to SamplesType
    /// </summary>
    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class SamplesType : ISamplesType, IContent, CoreTypes.IObjectRoot
    {
        private List<SampleSetupType> setupField;

        private List<SampleMeasDataType> measDataField;

        [XmlElement("Setup")]
        public List<SampleSetupType> Setups
        {
            get { return this.setupField; }
            set { this.setupField = value; }
        }

        [XmlElement("MeasData")]
        public List<SampleMeasDataType> MeasData
        {
            get { return this.measDataField; }
            set { this.measDataField = value; }
        }
    }

    /// <summary>
    /// To add Setups, MeasDatas properties directly to SampleContextsType.
    /// </summary>
    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class SampleContextsType : ISampleContextsType, IContent, CoreTypes.IObjectRoot
    {
        private List<SampleSetupContextType> setupField;

        private List<SampleMeasDataContextType> measDataField;

        [XmlElement("Setup")]
        public List<SampleSetupContextType> Setups
        {
            get { return this.setupField; }
            set { this.setupField = value; }
        }

        [XmlElement("MeasData")]
        public List<SampleMeasDataContextType> MeasData
        {
            get { return this.measDataField; }
            set { this.measDataField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.21881.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class DocContentType : IDocContentType, CoreTypes.IObjectRoot
    {
        private List<UserType> userField;

        private ResourcesType resourcesField;

        private List<MethodType> methodField;

        private List<CoreTypes.MethodConfigurationType> methodConfigurationField;

        private SampleContextsType sampleContextsField;

        private SamplesType samplesField;

        private InjectionsType injectionsField;

        private CustomCalcResultsType customCalcResultsField;

        [XmlElement("User")]
        public List<UserType> Users
        {
            get { return this.userField; }
            set { this.userField = value; }
        }

        public ResourcesType Resources
        {
            get { return this.resourcesField; }
            set { this.resourcesField = value; }
        }

        [XmlElement("Method")]
        public List<MethodType> Methods
        {
            get { return this.methodField; }
            set { this.methodField = value; }
        }

        [XmlElement("MethodConfiguration")]
        public List<CoreTypes.MethodConfigurationType> MethodConfigurations
        {
            get { return this.methodConfigurationField; }
            set { this.methodConfigurationField = value; }
        }

        public SampleContextsType SampleContexts
        {
            get { return this.sampleContextsField; }
            set { this.sampleContextsField = value; }
        }

        public SamplesType Samples
        {
            get { return this.samplesField; }
            set { this.samplesField = value; }
        }

        public InjectionsType Injections
        {
            get { return this.injectionsField; }
            set { this.injectionsField = value; }
        }

        public CustomCalcResultsType CustomCalcResults
        {
            get { return this.customCalcResultsField; }
            set { this.customCalcResultsField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = AcamlVersions.CurrentNamespace, ElementName = "DocInfo", IsNullable = false)]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace, TypeName = "DocInfoType")]
    public class DocInfoType : IDocInfoType, CoreTypes.IObjectRoot
    {
        private string descriptionField;

        private string createdByUserField;

        private CreatedByApplicationType createdByApplicationField;

        private DateTime creationDateField;

        private string databaseNameField;

        private string clientNameField;

        private List<CustomFieldType> customFieldField;

        public string Description
        {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }

        public string CreatedByUser
        {
            get { return this.createdByUserField; }
            set { this.createdByUserField = value; }
        }

        public CreatedByApplicationType CreatedByApplication
        {
            get { return this.createdByApplicationField; }
            set { this.createdByApplicationField = value; }
        }

        public DateTime CreationDate
        {
            get { return this.creationDateField; }
            set { this.creationDateField = value; }
        }

        public string DatabaseName
        {
            get { return this.databaseNameField; }
            set { this.databaseNameField = value; }
        }

        public string ClientName
        {
            get { return this.clientNameField; }
            set { this.clientNameField = value; }
        }

        [XmlElement("CustomField")]
        public List<CustomFieldType> CustomFields
        {
            get { return this.customFieldField; }
            set { this.customFieldField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class DocType : IDocType, CoreTypes.IObjectRoot
    {
        private string docIDField;

        private DocInfoType docInfoField;

        private DocContentType contentField;

        private bool contentVersionedField;

        public DocType()
        {
            this.contentVersionedField = false;
        }

        public string DocID
        {
            get { return this.docIDField; }
            set { this.docIDField = value; }
        }

        public DocInfoType DocInfo
        {
            get { return this.docInfoField; }
            set { this.docInfoField = value; }
        }

        public DocContentType Content
        {
            get { return this.contentField; }
            set { this.contentField = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ContentVersioned
        {
            get { return this.contentVersionedField; }
            set { this.contentVersionedField = value; }
        }
    }

    /// <summary>
    /// Specialized fixes for MigrationStepType
    /// </summary>
    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class MigrationStepType : IMigrationStepType
    {
        private string fromNamespaceField;

        private string toNamespaceField;

        private DateTime dateField;

        private string applicationField;

        public string FromNamespace
        {
            get { return this.fromNamespaceField; }
            set { this.fromNamespaceField = value; }
        }

        public string ToNamespace
        {
            get { return this.toNamespaceField; }
            set { this.toNamespaceField = value; }
        }

        public DateTime Date
        {
            get { return this.dateField; }
            set { this.dateField = value; }
        }

        public string Application
        {
            get { return this.applicationField; }
            set { this.applicationField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.20711.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace, TypeName = "MigrationHistoryType")]
    [XmlRoot(Namespace = AcamlVersions.CurrentNamespace, ElementName = "MigrationHistory")]
    public class MigrationHistoryType : IMigrationHistoryType
    {
        private List<MigrationStepType> migrationStepField;

        [XmlElement("MigrationStep")]
        public List<MigrationStepType> MigrationSteps
        {
            get { return this.migrationStepField; }
            set { this.migrationStepField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.40307.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class BackgroundSubtractionType : IBackgroundSubtractionType
    {
        private BackgroundSubtractionModeEnum subtractionModeField;

        private BackgroundSubtractionReferenceSignalType referenceSignalField;

        public BackgroundSubtractionModeEnum SubtractionMode
        {
            get { return this.subtractionModeField; }
            set { this.subtractionModeField = value; }
        }

        public BackgroundSubtractionReferenceSignalType ReferenceSignal
        {
            get { return this.referenceSignalField; }
            set { this.referenceSignalField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.40307.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class BackgroundSubtractionReferenceSignalType : IBackgroundSubtractionReferenceSignalType
    {
        private object itemField;

        [XmlElement("ExternalReferenceDescription", typeof(string))]
        [XmlElement("InjectionMeasData_ID", typeof(InjectionMeasDataRefType))]
        public object Item
        {
            get { return this.itemField; }
            set { this.itemField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.40307.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class PeakDeletionType
    {
        private PeakDeletionTypeEnum deletionTypeField;

        private TimeRangeType rangeField;

        public PeakDeletionTypeEnum DeletionType
        {
            get { return this.deletionTypeField; }
            set { this.deletionTypeField = value; }
        }

        public TimeRangeType Range
        {
            get { return this.rangeField; }
            set { this.rangeField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.40307.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class BackgroundSubtractionSignalType : IBackgroundSubtractionSignalType
    {
        private object itemField;

        [XmlElement("ExternalSignal", typeof(BackgroundSubtractionExternalSignalType))]
        [XmlElement("Signal_ID", typeof(SignalRefType))]
        public object Item
        {
            get { return this.itemField; }
            set { this.itemField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("XsdObjectModelGenerator", "0.1.40307.9999")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = AcamlVersions.CurrentNamespace)]
    public class BackgroundSubtractionExternalSignalType : IBackgroundSubtractionExternalSignalType
    {
        private string filenameField;

        private string traceIDField;

        public string Filename
        {
            get { return this.filenameField; }
            set { this.filenameField = value; }
        }

        public string TraceID
        {
            get { return this.traceIDField; }
            set { this.traceIDField = value; }
        }
    }

    /// <summary>Some informations about the ACAML schemas</summary>
    public static class AcamlVersions
    {
        /// <summary>Current namespace</summary>
        public const string CurrentNamespace = "urn:schemas-agilent-com:acaml21";

        /// <summary>Current namespace without the prefix "urn:schemas-agilent-com:"</summary>
        public static string CurrentNamespaceString => "acaml21";

        /// <summary>Version of the current schmea.</summary>
        public static string CurrentVersion => "2.1";

        /// <summary>This contains all the older schemas.</summary>
        public static string[] ObsoleteNamespaceStrings => 
                                                    new[] { "acaml11", "acaml12", "acaml13", "acaml14", "acaml15", "acaml20" };

        /// <summary>Gets the full namespace for a given string.</summary>
        /// <param name="namespaceString">The namespace string.</param>
        /// <returns>The full namespace if defined, otherwise null.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "This really is a string.")]
        public static string GetFullNamespace(string namespaceString)
        {
            namespaceString = ParamValidator.CheckNotNullOrEmpty(namespaceString, nameof(namespaceString));
            return "urn:schemas-agilent-com:" + namespaceString;
        }
    }

    /// <summary>Extended functions of IDocInfoType.</summary>
    public static class ExtensionsIDocInfoType
    {
        /// <summary>The name that should be stored in custom fields.</summary>
        private const string OriginalApplicationNameCustomField = "OriginalApplicationName";

        /// <summary>Save the original application name in the custom fields.</summary>
        /// <param name="docInfoType"> The document information type. </param>
        public static void BackupOriginalApplicationName(this IDocInfoType docInfoType)
        {
            if (docInfoType == null)
            {
                throw new ArgumentNullException(nameof(docInfoType));
            }

            // check if this value is already present
            if (docInfoType.CustomFields != null && docInfoType.CustomFields.Exists(c => c.Name.Equals(OriginalApplicationNameCustomField, StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }

            // find current agilent app name
            var appType = docInfoType.CreatedByApplication.Item as AgilentAppType;
            if (appType != null)
            {
                if (docInfoType.CustomFields == null)
                {
                    docInfoType.CustomFields = new List<CustomFieldType>();
                }

                docInfoType.CustomFields.Add(
                    new CustomFieldType
                    {
                        Name = OriginalApplicationNameCustomField,
                        Items = new List<object>
                        {
                            new CustomFieldValueType { Value = appType.Name.ToString() }
                        }
                    });
            }
        }

        /// <summary>Gets the original application name that the document was created with.</summary>
        /// <param name="docInfoType"> The document information type. </param>
        /// <returns> name of the original application; IDA if not known. </returns>
        public static AgilentApplicationEnum GetOriginalApplicationName(this IDocInfoType docInfoType)
        {
            if (docInfoType == null)
            {
                throw new ArgumentNullException(nameof(docInfoType));
            }

            // default is known IDA
            var appName = AgilentApplicationEnum.IntelligentDataAnalysis;

            if (docInfoType.CustomFields == null)
            {
                return appName;
            }

            var customField = docInfoType.CustomFields.FirstOrDefault(c => c.Name.Equals(OriginalApplicationNameCustomField, StringComparison.OrdinalIgnoreCase));

            // find the first value
            if (customField != null && customField.Items != null && customField.Items.Count > 0)
            {
                var valueType = customField.Items[0] as CustomFieldValueType;
                if (valueType != null)
                {
                    appName = (AgilentApplicationEnum)Enum.Parse(typeof(AgilentApplicationEnum), valueType.Value);
                }
            }

            return appName;
        }
    }
}
