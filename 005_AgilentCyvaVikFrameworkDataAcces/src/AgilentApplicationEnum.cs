namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// This enumeration contains the values of Agilent applications.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public enum AgilentApplicationEnum {
        
        /// <summary>
        /// ChemStation
        /// </summary>
        ChemStation,
        
        /// <summary>
        /// ChemStore
        /// </summary>
        ChemStore,
        
        /// <summary>
        /// CerityP
        /// </summary>
        CerityP,
        
        /// <summary>
        /// CyvaVikICM
        /// </summary>
        CyvaVikICM,
        
        /// <summary>
        /// EZChromElite
        /// </summary>
        EZChromElite,
        
        /// <summary>
        /// IntelligentDataAnalysis
        /// </summary>
        IntelligentDataAnalysis,
        
        /// <summary>
        /// Chromeleon
        /// </summary>
        Chromeleon,
        
        /// <summary>
        /// Empower
        /// </summary>
        Empower,
        
        /// <summary>
        /// CyvaVikCDS
        /// </summary>
        CyvaVikCDS,
        // Values the ACAML fixes and providers of the data access read and write.
        BrandedChemStation,
        CyvaVik,
        EZCHR,
        EZCHRLC,
        EZChrom,
        EZChromCDS,
        EzChrom,
        Item001,
        software1,
    }
}
