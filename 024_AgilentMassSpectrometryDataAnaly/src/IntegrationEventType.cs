/*
 * Names 31 integration event types, each with a display text resource key formed from the enum
 * name and the member name. Members take implicit values from 0 to 30 in declaration order, so any
 * stored or exchanged integer depends on this order. The using directive sits inside the
 * namespace, so it applies only within this namespace block.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System.Resources;

    /// <summary>
    /// Enumerates the types of integration events that are available
    /// for use with the TFI.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IntegrationEventType
    {
        /// <summary>
        /// The members from AreaReject to UnassignedPeaks are in alphabetical order and take values
        /// 0 to 20. For example, Integration is 11.
        /// </summary>
        [DisplayTextResourceAttribute("IntegrationEventType_AreaReject")]
        AreaReject,

        [DisplayTextResourceAttribute("IntegrationEventType_AreaSum")]
        AreaSum,

        [DisplayTextResourceAttribute("IntegrationEventType_AutoPeakWidth")]
        AutoPeakWidth,

        [DisplayTextResourceAttribute("IntegrationEventType_BaselineAtValleys")]
        BaselineAtValleys,

        [DisplayTextResourceAttribute("IntegrationEventType_BaselineBackwards")]
        BaselineBackwards,

        [DisplayTextResourceAttribute("IntegrationEventType_BaselineHold")]
        BaselineHold,

        [DisplayTextResourceAttribute("IntegrationEventType_BaselineNextValley")]
        BaselineNextValley,

        [DisplayTextResourceAttribute("IntegrationEventType_BaselineNow")]
        BaselineNow,

        [DisplayTextResourceAttribute("IntegrationEventType_DetectShoulders")]
        DetectShoulders,

        [DisplayTextResourceAttribute("IntegrationEventType_FixedPeakWidth")]
        FixedPeakWidth,

        [DisplayTextResourceAttribute("IntegrationEventType_HeightReject")]
        HeightReject,

        [DisplayTextResourceAttribute("IntegrationEventType_Integration")]
        Integration,

        [DisplayTextResourceAttribute("IntegrationEventType_NegativePeak")]
        NegativePeak,

        [DisplayTextResourceAttribute("IntegrationEventType_PeakWidth")]
        PeakWidth,

        [DisplayTextResourceAttribute("IntegrationEventType_ShouldersMode")]
        ShouldersMode,

        [DisplayTextResourceAttribute("IntegrationEventType_SlopeSensitivity")]
        SlopeSensitivity,

        [DisplayTextResourceAttribute("IntegrationEventType_SolventPeak")]
        SolventPeak,

        [DisplayTextResourceAttribute("IntegrationEventType_SplitPeak")]
        SplitPeak,

        [DisplayTextResourceAttribute("IntegrationEventType_TailTangentSkim")]
        TailTangentSkim,

        [DisplayTextResourceAttribute("IntegrationEventType_TangentSkimMode")]
        TangentSkimMode,

        [DisplayTextResourceAttribute("IntegrationEventType_UnassignedPeaks")]
        UnassignedPeaks,

        /// <summary>
        /// From Threshold onward the order is no longer alphabetical. Sorting these members, or
        /// inserting one above them, would renumber them; Threshold is 21 and AreaSumSlice is 22.
        /// </summary>
        [DisplayTextResourceAttribute("IntegrationEventType_Threshold")]
        Threshold,

        [DisplayTextResourceAttribute("IntegrationEventType_AreaSumSlice")]
        AreaSumSlice,

        /// <summary>
        /// The three BL members take the consecutive values 23, 24 and 25. Their resource keys
        /// spell out the member names unchanged.
        /// </summary>
        [DisplayTextResourceAttribute("IntegrationEventType_BLSetOfRange")]
        BLSetOfRange,

        [DisplayTextResourceAttribute("IntegrationEventType_BLSetLowOfRange")]
        BLSetLowOfRange,

        [DisplayTextResourceAttribute("IntegrationEventType_BLPickFromRange")]
        BLPickFromRange,

        [DisplayTextResourceAttribute("IntegrationEventType_MaximumArea")]
        MaximumArea,

        [DisplayTextResourceAttribute("IntegrationEventType_MaximumHeight")]
        MaximumHeight,

        [DisplayTextResourceAttribute("IntegrationEventType_SolventPeakSlope")]
        SolventPeakSlope,

        [DisplayTextResourceAttribute("IntegrationEventType_AreaPercentReject")]
        AreaPercentReject,

        /// <summary>
        /// UpdatePeakHeight is last, at 30; a new member added after it becomes 31 and leaves every
        /// existing value unchanged.
        /// </summary>
        [DisplayTextResourceAttribute("IntegrationEventType_UpdatePeakHeight")]
        UpdatePeakHeight
    }
}
