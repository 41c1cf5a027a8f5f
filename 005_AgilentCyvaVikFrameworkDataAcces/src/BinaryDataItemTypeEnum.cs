using System.Xml.Serialization;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// The type of a binary item. Can be a well-known type as defined below
    /// or one derived from the underlying file extension.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public enum BinaryDataItemTypeEnum {
        
        /// <summary>
        /// Agilent ChemStation File
        /// </summary>
        ChemStation,
        
        /// <summary>
        /// Windows Metafile Format
        /// </summary>
        WMF,
        
        /// <summary>
        /// Type is derived from attribute FileExtension
        /// </summary>
        ByExtension,

        /// <summary>
        /// Any other type
        /// </summary>
        [XmlEnum("")]
        Item,
    }
}
