namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {

        internal static string ResultAttribute_PredictedModifications_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PredictedModifications_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PrimaryBase {
            get {
                return ResourceManager.GetString("ResultAttribute_PrimaryBase", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PrimaryNote {
            get {
                return ResourceManager.GetString("ResultAttribute_PrimaryNote", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonMZ {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonMZ", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonMZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonMZ_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonMZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonMZ_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonName {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonSequence {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonSequence", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonSequence_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonSequence_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonSequence_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonSequence_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonTargetedMZ {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonTargetedMZ", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonTargetedMZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonTargetedMZ_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonTargetedMZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonTargetedMZ_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonZ {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonZ", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonZ_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ProductIonZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonZ_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByADCPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctArea", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByADCPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctArea_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByADCPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctArea_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByADCPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByADCPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByADCPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByEICTICPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctArea", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByEICTICPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctArea_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByEICTICPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctArea_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByEICTICPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByEICTICPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByEICTICPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTICPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctArea", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTICPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctArea_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTICPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctArea_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTICPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTICPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTICPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTWCPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctArea", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTWCPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctArea_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTWCPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctArea_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTWCPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTWCPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByTWCPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVAPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctArea", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVAPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctArea_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVAPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctArea_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVAPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVAPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVAPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVBPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctArea", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVBPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctArea_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVBPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctArea_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVBPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVBPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVBPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVCPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctArea", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVCPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctArea_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVCPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctArea_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVCPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVCPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityByUVCPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityComments {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityComments", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityComments_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityComments_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityComments_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityComments_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityResult {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityResult", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityResult_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityResult_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityResult_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityResult_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityValue {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityValue", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityValue_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityValue_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityValue_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityValue_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QualityBioScore {
            get {
                return ResourceManager.GetString("ResultAttribute_QualityBioScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QualityBioScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_QualityBioScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QualityBioScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_QualityBioScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QualityScore {
            get {
                return ResourceManager.GetString("ResultAttribute_QualityScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QualityScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_QualityScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QualityScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_QualityScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QuantVolume {
            get {
                return ResourceManager.GetString("ResultAttribute_QuantVolume", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QuantVolume_A {
            get {
                return ResourceManager.GetString("ResultAttribute_QuantVolume_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QuantVolume_D {
            get {
                return ResourceManager.GetString("ResultAttribute_QuantVolume_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceCCS {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceCCS", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceCCS_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceCCS_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceCCS_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceCCS_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceIonSpecies {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceIonSpecies", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceMass {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceMassDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceMassDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceMolecularFormula {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceMolecularFormula", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceMz {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceMz", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceRetentionTime {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceRetentionTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceRetentionTimeAvailable {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceRetentionTimeAvailable", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceRetentionTimeAvailable_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceRetentionTimeAvailable_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceRetentionTimeAvailable_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceRetentionTimeAvailable_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RejectionFlag {
            get {
                return ResourceManager.GetString("ResultAttribute_RejectionFlag", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeDifference_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeDifference_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeDifference_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeDifference_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeDifferenceUnits {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeDifferenceUnits", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeGeneratedMassDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeGeneratedMassDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuant {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuant", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuant_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuant_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuant_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuant_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantArea {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantArea", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantArea_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantArea_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantAreaGlycan {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantAreaGlycan", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantAreaGlycan_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantAreaGlycan_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantAreaGlycan_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantAreaGlycan_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantMSArea {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantMSArea", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantMSArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantMSArea_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantMSArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantMSArea_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantMSHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantMSHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantMSHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantMSHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantMSHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantMSHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantVolume {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantVolume", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantVolume_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantVolume_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeQuantVolume_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeQuantVolume_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeReferenceMassDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeReferenceMassDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeVolumePct {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeVolumePct", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeVolumePct_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeVolumePct_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeVolumePct_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeVolumePct_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Resolution {
            get {
                return ResourceManager.GetString("ResultAttribute_Resolution", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndex {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndex", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndex_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndex_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndex_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndex_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndexDiff {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndexDiff", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndexDiff_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndexDiff_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndexDiff_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndexDiff_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndexDiffPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndexDiffPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndexDiffPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndexDiffPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndexDiffPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndexDiffPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndexLib {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndexLib", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndexLib_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndexLib_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionIndexLib_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionIndexLib_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTime {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTime_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTime_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTime_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTime_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTimeDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTimeDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTimeDifference_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTimeDifference_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTimeDifference_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTimeDifference_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReverseScore {
            get {
                return ResourceManager.GetString("ResultAttribute_ReverseScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReverseScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ReverseScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReverseScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ReverseScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RSDMSAreaPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_RSDMSAreaPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RSDMSAreaPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RSDMSAreaPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RSDMSAreaPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RSDMSAreaPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RSDMSHeightPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_RSDMSHeightPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RSDMSHeightPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RSDMSHeightPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RSDMSHeightPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RSDMSHeightPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RSDPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_RSDPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RSDPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RSDPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RSDPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RSDPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RtMatchProbability {
            get {
                return ResourceManager.GetString("ResultAttribute_RtMatchProbability", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RtMatchProbability_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RtMatchProbability_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RtMatchProbability_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RtMatchProbability_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RTRange {
            get {
                return ResourceManager.GetString("ResultAttribute_RTRange", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RTRange_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RTRange_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RTRange_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RTRange_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RTSpan {
            get {
                return ResourceManager.GetString("ResultAttribute_RTSpan", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SaturationWarning {
            get {
                return ResourceManager.GetString("ResultAttribute_SaturationWarning", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SaturationWarning_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SaturationWarning_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SaturationWarning_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SaturationWarning_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ScanType {
            get {
                return ResourceManager.GetString("ResultAttribute_ScanType", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ScanType_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ScanType_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ScanType_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ScanType_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Sequence {
            get {
                return ResourceManager.GetString("ResultAttribute_Sequence", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Sequence_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Sequence_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Sequence_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Sequence_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceCoverage {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceCoverage", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceCoverage_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceCoverage_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceCoverage_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceCoverage_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceEndPosition {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceEndPosition", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceEndPosition_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceEndPosition_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceEndPosition_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceEndPosition_D", resourceCulture);
            }
        }
    }
}
