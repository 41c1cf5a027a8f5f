using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class InjectionMeasDataRefType : VersionedObjectBaseType, IInjectionMeasDataRefType
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LabSampleRefType : VersionedObjectBaseType, ILabSampleRefType
    {
    }
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SampleSetupContextRefType : VersionedObjectBaseType, ISampleSetupContextRefType
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SampleSetupRefType : VersionedObjectBaseType, ISampleSetupRefType
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AuditTrailEntryType
    {
        private System.DateTime dateField;
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.UserLinkType entryByField;
        private string descriptionField;
        private string reasonField;
        private object userTextField;
        
        public System.DateTime Date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.UserLinkType EntryBy
        {
            get
            {
                return this.entryByField;
            }
            set
            {
                this.entryByField = value;
            }
        }
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        public string Reason
        {
            get
            {
                return this.reasonField;
            }
            set
            {
                this.reasonField = value;
            }
        }
        public object UserText
        {
            get
            {
                return this.userTextField;
            }
            set
            {
                this.userTextField = value;
            }
        }
    }
}
