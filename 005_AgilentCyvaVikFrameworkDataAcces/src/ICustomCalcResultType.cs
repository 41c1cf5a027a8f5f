/*
 * Base contract for the typed calculation results (boolean, date, double, float, integer and
 * text). Each of those adds a Value attribute, while this contract holds the fields that identify
 * and describe a result: its name, unit, id, information and description.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface ICustomCalcResultType
    {
        /// <summary>
        /// The attribute names here are lower case, so renaming a C# member does not change the
        /// XML, but changing one of these strings does.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name")]
        string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="unit")]
        string Unit { get; set; }

        /// <summary>
        /// The id is a string, and nothing here enforces that ids are unique.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="id")]
        string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Information")]
        CustomCalcInformationType Information { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="description")]
        string Description { get; set; }
    }
}
