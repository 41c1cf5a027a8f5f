using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class NoisePeriodType : INoisePeriodType
    {
        
        private TimePeriodType timeFromField;
        
        private TimePeriodType timeToField;
        
        private DoubleUnitType noise6SDField;
        
        private DoubleUnitType noisePToPField;
        
        private DoubleUnitType noiseASTMField;
        
        private DoubleUnitType wanderField;
        
        private DoubleUnitType driftField;
        
        public TimePeriodType TimeFrom
        {
            get
            {
                if (this.timeFromField != null)
                {
                    this.timeFromField.SetResourceContext(this.GetType(), "TimeFrom");
                }
                return this.timeFromField;
            }
            set
            {
                this.timeFromField = value;
            }
        }
        
        public TimePeriodType TimeTo
        {
            get
            {
                if (this.timeToField != null)
                {
                    this.timeToField.SetResourceContext(this.GetType(), "TimeTo");
                }
                return this.timeToField;
            }
            set
            {
                this.timeToField = value;
            }
        }
        
        public DoubleUnitType Noise6SD
        {
            get
            {
                if (this.noise6SDField != null)
                {
                    this.noise6SDField.SetResourceContext(this.GetType(), "Noise6SD");
                }
                return this.noise6SDField;
            }
            set
            {
                this.noise6SDField = value;
            }
        }
        
        public DoubleUnitType NoisePToP
        {
            get
            {
                if (this.noisePToPField != null)
                {
                    this.noisePToPField.SetResourceContext(this.GetType(), "NoisePToP");
                }
                return this.noisePToPField;
            }
            set
            {
                this.noisePToPField = value;
            }
        }
        
        public DoubleUnitType NoiseASTM
        {
            get
            {
                if (this.noiseASTMField != null)
                {
                    this.noiseASTMField.SetResourceContext(this.GetType(), "NoiseASTM");
                }
                return this.noiseASTMField;
            }
            set
            {
                this.noiseASTMField = value;
            }
        }
        
        public DoubleUnitType Wander
        {
            get
            {
                if (this.wanderField != null)
                {
                    this.wanderField.SetResourceContext(this.GetType(), "Wander");
                }
                return this.wanderField;
            }
            set
            {
                this.wanderField = value;
            }
        }
        
        public DoubleUnitType Drift
        {
            get
            {
                if (this.driftField != null)
                {
                    this.driftField.SetResourceContext(this.GetType(), "Drift");
                }
                return this.driftField;
            }
            set
            {
                this.driftField = value;
            }
        }
    }
}
