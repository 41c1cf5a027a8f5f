namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class ProcessingStatusType : IProcessingStatusType {
        
        private System.Collections.Generic.List<ProcessingStatusItemType> processingStatusItemField;
        
        private ProcessingTranformationChainStateEnum transformationChainStateField;
        
        private bool transformationChainStateFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProcessingStatusItem")]
        public System.Collections.Generic.List<ProcessingStatusItemType> ProcessingStatusItems {
            get {
                return this.processingStatusItemField;
            }
            set {
                this.processingStatusItemField = value;
            }
        }
        
        /// <remarks/>
        public ProcessingTranformationChainStateEnum TransformationChainState {
            get {
                return this.transformationChainStateField;
            }
            set {
                this.transformationChainStateField = value;
                transformationChainStateFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransformationChainStateSpecified {
            get {
                return this.transformationChainStateFieldSpecified;
            }
            set {
                this.transformationChainStateFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class ProcessingStatusItemType : IProcessingStatusItemType {
        
        private string categoryField;
        
        private ProcessingTranformationStateEnum transformationStateField;
        
        private string messageField;

        /// <remarks/>
        public string Category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        /// <remarks/>
        public ProcessingTranformationStateEnum TransformationState {
            get {
                return this.transformationStateField;
            }
            set {
                this.transformationStateField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class GEInjectionResultType {
        
        private System.Collections.Generic.List<GERegionType> regionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Region")]
        public System.Collections.Generic.List<GERegionType> Regions {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class InjectionResultTechSpecType : IInjectionResultTechSpecType {
        
        private CEInjectionResultType ceField;
        
        private GEInjectionResultType geField;
        
        private MSInjectionResultType msField;

        /// <remarks/>
        public CEInjectionResultType CE {
            get {
                return this.ceField;
            }
            set {
                this.ceField = value;
            }
        }
        
        /// <remarks/>
        public GEInjectionResultType GE {
            get {
                return this.geField;
            }
            set {
                this.geField = value;
            }
        }
        
        /// <remarks/>
        public MSInjectionResultType MS {
            get {
                return this.msField;
            }
            set {
                this.msField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class CEInjectionResultType {
        
        private bool isAreaCorrectedField;
        
        private bool isAreaCorrectedFieldSpecified;

        /// <remarks/>
        public bool IsAreaCorrected {
            get {
                return this.isAreaCorrectedField;
            }
            set {
                this.isAreaCorrectedField = value;
                isAreaCorrectedFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAreaCorrectedSpecified {
            get {
                return this.isAreaCorrectedFieldSpecified;
            }
            set {
                this.isAreaCorrectedFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class GERegionType {
        
        private GEFragmentSizeType fromField;
        
        private GEFragmentSizeType toField;
        
        private GEFragmentSizeType averageSizeField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType concentrationField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType molarityField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType percentTotalAreaField;
        
        private string commentField;
        
        private string observationField;

        /// <remarks/>
        public GEFragmentSizeType From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        /// <remarks/>
        public GEFragmentSizeType To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
        
        /// <remarks/>
        public GEFragmentSizeType AverageSize {
            get {
                return this.averageSizeField;
            }
            set {
                this.averageSizeField = value;
            }
        }
        
        /// <remarks/>
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Concentration {
            get {
                if (this.concentrationField != null) {
                    this.concentrationField.SetResourceContext(this.GetType(), "Concentration");
                }
                return this.concentrationField;
            }
            set {
                this.concentrationField = value;
            }
        }
        
        /// <remarks/>
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Molarity {
            get {
                if (this.molarityField != null) {
                    this.molarityField.SetResourceContext(this.GetType(), "Molarity");
                }
                return this.molarityField;
            }
            set {
                this.molarityField = value;
            }
        }
        
        /// <remarks/>
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType PercentTotalArea {
            get {
                if (this.percentTotalAreaField != null) {
                    this.percentTotalAreaField.SetResourceContext(this.GetType(), "PercentTotalArea");
                }
                return this.percentTotalAreaField;
            }
            set {
                this.percentTotalAreaField = value;
            }
        }
        
        /// <remarks/>
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        /// <remarks/>
        public string Observation {
            get {
                return this.observationField;
            }
            set {
                this.observationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class InjectionResultAppSpecType {
        
        private TallalorChemStoreInjectionResultType itemField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TallalorChemStore")]
        public TallalorChemStoreInjectionResultType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class TallalorChemStoreInjectionResultType {
        
        private string limsApprovalStatusField;
        
        private string hostnameField;
        
        private string archiveStatusField;
        
        private byte[] hashValueField;
        
        private string chemStationRevField;
        
        private string internalIDField;
        
        private string chemStationInternalTypeField;

        /// <remarks/>
        public string LimsApprovalStatus {
            get {
                return this.limsApprovalStatusField;
            }
            set {
                this.limsApprovalStatusField = value;
            }
        }
        
        /// <remarks/>
        public string Hostname {
            get {
                return this.hostnameField;
            }
            set {
                this.hostnameField = value;
            }
        }
        
        /// <remarks/>
        public string ArchiveStatus {
            get {
                return this.archiveStatusField;
            }
            set {
                this.archiveStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] HashValue {
            get {
                return this.hashValueField;
            }
            set {
                this.hashValueField = value;
            }
        }
        
        /// <remarks/>
        public string ChemStationRev {
            get {
                return this.chemStationRevField;
            }
            set {
                this.chemStationRevField = value;
            }
        }
        
        /// <remarks/>
        public string InternalID {
            get {
                return this.internalIDField;
            }
            set {
                this.internalIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ChemStationInternalType {
            get {
                return this.chemStationInternalTypeField;
            }
            set {
                this.chemStationInternalTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21", TypeName="InjectionMeasDataType")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:schemas-agilent-com:acaml21", ElementName="InjectionMeasData")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class InjectionMeasDataType : GenericVersionedObjectType, IInjectionMeasDataType {
        
        private InjectionAcquisitionParamType acqParamField;
        
        private AcquisitionStatusType acquitionStatusField;
        
        private System.Collections.Generic.List<SignalType> signalField;
        
        private System.Collections.Generic.List<InjectionSeparationMediumType> injectionSeparationMediumField;
        
        private DoubleUnitType injectionVolumeField;
        
        private System.Collections.Generic.List<CustomFieldType> diagnosticDataField;
        
        private TimePeriodType runTimeField;
        
        private CreatedByApplicationType acquisitionApplicationField;
        
        private string acquisitionSoftwareField;
        
        private string acquisitionMethodVersionField;
        
        private string acquisitionIdentifierField;
        
        private string externalResultPathField;
        
        private InjectionMeasDataTechSpecType techSpecField;
        
        private InjectionMeasDataAppSpecType appSpecField;

        /// <remarks/>
        public InjectionAcquisitionParamType AcqParam {
            get {
                return this.acqParamField;
            }
            set {
                this.acqParamField = value;
            }
        }
        
        /// <remarks/>
        public AcquisitionStatusType AcquitionStatus {
            get {
                return this.acquitionStatusField;
            }
            set {
                this.acquitionStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Signal")]
        public System.Collections.Generic.List<SignalType> Signals {
            get {
                return this.signalField;
            }
            set {
                this.signalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InjectionSeparationMedium")]
        public System.Collections.Generic.List<InjectionSeparationMediumType> InjectionSeparationMedia {
            get {
                return this.injectionSeparationMediumField;
            }
            set {
                this.injectionSeparationMediumField = value;
            }
        }
        
        /// <remarks/>
        public DoubleUnitType InjectionVolume {
            get {
                if (this.injectionVolumeField != null) {
                    this.injectionVolumeField.SetResourceContext(this.GetType(), "InjectionVolume");
                }
                return this.injectionVolumeField;
            }
            set {
                this.injectionVolumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable=false)]
        public System.Collections.Generic.List<CustomFieldType> DiagnosticData {
            get {
                return this.diagnosticDataField;
            }
            set {
                this.diagnosticDataField = value;
            }
        }
        
        /// <remarks/>
        public TimePeriodType RunTime {
            get {
                if (this.runTimeField != null) {
                    this.runTimeField.SetResourceContext(this.GetType(), "RunTime");
                }
                return this.runTimeField;
            }
            set {
                this.runTimeField = value;
            }
        }
        
        /// <remarks/>
        public CreatedByApplicationType AcquisitionApplication {
            get {
                return this.acquisitionApplicationField;
            }
            set {
                this.acquisitionApplicationField = value;
            }
        }
        
        /// <remarks/>
        public string AcquisitionSoftware {
            get {
                return this.acquisitionSoftwareField;
            }
            set {
                this.acquisitionSoftwareField = value;
            }
        }
        
        /// <remarks/>
        public string AcquisitionMethodVersion {
            get {
                return this.acquisitionMethodVersionField;
            }
            set {
                this.acquisitionMethodVersionField = value;
            }
        }
        
        /// <remarks/>
        public string AcquisitionIdentifier {
            get {
                return this.acquisitionIdentifierField;
            }
            set {
                this.acquisitionIdentifierField = value;
            }
        }
        
        /// <remarks/>
        public string ExternalResultPath {
            get {
                return this.externalResultPathField;
            }
            set {
                this.externalResultPathField = value;
            }
        }
        
        /// <remarks/>
        public InjectionMeasDataTechSpecType TechSpec {
            get {
                return this.techSpecField;
            }
            set {
                this.techSpecField = value;
            }
        }
        
        /// <remarks/>
        public InjectionMeasDataAppSpecType AppSpec {
            get {
                return this.appSpecField;
            }
            set {
                this.appSpecField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class InjectionAcquisitionParamType : IInjectionAcquisitionParamType {
        
        private MethodRefType method_IDField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType orderNoField;
        
        private System.Collections.Generic.List<Agilent.CyvaVik.Framework.DataAccess.CoreTypes.MethodParameterType> overridenMethodParameterField;

        /// <remarks/>
        public MethodRefType Method_ID {
            get {
                return this.method_IDField;
            }
            set {
                this.method_IDField = value;
            }
        }
        
        /// <remarks/>
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType OrderNo {
            get {
                if (this.orderNoField != null) {
                    this.orderNoField.SetResourceContext(this.GetType(), "OrderNo");
                }
                return this.orderNoField;
            }
            set {
                this.orderNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OverridenMethodParameter")]
        public System.Collections.Generic.List<Agilent.CyvaVik.Framework.DataAccess.CoreTypes.MethodParameterType> OverridenMethodParameters {
            get {
                return this.overridenMethodParameterField;
            }
            set {
                this.overridenMethodParameterField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class AcquisitionStatusType : IAcquisitionStatusType {
        
        private AcquisitionStatusEnum statusField;
        
        private string messageField;

        /// <remarks/>
        public AcquisitionStatusEnum Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class SignalType : NamedGenericVersionedObjectType, ISignalType {
        
        private string typeField;
        
        private TimePeriodType beginTimeField;
        
        private TimePeriodType endTimeField;
        
        private TimePeriodType beginTimeAnalysisField;
        
        private TimePeriodType endTimeAnalysisField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType startIndexField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType endIndexField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType frequencyField;
        
        private DoubleUnitType xAxisScalingFactorField;
        
        private DoubleUnitType yAxisScalingFactorField;
        
        private string traceIDField;
        
        private TimePeriodType timeShiftField;
        
        private string extractionParametersField;
        
        private bool userGeneratedField;
        
        private bool automationGeneratedField;
        
        private string detectorNameField;
        
        private string detectorInstanceField;
        
        private string channelNameField;
        
        private MSSpectrumSearchResultsType mSSpectrumSearchResultsField;
        
        private System.Collections.Generic.List<PeakDeletionType> peakDeletionsField;
        
        private BackgroundSubtractionSignalType backgroundSubtractionField;
        
        private SignalTechSpecType techSpecField;

        /// <remarks/>
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public TimePeriodType BeginTime {
            get {
                if (this.beginTimeField != null) {
                    this.beginTimeField.SetResourceContext(this.GetType(), "BeginTime");
                }
                return this.beginTimeField;
            }
            set {
                this.beginTimeField = value;
            }
        }
        
        /// <remarks/>
        public TimePeriodType EndTime {
            get {
                if (this.endTimeField != null) {
                    this.endTimeField.SetResourceContext(this.GetType(), "EndTime");
                }
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        /// <remarks/>
        public TimePeriodType BeginTimeAnalysis {
            get {
                if (this.beginTimeAnalysisField != null) {
                    this.beginTimeAnalysisField.SetResourceContext(this.GetType(), "BeginTimeAnalysis");
                }
                return this.beginTimeAnalysisField;
            }
            set {
                this.beginTimeAnalysisField = value;
            }
        }
        
        /// <remarks/>
        public TimePeriodType EndTimeAnalysis {
            get {
                if (this.endTimeAnalysisField != null) {
                    this.endTimeAnalysisField.SetResourceContext(this.GetType(), "EndTimeAnalysis");
                }
                return this.endTimeAnalysisField;
            }
            set {
                this.endTimeAnalysisField = value;
            }
        }
        
        /// <remarks/>
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType StartIndex {
            get {
                if (this.startIndexField != null) {
                    this.startIndexField.SetResourceContext(this.GetType(), "StartIndex");
                }
                return this.startIndexField;
            }
            set {
                this.startIndexField = value;
            }
        }
        
        /// <remarks/>
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType EndIndex {
            get {
                if (this.endIndexField != null) {
                    this.endIndexField.SetResourceContext(this.GetType(), "EndIndex");
                }
                return this.endIndexField;
            }
            set {
                this.endIndexField = value;
            }
        }
        
        /// <remarks/>
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Frequency {
            get {
                if (this.frequencyField != null) {
                    this.frequencyField.SetResourceContext(this.GetType(), "Frequency");
                }
                return this.frequencyField;
            }
            set {
                this.frequencyField = value;
            }
        }
        
        /// <remarks/>
        public DoubleUnitType XAxisScalingFactor {
            get {
                if (this.xAxisScalingFactorField != null) {
                    this.xAxisScalingFactorField.SetResourceContext(this.GetType(), "XAxisScalingFactor");
                }
                return this.xAxisScalingFactorField;
            }
            set {
                this.xAxisScalingFactorField = value;
            }
        }
        
        /// <remarks/>
        public DoubleUnitType YAxisScalingFactor {
            get {
                if (this.yAxisScalingFactorField != null) {
                    this.yAxisScalingFactorField.SetResourceContext(this.GetType(), "YAxisScalingFactor");
                }
                return this.yAxisScalingFactorField;
            }
            set {
                this.yAxisScalingFactorField = value;
            }
        }
        
        /// <remarks/>
        public string TraceID {
            get {
                return this.traceIDField;
            }
            set {
                this.traceIDField = value;
            }
        }
        
        /// <remarks/>
        public TimePeriodType TimeShift {
            get {
                if (this.timeShiftField != null) {
                    this.timeShiftField.SetResourceContext(this.GetType(), "TimeShift");
                }
                return this.timeShiftField;
            }
            set {
                this.timeShiftField = value;
            }
        }
        
        /// <remarks/>
        public string ExtractionParameters {
            get {
                return this.extractionParametersField;
            }
            set {
                this.extractionParametersField = value;
            }
        }
        
        /// <remarks/>
        public bool UserGenerated {
            get {
                return this.userGeneratedField;
            }
            set {
                this.userGeneratedField = value;
            }
        }
        
        /// <remarks/>
        public bool AutomationGenerated {
            get {
                return this.automationGeneratedField;
            }
            set {
                this.automationGeneratedField = value;
            }
        }
        
        /// <remarks/>
        public string DetectorName {
            get {
                return this.detectorNameField;
            }
            set {
                this.detectorNameField = value;
            }
        }
        
        /// <remarks/>
        public string DetectorInstance {
            get {
                return this.detectorInstanceField;
            }
            set {
                this.detectorInstanceField = value;
            }
        }
        
        /// <remarks/>
        public string ChannelName {
            get {
                return this.channelNameField;
            }
            set {
                this.channelNameField = value;
            }
        }
        
        /// <remarks/>
        public MSSpectrumSearchResultsType MSSpectrumSearchResults {
            get {
                return this.mSSpectrumSearchResultsField;
            }
            set {
                this.mSSpectrumSearchResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PeakDeletion", IsNullable=false)]
        public System.Collections.Generic.List<PeakDeletionType> PeakDeletions {
            get {
                return this.peakDeletionsField;
            }
            set {
                this.peakDeletionsField = value;
            }
        }
        
        /// <remarks/>
        public BackgroundSubtractionSignalType BackgroundSubtraction {
            get {
                return this.backgroundSubtractionField;
            }
            set {
                this.backgroundSubtractionField = value;
            }
        }
        
        /// <remarks/>
        public SignalTechSpecType TechSpec {
            get {
                return this.techSpecField;
            }
            set {
                this.techSpecField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class SignalTechSpecType {
        
        private MSSignalType msField;

        /// <remarks/>
        public MSSignalType MS {
            get {
                return this.msField;
            }
            set {
                this.msField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class MSSignalType : IMSSignalType {
        
        private MSIonPolarityEnum ionPolarityField;
        
        private string scanTypeField;
        
        private string ionizationModeField;
        
        private int fragmentorVoltageField;
        
        private bool fragmentorVoltageFieldSpecified;
        
        private MSStorageModeEnum storageModeField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType maximumIonIntensityField;

        /// <remarks/>
        public MSIonPolarityEnum IonPolarity {
            get {
                return this.ionPolarityField;
            }
            set {
                this.ionPolarityField = value;
            }
        }
        
        /// <remarks/>
        public string ScanType {
            get {
                return this.scanTypeField;
            }
            set {
                this.scanTypeField = value;
            }
        }
        
        /// <remarks/>
        public string IonizationMode {
            get {
                return this.ionizationModeField;
            }
            set {
                this.ionizationModeField = value;
            }
        }
        
        /// <remarks/>
        public int FragmentorVoltage {
            get {
                return this.fragmentorVoltageField;
            }
            set {
                this.fragmentorVoltageField = value;
                fragmentorVoltageFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FragmentorVoltageSpecified {
            get {
                return this.fragmentorVoltageFieldSpecified;
            }
            set {
                this.fragmentorVoltageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public MSStorageModeEnum StorageMode {
            get {
                return this.storageModeField;
            }
            set {
                this.storageModeField = value;
            }
        }
        
        /// <remarks/>
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType MaximumIonIntensity {
            get {
                if (this.maximumIonIntensityField != null) {
                    this.maximumIonIntensityField.SetResourceContext(this.GetType(), "MaximumIonIntensity");
                }
                return this.maximumIonIntensityField;
            }
            set {
                this.maximumIonIntensityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class InjectionSeparationMediumType : IInjectionSeparationMediumType {
        
        private bool autoDetectField;
        
        private SeparationMediumPositionEnum positionField;
        
        private LongType injectionCountField;
        
        private bool usedForInjectionField;
        
        private bool usedForInjectionFieldSpecified;
        
        private SeparationMediumRefType separationMedium_IDField;

        /// <remarks/>
        public bool AutoDetect {
            get {
                return this.autoDetectField;
            }
            set {
                this.autoDetectField = value;
            }
        }
        
        /// <remarks/>
        public SeparationMediumPositionEnum Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        public LongType InjectionCount {
            get {
                if (this.injectionCountField != null) {
                    this.injectionCountField.SetResourceContext(this.GetType(), "InjectionCount");
                }
                return this.injectionCountField;
            }
            set {
                this.injectionCountField = value;
            }
        }
        
        /// <remarks/>
        public bool UsedForInjection {
            get {
                return this.usedForInjectionField;
            }
            set {
                this.usedForInjectionField = value;
                usedForInjectionFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsedForInjectionSpecified {
            get {
                return this.usedForInjectionFieldSpecified;
            }
            set {
                this.usedForInjectionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SeparationMediumRefType SeparationMedium_ID {
            get {
                return this.separationMedium_IDField;
            }
            set {
                this.separationMedium_IDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class InjectionMeasDataTechSpecType : IInjectionMeasDataTechSpecType {
        
        private LCInjectionMeasDataType lcField;

        /// <remarks/>
        public LCInjectionMeasDataType LC {
            get {
                return this.lcField;
            }
            set {
                this.lcField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class LCFractionType : NamedGenericVersionedObjectType, ILCFractionType {
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType numberField;
        
        private string locationField;
        
        private TimePeriodType startTimeField;
        
        private TimePeriodType endTimeField;
        
        private DoubleUnitType volumeField;
        
        private string reasonField;
        
        private string wellField;
        
        private string massField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType purityField;

        /// <remarks/>
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType Number {
            get {
                if (this.numberField != null) {
                    this.numberField.SetResourceContext(this.GetType(), "Number");
                }
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        /// <remarks/>
        public string Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        /// <remarks/>
        public TimePeriodType StartTime {
            get {
                if (this.startTimeField != null) {
                    this.startTimeField.SetResourceContext(this.GetType(), "StartTime");
                }
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        /// <remarks/>
        public TimePeriodType EndTime {
            get {
                if (this.endTimeField != null) {
                    this.endTimeField.SetResourceContext(this.GetType(), "EndTime");
                }
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        /// <remarks/>
        public DoubleUnitType Volume {
            get {
                if (this.volumeField != null) {
                    this.volumeField.SetResourceContext(this.GetType(), "Volume");
                }
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
        
        /// <remarks/>
        public string Reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
        
        /// <remarks/>
        public string Well {
            get {
                return this.wellField;
            }
            set {
                this.wellField = value;
            }
        }
        
        /// <remarks/>
        public string Mass {
            get {
                return this.massField;
            }
            set {
                this.massField = value;
            }
        }
        
        /// <remarks/>
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Purity {
            get {
                if (this.purityField != null) {
                    this.purityField.SetResourceContext(this.GetType(), "Purity");
                }
                return this.purityField;
            }
            set {
                this.purityField = value;
            }
        }
    }
}
