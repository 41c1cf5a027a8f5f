namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class CompoundSpectrumType : ICompoundSpectrumType, IObjectRoot
    {
        private TimePeriodType rtField;

        private string typeField;
        
        private string extrTypeField;
        
        public TimePeriodType RT {
            get {
                if(null != this.rtField) {
                    this.rtField.SetResourceContext(this.GetType(),"RT");
                }
                return this.rtField;
            }
            set {
                this.rtField = value;
            }
        }
        
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string ExtrType {
            get {
                return this.extrTypeField;
            }
            set {
                this.extrTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class TimePeriodType : ValueBaseType, ITimePeriodType
    {
        private double valField;
        
        private TimeUnitEnum unitField;
        
        private bool unitFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="val")]
        public double Val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="unit")]
        public TimeUnitEnum Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
                this.unitFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="unitSpecified")]
        public bool UnitSpecified {
            get {
                return this.unitFieldSpecified;
            }
            set {
                this.unitFieldSpecified = value;
            }
        }
    }
}
