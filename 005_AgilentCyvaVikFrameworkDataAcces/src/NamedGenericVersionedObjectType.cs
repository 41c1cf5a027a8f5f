namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LCFractionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SeparationMediumType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InstrumentType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LabSampleType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserType))]
    public class NamedGenericVersionedObjectType : GenericVersionedObjectType, INamedGenericVersionedObjectType
    {       
        private string nameField;
        
        private string descriptionField;
        
        private string projectIDField;

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string ProjectID {
            get {
                return this.projectIDField;
            }
            set {
                this.projectIDField = value;
            }
        }
    }
}
