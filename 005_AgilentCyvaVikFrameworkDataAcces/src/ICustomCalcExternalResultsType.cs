/*
 * Points to calculation results that are stored outside the document, by means of a path.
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
    
    public interface ICustomCalcExternalResultsType
    {
        /// <summary>
        /// Written as the path attribute; nothing here checks whether the path exists or decides
        /// whether it is relative or absolute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="path")]
        string Path { get; set; }
    }
}
