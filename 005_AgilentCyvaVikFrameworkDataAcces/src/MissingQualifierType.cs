using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class MissingQualifierType : IMissingQualifierType
    {
        
        private string signalNameField;
        
        private DoubleType massField;
        
        public string SignalName
        {
            get
            {
                return this.signalNameField;
            }
            set
            {
                this.signalNameField = value;
            }
        }
        
        public DoubleType Mass
        {
            get
            {
                if (this.massField != null)
                {
                    this.massField.SetResourceContext(this.GetType(), "Mass");
                }
                return this.massField;
            }
            set
            {
                this.massField = value;
            }
        }
    }
}
