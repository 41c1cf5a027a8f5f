/*
 * A custom calculation result whose payload is a date and time, added to the identifying fields
 * inherited from ICustomCalcResultType.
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
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface ICustomCalcDateResultType : ICustomCalcResultType
    {
        /// <summary>
        /// Because this is an attribute of type DateTime, it is written as XML Schema dateTime text
        /// rather than in a culture-specific format.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        System.DateTime Value { get; set; }
    }
}
