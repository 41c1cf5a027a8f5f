namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class MethodInstructionType : IMethodInstructionType, IObjectRoot
    {
        private int indexField;
        
        private double timeField;
        
        private bool timeFieldSpecified;
        
        private string functionField;

        private string parameterStringField;

        private List<MethodParameterType> parameterField;

        public int Index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
        
        public double Time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
                this.timeFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeSpecified {
            get {
                return this.timeFieldSpecified;
            }
            set {
                this.timeFieldSpecified = value;
            }
        }
        
        public string Function {
            get {
                return this.functionField;
            }
            set {
                this.functionField = value;
            }
        }
        
        public string ParameterString {
            get {
                return this.parameterStringField;
            }
            set {
                this.parameterStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Parameter")]
        public System.Collections.Generic.List<MethodParameterType> Parameters {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }        
    }
}
