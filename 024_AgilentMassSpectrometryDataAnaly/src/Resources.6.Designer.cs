namespace Agilent.MassSpectrometry.DataAnalysis {
    internal partial class Resources {
        
        internal static string ResultAttribute_AverageRetentionTime_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageRetentionTime_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageRetentionTime_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageRetentionTime_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AvgColeutionScore {
            get {
                return ResourceManager.GetString("ResultAttribute_AvgColeutionScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AvgColeutionScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AvgColeutionScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AvgColeutionScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AvgColeutionScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1End {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1End", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1End_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1End_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1End_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1End_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1Start {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1Start", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1Start_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1Start_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1Start_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1Start_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2End {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2End", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2End_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2End_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2End_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2End_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2Start {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2Start", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2Start_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2Start_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2Start_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2Start_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineAtCenterX {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineAtCenterX", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineOffset {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineOffset", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineOffset_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineOffset_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineOffset_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineOffset_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselinePoints {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselinePoints", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselinePoints_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselinePoints_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselinePoints_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselinePoints_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineStandardDeviation {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineStandardDeviation", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineStandardDeviation_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineStandardDeviation_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineStandardDeviation_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineStandardDeviation_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineType {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineType", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineType_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineType_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineType_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineType_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BasePeakMz {
            get {
                return ResourceManager.GetString("ResultAttribute_BasePeakMz", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BasePeakMz_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BasePeakMz_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BasePeakMz_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BasePeakMz_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Best {
            get {
                return ResourceManager.GetString("ResultAttribute_Best", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioCombinedScore {
            get {
                return ResourceManager.GetString("ResultAttribute_BioCombinedScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioCombinedScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioCombinedScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioCombinedScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioCombinedScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioConfirmMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_BioConfirmMatchScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioConfirmMatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioConfirmMatchScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioConfirmMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioConfirmMatchScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioConfirmWorkflow {
            get {
                return ResourceManager.GetString("ResultAttribute_BioConfirmWorkflow", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioConfirmWorkflow_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioConfirmWorkflow_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioConfirmWorkflow_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioConfirmWorkflow_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioHitBestMSMSScore {
            get {
                return ResourceManager.GetString("ResultAttribute_BioHitBestMSMSScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioHitBestMSMSScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioHitBestMSMSScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioHitBestMSMSScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioHitBestMSMSScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaMass {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaMass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaMass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaMass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaMass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaMassDa {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaMassDa", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaMassDa_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaMassDa_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaMassDa_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaMassDa_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaPPM {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaPPM", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaPPM_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaPPM_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaPPM_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaPPM_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchHitCount {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchHitCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchHitCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchHitCount_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchHitCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchHitCount_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMSMSScore {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMSMSScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMSMSScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMSMSScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMSMSScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMSMSScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BIonCount {
            get {
                return ResourceManager.GetString("ResultAttribute_BIonCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BIonCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BIonCount_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BIonCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BIonCount_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioSequenceMass {
            get {
                return ResourceManager.GetString("ResultAttribute_BioSequenceMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioSequenceMass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioSequenceMass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioSequenceMass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioSequenceMass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightSumPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightSumPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightSumPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightSumPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightSumPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightSumPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMass {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMz {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMz", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMz_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMz_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMz_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMz_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CapacityFactor {
            get {
                return ResourceManager.GetString("ResultAttribute_CapacityFactor", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CasId {
            get {
                return ResourceManager.GetString("ResultAttribute_CasId", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CCS {
            get {
                return ResourceManager.GetString("ResultAttribute_CCS", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CCS_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CCS_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CCS_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CCS_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Center2D {
            get {
                return ResourceManager.GetString("ResultAttribute_Center2D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CenterX {
            get {
                return ResourceManager.GetString("ResultAttribute_CenterX", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Chain {
            get {
                return ResourceManager.GetString("ResultAttribute_Chain", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Chain_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Chain_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Chain_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Chain_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChainID {
            get {
                return ResourceManager.GetString("ResultAttribute_ChainID", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChainID_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ChainID_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChainID_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ChainID_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Charge {
            get {
                return ResourceManager.GetString("ResultAttribute_Charge", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Charge_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Charge_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Charge_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Charge_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChargeState {
            get {
                return ResourceManager.GetString("ResultAttribute_ChargeState", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChargeState_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ChargeState_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChargeState_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ChargeState_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CoelutionScore {
            get {
                return ResourceManager.GetString("ResultAttribute_CoelutionScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CoelutionScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CoelutionScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CoelutionScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CoelutionScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CollisionEnergy {
            get {
                return ResourceManager.GetString("ResultAttribute_CollisionEnergy", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CollisionEnergy_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CollisionEnergy_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CollisionEnergy_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CollisionEnergy_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Color {
            get {
                return ResourceManager.GetString("ResultAttribute_Color", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Color_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Color_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Color_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Color_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CommonHitCount {
            get {
                return ResourceManager.GetString("ResultAttribute_CommonHitCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundId {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundId", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundId_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundId_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundId_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundId_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundList {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundList", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundName {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundNumber {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundNumber", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundNumber_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundNumber_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundNumber_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundNumber_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ConfirmationStatus {
            get {
                return ResourceManager.GetString("ResultAttribute_ConfirmationStatus", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ConfirmationStatus_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ConfirmationStatus_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ConfirmationStatus_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ConfirmationStatus_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ConfirmationStatusString {
            get {
                return ResourceManager.GetString("ResultAttribute_ConfirmationStatusString", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ConfirmationStatusString_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ConfirmationStatusString_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ConfirmationStatusString_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ConfirmationStatusString_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CorrectedHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_CorrectedHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CorrectedHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CorrectedHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CorrectedHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CorrectedHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Coverage {
            get {
                return ResourceManager.GetString("ResultAttribute_Coverage", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CoveragePercent {
            get {
                return ResourceManager.GetString("ResultAttribute_CoveragePercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CoveragePercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CoveragePercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CoveragePercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CoveragePercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CpdsInGroup {
            get {
                return ResourceManager.GetString("ResultAttribute_CpdsInGroup", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CpdsInGroup_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CpdsInGroup_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CpdsInGroup_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CpdsInGroup_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CrossScore {
            get {
                return ResourceManager.GetString("ResultAttribute_CrossScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARAbundanceAverage {
            get {
                return ResourceManager.GetString("ResultAttribute_DARAbundanceAverage", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARAbundanceAverage_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DARAbundanceAverage_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARAbundanceAverage_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DARAbundanceAverage_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARAreaPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_DARAreaPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARAreaPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DARAreaPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARAreaPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DARAreaPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARBaseLineOffset {
            get {
                return ResourceManager.GetString("ResultAttribute_DARBaseLineOffset", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARBaseLineOffset_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DARBaseLineOffset_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARBaseLineOffset_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DARBaseLineOffset_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARBaseLineSlope {
            get {
                return ResourceManager.GetString("ResultAttribute_DARBaseLineSlope", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARBaseLineSlope_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DARBaseLineSlope_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARBaseLineSlope_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DARBaseLineSlope_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARIsReducedMethodProcessing {
            get {
                return ResourceManager.GetString("ResultAttribute_DARIsReducedMethodProcessing", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARPeakNumber {
            get {
                return ResourceManager.GetString("ResultAttribute_DARPeakNumber", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARPeakNumber_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DARPeakNumber_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARPeakNumber_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DARPeakNumber_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARValue {
            get {
                return ResourceManager.GetString("ResultAttribute_DARValue", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARValue_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DARValue_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DARValue_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DARValue_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DatabaseName {
            get {
                return ResourceManager.GetString("ResultAttribute_DatabaseName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DatabaseVersion {
            get {
                return ResourceManager.GetString("ResultAttribute_DatabaseVersion", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DataFileName {
            get {
                return ResourceManager.GetString("ResultAttribute_DataFileName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DataFileName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DataFileName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DataFileName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DataFileName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DbMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_DbMatchScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DbMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DbMatchScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DeamidatedModifications {
            get {
                return ResourceManager.GetString("ResultAttribute_DeamidatedModifications", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DeamidatedModifications_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DeamidatedModifications_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DeamidatedModifications_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DeamidatedModifications_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DeconvolutedMass {
            get {
                return ResourceManager.GetString("ResultAttribute_DeconvolutedMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DeconvolutedMass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DeconvolutedMass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DeconvolutedMass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DeconvolutedMass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DeconvolutionUncertainty {
            get {
                return ResourceManager.GetString("ResultAttribute_DeconvolutionUncertainty", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DeconvolutionUncertainty_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DeconvolutionUncertainty_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DeconvolutionUncertainty_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DeconvolutionUncertainty_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Description {
            get {
                return ResourceManager.GetString("ResultAttribute_Description", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Description_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Description_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Description_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Description_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Deviation {
            get {
                return ResourceManager.GetString("ResultAttribute_Deviation", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Deviation_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Deviation_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Deviation_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Deviation_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DiffCCS {
            get {
                return ResourceManager.GetString("ResultAttribute_DiffCCS", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DiffCCS_A {
            get {
                return ResourceManager.GetString("ResultAttribute_DiffCCS_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DiffCCS_D {
            get {
                return ResourceManager.GetString("ResultAttribute_DiffCCS_D", resourceCulture);
            }
        }
    }
}
