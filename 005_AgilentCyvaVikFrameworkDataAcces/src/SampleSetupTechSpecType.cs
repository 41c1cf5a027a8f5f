namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
    public class SampleSetupTechSpecType : ISampleSetupTechSpecType
    {
        private CESampleSetupType ceField;

        private MSSampleSetupType msField;

        public CESampleSetupType CE
        {
            get
            {
                return this.ceField;
            }
            set
            {
                this.ceField = value;
            }
        }

        public MSSampleSetupType MS
        {
            get
            {
                return this.msField;
            }
            set
            {
                this.msField = value;
            }
        }
    }
}
