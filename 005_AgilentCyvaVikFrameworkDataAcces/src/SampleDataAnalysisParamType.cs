namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
    public class SampleDataAnalysisParamType : ISampleDataAnalysisParamType, IDaParam
    {
        private MethodRefType method_IDField;

        private SampleTypeEnum typeField;

        private bool typeFieldSpecified;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType orderNoField;

        private DoubleUnitType sampleAmountField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType calibrationLevelField;

        private System.Collections.Generic.List<CorrectionFactorType> dilutionFactorField;

        private System.Collections.Generic.List<CorrectionFactorType> multiplierField;

        private System.Collections.Generic.List<StandardCompoundAmountType> internalStandardField;

        private System.Collections.Generic.List<StandardCompoundAmountType> calibrationStandardField;

        private ResponseFactorUpdateEnum responseFactorUpdateField;

        private bool responseFactorUpdateFieldSpecified;

        private RetentionTimeUpdateEnum retentionTimeUpdateField;

        private bool retentionTimeUpdateFieldSpecified;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType updateIntervalField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType responseFactorUpdateWeightField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType retentionTimeUpdateWeightField;

        private BracketingTypeEnum bracketingTypeField;

        private bool bracketingTypeFieldSpecified;

        private System.Collections.Generic.List<RunTypeAndReplicationType> runTypeField;

        public MethodRefType Method_ID
        {
            get
            {
                return this.method_IDField;
            }
            set
            {
                this.method_IDField = value;
            }
        }

        public SampleTypeEnum Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
                this.typeFieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeSpecified
        {
            get
            {
                return this.typeFieldSpecified;
            }
            set
            {
                this.typeFieldSpecified = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType OrderNo
        {
            get
            {
                if ((this.orderNoField != null))
                {
                    this.orderNoField.SetResourceContext(this.GetType(), "OrderNo");
                }
                return this.orderNoField;
            }
            set
            {
                this.orderNoField = value;
            }
        }

        public DoubleUnitType SampleAmount
        {
            get
            {
                if ((this.sampleAmountField != null))
                {
                    this.sampleAmountField.SetResourceContext(this.GetType(), "SampleAmount");
                }
                return this.sampleAmountField;
            }
            set
            {
                this.sampleAmountField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType CalibrationLevel
        {
            get
            {
                if ((this.calibrationLevelField != null))
                {
                    this.calibrationLevelField.SetResourceContext(this.GetType(), "CalibrationLevel");
                }
                return this.calibrationLevelField;
            }
            set
            {
                this.calibrationLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DilutionFactor")]
        public System.Collections.Generic.List<CorrectionFactorType> DilutionFactors
        {
            get
            {
                return this.dilutionFactorField;
            }
            set
            {
                this.dilutionFactorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Multiplier")]
        public System.Collections.Generic.List<CorrectionFactorType> Multipliers
        {
            get
            {
                return this.multiplierField;
            }
            set
            {
                this.multiplierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("InternalStandard")]
        public System.Collections.Generic.List<StandardCompoundAmountType> InternalStandards
        {
            get
            {
                return this.internalStandardField;
            }
            set
            {
                this.internalStandardField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CalibrationStandard")]
        public System.Collections.Generic.List<StandardCompoundAmountType> CalibrationStandards
        {
            get
            {
                return this.calibrationStandardField;
            }
            set
            {
                this.calibrationStandardField = value;
            }
        }

        public ResponseFactorUpdateEnum ResponseFactorUpdate
        {
            get
            {
                return this.responseFactorUpdateField;
            }
            set
            {
                this.responseFactorUpdateField = value;
                this.responseFactorUpdateFieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResponseFactorUpdateSpecified
        {
            get
            {
                return this.responseFactorUpdateFieldSpecified;
            }
            set
            {
                this.responseFactorUpdateFieldSpecified = value;
            }
        }

        public RetentionTimeUpdateEnum RetentionTimeUpdate
        {
            get
            {
                return this.retentionTimeUpdateField;
            }
            set
            {
                this.retentionTimeUpdateField = value;
                this.retentionTimeUpdateFieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetentionTimeUpdateSpecified
        {
            get
            {
                return this.retentionTimeUpdateFieldSpecified;
            }
            set
            {
                this.retentionTimeUpdateFieldSpecified = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType UpdateInterval
        {
            get
            {
                if ((this.updateIntervalField != null))
                {
                    this.updateIntervalField.SetResourceContext(this.GetType(), "UpdateInterval");
                }
                return this.updateIntervalField;
            }
            set
            {
                this.updateIntervalField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType ResponseFactorUpdateWeight
        {
            get
            {
                if ((this.responseFactorUpdateWeightField != null))
                {
                    this.responseFactorUpdateWeightField.SetResourceContext(this.GetType(), "ResponseFactorUpdateWeight");
                }
                return this.responseFactorUpdateWeightField;
            }
            set
            {
                this.responseFactorUpdateWeightField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType RetentionTimeUpdateWeight
        {
            get
            {
                if ((this.retentionTimeUpdateWeightField != null))
                {
                    this.retentionTimeUpdateWeightField.SetResourceContext(this.GetType(), "RetentionTimeUpdateWeight");
                }
                return this.retentionTimeUpdateWeightField;
            }
            set
            {
                this.retentionTimeUpdateWeightField = value;
            }
        }

        public BracketingTypeEnum BracketingType
        {
            get
            {
                return this.bracketingTypeField;
            }
            set
            {
                this.bracketingTypeField = value;
                this.bracketingTypeFieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BracketingTypeSpecified
        {
            get
            {
                return this.bracketingTypeFieldSpecified;
            }
            set
            {
                this.bracketingTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("RunType")]
        public System.Collections.Generic.List<RunTypeAndReplicationType> RunTypes
        {
            get
            {
                return this.runTypeField;
            }
            set
            {
                this.runTypeField = value;
            }
        }
    }
}
