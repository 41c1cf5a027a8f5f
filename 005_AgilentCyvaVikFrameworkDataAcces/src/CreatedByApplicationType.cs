namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class CreatedByApplicationType : ICreatedByApplicationType
    {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("AgilentApp", typeof(AgilentAppType))]
        [System.Xml.Serialization.XmlElementAttribute("CommonApp", typeof(CommonAppType))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
}
