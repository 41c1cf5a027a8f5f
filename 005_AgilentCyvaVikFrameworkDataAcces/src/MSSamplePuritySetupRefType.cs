using System;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40415.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class MSSamplePuritySetupRefType : NonVersionedObjectBaseType
    {
    }
}
