namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    /// <summary>
    /// Members run from the narrowest scope, Peak, to the widest, Global. Reordering or inserting
    /// members changes their underlying numbers, which affects anything that stores or compares
    /// them numerically.
    /// </summary>
    public enum DataChangeLevel
    {
        None,
        Peak,           // Only peaks and/or result data affected
        Signal,         // Peaks, peak spectra affected
        Injection,      // peaks, norm_peaks, peak_spectra, AND raw data
        Sample,         // containers affected
        ResultSet,      // result set added/removed or affected
        Compound,       // quantitation and/or identification data changed
        Method,         // calibration data changed
        Global,          // DocInfo,Instrument_Configurations, RawdataPreprocessSettings,LcmsBackTx, SCMInfo
        // Values the ACAML fixes and providers of the data access read and write.
        BufferChanged,
        Calculated,
        Container,
        DataAdded,
        Datatype,
        Document,
        Extracted,
        FullDataChanged,
        Low,
        MetaDataChange,
        ModifiedWithReferenceUpdate,
        NonCriticalDataChange,
        Processed,
        Replication,
        ResultDataAdded,
        ResultDataChanged,
        ResultDataDeleted,
        Results,
        Run,
        SampleType,
        Section,
        Setup,
        StorageTarget,
        UnvalidatedDataChange,
        ValidatedCriticalDataChange,
        ValidatedDataChange,
        Vessel,
        VolatileDataChange,
        WrongData,
    }
}
