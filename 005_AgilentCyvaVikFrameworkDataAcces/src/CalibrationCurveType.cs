namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21", TypeName="CalibrationCurveType")]
    public class CalibrationCurveType : Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ICalibrationCurveType {
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType corrCoefficientField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.CalibrationCurveOriginEnum originField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.CalibrationCurveTypeEnum typeField;
        
        private string typeDescriptionField;
        
        private string formulaField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.CalibrationCurveCoeffType coefficientsField;
        
        private string weightTypeField;
        
        private string scaleField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType responseFactorStdDevField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType responseFactorRSDPercentField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType residualField;
        
        private List<Agilent.CyvaVik.Framework.DataAccess.CoreTypes.CalibrationLevelType> calibrationLevelField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ObjectInfoType infoField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ResponseFactorCalcModeEnum responseFactorCalcModeField;
        
        private bool responseFactorCalcModeFieldSpecified;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType determCoefficientField;
        
        private bool areRelativeValuesField;
        
        private bool areRelativeValuesFieldSpecified;
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType CorrCoefficient {
            get {
                if ((this.corrCoefficientField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.corrCoefficientField)).SetResourceContext(this.GetType(), "CorrCoefficient");
                }
                return this.corrCoefficientField;
            }
            set {
                this.corrCoefficientField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.CalibrationCurveOriginEnum Origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.CalibrationCurveTypeEnum Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string TypeDescription {
            get {
                return this.typeDescriptionField;
            }
            set {
                this.typeDescriptionField = value;
            }
        }
        
        public string Formula {
            get {
                return this.formulaField;
            }
            set {
                this.formulaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.CalibrationCurveCoeffType Coefficients {
            get {
                return this.coefficientsField;
            }
            set {
                this.coefficientsField = value;
            }
        }
        
        public string WeightType {
            get {
                return this.weightTypeField;
            }
            set {
                this.weightTypeField = value;
            }
        }
        
        public string Scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType ResponseFactorStdDev {
            get {
                if ((this.responseFactorStdDevField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.responseFactorStdDevField)).SetResourceContext(this.GetType(), "ResponseFactorStdDev");
                }
                return this.responseFactorStdDevField;
            }
            set {
                this.responseFactorStdDevField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType ResponseFactorRSDPercent {
            get {
                if ((this.responseFactorRSDPercentField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.responseFactorRSDPercentField)).SetResourceContext(this.GetType(), "ResponseFactorRSDPercent");
                }
                return this.responseFactorRSDPercentField;
            }
            set {
                this.responseFactorRSDPercentField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Residual {
            get {
                if ((this.residualField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.residualField)).SetResourceContext(this.GetType(), "Residual");
                }
                return this.residualField;
            }
            set {
                this.residualField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CalibrationLevel")]
        public List<Agilent.CyvaVik.Framework.DataAccess.CoreTypes.CalibrationLevelType> CalibrationLevels {
            get {
                return this.calibrationLevelField;
            }
            set {
                this.calibrationLevelField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ObjectInfoType Info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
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
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType DetermCoefficient {
            get {
                if ((this.determCoefficientField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.determCoefficientField)).SetResourceContext(this.GetType(), "DetermCoefficient");
                }
                return this.determCoefficientField;
            }
            set {
                this.determCoefficientField = value;
            }
        }
        
        public bool AreRelativeValues {
            get {
                return this.areRelativeValuesField;
            }
            set {
                this.areRelativeValuesField = value;
                this.areRelativeValuesFieldSpecified = true;
            }
        }
        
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
}
