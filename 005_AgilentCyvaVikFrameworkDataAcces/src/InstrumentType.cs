namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class InstrumentType : NamedGenericVersionedObjectType, IInstrumentType, INamedGenericVersionedObjectType, IGenericVersionedObjectType, IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot  {
        
        private InstrumentTechniqueEnum techniqueField;

        private List<InstrumentModuleType> moduleField;

        private List<SeparationMediumRefType> separationMedium_IDField;

        private InstrumentAppSpecType appSpecField;

        public InstrumentTechniqueEnum Technique {
            get {
                return this.techniqueField;
            }
            set {
                this.techniqueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Module")]
        public List<InstrumentModuleType> Modules {
            get {
                return this.moduleField;
            }
            set {
                this.moduleField = value;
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
        
        public InstrumentAppSpecType AppSpec {
            get {
                return this.appSpecField;
            }
            set {
                this.appSpecField = value;
            }
        }
    }
}
