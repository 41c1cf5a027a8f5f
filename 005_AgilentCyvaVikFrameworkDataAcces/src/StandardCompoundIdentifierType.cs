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

    
    /// <summary>
    /// This compound identifier type could either reference an item in a values list, or identify thu just by compound name.
    /// </summary>
    [GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.21881.9999")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class StandardCompoundIdentifierType : IStandardCompoundIdentifierType
    {
        
        private object itemField;

        [XmlElementAttribute("CompoundName", typeof(string))]
        [XmlElementAttribute("InjectionCompound_ID", typeof(InjectionCompoundRefType))]
        [XmlElementAttribute("Number", typeof(IntegerType))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}
