/*
 * Records a separation medium used for an injection: its position, how many injections it has
 * seen, whether it was detected automatically, and whether it was used for this injection.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    public interface IInjectionSeparationMediumType
    {
        bool AutoDetect { get; set; }

        SeparationMediumPositionEnum Position { get; set; }

        /// <summary>
        /// Uses the LongType wrapper rather than a plain long.
        /// </summary>
        LongType InjectionCount { get; set; }

        bool UsedForInjection { get; set; }

        /// <summary>
        /// UsedForInjection is written only when this is true, whereas AutoDetect has no such flag
        /// and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool UsedForInjectionSpecified { get; set; }

        /// <summary>
        /// Refers to the medium by id instead of embedding it.
        /// </summary>
        SeparationMediumRefType SeparationMedium_ID { get; set; }
    }
}
