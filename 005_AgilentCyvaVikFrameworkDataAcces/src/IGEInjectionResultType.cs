/*
 * Holds injection results as a list of regions.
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
    
    public interface IGEInjectionResultType
    {
        /// <summary>
        /// Flattened into repeated Region elements, so an empty list produces no Region element and
        /// the region count is just the list length.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Region")]
        List<GERegionType> Regions { get; set; }
    }
}
