namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    [GeneratedCode("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IDataFileRefType : IObjectRoot
    {
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        byte[] Checksum { get; set; }

        DateTime CreatedDate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool CreatedDateSpecified { get; set; }

        DateTime ModifiedDate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool ModifiedDateSpecified { get; set; }

        string Path { get; set; }

        LongType Size { get; set; }
    }
}
