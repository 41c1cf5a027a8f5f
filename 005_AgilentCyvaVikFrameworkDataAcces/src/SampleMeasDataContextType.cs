namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21", TypeName = "SampleMeasDataContextType")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "urn:schemas-agilent-com:acaml21", ElementName = "SampleMeasDataContext")]
    public class SampleMeasDataContextType : GenericVersionedObjectType, ISampleMeasDataContextType
    {
        private SampleSetupContextRefType sampleSetupContext_IDField;

        private SampleContextIdentParamType identParamField;

        private SampleContextAcquisitionParamType acqParamField;

        private System.Collections.Generic.List<SampleMeasDataRefType> sampleMeasData_IDField;

        private System.Collections.Generic.List<SignalType> signalField;

        private System.Collections.Generic.List<CustomFieldType> diagnosticDataField;

        private CreatedByApplicationType acquisitionApplicationField;

        private string acquisitionSoftwareField;

        private SampleMeasDataContextAppSpecType appSpecField;

        public SampleSetupContextRefType SampleSetupContext_ID
        {
            get
            {
                return this.sampleSetupContext_IDField;
            }
            set
            {
                this.sampleSetupContext_IDField = value;
            }
        }

        public SampleContextIdentParamType IdentParam
        {
            get
            {
                return this.identParamField;
            }
            set
            {
                this.identParamField = value;
            }
        }

        public SampleContextAcquisitionParamType AcqParam
        {
            get
            {
                return this.acqParamField;
            }
            set
            {
                this.acqParamField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("SampleMeasData_ID")]
        public System.Collections.Generic.List<SampleMeasDataRefType> SampleMeasData_IDs
        {
            get
            {
                return this.sampleMeasData_IDField;
            }
            set
            {
                this.sampleMeasData_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Signal")]
        public System.Collections.Generic.List<SignalType> Signals
        {
            get
            {
                return this.signalField;
            }
            set
            {
                this.signalField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable = false)]
        public System.Collections.Generic.List<CustomFieldType> DiagnosticData
        {
            get
            {
                return this.diagnosticDataField;
            }
            set
            {
                this.diagnosticDataField = value;
            }
        }

        public CreatedByApplicationType AcquisitionApplication
        {
            get
            {
                return this.acquisitionApplicationField;
            }
            set
            {
                this.acquisitionApplicationField = value;
            }
        }

        public string AcquisitionSoftware
        {
            get
            {
                return this.acquisitionSoftwareField;
            }
            set
            {
                this.acquisitionSoftwareField = value;
            }
        }

        public SampleMeasDataContextAppSpecType AppSpec
        {
            get
            {
                return this.appSpecField;
            }
            set
            {
                this.appSpecField = value;
            }
        }
    }
}
