namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// This enumeration contains the allowed types for Fragment size Units (GE specific).
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public enum GEFragmentSizeUnitEnum {
        
        /// <summary>
        /// The units for the fragment size are undefined.
        /// </summary>
        Undefined,
        
        /// <summary>
        /// The fragment size is given in base-pairs.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bp")]
        Bp,
        
        /// <summary>
        /// The fragment size is given in nt minus the marker.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute(Name="nt")]
        Nt,
        
        /// <summary>
        /// The fragment size is given in kDa.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute(Name="kDa")]
        KDa,
    }
}
