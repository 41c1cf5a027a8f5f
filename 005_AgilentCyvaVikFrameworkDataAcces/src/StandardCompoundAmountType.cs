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
    public class StandardCompoundAmountType : IStandardCompoundAmountType, IObjectRoot
    {
        
        private StandardCompoundIdentifierType identifierField;
        
        private DoubleUnitType amountField;

        public StandardCompoundIdentifierType Identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }

        public DoubleUnitType Amount {
            get {
                if ((null != this.amountField)) {
                    this.amountField.SetResourceContext(GetType(), "Amount");
                }
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
    }
}
