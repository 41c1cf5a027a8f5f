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
    public class MSInjectionResultType : IMSInjectionResultType
    {
        private System.Collections.Generic.List<MSSamplePurityResultType> samplePurityResultsField;

        [System.Xml.Serialization.XmlElementAttribute("SamplePurityResult")]
        public System.Collections.Generic.List<MSSamplePurityResultType> SamplePurityResults
        {
            get
            {
                return this.samplePurityResultsField;
            }
            set
            {
                this.samplePurityResultsField = value;
            }
        }
    }
}
