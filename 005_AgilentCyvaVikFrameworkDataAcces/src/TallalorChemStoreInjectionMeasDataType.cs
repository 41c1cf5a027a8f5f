namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
    public class TallalorChemStoreInjectionMeasDataType
    {
        private string methodNameField;

        private string methodPathField;

        private string sequenceNameField;

        private string sequencePathField;

        private string operatorNameField;

        private string hostnameField;

        private string archiveStatusField;

        private byte[] hashValueField;

        private string chemStationRevField;

        public string MethodName
        {
            get
            {
                return this.methodNameField;
            }
            set
            {
                this.methodNameField = value;
            }
        }

        public string MethodPath
        {
            get
            {
                return this.methodPathField;
            }
            set
            {
                this.methodPathField = value;
            }
        }

        public string SequenceName
        {
            get
            {
                return this.sequenceNameField;
            }
            set
            {
                this.sequenceNameField = value;
            }
        }

        public string SequencePath
        {
            get
            {
                return this.sequencePathField;
            }
            set
            {
                this.sequencePathField = value;
            }
        }

        public string OperatorName
        {
            get
            {
                return this.operatorNameField;
            }
            set
            {
                this.operatorNameField = value;
            }
        }

        public string Hostname
        {
            get
            {
                return this.hostnameField;
            }
            set
            {
                this.hostnameField = value;
            }
        }

        public string ArchiveStatus
        {
            get
            {
                return this.archiveStatusField;
            }
            set
            {
                this.archiveStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] HashValue
        {
            get
            {
                return this.hashValueField;
            }
            set
            {
                this.hashValueField = value;
            }
        }

        public string ChemStationRev
        {
            get
            {
                return this.chemStationRevField;
            }
            set
            {
                this.chemStationRevField = value;
            }
        }
    }
}
