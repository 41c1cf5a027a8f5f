namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// The cheksum algorithm used to generate the ML file's documentId.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public enum DocChecksumAlgorithmEnum {
        
        /// <summary>
        /// SHA-1 Algorithm.
        /// </summary>
        SHA1,
        
        /// <summary>
        /// MD5 Algorithm.
        /// </summary>
        MD5,
    }
}
