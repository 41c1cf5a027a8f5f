using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Describes the role of a data source
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DataSourceType
    {
        /// <summary>
        /// DataSourceType_Acquired
        /// </summary>
        [DisplayTextResource("DataSourceType_Acquired")]
        Acquired, //BDA LC, BDA GC
        /// <summary>
        /// DataSourceType_Imported
        /// </summary>
        [DisplayTextResource("DataSourceType_Imported")]
        Imported, //MassHunter
        /// <summary>
        /// DataSourceType_Reference
        /// </summary>
        [DisplayTextResource("DataSourceType_Reference")]
        Reference, //AMDIS, Library Search.,
        // Names the .d reader (065) uses for data read from an acquisition file.
        Acquisition = Acquired,
        BdFile = Acquired,
    }
}
