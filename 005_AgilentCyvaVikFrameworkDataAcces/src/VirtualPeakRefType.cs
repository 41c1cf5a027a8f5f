namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class VirtualPeakRefType : NonVersionedObjectBaseType {
        
        private CalibPeakRoleEnum calibPeakRoleField;
        
        private bool calibPeakRoleFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="calibPeakRole")]
        public CalibPeakRoleEnum CalibPeakRole {
            get {
                return this.calibPeakRoleField;
            }
            set {
                this.calibPeakRoleField = value;
                this.calibPeakRoleFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="calibPeakRoleSpecified")]
        public bool CalibPeakRoleSpecified {
            get {
                return this.calibPeakRoleFieldSpecified;
            }
            set {
                this.calibPeakRoleFieldSpecified = value;
            }
        }
    }
}
