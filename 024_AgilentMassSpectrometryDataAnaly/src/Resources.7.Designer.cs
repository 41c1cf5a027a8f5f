namespace Agilent.MassSpectrometry.DataAnalysis {
    internal partial class Resources {
        
        internal static string ResultAttribute_DiffCCSPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_DiffCCSPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DiffCCSPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DiffCCSPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DiffCCSPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DiffCCSPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Difference {
            get {
                return ResourceManager.GetString("ResultAttribute_Difference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Difference_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Difference_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Difference_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Difference_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DigestEnzyme {
            get {
                return ResourceManager.GetString("ResultAttribute_DigestEnzyme", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DigestEnzyme_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DigestEnzyme_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DigestEnzyme_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DigestEnzyme_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DigestLocationName {
            get {
                return ResourceManager.GetString("ResultAttribute_DigestLocationName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DigestLocationName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DigestLocationName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DigestLocationName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DigestLocationName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DoubleBondEquivalent {
            get {
                return ResourceManager.GetString("ResultAttribute_DoubleBondEquivalent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DownRegulation {
            get {
                return ResourceManager.GetString("ResultAttribute_DownRegulation", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DriftTime {
            get {
                return ResourceManager.GetString("ResultAttribute_DriftTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DriftTime_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DriftTime_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DriftTime_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DriftTime_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_EndBaselineY {
            get {
                return ResourceManager.GetString("ResultAttribute_EndBaselineY", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_EndBaselineY_A {
            get {
                return ResourceManager.GetString("ResultAttribute_EndBaselineY_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_EndBaselineY_D {
            get {
                return ResourceManager.GetString("ResultAttribute_EndBaselineY_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_EndIndex {
            get {
                return ResourceManager.GetString("ResultAttribute_EndIndex", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_EndTime {
            get {
                return ResourceManager.GetString("ResultAttribute_EndTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_EndTime_A {
            get {
                return ResourceManager.GetString("ResultAttribute_EndTime_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_EndTime_D {
            get {
                return ResourceManager.GetString("ResultAttribute_EndTime_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_EndX {
            get {
                return ResourceManager.GetString("ResultAttribute_EndX", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_EndY {
            get {
                return ResourceManager.GetString("ResultAttribute_EndY", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Experiment {
            get {
                return ResourceManager.GetString("ResultAttribute_Experiment", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Experiment_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Experiment_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Experiment_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Experiment_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FDR {
            get {
                return ResourceManager.GetString("ResultAttribute_FDR", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FDR_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FDR_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FDR_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FDR_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FilterWidth {
            get {
                return ResourceManager.GetString("ResultAttribute_FilterWidth", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FilterWidth_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FilterWidth_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FilterWidth_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FilterWidth_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FoldChangeDirection {
            get {
                return ResourceManager.GetString("ResultAttribute_FoldChangeDirection", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FoldChangeDirection_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FoldChangeDirection_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FoldChangeDirection_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FoldChangeDirection_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FormulaDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_FormulaDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FormulaDifference_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FormulaDifference_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FormulaPlusIonSpecies {
            get {
                return ResourceManager.GetString("ResultAttribute_FormulaPlusIonSpecies", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ForwardScore {
            get {
                return ResourceManager.GetString("ResultAttribute_ForwardScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ForwardScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ForwardScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ForwardScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ForwardScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Found {
            get {
                return ResourceManager.GetString("ResultAttribute_Found", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Found_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Found_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragAbundanceRatioScore {
            get {
                return ResourceManager.GetString("ResultAttribute_FragAbundanceRatioScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragAbundanceRatioScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragAbundanceRatioScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragAbundanceRatioScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragAbundanceRatioScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragIonParentCpdName {
            get {
                return ResourceManager.GetString("ResultAttribute_FragIonParentCpdName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragIonParentCpdName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragIonParentCpdName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragIonParentCpdName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragIonParentCpdName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragIonSource {
            get {
                return ResourceManager.GetString("ResultAttribute_FragIonSource", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragIonSource_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragIonSource_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragIonSource_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragIonSource_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragMassDiff {
            get {
                return ResourceManager.GetString("ResultAttribute_FragMassDiff", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragMassDiff_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragMassDiff_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragMassDiff_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragMassDiff_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonConfirmationFlag {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonConfirmationFlag", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonConfirmationFlag_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonConfirmationFlag_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonConfirmationFlag_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonConfirmationFlag_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsConfirmed {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsConfirmed", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsConfirmed_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsConfirmed_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsConfirmed_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsConfirmed_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsConfirmedPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsConfirmedPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsConfirmedPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsConfirmedPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsConfirmedPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsConfirmedPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsMatch {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsMatch", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsMatch_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsMatch_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsMatch_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsMatch_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsNotes {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsNotes", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsNotes_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsNotes_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsNotes_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsNotes_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsSource {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsSource", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsSource_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsSource_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsSource_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsSource_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsSpecified {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsSpecified", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsSpecified_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsSpecified_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentIonsSpecified_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentIonsSpecified_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentMatchScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentMatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentMatchScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentMatchScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentorVoltage {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentorVoltage", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentorVoltage_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentorVoltage_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FragmentorVoltage_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FragmentorVoltage_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FullWidthAtHalfMaximum {
            get {
                return ResourceManager.GetString("ResultAttribute_FullWidthAtHalfMaximum", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FullWidthAtHalfMaximum_A {
            get {
                return ResourceManager.GetString("ResultAttribute_FullWidthAtHalfMaximum_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_FullWidthAtHalfMaximum_D {
            get {
                return ResourceManager.GetString("ResultAttribute_FullWidthAtHalfMaximum_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GeneratedFormulaIonSpecies {
            get {
                return ResourceManager.GetString("ResultAttribute_GeneratedFormulaIonSpecies", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GeneratedFormulaIonSpecies_A {
            get {
                return ResourceManager.GetString("ResultAttribute_GeneratedFormulaIonSpecies_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GeneratedFormulaIonSpecies_D {
            get {
                return ResourceManager.GetString("ResultAttribute_GeneratedFormulaIonSpecies_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GeneratedMassDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_GeneratedMassDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GeneratedMolecularFormula {
            get {
                return ResourceManager.GetString("ResultAttribute_GeneratedMolecularFormula", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GeneratedMolecularFormula_A {
            get {
                return ResourceManager.GetString("ResultAttribute_GeneratedMolecularFormula_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GeneratedMolecularFormula_D {
            get {
                return ResourceManager.GetString("ResultAttribute_GeneratedMolecularFormula_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GlycanGroupName {
            get {
                return ResourceManager.GetString("ResultAttribute_GlycanGroupName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GlycanGroupName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_GlycanGroupName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GlycanGroupName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_GlycanGroupName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GlycanName {
            get {
                return ResourceManager.GetString("ResultAttribute_GlycanName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GlycanName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_GlycanName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GlycanName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_GlycanName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GlycanTagTypes {
            get {
                return ResourceManager.GetString("ResultAttribute_GlycanTagTypes", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GlycanTagTypes_A {
            get {
                return ResourceManager.GetString("ResultAttribute_GlycanTagTypes_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GlycanTagTypes_D {
            get {
                return ResourceManager.GetString("ResultAttribute_GlycanTagTypes_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GroupNumber {
            get {
                return ResourceManager.GetString("ResultAttribute_GroupNumber", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GroupNumber_A {
            get {
                return ResourceManager.GetString("ResultAttribute_GroupNumber_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_GroupNumber_D {
            get {
                return ResourceManager.GetString("ResultAttribute_GroupNumber_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Height {
            get {
                return ResourceManager.GetString("ResultAttribute_Height", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Height_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Height_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Height_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Height_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HeightPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_HeightPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HeightPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_HeightPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HeightPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_HeightPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HeightSumPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_HeightSumPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HeightSumPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_HeightSumPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HeightSumPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_HeightSumPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HighlightFlag {
            get {
                return ResourceManager.GetString("ResultAttribute_HighlightFlag", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HitCount {
            get {
                return ResourceManager.GetString("ResultAttribute_HitCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HitFlags {
            get {
                return ResourceManager.GetString("ResultAttribute_HitFlags", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HitFlags_A {
            get {
                return ResourceManager.GetString("ResultAttribute_HitFlags_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HitFlags_D {
            get {
                return ResourceManager.GetString("ResultAttribute_HitFlags_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_HmpId {
            get {
                return ResourceManager.GetString("ResultAttribute_HmpId", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ID {
            get {
                return ResourceManager.GetString("ResultAttribute_ID", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IdentificationSource {
            get {
                return ResourceManager.GetString("ResultAttribute_IdentificationSource", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IdentificationSource_A {
            get {
                return ResourceManager.GetString("ResultAttribute_IdentificationSource_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IdentificationSource_D {
            get {
                return ResourceManager.GetString("ResultAttribute_IdentificationSource_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IdentificationSourceAll {
            get {
                return ResourceManager.GetString("ResultAttribute_IdentificationSourceAll", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IdentificationSourceAll_A {
            get {
                return ResourceManager.GetString("ResultAttribute_IdentificationSourceAll_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IdentificationSourceAll_D {
            get {
                return ResourceManager.GetString("ResultAttribute_IdentificationSourceAll_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IdentificationSourceBest {
            get {
                return ResourceManager.GetString("ResultAttribute_IdentificationSourceBest", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IdentificationSourceBest_A {
            get {
                return ResourceManager.GetString("ResultAttribute_IdentificationSourceBest_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IdentificationSourceBest_D {
            get {
                return ResourceManager.GetString("ResultAttribute_IdentificationSourceBest_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Indeterminant {
            get {
                return ResourceManager.GetString("ResultAttribute_Indeterminant", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_InstrumentType {
            get {
                return ResourceManager.GetString("ResultAttribute_InstrumentType", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_InstrumentType_A {
            get {
                return ResourceManager.GetString("ResultAttribute_InstrumentType_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_InstrumentType_D {
            get {
                return ResourceManager.GetString("ResultAttribute_InstrumentType_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IonCount {
            get {
                return ResourceManager.GetString("ResultAttribute_IonCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IonCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_IonCount_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IonCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_IonCount_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IonDetectorMode {
            get {
                return ResourceManager.GetString("ResultAttribute_IonDetectorMode", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IonFormula {
            get {
                return ResourceManager.GetString("ResultAttribute_IonFormula", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IonFormula_A {
            get {
                return ResourceManager.GetString("ResultAttribute_IonFormula_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IonFormula_D {
            get {
                return ResourceManager.GetString("ResultAttribute_IonFormula_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IonPolarity {
            get {
                return ResourceManager.GetString("ResultAttribute_IonPolarity", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IonSpecies {
            get {
                return ResourceManager.GetString("ResultAttribute_IonSpecies", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IonSpecies_A {
            get {
                return ResourceManager.GetString("ResultAttribute_IonSpecies_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IonSpecies_D {
            get {
                return ResourceManager.GetString("ResultAttribute_IonSpecies_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IsFbFOligonucleotide {
            get {
                return ResourceManager.GetString("ResultAttribute_IsFbFOligonucleotide", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IsotopeAbundanceMatchProbability {
            get {
                return ResourceManager.GetString("ResultAttribute_IsotopeAbundanceMatchProbability", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IsotopeAbundanceMatchProbability_A {
            get {
                return ResourceManager.GetString("ResultAttribute_IsotopeAbundanceMatchProbability_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IsotopeAbundanceMatchProbability_D {
            get {
                return ResourceManager.GetString("ResultAttribute_IsotopeAbundanceMatchProbability_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IsotopeCluster {
            get {
                return ResourceManager.GetString("ResultAttribute_IsotopeCluster", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IsotopeSpacingMatchProbability {
            get {
                return ResourceManager.GetString("ResultAttribute_IsotopeSpacingMatchProbability", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IsotopeSpacingMatchProbability_A {
            get {
                return ResourceManager.GetString("ResultAttribute_IsotopeSpacingMatchProbability_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_IsotopeSpacingMatchProbability_D {
            get {
                return ResourceManager.GetString("ResultAttribute_IsotopeSpacingMatchProbability_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_KeggId {
            get {
                return ResourceManager.GetString("ResultAttribute_KeggId", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Label {
            get {
                return ResourceManager.GetString("ResultAttribute_Label", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibAbundance {
            get {
                return ResourceManager.GetString("ResultAttribute_LibAbundance", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibAbundance_A {
            get {
                return ResourceManager.GetString("ResultAttribute_LibAbundance_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibAbundance_D {
            get {
                return ResourceManager.GetString("ResultAttribute_LibAbundance_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_LibMatchScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibMatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_LibMatchScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_LibMatchScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibMZ {
            get {
                return ResourceManager.GetString("ResultAttribute_LibMZ", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibMZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_LibMZ_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibMZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_LibMZ_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibraryPath {
            get {
                return ResourceManager.GetString("ResultAttribute_LibraryPath", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibraryPath_A {
            get {
                return ResourceManager.GetString("ResultAttribute_LibraryPath_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LibraryPath_D {
            get {
                return ResourceManager.GetString("ResultAttribute_LibraryPath_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Links {
            get {
                return ResourceManager.GetString("ResultAttribute_Links", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Links_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Links_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Links_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Links_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LipidId {
            get {
                return ResourceManager.GetString("ResultAttribute_LipidId", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Location {
            get {
                return ResourceManager.GetString("ResultAttribute_Location", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Location_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Location_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Location_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Location_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LowestIsotopeMz {
            get {
                return ResourceManager.GetString("ResultAttribute_LowestIsotopeMz", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LowestIsotopeMz_A {
            get {
                return ResourceManager.GetString("ResultAttribute_LowestIsotopeMz_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LowestIsotopeMz_D {
            get {
                return ResourceManager.GetString("ResultAttribute_LowestIsotopeMz_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_LowestIsotopicMass {
            get {
                return ResourceManager.GetString("ResultAttribute_LowestIsotopicMass", resourceCulture);
            }
        }
    }
}
