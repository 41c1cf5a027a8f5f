namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class InjectionCompoundTechSpecType
    {
        
        private MSInjectionCompoundType msField;
        
        private GEInjectionCompoundType geField;
        
        public MSInjectionCompoundType MS
        {
            get
            {
                return this.msField;
            }
            set
            {
                this.msField = value;
            }
        }
        
        public GEInjectionCompoundType GE
        {
            get
            {
                return this.geField;
            }
            set
            {
                this.geField = value;
            }
        }
    }
}
