namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    [GeneratedCode("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IBinaryDataItemType : IObjectRoot
    {
        BinaryDataItemTypeBinaryContent BinaryContent { get; set; }

        BinaryDataStorageType Data { get; set; }

        string Description { get; set; }

        LongType Length { get; set; }

        string Name { get; set; }

        string OriginalFilePath { get; set; }

        DataTypeEnum Type { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool TypeSpecified { get; set; }
    }
}
