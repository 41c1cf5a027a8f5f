using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class GEPeakType
    {
        
        private DoubleType beginRunDistanceField;
        
        private DoubleType endRunDistanceField;
        
        private DoubleType runDistancePercentageField;
        
        public DoubleType BeginRunDistance
        {
            get
            {
                if (this.beginRunDistanceField != null)
                {
                    this.beginRunDistanceField.SetResourceContext(this.GetType(), "BeginRunDistance");
                }
                return this.beginRunDistanceField;
            }
            set
            {
                this.beginRunDistanceField = value;
            }
        }
        
        public DoubleType EndRunDistance
        {
            get
            {
                if (this.endRunDistanceField != null)
                {
                    this.endRunDistanceField.SetResourceContext(this.GetType(), "EndRunDistance");
                }
                return this.endRunDistanceField;
            }
            set
            {
                this.endRunDistanceField = value;
            }
        }
        
        public DoubleType RunDistancePercentage
        {
            get
            {
                if (this.runDistancePercentageField != null)
                {
                    this.runDistancePercentageField.SetResourceContext(this.GetType(), "RunDistancePercentage");
                }
                return this.runDistancePercentageField;
            }
            set
            {
                this.runDistancePercentageField = value;
            }
        }
    }
}
