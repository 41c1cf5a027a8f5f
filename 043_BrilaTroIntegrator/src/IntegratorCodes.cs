namespace BrilaTro.Integrator
{
    // The code tables of the ported C integrator that its files use but did not bring along.
    // Record types follow DescriptorType (0 extended ... 13 header, 16-19 manual peaks); the
    // allocator tests "peak records" as SGP_PEAK <= type < SGP_SLOPE_START, i.e. types 8..12.

    /// <summary>Record types of the cardinal-point stream, as the baseline allocator names them.</summary>
    public enum EvenType
    {
        SGP_PEAK_EXT = DescriptorType.extended_peak_info,
        SGP_SLICE = DescriptorType.slice_info,
        SGP_FRONT_SHOULDER = DescriptorType.front_shoulder_info,
        SGP_SHOULDER_END = DescriptorType.rear_shoulder_info,
        SGP_EVENT = DescriptorType.timed_event_info,
        SGP_BASELINE = DescriptorType.baseline_info,
        SGP_PEAK = DescriptorType.normal_peak_info,
        SGP_ENDPOSTPEAK = DescriptorType.solvent_peak_info,
        SGP_PEAK_VALLEY = DescriptorType.tangent_skim_peak_info,
        SGP_FAKED_PEAK = DescriptorType.negative_peak_info,
        SGP_SLOPE_END = DescriptorType.area_sum_peak_info,
        SGP_SLOPE_START = DescriptorType.header_info
    }

    /// <summary>
    /// Timed-event codes: 1..17 switch a function off and 18..36 switch it on (see the MEC/EC
    /// codes in DLL_NEW_INTEGRATION, MEC n pairs with EC 37 - n).
    /// </summary>
    public enum TimedEventType
    {
        INT_FORCE_BY = 1,
        INT_REV_MODE = 3,
        INT_SHLD_OFF = 7,
        INT_BCKWD_OFF = 8,
        INT_VA_DOWN_OFF = 9,
        INT_SHLR_LFT_STP_OFF = 10,
        INT_SHLR_RT_STP_OFF = 11,
        INT_BACK_DBL_OFF = 12,
        INT_HOLD_BL_OFF = 13,
        INT_LFT_TAN_SKIM_OFF = 14,
        INT_RT_TAN_SKIM_OFF = 15,
        INT_BL_RST_ALL_VAL_OFF = 16,
        INT_BL_RST_VAL_OFF = 17,
        INT_AUTOZ = 18,
        INT_BL_RST_VAL_ON = 19,
        INT_BL_RST = 20,
        INT_BL_RST_ALL_VAL_ON = 21,
        INT_RT_TAM_SKIM_ON = 22,
        INT_LFT_TAN_SKIM_ON = 23,
        INT_HOLD_BL_ON = 24,
        INT_BACK_DBL_ON = 25,
        INT_AREAS_ON = 26,
        INT_SLICES_ON = 27,
        INT_FORCE_DOWN_ON = 28,
        INT_BACK_STD_ON = 29,
        INT_SHLR_ON = 30,
        INT_PK_THRESJHOLD = 31,
        INT_PK_WITHD = 33,
        INT_REV_MODE_ON = 34,
        INT_FRONT_ON = 35,
        INT_FORCE_BY_ON = 36
    }

    public partial class DO_PEAK
    {
        /// <summary>Peak-list record types (DescriptorType values) as the peak extraction names them.</summary>
        public enum PeakTypeInt
        {
            NONE = DescriptorType.extended_peak_info,
            E_EVENT = DescriptorType.timed_event_info,
            BC_POINT = DescriptorType.baseline_info,
            PEAK_1 = DescriptorType.normal_peak_info,
            PEAK_2 = DescriptorType.solvent_peak_info,
            TANGENT = DescriptorType.tangent_skim_peak_info,
            NEG_PEAK = DescriptorType.negative_peak_info,
            EXPSKEW = DescriptorType.area_sum_peak_info,
            HEADER_NORM = DescriptorType.header_info,
            DROP_PERP = DescriptorType.manual_peak_info,
            VALLEY_PEAK = DescriptorType.man_exp_tan_peak_info,
            REJECT_AREA = DescriptorType.man_tan_peak_info
        }

        /// <summary>Bit numbers in h_errors.</summary>
        public enum CPERROR
        {
            NEXT_RECORD_ERROR = 6 // the sticky write error (bit 6, as in the automatic integrator)
        }
    }

    public class ticksAndFlags
    {
        /// <summary>Bit numbers in run_parameters.rflag (bits 0-7 are the timed-event flags).</summary>
        public enum shldr_data_codes
        {
            d_code = 8, // shoulders are detected and split off
            s_code = 9  // no solvent split
        }
    }
}
