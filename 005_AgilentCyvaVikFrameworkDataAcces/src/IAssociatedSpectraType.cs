/*
 * Lists the signals that a set of spectra is associated with, as references to signals rather than
 * as embedded signal objects.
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
    
    public interface IAssociatedSpectraType
    {
        /// <summary>
        /// Each list entry maps to its own repeated Signal_ID element, with no wrapper element
        /// around them, so an empty list writes no elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Signal_ID")]
        List<SignalRefType> Signal_IDs { get; set; }
    }
}
