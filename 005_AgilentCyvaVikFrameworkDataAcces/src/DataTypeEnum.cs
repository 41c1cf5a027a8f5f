namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// An enumeration of the data types that can be used for custom user data.
    /// Needed for mapping only.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public enum DataTypeEnum {
        
        /// <summary>
        /// The value has the type int.
        /// </summary>
        Int,
        
        /// <summary>
        /// The value has the type long.
        /// </summary>
        Long,
        
        /// <summary>
        /// The value has the type float.
        /// </summary>
        Float32,
        
        /// <summary>
        /// The value has the type double.
        /// </summary>
        Float64,
        
        /// <summary>
        /// The value has the type string.
        /// </summary>
        String,
        
        /// <summary>
        /// The value has the type boolean.
        /// </summary>
        Boolean,
        
        /// <summary>
        /// The value has the type DateTime.
        /// </summary>
        DateTime,
        
        /// <summary>
        /// The value has the type Date.
        /// </summary>
        Date,
        
        /// <summary>
        /// The value has the type Time.
        /// </summary>
        Time,
        // Values the ACAML fixes and providers of the data access read and write.
        DataType_STRING,
    }
}
