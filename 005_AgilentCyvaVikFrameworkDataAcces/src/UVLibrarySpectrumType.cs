namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class UVLibrarySpectrumType : NonVersionedObjectBaseType {
        
        private string spectrumIdentifierField;
        
        private string libraryNameField;
        
        private string compoundNameField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType retentionTimeField;
        
        private string referenceSubtractionModeField;
        
        private string sourceField;
        
        public string SpectrumIdentifier {
            get {
                return this.spectrumIdentifierField;
            }
            set {
                this.spectrumIdentifierField = value;
            }
        }
        
        public string LibraryName {
            get {
                return this.libraryNameField;
            }
            set {
                this.libraryNameField = value;
            }
        }
        
        public string CompoundName {
            get {
                return this.compoundNameField;
            }
            set {
                this.compoundNameField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType RetentionTime {
            get {
                if ((this.retentionTimeField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)(this.retentionTimeField)).SetResourceContext(this.GetType(), "RetentionTime");
                }
                return this.retentionTimeField;
            }
            set {
                this.retentionTimeField = value;
            }
        }
        
        public string ReferenceSubtractionMode {
            get {
                return this.referenceSubtractionModeField;
            }
            set {
                this.referenceSubtractionModeField = value;
            }
        }
        
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
    }
}
