namespace Agilent.MassSpectrometry.DataAnalysis {
    internal partial class Resources {

        internal static string DataIsolationWidth_Medium {
            get {
                return ResourceManager.GetString("DataIsolationWidth_Medium", resourceCulture);
            }
        }
        
        internal static string DataIsolationWidth_Narrow {
            get {
                return ResourceManager.GetString("DataIsolationWidth_Narrow", resourceCulture);
            }
        }
        
        internal static string DataIsolationWidth_Wide {
            get {
                return ResourceManager.GetString("DataIsolationWidth_Wide", resourceCulture);
            }
        }
        
        internal static string DataSourceType_Acquired {
            get {
                return ResourceManager.GetString("DataSourceType_Acquired", resourceCulture);
            }
        }
        
        internal static string DataSourceType_Imported {
            get {
                return ResourceManager.GetString("DataSourceType_Imported", resourceCulture);
            }
        }
        
        internal static string DataSourceType_Reference {
            get {
                return ResourceManager.GetString("DataSourceType_Reference", resourceCulture);
            }
        }
        
        internal static string DataUnit_AbsorbanceUnits {
            get {
                return ResourceManager.GetString("DataUnit_AbsorbanceUnits", resourceCulture);
            }
        }
        
        internal static string DataUnit_AbsorbanceUnits_A {
            get {
                return ResourceManager.GetString("DataUnit_AbsorbanceUnits_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_AbsorbanceUnits_D {
            get {
                return ResourceManager.GetString("DataUnit_AbsorbanceUnits_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_Abundance {
            get {
                return ResourceManager.GetString("DataUnit_Abundance", resourceCulture);
            }
        }
        
        internal static string DataUnit_Abundance_A {
            get {
                return ResourceManager.GetString("DataUnit_Abundance_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_Abundance_D {
            get {
                return ResourceManager.GetString("DataUnit_Abundance_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_Daltons {
            get {
                return ResourceManager.GetString("DataUnit_Daltons", resourceCulture);
            }
        }
        
        internal static string DataUnit_Daltons_A {
            get {
                return ResourceManager.GetString("DataUnit_Daltons_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_Daltons_D {
            get {
                return ResourceManager.GetString("DataUnit_Daltons_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_Is_Unspecified {
            get {
                return ResourceManager.GetString("DataUnit_Is_Unspecified", resourceCulture);
            }
        }
        
        internal static string DataUnit_Microseconds {
            get {
                return ResourceManager.GetString("DataUnit_Microseconds", resourceCulture);
            }
        }
        
        internal static string DataUnit_Microseconds_A {
            get {
                return ResourceManager.GetString("DataUnit_Microseconds_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_Microseconds_D {
            get {
                return ResourceManager.GetString("DataUnit_Microseconds_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_Milliseconds {
            get {
                return ResourceManager.GetString("DataUnit_Milliseconds", resourceCulture);
            }
        }
        
        internal static string DataUnit_Milliseconds_A {
            get {
                return ResourceManager.GetString("DataUnit_Milliseconds_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_Milliseconds_D {
            get {
                return ResourceManager.GetString("DataUnit_Milliseconds_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_Minutes {
            get {
                return ResourceManager.GetString("DataUnit_Minutes", resourceCulture);
            }
        }
        
        internal static string DataUnit_Minutes_A {
            get {
                return ResourceManager.GetString("DataUnit_Minutes_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_Minutes_D {
            get {
                return ResourceManager.GetString("DataUnit_Minutes_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_Mixed {
            get {
                return ResourceManager.GetString("DataUnit_Mixed", resourceCulture);
            }
        }
        
        internal static string DataUnit_Mixed_A {
            get {
                return ResourceManager.GetString("DataUnit_Mixed_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_Mixed_D {
            get {
                return ResourceManager.GetString("DataUnit_Mixed_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_Nanometers {
            get {
                return ResourceManager.GetString("DataUnit_Nanometers", resourceCulture);
            }
        }
        
        internal static string DataUnit_Nanometers_A {
            get {
                return ResourceManager.GetString("DataUnit_Nanometers_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_Nanometers_D {
            get {
                return ResourceManager.GetString("DataUnit_Nanometers_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_Nanoseconds {
            get {
                return ResourceManager.GetString("DataUnit_Nanoseconds", resourceCulture);
            }
        }
        
        internal static string DataUnit_Nanoseconds_A {
            get {
                return ResourceManager.GetString("DataUnit_Nanoseconds_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_Nanoseconds_D {
            get {
                return ResourceManager.GetString("DataUnit_Nanoseconds_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_ScanNumber {
            get {
                return ResourceManager.GetString("DataUnit_ScanNumber", resourceCulture);
            }
        }
        
        internal static string DataUnit_ScanNumber_A {
            get {
                return ResourceManager.GetString("DataUnit_ScanNumber_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_ScanNumber_D {
            get {
                return ResourceManager.GetString("DataUnit_ScanNumber_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_Seconds {
            get {
                return ResourceManager.GetString("DataUnit_Seconds", resourceCulture);
            }
        }
        
        internal static string DataUnit_Seconds_A {
            get {
                return ResourceManager.GetString("DataUnit_Seconds_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_Seconds_D {
            get {
                return ResourceManager.GetString("DataUnit_Seconds_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_Thompsons {
            get {
                return ResourceManager.GetString("DataUnit_Thompsons", resourceCulture);
            }
        }
        
        internal static string DataUnit_Thompsons_A {
            get {
                return ResourceManager.GetString("DataUnit_Thompsons_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_Thompsons_D {
            get {
                return ResourceManager.GetString("DataUnit_Thompsons_D", resourceCulture);
            }
        }
        
        internal static string DataUnit_Unspecified {
            get {
                return ResourceManager.GetString("DataUnit_Unspecified", resourceCulture);
            }
        }
        
        internal static string DataUnit_Unspecified_A {
            get {
                return ResourceManager.GetString("DataUnit_Unspecified_A", resourceCulture);
            }
        }
        
        internal static string DataUnit_Unspecified_D {
            get {
                return ResourceManager.GetString("DataUnit_Unspecified_D", resourceCulture);
            }
        }
        
        internal static string DataValueType_AcqTime {
            get {
                return ResourceManager.GetString("DataValueType_AcqTime", resourceCulture);
            }
        }
        
        internal static string DataValueType_Conductivity {
            get {
                return ResourceManager.GetString("DataValueType_Conductivity", resourceCulture);
            }
        }
        
        internal static string DataValueType_Current {
            get {
                return ResourceManager.GetString("DataValueType_Current", resourceCulture);
            }
        }
        
        internal static string DataValueType_FlightTime {
            get {
                return ResourceManager.GetString("DataValueType_FlightTime", resourceCulture);
            }
        }
        
        internal static string DataValueType_IonAbundance {
            get {
                return ResourceManager.GetString("DataValueType_IonAbundance", resourceCulture);
            }
        }
        
        internal static string DataValueType_Is_Unspecified {
            get {
                return ResourceManager.GetString("DataValueType_Is_Unspecified", resourceCulture);
            }
        }
        
        internal static string DataValueType_Mass {
            get {
                return ResourceManager.GetString("DataValueType_Mass", resourceCulture);
            }
        }
        
        internal static string DataValueType_MassToCharge {
            get {
                return ResourceManager.GetString("DataValueType_MassToCharge", resourceCulture);
            }
        }
        
        internal static string DataValueType_Mixed {
            get {
                return ResourceManager.GetString("DataValueType_Mixed", resourceCulture);
            }
        }
        
        internal static string DataValueType_OpticalAbsorption {
            get {
                return ResourceManager.GetString("DataValueType_OpticalAbsorption", resourceCulture);
            }
        }
        
        internal static string DataValueType_OpticalEmission {
            get {
                return ResourceManager.GetString("DataValueType_OpticalEmission", resourceCulture);
            }
        }
        
        internal static string DataValueType_RefractiveIndex {
            get {
                return ResourceManager.GetString("DataValueType_RefractiveIndex", resourceCulture);
            }
        }
        
        internal static string DataValueType_Response {
            get {
                return ResourceManager.GetString("DataValueType_Response", resourceCulture);
            }
        }
        
        internal static string DataValueType_ScanNumber {
            get {
                return ResourceManager.GetString("DataValueType_ScanNumber", resourceCulture);
            }
        }
        
        internal static string DataValueType_Unspecified {
            get {
                return ResourceManager.GetString("DataValueType_Unspecified", resourceCulture);
            }
        }
        
        internal static string DataValueType_Voltage {
            get {
                return ResourceManager.GetString("DataValueType_Voltage", resourceCulture);
            }
        }
        
        internal static string DataValueType_Wavelength {
            get {
                return ResourceManager.GetString("DataValueType_Wavelength", resourceCulture);
            }
        }
        
        internal static string DataView_AnalysisCentric {
            get {
                return ResourceManager.GetString("DataView_AnalysisCentric", resourceCulture);
            }
        }
        
        internal static string DataView_DataCentric {
            get {
                return ResourceManager.GetString("DataView_DataCentric", resourceCulture);
            }
        }
        
        internal static string DeconvolutionAlgorithmType_LMFE {
            get {
                return ResourceManager.GetString("DeconvolutionAlgorithmType_LMFE", resourceCulture);
            }
        }
        
        internal static string DeconvolutionAlgorithmType_MaximumEntropy {
            get {
                return ResourceManager.GetString("DeconvolutionAlgorithmType_MaximumEntropy", resourceCulture);
            }
        }
        
        internal static string DeconvolutionAlgorithmType_PeakModeling {
            get {
                return ResourceManager.GetString("DeconvolutionAlgorithmType_PeakModeling", resourceCulture);
            }
        }
        
        internal static string DeconvolutionAlgorithmType_PRISM {
            get {
                return ResourceManager.GetString("DeconvolutionAlgorithmType_PRISM", resourceCulture);
            }
        }
        
        internal static string DeconvolutionAlgorithmType_ResolvedIsotope {
            get {
                return ResourceManager.GetString("DeconvolutionAlgorithmType_ResolvedIsotope", resourceCulture);
            }
        }
        
        internal static string DeconvolutionIsotopeWidthType_Automatic {
            get {
                return ResourceManager.GetString("DeconvolutionIsotopeWidthType_Automatic", resourceCulture);
            }
        }
        
        internal static string DeconvolutionIsotopeWidthType_OldAutomatic {
            get {
                return ResourceManager.GetString("DeconvolutionIsotopeWidthType_OldAutomatic", resourceCulture);
            }
        }
        
        internal static string DeconvolutionIsotopeWidthType_Specified {
            get {
                return ResourceManager.GetString("DeconvolutionIsotopeWidthType_Specified", resourceCulture);
            }
        }
        
        internal static string DefaultEntityName {
            get {
                return ResourceManager.GetString("DefaultEntityName", resourceCulture);
            }
        }
        
        internal static string DetectionFilteringType_FivePoint {
            get {
                return ResourceManager.GetString("DetectionFilteringType_FivePoint", resourceCulture);
            }
        }
        
        internal static string DetectionFilteringType_NinePoint {
            get {
                return ResourceManager.GetString("DetectionFilteringType_NinePoint", resourceCulture);
            }
        }
        
        internal static string DetectionFilteringType_SevenPoint {
            get {
                return ResourceManager.GetString("DetectionFilteringType_SevenPoint", resourceCulture);
            }
        }
        
        internal static string DeviceType_ALS {
            get {
                return ResourceManager.GetString("DeviceType_ALS", resourceCulture);
            }
        }
        
        internal static string DeviceType_AnalogDigitalConverter {
            get {
                return ResourceManager.GetString("DeviceType_AnalogDigitalConverter", resourceCulture);
            }
        }
        
        internal static string DeviceType_BinaryPump {
            get {
                return ResourceManager.GetString("DeviceType_BinaryPump", resourceCulture);
            }
        }
        
        internal static string DeviceType_CANValves {
            get {
                return ResourceManager.GetString("DeviceType_CANValves", resourceCulture);
            }
        }
        
        internal static string DeviceType_CapillaryPump {
            get {
                return ResourceManager.GetString("DeviceType_CapillaryPump", resourceCulture);
            }
        }
        
        internal static string DeviceType_ChipCube {
            get {
                return ResourceManager.GetString("DeviceType_ChipCube", resourceCulture);
            }
        }
        
        internal static string DeviceType_CTC {
            get {
                return ResourceManager.GetString("DeviceType_CTC", resourceCulture);
            }
        }
        
        internal static string DeviceType_DiodeArrayDetector {
            get {
                return ResourceManager.GetString("DeviceType_DiodeArrayDetector", resourceCulture);
            }
        }
        
        internal static string DeviceType_FlameIonizationDetector {
            get {
                return ResourceManager.GetString("DeviceType_FlameIonizationDetector", resourceCulture);
            }
        }
        
        internal static string DeviceType_IonTrap {
            get {
                return ResourceManager.GetString("DeviceType_IonTrap", resourceCulture);
            }
        }
        
        internal static string DeviceType_IsocraticPump {
            get {
                return ResourceManager.GetString("DeviceType_IsocraticPump", resourceCulture);
            }
        }
        
        internal static string DeviceType_MicroWellPlateSampler {
            get {
                return ResourceManager.GetString("DeviceType_MicroWellPlateSampler", resourceCulture);
            }
        }
        
        internal static string DeviceType_Mixed {
            get {
                return ResourceManager.GetString("DeviceType_Mixed", resourceCulture);
            }
        }
        
        internal static string DeviceType_MultiWavelengthDetector {
            get {
                return ResourceManager.GetString("DeviceType_MultiWavelengthDetector", resourceCulture);
            }
        }
        
        internal static string DeviceType_NanoPump {
            get {
                return ResourceManager.GetString("DeviceType_NanoPump", resourceCulture);
            }
        }
        
        internal static string DeviceType_Quadrupole {
            get {
                return ResourceManager.GetString("DeviceType_Quadrupole", resourceCulture);
            }
        }
        
        internal static string DeviceType_QuadrupoleTimeOfFlight {
            get {
                return ResourceManager.GetString("DeviceType_QuadrupoleTimeOfFlight", resourceCulture);
            }
        }
        
        internal static string DeviceType_QuaternaryPump {
            get {
                return ResourceManager.GetString("DeviceType_QuaternaryPump", resourceCulture);
            }
        }
        
        internal static string DeviceType_RefractiveIndexDetector {
            get {
                return ResourceManager.GetString("DeviceType_RefractiveIndexDetector", resourceCulture);
            }
        }
        
        internal static string DeviceType_TandemQuadrupole {
            get {
                return ResourceManager.GetString("DeviceType_TandemQuadrupole", resourceCulture);
            }
        }
        
        internal static string DeviceType_ThermalConductivityDetector {
            get {
                return ResourceManager.GetString("DeviceType_ThermalConductivityDetector", resourceCulture);
            }
        }
        
        internal static string DeviceType_ThermostattedColumnCompartment {
            get {
                return ResourceManager.GetString("DeviceType_ThermostattedColumnCompartment", resourceCulture);
            }
        }
        
        internal static string DeviceType_TimeOfFlight {
            get {
                return ResourceManager.GetString("DeviceType_TimeOfFlight", resourceCulture);
            }
        }
        
        internal static string DeviceType_Unknown {
            get {
                return ResourceManager.GetString("DeviceType_Unknown", resourceCulture);
            }
        }
        
        internal static string DeviceType_VariableWavelengthDetector {
            get {
                return ResourceManager.GetString("DeviceType_VariableWavelengthDetector", resourceCulture);
            }
        }
        
        internal static string DeviceType_WellPlateSampler {
            get {
                return ResourceManager.GetString("DeviceType_WellPlateSampler", resourceCulture);
            }
        }
        
        internal static string DialogButtons_Cancel {
            get {
                return ResourceManager.GetString("DialogButtons_Cancel", resourceCulture);
            }
        }
        
        internal static string DialogButtons_Default {
            get {
                return ResourceManager.GetString("DialogButtons_Default", resourceCulture);
            }
        }
        
        internal static string DialogButtons_OK {
            get {
                return ResourceManager.GetString("DialogButtons_OK", resourceCulture);
            }
        }
        
        internal static string DisplayPrecisionType_DigitsAfterDecimal {
            get {
                return ResourceManager.GetString("DisplayPrecisionType_DigitsAfterDecimal", resourceCulture);
            }
        }
        
        internal static string DisplayPrecisionType_Exponential {
            get {
                return ResourceManager.GetString("DisplayPrecisionType_Exponential", resourceCulture);
            }
        }
        
        internal static string DisplayPrecisionType_SignificantDigits {
            get {
                return ResourceManager.GetString("DisplayPrecisionType_SignificantDigits", resourceCulture);
            }
        }
        
        internal static string DrawingMode_Connected {
            get {
                return ResourceManager.GetString("DrawingMode_Connected", resourceCulture);
            }
        }
        
        internal static string DrawingMode_Line {
            get {
                return ResourceManager.GetString("DrawingMode_Line", resourceCulture);
            }
        }
        
        internal static string DrawingMode_Point {
            get {
                return ResourceManager.GetString("DrawingMode_Point", resourceCulture);
            }
        }
        
        internal static string E_MASSWINDOWTYPE_Da {
            get {
                return ResourceManager.GetString("E_MASSWINDOWTYPE_Da", resourceCulture);
            }
        }
        
        internal static string E_MASSWINDOWTYPE_Ppm {
            get {
                return ResourceManager.GetString("E_MASSWINDOWTYPE_Ppm", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_DNA_POINT_MUTATION {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_DNA_POINT_MUTATION", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_EXTRA_AMINO_ACID {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_EXTRA_AMINO_ACID", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_FMOC {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_FMOC", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_IMMUNOGLOBULINGLYCOFORMS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_IMMUNOGLOBULINGLYCOFORMS", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_INCOMPLETE_DIGEST {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_INCOMPLETE_DIGEST", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_INTACT_OLIGONUCLEOTIDE {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_INTACT_OLIGONUCLEOTIDE", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_INTACT_PEPTIDE {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_INTACT_PEPTIDE", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_INTACT_PROTEIN {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_INTACT_PROTEIN", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_MASS_MATCH {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_MASS_MATCH", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_MISSING_AMINO_ACID {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_MISSING_AMINO_ACID", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_No_ENZYME_DIGESTION {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_No_ENZYME_DIGESTION", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_NOT_MATCH {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_NOT_MATCH", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_OLIGONUCLEOTIDE_TRUNCATIONS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_OLIGONUCLEOTIDE_TRUNCATIONS", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_PREDICTED_MODIFICATIONS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_PREDICTED_MODIFICATIONS", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST_NON_REDUCING {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST_NON_REDUCING", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST_NON_REDUCING_UNPAIRED_CYSTEINS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST_NON_REDUCING_UNPAIRED_CYSTEINS", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_PROTEIN_MODIFICATIONS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_PROTEIN_MODIFICATIONS", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_PROTEIN_TRUNCATIONS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_PROTEIN_TRUNCATIONS", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_SAMPLE_ARTIFACTS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_SAMPLE_ARTIFACTS", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_TBOC {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_TBOC", resourceCulture);
            }
        }
        
        internal static string E_MATCH_MASS_SETS_ITEM_TOO_MANY_PREDICTED_MODIFICATIONS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_TOO_MANY_PREDICTED_MODIFICATIONS", resourceCulture);
            }
        }
        
        internal static string E_SEQUENCE_TYPE_ITEM_DNA {
            get {
                return ResourceManager.GetString("E_SEQUENCE_TYPE_ITEM_DNA", resourceCulture);
            }
        }
        
        internal static string E_SEQUENCE_TYPE_ITEM_OLIGONUCLEOTIDE {
            get {
                return ResourceManager.GetString("E_SEQUENCE_TYPE_ITEM_OLIGONUCLEOTIDE", resourceCulture);
            }
        }
        
        internal static string E_SEQUENCE_TYPE_ITEM_PROTEIN {
            get {
                return ResourceManager.GetString("E_SEQUENCE_TYPE_ITEM_PROTEIN", resourceCulture);
            }
        }
        
        internal static string E_SEQUENCE_TYPE_ITEM_PROTEIN_DIGEST {
            get {
                return ResourceManager.GetString("E_SEQUENCE_TYPE_ITEM_PROTEIN_DIGEST", resourceCulture);
            }
        }
        
        internal static string E_SEQUENCE_TYPE_ITEM_RNA {
            get {
                return ResourceManager.GetString("E_SEQUENCE_TYPE_ITEM_RNA", resourceCulture);
            }
        }
        
        internal static string E_SEQUENCE_TYPE_ITEM_SYNTHETIC_PEPTIDE {
            get {
                return ResourceManager.GetString("E_SEQUENCE_TYPE_ITEM_SYNTHETIC_PEPTIDE", resourceCulture);
            }
        }
        
        internal static string Error_Deserializing_Dictionary {
            get {
                return ResourceManager.GetString("Error_Deserializing_Dictionary", resourceCulture);
            }
        }
        
        internal static string FormulaSource_CompoundExchangeFile {
            get {
                return ResourceManager.GetString("FormulaSource_CompoundExchangeFile", resourceCulture);
            }
        }
        
        internal static string FormulaSource_CompoundGroups {
            get {
                return ResourceManager.GetString("FormulaSource_CompoundGroups", resourceCulture);
            }
        }
        
        internal static string FormulaSource_Database {
            get {
                return ResourceManager.GetString("FormulaSource_Database", resourceCulture);
            }
        }
        
        internal static string FormulaSource_DatabaseInMethod {
            get {
                return ResourceManager.GetString("FormulaSource_DatabaseInMethod", resourceCulture);
            }
        }
        
        internal static string FormulaSource_ExistingCpd {
            get {
                return ResourceManager.GetString("FormulaSource_ExistingCpd", resourceCulture);
            }
        }
        
        internal static string FormulaSource_Formulas {
            get {
                return ResourceManager.GetString("FormulaSource_Formulas", resourceCulture);
            }
        }
        
        internal static string FormulaSource_None {
            get {
                return ResourceManager.GetString("FormulaSource_None", resourceCulture);
            }
        }
        
        internal static string FormulaSource_OligoTargetPlusImpurities {
            get {
                return ResourceManager.GetString("FormulaSource_OligoTargetPlusImpurities", resourceCulture);
            }
        }
        
        internal static string FormulaSource_Worklist {
            get {
                return ResourceManager.GetString("FormulaSource_Worklist", resourceCulture);
            }
        }
        
        internal static string Found_InBoth {
            get {
                return ResourceManager.GetString("Found_InBoth", resourceCulture);
            }
        }
        
        internal static string Found_InReference {
            get {
                return ResourceManager.GetString("Found_InReference", resourceCulture);
            }
        }
        
        internal static string Found_InSample {
            get {
                return ResourceManager.GetString("Found_InSample", resourceCulture);
            }
        }
        
        internal static string FragmentIonSource_CEFSpectrum {
            get {
                return ResourceManager.GetString("FragmentIonSource_CEFSpectrum", resourceCulture);
            }
        }
        
        internal static string FragmentIonSource_HighESpectrum {
            get {
                return ResourceManager.GetString("FragmentIonSource_HighESpectrum", resourceCulture);
            }
        }
        
        internal static string FragmentIonSource_Library {
            get {
                return ResourceManager.GetString("FragmentIonSource_Library", resourceCulture);
            }
        }
        
        internal static string FragmentIonSource_Unknown {
            get {
                return ResourceManager.GetString("FragmentIonSource_Unknown", resourceCulture);
            }
        }
        
        internal static string GlycanTag_2AB {
            get {
                return ResourceManager.GetString("GlycanTag_2AB", resourceCulture);
            }
        }
        
        internal static string GlycanTag_Custom {
            get {
                return ResourceManager.GetString("GlycanTag_Custom", resourceCulture);
            }
        }
        
        internal static string GlycanTag_InstantPC {
            get {
                return ResourceManager.GetString("GlycanTag_InstantPC", resourceCulture);
            }
        }
        
        internal static string GlycanTag_None {
            get {
                return ResourceManager.GetString("GlycanTag_None", resourceCulture);
            }
        }
        
        internal static string GrabHandleClickPosition_Bottom {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_Bottom", resourceCulture);
            }
        }
        
        internal static string GrabHandleClickPosition_BottomLeft {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_BottomLeft", resourceCulture);
            }
        }
        
        internal static string GrabHandleClickPosition_BottomRight {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_BottomRight", resourceCulture);
            }
        }
        
        internal static string GrabHandleClickPosition_Left {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_Left", resourceCulture);
            }
        }
        
        internal static string GrabHandleClickPosition_None {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_None", resourceCulture);
            }
        }
        
        internal static string GrabHandleClickPosition_Right {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_Right", resourceCulture);
            }
        }
        
        internal static string GrabHandleClickPosition_Top {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_Top", resourceCulture);
            }
        }
        
        internal static string GrabHandleClickPosition_TopLeft {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_TopLeft", resourceCulture);
            }
        }
        
        internal static string GrabHandleClickPosition_TopRight {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_TopRight", resourceCulture);
            }
        }
        
        internal static string IDAcqSearch {
            get {
                return ResourceManager.GetString("IDAcqSearch", resourceCulture);
            }
        }
        
        internal static string IDAllIons {
            get {
                return ResourceManager.GetString("IDAllIons", resourceCulture);
            }
        }
        
        internal static string IDBioConfirm {
            get {
                return ResourceManager.GetString("IDBioConfirm", resourceCulture);
            }
        }
        
        internal static string IDDBSearch {
            get {
                return ResourceManager.GetString("IDDBSearch", resourceCulture);
            }
        }
        
        internal static string IDFindByFormula {
            get {
                return ResourceManager.GetString("IDFindByFormula", resourceCulture);
            }
        }
        
        internal static string IDLibSearch {
            get {
                return ResourceManager.GetString("IDLibSearch", resourceCulture);
            }
        }
        
        internal static string IDManual {
            get {
                return ResourceManager.GetString("IDManual", resourceCulture);
            }
        }
        
        internal static string IDMfg {
            get {
                return ResourceManager.GetString("IDMfg", resourceCulture);
            }
        }
        
        internal static string ImageFileType_Jpeg {
            get {
                return ResourceManager.GetString("ImageFileType_Jpeg", resourceCulture);
            }
        }
        
        internal static string ImageFileType_Mol {
            get {
                return ResourceManager.GetString("ImageFileType_Mol", resourceCulture);
            }
        }
        
        internal static string InclusionType_AllButThese {
            get {
                return ResourceManager.GetString("InclusionType_AllButThese", resourceCulture);
            }
        }
        
        internal static string InclusionType_Exclude {
            get {
                return ResourceManager.GetString("InclusionType_Exclude", resourceCulture);
            }
        }
    }
}
