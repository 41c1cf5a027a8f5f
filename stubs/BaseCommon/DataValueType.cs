// Stands in for the data-system base enum DataValueType (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DataValueType
    {
        [DisplayTextResource("DataValueType_Unspecified")]
        Unspecified,
        [DisplayTextResource("DataValueType_AcqTime")]
        AcqTime,
        [DisplayTextResource("DataValueType_Conductivity")]
        Conductivity,
        [DisplayTextResource("DataValueType_Current")]
        Current,
        [DisplayTextResource("DataValueType_FlightTime")]
        FlightTime,
        [DisplayTextResource("DataValueType_IonAbundance")]
        IonAbundance,
        [DisplayTextResource("DataValueType_Mass")]
        Mass,
        [DisplayTextResource("DataValueType_MassToCharge")]
        MassToCharge,
        [DisplayTextResource("DataValueType_Mixed")]
        Mixed,
        [DisplayTextResource("DataValueType_OpticalAbsorption")]
        OpticalAbsorption,
        [DisplayTextResource("DataValueType_OpticalEmission")]
        OpticalEmission,
        [DisplayTextResource("DataValueType_RefractiveIndex")]
        RefractiveIndex,
        [DisplayTextResource("DataValueType_Response")]
        Response,
        [DisplayTextResource("DataValueType_ScanNumber")]
        ScanNumber,
        [DisplayTextResource("DataValueType_Voltage")]
        Voltage,
        [DisplayTextResource("DataValueType_Wavelength")]
        Wavelength,
        Abundance,
        AbundanceLimits,
        Actual,
        CycleTime,
        DeconvolutedMass,
        DeconvolutedMassError,
        DetectorOffset,
        DetectorVoltage,
        Double,
        EndTime,
        ExactMass,
        LongInt,
        MassAccuracy,
        MassDeltaResolution,
        MassError,
        MassResolution,
        MassResolvingPower,
        MassTolerance,
        None,
        NotSpecified,
        PeakArea,
        PeakCentroid,
        PeakHeight,
        PeakIntensity,
        PeakNoiseLevel,
        PeakPurity,
        PeakWindow,
        PlusMinus,
        Pressure,
        RelativeAbundance,
        Second,
        SignalToNoise,
        Temperature,
        Time,
        TimeInMinutes,
        Timeout,
        UnattendedSetupStepsScores,
        Unknown,
        TOF_DOUBLE_FLIGHT_TIME,
        Y_VALUE,
        X_Axis = MassToCharge,
        Y_Axis = IonAbundance,
        XValues,
        ExtAbundance,
        // Names the .d reader (065) uses.
        Float = 1000,
        Single = Float,
        PositionFlag = 1001,
        ArrayXValues = 1002,
        ArrayYValues = 1003,
        TimeOfFlight = FlightTime,
        /// <summary>0: a value described by its own label (signal files store the label for this type).</summary>
        Description = Unspecified,
        // Names the MSDChem-to-data-system translator (056) uses.
        XArray = ArrayXValues,
        YArray = ArrayYValues,
        // Names the Quant MS data access (027) uses.
        LowPrecisionValues = 1004,
        Int = 1005,
        // Names the sample analysis (013) uses: single m/z values and a time span.
        DiscreteValue = 1006,
        ContinuousValue = 1007,
        // The y value of a UV (DAD) chromatogram (the Quant UI axis label).
        UVAbsorbance = 1006,
    }
}
