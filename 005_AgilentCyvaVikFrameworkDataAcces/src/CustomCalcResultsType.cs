namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.21881.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CustomCalcResultsType", Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="CustomCalcResults", Namespace="urn:schemas-agilent-com:acaml21")]
    public class CustomCalcResultsType : ICustomCalcResultsType
    {
        private List<object> itemsField;

        [System.Xml.Serialization.XmlElementAttribute("EmbeddedResult", typeof(CustomCalcEmbeddedResultType))]
        [System.Xml.Serialization.XmlElementAttribute("ExternalResults", typeof(CustomCalcExternalResultsType))]
        public List<object> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }        

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.21881.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class CustomCalcEmbeddedResultType : ICustomCalcEmbeddedResultType
    {
        private List<CustomCalcResultType> resultField;
        
        private string parent_idField;
        
        private int parent_verField;

        [System.Xml.Serialization.XmlElementAttribute("Result")]
        public List<CustomCalcResultType> Results {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="parent_id")]
        public string Parent_id {
            get {
                return this.parent_idField;
            }
            set {
                this.parent_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="parent_ver")]
        public int Parent_ver {
            get {
                return this.parent_verField;
            }
            set {
                this.parent_verField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.21881.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class CustomCalcExternalResultsType : ICustomCalcExternalResultsType
    {
        private string pathField;
        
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
}
