/*
 * Carries a numeric code together with any number of text lines, giving extra detail for a
 * calculation result.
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
    
    public interface ICustomCalcInformationType
    {
        int Code { get; set; }

        /// <summary>
        /// Each string becomes its own Text element, so a message made of several lines keeps its
        /// split when it is written and read back.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Text")]
        List<string> Texts { get; set; }
    }
}
