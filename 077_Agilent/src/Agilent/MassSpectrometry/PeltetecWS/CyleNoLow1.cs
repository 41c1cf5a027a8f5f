namespace Agilent.MassSpectrometry.PeltetecWS
{    
    /// <summary>
    /// Contains values describing the type of a sample. 
    /// </summary>
    public enum PeltetecSampleType
    {
        /// <summary>
        /// The enumeration's value is not known.
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// Members after Unspecified take implicit consecutive values, so Baseline is 1. Inserting
        /// or reordering members shifts every later number seen by COM clients and by any stored
        /// value.
        /// </summary>
        Baseline,
        Calibration,
        Analysis,
        Verification,
    }

    /// <summary>    
    /// Contains values describing polarity of eluted peaks. 
    /// </summary>
    public enum PeltetecPolarity
    {
        /// <summary>
        /// The enumeration's value is not known.
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// Positive is 1 and Negative is 2. A zero-initialised value reads as Unspecified.
        /// </summary>
        Positive, 
        Negative, 
    }

    /// <summary>    
    /// Contains values describing uncertainties for different quantities, where the uncertainty can be relative to the true value or an absolute value.
    /// </summary>
    public enum PeltetecUncertainty
    {
        /// <summary>
        /// The enumeration's value is not known.
        /// </summary>
        Unspecified = 0,
        Absolute,
        Relative,
    }

    /// <summary>    
    /// Contains values describing types of noise that can reside in a spectrum.
    /// </summary>
    public enum PeltetecNoiseType
    {
        /// <summary>
        /// The enumeration's value is not known.
        /// </summary>
        Unspecified = 0,
        RMS,
        PeakToPeak,
    }

    /// <summary>    
    /// Contains values describing operations that can be performed on spectra, such as add and subtract.    
    /// </summary>
    public enum PeltetecOperator
    {
        /// <summary>
        /// The enumeration's value is not known.
        /// </summary>
        Unspecified = 0,
        Add, 
        Subtract,
    }

    /// <summary> 
    /// Contains values describing ionization modes.
    /// </summary>
    public enum PeltetecIonizationMode        
    {        
        /// <summary>
        /// The enumeration's value is not known.
        /// </summary>
        Unspecified = 0,        
        /// <summary>
        /// Values run from 1 (EI) to 12 (APIAux) in declaration order. New modes belong only at the
        /// end.
        /// </summary>
        EI,             
        CI,
        ESI,
        APCI,
        APPI,
        NanoSpray,
        MALDI,        
        PB,
        FD,
        FAB,
        VortexESI,
        APIAux,
    }

    /// <summary> 
    /// Contains values describing the scan type.
    /// </summary>
    public enum PeltetecScanType
    {
        /// <summary>
        /// The enumeration's value is not known.
        /// </summary>
        Unspecified = 0,        
        /// <summary>
        /// Implicit numbering runs from FullScan as 1 to Q3SIM as 16. Add new scan types only after
        /// Q3SIM so the existing numbers stay the same.
        /// </summary>
        FullScan,
        SelectedIonStorage,
        MSMS,
        AutomatedMethodDevelopment,
        MultipleReactionMonitoring,
        MSn,
        MicroSelectedIonStorage,
        DataDependentScanning,
        HighResolution,
        PrecursorScanning,
        NeutralLossScanning,
        Q1Scan,
        Q3Scan,
        ProductScanning,
        Q1SIM,
        Q3SIM
    }
}
