namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InjectionCompoundType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SpectrumType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InjectionSignalResultType))]
    public class GenericNonVersionedObjectType : NonVersionedObjectBaseType, IGenericNonVersionedObjectType {
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ObjectInfoType infoField;
        
        private List<CustomFieldType> complexCustomFieldsField;
        
        private SimpleCustomFieldsType simpleCustomFieldsField;
        
        private BinaryDataType binaryDataField;
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ObjectInfoType Info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("CustomField", IsNullable=false)]
        public List<CustomFieldType> ComplexCustomFields {
            get {
                return this.complexCustomFieldsField;
            }
            set {
                this.complexCustomFieldsField = value;
            }
        }
        
        public SimpleCustomFieldsType SimpleCustomFields {
            get {
                return this.simpleCustomFieldsField;
            }
            set {
                this.simpleCustomFieldsField = value;
            }
        }
        
        public BinaryDataType BinaryData {
            get {
                return this.binaryDataField;
            }
            set {
                this.binaryDataField = value;
            }
        }
    }
}
