namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Xml.Serialization;
    using System;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using Agilent.CyvaVik.Framework.Common;
    using Agilent.CyvaVik.Framework.Diagnostics;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using static Agilent.CyvaVik.Framework.Diagnostics.Trace;

    
    [GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class DoubleUnitType : ValueBaseType, IDoubleUnitType, IDoubleType
    {
        
        private double valField;
        
        private string unitField;

        [XmlAttributeAttribute(AttributeName="val")]
        public double Val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="unit")]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
    }
}
