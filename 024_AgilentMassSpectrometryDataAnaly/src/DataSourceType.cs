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
        // Names the Qual data-access fragment (023) uses: read from the acquisition file, or live from the instrument.
        [DisplayTextResource("DataSourceType_Acquired")]
        AcqFile = Acquired,
        [DisplayTextResource("DataSourceType_Online")]
        Online = 3,
    }
}
