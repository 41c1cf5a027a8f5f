namespace Agilent.MassSpectrometry.DataAnalysis {
    internal partial class Resources {

        internal static string InclusionType_Include {
            get {
                return ResourceManager.GetString("InclusionType_Include", resourceCulture);
            }
        }
        
        internal static string InclusionType_OnlyThese {
            get {
                return ResourceManager.GetString("InclusionType_OnlyThese", resourceCulture);
            }
        }
        
        internal static string Index_Must_Be_Greater_Than_EqualTo_Zero {
            get {
                return ResourceManager.GetString("Index_Must_Be_Greater_Than_EqualTo_Zero", resourceCulture);
            }
        }
        
        internal static string Insufficient_Space_In_Destination_Array {
            get {
                return ResourceManager.GetString("Insufficient_Space_In_Destination_Array", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_AreaPercentReject {
            get {
                return ResourceManager.GetString("IntegrationEventType_AreaPercentReject", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_AreaReject {
            get {
                return ResourceManager.GetString("IntegrationEventType_AreaReject", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_AreaSum {
            get {
                return ResourceManager.GetString("IntegrationEventType_AreaSum", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_AreaSumSlice {
            get {
                return ResourceManager.GetString("IntegrationEventType_AreaSumSlice", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_AutoPeakWidth {
            get {
                return ResourceManager.GetString("IntegrationEventType_AutoPeakWidth", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_BaselineAtValleys {
            get {
                return ResourceManager.GetString("IntegrationEventType_BaselineAtValleys", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_BaselineBackwards {
            get {
                return ResourceManager.GetString("IntegrationEventType_BaselineBackwards", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_BaselineHold {
            get {
                return ResourceManager.GetString("IntegrationEventType_BaselineHold", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_BaselineNextValley {
            get {
                return ResourceManager.GetString("IntegrationEventType_BaselineNextValley", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_BaselineNow {
            get {
                return ResourceManager.GetString("IntegrationEventType_BaselineNow", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_BLPickFromRange {
            get {
                return ResourceManager.GetString("IntegrationEventType_BLPickFromRange", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_BLSetLowOfRange {
            get {
                return ResourceManager.GetString("IntegrationEventType_BLSetLowOfRange", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_BLSetOfRange {
            get {
                return ResourceManager.GetString("IntegrationEventType_BLSetOfRange", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_DetectShoulders {
            get {
                return ResourceManager.GetString("IntegrationEventType_DetectShoulders", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_FixedPeakWidth {
            get {
                return ResourceManager.GetString("IntegrationEventType_FixedPeakWidth", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_HeightReject {
            get {
                return ResourceManager.GetString("IntegrationEventType_HeightReject", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_Integration {
            get {
                return ResourceManager.GetString("IntegrationEventType_Integration", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_MaximumArea {
            get {
                return ResourceManager.GetString("IntegrationEventType_MaximumArea", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_MaximumHeight {
            get {
                return ResourceManager.GetString("IntegrationEventType_MaximumHeight", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_NegativePeak {
            get {
                return ResourceManager.GetString("IntegrationEventType_NegativePeak", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_PeakWidth {
            get {
                return ResourceManager.GetString("IntegrationEventType_PeakWidth", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_ShouldersMode {
            get {
                return ResourceManager.GetString("IntegrationEventType_ShouldersMode", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_SlopeSensitivity {
            get {
                return ResourceManager.GetString("IntegrationEventType_SlopeSensitivity", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_SolventPeak {
            get {
                return ResourceManager.GetString("IntegrationEventType_SolventPeak", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_SolventPeakSlope {
            get {
                return ResourceManager.GetString("IntegrationEventType_SolventPeakSlope", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_SplitPeak {
            get {
                return ResourceManager.GetString("IntegrationEventType_SplitPeak", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_TailTangentSkim {
            get {
                return ResourceManager.GetString("IntegrationEventType_TailTangentSkim", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_TangentSkimMode {
            get {
                return ResourceManager.GetString("IntegrationEventType_TangentSkimMode", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_Threshold {
            get {
                return ResourceManager.GetString("IntegrationEventType_Threshold", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_UnassignedPeaks {
            get {
                return ResourceManager.GetString("IntegrationEventType_UnassignedPeaks", resourceCulture);
            }
        }
        
        internal static string IntegrationEventType_UpdatePeakHeight {
            get {
                return ResourceManager.GetString("IntegrationEventType_UpdatePeakHeight", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_Agile {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Agile", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_Agile2 {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Agile2", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_ChemStation {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_ChemStation", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_Claire {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Claire", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_FlatGcMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_FlatGcMs", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_FlatLcMsMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_FlatLcMsMs", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_GcMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_GcMs", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_Genie {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Genie", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_LcMsMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_LcMsMs", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_OriginalMsMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_OriginalMsMs", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_PlaygroundMsMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_PlaygroundMsMs", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_Rte {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Rte", resourceCulture);
            }
        }
        
        internal static string IntegratorAlgorithm_Unspecified {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Unspecified", resourceCulture);
            }
        }
        
        internal static string Invalid_Method_Path_For_DAMethod_Dir {
            get {
                return ResourceManager.GetString("Invalid_Method_Path_For_DAMethod_Dir", resourceCulture);
            }
        }
        
        internal static string Invalid_Method_Path_Format {
            get {
                return ResourceManager.GetString("Invalid_Method_Path_Format", resourceCulture);
            }
        }
        
        internal static string Invalid_XY_Data {
            get {
                return ResourceManager.GetString("Invalid_XY_Data", resourceCulture);
            }
        }
        
        internal static string IonizationMode_Apci {
            get {
                return ResourceManager.GetString("IonizationMode_Apci", resourceCulture);
            }
        }
        
        internal static string IonizationMode_Appi {
            get {
                return ResourceManager.GetString("IonizationMode_Appi", resourceCulture);
            }
        }
        
        internal static string IonizationMode_CI {
            get {
                return ResourceManager.GetString("IonizationMode_CI", resourceCulture);
            }
        }
        
        internal static string IonizationMode_EI {
            get {
                return ResourceManager.GetString("IonizationMode_EI", resourceCulture);
            }
        }
        
        internal static string IonizationMode_Esi {
            get {
                return ResourceManager.GetString("IonizationMode_Esi", resourceCulture);
            }
        }
        
        internal static string IonizationMode_Maldi {
            get {
                return ResourceManager.GetString("IonizationMode_Maldi", resourceCulture);
            }
        }
        
        internal static string IonizationMode_Mixed {
            get {
                return ResourceManager.GetString("IonizationMode_Mixed", resourceCulture);
            }
        }
        
        internal static string IonizationMode_MsChip {
            get {
                return ResourceManager.GetString("IonizationMode_MsChip", resourceCulture);
            }
        }
        
        internal static string IonizationMode_NanoEsi {
            get {
                return ResourceManager.GetString("IonizationMode_NanoEsi", resourceCulture);
            }
        }
        
        internal static string IonizationMode_Unspecified {
            get {
                return ResourceManager.GetString("IonizationMode_Unspecified", resourceCulture);
            }
        }
        
        internal static string IonPolarity_Mixed {
            get {
                return ResourceManager.GetString("IonPolarity_Mixed", resourceCulture);
            }
        }
        
        internal static string IonPolarity_Negative {
            get {
                return ResourceManager.GetString("IonPolarity_Negative", resourceCulture);
            }
        }
        
        internal static string IonPolarity_Positive {
            get {
                return ResourceManager.GetString("IonPolarity_Positive", resourceCulture);
            }
        }
        
        internal static string IonPolarity_Unassigned {
            get {
                return ResourceManager.GetString("IonPolarity_Unassigned", resourceCulture);
            }
        }
        
        internal static string IonSpeciesSource_CpdDatabaseSearch {
            get {
                return ResourceManager.GetString("IonSpeciesSource_CpdDatabaseSearch", resourceCulture);
            }
        }
        
        internal static string IonSpeciesSource_MolecularFeatureAnalysis {
            get {
                return ResourceManager.GetString("IonSpeciesSource_MolecularFeatureAnalysis", resourceCulture);
            }
        }
        
        internal static string IonSpeciesSource_TargetSpecies {
            get {
                return ResourceManager.GetString("IonSpeciesSource_TargetSpecies", resourceCulture);
            }
        }
        
        internal static string IonSpeciesSource_Unspecified {
            get {
                return ResourceManager.GetString("IonSpeciesSource_Unspecified", resourceCulture);
            }
        }
        
        internal static string IonSpeciesSource_UserInput {
            get {
                return ResourceManager.GetString("IonSpeciesSource_UserInput", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_Biological {
            get {
                return ResourceManager.GetString("IsotopeModelType_Biological", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_CommonOrganicMolecules {
            get {
                return ResourceManager.GetString("IsotopeModelType_CommonOrganicMolecules", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_Glycan {
            get {
                return ResourceManager.GetString("IsotopeModelType_Glycan", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_Peptides {
            get {
                return ResourceManager.GetString("IsotopeModelType_Peptides", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_Unbaised {
            get {
                return ResourceManager.GetString("IsotopeModelType_Unbaised", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_Unspecified {
            get {
                return ResourceManager.GetString("IsotopeModelType_Unspecified", resourceCulture);
            }
        }
        
        internal static string IsotopicMassAssignment_Average {
            get {
                return ResourceManager.GetString("IsotopicMassAssignment_Average", resourceCulture);
            }
        }
        
        internal static string IsotopicMassAssignment_Monoisotopic {
            get {
                return ResourceManager.GetString("IsotopicMassAssignment_Monoisotopic", resourceCulture);
            }
        }
        
        internal static string ItemGroup_Analyses {
            get {
                return ResourceManager.GetString("ItemGroup_Analyses", resourceCulture);
            }
        }
        
        internal static string ItemGroup_ApplicationSettings {
            get {
                return ResourceManager.GetString("ItemGroup_ApplicationSettings", resourceCulture);
            }
        }
        
        internal static string ItemGroup_BackgroundSpectrum {
            get {
                return ResourceManager.GetString("ItemGroup_BackgroundSpectrum", resourceCulture);
            }
        }
        
        internal static string ItemGroup_CompoundChromatogramMirrorPlot {
            get {
                return ResourceManager.GetString("ItemGroup_CompoundChromatogramMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ItemGroup_CompoundMSMSSpectrumMirrorPlot {
            get {
                return ResourceManager.GetString("ItemGroup_CompoundMSMSSpectrumMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ItemGroup_CompoundMSSpectrumMirrorPlot {
            get {
                return ResourceManager.GetString("ItemGroup_CompoundMSSpectrumMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ItemGroup_Compounds {
            get {
                return ResourceManager.GetString("ItemGroup_Compounds", resourceCulture);
            }
        }
        
        internal static string ItemGroup_DifferentialAnalysis {
            get {
                return ResourceManager.GetString("ItemGroup_DifferentialAnalysis", resourceCulture);
            }
        }
        
        internal static string ItemGroup_DifferentialResult {
            get {
                return ResourceManager.GetString("ItemGroup_DifferentialResult", resourceCulture);
            }
        }
        
        internal static string ItemGroup_MethodSettings {
            get {
                return ResourceManager.GetString("ItemGroup_MethodSettings", resourceCulture);
            }
        }
        
        internal static string ItemGroup_MultiAnalysis {
            get {
                return ResourceManager.GetString("ItemGroup_MultiAnalysis", resourceCulture);
            }
        }
        
        internal static string ItemGroup_ResultSequences {
            get {
                return ResourceManager.GetString("ItemGroup_ResultSequences", resourceCulture);
            }
        }
        
        internal static string ItemGroup_SampleChromatogramMirrorPlot {
            get {
                return ResourceManager.GetString("ItemGroup_SampleChromatogramMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ItemGroup_SpectrumMirrorPlot {
            get {
                return ResourceManager.GetString("ItemGroup_SpectrumMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ItemGroup_Temporary {
            get {
                return ResourceManager.GetString("ItemGroup_Temporary", resourceCulture);
            }
        }
        
        internal static string ItemGroup_UserChromatogram {
            get {
                return ResourceManager.GetString("ItemGroup_UserChromatogram", resourceCulture);
            }
        }
        
        internal static string ItemGroup_UserSpectrum {
            get {
                return ResourceManager.GetString("ItemGroup_UserSpectrum", resourceCulture);
            }
        }
        
        internal static string ItemsToAnnotate_All {
            get {
                return ResourceManager.GetString("ItemsToAnnotate_All", resourceCulture);
            }
        }
        
        internal static string ItemsToAnnotate_Best {
            get {
                return ResourceManager.GetString("ItemsToAnnotate_Best", resourceCulture);
            }
        }
        
        internal static string ItemsToAnnotate_Highlighted {
            get {
                return ResourceManager.GetString("ItemsToAnnotate_Highlighted", resourceCulture);
            }
        }
        
        internal static string ItemsToAnnotate_HighlightedElseBest {
            get {
                return ResourceManager.GetString("ItemsToAnnotate_HighlightedElseBest", resourceCulture);
            }
        }
        
        internal static string ItemsToAnnotate_None {
            get {
                return ResourceManager.GetString("ItemsToAnnotate_None", resourceCulture);
            }
        }
        
        internal static string LibrarySearchType_AccurateMass {
            get {
                return ResourceManager.GetString("LibrarySearchType_AccurateMass", resourceCulture);
            }
        }
        
        internal static string LibrarySearchType_Both {
            get {
                return ResourceManager.GetString("LibrarySearchType_Both", resourceCulture);
            }
        }
        
        internal static string LibrarySearchType_DoNotAllow {
            get {
                return ResourceManager.GetString("LibrarySearchType_DoNotAllow", resourceCulture);
            }
        }
        
        internal static string LibrarySearchType_InstrumentType {
            get {
                return ResourceManager.GetString("LibrarySearchType_InstrumentType", resourceCulture);
            }
        }
        
        internal static string LibrarySearchType_UnitMass {
            get {
                return ResourceManager.GetString("LibrarySearchType_UnitMass", resourceCulture);
            }
        }
        
        internal static string LimitType_Exclusive {
            get {
                return ResourceManager.GetString("LimitType_Exclusive", resourceCulture);
            }
        }
        
        internal static string LimitType_Inclusive {
            get {
                return ResourceManager.GetString("LimitType_Inclusive", resourceCulture);
            }
        }
        
        internal static string LimitType_NoLimit {
            get {
                return ResourceManager.GetString("LimitType_NoLimit", resourceCulture);
            }
        }
        
        internal static string LinePattern_Dash {
            get {
                return ResourceManager.GetString("LinePattern_Dash", resourceCulture);
            }
        }
        
        internal static string LinePattern_DashDot {
            get {
                return ResourceManager.GetString("LinePattern_DashDot", resourceCulture);
            }
        }
        
        internal static string LinePattern_DashDotDot {
            get {
                return ResourceManager.GetString("LinePattern_DashDotDot", resourceCulture);
            }
        }
        
        internal static string LinePattern_Dot {
            get {
                return ResourceManager.GetString("LinePattern_Dot", resourceCulture);
            }
        }
        
        internal static string LinePattern_Solid {
            get {
                return ResourceManager.GetString("LinePattern_Solid", resourceCulture);
            }
        }
        
        internal static string LinePreference_Color {
            get {
                return ResourceManager.GetString("LinePreference_Color", resourceCulture);
            }
        }
        
        internal static string LinePreference_ColorPatternWeight {
            get {
                return ResourceManager.GetString("LinePreference_ColorPatternWeight", resourceCulture);
            }
        }
        
        internal static string LinePreference_None {
            get {
                return ResourceManager.GetString("LinePreference_None", resourceCulture);
            }
        }
        
        internal static string LinePreference_Pattern {
            get {
                return ResourceManager.GetString("LinePreference_Pattern", resourceCulture);
            }
        }
        
        internal static string LinePreference_PatternWeight {
            get {
                return ResourceManager.GetString("LinePreference_PatternWeight", resourceCulture);
            }
        }
        
        internal static string LinePreference_Weight {
            get {
                return ResourceManager.GetString("LinePreference_Weight", resourceCulture);
            }
        }
        
        internal static string LossGainType_BuildingBlock {
            get {
                return ResourceManager.GetString("LossGainType_BuildingBlock", resourceCulture);
            }
        }
        
        internal static string LossGainType_DeltaMass {
            get {
                return ResourceManager.GetString("LossGainType_DeltaMass", resourceCulture);
            }
        }
        
        internal static string LossGainType_Formula {
            get {
                return ResourceManager.GetString("LossGainType_Formula", resourceCulture);
            }
        }
        
        internal static string Low_Energy_Channel {
            get {
                return ResourceManager.GetString("Low_Energy_Channel", resourceCulture);
            }
        }
        
        internal static string MassDefectToleranceType_ConstantAsymmetric {
            get {
                return ResourceManager.GetString("MassDefectToleranceType_ConstantAsymmetric", resourceCulture);
            }
        }
        
        internal static string MassDefectToleranceType_ConstantSymmetric {
            get {
                return ResourceManager.GetString("MassDefectToleranceType_ConstantSymmetric", resourceCulture);
            }
        }
        
        internal static string MassDefectToleranceType_Variable {
            get {
                return ResourceManager.GetString("MassDefectToleranceType_Variable", resourceCulture);
            }
        }
        
        internal static string MassFilterType_FragmentMass {
            get {
                return ResourceManager.GetString("MassFilterType_FragmentMass", resourceCulture);
            }
        }
        
        internal static string MassFilterType_NeutralLoss {
            get {
                return ResourceManager.GetString("MassFilterType_NeutralLoss", resourceCulture);
            }
        }
        
        internal static string MassHunterMassFilter_Exclude {
            get {
                return ResourceManager.GetString("MassHunterMassFilter_Exclude", resourceCulture);
            }
        }
        
        internal static string MassHunterMassFilter_Include {
            get {
                return ResourceManager.GetString("MassHunterMassFilter_Include", resourceCulture);
            }
        }
        
        internal static string MassHunterMassFilter_IncludeForce {
            get {
                return ResourceManager.GetString("MassHunterMassFilter_IncludeForce", resourceCulture);
            }
        }
        
        internal static string MassHunterMassFilter_Unspecified {
            get {
                return ResourceManager.GetString("MassHunterMassFilter_Unspecified", resourceCulture);
            }
        }
        
        internal static string MassHunterTargetDataType_Infusion {
            get {
                return ResourceManager.GetString("MassHunterTargetDataType_Infusion", resourceCulture);
            }
        }
        
        internal static string MassHunterTargetDataType_Proteins {
            get {
                return ResourceManager.GetString("MassHunterTargetDataType_Proteins", resourceCulture);
            }
        }
        
        internal static string MassHunterTargetDataType_SmallMolecules {
            get {
                return ResourceManager.GetString("MassHunterTargetDataType_SmallMolecules", resourceCulture);
            }
        }
        
        internal static string MassHunterTargetDataType_Unspecified {
            get {
                return ResourceManager.GetString("MassHunterTargetDataType_Unspecified", resourceCulture);
            }
        }
        
        internal static string MassSpectraXUnitTypeFlightTime {
            get {
                return ResourceManager.GetString("MassSpectraXUnitTypeFlightTime", resourceCulture);
            }
        }
        
        internal static string MassSpectraXUnitTypeMbyZ {
            get {
                return ResourceManager.GetString("MassSpectraXUnitTypeMbyZ", resourceCulture);
            }
        }
        
        internal static string MassType_Average {
            get {
                return ResourceManager.GetString("MassType_Average", resourceCulture);
            }
        }
        
        internal static string MassType_Lowest {
            get {
                return ResourceManager.GetString("MassType_Lowest", resourceCulture);
            }
        }
        
        internal static string MassType_Monoisotopic {
            get {
                return ResourceManager.GetString("MassType_Monoisotopic", resourceCulture);
            }
        }
        
        internal static string Method_Path_Is_Empty {
            get {
                return ResourceManager.GetString("Method_Path_Is_Empty", resourceCulture);
            }
        }
        
        internal static string Method_Path_Not_Found {
            get {
                return ResourceManager.GetString("Method_Path_Not_Found", resourceCulture);
            }
        }
        
        internal static string MethodUpdateCategory {
            get {
                return ResourceManager.GetString("MethodUpdateCategory", resourceCulture);
            }
        }
        
        internal static string MolecularFormulaSource_CpdDatabaseSearch {
            get {
                return ResourceManager.GetString("MolecularFormulaSource_CpdDatabaseSearch", resourceCulture);
            }
        }
        
        internal static string MolecularFormulaSource_MolecularFormulaGeneration {
            get {
                return ResourceManager.GetString("MolecularFormulaSource_MolecularFormulaGeneration", resourceCulture);
            }
        }
        
        internal static string MolecularFormulaSource_TargetFormula {
            get {
                return ResourceManager.GetString("MolecularFormulaSource_TargetFormula", resourceCulture);
            }
        }
        
        internal static string MolecularFormulaSource_Unspecified {
            get {
                return ResourceManager.GetString("MolecularFormulaSource_Unspecified", resourceCulture);
            }
        }
        
        internal static string MouseTool_Annotation {
            get {
                return ResourceManager.GetString("MouseTool_Annotation", resourceCulture);
            }
        }
        
        internal static string MouseTool_Caliper {
            get {
                return ResourceManager.GetString("MouseTool_Caliper", resourceCulture);
            }
        }
        
        internal static string MouseTool_DeltaMassCaliper {
            get {
                return ResourceManager.GetString("MouseTool_DeltaMassCaliper", resourceCulture);
            }
        }
        
        internal static string MouseTool_ManualIntegration {
            get {
                return ResourceManager.GetString("MouseTool_ManualIntegration", resourceCulture);
            }
        }
        
        internal static string MouseTool_ManualPeakChange {
            get {
                return ResourceManager.GetString("MouseTool_ManualPeakChange", resourceCulture);
            }
        }
        
        internal static string MouseTool_PeakSelection {
            get {
                return ResourceManager.GetString("MouseTool_PeakSelection", resourceCulture);
            }
        }
        
        internal static string MouseTool_Pin {
            get {
                return ResourceManager.GetString("MouseTool_Pin", resourceCulture);
            }
        }
        
        internal static string MouseTool_RangeSelection {
            get {
                return ResourceManager.GetString("MouseTool_RangeSelection", resourceCulture);
            }
        }
        
        internal static string MouseTool_WalkSpectrum {
            get {
                return ResourceManager.GetString("MouseTool_WalkSpectrum", resourceCulture);
            }
        }
        
        internal static string MSLevel_All {
            get {
                return ResourceManager.GetString("MSLevel_All", resourceCulture);
            }
        }
        
        internal static string MSLevel_MS {
            get {
                return ResourceManager.GetString("MSLevel_MS", resourceCulture);
            }
        }
        
        internal static string MSLevel_MSMS {
            get {
                return ResourceManager.GetString("MSLevel_MSMS", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_Area {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_Area", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_CenterX {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_CenterX", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_ChargeState {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_ChargeState", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_Height {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_Height", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_HeightPercent {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_HeightPercent", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_Name {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_Name", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_None {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_None", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_NormalizedHeightPct {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_NormalizedHeightPct", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_PeakNumber {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_PeakNumber", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_Resolution {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_Resolution", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_Width {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_Width", resourceCulture);
            }
        }
        
        internal static string MSScanType_All {
            get {
                return ResourceManager.GetString("MSScanType_All", resourceCulture);
            }
        }
        
        internal static string MSScanType_All_A {
            get {
                return ResourceManager.GetString("MSScanType_All_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_AllMS {
            get {
                return ResourceManager.GetString("MSScanType_AllMS", resourceCulture);
            }
        }
        
        internal static string MSScanType_AllMS_A {
            get {
                return ResourceManager.GetString("MSScanType_AllMS_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_AllMSN {
            get {
                return ResourceManager.GetString("MSScanType_AllMSN", resourceCulture);
            }
        }
        
        internal static string MSScanType_AllMSN_A {
            get {
                return ResourceManager.GetString("MSScanType_AllMSN_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_HighResolutionScan {
            get {
                return ResourceManager.GetString("MSScanType_HighResolutionScan", resourceCulture);
            }
        }
        
        internal static string MSScanType_HighResolutionScan_A {
            get {
                return ResourceManager.GetString("MSScanType_HighResolutionScan_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_MultipleReaction {
            get {
                return ResourceManager.GetString("MSScanType_MultipleReaction", resourceCulture);
            }
        }
        
        internal static string MSScanType_MultipleReaction_A {
            get {
                return ResourceManager.GetString("MSScanType_MultipleReaction_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_NeutralGain {
            get {
                return ResourceManager.GetString("MSScanType_NeutralGain", resourceCulture);
            }
        }
        
        internal static string MSScanType_NeutralGain_A {
            get {
                return ResourceManager.GetString("MSScanType_NeutralGain_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_NeutralLoss {
            get {
                return ResourceManager.GetString("MSScanType_NeutralLoss", resourceCulture);
            }
        }
        
        internal static string MSScanType_NeutralLoss_A {
            get {
                return ResourceManager.GetString("MSScanType_NeutralLoss_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_PrecursorIon {
            get {
                return ResourceManager.GetString("MSScanType_PrecursorIon", resourceCulture);
            }
        }
        
        internal static string MSScanType_PrecursorIon_A {
            get {
                return ResourceManager.GetString("MSScanType_PrecursorIon_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_ProductIon {
            get {
                return ResourceManager.GetString("MSScanType_ProductIon", resourceCulture);
            }
        }
        
        internal static string MSScanType_ProductIon_A {
            get {
                return ResourceManager.GetString("MSScanType_ProductIon_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_Scan {
            get {
                return ResourceManager.GetString("MSScanType_Scan", resourceCulture);
            }
        }
        
        internal static string MSScanType_Scan_A {
            get {
                return ResourceManager.GetString("MSScanType_Scan_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_SelectedIon {
            get {
                return ResourceManager.GetString("MSScanType_SelectedIon", resourceCulture);
            }
        }
        
        internal static string MSScanType_SelectedIon_A {
            get {
                return ResourceManager.GetString("MSScanType_SelectedIon_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_Unspecified {
            get {
                return ResourceManager.GetString("MSScanType_Unspecified", resourceCulture);
            }
        }
    }
}
