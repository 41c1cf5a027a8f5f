namespace Agilent.MassSpectrometry.DataAnalysis {
    
    internal partial class Resources {
        
        internal static string MSScanType_Unspecified_A {
            get {
                return ResourceManager.GetString("MSScanType_Unspecified_A", resourceCulture);
            }
        }
        
        internal static string MSStorageMode_Mixed {
            get {
                return ResourceManager.GetString("MSStorageMode_Mixed", resourceCulture);
            }
        }
        
        internal static string MSStorageMode_PeakDetectedSpectrum {
            get {
                return ResourceManager.GetString("MSStorageMode_PeakDetectedSpectrum", resourceCulture);
            }
        }
        
        internal static string MSStorageMode_ProfileSpectrum {
            get {
                return ResourceManager.GetString("MSStorageMode_ProfileSpectrum", resourceCulture);
            }
        }
        
        internal static string MSStorageMode_Unspecified {
            get {
                return ResourceManager.GetString("MSStorageMode_Unspecified", resourceCulture);
            }
        }
        
        internal static string MultipleLibrarySearchType_All {
            get {
                return ResourceManager.GetString("MultipleLibrarySearchType_All", resourceCulture);
            }
        }
        
        internal static string MultipleLibrarySearchType_StopWhenFound {
            get {
                return ResourceManager.GetString("MultipleLibrarySearchType_StopWhenFound", resourceCulture);
            }
        }
        
        internal static string MzDeltaUnits_AMU {
            get {
                return ResourceManager.GetString("MzDeltaUnits_AMU", resourceCulture);
            }
        }
        
        internal static string MzDeltaUnits_Percent {
            get {
                return ResourceManager.GetString("MzDeltaUnits_Percent", resourceCulture);
            }
        }
        
        internal static string MzDeltaUnits_PPM {
            get {
                return ResourceManager.GetString("MzDeltaUnits_PPM", resourceCulture);
            }
        }
        
        internal static string MzOperatingRange_ChromatogramRange {
            get {
                return ResourceManager.GetString("MzOperatingRange_ChromatogramRange", resourceCulture);
            }
        }
        
        internal static string MzOperatingRange_None {
            get {
                return ResourceManager.GetString("MzOperatingRange_None", resourceCulture);
            }
        }
        
        internal static string MzOperatingRange_SpecificRange {
            get {
                return ResourceManager.GetString("MzOperatingRange_SpecificRange", resourceCulture);
            }
        }
        
        internal static string Name_Parameter_Cannot_Be_Null_Or_Empty {
            get {
                return ResourceManager.GetString("Name_Parameter_Cannot_Be_Null_Or_Empty", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_EvenElectron {
            get {
                return ResourceManager.GetString("NitrogenRule_EvenElectron", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_EvenElectron_A {
            get {
                return ResourceManager.GetString("NitrogenRule_EvenElectron_A", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_EvenElectron_N {
            get {
                return ResourceManager.GetString("NitrogenRule_EvenElectron_N", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_None {
            get {
                return ResourceManager.GetString("NitrogenRule_None", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_None_A {
            get {
                return ResourceManager.GetString("NitrogenRule_None_A", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_None_N {
            get {
                return ResourceManager.GetString("NitrogenRule_None_N", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_OddElectron {
            get {
                return ResourceManager.GetString("NitrogenRule_OddElectron", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_OddElectron_A {
            get {
                return ResourceManager.GetString("NitrogenRule_OddElectron_A", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_OddElectron_N {
            get {
                return ResourceManager.GetString("NitrogenRule_OddElectron_N", resourceCulture);
            }
        }
        
        internal static string NoiseType_ASTM {
            get {
                return ResourceManager.GetString("NoiseType_ASTM", resourceCulture);
            }
        }
        
        internal static string NoiseType_AutoRMS {
            get {
                return ResourceManager.GetString("NoiseType_AutoRMS", resourceCulture);
            }
        }
        
        internal static string NoiseType_PeakToPeak {
            get {
                return ResourceManager.GetString("NoiseType_PeakToPeak", resourceCulture);
            }
        }
        
        internal static string NoiseType_PeakToPeakDrift {
            get {
                return ResourceManager.GetString("NoiseType_PeakToPeakDrift", resourceCulture);
            }
        }
        
        internal static string NoiseType_RMS {
            get {
                return ResourceManager.GetString("NoiseType_RMS", resourceCulture);
            }
        }
        
        internal static string NormalizationModes_All {
            get {
                return ResourceManager.GetString("NormalizationModes_All", resourceCulture);
            }
        }
        
        internal static string NormalizationModes_Each {
            get {
                return ResourceManager.GetString("NormalizationModes_Each", resourceCulture);
            }
        }
        
        internal static string NormalizationModes_None {
            get {
                return ResourceManager.GetString("NormalizationModes_None", resourceCulture);
            }
        }
        
        internal static string ObservedIonType_ConfirmedFragIon_AllIons {
            get {
                return ResourceManager.GetString("ObservedIonType_ConfirmedFragIon_AllIons", resourceCulture);
            }
        }
        
        internal static string ObservedIonType_FragmentIon {
            get {
                return ResourceManager.GetString("ObservedIonType_FragmentIon", resourceCulture);
            }
        }
        
        internal static string ObservedIonType_MolecularIon {
            get {
                return ResourceManager.GetString("ObservedIonType_MolecularIon", resourceCulture);
            }
        }
        
        internal static string ObservedIonType_TargetedFragIon_AllIons {
            get {
                return ResourceManager.GetString("ObservedIonType_TargetedFragIon_AllIons", resourceCulture);
            }
        }
        
        internal static string ObservedIonType_Unknown {
            get {
                return ResourceManager.GetString("ObservedIonType_Unknown", resourceCulture);
            }
        }
        
        internal static string Orientation_Rotate {
            get {
                return ResourceManager.GetString("Orientation_Rotate", resourceCulture);
            }
        }
        
        internal static string Orientation_Rotate_45 {
            get {
                return ResourceManager.GetString("Orientation_Rotate_45", resourceCulture);
            }
        }
        
        internal static string Orientation_Rotate_45N {
            get {
                return ResourceManager.GetString("Orientation_Rotate_45N", resourceCulture);
            }
        }
        
        internal static string Orientation_Rotate_90 {
            get {
                return ResourceManager.GetString("Orientation_Rotate_90", resourceCulture);
            }
        }
        
        internal static string Orientation_Rotate_90N {
            get {
                return ResourceManager.GetString("Orientation_Rotate_90N", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ApexIndex {
            get {
                return ResourceManager.GetString("PeakAttribute_ApexIndex", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ApexIndex_A {
            get {
                return ResourceManager.GetString("PeakAttribute_ApexIndex_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ApexIndex_D {
            get {
                return ResourceManager.GetString("PeakAttribute_ApexIndex_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ApexIndex_N {
            get {
                return ResourceManager.GetString("PeakAttribute_ApexIndex_N", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Area {
            get {
                return ResourceManager.GetString("PeakAttribute_Area", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Area_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Area_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaPercent {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaPercent", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaPercent_A {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaPercent_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaPercent_D {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaPercent_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaSumPercent {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaSumPercent", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaSumPercent_A {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaSumPercent_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaSumPercent_D {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaSumPercent_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1End {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1End", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1End_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1End_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1End_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1End_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1Start {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1Start", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1Start_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1Start_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1Start_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1Start_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2End {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2End", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2End_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2End_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2End_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2End_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2Start {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2Start", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2Start_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2Start_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2Start_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2Start_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_BaselineAtCenterX {
            get {
                return ResourceManager.GetString("PeakAttribute_BaselineAtCenterX", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_BaselineAtCenterX_A {
            get {
                return ResourceManager.GetString("PeakAttribute_BaselineAtCenterX_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_BaselineAtCenterX_D {
            get {
                return ResourceManager.GetString("PeakAttribute_BaselineAtCenterX_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_BasePeakMass {
            get {
                return ResourceManager.GetString("PeakAttribute_BasePeakMass", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_BasePeakMass_D {
            get {
                return ResourceManager.GetString("PeakAttribute_BasePeakMass_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterFlags {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterFlags", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterFlags_D {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterFlags_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_A_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_A_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_A_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_A_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_D_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_D_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_D_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_D_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_N_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_N_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_N_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_N_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY_A_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY_A_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY_A_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY_A_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY_D {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY_N_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY_N_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY_N_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY_N_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ChargeState {
            get {
                return ResourceManager.GetString("PeakAttribute_ChargeState", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ChargeState_A {
            get {
                return ResourceManager.GetString("PeakAttribute_ChargeState_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ChargeState_D {
            get {
                return ResourceManager.GetString("PeakAttribute_ChargeState_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Color {
            get {
                return ResourceManager.GetString("PeakAttribute_Color", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Color_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Color_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndBaselineY {
            get {
                return ResourceManager.GetString("PeakAttribute_EndBaselineY", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndBaselineY_A {
            get {
                return ResourceManager.GetString("PeakAttribute_EndBaselineY_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndBaselineY_D {
            get {
                return ResourceManager.GetString("PeakAttribute_EndBaselineY_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndFlags {
            get {
                return ResourceManager.GetString("PeakAttribute_EndFlags", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndFlags_D {
            get {
                return ResourceManager.GetString("PeakAttribute_EndFlags_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndIndex {
            get {
                return ResourceManager.GetString("PeakAttribute_EndIndex", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndIndex_A {
            get {
                return ResourceManager.GetString("PeakAttribute_EndIndex_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndIndex_D {
            get {
                return ResourceManager.GetString("PeakAttribute_EndIndex_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndIndex_N {
            get {
                return ResourceManager.GetString("PeakAttribute_EndIndex_N", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndX {
            get {
                return ResourceManager.GetString("PeakAttribute_EndX", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndX_A {
            get {
                return ResourceManager.GetString("PeakAttribute_EndX_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndX_D {
            get {
                return ResourceManager.GetString("PeakAttribute_EndX_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndY {
            get {
                return ResourceManager.GetString("PeakAttribute_EndY", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndY_A {
            get {
                return ResourceManager.GetString("PeakAttribute_EndY_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndY_D {
            get {
                return ResourceManager.GetString("PeakAttribute_EndY_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Height {
            get {
                return ResourceManager.GetString("PeakAttribute_Height", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Height_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Height_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Height_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Height_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_HeightPercent {
            get {
                return ResourceManager.GetString("PeakAttribute_HeightPercent", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_HeightPercent_A {
            get {
                return ResourceManager.GetString("PeakAttribute_HeightPercent_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_HeightPercent_D {
            get {
                return ResourceManager.GetString("PeakAttribute_HeightPercent_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MaxMergeHeight {
            get {
                return ResourceManager.GetString("PeakAttribute_MaxMergeHeight", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MaxMergeHeight_A {
            get {
                return ResourceManager.GetString("PeakAttribute_MaxMergeHeight_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MaxMergeHeight_D {
            get {
                return ResourceManager.GetString("PeakAttribute_MaxMergeHeight_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MergedPeakCount {
            get {
                return ResourceManager.GetString("PeakAttribute_MergedPeakCount", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MergedPeakCount_A {
            get {
                return ResourceManager.GetString("PeakAttribute_MergedPeakCount_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MergedPeakCount_D {
            get {
                return ResourceManager.GetString("PeakAttribute_MergedPeakCount_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MfApexIndex {
            get {
                return ResourceManager.GetString("PeakAttribute_MfApexIndex", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MfApexIndex_D {
            get {
                return ResourceManager.GetString("PeakAttribute_MfApexIndex_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Name {
            get {
                return ResourceManager.GetString("PeakAttribute_Name", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Name_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Name_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_None {
            get {
                return ResourceManager.GetString("PeakAttribute_None", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_NormalizedHeightPct {
            get {
                return ResourceManager.GetString("PeakAttribute_NormalizedHeightPct", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_NormalizedHeightPct_A {
            get {
                return ResourceManager.GetString("PeakAttribute_NormalizedHeightPct_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_NormalizedHeightPct_D {
            get {
                return ResourceManager.GetString("PeakAttribute_NormalizedHeightPct_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakErrorFlags {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakErrorFlags", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakErrorFlags_D {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakErrorFlags_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakNumber {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakNumber", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakNumber_A {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakNumber_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakNumber_D {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakNumber_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakQuality {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakQuality", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakQuality_D {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakQuality_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakStatus {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakStatus", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakStatus_A {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakStatus_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakStatus_D_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakStatus_D_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakStatus_D_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakStatus_D_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Resolution {
            get {
                return ResourceManager.GetString("PeakAttribute_Resolution", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Resolution_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Resolution_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Resolution_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Resolution_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_SignalToNoise {
            get {
                return ResourceManager.GetString("PeakAttribute_SignalToNoise", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_SignalToNoise_A {
            get {
                return ResourceManager.GetString("PeakAttribute_SignalToNoise_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_SignalToNoise_D {
            get {
                return ResourceManager.GetString("PeakAttribute_SignalToNoise_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_SourceName {
            get {
                return ResourceManager.GetString("PeakAttribute_SourceName", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_SourceName_D {
            get {
                return ResourceManager.GetString("PeakAttribute_SourceName_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartBaselineY {
            get {
                return ResourceManager.GetString("PeakAttribute_StartBaselineY", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartBaselineY_A {
            get {
                return ResourceManager.GetString("PeakAttribute_StartBaselineY_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartBaselineY_D {
            get {
                return ResourceManager.GetString("PeakAttribute_StartBaselineY_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartFlags {
            get {
                return ResourceManager.GetString("PeakAttribute_StartFlags", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartFlags_D {
            get {
                return ResourceManager.GetString("PeakAttribute_StartFlags_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartIndex {
            get {
                return ResourceManager.GetString("PeakAttribute_StartIndex", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartIndex_A {
            get {
                return ResourceManager.GetString("PeakAttribute_StartIndex_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartIndex_D {
            get {
                return ResourceManager.GetString("PeakAttribute_StartIndex_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartIndex_N {
            get {
                return ResourceManager.GetString("PeakAttribute_StartIndex_N", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartX {
            get {
                return ResourceManager.GetString("PeakAttribute_StartX", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartX_A {
            get {
                return ResourceManager.GetString("PeakAttribute_StartX_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartX_D {
            get {
                return ResourceManager.GetString("PeakAttribute_StartX_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartY {
            get {
                return ResourceManager.GetString("PeakAttribute_StartY", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartY_A {
            get {
                return ResourceManager.GetString("PeakAttribute_StartY_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartY_D {
            get {
                return ResourceManager.GetString("PeakAttribute_StartY_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Symmetry {
            get {
                return ResourceManager.GetString("PeakAttribute_Symmetry", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Symmetry_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Symmetry_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Width {
            get {
                return ResourceManager.GetString("PeakAttribute_Width", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Width_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Width_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Width_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Width_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_WidthAtHeightPct {
            get {
                return ResourceManager.GetString("PeakAttribute_WidthAtHeightPct", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_WidthAtHeightPct_A {
            get {
                return ResourceManager.GetString("PeakAttribute_WidthAtHeightPct_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_WidthAtHeightPct_D {
            get {
                return ResourceManager.GetString("PeakAttribute_WidthAtHeightPct_D", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_AreaProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_AreaProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_BaselineProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_BaselineProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_HeightProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_HeightProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_InterferenceProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_InterferenceProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_MergeProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_MergeProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_NoProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_NoProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_SeriousProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_SeriousProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_Spiky {
            get {
                return ResourceManager.GetString("PeakErrorFlags_Spiky", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_SymmetryProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_SymmetryProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_ThresholdedDataProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_ThresholdedDataProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_WidthProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_WidthProblem", resourceCulture);
            }
        }
        
        internal static string PeakFillStyle_None {
            get {
                return ResourceManager.GetString("PeakFillStyle_None", resourceCulture);
            }
        }
        
        internal static string PeakFillStyle_Solid {
            get {
                return ResourceManager.GetString("PeakFillStyle_Solid", resourceCulture);
            }
        }
        
        internal static string PeakFillStyle_Translucent {
            get {
                return ResourceManager.GetString("PeakFillStyle_Translucent", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_DisplayThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_DisplayThreshold", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_MaximumCount {
            get {
                return ResourceManager.GetString("PeakFilterType_MaximumCount", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakArea {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakArea", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakAreaAbsThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakAreaAbsThreshold", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakAreaPctThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakAreaPctThreshold", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakHeight {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakHeight", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakHeightAbsThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakHeightAbsThreshold", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakHeightPctThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakHeightPctThreshold", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_SignalToNoiseThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_SignalToNoiseThreshold", resourceCulture);
            }
        }
    }
}
