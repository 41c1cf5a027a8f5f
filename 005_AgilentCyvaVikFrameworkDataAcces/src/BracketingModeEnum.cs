namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// Defines method for multipoint calibration, like
    ///     None, 
    ///     Standard, 
    ///     StandardClearCalibration,
    ///     StandardOverlap 
    ///     OverallSequence
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public enum BracketingModeEnum {
        
        /// <summary>
        /// No bracketing.
        /// </summary>
        None,
        
        /// <summary>
        /// Standard bracketing.
        /// </summary>
        Standard,
        
        /// <summary>
        /// Standard bracketing including clearing of the last open calibration.
        /// </summary>
        StandardClearCalibration,
        
        /// <summary>
        /// The sequence uses bracketing with overlapping brackets, e.g.
        /// <code>
        ///   ((injection)* open_cal (injection) (injection) close_cal)*
        ///                ^__________________|
        /// </code>
        /// </summary>
        StandardOverlap,

        /// <summary>
        /// The calibration is taken over the entire sequence.
        /// </summary>
        OverallSequence,

        /// <summary>
        /// Back calculation is performed within the sequence.
        /// </summary>
        SequenceBackCalculation,
    }
}
