/*
 * Holds technique-specific measurement data for an injection; the only slot declared here is LC.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface IInjectionMeasDataTechSpecType
    {
        LCInjectionMeasDataType LC { get; set; }
    }
}
