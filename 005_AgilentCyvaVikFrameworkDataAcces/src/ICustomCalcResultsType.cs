/*
 * Collects calculation results as a mixed sequence: groups of results embedded in the document,
 * and references to results stored elsewhere.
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
    
    public interface ICustomCalcResultsType
    {
        /// <summary>
        /// Items keep the order of their elements in the XML. Each entry is a
        /// CustomCalcEmbeddedResultType or a CustomCalcExternalResultsType, chosen by the element
        /// name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EmbeddedResult", typeof(CustomCalcEmbeddedResultType))]
        [System.Xml.Serialization.XmlElementAttribute("ExternalResults", typeof(CustomCalcExternalResultsType))]
        List<object> Items { get; set; }
    }
}
