namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="VersionedObjectBaseType", Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InjectionResultRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SampleMeasDataContextRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InjectionMeasDataRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LabSampleRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodConfigurationRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SeparationMediumRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SampleMeasDataRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SampleSetupContextRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SampleSetupRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InstrumentRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericVersionedObjectType))]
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserRefType))]
    public class VersionedObjectBaseType : ObjectBaseType, IVersionedObjectBaseType
    {        
        private int verField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="NMTOKEN", AttributeName="id")]
        public new string Id {
            get {
                return base.Id;
            }
            set {
                base.Id = value;
            }
        }        

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ver")]
        public int Ver {
            get {
                return this.verField;
            }
            set {
                this.verField = value;
            }
        }
    }
}
