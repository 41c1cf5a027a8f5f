namespace Agilent.MassSpectrometry.DataAnalysis {
    internal partial class Resources {
        
        internal static string StartEndFlags_ManualPeak {
            get {
                return ResourceManager.GetString("StartEndFlags_ManualPeak", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_NoFlags {
            get {
                return ResourceManager.GetString("StartEndFlags_NoFlags", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_Penetration {
            get {
                return ResourceManager.GetString("StartEndFlags_Penetration", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_Valley {
            get {
                return ResourceManager.GetString("StartEndFlags_Valley", resourceCulture);
            }
        }
        
        internal static string StringCamel_Biomolecule {
            get {
                return ResourceManager.GetString("StringCamel_Biomolecule", resourceCulture);
            }
        }
        
        internal static string StringCamel_Compound {
            get {
                return ResourceManager.GetString("StringCamel_Compound", resourceCulture);
            }
        }
        
        internal static string StringLower_Biomolecule {
            get {
                return ResourceManager.GetString("StringLower_Biomolecule", resourceCulture);
            }
        }
        
        internal static string StringLower_Compound {
            get {
                return ResourceManager.GetString("StringLower_Compound", resourceCulture);
            }
        }
        
        internal static string SystemEntryType {
            get {
                return ResourceManager.GetString("SystemEntryType", resourceCulture);
            }
        }
        
        internal static string TangentSkimModeType_Exponential {
            get {
                return ResourceManager.GetString("TangentSkimModeType_Exponential", resourceCulture);
            }
        }
        
        internal static string TangentSkimModeType_NewExponential {
            get {
                return ResourceManager.GetString("TangentSkimModeType_NewExponential", resourceCulture);
            }
        }
        
        internal static string TangentSkimModeType_Standard {
            get {
                return ResourceManager.GetString("TangentSkimModeType_Standard", resourceCulture);
            }
        }
        
        internal static string TangentSkimModeType_Straight {
            get {
                return ResourceManager.GetString("TangentSkimModeType_Straight", resourceCulture);
            }
        }
        
        internal static string TgtFlagSeverity_Error {
            get {
                return ResourceManager.GetString("TgtFlagSeverity_Error", resourceCulture);
            }
        }
        
        internal static string TgtFlagSeverity_Information {
            get {
                return ResourceManager.GetString("TgtFlagSeverity_Information", resourceCulture);
            }
        }
        
        internal static string TgtFlagSeverity_Pass {
            get {
                return ResourceManager.GetString("TgtFlagSeverity_Pass", resourceCulture);
            }
        }
        
        internal static string TgtFlagSeverity_Warning {
            get {
                return ResourceManager.GetString("TgtFlagSeverity_Warning", resourceCulture);
            }
        }
        
        internal static string ThresholdType_Absolute {
            get {
                return ResourceManager.GetString("ThresholdType_Absolute", resourceCulture);
            }
        }
        
        internal static string ThresholdType_Percent {
            get {
                return ResourceManager.GetString("ThresholdType_Percent", resourceCulture);
            }
        }
        
        internal static string TimeSegmentAnnotation_Line {
            get {
                return ResourceManager.GetString("TimeSegmentAnnotation_Line", resourceCulture);
            }
        }
        
        internal static string TimeSegmentAnnotation_LineAndLabel {
            get {
                return ResourceManager.GetString("TimeSegmentAnnotation_LineAndLabel", resourceCulture);
            }
        }
        
        internal static string TimeSegmentAnnotation_None {
            get {
                return ResourceManager.GetString("TimeSegmentAnnotation_None", resourceCulture);
            }
        }
        
        internal static string TitleElementType_BackGroundIndicator {
            get {
                return ResourceManager.GetString("TitleElementType_BackGroundIndicator", resourceCulture);
            }
        }
        
        internal static string TitleElementType_BasePeakAbundance {
            get {
                return ResourceManager.GetString("TitleElementType_BasePeakAbundance", resourceCulture);
            }
        }
        
        internal static string TitleElementType_ChromExtraction {
            get {
                return ResourceManager.GetString("TitleElementType_ChromExtraction", resourceCulture);
            }
        }
        
        internal static string TitleElementType_CompoundInfo {
            get {
                return ResourceManager.GetString("TitleElementType_CompoundInfo", resourceCulture);
            }
        }
        
        internal static string TitleElementType_DataFile {
            get {
                return ResourceManager.GetString("TitleElementType_DataFile", resourceCulture);
            }
        }
        
        internal static string TitleElementType_DeconvolutionIsotopeWidth {
            get {
                return ResourceManager.GetString("TitleElementType_DeconvolutionIsotopeWidth", resourceCulture);
            }
        }
        
        internal static string TitleElementType_DeviceName {
            get {
                return ResourceManager.GetString("TitleElementType_DeviceName", resourceCulture);
            }
        }
        
        internal static string TitleElementType_Fragmentation {
            get {
                return ResourceManager.GetString("TitleElementType_Fragmentation", resourceCulture);
            }
        }
        
        internal static string TitleElementType_FragmentorVoltage {
            get {
                return ResourceManager.GetString("TitleElementType_FragmentorVoltage", resourceCulture);
            }
        }
        
        internal static string TitleElementType_GroupID {
            get {
                return ResourceManager.GetString("TitleElementType_GroupID", resourceCulture);
            }
        }
        
        internal static string TitleElementType_IncludedScans {
            get {
                return ResourceManager.GetString("TitleElementType_IncludedScans", resourceCulture);
            }
        }
        
        internal static string TitleElementType_Ionization {
            get {
                return ResourceManager.GetString("TitleElementType_Ionization", resourceCulture);
            }
        }
        
        internal static string TitleElementType_ProcessingHistory {
            get {
                return ResourceManager.GetString("TitleElementType_ProcessingHistory", resourceCulture);
            }
        }
        
        internal static string TitleElementType_ScanTypes {
            get {
                return ResourceManager.GetString("TitleElementType_ScanTypes", resourceCulture);
            }
        }
        
        internal static string TitleElementType_SignalDescription {
            get {
                return ResourceManager.GetString("TitleElementType_SignalDescription", resourceCulture);
            }
        }
        
        internal static string TitleElementType_SignalName {
            get {
                return ResourceManager.GetString("TitleElementType_SignalName", resourceCulture);
            }
        }
        
        internal static string TitleElementType_Transition {
            get {
                return ResourceManager.GetString("TitleElementType_Transition", resourceCulture);
            }
        }
        
        internal static string TitleElementType_UserText {
            get {
                return ResourceManager.GetString("TitleElementType_UserText", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_BackGroundIndicator {
            get {
                return ResourceManager.GetString("TitleSubElementType_BackGroundIndicator", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_BasePeakAbundance {
            get {
                return ResourceManager.GetString("TitleSubElementType_BasePeakAbundance", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_ChargeState {
            get {
                return ResourceManager.GetString("TitleSubElementType_ChargeState", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_CompoundInfo {
            get {
                return ResourceManager.GetString("TitleSubElementType_CompoundInfo", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_ComputationType {
            get {
                return ResourceManager.GetString("TitleSubElementType_ComputationType", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_DataFile {
            get {
                return ResourceManager.GetString("TitleSubElementType_DataFile", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_DeconvolutionIsotopeWidth {
            get {
                return ResourceManager.GetString("TitleSubElementType_DeconvolutionIsotopeWidth", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_DeviceName {
            get {
                return ResourceManager.GetString("TitleSubElementType_DeviceName", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_Energy {
            get {
                return ResourceManager.GetString("TitleSubElementType_Energy", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_FAIMS {
            get {
                return ResourceManager.GetString("TitleSubElementType_FAIMS", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_FragmentationTechnique {
            get {
                return ResourceManager.GetString("TitleSubElementType_FragmentationTechnique", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_FragmentorVoltage {
            get {
                return ResourceManager.GetString("TitleSubElementType_FragmentorVoltage", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_GroupID {
            get {
                return ResourceManager.GetString("TitleSubElementType_GroupID", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_IonizationTechnique {
            get {
                return ResourceManager.GetString("TitleSubElementType_IonizationTechnique", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_Overall {
            get {
                return ResourceManager.GetString("TitleSubElementType_Overall", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_Polarity {
            get {
                return ResourceManager.GetString("TitleSubElementType_Polarity", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_ProcessingHistory {
            get {
                return ResourceManager.GetString("TitleSubElementType_ProcessingHistory", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_Range {
            get {
                return ResourceManager.GetString("TitleSubElementType_Range", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_RTRange {
            get {
                return ResourceManager.GetString("TitleSubElementType_RTRange", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_ScanCount {
            get {
                return ResourceManager.GetString("TitleSubElementType_ScanCount", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_ScanTypes {
            get {
                return ResourceManager.GetString("TitleSubElementType_ScanTypes", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_SignalDescription {
            get {
                return ResourceManager.GetString("TitleSubElementType_SignalDescription", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_SignalName {
            get {
                return ResourceManager.GetString("TitleSubElementType_SignalName", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_UserText {
            get {
                return ResourceManager.GetString("TitleSubElementType_UserText", resourceCulture);
            }
        }
        
        internal static string TofCalibrationFormula_FourTerm {
            get {
                return ResourceManager.GetString("TofCalibrationFormula_FourTerm", resourceCulture);
            }
        }
        
        internal static string TofCalibrationFormula_Mixed {
            get {
                return ResourceManager.GetString("TofCalibrationFormula_Mixed", resourceCulture);
            }
        }
        
        internal static string TofCalibrationFormula_Polynomial {
            get {
                return ResourceManager.GetString("TofCalibrationFormula_Polynomial", resourceCulture);
            }
        }
        
        internal static string TofCalibrationFormula_Traditional {
            get {
                return ResourceManager.GetString("TofCalibrationFormula_Traditional", resourceCulture);
            }
        }
        
        internal static string TofCalibrationFormula_Unspecified {
            get {
                return ResourceManager.GetString("TofCalibrationFormula_Unspecified", resourceCulture);
            }
        }
        
        internal static string TofCalibrationTechnique_ExternalReference {
            get {
                return ResourceManager.GetString("TofCalibrationTechnique_ExternalReference", resourceCulture);
            }
        }
        
        internal static string TofCalibrationTechnique_InternalReference {
            get {
                return ResourceManager.GetString("TofCalibrationTechnique_InternalReference", resourceCulture);
            }
        }
        
        internal static string TofCalibrationTechnique_Mixed {
            get {
                return ResourceManager.GetString("TofCalibrationTechnique_Mixed", resourceCulture);
            }
        }
        
        internal static string TofCalibrationTechnique_Unspecified {
            get {
                return ResourceManager.GetString("TofCalibrationTechnique_Unspecified", resourceCulture);
            }
        }
        
        internal static string ToleranceWindowMzPpm_Mz {
            get {
                return ResourceManager.GetString("ToleranceWindowMzPpm_Mz", resourceCulture);
            }
        }
        
        internal static string ToleranceWindowMzPpm_ppm {
            get {
                return ResourceManager.GetString("ToleranceWindowMzPpm_ppm", resourceCulture);
            }
        }
        
        internal static string UncertaintyType_Absolute {
            get {
                return ResourceManager.GetString("UncertaintyType_Absolute", resourceCulture);
            }
        }
        
        internal static string UncertaintyType_PartsPerMillion {
            get {
                return ResourceManager.GetString("UncertaintyType_PartsPerMillion", resourceCulture);
            }
        }
        
        internal static string Unspecified {
            get {
                return ResourceManager.GetString("Unspecified", resourceCulture);
            }
        }
        
        internal static string ValidationStatus_Invalid {
            get {
                return ResourceManager.GetString("ValidationStatus_Invalid", resourceCulture);
            }
        }
        
        internal static string ValidationStatus_Modified {
            get {
                return ResourceManager.GetString("ValidationStatus_Modified", resourceCulture);
            }
        }
        
        internal static string ValidationStatus_Normal {
            get {
                return ResourceManager.GetString("ValidationStatus_Normal", resourceCulture);
            }
        }
        
        internal static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        internal static string Value_Must_Be_Of_Type_IRange {
            get {
                return ResourceManager.GetString("Value_Must_Be_Of_Type_IRange", resourceCulture);
            }
        }
        
        internal static string Value_Must_Be_Of_Type_RangeCollection {
            get {
                return ResourceManager.GetString("Value_Must_Be_Of_Type_RangeCollection", resourceCulture);
            }
        }
        
        internal static string XSamplingType_BoundedRegions {
            get {
                return ResourceManager.GetString("XSamplingType_BoundedRegions", resourceCulture);
            }
        }
        
        internal static string XSamplingType_Continuous {
            get {
                return ResourceManager.GetString("XSamplingType_Continuous", resourceCulture);
            }
        }
        
        internal static string XSamplingType_Discontinuous {
            get {
                return ResourceManager.GetString("XSamplingType_Discontinuous", resourceCulture);
            }
        }
        
        internal static string XSamplingType_Irregular {
            get {
                return ResourceManager.GetString("XSamplingType_Irregular", resourceCulture);
            }
        }
        
        internal static string XSamplingType_SparseStepped {
            get {
                return ResourceManager.GetString("XSamplingType_SparseStepped", resourceCulture);
            }
        }
        
        internal static string XSamplingType_Stepped {
            get {
                return ResourceManager.GetString("XSamplingType_Stepped", resourceCulture);
            }
        }
        
        internal static string XSamplingType_Unspecified {
            get {
                return ResourceManager.GetString("XSamplingType_Unspecified", resourceCulture);
            }
        }
        
        internal static string YNormalizationType_AllObject {
            get {
                return ResourceManager.GetString("YNormalizationType_AllObject", resourceCulture);
            }
        }
        
        internal static string YNormalizationType_EachObject {
            get {
                return ResourceManager.GetString("YNormalizationType_EachObject", resourceCulture);
            }
        }
        
        internal static string YUnitType_Absolute {
            get {
                return ResourceManager.GetString("YUnitType_Absolute", resourceCulture);
            }
        }
        
        internal static string YUnitType_Normalized {
            get {
                return ResourceManager.GetString("YUnitType_Normalized", resourceCulture);
            }
        }
    }
}
