/*
 * A custom calculation result whose payload is a boolean, added to the name, unit, id and
 * description inherited from ICustomCalcResultType.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface ICustomCalcBooleanResultType : ICustomCalcResultType
    {
        /// <summary>
        /// Written as the value attribute, so the boolean appears as the text true or false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        bool Value { get; set; }
    }
}
