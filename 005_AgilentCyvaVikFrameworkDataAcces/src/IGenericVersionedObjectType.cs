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
    public interface IGenericVersionedObjectType : IVersionedObjectBaseType
    {
        BinaryDataType BinaryData { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("CustomField", IsNullable=false)]
        List<CustomFieldType> ComplexCustomFields { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ObjectInfoType Info { get; set; }

        SimpleCustomFieldsType SimpleCustomFields { get; set; }
    }
}
