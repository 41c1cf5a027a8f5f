namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// Denotes the origin of the respective identification result for the expected compound,
    /// i.e. if the peak was identified automatically and if so if the compound was 
    /// expected (in the calibration table) or if the signal result was manually added by the user.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public enum CompoundTypeEnum {
        
        /// <summary>
        /// Not identified peak.
        /// </summary>
        Unknown,
        
        /// <summary>
        /// The compound has been found and was contained in the calibration table.
        /// </summary>
        Expected,

        /// <summary>
        /// The compound has been found but not calibrated.
        /// </summary>
        UncalibratedExpected,

        /// <summary>
        /// The compound is used for Peak Summation. 
        /// </summary>
        PeakSum,

        /// <summary>
        /// The compound is used for Group Integration.
        /// </summary>
        Group,

        /// <summary>
        /// The compound has NOT been found but was expected to be there (in the calibration table).
        /// </summary>
        NotIdentifiedExpected,

        /// <summary>
        /// The compound has been found within a search by RT and was contained in the calibration table.
        /// </summary>
        ManuallyIdentifiedExpected,

        /// <summary>
        /// The compound has NOT been found within a search by RT but was expected to be there (in the calibration table).
        /// </summary>
        ManuallyUnidentifiedExpected,
        // Values the ACAML fixes and providers of the data access read and write.
        ADIT,
        Recognized,
        ReferenceSignature,
        Target,
    }
}
