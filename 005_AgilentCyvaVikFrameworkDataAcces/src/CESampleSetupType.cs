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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
    public class CESampleSetupType
    {
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType voltageField;

        private System.Collections.Generic.List<CustomFieldType> userVariablesField;

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Voltage
        {
            get
            {
                if ((this.voltageField != null))
                {
                    this.voltageField.SetResourceContext(this.GetType(), "Voltage");
                }
                return this.voltageField;
            }
            set
            {
                this.voltageField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("CustomField", IsNullable = false)]
        public System.Collections.Generic.List<CustomFieldType> UserVariables
        {
            get
            {
                return this.userVariablesField;
            }
            set
            {
                this.userVariablesField = value;
            }
        }
    }
}
