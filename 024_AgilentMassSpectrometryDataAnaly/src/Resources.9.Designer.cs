namespace Agilent.MassSpectrometry.DataAnalysis {
    internal partial class Resources {
        
        internal static string ResultAttribute_SequenceName {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceStartPosition {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceStartPosition", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceStartPosition_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceStartPosition_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceStartPosition_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceStartPosition_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceType {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceType", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceType_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceType_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceType_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceType_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignalToNoise {
            get {
                return ResourceManager.GetString("ResultAttribute_SignalToNoise", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignalToNoise_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SignalToNoise_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignalToNoise_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SignalToNoise_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Significance {
            get {
                return ResourceManager.GetString("ResultAttribute_Significance", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Significance_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Significance_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Significance_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Significance_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignificantIonMz {
            get {
                return ResourceManager.GetString("ResultAttribute_SignificantIonMz", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignificantIonMz_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SignificantIonMz_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignificantIonMz_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SignificantIonMz_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SpecialFlag {
            get {
                return ResourceManager.GetString("ResultAttribute_SpecialFlag", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SPI {
            get {
                return ResourceManager.GetString("ResultAttribute_SPI", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SPI_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SPI_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SPI_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SPI_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SpikeCount {
            get {
                return ResourceManager.GetString("ResultAttribute_SpikeCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SpikeList {
            get {
                return ResourceManager.GetString("ResultAttribute_SpikeList", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartBaselineY {
            get {
                return ResourceManager.GetString("ResultAttribute_StartBaselineY", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartBaselineY_A {
            get {
                return ResourceManager.GetString("ResultAttribute_StartBaselineY_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartBaselineY_D {
            get {
                return ResourceManager.GetString("ResultAttribute_StartBaselineY_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartIndex {
            get {
                return ResourceManager.GetString("ResultAttribute_StartIndex", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartTime {
            get {
                return ResourceManager.GetString("ResultAttribute_StartTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartTime_A {
            get {
                return ResourceManager.GetString("ResultAttribute_StartTime_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartTime_D {
            get {
                return ResourceManager.GetString("ResultAttribute_StartTime_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartX {
            get {
                return ResourceManager.GetString("ResultAttribute_StartX", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartY {
            get {
                return ResourceManager.GetString("ResultAttribute_StartY", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Structure {
            get {
                return ResourceManager.GetString("ResultAttribute_Structure", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SummaryMolecularFormula {
            get {
                return ResourceManager.GetString("ResultAttribute_SummaryMolecularFormula", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SummaryMolecularFormula_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SummaryMolecularFormula_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SummaryMolecularFormula_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SummaryMolecularFormula_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SwissProtID {
            get {
                return ResourceManager.GetString("ResultAttribute_SwissProtID", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SwissProtID_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SwissProtID_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SwissProtID_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SwissProtID_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Symmetry {
            get {
                return ResourceManager.GetString("ResultAttribute_Symmetry", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Symmetry_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Symmetry_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Symmetry_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Symmetry_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TailingFactor {
            get {
                return ResourceManager.GetString("ResultAttribute_TailingFactor", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TailingFactor_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TailingFactor_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TailingFactor_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TailingFactor_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetCpdIonSpecies {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetCpdIonSpecies", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetCpdIonSpecies_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetCpdIonSpecies_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetCpdIonSpecies_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetCpdIonSpecies_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetFormulaMass {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetFormulaMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetFormulaMass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetFormulaMass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetFormulaMass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetFormulaMass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetID {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetID", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetMassToMatch {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetMassToMatch", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetMassToMatch_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetMassToMatch_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetMassToMatch_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetMassToMatch_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetMolecularFormula {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetMolecularFormula", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagBioString {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagBioString", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagBioString_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagBioString_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagBioString_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagBioString_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverity {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverity", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverity_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverity_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverity_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverity_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverityString {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverityString", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverityString_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverityString_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverityString_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverityString_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagString {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagString", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagString_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagString_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagString_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagString_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtMatchScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtMatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtMatchScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtMatchScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtMfgHit {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtMfgHit", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtMfgScoreChange {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtMfgScoreChange", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtRetentionTime {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtRetentionTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtRetentionTime_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtRetentionTime_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtRetentionTime_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtRetentionTime_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtRetentionTimeDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtRetentionTimeDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_UniqueHitCount {
            get {
                return ResourceManager.GetString("ResultAttribute_UniqueHitCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_UniqueHitCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_UniqueHitCount_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_UniqueHitCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_UniqueHitCount_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_UpRegulation {
            get {
                return ResourceManager.GetString("ResultAttribute_UpRegulation", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_UseInDARCal {
            get {
                return ResourceManager.GetString("ResultAttribute_UseInDARCal", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_UseInDARCal_A {
            get {
                return ResourceManager.GetString("ResultAttribute_UseInDARCal_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_UseInDARCal_D {
            get {
                return ResourceManager.GetString("ResultAttribute_UseInDARCal_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_VisibleFlag {
            get {
                return ResourceManager.GetString("ResultAttribute_VisibleFlag", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Volume {
            get {
                return ResourceManager.GetString("ResultAttribute_Volume", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width {
            get {
                return ResourceManager.GetString("ResultAttribute_Width", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Width_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Width_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width2D {
            get {
                return ResourceManager.GetString("ResultAttribute_Width2D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width2dInMinutes {
            get {
                return ResourceManager.GetString("ResultAttribute_Width2dInMinutes", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width2dInMinutes_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Width2dInMinutes_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width2dInMinutes_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Width2dInMinutes_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_YIonCount {
            get {
                return ResourceManager.GetString("ResultAttribute_YIonCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_YIonCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_YIonCount_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_YIonCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_YIonCount_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ZCount {
            get {
                return ResourceManager.GetString("ResultAttribute_ZCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ZCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ZCount_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ZCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ZCount_D", resourceCulture);
            }
        }
        
        internal static string ResultsEntityName {
            get {
                return ResourceManager.GetString("ResultsEntityName", resourceCulture);
            }
        }
        
        internal static string RtExpansionMode_AsymmetricRt {
            get {
                return ResourceManager.GetString("RtExpansionMode_AsymmetricRt", resourceCulture);
            }
        }
        
        internal static string RtExpansionMode_SymmetricRt {
            get {
                return ResourceManager.GetString("RtExpansionMode_SymmetricRt", resourceCulture);
            }
        }
        
        internal static string RTMatchPenalty_Gaussian {
            get {
                return ResourceManager.GetString("RTMatchPenalty_Gaussian", resourceCulture);
            }
        }
        
        internal static string RTMatchPenalty_Trapezoidal {
            get {
                return ResourceManager.GetString("RTMatchPenalty_Trapezoidal", resourceCulture);
            }
        }
        
        internal static string RTMatchPenaltyType_Gaussian {
            get {
                return ResourceManager.GetString("RTMatchPenaltyType_Gaussian", resourceCulture);
            }
        }
        
        internal static string RTMatchPenaltyType_None {
            get {
                return ResourceManager.GetString("RTMatchPenaltyType_None", resourceCulture);
            }
        }
        
        internal static string RTMatchPenaltyType_Trapezoidal {
            get {
                return ResourceManager.GetString("RTMatchPenaltyType_Trapezoidal", resourceCulture);
            }
        }
        
        internal static string RTPenalty_Additive {
            get {
                return ResourceManager.GetString("RTPenalty_Additive", resourceCulture);
            }
        }
        
        internal static string RTPenalty_Multiplicative {
            get {
                return ResourceManager.GetString("RTPenalty_Multiplicative", resourceCulture);
            }
        }
        
        internal static string SamplePurity_CannotMeasure {
            get {
                return ResourceManager.GetString("SamplePurity_CannotMeasure", resourceCulture);
            }
        }
        
        internal static string SamplePurity_Fail {
            get {
                return ResourceManager.GetString("SamplePurity_Fail", resourceCulture);
            }
        }
        
        internal static string SamplePurity_Pass {
            get {
                return ResourceManager.GetString("SamplePurity_Pass", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_ADC {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_ADC", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_EICByTIC {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_EICByTIC", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_TIC {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_TIC", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_TWC {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_TWC", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_Unspecified {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_Unspecified", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_UVSignalA {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_UVSignalA", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_UVSignalB {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_UVSignalB", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_UVSignalC {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_UVSignalC", resourceCulture);
            }
        }
        
        internal static string ScanSelectionBasis_BasePeak {
            get {
                return ResourceManager.GetString("ScanSelectionBasis_BasePeak", resourceCulture);
            }
        }
        
        internal static string ScanSelectionBasis_FragmentCount {
            get {
                return ResourceManager.GetString("ScanSelectionBasis_FragmentCount", resourceCulture);
            }
        }
        
        internal static string ScanSelectionBasis_SequenceCoverage {
            get {
                return ResourceManager.GetString("ScanSelectionBasis_SequenceCoverage", resourceCulture);
            }
        }
        
        internal static string ScanSelectionBasis_TotalIonAbundance {
            get {
                return ResourceManager.GetString("ScanSelectionBasis_TotalIonAbundance", resourceCulture);
            }
        }
        
        internal static string ScanTypeFilter_All {
            get {
                return ResourceManager.GetString("ScanTypeFilter_All", resourceCulture);
            }
        }
        
        internal static string ScanTypeFilter_AllMSLevels {
            get {
                return ResourceManager.GetString("ScanTypeFilter_AllMSLevels", resourceCulture);
            }
        }
        
        internal static string ScanTypeFilter_Explicit {
            get {
                return ResourceManager.GetString("ScanTypeFilter_Explicit", resourceCulture);
            }
        }
        
        internal static string ScanTypeFilter_SpecificMSLevel {
            get {
                return ResourceManager.GetString("ScanTypeFilter_SpecificMSLevel", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_CollisionEnergy {
            get {
                return ResourceManager.GetString("SearchCriteria_CollisionEnergy", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_FragmentationVoltage {
            get {
                return ResourceManager.GetString("SearchCriteria_FragmentationVoltage", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_InstrumentType {
            get {
                return ResourceManager.GetString("SearchCriteria_InstrumentType", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_IonizationMode {
            get {
                return ResourceManager.GetString("SearchCriteria_IonizationMode", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_Polarity {
            get {
                return ResourceManager.GetString("SearchCriteria_Polarity", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_PrecursorIon {
            get {
                return ResourceManager.GetString("SearchCriteria_PrecursorIon", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_ScanType {
            get {
                return ResourceManager.GetString("SearchCriteria_ScanType", resourceCulture);
            }
        }
        
        internal static string SearchMethod_Both {
            get {
                return ResourceManager.GetString("SearchMethod_Both", resourceCulture);
            }
        }
        
        internal static string SearchMethod_Forward {
            get {
                return ResourceManager.GetString("SearchMethod_Forward", resourceCulture);
            }
        }
        
        internal static string SearchMethod_Reverse {
            get {
                return ResourceManager.GetString("SearchMethod_Reverse", resourceCulture);
            }
        }
        
        internal static string SearchMethod_Unspecified {
            get {
                return ResourceManager.GetString("SearchMethod_Unspecified", resourceCulture);
            }
        }
        
        internal static string SelectAnalysisTarget_CalculateDAR {
            get {
                return ResourceManager.GetString("SelectAnalysisTarget_CalculateDAR", resourceCulture);
            }
        }
        
        internal static string SelectAnalysisTarget_PrintReport {
            get {
                return ResourceManager.GetString("SelectAnalysisTarget_PrintReport", resourceCulture);
            }
        }
        
        internal static string SelectAnalysisTarget_RunMethodAutomation {
            get {
                return ResourceManager.GetString("SelectAnalysisTarget_RunMethodAutomation", resourceCulture);
            }
        }
        
        internal static string SelectAnalysisTarget_SendFileToApp {
            get {
                return ResourceManager.GetString("SelectAnalysisTarget_SendFileToApp", resourceCulture);
            }
        }
        
        internal static string SendToPCDLConflictResolution_Duplicate {
            get {
                return ResourceManager.GetString("SendToPCDLConflictResolution_Duplicate", resourceCulture);
            }
        }
        
        internal static string SendToPCDLConflictResolution_Replace {
            get {
                return ResourceManager.GetString("SendToPCDLConflictResolution_Replace", resourceCulture);
            }
        }
        
        internal static string SendToPCDLConflictResolution_Skip {
            get {
                return ResourceManager.GetString("SendToPCDLConflictResolution_Skip", resourceCulture);
            }
        }
        
        internal static string SequenceCategory {
            get {
                return ResourceManager.GetString("SequenceCategory", resourceCulture);
            }
        }
        
        internal static string SequenceEntityType {
            get {
                return ResourceManager.GetString("SequenceEntityType", resourceCulture);
            }
        }
        
        internal static string SequenceUserInput {
            get {
                return ResourceManager.GetString("SequenceUserInput", resourceCulture);
            }
        }
        
        internal static string ShoulderModeType_Drop {
            get {
                return ResourceManager.GetString("ShoulderModeType_Drop", resourceCulture);
            }
        }
        
        internal static string ShoulderModeType_OFF {
            get {
                return ResourceManager.GetString("ShoulderModeType_OFF", resourceCulture);
            }
        }
        
        internal static string ShoulderModeType_Tangential {
            get {
                return ResourceManager.GetString("ShoulderModeType_Tangential", resourceCulture);
            }
        }
        
        internal static string SingleMzExpansionMode_AsymmetricMz {
            get {
                return ResourceManager.GetString("SingleMzExpansionMode_AsymmetricMz", resourceCulture);
            }
        }
        
        internal static string SingleMzExpansionMode_SymmetricMz {
            get {
                return ResourceManager.GetString("SingleMzExpansionMode_SymmetricMz", resourceCulture);
            }
        }
        
        internal static string SingleMzExpansionMode_SymmetricPpm {
            get {
                return ResourceManager.GetString("SingleMzExpansionMode_SymmetricPpm", resourceCulture);
            }
        }
        
        internal static string SingletWidthType_Automatic {
            get {
                return ResourceManager.GetString("SingletWidthType_Automatic", resourceCulture);
            }
        }
        
        internal static string SingletWidthType_Default {
            get {
                return ResourceManager.GetString("SingletWidthType_Default", resourceCulture);
            }
        }
        
        internal static string SingletWidthType_Specified {
            get {
                return ResourceManager.GetString("SingletWidthType_Specified", resourceCulture);
            }
        }
        
        internal static string SingletWidthType_Unspecified {
            get {
                return ResourceManager.GetString("SingletWidthType_Unspecified", resourceCulture);
            }
        }
        
        internal static string SmoothingFunctionType_Gaussian {
            get {
                return ResourceManager.GetString("SmoothingFunctionType_Gaussian", resourceCulture);
            }
        }
        
        internal static string SmoothingFunctionType_QuadraticCubicSG {
            get {
                return ResourceManager.GetString("SmoothingFunctionType_QuadraticCubicSG", resourceCulture);
            }
        }
        
        internal static string SmoothingFunctionType_QuarticQuinticSG {
            get {
                return ResourceManager.GetString("SmoothingFunctionType_QuarticQuinticSG", resourceCulture);
            }
        }
        
        internal static string SoftwareName_BCAutomation {
            get {
                return ResourceManager.GetString("SoftwareName_BCAutomation", resourceCulture);
            }
        }
        
        internal static string SoftwareName_BioConfirm {
            get {
                return ResourceManager.GetString("SoftwareName_BioConfirm", resourceCulture);
            }
        }
        
        internal static string SoftwareName_Qual {
            get {
                return ResourceManager.GetString("SoftwareName_Qual", resourceCulture);
            }
        }
        
        internal static string SoftwareName_QualAutomation {
            get {
                return ResourceManager.GetString("SoftwareName_QualAutomation", resourceCulture);
            }
        }
        
        internal static string SoftwareName_SequenceManager {
            get {
                return ResourceManager.GetString("SoftwareName_SequenceManager", resourceCulture);
            }
        }
        
        internal static string SortDirection_Ascending {
            get {
                return ResourceManager.GetString("SortDirection_Ascending", resourceCulture);
            }
        }
        
        internal static string SortDirection_Descending {
            get {
                return ResourceManager.GetString("SortDirection_Descending", resourceCulture);
            }
        }
        
        internal static string SpeciesType_Adduct {
            get {
                return ResourceManager.GetString("SpeciesType_Adduct", resourceCulture);
            }
        }
        
        internal static string SpeciesType_Deduct {
            get {
                return ResourceManager.GetString("SpeciesType_Deduct", resourceCulture);
            }
        }
        
        internal static string SpeciesType_Neutral {
            get {
                return ResourceManager.GetString("SpeciesType_Neutral", resourceCulture);
            }
        }
        
        internal static string SpeciesType_NeutralLoss {
            get {
                return ResourceManager.GetString("SpeciesType_NeutralLoss", resourceCulture);
            }
        }
        
        internal static string SpeciesType_Nmer {
            get {
                return ResourceManager.GetString("SpeciesType_Nmer", resourceCulture);
            }
        }
        
        internal static string SpeciesType_Radical {
            get {
                return ResourceManager.GetString("SpeciesType_Radical", resourceCulture);
            }
        }
        
        internal static string SpeciesType_RadicalNmer {
            get {
                return ResourceManager.GetString("SpeciesType_RadicalNmer", resourceCulture);
            }
        }
        
        internal static string SpeciesType_Unknown {
            get {
                return ResourceManager.GetString("SpeciesType_Unknown", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_AvgCE {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgCE", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_AvgCE_A {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgCE_A", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_AvgCE_D {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgCE_D", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_AvgFV {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgFV", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_AvgFV_A {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgFV_A", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_AvgFV_D {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgFV_D", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_Unspecified {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_Unspecified", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_Baseline {
            get {
                return ResourceManager.GetString("StartEndFlags_Baseline", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_ForcedPeak {
            get {
                return ResourceManager.GetString("StartEndFlags_ForcedPeak", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_Horizontal {
            get {
                return ResourceManager.GetString("StartEndFlags_Horizontal", resourceCulture);
            }
        }
    }
}
