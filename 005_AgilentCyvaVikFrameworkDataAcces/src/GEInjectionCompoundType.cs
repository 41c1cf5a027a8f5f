namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class GEInjectionCompoundType
    {
        
        private GEFragmentSizeType averageSizeField;
        
        private GEFragmentSizeType beginSizeField;
        
        private GEFragmentSizeType endSizeField;
        
        private GEFragmentSizeType sizeField;
        
        public GEFragmentSizeType AverageSize
        {
            get
            {
                return this.averageSizeField;
            }
            set
            {
                this.averageSizeField = value;
            }
        }
        
        public GEFragmentSizeType BeginSize
        {
            get
            {
                return this.beginSizeField;
            }
            set
            {
                this.beginSizeField = value;
            }
        }
        
        public GEFragmentSizeType EndSize
        {
            get
            {
                return this.endSizeField;
            }
            set
            {
                this.endSizeField = value;
            }
        }
        
        public GEFragmentSizeType Size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }
    }
}
