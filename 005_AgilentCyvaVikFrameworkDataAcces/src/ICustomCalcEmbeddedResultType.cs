/*
 * Groups calculation results that are embedded in the document under the object they belong to,
 * which is identified by a parent id and a version.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface ICustomCalcEmbeddedResultType
    {
        /// <summary>
        /// Repeated Result elements with no wrapper; the list is typed as the base result, so each
        /// entry can be any result type that derives from it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Result")]
        List<CustomCalcResultType> Results { get; set; }

        /// <summary>
        /// parent_id and parent_ver together identify the owning object.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="parent_id")]
        string Parent_id { get; set; }

        /// <summary>
        /// The version is a plain int with no Specified flag, so it is always written, even when it
        /// is zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="parent_ver")]
        int Parent_ver { get; set; }
    }
}
