using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40415.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class MSSamplePuritySetupType : NonVersionedObjectBaseType, IMSSamplePuritySetupType
    {
        
        private string targetNameField;
        
        private DoubleType targetMassField;
        
        private string targetFormulaField;
        
        public string TargetName
        {
            get
            {
                return this.targetNameField;
            }
            set
            {
                this.targetNameField = value;
            }
        }
        
        public DoubleType TargetMass
        {
            get
            {
                if (this.targetMassField != null)
                {
                    this.targetMassField.SetResourceContext(this.GetType(), "TargetMass");
                }
                return this.targetMassField;
            }
            set
            {
                this.targetMassField = value;
            }
        }
        
        public string TargetFormula
        {
            get
            {
                return this.targetFormulaField;
            }
            set
            {
                this.targetFormulaField = value;
            }
        }
    }
}
