namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class CEPeakType
    {
        
        private DoubleUnitType expMobilityField;
        
        private DoubleUnitType measMobilityField;
        
        private DoubleUnitType apparentMobilityField;
        
        public DoubleUnitType ExpMobility
        {
            get
            {
                if (this.expMobilityField != null)
                {
                    this.expMobilityField.SetResourceContext(this.GetType(), "ExpMobility");
                }
                return this.expMobilityField;
            }
            set
            {
                this.expMobilityField = value;
            }
        }
        
        public DoubleUnitType MeasMobility
        {
            get
            {
                if (this.measMobilityField != null)
                {
                    this.measMobilityField.SetResourceContext(this.GetType(), "MeasMobility");
                }
                return this.measMobilityField;
            }
            set
            {
                this.measMobilityField = value;
            }
        }
        
        public DoubleUnitType ApparentMobility
        {
            get
            {
                if (this.apparentMobilityField != null)
                {
                    this.apparentMobilityField.SetResourceContext(this.GetType(), "ApparentMobility");
                }
                return this.apparentMobilityField;
            }
            set
            {
                this.apparentMobilityField = value;
            }
        }
    }
}
