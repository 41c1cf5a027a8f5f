/*
 * Models a named custom field that can nest: its content is a mixed list of child fields, typed
 * values and raw XML, and its name, description and mandatory flag are attributes.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface ICustomFieldType
    {
        /// <summary>
        /// The element name picks the entry type: CustomField nests another field, Value gives a
        /// CustomFieldValueType, and Xml keeps the markup as an XmlElement without interpreting it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CustomField", typeof(CustomFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("Value", typeof(CustomFieldValueType))]
        [System.Xml.Serialization.XmlElementAttribute("Xml", typeof(XmlElement))]
        List<object> Items { get; set; }

        /// <summary>
        /// No attribute name is given, so the attribute takes the member's name, Name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        string Description { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        bool Mandatory { get; set; }

        /// <summary>
        /// Following the XmlSerializer Specified convention, Mandatory is written only when this is
        /// true; otherwise the attribute is left out rather than written as false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool MandatorySpecified { get; set; }
    }
}
