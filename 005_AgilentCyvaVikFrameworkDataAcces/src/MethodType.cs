namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21", TypeName="MethodType")]
    [System.Xml.Serialization.XmlRootAttribute("Method", Namespace="urn:schemas-agilent-com:acaml21")]
    public class MethodType : NamedGenericVersionedObjectType, IMethodType, INamedGenericVersionedObjectType, IGenericVersionedObjectType, IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot  {
        
        private List<InstrumentRefType> instrument_IDField;

        private List<SeparationMediumRefType> separationMedium_IDField;

        private string applicationField;

        private QuantificationMethodEnum quantitationMethodField;

        private bool quantitationMethodFieldSpecified;

        private string integratorField;

        private MethodConfigurationLinkType methodConfigurationLinkField;

        private string originalVersionField;

        private MethodTechSpecType techSpecField;

        private MethodAppSpecType appSpecField;

        [System.Xml.Serialization.XmlElementAttribute("Instrument_ID")]
        public List<InstrumentRefType> Instrument_IDs {
            get {
                return this.instrument_IDField;
            }
            set {
                this.instrument_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SeparationMedium_ID")]
        public List<SeparationMediumRefType> SeparationMedium_IDs {
            get {
                return this.separationMedium_IDField;
            }
            set {
                this.separationMedium_IDField = value;
            }
        }
        
        public string Application {
            get {
                return this.applicationField;
            }
            set {
                this.applicationField = value;
            }
        }
        
        public QuantificationMethodEnum QuantitationMethod {
            get {
                return this.quantitationMethodField;
            }
            set {
                this.quantitationMethodField = value;
                this.quantitationMethodFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitationMethodSpecified {
            get {
                return this.quantitationMethodFieldSpecified;
            }
            set {
                this.quantitationMethodFieldSpecified = value;
            }
        }
        
        public string Integrator {
            get {
                return this.integratorField;
            }
            set {
                this.integratorField = value;
            }
        }
        
        public MethodConfigurationLinkType MethodConfigurationLink {
            get {
                return this.methodConfigurationLinkField;
            }
            set {
                this.methodConfigurationLinkField = value;
            }
        }
        
        public string OriginalVersion {
            get {
                return this.originalVersionField;
            }
            set {
                this.originalVersionField = value;
            }
        }
        
        public MethodTechSpecType TechSpec {
            get {
                return this.techSpecField;
            }
            set {
                this.techSpecField = value;
            }
        }
        
        public MethodAppSpecType AppSpec {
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
    public class MethodConfigurationLinkType : IMethodConfigurationLinkType  {
        
        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("ExternalMethodConfiguration_ID", typeof(MethodConfigurationExternalRefType))]
        [System.Xml.Serialization.XmlElementAttribute("MethodConfiguration_ID", typeof(MethodConfigurationRefType))]
        public object Item {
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodConfigurationExternalRefType))]
    public class VersionedExternalObjectBaseType : Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ObjectBaseType, IVersionedExternalObjectBaseType, IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot  {
        
        private int verField;

        private string pathField;

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ver")]
        public int Ver {
            get {
                return this.verField;
            }
            set {
                this.verField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="path")]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class MethodConfigurationExternalRefType : VersionedExternalObjectBaseType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class MethodTechSpecType {
        
        private CEMethodType ceField;

        public CEMethodType CE {
            get {
                return this.ceField;
            }
            set {
                this.ceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class CEMethodType {
        
        private string mobilityField;

        public string Mobility {
            get {
                return this.mobilityField;
            }
            set {
                this.mobilityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class MethodAppSpecType {
        
        private TallalorChemStoreMethodType itemField;

        [System.Xml.Serialization.XmlElementAttribute("TallalorChemStore")]
        public TallalorChemStoreMethodType Item {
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
    public class TallalorChemStoreMethodType {
        
        private string hostnameField;

        private string archiveStatusField;

        private byte[] hashValueField;

        private string chemStationRevField;

        public string Hostname {
            get {
                return this.hostnameField;
            }
            set {
                this.hostnameField = value;
            }
        }
        
        public string ArchiveStatus {
            get {
                return this.archiveStatusField;
            }
            set {
                this.archiveStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] HashValue {
            get {
                return this.hashValueField;
            }
            set {
                this.hashValueField = value;
            }
        }
        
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
