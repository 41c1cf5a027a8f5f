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
        // The names the translator (GCMSTranslator) uses.
        VSAMPLE_TYPE_UNKNOWN = Unspecified,
        VSAMPLE_TYPE_BLANK = Baseline,
        VSAMPLE_TYPE_CALIBRATION = Calibration,
        VSAMPLE_TYPE_ANALYSIS = Analysis,
        VSAMPLE_TYPE_QC_SAMPLE = Verification,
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
        VPOLARITY_POSITIVE = Positive,
        VPOLARITY_NEGATIVE = Negative,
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
        VIONIZATION_MODE_EI = EI,
        VIONIZATION_MODE_CI = CI,
        VIONIZATION_MODE_ESI = ESI,
        VIONIZATION_MODE_APCI = APCI,
        VIONIZATION_MODE_APPI = APPI,
        VIONIZATION_MODE_NANOESI = NanoSpray,
        VIONIZATION_MODE_MALDI = MALDI,
        VIONIZATION_MODE_ESCI = VortexESI,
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
        Q3SIM,
        // The names the translator (GCMSTranslator) uses.
        VSCAN_TYPE_FULL_SCAN_MS1 = FullScan,
        VSCAN_TYPE_SELECTED_ION_MONITORING = SelectedIonStorage,
        VSCAN_TYPE_PRODUCT_ION_SCAN_MS2 = ProductScanning,
        VSCAN_TYPE_MRM_MS2 = MultipleReactionMonitoring,
        VSCAN_TYPE_MRM_MS3 = MSn,
        VSCAN_TYPE_MRM_OF_MS2 = MSMS,
        VSCAN_TYPE_MRM_MS4 = AutomatedMethodDevelopment,
        VSCAN_TYPE_MRM_MS5 = HighResolution,
        VSCAN_TYPE_FULL_SCAN_MS1_OF_MS2 = Q1Scan,
        VSCAN_TYPE_SELECTED_ION_MONITORING_MS2 = MicroSelectedIonStorage,
        VSCAN_TYPE_PARENT_ION_SCAN_MS2 = PrecursorScanning,
        VSCAN_TYPE_CONSTANT_NEUTRAL_LOSS_MS2 = NeutralLossScanning,
    }
}
