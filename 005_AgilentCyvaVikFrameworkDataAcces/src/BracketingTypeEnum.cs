namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// Defines method for multipoint calibration, like
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public enum BracketingTypeEnum {
        
        /// <summary>
        /// Undefined.
        /// </summary>
        Undefined,
        
        /// <summary>
        /// Open .
        /// </summary>
        Open,
        
        /// <summary>
        /// Close.
        /// </summary>
        Close,
        
        /// <summary>
        /// Intermediate.
        /// </summary>
        Intermediate,
        
        /// <summary>
        /// Custom.
        /// </summary>
        Custom,
    }
}
