/*
 * Stores one custom field value as element text, with its data type and unit carried as
 * attributes.
 */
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
    
    public interface ICustomFieldValueType
    {
        /// <summary>
        /// The data type is held in the type attribute and is paired with TypeSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="type")]
        DataTypeEnum Type { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="typeSpecified")]
        bool TypeSpecified { get; set; }

        /// <summary>
        /// The unit is free text; nothing here checks it against the data type.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="unit")]
        string Unit { get; set; }

        /// <summary>
        /// Value is the element's text content, so it stays a string whatever Type says; converting
        /// it is left to the caller.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        string Value { get; set; }
    }
}
