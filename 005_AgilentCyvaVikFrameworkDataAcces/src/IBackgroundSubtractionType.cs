/*
 * Combines how background is subtracted with the reference that supplies the background.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface IBackgroundSubtractionType
    {
        BackgroundSubtractionModeEnum SubtractionMode { get; set; }

        /// <summary>
        /// Points to the choice wrapper for the reference, so either an external description or an
        /// injection measurement reference can be used.
        /// </summary>
        BackgroundSubtractionReferenceSignalType ReferenceSignal { get; set; }
    }
}
