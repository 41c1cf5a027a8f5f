/*
 * A custom calculation result whose payload is a single-precision float, added to the identifying
 * fields inherited from ICustomCalcResultType.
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
    
    public interface ICustomCalcFloatResultType : ICustomCalcResultType
    {
        /// <summary>
        /// A float carries fewer significant digits than the double result, so values read from
        /// here can differ slightly from their double form.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        float Value { get; set; }
    }
}
