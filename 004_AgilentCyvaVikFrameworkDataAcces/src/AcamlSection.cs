namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    /// <summary>
    /// Setup and Result both include CONTAINERS, so the sections overlap and do not split the
    /// document into disjoint parts.
    /// </summary>
    public enum AcamlSection
    {
        All,          // Complete ACAML document
        Setup,        // SEQUENCE, CONTAINERS, C_INJECTION
        MeasData,     // M_INJECTION, PEAKS, SPECTRA, SIGNALS
        Result,       // RESULT_ELEMENTS, CONTAINERS, RES_INJECTIONS
        // Values the ACAML fixes and providers of the data access read and write.
        SampleContext,
        SampleMeasDataContext,
        SampleSetupContext,
    }
}
