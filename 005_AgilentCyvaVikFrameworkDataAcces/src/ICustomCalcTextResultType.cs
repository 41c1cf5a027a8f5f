/*
 * A custom calculation result whose payload is free text, added to the name, unit, id and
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
    
    public interface ICustomCalcTextResultType : ICustomCalcResultType
    {
        /// <summary>
        /// Written as the value attribute; a null string leaves the attribute out instead of
        /// writing it empty.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        string Value { get; set; }
    }
}
