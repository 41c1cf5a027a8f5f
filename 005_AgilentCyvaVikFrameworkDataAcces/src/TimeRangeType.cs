namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class TimeRangeType
    {
        
        private TimePeriodType beginTimeField;

        private TimePeriodType endTimeField;
        
        public TimePeriodType BeginTime
        {
            get
            {
                if (this.beginTimeField != null)
                {
                    this.beginTimeField.SetResourceContext(this.GetType(), "BeginTime");
                }
                return this.beginTimeField;
            }
            set
            {
                this.beginTimeField = value;
            }
        }
        
        public TimePeriodType EndTime
        {
            get
            {
                if (this.endTimeField != null)
                {
                    this.endTimeField.SetResourceContext(this.GetType(), "EndTime");
                }
                return this.endTimeField;
            }
            set
            {
                this.endTimeField = value;
            }
        }
    }
}
