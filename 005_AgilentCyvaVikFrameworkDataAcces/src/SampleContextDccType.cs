namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21", TypeName="SampleContextInfoType")]
    public class SampleContextInfoType : ISampleContextInfoType {
        
        private SampleContextTypeEnum contentTypeField;

        private SampleContextSourceEnum sourceTypeField;

        private SampleContextIntegrityEnum contentIntegrityField;

        public SampleContextInfoType() {
            this.contentTypeField = SampleContextTypeEnum.Undefined;
            this.sourceTypeField = SampleContextSourceEnum.Undefined;
            this.contentIntegrityField = SampleContextIntegrityEnum.Undefined;
        }
        
        public SampleContextTypeEnum ContentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }
        
        public SampleContextSourceEnum SourceType {
            get {
                return this.sourceTypeField;
            }
            set {
                this.sourceTypeField = value;
            }
        }
        
        public SampleContextIntegrityEnum ContentIntegrity {
            get {
                return this.contentIntegrityField;
            }
            set {
                this.contentIntegrityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21", TypeName="SampleContextAcquisitionParamType")]
    public class SampleContextAcquisitionParamType : ISampleContextAcquisitionParamType, INonIdentParamBaseType {
        
        private List<InstrumentRefType> instrument_IDField;

        private MethodRefType method_IDField;

        [System.Xml.Serialization.XmlElementAttribute("Instrument_ID")]
        public List<InstrumentRefType> Instrument_IDs {
            get {
                return this.instrument_IDField;
            }
            set {
                this.instrument_IDField = value;
            }
        }
        
        public MethodRefType Method_ID {
            get {
                return this.method_IDField;
            }
            set {
                this.method_IDField = value;
            }
        }
    }
}
