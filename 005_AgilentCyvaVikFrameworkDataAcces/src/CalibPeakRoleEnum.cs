namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// This enum contains all types for peak roles defined for calibration.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.FlagsAttribute()]
    public enum CalibPeakRoleEnum {
        
        /// <summary>
        /// The role of the peak is undefined.
        /// </summary>
        None = 0,
        
        /// <summary>
        /// This is the main peak of the expected compound.
        /// </summary>
        Main = 1,
        
        /// <summary>
        /// This is a qualifier peak of expected compound.
        /// </summary>
        Qualifier = 2,
        
        /// <summary>
        /// The peak should be ignored in calibration curve generation.
        /// </summary>
        Ignore = 3,
        
        /// <summary>
        /// This is a manually restored main peak of the expected compound.
        /// </summary>
        NewMain = 4,
        
        /// <summary>
        /// This peak has been manually designated as ignored by the user.
        /// </summary>
        NewIgnore = 5,
        
        /// <summary>
        /// This is the main peak used for a detector sum calculation of the expected compound.
        /// </summary>
        DetectorMain = 6,
        // Values the ACAML fixes and providers of the data access read and write.
        Quan,
    }
}
