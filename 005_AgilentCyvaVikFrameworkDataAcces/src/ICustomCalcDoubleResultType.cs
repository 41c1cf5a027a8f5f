/*
 * A custom calculation result whose payload is a double, added to the name, unit, id and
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
    
    public interface ICustomCalcDoubleResultType : ICustomCalcResultType
    {
        /// <summary>
        /// Shares the attribute name value with the other typed results, so the element's runtime
        /// type decides how this text is read back.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        double Value { get; set; }
    }
}
