// Stands in for the data-system base enum DeviceType (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DeviceType
    {
        [DisplayTextResource("DeviceType_ALS")]
        ALS,
        [DisplayTextResource("DeviceType_AnalogDigitalConverter")]
        AnalogDigitalConverter,
        [DisplayTextResource("DeviceType_BinaryPump")]
        BinaryPump,
        [DisplayTextResource("DeviceType_CANValves")]
        CANValves,
        [DisplayTextResource("DeviceType_CTC")]
        CTC,
        [DisplayTextResource("DeviceType_CapillaryPump")]
        CapillaryPump,
        [DisplayTextResource("DeviceType_ChipCube")]
        ChipCube,
        [DisplayTextResource("DeviceType_DiodeArrayDetector")]
        DiodeArrayDetector,
        [DisplayTextResource("DeviceType_FlameIonizationDetector")]
        FlameIonizationDetector,
        [DisplayTextResource("DeviceType_IonTrap")]
        IonTrap,
        [DisplayTextResource("DeviceType_IsocraticPump")]
        IsocraticPump,
        [DisplayTextResource("DeviceType_MicroWellPlateSampler")]
        MicroWellPlateSampler,
        [DisplayTextResource("DeviceType_Mixed")]
        Mixed,
        [DisplayTextResource("DeviceType_MultiWavelengthDetector")]
        MultiWavelengthDetector,
        [DisplayTextResource("DeviceType_NanoPump")]
        NanoPump,
        [DisplayTextResource("DeviceType_Quadrupole")]
        Quadrupole,
        [DisplayTextResource("DeviceType_QuadrupoleTimeOfFlight")]
        QuadrupoleTimeOfFlight,
        [DisplayTextResource("DeviceType_QuaternaryPump")]
        QuaternaryPump,
        [DisplayTextResource("DeviceType_RefractiveIndexDetector")]
        RefractiveIndexDetector,
        [DisplayTextResource("DeviceType_TandemQuadrupole")]
        TandemQuadrupole,
        [DisplayTextResource("DeviceType_ThermalConductivityDetector")]
        ThermalConductivityDetector,
        [DisplayTextResource("DeviceType_ThermostattedColumnCompartment")]
        ThermostattedColumnCompartment,
        [DisplayTextResource("DeviceType_TimeOfFlight")]
        TimeOfFlight,
        [DisplayTextResource("DeviceType_Unknown")]
        Unknown,
        [DisplayTextResource("DeviceType_VariableWavelengthDetector")]
        VariableWavelengthDetector,
        [DisplayTextResource("DeviceType_WellPlateSampler")]
        WellPlateSampler,
        None,
        FluorescenceDetector,
        Chromatographic,
        Acquisition,
        // Device names the .d reader (065) maps from Devices.xml.
        ElectronCaptureDetector = 1017,
        EvaporativeLightScatteringDetector = 1019,
        GCDetector = 1050,
        Fpd = 1052,
        PumpValveCluster = 1080,
        GcGcDetector = 1100,
        Gc33 = 1101,
        Gc35 = 1102,
        // Names the MSDChem-to-data-system translator (056) uses.
        MassSpectrometer = Quadrupole,
        // Names the GC/MS translator (GCMSTranslator) uses.
        Empty = None,
        NoIdea = Unknown,
        GCMSqMassSpec = Quadrupole,
        GCMSTqMassSpec = TandemQuadrupole,
        GCMSTOFMassSpec = TimeOfFlight,
        GCMSQTOFMassSpec = QuadrupoleTimeOfFlight,
        QuaternalPump = QuaternaryPump,
        GradientPump = BinaryPump,
        Sampler = ALS,
        VarWaveLengthDetector = VariableWavelengthDetector,
        MultiWaveLengthDetector = MultiWavelengthDetector,
        sMicroWellPlateSampler = MicroWellPlateSampler,
        ChipCubeAutoSampler = ChipCube,
        CanController = CANValves,
        CTCPAL = CTC,
        ELSD = EvaporativeLightScatteringDetector,
    }
}
