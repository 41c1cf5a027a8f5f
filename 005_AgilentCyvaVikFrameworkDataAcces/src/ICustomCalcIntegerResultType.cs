/*
 * A custom calculation result whose payload is a 32-bit integer, added to the identifying fields
 * inherited from ICustomCalcResultType.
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
    
    public interface ICustomCalcIntegerResultType : ICustomCalcResultType
    {
        /// <summary>
        /// Written as the value attribute; an int has no Specified flag here, so the attribute is
        /// always present, even when it is zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        int Value { get; set; }
    }
}
