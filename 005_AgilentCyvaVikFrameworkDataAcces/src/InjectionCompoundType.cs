namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class InjectionCompoundType : GenericNonVersionedObjectType, IInjectionCompoundType {
        
        private string compoundNameField;
        
        private InjectionCompoundIdentificationType identificationField;
        
        private CompoundTypeEnum typeField;
        
        private DoubleUnitType amountField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType normAmountField;
        
        private DoubleUnitType areaField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType correctedAreaField;
        
        private DoubleUnitType heightField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType responseFactorField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ResponseFactorCalcModeEnum responseFactorCalcModeField;
        
        private bool responseFactorCalcModeFieldSpecified;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType averageResponseFactorField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType responseCorrectionFactorField;
        
        private List<StandardCompoundIdentifierType> usedInternalStandardField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType lODField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType lOQField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType calibWeightField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType calibMarginPercentField;
        
        private DoubleUnitType concentrationField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType lowConcentrationField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType highConcentrationField;
        
        private InjectionCompoundQuantitationTypeEnum quantitationTypeField;
        
        private bool quantitationTypeFieldSpecified;
        
        private TimePeriodType expectedRetTimeField;
        
        private TimePeriodType corrExpectedRetTimeField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType multiplierField;
        
        private bool isInternalStandardField;
        
        private bool isInternalStandardFieldSpecified;
        
        private bool isTimeRefField;
        
        private bool isTimeRefFieldSpecified;
        
        private DoubleUnitType lowerAmountLimitField;
        
        private DoubleUnitType upperAmountLimitField;
        
        private CalibrationCurveRefType calibrationCurve_IDField;
        
        private DoubleUnitType calibrationAmountField;
        
        private string expectedSignalField;
        
        private string commentField;
        
        private List<TimeRangeType> timeRangeField;
        
        private SpectraConfirmResultEnum spectraConfirmResultField;
        
        private bool spectraConfirmResultFieldSpecified;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType spectraConfirmMatchFactorField;
        
        private InjectionCompoundTechSpecType techSpecField;
        
        public string CompoundName {
            get {
                return this.compoundNameField;
            }
            set {
                this.compoundNameField = value;
            }
        }
        
        public InjectionCompoundIdentificationType Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        public CompoundTypeEnum Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public DoubleUnitType Amount {
            get {
                if ((this.amountField != null)) {
                    this.amountField.SetResourceContext(this.GetType(), "Amount");
                }
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType NormAmount {
            get {
                if ((this.normAmountField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.normAmountField)).SetResourceContext(this.GetType(), "NormAmount");
                }
                return this.normAmountField;
            }
            set {
                this.normAmountField = value;
            }
        }
        
        public DoubleUnitType Area {
            get {
                if ((this.areaField != null)) {
                    this.areaField.SetResourceContext(this.GetType(), "Area");
                }
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType CorrectedArea {
            get {
                if ((this.correctedAreaField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.correctedAreaField)).SetResourceContext(this.GetType(), "CorrectedArea");
                }
                return this.correctedAreaField;
            }
            set {
                this.correctedAreaField = value;
            }
        }
        
        public DoubleUnitType Height {
            get {
                if ((this.heightField != null)) {
                    this.heightField.SetResourceContext(this.GetType(), "Height");
                }
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType ResponseFactor {
            get {
                if ((this.responseFactorField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.responseFactorField)).SetResourceContext(this.GetType(), "ResponseFactor");
                }
                return this.responseFactorField;
            }
            set {
                this.responseFactorField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ResponseFactorCalcModeEnum ResponseFactorCalcMode {
            get {
                return this.responseFactorCalcModeField;
            }
            set {
                this.responseFactorCalcModeField = value;
                this.responseFactorCalcModeFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResponseFactorCalcModeSpecified {
            get {
                return this.responseFactorCalcModeFieldSpecified;
            }
            set {
                this.responseFactorCalcModeFieldSpecified = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType AverageResponseFactor {
            get {
                if ((this.averageResponseFactorField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.averageResponseFactorField)).SetResourceContext(this.GetType(), "AverageResponseFactor");
                }
                return this.averageResponseFactorField;
            }
            set {
                this.averageResponseFactorField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType ResponseCorrectionFactor {
            get {
                if ((this.responseCorrectionFactorField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.responseCorrectionFactorField)).SetResourceContext(this.GetType(), "ResponseCorrectionFactor");
                }
                return this.responseCorrectionFactorField;
            }
            set {
                this.responseCorrectionFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("UsedInternalStandard")]
        public List<StandardCompoundIdentifierType> UsedInternalStandards {
            get {
                return this.usedInternalStandardField;
            }
            set {
                this.usedInternalStandardField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType LOD {
            get {
                if ((this.lODField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.lODField)).SetResourceContext(this.GetType(), "LOD");
                }
                return this.lODField;
            }
            set {
                this.lODField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType LOQ {
            get {
                if ((this.lOQField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.lOQField)).SetResourceContext(this.GetType(), "LOQ");
                }
                return this.lOQField;
            }
            set {
                this.lOQField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType CalibWeight {
            get {
                if ((this.calibWeightField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.calibWeightField)).SetResourceContext(this.GetType(), "CalibWeight");
                }
                return this.calibWeightField;
            }
            set {
                this.calibWeightField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType CalibMarginPercent {
            get {
                if ((this.calibMarginPercentField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.calibMarginPercentField)).SetResourceContext(this.GetType(), "CalibMarginPercent");
                }
                return this.calibMarginPercentField;
            }
            set {
                this.calibMarginPercentField = value;
            }
        }
        
        public DoubleUnitType Concentration {
            get {
                if ((this.concentrationField != null)) {
                    this.concentrationField.SetResourceContext(this.GetType(), "Concentration");
                }
                return this.concentrationField;
            }
            set {
                this.concentrationField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType LowConcentration {
            get {
                if ((this.lowConcentrationField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.lowConcentrationField)).SetResourceContext(this.GetType(), "LowConcentration");
                }
                return this.lowConcentrationField;
            }
            set {
                this.lowConcentrationField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType HighConcentration {
            get {
                if ((this.highConcentrationField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.highConcentrationField)).SetResourceContext(this.GetType(), "HighConcentration");
                }
                return this.highConcentrationField;
            }
            set {
                this.highConcentrationField = value;
            }
        }
        
        public InjectionCompoundQuantitationTypeEnum QuantitationType {
            get {
                return this.quantitationTypeField;
            }
            set {
                this.quantitationTypeField = value;
                this.quantitationTypeFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitationTypeSpecified {
            get {
                return this.quantitationTypeFieldSpecified;
            }
            set {
                this.quantitationTypeFieldSpecified = value;
            }
        }
        
        public TimePeriodType ExpectedRetTime {
            get {
                if ((this.expectedRetTimeField != null)) {
                    this.expectedRetTimeField.SetResourceContext(this.GetType(), "ExpectedRetTime");
                }
                return this.expectedRetTimeField;
            }
            set {
                this.expectedRetTimeField = value;
            }
        }
        
        public TimePeriodType CorrExpectedRetTime {
            get {
                if ((this.corrExpectedRetTimeField != null)) {
                    this.corrExpectedRetTimeField.SetResourceContext(this.GetType(), "CorrExpectedRetTime");
                }
                return this.corrExpectedRetTimeField;
            }
            set {
                this.corrExpectedRetTimeField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Multiplier {
            get {
                if ((this.multiplierField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.multiplierField)).SetResourceContext(this.GetType(), "Multiplier");
                }
                return this.multiplierField;
            }
            set {
                this.multiplierField = value;
            }
        }
        
        public bool IsInternalStandard {
            get {
                return this.isInternalStandardField;
            }
            set {
                this.isInternalStandardField = value;
                this.isInternalStandardFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsInternalStandardSpecified {
            get {
                return this.isInternalStandardFieldSpecified;
            }
            set {
                this.isInternalStandardFieldSpecified = value;
            }
        }
        
        public bool IsTimeRef {
            get {
                return this.isTimeRefField;
            }
            set {
                this.isTimeRefField = value;
                this.isTimeRefFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsTimeRefSpecified {
            get {
                return this.isTimeRefFieldSpecified;
            }
            set {
                this.isTimeRefFieldSpecified = value;
            }
        }
        
        public DoubleUnitType LowerAmountLimit {
            get {
                if ((this.lowerAmountLimitField != null)) {
                    this.lowerAmountLimitField.SetResourceContext(this.GetType(), "LowerAmountLimit");
                }
                return this.lowerAmountLimitField;
            }
            set {
                this.lowerAmountLimitField = value;
            }
        }
        
        public DoubleUnitType UpperAmountLimit {
            get {
                if ((this.upperAmountLimitField != null)) {
                    this.upperAmountLimitField.SetResourceContext(this.GetType(), "UpperAmountLimit");
                }
                return this.upperAmountLimitField;
            }
            set {
                this.upperAmountLimitField = value;
            }
        }
        
        public CalibrationCurveRefType CalibrationCurve_ID {
            get {
                return this.calibrationCurve_IDField;
            }
            set {
                this.calibrationCurve_IDField = value;
            }
        }
        
        public DoubleUnitType CalibrationAmount {
            get {
                if ((this.calibrationAmountField != null)) {
                    this.calibrationAmountField.SetResourceContext(this.GetType(), "CalibrationAmount");
                }
                return this.calibrationAmountField;
            }
            set {
                this.calibrationAmountField = value;
            }
        }
        
        public string ExpectedSignal {
            get {
                return this.expectedSignalField;
            }
            set {
                this.expectedSignalField = value;
            }
        }
        
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TimeRange")]
        public List<TimeRangeType> TimeRanges {
            get {
                return this.timeRangeField;
            }
            set {
                this.timeRangeField = value;
            }
        }
        
        public SpectraConfirmResultEnum SpectraConfirmResult {
            get {
                return this.spectraConfirmResultField;
            }
            set {
                this.spectraConfirmResultField = value;
                this.spectraConfirmResultFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpectraConfirmResultFieldSpecified {
            get {
                return this.spectraConfirmResultFieldSpecified;
            }
            set {
                this.spectraConfirmResultFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpectraConfirmResultSpecified {
            get {
                return this.spectraConfirmResultFieldSpecified;
            }
            set {
                this.spectraConfirmResultFieldSpecified = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType SpectraConfirmMatchFactor {
            get {
                if ((this.spectraConfirmMatchFactorField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.spectraConfirmMatchFactorField)).SetResourceContext(this.GetType(), "SpectraConfirmMatchFactor");
                }
                return this.spectraConfirmMatchFactorField;
            }
            set {
                this.spectraConfirmMatchFactorField = value;
            }
        }
        
        public InjectionCompoundTechSpecType TechSpec {
            get {
                return this.techSpecField;
            }
            set {
                this.techSpecField = value;
            }
        }
    }
}
