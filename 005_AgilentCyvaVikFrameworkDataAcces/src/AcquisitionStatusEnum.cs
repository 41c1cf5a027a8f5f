namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// Result of an Acquisition.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public enum AcquisitionStatusEnum {

        /// <summary>
        /// The acquisition has successfully completed.
        /// </summary>
        Completed,

        /// <summary>
        /// The acquisition has been aborted.
        /// </summary>
        Aborted,
    }
}
