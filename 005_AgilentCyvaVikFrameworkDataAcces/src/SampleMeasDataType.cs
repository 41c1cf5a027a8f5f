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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21", TypeName = "SampleMeasDataType")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "urn:schemas-agilent-com:acaml21", ElementName = "SampleMeasData")]
    public class SampleMeasDataType : GenericVersionedObjectType, ISampleMeasDataType
    {
        private SampleIdentParamType identParamField;

        private SampleAcquisitionParamType acqParamField;

        private SampleSetupRefType sampleSetup_IDField;

        private System.Collections.Generic.List<InjectionMeasDataRefType> injectionMeasData_IDField;

        private System.Collections.Generic.List<SignalType> signalField;

        private System.Collections.Generic.List<CustomFieldType> diagnosticDataField;

        private CreatedByApplicationType acquisitionApplicationField;

        private string acquisitionSoftwareField;

        private SampleMeasDataAppSpecType appSpecField;

        public SampleIdentParamType IdentParam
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

        public SampleAcquisitionParamType AcqParam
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

        public SampleSetupRefType SampleSetup_ID
        {
            get
            {
                return this.sampleSetup_IDField;
            }
            set
            {
                this.sampleSetup_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("InjectionMeasData_ID")]
        public System.Collections.Generic.List<InjectionMeasDataRefType> InjectionMeasData_IDs
        {
            get
            {
                return this.injectionMeasData_IDField;
            }
            set
            {
                this.injectionMeasData_IDField = value;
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
        public SampleMeasDataAppSpecType AppSpec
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
