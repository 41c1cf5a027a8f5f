namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21", TypeName="SampleSetupContextType")]
    [System.Xml.Serialization.XmlRootAttribute("SampleSetupContext", Namespace="urn:schemas-agilent-com:acaml21")]
    public class SampleSetupContextType : GenericVersionedObjectType, ISampleSetupContextType, IGenericVersionedObjectType, IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot {
        
        private SampleContextIdentParamType identParamField;

        private SampleContextAcquisitionParamType acqParamField;

        private SampleContextDataAnalysisParamType dAParamField;

        private List<SampleSetupRefType> sampleSetup_IDField;

        private PackagingModeEnum packagingModeField;

        private bool packagingModeFieldSpecified;

        private string sourceSystemRevField;

        private bool locked;

        private bool lockedSpecified;

        private SampleSetupContextTechSpecType techSpecField;

        private SampleSetupContextAppSpecType appSpecField;

        public SampleContextIdentParamType IdentParam {
            get {
                return this.identParamField;
            }
            set {
                this.identParamField = value;
            }
        }
        
        public SampleContextAcquisitionParamType AcqParam {
            get {
                return this.acqParamField;
            }
            set {
                this.acqParamField = value;
            }
        }
        
        public SampleContextDataAnalysisParamType DAParam {
            get {
                return this.dAParamField;
            }
            set {
                this.dAParamField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SampleSetup_ID")]
        public List<SampleSetupRefType> SampleSetup_IDs {
            get {
                return this.sampleSetup_IDField;
            }
            set {
                this.sampleSetup_IDField = value;
            }
        }
        
        public PackagingModeEnum PackagingMode {
            get {
                return this.packagingModeField;
            }
            set {
                this.packagingModeField = value;
                this.packagingModeFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackagingModeSpecified {
            get {
                return this.packagingModeFieldSpecified;
            }
            set {
                this.packagingModeFieldSpecified = value;
            }
        }
        
        public string SourceSystemRev {
            get {
                return this.sourceSystemRevField;
            }
            set {
                this.sourceSystemRevField = value;
            }
        }
        
        public bool Locked {
            get {
                return this.locked;
            }
            set {
                this.locked = value;
                this.lockedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LockedSpecified {
            get {
                return this.lockedSpecified;
            }
            set {
                this.lockedSpecified = value;
            }
        }
        
        public SampleSetupContextTechSpecType TechSpec {
            get {
                return this.techSpecField;
            }
            set {
                this.techSpecField = value;
            }
        }
        
        public SampleSetupContextAppSpecType AppSpec {
            get {
                return this.appSpecField;
            }
            set {
                this.appSpecField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class SampleContextDataAnalysisParamType : ISampleContextDataAnalysisParamType, INonIdentParamBaseType {
        
        private MethodRefType method_IDField;

        private BracketingModeEnum bracketingModeField;

        private bool bracketingModeFieldSpecified;

        public MethodRefType Method_ID {
            get {
                return this.method_IDField;
            }
            set {
                this.method_IDField = value;
            }
        }
        
        public BracketingModeEnum BracketingMode {
            get {
                return this.bracketingModeField;
            }
            set {
                this.bracketingModeField = value;
                this.bracketingModeFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BracketingModeSpecified {
            get {
                return this.bracketingModeFieldSpecified;
            }
            set {
                this.bracketingModeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class SampleSetupContextTechSpecType {
        
        private LCSampleContextSetupType lcField;

        public LCSampleContextSetupType LC {
            get {
                return this.lcField;
            }
            set {
                this.lcField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class LCSampleContextSetupType {
        
        private string fractionStartLocationField;

        public string FractionStartLocation {
            get {
                return this.fractionStartLocationField;
            }
            set {
                this.fractionStartLocationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class SampleSetupContextAppSpecType {
        
        private TallalorChemStoreSampleSetupContextType itemField;

        [System.Xml.Serialization.XmlElementAttribute("TallalorChemStore")]
        public TallalorChemStoreSampleSetupContextType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class TallalorChemStoreSampleSetupContextType {
        
        private string chemStationRevField;

        public string ChemStationRev {
            get {
                return this.chemStationRevField;
            }
            set {
                this.chemStationRevField = value;
            }
        }
    }
}
