namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
    public class SampleAcquisitionParamType : ISampleAcquisitionParamType
    {
        private MethodRefType method_IDField;

        private InstrumentRefType instrument_IDField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType orderNoField;

        private string vialNumberField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType numberOfInjectionsField;

        private DoubleUnitType injectionVolumeField;

        private string fractionStartLocationField;

        private InjectorPositionEnum injectorPositionField;

        private bool injectorPositionFieldSpecified;

        private InjectionSourceEnum injectionSourceField;

        private bool injectionSourceFieldSpecified;

        private string injectionSourceInfoField;

        public MethodRefType Method_ID
        {
            get
            {
                return this.method_IDField;
            }
            set
            {
                this.method_IDField = value;
            }
        }

        public InstrumentRefType Instrument_ID
        {
            get
            {
                return this.instrument_IDField;
            }
            set
            {
                this.instrument_IDField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType OrderNo
        {
            get
            {
                if ((this.orderNoField != null))
                {
                    this.orderNoField.SetResourceContext(this.GetType(), "OrderNo");
                }
                return this.orderNoField;
            }
            set
            {
                this.orderNoField = value;
            }
        }

        public string VialNumber
        {
            get
            {
                return this.vialNumberField;
            }
            set
            {
                this.vialNumberField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType NumberOfInjections
        {
            get
            {
                if ((this.numberOfInjectionsField != null))
                {
                    this.numberOfInjectionsField.SetResourceContext(this.GetType(), "NumberOfInjections");
                }
                return this.numberOfInjectionsField;
            }
            set
            {
                this.numberOfInjectionsField = value;
            }
        }

        public DoubleUnitType InjectionVolume
        {
            get
            {
                if ((this.injectionVolumeField != null))
                {
                    this.injectionVolumeField.SetResourceContext(this.GetType(), "InjectionVolume");
                }
                return this.injectionVolumeField;
            }
            set
            {
                this.injectionVolumeField = value;
            }
        }

        public string FractionStartLocation
        {
            get
            {
                return this.fractionStartLocationField;
            }
            set
            {
                this.fractionStartLocationField = value;
            }
        }

        public InjectorPositionEnum InjectorPosition
        {
            get
            {
                return this.injectorPositionField;
            }
            set
            {
                this.injectorPositionField = value;
                this.injectorPositionFieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InjectorPositionSpecified
        {
            get
            {
                return this.injectorPositionFieldSpecified;
            }
            set
            {
                this.injectorPositionFieldSpecified = value;
            }
        }

        public InjectionSourceEnum InjectionSource
        {
            get
            {
                return this.injectionSourceField;
            }
            set
            {
                this.injectionSourceField = value;
                this.injectionSourceFieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InjectionSourceSpecified
        {
            get
            {
                return this.injectionSourceFieldSpecified;
            }
            set
            {
                this.injectionSourceFieldSpecified = value;
            }
        }

        public string InjectionSourceInfo
        {
            get
            {
                return this.injectionSourceInfoField;
            }
            set
            {
                this.injectionSourceInfoField = value;
            }
        }
    }
}
