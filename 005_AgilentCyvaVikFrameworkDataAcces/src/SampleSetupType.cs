namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21", TypeName = "SampleSetupType")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "urn:schemas-agilent-com:acaml21", ElementName = "SampleSetup")]
    public class SampleSetupType : GenericVersionedObjectType, ISampleSetupType
    {
        private SampleIdentParamType identParamField;

        private SampleAcquisitionParamType acqParamField;

        private SampleDataAnalysisParamType dAParamField;

        private string sourceSystemRevField;

        private SampleSetupTechSpecType techSpecField;

        private SampleSetupAppSpecType appSpecField;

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

        public SampleDataAnalysisParamType DAParam
        {
            get
            {
                return this.dAParamField;
            }
            set
            {
                this.dAParamField = value;
            }
        }

        public string SourceSystemRev
        {
            get
            {
                return this.sourceSystemRevField;
            }
            set
            {
                this.sourceSystemRevField = value;
            }
        }

        public SampleSetupTechSpecType TechSpec
        {
            get
            {
                return this.techSpecField;
            }
            set
            {
                this.techSpecField = value;
            }
        }
        public SampleSetupAppSpecType AppSpec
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
