namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    /// <summary>
    /// Enumeration of available baseline models.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public enum BaselineModelEnum {
        
        /// <summary>
        /// The baseline model is undefined.
        /// </summary>
        Undefined,
        
        /// <summary>
        /// A linear baseline model based on the baseline points of a peak.
        /// </summary>
        Linear,
        
        /// <summary>
        /// An exponential baseline model based on a number of baseline points.
        /// </summary>
        Exponential,

        /// <summary>
        /// An extended exponential baseline based on the whole chromatogram.
        /// </summary>
        ExtendedExponential,
        // Values the ACAML fixes and providers of the data access read and write.
        BaselineModel_OSD,
        BaselineModel_OSD3,
        HON,
        HOS,
        Item001,
        None,
        UTR,
        YES,
        lover,
    }
}
