namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ApprovalsType : IApprovalsType {
        
        private System.Collections.Generic.List<ApprovalLevelType> levelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Level")]
        public System.Collections.Generic.List<ApprovalLevelType> Levels {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AuditTrailEntryType {
        
        private System.DateTime dateField;
        
        private string descriptionField;
        
        private UserLinkType entryByField;
        
        private string reasonField;
        
        private object userTextField;
        
        /// <remarks/>
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public UserLinkType EntryBy {
            get {
                return this.entryByField;
            }
            set {
                this.entryByField = value;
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
        public object UserText {
            get {
                return this.userTextField;
            }
            set {
                this.userTextField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CalibrationCurveCoeffType {
        
        private DoubleType aField;
        
        private DoubleType bField;
        
        private DoubleType cField;
        
        private DoubleType dField;
        
        private DoubleType eField;
        
        private DoubleType fField;

        /// <remarks/>
        public DoubleType A {
            get {
                if (aField != null) {
                    aField.SetResourceContext(GetType(), "A");
                }
                return aField;
            }
            set {
                aField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType B {
            get {
                if (bField != null) {
                    bField.SetResourceContext(GetType(), "B");
                }
                return bField;
            }
            set {
                bField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType C {
            get {
                if (cField != null) {
                    cField.SetResourceContext(GetType(), "C");
                }
                return cField;
            }
            set {
                cField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType D {
            get {
                if (dField != null) {
                    dField.SetResourceContext(GetType(), "D");
                }
                return dField;
            }
            set {
                dField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType E {
            get {
                if (eField != null) {
                    eField.SetResourceContext(GetType(), "E");
                }
                return eField;
            }
            set {
                eField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType F {
            get {
                if (fField != null) {
                    fField.SetResourceContext(GetType(), "F");
                }
                return fField;
            }
            set {
                fField = value;
            }
        }
    }
    
#if ACAML_REPEATED_TYPES // this copy of CalibrationCurveType repeats the one in 005 AcamlObjectModel CalibrationCurveType.cs, which is built
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CalibrationCurveType", Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Xml.Serialization.XmlRootAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CalibrationCurveType : ObjectBaseType, ICalibrationCurveType {        
        private DoubleType corrCoefficientField;
        
        private CalibrationCurveOriginEnum originField;
        
        private CalibrationCurveTypeEnum typeField;
        
        private string typeDescriptionField;
        
        private string formulaField;
        
        private CalibrationCurveCoeffType coefficientsField;
        
        private string weightTypeField;
        
        private string scaleField;
        
        private DoubleType responseFactorStdDevField;
        
        private DoubleType responseFactorRSDPercentField;
        
        private DoubleType residualField;
        
        private System.Collections.Generic.List<CalibrationLevelType> calibrationLevelField;
        
        private ObjectInfoType infoField;
        
        private ResponseFactorCalcModeEnum responseFactorCalcModeField;
        
        private bool responseFactorCalcModeFieldSpecified;
        
        private DoubleType determCoefficientField;
        
        private bool areRelativeValuesField;
        
        private bool areRelativeValuesFieldSpecified;

        /// <remarks/>
        public DoubleType CorrCoefficient {
            get {
                if (corrCoefficientField != null) {
                    corrCoefficientField.SetResourceContext(GetType(), "CorrCoefficient");
                }
                return corrCoefficientField;
            }
            set {
                corrCoefficientField = value;
            }
        }
        
        /// <remarks/>
        public CalibrationCurveOriginEnum Origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }
        
        /// <remarks/>
        public CalibrationCurveTypeEnum Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string TypeDescription {
            get {
                return this.typeDescriptionField;
            }
            set {
                this.typeDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public string Formula {
            get {
                return this.formulaField;
            }
            set {
                this.formulaField = value;
            }
        }
        
        /// <remarks/>
        public CalibrationCurveCoeffType Coefficients {
            get {
                return this.coefficientsField;
            }
            set {
                this.coefficientsField = value;
            }
        }
        
        /// <remarks/>
        public string WeightType {
            get {
                return this.weightTypeField;
            }
            set {
                this.weightTypeField = value;
            }
        }
        
        /// <remarks/>
        public string Scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType ResponseFactorStdDev {
            get {
                if (responseFactorStdDevField != null) {
                    responseFactorStdDevField.SetResourceContext(GetType(), "ResponseFactorStdDev");
                }
                return responseFactorStdDevField;
            }
            set {
                responseFactorStdDevField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType ResponseFactorRSDPercent {
            get {
                if (responseFactorRSDPercentField != null) {
                    responseFactorRSDPercentField.SetResourceContext(GetType(), "ResponseFactorRSDPercent");
                }
                return responseFactorRSDPercentField;
            }
            set {
                responseFactorRSDPercentField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType Residual {
            get {
                if (residualField != null) {
                    residualField.SetResourceContext(GetType(), "Residual");
                }
                return residualField;
            }
            set {
                residualField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CalibrationLevel")]
        public System.Collections.Generic.List<CalibrationLevelType> CalibrationLevels {
            get {
                return this.calibrationLevelField;
            }
            set {
                this.calibrationLevelField = value;
            }
        }
        
        /// <remarks/>
        public ObjectInfoType Info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        /// <remarks/>
        public ResponseFactorCalcModeEnum ResponseFactorCalcMode {
            get {
                return this.responseFactorCalcModeField;
            }
            set {
                this.responseFactorCalcModeField = value;
                this.responseFactorCalcModeFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResponseFactorCalcModeSpecified {
            get {
                return this.responseFactorCalcModeFieldSpecified;
            }
            set {
                this.responseFactorCalcModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public DoubleType DetermCoefficient {
            get {
                if (determCoefficientField != null) {
                    determCoefficientField.SetResourceContext(GetType(), "DetermCoefficient");
                }
                return determCoefficientField;
            }
            set {
                determCoefficientField = value;
            }
        }
        
        /// <remarks/>
        public bool AreRelativeValues {
            get {
                return this.areRelativeValuesField;
            }
            set {
                this.areRelativeValuesField = value;
                this.areRelativeValuesFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AreRelativeValuesSpecified {
            get {
                return this.areRelativeValuesFieldSpecified;
            }
            set {
                this.areRelativeValuesFieldSpecified = value;
            }
        }
    }
#endif
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CalibrationHistoryType : ICalibrationHistoryType, IObjectRoot {
        
        private string sampleNameField;
        
        private DoubleType amountField;
        
        private DoubleType amountAbsField;
        
        private DoubleType responseField;
        
        private DoubleType responseAbsField;
        
        private DoubleType residualField;
        
        private DoubleType relativeResidualField;
        
        private DoubleType relativeResidualPercentField;
        
        private UserLinkType processedByField;
        
        private System.DateTime processedDateField;
        
        private bool processedDateFieldSpecified;
        
        private string dataFileNameField;
        
        private bool validField;
        
        private bool validFieldSpecified;

        /// <remarks/>
        public string SampleName {
            get {
                return this.sampleNameField;
            }
            set {
                this.sampleNameField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType Amount {
            get {
                if (amountField != null) {
                    amountField.SetResourceContext(GetType(), "Amount");
                }
                return amountField;
            }
            set {
                amountField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType AmountAbs {
            get {
                if (amountAbsField != null) {
                    amountAbsField.SetResourceContext(GetType(), "AmountAbs");
                }
                return amountAbsField;
            }
            set {
                amountAbsField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType Response {
            get {
                if (responseField != null) {
                    responseField.SetResourceContext(GetType(), "Response");
                }
                return responseField;
            }
            set {
                responseField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType ResponseAbs {
            get {
                if (responseAbsField != null) {
                    responseAbsField.SetResourceContext(GetType(), "ResponseAbs");
                }
                return responseAbsField;
            }
            set {
                responseAbsField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType Residual {
            get {
                if (residualField != null) {
                    residualField.SetResourceContext(GetType(), "Residual");
                }
                return residualField;
            }
            set {
                residualField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType RelativeResidual {
            get {
                if (relativeResidualField != null) {
                    relativeResidualField.SetResourceContext(GetType(), "RelativeResidual");
                }
                return relativeResidualField;
            }
            set {
                relativeResidualField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType RelativeResidualPercent {
            get {
                if (relativeResidualPercentField != null) {
                    relativeResidualPercentField.SetResourceContext(GetType(), "RelativeResidualPercent");
                }
                return relativeResidualPercentField;
            }
            set {
                relativeResidualPercentField = value;
            }
        }
        
        /// <remarks/>
        public UserLinkType ProcessedBy {
            get {
                return this.processedByField;
            }
            set {
                this.processedByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ProcessedDate {
            get {
                return this.processedDateField;
            }
            set {
                this.processedDateField = value;
                this.processedDateFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProcessedDateSpecified {
            get {
                return this.processedDateFieldSpecified;
            }
            set {
                this.processedDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string DataFileName {
            get {
                return this.dataFileNameField;
            }
            set {
                this.dataFileNameField = value;
            }
        }
        
        /// <remarks/>
        public bool Valid {
            get {
                return this.validField;
            }
            set {
                this.validField = value;
                this.validFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidSpecified {
            get {
                return this.validFieldSpecified;
            }
            set {
                this.validFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CalibrationLevelType : ICalibrationLevelType, IObjectRoot {
        
        private IntegerType levelField;
        
        private DoubleType amountField;
        
        private DoubleType averageAmountAbsField;
        
        private DoubleType averageResponseField;
        
        private DoubleType averageResponseAbsField;
        
        private DoubleType responseFactorField;
        
        private DoubleType responseFactorStdDevField;
        
        private DoubleType responseFactorRelStdDevField;
        
        private DoubleType residualField;
        
        private DoubleType relativeResidualField;
        
        private DoubleType relativeResidualPercentField;
        
        private System.Collections.Generic.List<CalibrationHistoryType> calibrationHistoryField;
        
        private bool validField;
        
        private bool validFieldSpecified;

        /// <remarks/>
        public IntegerType Level {
            get {
                if (levelField != null) {
                    levelField.SetResourceContext(GetType(), "Level");
                }
                return levelField;
            }
            set {
                levelField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType Amount {
            get {
                if (amountField != null) {
                    amountField.SetResourceContext(GetType(), "Amount");
                }
                return amountField;
            }
            set {
                amountField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType AverageAmountAbs {
            get {
                if (averageAmountAbsField != null) {
                    averageAmountAbsField.SetResourceContext(GetType(), "AverageAmountAbs");
                }
                return averageAmountAbsField;
            }
            set {
                averageAmountAbsField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType AverageResponse {
            get {
                if (averageResponseField != null) {
                    averageResponseField.SetResourceContext(GetType(), "AverageResponse");
                }
                return averageResponseField;
            }
            set {
                averageResponseField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType AverageResponseAbs {
            get {
                if (averageResponseAbsField != null) {
                    averageResponseAbsField.SetResourceContext(GetType(), "AverageResponseAbs");
                }
                return averageResponseAbsField;
            }
            set {
                averageResponseAbsField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType ResponseFactor {
            get {
                if (responseFactorField != null) {
                    responseFactorField.SetResourceContext(GetType(), "ResponseFactor");
                }
                return responseFactorField;
            }
            set {
                responseFactorField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType ResponseFactorStdDev {
            get {
                if (responseFactorStdDevField != null) {
                    responseFactorStdDevField.SetResourceContext(GetType(), "ResponseFactorStdDev");
                }
                return responseFactorStdDevField;
            }
            set {
                responseFactorStdDevField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType ResponseFactorRelStdDev {
            get {
                if (responseFactorRelStdDevField != null) {
                    responseFactorRelStdDevField.SetResourceContext(GetType(), "ResponseFactorRelStdDev");
                }
                return responseFactorRelStdDevField;
            }
            set {
                responseFactorRelStdDevField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType Residual {
            get {
                if (residualField != null) {
                    residualField.SetResourceContext(GetType(), "Residual");
                }
                return residualField;
            }
            set {
                residualField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType RelativeResidual {
            get {
                if (relativeResidualField != null) {
                    relativeResidualField.SetResourceContext(GetType(), "RelativeResidual");
                }
                return relativeResidualField;
            }
            set {
                relativeResidualField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType RelativeResidualPercent {
            get {
                if (relativeResidualPercentField != null) {
                    relativeResidualPercentField.SetResourceContext(GetType(), "RelativeResidualPercent");
                }
                return relativeResidualPercentField;
            }
            set {
                relativeResidualPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CalibrationHistory")]
        public System.Collections.Generic.List<CalibrationHistoryType> CalibrationHistories {
            get {
                return this.calibrationHistoryField;
            }
            set {
                this.calibrationHistoryField = value;
            }
        }
        
        /// <remarks/>
        public bool Valid {
            get {
                return this.validField;
            }
            set {
                this.validField = value;
                this.validFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidSpecified {
            get {
                return this.validFieldSpecified;
            }
            set {
                this.validFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DoubleType : ValueBaseType, IDoubleType {
        
        private double valField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="val")]
        public double Val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IntegerType : ValueBaseType, IIntegerType {
        
        private int valField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="val")]
        public int Val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }
    }
    
    public abstract class ObjectBaseType : IObjectBaseType, IObjectRoot {

		private System.Guid cachedId = System.Guid.Empty;

		protected ObjectBaseType()
		{
			Id = System.Guid.NewGuid().ToString();
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "id", DataType = "NMTOKEN")]
		public string Id { get; set; }

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Guid.TryParse(System.String,System.Guid@)", Justification = "Id is always a Guid as string.")]
		public System.Guid GetGuid()
		{
			if (cachedId == System.Guid.Empty)
			{
				System.Guid.TryParse(Id, out cachedId);
			}

			return cachedId;
		} 

		public void SetNewId(System.Guid id)
		{
			Id = id.ToString();
			cachedId = id;
		}
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21", TypeName="ObjectInfoType")]
    public class ObjectInfoType : IObjectInfoType {
        
        private UserLinkType createdByField;
        
        private System.DateTime createdDateField;
        
        private bool createdDateFieldSpecified;
        
        private UserLinkType lastModifiedByField;
        
        private System.DateTime lastModifiedDateField;
        
        private bool lastModifiedDateFieldSpecified;
        
        private System.Collections.Generic.List<AuditTrailEntryType> auditTrailField;
        
        private ApprovalsType approvalsField;

        private string statusField;

        /// <remarks/>
        public UserLinkType CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
                this.createdDateFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatedDateSpecified {
            get {
                return this.createdDateFieldSpecified;
            }
            set {
                this.createdDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public UserLinkType LastModifiedBy {
            get {
                return this.lastModifiedByField;
            }
            set {
                this.lastModifiedByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime LastModifiedDate {
            get {
                return this.lastModifiedDateField;
            }
            set {
                this.lastModifiedDateField = value;
                this.lastModifiedDateFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastModifiedDateSpecified {
            get {
                return this.lastModifiedDateFieldSpecified;
            }
            set {
                this.lastModifiedDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("AuditTrailEntry", IsNullable=false)]
        public System.Collections.Generic.List<AuditTrailEntryType> AuditTrail {
            get {
                return this.auditTrailField;
            }
            set {
                this.auditTrailField = value;
            }
        }
        
        /// <remarks/>
        public ApprovalsType Approvals {
            get {
                return this.approvalsField;
            }
            set {
                this.approvalsField = value;
            }
        }

        /// <remarks/>
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserLinkType {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Username", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    public class ValueBaseType {
        [System.NonSerialized()]
        private System.Type declaringType;
        [System.NonSerialized()]
        private bool hasResourceContext;
        [System.NonSerialized()]
        private string propertyName;
        
        /// <remarks/>
        public System.Type DeclaringType {
            get {
                return this.declaringType;
            }
        }
        
        /// <remarks/>
        public bool HasResourceContext {
            get {
                return this.hasResourceContext;
            }
        }

		/// <remarks/>
		public string PropertyName {
            get {
                return this.propertyName;
            }
        }
        
        /// <remarks/>
        public void SetResourceContext(System.Type runTimeDeclaringType, string runTimePropertyName) {
            if (hasResourceContext) {
                return;
            }
            if ((runTimeDeclaringType == null)) {
                return;
            }
            if (string.IsNullOrEmpty(runTimePropertyName)) {
                return;
            }
            this.declaringType = runTimeDeclaringType;
            this.propertyName = runTimePropertyName;
            this.hasResourceContext = true;
        }
    }
    
}
