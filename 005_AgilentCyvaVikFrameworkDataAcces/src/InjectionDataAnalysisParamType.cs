namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using Agilent.CyvaVik.Framework.Common;
    using Agilent.CyvaVik.Framework.Diagnostics;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using static Agilent.CyvaVik.Framework.Diagnostics.Trace;

    
    /// <summary>
    /// Base type for Injection data analysis parameter.
    /// </summary>
    [GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class InjectionDataAnalysisParamType : IInjectionDataAnalysisParamType, IDaParam, INonIdentParamBaseType
    {
        
        private MethodRefType method_IDField;
        
        private IntegerType orderNoField;
        
        private DoubleUnitType injectionAmountField;
        
        private List<CorrectionFactorType> dilutionFactorField;
        
        private List<CorrectionFactorType> multiplierField;
        
        private List<StandardCompoundAmountType> internalStandardField;
        
        private List<StandardCompoundAmountType> calibrationStandardField;
        
        private List<RunTypeAndReplicationType> runTypeField;
        
        private SampleTypeEnum sampleTypeField;
        
        private Boolean sampleTypeFieldSpecified;
        
        private IntegerType sampleOrderNoField;
        
        private DoubleUnitType sampleAmountField;
        
        private BracketingTypeEnum sampleBracketingTypeField;
        
        private Boolean sampleBracketingTypeFieldSpecified;
        
        private IntegerType calibrationLevelField;
        
        private ResponseFactorUpdateEnum responseFactorUpdateField;
        
        private Boolean responseFactorUpdateFieldSpecified;
        
        private RetentionTimeUpdateEnum retentionTimeUpdateField;
        
        private Boolean retentionTimeUpdateFieldSpecified;
        
        private DoubleType responseFactorUpdateWeightField;
        
        private DoubleType retentionTimeUpdateWeightField;
        
        private BackgroundSubtractionType backgroundSubtractionField;

        public MethodRefType Method_ID {
            get {
                return this.method_IDField;
            }
            set {
                this.method_IDField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType OrderNo {
            get {
                if ((null != this.orderNoField)) {
                    this.orderNoField.SetResourceContext(GetType(), "OrderNo");
                }
                return this.orderNoField;
            }
            set {
                this.orderNoField = value;
            }
        }

        public DoubleUnitType InjectionAmount {
            get {
                if ((null != this.injectionAmountField)) {
                    this.injectionAmountField.SetResourceContext(GetType(), "InjectionAmount");
                }
                return this.injectionAmountField;
            }
            set {
                this.injectionAmountField = value;
            }
        }

        [XmlElementAttribute("DilutionFactor")]
        public List<CorrectionFactorType> DilutionFactors {
            get {
                return this.dilutionFactorField;
            }
            set {
                this.dilutionFactorField = value;
            }
        }

        [XmlElementAttribute("Multiplier")]
        public List<CorrectionFactorType> Multipliers {
            get {
                return this.multiplierField;
            }
            set {
                this.multiplierField = value;
            }
        }

        [XmlElementAttribute("InternalStandard")]
        public List<StandardCompoundAmountType> InternalStandards {
            get {
                return this.internalStandardField;
            }
            set {
                this.internalStandardField = value;
            }
        }

        [XmlElementAttribute("CalibrationStandard")]
        public List<StandardCompoundAmountType> CalibrationStandards {
            get {
                return this.calibrationStandardField;
            }
            set {
                this.calibrationStandardField = value;
            }
        }

        [XmlElementAttribute("RunType")]
        public List<RunTypeAndReplicationType> RunTypes {
            get {
                return this.runTypeField;
            }
            set {
                this.runTypeField = value;
            }
        }

        public SampleTypeEnum SampleType {
            get {
                return this.sampleTypeField;
            }
            set {
                this.sampleTypeField = value;
                this.sampleTypeFieldSpecified = true;
            }
        }

        [XmlIgnoreAttribute()]
        public Boolean SampleTypeSpecified {
            get {
                return this.sampleTypeFieldSpecified;
            }
            set {
                this.sampleTypeFieldSpecified = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType SampleOrderNo {
            get {
                if ((null != this.sampleOrderNoField)) {
                    this.sampleOrderNoField.SetResourceContext(GetType(), "SampleOrderNo");
                }
                return this.sampleOrderNoField;
            }
            set {
                this.sampleOrderNoField = value;
            }
        }

        public DoubleUnitType SampleAmount {
            get {
                if ((null != this.sampleAmountField)) {
                    this.sampleAmountField.SetResourceContext(GetType(), "SampleAmount");
                }
                return this.sampleAmountField;
            }
            set {
                this.sampleAmountField = value;
            }
        }

        public BracketingTypeEnum SampleBracketingType {
            get {
                return this.sampleBracketingTypeField;
            }
            set {
                this.sampleBracketingTypeField = value;
                this.sampleBracketingTypeFieldSpecified = true;
            }
        }

        [XmlIgnoreAttribute()]
        public Boolean SampleBracketingTypeSpecified {
            get {
                return this.sampleBracketingTypeFieldSpecified;
            }
            set {
                this.sampleBracketingTypeFieldSpecified = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType CalibrationLevel {
            get {
                if ((null != this.calibrationLevelField)) {
                    this.calibrationLevelField.SetResourceContext(GetType(), "CalibrationLevel");
                }
                return this.calibrationLevelField;
            }
            set {
                this.calibrationLevelField = value;
            }
        }

        public ResponseFactorUpdateEnum ResponseFactorUpdate {
            get {
                return this.responseFactorUpdateField;
            }
            set {
                this.responseFactorUpdateField = value;
                this.responseFactorUpdateFieldSpecified = true;
            }
        }

        [XmlIgnoreAttribute()]
        public Boolean ResponseFactorUpdateSpecified {
            get {
                return this.responseFactorUpdateFieldSpecified;
            }
            set {
                this.responseFactorUpdateFieldSpecified = value;
            }
        }

        public RetentionTimeUpdateEnum RetentionTimeUpdate {
            get {
                return this.retentionTimeUpdateField;
            }
            set {
                this.retentionTimeUpdateField = value;
                this.retentionTimeUpdateFieldSpecified = true;
            }
        }

        [XmlIgnoreAttribute()]
        public Boolean RetentionTimeUpdateSpecified {
            get {
                return this.retentionTimeUpdateFieldSpecified;
            }
            set {
                this.retentionTimeUpdateFieldSpecified = value;
            }
        }

        public DoubleType ResponseFactorUpdateWeight {
            get {
                if ((null != this.responseFactorUpdateWeightField)) {
                    this.responseFactorUpdateWeightField.SetResourceContext(GetType(), "ResponseFactorUpdateWeight");
                }
                return this.responseFactorUpdateWeightField;
            }
            set {
                this.responseFactorUpdateWeightField = value;
            }
        }

        public DoubleType RetentionTimeUpdateWeight {
            get {
                if ((null != this.retentionTimeUpdateWeightField)) {
                    this.retentionTimeUpdateWeightField.SetResourceContext(GetType(), "RetentionTimeUpdateWeight");
                }
                return this.retentionTimeUpdateWeightField;
            }
            set {
                this.retentionTimeUpdateWeightField = value;
            }
        }

        public BackgroundSubtractionType BackgroundSubtraction {
            get {
                return this.backgroundSubtractionField;
            }
            set {
                this.backgroundSubtractionField = value;
            }
        }
    }
}
