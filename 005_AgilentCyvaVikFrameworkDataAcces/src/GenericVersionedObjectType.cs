namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GenericVersionedObjectType", Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InjectionResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InjectionMeasDataType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SampleMeasDataType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SampleSetupType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedGenericVersionedObjectType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LCFractionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SeparationMediumType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InstrumentType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LabSampleType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SampleMeasDataContextType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SampleSetupContextType))]
    public class GenericVersionedObjectType : VersionedObjectBaseType, IGenericVersionedObjectType
    {   
        private ObjectInfoType infoField;
        
        private System.Collections.Generic.List<CustomFieldType> complexCustomFieldsField;
        
        private SimpleCustomFieldsType simpleCustomFieldsField;

        private BinaryDataType binaryDataField;

        public ObjectInfoType Info {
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
