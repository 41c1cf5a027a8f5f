namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class AssociatedSpectraType : IAssociatedSpectraType
    {
        
        private List<SignalRefType> signal_IDField;

        [System.Xml.Serialization.XmlElementAttribute("Signal_ID")]
        public List<SignalRefType> Signal_IDs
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
    }
}
