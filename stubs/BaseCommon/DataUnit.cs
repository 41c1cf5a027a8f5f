// Stands in for the data-system base enum DataUnit (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DataUnit
    {
        [DisplayTextResource("DataUnit_Unspecified")]
        Unspecified,
        [DisplayTextResource("DataUnit_AbsorbanceUnits")]
        AbsorbanceUnits,
        [DisplayTextResource("DataUnit_Abundance")]
        Abundance,
        [DisplayTextResource("DataUnit_Daltons")]
        Daltons,
        [DisplayTextResource("DataUnit_Microseconds")]
        Microseconds,
        [DisplayTextResource("DataUnit_Milliseconds")]
        Milliseconds,
        [DisplayTextResource("DataUnit_Minutes")]
        Minutes,
        [DisplayTextResource("DataUnit_Mixed")]
        Mixed,
        [DisplayTextResource("DataUnit_Nanometers")]
        Nanometers,
        [DisplayTextResource("DataUnit_Nanoseconds")]
        Nanoseconds,
        [DisplayTextResource("DataUnit_ScanNumber")]
        ScanNumber,
        [DisplayTextResource("DataUnit_Seconds")]
        Seconds,
        [DisplayTextResource("DataUnit_Thompsons")]
        Thompsons,
        AbsoluteCounts,
        AtomicMassUnit,
        Celsius,
        Counts,
        CountsPerSecond,
        Dalton,
        DaltonsPerElectronCharge,
        Fraction,
        Index,
        LogPlusMinusCounts,
        MZ,
        MassToCharge,
        MilliDalton,
        None,
        NotSpecified,
        ParticlesPerMillion,
        Pascal,
        Percent,
        Permille,
        Points,
        Scans,
        Thomsons,
        Time,
        Torr,
        Unknown,
        Volt,
        // Names the .d reader (065) uses.
        UnspecifiedYType = Unspecified,
        Mz = MZ,
        MassToChargeRatio = MassToCharge,
        IonAbundance = Abundance,
        // Names the Quant MS data access (027) uses.
        Mass = Daltons,
        Da = Daltons,
        Wavelength = Nanometers,
        // Names the sample analysis (013) uses.
        Mass_in_m_z = MassToCharge,
        Time_in_Minutes = Minutes,
        // Singular names of the same units (the Qual data access and precision library use them).
        Millisecond = Milliseconds,
        Minute = Minutes,
        Second = Seconds,
    }
}
