/*
 * Describes the outcome of an acquisition as a pair: a status value taken from
 * AcquisitionStatusEnum, plus free text to go with it.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface IAcquisitionStatusType
    {
        AcquisitionStatusEnum Status { get; set; }

        /// <summary>
        /// Free text alongside Status; nothing here ties what it says to the status value.
        /// </summary>
        string Message { get; set; }
    }
}
