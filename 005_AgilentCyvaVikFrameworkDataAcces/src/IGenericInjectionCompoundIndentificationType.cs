namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    [GeneratedCode("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IGenericInjectionCompoundIndentificationType : IInjectionCompoundIdentificationItem, IObjectRoot
    {
        [System.Xml.Serialization.XmlElementAttribute("CustomField")]
        List<CustomFieldType> CustomFields { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("InjectionSignalResult_ID")]
        List<InjectionSignalResultRefType> InjectionSignalResult_IDs { get; set; }
    }
}
