/*
 * Holds technique-specific injection results in three separate slots, CE, GE and MS. Nothing here
 * requires that only one of them is set.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface IInjectionResultTechSpecType
    {
        /// <summary>
        /// Each slot is a separate element and not a choice, so more than one of them can appear in
        /// the XML.
        /// </summary>
        CEInjectionResultType CE { get; set; }

        GEInjectionResultType GE { get; set; }

        MSInjectionResultType MS { get; set; }
    }
}
