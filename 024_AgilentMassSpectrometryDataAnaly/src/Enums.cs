/*
 * Declares the enumerations of the data-analysis layer. Most types carry
 * DisplayTextResourceAssemblyAttribute naming a resource set, and most members a
 * DisplayTextResourceAttribute holding a key in that set. Values are implicit from 0 unless given,
 * so the first member declared is normally the default of an unassigned field. Several types are
 * [Flags] with one bit per member, and a few add alias members that reuse an earlier value.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region AlgorithmType, AnalysisMethodLoadOptions, AnnotationCategory, AnnotationSymbol, AnnotationType, AreaSumSliceType, AuditTrailEntryType

    /// <summary>
    /// Values run 0 to 4 in declaration order, so Integration is the default. Inserting a member
    /// shifts the number of every member after it, and anything that stores these as integers would
    /// then read different members.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AlgorithmType
    {
        [DisplayTextResourceAttribute("AlgorithmType_Integration")]
        Integration,

        [DisplayTextResourceAttribute("AlgorithmType_FindCompounds")]
        FindCompounds,

        [DisplayTextResourceAttribute("AlgorithmType_Masslist")]
        Masslist,

        [DisplayTextResourceAttribute("AlgorithmType_FindByFormula")]
        FindByFormula,

        [DisplayTextResourceAttribute("AlgorithmType_UserSpecified")]
        UserSpecified
    }

    /// <summary>
    /// LoadFromWorklist is 0 and therefore the default; LoadFromResults is 1 and UseCurrentlyLoaded
    /// 2.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AnalysisMethodLoadOptions
    {
        [DisplayTextResourceAttribute("AnalysisMethodLoadOptions_LoadFromWorklist")]
        LoadFromWorklist,

        [DisplayTextResourceAttribute("AnalysisMethodLoadOptions_LoadFromResults")]
        LoadFromResults,

        [DisplayTextResourceAttribute("AnalysisMethodLoadOptions_UseCurrentlyLoaded")]
        UseCurrentlyLoaded
    }

    /// <summary>
    /// Text is 0 and the default; Image is 1 and Caliper 2.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AnnotationCategory
    {
        [DisplayTextResourceAttribute("AnnotationCategory_Text")]
        Text,

        [DisplayTextResourceAttribute("AnnotationCategory_Image")]
        Image,

        [DisplayTextResourceAttribute("AnnotationCategory_Caliper")]
        Caliper

    }

    /// <summary>
    /// Six symbols numbered 0 to 5 in declaration order, with Diamond as the default.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AnnotationSymbol
    {
        [DisplayTextResourceAttribute("AnnotationSymbol_Diamond")]
        Diamond,

        [DisplayTextResourceAttribute("AnnotationSymbol_Circle")]
        Circle,

        [DisplayTextResourceAttribute("AnnotationSymbol_TriangleUp")]
        TriangleUp,

        [DisplayTextResourceAttribute("AnnotationSymbol_TriangleDown")]
        TriangleDown,

        [DisplayTextResourceAttribute("AnnotationSymbol_Rectangle")]
        Rectangle,

        [DisplayTextResourceAttribute("AnnotationSymbol_Gaussian")]
        Gaussian
    }

    /// <summary>
    /// Unspecified is declared last and equals 2, so an unassigned AnnotationType is Anchored, not
    /// Unspecified; code that needs an unset marker must assign Unspecified itself.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AnnotationType
    {
        [DisplayTextResourceAttribute("AnnotationType_Anchored")]
        Anchored,

        [DisplayTextResourceAttribute("AnnotationType_Floating")]
        Floating,

        [DisplayTextResourceAttribute("Unspecified")]
        Unspecified

    }

    /// <summary>
    /// Start is 0, StartUseNegativeArea 1 and End 2, so both start variants compare below End.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AreaSumSliceType
    {
        [DisplayTextResourceAttribute("AreaSumSliceType_Start")]
        Start,

        [DisplayTextResourceAttribute("AreaSumSliceType_StartUseNegativeArea")]
        StartUseNegativeArea,

        [DisplayTextResourceAttribute("AreaSumSliceType_End")]
        End
    }

    /// <summary>
    /// AuditTrailEntrySystem is 0 and the default; AuditTrailEntryManual is 1.
    /// </summary>
    public enum AuditTrailEntryType
    {
        [DisplayTextResourceAttribute("AuditTrailEntryType_System")]
        AuditTrailEntrySystem,

        [DisplayTextResourceAttribute("AuditTrailEntryType_Manual")]
        AuditTrailEntryManual
    }

    #endregion

    #region AuditTrailType
    /// <summary>
    /// Four trail kinds numbered 0 to 3, with AuditTrailMethod as the default.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AuditTrailType
    {
        [DisplayTextResourceAttribute("AuditTrailType_Method")]
        AuditTrailMethod,

        [DisplayTextResourceAttribute("AuditTrailType_Results")]
        AuditTrailResults,

        [DisplayTextResourceAttribute("AuditTrailType_Sequence")]
        AuditTrailSequence,

        [DisplayTextResourceAttribute("AuditTrailType_DataDictionary")]
        AuditTrailDataDictionary
    }

    #endregion

    /// <summary>
    /// A three-state option rather than a bool: NotSpecified is 0, True 1 and False 2. A numeric 0
    /// therefore means NotSpecified, and False must not be taken as 0 when converting from a bool.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AutoDetectMassRangeOption
    {
        [DisplayTextResourceAttribute("AutoDetectMassRangeOption_NotSpecified")]
        NotSpecified,

        [DisplayTextResourceAttribute("AutoDetectMassRangeOption_True")]
        True,

        [DisplayTextResourceAttribute("AutoDetectMassRangeOption_False")]
        False
    }

    /// <summary>
    /// Clear, Left and Right take 0, 1 and 2, so each RangeN equals N plus 2: Range1 is 3 and
    /// Range9 is 11.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum BLPickFromRangeType
    {
        [DisplayTextResourceAttribute("BLPickFromRangeType_Clear")]
        Clear,

        [DisplayTextResourceAttribute("BLPickFromRangeType_Left")]
        Left,

        [DisplayTextResourceAttribute("BLPickFromRangeType_Right")]
        Right,

        [DisplayTextResourceAttribute("BLPickFromRangeType_Range1")]
        Range1,

        [DisplayTextResourceAttribute("BLPickFromRangeType_Range2")]
        Range2,

        [DisplayTextResourceAttribute("BLPickFromRangeType_Range3")]
        Range3,

        [DisplayTextResourceAttribute("BLPickFromRangeType_Range4")]
        Range4,

        [DisplayTextResourceAttribute("BLPickFromRangeType_Range5")]
        Range5,

        [DisplayTextResourceAttribute("BLPickFromRangeType_Range6")]
        Range6,

        [DisplayTextResourceAttribute("BLPickFromRangeType_Range7")]
        Range7,

        [DisplayTextResourceAttribute("BLPickFromRangeType_Range8")]
        Range8,

        [DisplayTextResourceAttribute("BLPickFromRangeType_Range9")]
        Range9
    }

    #region BackgroundSourceType, BaselineCorrectionType, BaselinePreferenceType, BuildingBlockType

    /// <summary>
    /// The eight distinct members run from None at 0 to NextPeakDropToGeneralLocalMinimum at 7. The
    /// last three members are aliases with explicit values and add no new numbers.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum BackgroundSourceType
    {

        [DisplayTextResourceAttribute("BackgroundSourceType_None")]
        None,

        [DisplayTextResourceAttribute("BackgroundSourceType_DesignatedBackgroundSpectrum")]
        DesignatedBackgroundSpectrum,

        [DisplayTextResourceAttribute("BackgroundSourceType_PeakStart")]
        PeakStart,

        [DisplayTextResourceAttribute("BackgroundSourceType_PeakEnd")]
        PeakEnd,

        [DisplayTextResourceAttribute("BackgroundSourceType_PeakStartAndEnd")]
        PeakStartAndEnd,

        [DisplayTextResourceAttribute("BackgroundSourceType_DesignatedTimeRange")]
        DesignatedTimeRange,

        // Names the Qual data-access fragment (023) uses for the peak-spectrum background.
        [DisplayTextResourceAttribute("BackgroundSourceType_PreviousPeakDropToGeneralLocalMinimum")]
        PreviousPeakDropToGeneralLocalMinimum,

        [DisplayTextResourceAttribute("BackgroundSourceType_NextPeakDropToGeneralLocalMinimum")]
        NextPeakDropToGeneralLocalMinimum,

        /// <summary>
        /// DesignatedSpectrum equals 1 and uses the same key as DesignatedBackgroundSpectrum, so
        /// the two names are one value. ToString on 1 may yield either name, and Enum.GetValues
        /// lists 1 twice.
        /// </summary>
        [DisplayTextResourceAttribute("BackgroundSourceType_DesignatedBackgroundSpectrum")]
        DesignatedSpectrum = DesignatedBackgroundSpectrum,

        /// <summary>
        /// Alias of DesignatedTimeRange, with value 5.
        /// </summary>
        [DisplayTextResourceAttribute("BackgroundSourceType_DesignatedTimeRange")]
        DesignatedMinMaxTimeRange = DesignatedTimeRange,

        /// <summary>
        /// Alias of PeakStartAndEnd, with value 4. A member appended after this without an explicit
        /// value would take 5, the next number after AroundPeak, and collide with
        /// DesignatedTimeRange.
        /// </summary>
        [DisplayTextResourceAttribute("BackgroundSourceType_PeakStartAndEnd")]
        AroundPeak = PeakStartAndEnd
    }

    /// <summary>
    /// Classical is 0 and the default; NoPenetration is 1 and Advanced 2.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum BaselineCorrectionType
    {
        [DisplayTextResourceAttribute("BaselineCorrectionType_Classical")]
        Classical,

        [DisplayTextResourceAttribute("BaselineCorrectionType_NoPenetration")]
        NoPenetration,

        [DisplayTextResourceAttribute("BaselineCorrectionType_Advanced")]
        Advanced

    }

    /// <summary>
    /// Values are explicit and out of declaration order: Tangent is listed first but is 1, while
    /// BaselineDrop is 0, so an unassigned field holds BaselineDrop.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum BaselinePreferenceType
    {
        [DisplayTextResourceAttribute("BaselinePreferenceType_Tangent")]
        Tangent = 1,
        [DisplayTextResourceAttribute("BaselinePreferenceType_BaselineDrop")]
        BaselineDrop = 0,
        // Names the data-analysis module uses (its INI codes: 0 back to the baseline, 1 down by tangent).
        TangentLine = Tangent, BLINE_BACK = BaselineDrop, BLINE_DOWN = Tangent
    }

    /// <summary>
    /// Nucleoside is 0 and the default; Fragment is 1 and Linker 2.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum BuildingBlockType
    {
        [DisplayTextResourceAttribute("BuildingBlockType_Nucleoside")]
        Nucleoside,

        [DisplayTextResourceAttribute("BuildingBlockType_Fragment")]
        Fragment,

        [DisplayTextResourceAttribute("BuildingBlockType_Linker")]
        Linker
    }

    #endregion

    #region CaliperMeasureMode, CaliperType, CheckMarkStatus, ChromXUnitType, ClosestType

    /// <summary>
    /// PointToPoint is 0 and the default; PeakToPeak is 1.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CaliperMeasureMode
    {

        [DisplayTextResourceAttribute("CaliperMeasureMode_PointToPoint")]
        PointToPoint,

        [DisplayTextResourceAttribute("CaliperMeasureMode_PeakToPeak")]
        PeakToPeak
    }

    /// <summary>
    /// DeltaMass is 0 and the default; AminoAcid is 1 and Modification 2.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CaliperType
    {
        [DisplayTextResourceAttribute("CaliperType_DeltaMass")]
        DeltaMass,

        [DisplayTextResourceAttribute("CaliperType_AminoAcid")]
        AminoAcid,

        [DisplayTextResourceAttribute("CaliperType_Modification")]
        Modification
    }

    /// <summary>
    /// None is 0 and the default, Checked is 1 and Unchecked 2, so a zeroed value reads as no check
    /// mark at all rather than as unchecked.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CheckMarkStatus
    {
        [DisplayTextResourceAttribute("CheckMarkStatus_None")]
        None,

        [DisplayTextResourceAttribute("CheckMarkStatus_Checked")]
        Checked,

        [DisplayTextResourceAttribute("CheckMarkStatus_Unchecked")]
        Unchecked
    }

    /// <summary>
    /// Minutes is 0 and the default; Seconds is 1 and ScanNumbers 2.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ChromXUnitType
    {
        [DisplayTextResourceAttribute("ChromXUnitType_Minutes")]
        Minutes,

        [DisplayTextResourceAttribute("ChromXUnitType_Seconds")]
        Seconds,

        [DisplayTextResourceAttribute("ChromXUnitType_ScanNumbers")]
        ScanNumbers
    }


    /// <summary>
    /// Closest is 0 and the default; ClosestNotGreater is 1 and ClosestNotLess 2.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ClosestType
    {
        [DisplayTextResourceAttribute("ClosestType_Closest")]
        Closest,

        [DisplayTextResourceAttribute("ClosestType_ClosestNotGreater")]
        ClosestNotGreater,

        [DisplayTextResourceAttribute("ClosestType_ClosestNotLess")]
        ClosestNotLess,

        /// <summary>Short names of the same three: nearest, less or equal, greater or equal.</summary>
        NE = Closest,
        /// <summary>
        /// LE is 1 and GE is 2. Like NE, these aliases have no resource key, and ToString on a
        /// shared value may return either name.
        /// </summary>
        LE = ClosestNotGreater,
        GE = ClosestNotLess
    }

    #endregion

    /// <summary>
    /// Values are explicit but are not distinct bits, and the type has no [Flags], so each value
    /// names one clipboard format. OR-ing the two gives 1, which is indistinguishable from
    /// MH_QUAL_CHROMATOGRAM_XML alone.
    /// </summary>
    public enum ClipboardDataFlag
    {
        MH_QUAL_SPECTRA_XML = 0,
        MH_QUAL_CHROMATOGRAM_XML = 1,
    }


    #region ConflictResolution, ContentToInclude

    /// <summary>
    /// DoNotAdd is 0, so an unassigned choice adds nothing; Duplicate is 1 and Replace 2.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ConflictResolution
    {
        [DisplayTextResourceAttribute("ConflictResolution_DoNotAdd")]
        DoNotAdd,

        [DisplayTextResourceAttribute("ConflictResolution_Duplicate")]
        Duplicate,

        [DisplayTextResourceAttribute("ConflictResolution_Replace")]
        Replace
    }

    /// <summary>
    /// HighlightedResults is 0 and the default; VisibleResults, declared last, is 3.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ContentToInclude
    {
        [DisplayTextResourceAttribute("ContentToInclude_HighlightedResults")]
        HighlightedResults,

        [DisplayTextResourceAttribute("ContentToInclude_AllResults")]
        AllResults,

        [DisplayTextResourceAttribute("ContentToInclude_EntireDataFile")]
        EntireDataFile,

        [DisplayTextResourceAttribute("ContentToInclude_VisibleResults")]
        VisibleResults
    }


    #endregion

    /// <summary>
    /// Each location is a single bit, so several can be combined: Peak | Plot is 4 + 64 = 68.
    /// Unspecified is 0, so HasFlag(Unspecified) is true for every value; test for it with ==
    /// instead.
    /// </summary>
    [Flags]
    public enum ContextMenuLocation
    {
        Unspecified = 0,
        PlotTitle = 1,
        Anchored = 2,
        Peak = 4,
        Background = 8,
        Node = 16,
        ColumnHeader = 32,
        Plot = 64,
        ColumnRow = 128,
        Legend = 256,
    }


    #region ConversionSupport, CpdDataObjectType, CpdDbSearchFields, CpdGroupFilterMode, CpdGroupFrequencyFilterMode

    /// <summary>
    /// None is 0 and the default; PrecisionOnly is 1 and UnitsAndPrecision 2.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ConversionSupport
    {
        [DisplayTextResourceAttribute("ConversionSupport_None")]
        None,

        [DisplayTextResourceAttribute("ConversionSupport_PrecisionOnly")]
        PrecisionOnly,

        [DisplayTextResourceAttribute("ConversionSupport_UnitsAndPrecision")]
        UnitsAndPrecision
    }

    /// <summary>
    /// One bit per object type, from 1 (bit 0) to 65536 (bit 16). For example, MsSpectrum |
    /// MsChromatogram is 1 + 4 = 5, all seventeen bits together make 131071, and the next free bit
    /// is 131072.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdDataObjectType
    {

        [DisplayTextResourceAttribute("CpdDataObjectType_None")]
        None = 0,

        [DisplayTextResourceAttribute("CpdDataObjectType_MsSpectrum")]
        MsSpectrum = 1,

        [DisplayTextResourceAttribute("CpdDataObjectType_MsMsSpectrum")]
        MsMsSpectrum = 2,

        [DisplayTextResourceAttribute("CpdDataObjectType_MsChromatogram")]
        MsChromatogram = 4,

        [DisplayTextResourceAttribute("CpdDataObjectType_MsMsChromatogram")]
        MsMsChromatogram = 8,

        [DisplayTextResourceAttribute("CpdDataObjectType_MFECpdChromatogram")]
        MFECpdChromatogram = 16,

        [DisplayTextResourceAttribute("CpdDataObjectType_MFESpectrum")]
        MFESpectrum = 32,

        [DisplayTextResourceAttribute("CpdDataObjectType_ChromDeconvSpectrum")]
        ChromDeconvSpectrum = 64,

        [DisplayTextResourceAttribute("CpdDataObjectType_ChromDeconvCpdChromatogram")]
        ChromDeconvCpdChromatogram = 128,

        [DisplayTextResourceAttribute("CpdDataObjectType_MsMsSpectrumPerCE")]
        MsMsSpectrumPerCE = 256,

        [DisplayTextResourceAttribute("CpdDataObjectType_CleanedSpectrum")]
        CleanedSpectrum = 512,

        [DisplayTextResourceAttribute("CpdDataObjectType_AvgMsMsSpectrum")]
        AvgMsMsSpectrum = 1024,

        [DisplayTextResourceAttribute("CpdDataObjectType_TofMassSpectrum")]
        TofMassSpectrum = 2048,

        [DisplayTextResourceAttribute("CpdDataObjectType_HighEnergySpectrum")]
        HighEnergySpectrum = 4096,

        [DisplayTextResourceAttribute("CpdDataObjectType_FragmentIonChromatogram")]
        FragmentIonChromatogram = 8192,

        [DisplayTextResourceAttribute("CpdDataObjectType_CleanedHighEnergySpectrum")]
        CleanedHighEnergySpectrum = 16384,   // apply for All, Average, Composite, Specified (but not Peak List)

        [DisplayTextResourceAttribute("CpdDataObjectType_PrismCpdDeconvSpectrum")]
        PrismCpdDeconvSpectrum = 32768,

        // added to work with old FBI algorithm
        [DisplayTextResourceAttribute("CpdDataObjectType_FbICpdChromatogram")]
        FbICpdChromatogram = 65536
    }

    /// <summary>
    /// One bit per searchable field, so MolecularFormula | RetentionTime is 1 + 4 = 5. Required and
    /// optional retention time (4, 8) and CCS (16, 32) are separate bits, and nothing in the type
    /// stops both of a pair being set.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdDbSearchFields
    {
        [DisplayTextResourceAttribute("CpdDbSearchFields_None")]
        None = 0,

        [DisplayTextResourceAttribute("CpdDbSearchFields_MolecularFormula")]
        MolecularFormula = 1,

        [DisplayTextResourceAttribute("CpdDbSearchFields_Mass")]
        Mass = 2,

        [DisplayTextResourceAttribute("CpdDbSearchFields_RetentionTime")]
        RetentionTime = 4,

        [DisplayTextResourceAttribute("CpdDbSearchFields_OptionalRetentionTime")]
        OptionalRetentionTime = 8,

        [DisplayTextResourceAttribute("CpdDbSearchFields_CCS")]
        CCS = 16,

        [DisplayTextResourceAttribute("CpdDbSearchFields_OptionalCCS")]
        OptionalCCS = 32
    }

    /// <summary>
    /// Unspecified is 0 and the default; AllSamples is 1, SamplesInOneGroup 2 and
    /// SamplesInEachGroup 3.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdGroupFilterMode
    {
        [DisplayTextResourceAttribute("CpdGroupFilterMode_Unspecified")]
        Unspecified,

        [DisplayTextResourceAttribute("CpdGroupFilterMode_AllSamples")]
        AllSamples,

        [DisplayTextResourceAttribute("CpdGroupFilterMode_SamplesInOneGroup")]
        SamplesInOneGroup,

        [DisplayTextResourceAttribute("CpdGroupFilterMode_SamplesInEachGroup")]
        SamplesInEachGroup
    }

    /// <summary>
    /// Unspecified is 0 and the default; NumberOfFiles is 1 and PctOfFiles 2.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdGroupFrequencyFilterMode
    {
        [DisplayTextResourceAttribute("CpdGroupFrequencyFilterMode_Unspecified")]
        Unspecified,

        [DisplayTextResourceAttribute("CpdGroupFrequencyFilterMode_NumberOfFiles")]
        NumberOfFiles,

        [DisplayTextResourceAttribute("CpdGroupFrequencyFilterMode_PctOfFiles")]
        PctOfFiles
    }

    #endregion

    #region CpdMiningAlgorithm, CpdSpectralTypes

    /// <summary>
    /// Twenty algorithms are numbered implicitly from Unspecified at 0 to FindOligoByMsMsFragments
    /// at 19, so FindByAMDIS is 8 and FindByMRM 10. A member inserted anywhere but the end
    /// renumbers every member after it.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdMiningAlgorithm
    {
        [DisplayTextResourceAttribute("CpdMiningAlgorithm_Unspecified")]
        Unspecified,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByMolecularFeature")]
        FindByMolecularFeature,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByFormula")]
        FindByFormula,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByAutoMsMs")]
        FindByAutoMsMs,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByTargetedMsMs")]
        FindByTargetedMsMs,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_ProteinDeconvolution")]
        ProteinDeconvolution,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByInfusionMolecularFeature")] // a value that is independant of FB or MFE
        FindByInfusionMolecularFeature,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByProteinMolecularFeature")] //this is actually a product of FB
        FindByProteinMolecularFeature,

        // Compound Finding Based on AMDIS Algorithm
        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByAMDIS")]
        FindByAMDIS,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByManualSelection")]
        FindByManualSelection,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByMRM")]
        FindByMRM,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByMaxEntropy")]
        FindByMaxEntropy,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByIntegration")]
        FindByIntegration,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindBySpectrum")]
        FindBySpectrum,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByFragment")]
        FindByFragment,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_AutoSelectCpdMining")]
        AutoSelectCpdMining,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByIsotopologue")]
        FindByIsotopologue,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByPRISM")]
        FindByPRISM,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByPeptideFeature")]
        FindByPeptideFeature,

        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindOligoByMsMsFragments")]
        FindOligoByMsMsFragments
    }

    /// <summary>
    /// The bits are MS 1, MSMS 2 and IonSet 4, so MS | MSMS is 3 and all three together make 7;
    /// Unspecified is 0.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdSpectralTypes
    {
        [DisplayTextResourceAttribute("CpdSpectralTypes_Unspecified")]
        Unspecified = 0,
        [DisplayTextResourceAttribute("NitrogenRule_None")]
        MS = 1,
        [DisplayTextResourceAttribute("NitrogenRule_None")]
        MSMS = 2,
        [DisplayTextResourceAttribute("NitrogenRule_None")]
        IonSet = 4
    }
    #endregion

}
