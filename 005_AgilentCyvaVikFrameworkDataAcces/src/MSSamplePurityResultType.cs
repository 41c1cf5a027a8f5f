using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40415.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class MSSamplePurityResultType : NonVersionedObjectBaseType, IMSSamplePurityResultType
    {
        
        private MSSamplePuritySetupRefType mSSamplePuritySetup_IDField;
        
        private bool targetFoundField;
        
        private bool targetPureField;
        
        private DoubleType samplePurityField;
        
        private PeakRefType peak_IDField;

        private SignalRefType signal_IDField;
        
        public MSSamplePuritySetupRefType MSSamplePuritySetup_ID
        {
            get
            {
                return this.mSSamplePuritySetup_IDField;
            }
            set
            {
                this.mSSamplePuritySetup_IDField = value;
            }
        }
        
        public bool TargetFound
        {
            get
            {
                return this.targetFoundField;
            }
            set
            {
                this.targetFoundField = value;
            }
        }
        
        public bool TargetPure
        {
            get
            {
                return this.targetPureField;
            }
            set
            {
                this.targetPureField = value;
            }
        }
        
        public DoubleType SamplePurity
        {
            get
            {
                if (this.samplePurityField != null)
                {
                    this.samplePurityField.SetResourceContext(this.GetType(), "SamplePurity");
                }
                return this.samplePurityField;
            }
            set
            {
                this.samplePurityField = value;
            }
        }

        public SignalRefType Signal_ID
        {
            get
            {
                return this.signal_IDField;
            }
            set
            {
                this.signal_IDField = value;
            }
        }

        public PeakRefType Peak_ID
        {
            get
            {
                return this.peak_IDField;
            }
            set
            {
                this.peak_IDField = value;
            }
        }
    }
}
