/*
 * Holds the reference used for background subtraction as one of two alternatives: a text
 * description of an external reference, or a reference to injection measurement data.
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
    
    public interface IBackgroundSubtractionReferenceSignalType
    {
        /// <summary>
        /// The XML element name decides the runtime type: ExternalReferenceDescription gives a
        /// string, InjectionMeasData_ID gives an InjectionMeasDataRefType. Callers must type-test
        /// Item before they use it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ExternalReferenceDescription", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("InjectionMeasData_ID", typeof(InjectionMeasDataRefType))]
        object Item { get; set; }
    }
}
