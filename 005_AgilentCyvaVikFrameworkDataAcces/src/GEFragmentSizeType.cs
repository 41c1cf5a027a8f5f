namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class GEFragmentSizeType
    {
        
        private double valField;
        
        private GEFragmentSizeUnitEnum unitField;
        
        private bool unitFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="val")]
        public double Val
        {
            get
            {
                return this.valField;
            }
            set
            {
                this.valField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="unit")]
        public GEFragmentSizeUnitEnum Unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
                this.unitFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="unitSpecified")]
        public bool UnitSpecified
        {
            get
            {
                return this.unitFieldSpecified;
            }
            set
            {
                this.unitFieldSpecified = value;
            }
        }
    }
}
