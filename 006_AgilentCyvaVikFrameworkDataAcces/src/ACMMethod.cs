namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    using System.Xml.Serialization;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:schemas-agilent-com:acaml21", ElementName="MethodConfiguration", IsNullable=false)]
    public class MethodConfigurationType : ObjectBaseType, IMethodConfigurationType
    {
        
        private int verField;
        
        private MethodSectionType methodDescriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ver")]
        public int Ver
        {
            get
            {
                return this.verField;
            }
            set
            {
                this.verField = value;
            }
        }
        
        /// <remarks/>
        public MethodSectionType MethodDescription
        {
            get
            {
                return this.methodDescriptionField;
            }
            set
            {
                this.methodDescriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    public class MethodParameterType : IMethodParameterType
    {
        
        private string nameField;
        
        private string idField;
        
        private string unitField;
        
        private string valueField;
        
        /// <remarks/>
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }
        
        /// <remarks/>
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    public sealed class MethodRowType : IMethodRowType
    {
        
        private System.Collections.Generic.List<MethodParameterType> parametersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Parameter")]
        public System.Collections.Generic.List<MethodParameterType> Parameters
        {
            get
            {
                return this.parametersField;
            }
            set
            {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    public class MethodSectionType : IMethodSectionType
    {
        
        private string nameField;
        
        private string idField;
        
        private System.Collections.Generic.List<MethodSectionType> sectionField;
        
        private System.Collections.Generic.List<MethodParameterType> parameterField;
        
        private System.Collections.Generic.List<MethodTableType> tableField;
        
        /// <remarks/>
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Section")]
        public System.Collections.Generic.List<MethodSectionType> Sections
        {
            get
            {
                return this.sectionField;
            }
            set
            {
                this.sectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Parameter")]
        public System.Collections.Generic.List<MethodParameterType> Parameters
        {
            get
            {
                return this.parameterField;
            }
            set
            {
                this.parameterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Table")]
        public System.Collections.Generic.List<MethodTableType> Tables
        {
            get
            {
                return this.tableField;
            }
            set
            {
                this.tableField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    public class MethodTableType : IMethodTableType
    {
        
        private string nameField;
        
        private string idField;
        
        private System.Collections.Generic.List<MethodRowType> rowField;
        
        /// <remarks/>
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Row")]
        public System.Collections.Generic.List<MethodRowType> Rows
        {
            get
            {
                return this.rowField;
            }
            set
            {
                this.rowField = value;
            }
        }
    }
}
