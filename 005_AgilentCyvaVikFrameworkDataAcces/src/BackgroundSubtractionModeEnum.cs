namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// Determines which blank injection should be used if the injection is a sample or standard.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public enum BackgroundSubtractionModeEnum {
        
        /// <summary>
        /// Use the setting from the method.
        /// </summary>
        TakeFromMethod,
        
        /// <summary>
        /// Use the last previous blank injection under the same method.
        /// </summary>
        LastBlank,
        
        /// <summary>
        /// Use an explicit blank injection that is specified within the sequence.
        /// </summary>
        ExplicitWithinSequence,
    }
}
