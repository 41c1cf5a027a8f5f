/*
 * Declares the option enumerations for quantitative analysis settings: m/z tolerance units,
 * compound roles, bracketing and calibration choices, compound math, integrators, peak selection,
 * and the pharmacopoeia variants of plate, resolution and capacity-factor calculations. Every enum
 * except MzCollisionResolutionStrategy carries a DisplayTextResourceAssemblyAttribute naming the
 * Properties.Resources table. Their members carry DisplayTextResource keys into that table, so a
 * member's shown text comes from its key rather than from its name. Only the aliases set an
 * explicit number, so every other member's value is its position counted from zero.
 */
using System.Xml.Serialization;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Thomsons is 0, PPM is 1 and Percent is 2. Any code that stores or casts these integers
    /// depends on that order, so a new unit belongs at the end.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum MZDeltaUnits
    {
        [DisplayTextResource("MZDeltaUnits_Thomsons")]
        Thomsons,
        [DisplayTextResource("MZDeltaUnits_PPM")]
        PPM,
        [DisplayTextResource("MZDeltaUnits_Percent")]
        Percent
    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum CompoundType
    {
        [DisplayTextResource("CompoundType_Target")]
        Target,
        [DisplayTextResource("CompoundType_ISTD")]
        ISTD,
        [DisplayTextResource("CompoundType_Surrogate")]
        Surrogate,
        [DisplayTextResource("CompoundType_Matrix_Spike")]
        MatrixSpike
    }

    /// <summary>
    /// NotSupported comes after StandardAddition with value 4. Unlike the four choices above it, it
    /// has no display-text key.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum BracketingType
    {
        [DisplayTextResource("BracketingType_None")]
        None,
        [DisplayTextResource("BracketingType_Overlapped")]
        Overlapped,
        [DisplayTextResource("BracketingType_SampleGroup")]
        SampleGroup,
        [DisplayTextResource("BracketingType_StandardAddition")]
        StandardAddition,
        // used internally only (GridConfigBase leaves it out of the bracketing choices)
        NotSupported

    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum CalibrationMode
    {
        [DisplayTextResource("CalibrationMode_Average")]
        Average,
        [DisplayTextResource("CalibrationMode_Replace")]
        Replace,
        [DisplayTextResource("CalibrationMode_NoUpdate")]
        NoUpdate
    }

    /// <summary>
    /// HighOnly is 0, LowOnly is 1 and HighLow is 2. The combined option is its own value, not a
    /// bitwise union of the other two.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum CalibrationRangeFilter
    {
        [DisplayTextResource("CalibrationRangeFilter_HighOnly")]
        HighOnly,
        [DisplayTextResource("CalibrationRangeFilter_LowOnly")]
        LowOnly,
        [DisplayTextResource("CalibrationRangeFilter_HighLow")]
        HighLow
    }

    /// <summary>
    /// The five calibration types are numbered 0 to 4, from Method through ZeroStandard.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum CalibrationType
    {
        [DisplayTextResource("CalibrationType_Method")]
        Method,
        [DisplayTextResource("CalibrationType_Calibration")]
        Calibration,
        [DisplayTextResource("CalibrationType_QC")]
        QC,
        [DisplayTextResource("CalibrationType_CC")]
        CC,
        [DisplayTextResource("CalibrationType_ZeroStandard")]
        ZeroStandard
    }

    /// <summary>
    /// Unknown is an alias that shares value 0 with None, so it adds no fifth state. Parsing either
    /// name gives the same value, and turning 0 back into a name is not guaranteed to give Unknown.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum ChromatographyType
    {
        [DisplayTextResource("ChromatographyType_None")]
        None,
        [DisplayTextResource("ChromatographyType_LC")]
        LC,
        [DisplayTextResource("ChromatographyType_GC")]
        GC,
        [DisplayTextResource("ChromatographyType_CE")]
        CE,
        // Names the Quant MS data access (027) uses.
        Unknown = None,
    }

    /// <summary>
    /// The seven members run from ResponseSum = 0 to TPHResponseSubtraction = 6.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum CompoundMath
    {
        [DisplayTextResource("CompoundMath_ResponseSum")]
        ResponseSum,
        [DisplayTextResource("CompoundMath_ResponseAverage")]
        ResponseAverage,
        [DisplayTextResource("CompoundMath_ResponseRatio")]
        ResponseRatio,
        [DisplayTextResource("CompoundMath_ConcentrationSum")]
        ConcentrationSum,
        [DisplayTextResource("CompoundMath_ConcentrationAverage")]
        ConcentrationAverage,
        [DisplayTextResource("CompoundMath_ConcentrationRatio")]
        ConcentrationRatio,
        [DisplayTextResource("CompoundMath_TPHResponseSubtraction")]
        TPHResponseSubtraction
    }

    /// <summary>
    /// The eleven integrators are numbered 0 to 10 in declaration order; for example, Genie is 8.
    /// The LC and GC variants are separate members, not flags, so one value names exactly one
    /// integrator.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum IntegratorType
    {
        [DisplayTextResource("IntegratorType_Agile")]
        Agile,
        [DisplayTextResource("IntegratorType_Agile2")]
        Agile2,
        [DisplayTextResource("IntegratorType_RTE")]
        RTE,
        [DisplayTextResource("IntegratorType_AutoMagic")]
        AutoMagic,
        [DisplayTextResource("IntegratorType_AutoMagic_LC")]
        AutoMagic_LC,
        [DisplayTextResource("IntegratorType_AutoMagic_GC")]
        AutoMagic_GC,
        [DisplayTextResource("IntegratorType_FollowBaseline_LC")]
        FollowBaseline_LC,
        [DisplayTextResource("IntegratorType_FollowBaseline_GC")]
        FollowBaseline_GC,
        [DisplayTextResource("IntegratorType_Genie")]
        Genie,
        [DisplayTextResource("IntegratorType_Claire")]
        Claire,
        [DisplayTextResource("IntegratorType_SpectralSummer")]
        SpectralSummer
    }

    /// <summary>
    /// This enum lacks the display-text attributes the other enums carry, so it has no resource
    /// text. Its values are Sum = 0, Max = 1 and Throw = 2.
    /// </summary>
    public enum MzCollisionResolutionStrategy
    {
        Sum,
        Max,
        Throw
    }

    /// <summary>
    /// Sample is 0, so a zero-initialized field of this type holds Sample.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum NoiseReferenceSignal
    {
        [DisplayTextResource("NoiseReferenceSignal_Sample")]
        Sample,
        [DisplayTextResource("NoiseReferenceSignal_Blank")]
        Blank,
    }

    /// <summary>
    /// CloseRT is 0, so it is the value an uninitialized field of this type holds.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum PeakSelectionCriterion
    {
        [DisplayTextResource("PeakSelectionCriterion_CloseRT")]
        CloseRT,
        [DisplayTextResource("PeakSelectionCriterion_CloseRTQual")]
        CloseRTQual,
        [DisplayTextResource("PeakSelectionCriterion_GreatestResponse")]
        GreatestResponse,
        [DisplayTextResource("PeakSelectionCriterion_GreatestQValue")]
        GreatestQValue
    }

    /// <summary>
    /// The plates, resolution and capacity-factor enums list the three pharmacopoeias in the same
    /// order, so each uses the numbers 0 to 2 for them. They are still distinct types, and
    /// converting between them needs an explicit cast.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum PlatesCalculationType
    {
        [DisplayTextResource("PlatesCalculationType_UnitedStatesPharmacopoeia")]
        UnitedStatesPharmacopoeia,
        [DisplayTextResource("PlatesCalculationType_JapanesePharmacopoeia")]
        JapanesePharmacopoeia,
        [DisplayTextResource("PlatesCalculationType_EuropeanPharmacopoeia")]
        EuropeanPharmacopoeia
    }

    /// <summary>
    /// The last three members have resource keys that differ from their names, so looking up the
    /// resource table by member name will not find their text. They are numbered 3, 4 and 5.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum ResolutionCalculationType
    {
        [DisplayTextResource("ResolutionCalculationType_UnitedStatesPharmacopoeia")]
        UnitedStatesPharmacopoeia,
        [DisplayTextResource("ResolutionCalculationType_JapanesePharmacopoeia")]
        JapanesePharmacopoeia,
        [DisplayTextResource("ResolutionCalculationType_EuropeanPharmacopoeia")]
        EuropeanPharmacopoeia,
        [DisplayTextResource("ResolutionCalculationType_DOE")]
        ValleyHeightPeakHeightRatio,  //Valley Ht:Peak Ht
        [DisplayTextResource("ResolutionCalculationType_EPAPeakHeightAverage")]
        ValleyHeightToPeakHeightAverageRatio,  //Valley Ht:Avg of Peak Ht
        [DisplayTextResource("ResolutionCalculationType_EPAPeakHeightSum")]
        ValleyHeightToPeakHeightSumRatio  //Valley Ht: Sum of Peak Heights
    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum CapacityFactorCalculationType
    {
        [DisplayTextResource("CapacityFactorCalculationType_UnitedStatesPharmacopoeia")]
        UnitedStatesPharmacopoeia,
        [DisplayTextResource("CapacityFactorCalculationType_JapanesePharmacopoeia")]
        JapanesePharmacopoeia,
        [DisplayTextResource("CapacityFactorCalculationType_EuropeanPharmacopoeia")]
        EuropeanPharmacopoeia
    }

    /// <summary>
    /// Min is an alias of Minutes with value 0, so both names parse to the same value, while
    /// Percent stays 1.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum RTRecognitionWindowUnits
    {
        [DisplayTextResource("RTRecognitionWindowUnits_Minutes")]
        Minutes,
        [DisplayTextResource("RTRecognitionWindowUnits_Percent")]
        Percent,
        // Names the Quant MS data access (027) uses.
        Min = Minutes,
    }

    /// <summary>
    /// None is 0, so a zero-initialized field of this type holds None.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum AlternativePeakCriteria
    {
        [DisplayTextResource("AlternativePeak_None")]
        None,
        [DisplayTextResource("AlternativePeak_DeconvolutedLibraryMatchScore")]
        DeconvolutedLibraryMatchScore
    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum PromoteHit
    {
        [DisplayTextResource("PromoteHit_Verified")]
        Red,
        [DisplayTextResource("PromoteHit_NotVerfied")]
        Green,
        [DisplayTextResource("PromoteHit_Warning")]
        Orange
    }

    /// <summary>
    /// Area is 0 and Height is 1, so a default-initialized value is Area.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum QuantitationMode
    {
        [DisplayTextResource("QuantitationMode_Area")]
        Area,
        [DisplayTextResource("QuantitationMode_Height")]
        Height,
    }
}
