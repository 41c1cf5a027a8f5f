namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
    public class MSSampleSetupType : IMSSampleSetupType
    {
        private System.Collections.Generic.List<MSSamplePuritySetupType> samplePuritySetupsField;

        [System.Xml.Serialization.XmlElementAttribute("SamplePuritySetup")]
        public System.Collections.Generic.List<MSSamplePuritySetupType> SamplePuritySetups
        {
            get
            {
                return this.samplePuritySetupsField;
            }
            set
            {
                this.samplePuritySetupsField = value;
            }
        }
    }
}
