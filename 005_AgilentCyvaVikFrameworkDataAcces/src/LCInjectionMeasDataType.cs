namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.6966.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class LCInjectionMeasDataType : ILCInjectionMeasDataType {
        
        private List<LCFractionType> fractionField;
        
        [System.Xml.Serialization.XmlElementAttribute("Fraction")]
        public List<LCFractionType> Fractions {
            get {
                return this.fractionField;
            }
            set {
                this.fractionField = value;
            }
        }
    }
}
