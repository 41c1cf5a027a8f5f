/*
 * Names the signal used for background subtraction, which is either an external signal or a
 * reference to a signal in the document.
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
    
    public interface IBackgroundSubtractionSignalType
    {
        /// <summary>
        /// This is a choice mapping: an ExternalSignal element gives a
        /// BackgroundSubtractionExternalSignalType, and a Signal_ID element gives a SignalRefType.
        /// Any other runtime type has no element name to map to.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ExternalSignal", typeof(BackgroundSubtractionExternalSignalType))]
        [System.Xml.Serialization.XmlElementAttribute("Signal_ID", typeof(SignalRefType))]
        object Item { get; set; }
    }
}
