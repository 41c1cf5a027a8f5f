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
    public class RunTypeAndReplicationType : IRunTypeAndReplicationType
    {
        
        private RunTypeEnum valField;
        
        private int replicationNoField;
        
        private Boolean replicationNoFieldSpecified;

        [XmlAttributeAttribute(AttributeName="val")]
        public RunTypeEnum Val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="replicationNo")]
        public int ReplicationNo {
            get {
                return this.replicationNoField;
            }
            set {
                this.replicationNoField = value;
                this.replicationNoFieldSpecified = true;
            }
        }

        [XmlIgnoreAttribute()]
        [XmlAttributeAttribute(AttributeName="replicationNoSpecified")]
        public Boolean ReplicationNoSpecified {
            get {
                return this.replicationNoFieldSpecified;
            }
            set {
                this.replicationNoFieldSpecified = value;
            }
        }
    }
}
