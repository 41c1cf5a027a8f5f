/*
 * Identifies a background signal that is kept outside the document, by a file name and a trace
 * identifier.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface IBackgroundSubtractionExternalSignalType
    {
        /// <summary>
        /// The suppression keeps the member spelled Filename, as the data model spells it, so code
        /// analysis casing rules do not force a rename.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "Data model - cannot change")]
        string Filename { get; set; }

        /// <summary>
        /// The same applies here: the upper-case ID in TraceID follows the data model, so renaming
        /// it would change the contract.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "Data model - cannot change.")]
        string TraceID { get; set; }
    }
}
