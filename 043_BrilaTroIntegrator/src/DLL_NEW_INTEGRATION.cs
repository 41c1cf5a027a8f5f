/*
 * Declares the state records, settings holders, result types and get/set interfaces for a peak
 * integrator that works on sampled X/Y data. Most types are plain mutable field bags that default
 * to zero, false or null. Logic lives in only a few places: a ±0.1 proximity test on a peak's
 * BeginX, default settings in GetAndSet, constructors that pre-allocate nested records,
 * Signal.Count, and TimedEvent.RequiresValue. TGAPeakInfo implements five accessor interfaces in
 * one object and points its six typed view fields back at itself, so every view reads and writes
 * the same private storage.
 */
using System;
using BrilaTroDataTypes;

namespace BrilaTro.Integrator
{
    public partial class Integrator
    {
        /// <summary>
        /// Returns true only when x lies in the closed band BeginX-0.1 to BeginX+0.1, both ends
        /// inclusive. For BeginX 5.0, x 5.05 gives true and x 5.2 gives false. The tolerance is a
        /// fixed 0.1 in x units and is not scaled by peak width. The band edges come from
        /// floating-point arithmetic, so values right at ±0.1 may fall either way. A NaN x fails
        /// both comparisons and yields false.
        /// </summary>
        internal static bool IsNearBeginX(PeakValues p, double x)
        {
            bool result;
            // The lower bound is tested first; an x below it returns false without the upper test
            // being evaluated.
            if (x >= p.BeginX - 0.1)
            {
                result = x <= p.BeginX + 0.1;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Holds six doubles that all start at 0. The class is nested and internal, so it can only
        /// be reached inside this assembly through Integrator.
        /// </summary>
        internal class MSDA_EXTREMA_RECORD
        {
            internal double xlow;
            internal double xhigh;
            internal double ylow;
            internal double yhigh;
            internal double y;
            internal double xmax;
        }
    }

    /// <summary>
    /// Public mutable settings object. Field initializers run before the constructor body, so every
    /// new instance starts with the three range values below plus the four constructor defaults.
    /// Every other double stays 0.0 until a caller assigns it.
    /// </summary>
    public class GetAndSet
    {
        public bool shoulders_enabled;
        public double detect_threshold;
        /// <summary>
        /// 2147483647.0 is int.MaxValue held as a double. It and the two negative values below are
        /// fixed by initializers, but callers can overwrite them.
        /// </summary>
        public double overrange      = 2147483647.0;
        public double underrange     = -1e38;
        public double distorted      = -1e37;
        public double exp_pk_width;
        public double theo_plates;
        public double area_reject;
        public double dead_volume_time;
        public double delayed_start_time;
        public double time_offset;
        public double data_rate;
        public double solvent_slope;
        public double split_solvent_v;
        public double area_scale_factor;
        public double prebunch;
        public double data_scale_factor;

        /// <summary>
        /// Sets area_reject 1.0, detect_threshold 18.0 and exp_pk_width 0.02. Assigning false to
        /// shoulders_enabled only restates the bool default. Fields such as data_rate, theo_plates
        /// and area_scale_factor are left at 0.0.
        /// </summary>
        public GetAndSet()
        {
            this.area_reject = 1.0;
            this.detect_threshold = 18.0;
            this.exp_pk_width = 0.02;
            this.shoulders_enabled = false;
        }
    }
    /// <summary>
    /// Plain parameter record with no constructor, so every double starts at 0.0 and every bool at
    /// false. Its fields resemble those of GetAndSet under an i_ prefix, but nothing here copies
    /// values between the two.
    /// </summary>
    public class IntegratorParameters
    {
        public double i_threshold;

        public double i_peak_width;

        public double i_plates;

        public double i_area_reject;

        public double i_dead_volume_time;

        public double i_delayed_start_time;

        public double i_time_offset;

        public double i_initial_data_rate;

        public double i_solvent_slope;

        public double i_split_solvent;

        public bool i_external_baseline;

        public double i_external_baseline_v;

        public bool i_shoulders;

        public bool i_multipass;

        public bool i_extended_peaks;

        public bool i_double_extended;

        public double i_area_scale_factor;

        public double i_overrange;

        public double i_underrange;

        public double i_distorted;

        public double i_prebunch;

        public bool i_variwidth;
    }
    /// <summary>
    /// Four independent status flags, all false on construction.
    /// </summary>
    public class IntegStatusRecord
    {

        public bool peak_extension_time;

        public bool positive_curvature;

        public bool shoulder_detect;

        public bool negative_peak;
    }

    /// <summary>
    /// Mutable working state whose reference-type members are all allocated by the constructor.
    /// Code reading them right after construction can dereference them without a null check, unless
    /// something later assigns null. Value fields start at 0, 0.0 or false.
    /// </summary>
    public class IntVarRecord
    {
        public double baseline_acc;

        public double baseline_acc_2;

        public int baseline_acc_count;

        public int baseline_interval;

        public double baseline_last;

        public double baseline_last_when;

        public bool set_new_pk_width;

        public DescriptorRecord baseline_peak;

        public int bunchno;

        public int bunchvalue;

        public double c1n;

        public double c1n1;

        public double c2n;

        public double c2n1;

        public double c3n;

        public double c3n1;

        public int cp_record_no;

        public double current_ticks;

        public double curvature_min;

        public double data_acc;

        public int downslope_counter;

        public double dn5;

        public double dn4;

        public double dn3;

        public double dn2;

        public double dn1;

        public double dp;

        public double dp1;

        public double dp2;

        public double dp3;

        public double dp4;

        public double dx1;

        public double dx2;

        public double dx3;

        public double dp_baseline;

        public double dp_next_baseline;

        public double dp_time;

        public TimedEvent _event;

        public bool averaging;

        public bool bunch_down;

        public bool bunch_up;

        public bool cluster;

        public bool cp_status;

        public bool even_odd;

        public DescriptorRecord extended_peak;

        public bool future_solvent;

        public DescriptorRecord ext_solvent;

        public int extensio_count;

        public bool filter_1;

        public bool filter_2;

        public bool filter_3;

        public int filter_wait;

        public int filter_no_bunch;

        public int h_errors;

        public double height_at_baseline;

        public double h_start_bl_value;

        public double height_extrem;

        public double infl_area;

        public double infl_height;

        public double infl_time;

        public double initial_offset;

        public bool inflection;

        /// <summary>
        /// Plain int with a default of 0. No constants in this file define its allowed values.
        /// </summary>
        public int integrator_state;

        public IntegStatusRecord integ_status;

        public int neg_curv;

        public bool negative_curvature;

        public double new_peak_width;

        public DescriptorRecord non_peak;

        /// <summary>
        /// Each IntVarRecord owns a separate IntegratorParameters instance. Settings therefore have
        /// to be written into this object, or the reference replaced, before they take effect here.
        /// </summary>
        public IntegratorParameters parameters;

        public int pos_curv;

        public DescriptorRecord partial_peak;

        public double peak_area_acc;

        public double peak_area_acc_2;

        public double peak_ticks;

        public double pivot_height;

        public double pivot_time;

        public double point;

        public double pointm1;

        public double real_time_extrem;

        public int dwUserData;

        public bool ready_for_event;

        public RunTimeParameters run_parameters;

        public double s1n;

        public double s1n1;

        public double s2n;

        public double s2n1;

        public double s3n;

        public double s3n1;

        public bool shoulder_found;

        public int shoulder_count;

        public double solvent_area_acc;

        public int solvent_ds_ctr;

        public DescriptorRecord solvent_peak;

        public bool solvent_shoulders;

        public int store_slice;

        public bool store_peak;

        public bool start_right_flag;

        public double time_extrem;

        public int upslope_counter;

        public double valley;

        public double waiting_time;

        public bool baseline_flag;

        public bool backward_flag;

        public bool future_baseline_flag;

        public SendParameters min_max;

        /// <summary>
        /// Creates eleven owned objects: the parameter, run-time, status, min/max and event records
        /// plus six DescriptorRecord slots. Each instance gets its own objects, so two IntVarRecord
        /// instances never share these sub-records unless a caller reassigns the references.
        /// </summary>
        public IntVarRecord() {
            this.parameters = new IntegratorParameters();
            this.run_parameters = new RunTimeParameters();
            this.integ_status = new IntegStatusRecord();
            this.min_max = new SendParameters();
            this.extended_peak = new DescriptorRecord();
            this.baseline_peak = new DescriptorRecord();
            this.non_peak = new DescriptorRecord();
            this.solvent_peak = new DescriptorRecord();
            this.ext_solvent = new DescriptorRecord();
            this.partial_peak = new DescriptorRecord();
            this._event = new TimedEvent();
        }
    }
    /// <summary>
    /// Internal counterpart to IntVarRecord that allocates its nine reference members through field
    /// initializers instead of a constructor, with the same effect: none start null. Its set of
    /// fields differs from IntVarRecord. It has time-history fields such as timeold and timeolder,
    /// but no solvent or ext_solvent descriptors, and its event field is called event_ rather than
    /// _event.
    /// </summary>
    internal class ManVarRecord
    {
        internal int action_type;

        internal double baseline_last;

        internal double baseline_last_when;

        internal DescriptorRecord baseline_peak = new DescriptorRecord();

        internal double bl_slope;

        internal double bp1;

        internal double bp;

        internal double bn1;

        internal double bv1;

        internal double bv;

        internal double bvn1;

        internal int bunchno;

        internal int bunchvalue;

        internal TimedEvent event_ = new TimedEvent();

        internal double c1n;

        internal double c1n1;

        internal int cp_record_no;

        internal double current_time;

        internal double data_acc;

        internal int downslope_counter;

        internal double dn1;

        internal double dp;

        internal double dp1;

        internal double dp_baseline;

        internal double dp_next_baseline;

        internal double dp_time;

        internal double dv1;

        internal double dv;

        internal double dvn1;

        internal double endbl;

        internal double endtime;

        internal DescriptorRecord extended_peak = new DescriptorRecord();

        internal int extensio_count;

        internal int filter_wait;

        internal int h_errors;

        internal double height_at_baseline;

        internal double height_extrem;

        internal double infl_area;

        internal double infl_height;

        internal double infl_time;

        internal bool inflection;

        /// <summary>
        /// Same role and default of 0 as in IntVarRecord; no constants in this file bound it.
        /// </summary>
        internal int integrator_state;

        internal bool integrated_data;

        internal IntegStatusRecord integ_status = new IntegStatusRecord();

        internal int neg_curv;

        internal bool negative_curvature;

        internal SendParameters min_max = new SendParameters();

        internal DescriptorRecord non_peak = new DescriptorRecord();

        internal IntegratorParameters parameters = new IntegratorParameters();

        internal int pos_curv;

        internal DescriptorRecord partial_peak = new DescriptorRecord();

        internal double peak_area_acc;

        internal double peak_area_acc_2;

        internal double peak_time;

        internal double pivot_height;

        internal double pivot_time;

        internal double point_acc;

        internal double pointm1;

        internal double real_time_extrem;

        internal bool ready_for_event;

        internal RunTimeParameters run_parameters = new RunTimeParameters();

        internal double s1n;

        internal double s1n1;

        internal bool shoulder_found;

        internal int shoulder_count;

        internal double startbl;

        internal double starttime;

        /// <summary>
        /// Defaults to false, like every other bool in this record.
        /// </summary>
        internal bool split;

        internal double p;

        internal double t;

        internal double timem1;

        internal double timenew;

        internal double time;

        internal double timeold;

        internal double timeolder;

        internal double time_extrem;

        internal int upslope_counter;

        internal double waiting_time;

        internal bool averaging;

        internal bool cluster;

        internal bool cp_status;
    }
    /// <summary>
    /// Boxes a single object reference in a public mutable field. Passing the wrapper lets a callee
    /// replace obj and have the caller see the new reference.
    /// </summary>
    public class ObjectWrap
    {
        /// <summary>
        /// Stores the argument exactly as given; null is accepted and not checked.
        /// </summary>
        public ObjectWrap(object obj)
        {
            this.obj = obj;
        }

        public object obj;
    }

    /// <summary>
    /// Plain result record. The doubles default to 0.0 and BaselineCoefficients stays null until
    /// assigned, so readers must allow for a missing array.
    /// </summary>
    public class Peak
    {
        public double Area;

        public double Height;

        public double CenterX;

        public double Width;

        public double InitialWidthInMinutes;

        public double Symmetry;

        public double StartX;

        public double EndX;

        public double StartIntY;

        public double EndIntY;

        public double[] BaselineCoefficients;
    }
    /// <summary>
    /// Simple interval holder with public mutable ends.
    /// </summary>
    public class Range
    {
        public double Start;

        public double End;

        /// <summary>
        /// Stores start and end as given, with no check that Start &lt;= End. A reversed range such
        /// as (5, 2) is kept reversed.
        /// </summary>
        public Range(double start, double end)
        {
            this.Start = start;
            this.End = end;
        }
    }
    /// <summary>
    /// Plain run-time settings with no constructor. Numbers start at 0.0 or 0 and flags at false,
    /// so hold_baseline, tangent_skim and the rest are off until set.
    /// </summary>
    public class RunTimeParameters
    {
        public double fire_value;

        public bool auto_peak_width_disable;

        public bool baseline_reset_valley;

        public bool baseline_rst_all_valleys;

        public bool drop;

        public bool drop_valley;

        public bool extended_peaks;

        public bool tangent_skim;

        public bool negative_peaks;

        public double peak_width;

        public bool set_peak_width;

        public double dead_volume_time;

        public bool broadening;

        public double peak_broadening_rate;

        public double delayed_start_time;

        public bool hold_baseline;

        public double slice_width;

        public double solvent_slope;

        public double split_solvent;

        public double th1;

        public double th2;

        public double threshold;

        public double time_offset;

        public bool need_int_ranging;

        public int rflag;

        public bool shoulders_as_peaks;
    }
    /// <summary>
    /// Two doubles that both start at 0.0, not at opposite extremes like the ones in Signal.
    /// </summary>
    public class SendParameters
    {
        public double max_value;

        public double min_value;
    }
    /// <summary>
    /// Paired sample arrays plus cached extremes. X and Y start null, and nothing here checks that
    /// they have the same length.
    /// </summary>
    public class Signal
    {
        public double[] X;

        public double[] Y;

        /// <summary>
        /// The minimums start at double.MaxValue and the maximums at double.MinValue, the most
        /// negative finite double, so the first real value compared replaces them. For a first x of
        /// 3.2, 3.2 &lt; MaxValue sets XMin and 3.2 &gt; MinValue sets XMax. Nothing in this class
        /// updates them, so they stay at these limits until a caller scans the data.
        /// </summary>
        public double XMin = double.MaxValue;

        public double XMax = double.MinValue;

        public double YMin = double.MaxValue;

        public double YMax = double.MinValue;

        /// <summary>
        /// Reports the sample count from X alone. It throws NullReferenceException if X has not
        /// been assigned, and it ignores Y's length.
        /// </summary>
        public int Count
        {
            get
            {
                return this.X.Length;
            }
        }
    }
    /// <summary>
    /// One object implements five accessor interfaces. Each get/set pair maps to its own private
    /// field, apart from methods whose signatures are shared across interfaces.
    /// </summary>
    public class TGAPeakInfo : IEventTGAPeakInfo, IHeaderTGAPeakInfo, INormalTGAPeakInfo, ISliceTGAPeakInfo, IShoulderTGAPeakInfo
    {
        /// <summary>
        /// The six T_ fields give typed views of the object. The constructor points all of them at
        /// this, so they are aliases rather than separate records until someone reassigns them.
        /// </summary>
        public IEventTGAPeakInfo T_EVENT;

        public IHeaderTGAPeakInfo T_HEAD;

        public INormalTGAPeakInfo T_PEAK;

        public ISliceTGAPeakInfo T_SLICE;

        public IShoulderTGAPeakInfo T_FRSH;

        /// <summary>
        /// T_FRSH and T_RRSH both start as the same object and the shoulder accessors have one
        /// storage slot. A time or height set through one view is therefore what the other view
        /// returns.
        /// </summary>
        public IShoulderTGAPeakInfo T_RRSH;

        /// <summary>
        /// Public ints with a default of 0. No constants in this file give their meanings.
        /// </summary>
        public int flag_peak;

        public int peak_type;

        private double event_time;

        private double event_code;

        private double event_value;

        private double normal_retention_time;

        private double normal_area;

        private double normal_height;

        private double normal_width;

        private double normal_symmetry;

        private double normal_baseline;

        private double normal_time_start;

        private double normal_level_start;

        private double normal_baseline_start;

        private double normal_time_end;

        private double normal_level_end;

        private double normal_baseline_end;

        private double slice_start_time;

        private double slice_slice_width;

        private double slice_slice_area;

        private double shoulder_shoulder_time;

        private double shoulder_shoulder_height;

        private int header_no_records;

        private double header_run_time;

        private int header_errors;

        private int header_number;

        /// <summary>
        /// The event code accessors below use double, whereas TimedEvent.event_code and
        /// IEVENTDescriptorRecord use int. Moving a code between them needs a conversion.
        /// </summary>
        public double getTime()
        {
            return this.event_time;
        }

        public void setTime(double value)
        {
            this.event_time = value;
        }

        public double getCode()
        {
            return this.event_code;
        }

        public void setCode(double value)
        {
            this.event_code = value;
        }

        public double getValue()
        {
            return this.event_value;
        }

        public void setValue(double value)
        {
            this.event_value = value;
        }

        /// <summary>
        /// Header record count, run time, error count and number each have their own backing field.
        /// </summary>
        public int getNo_records()
        {
            return this.header_no_records;
        }

        public void setNo_records(int value)
        {
            this.header_no_records = value;
        }

        public double getRun_time()
        {
            return this.header_run_time;
        }

        public void setRun_time(double value)
        {
            this.header_run_time = value;
        }

        public int getErrors()
        {
            return this.header_errors;
        }

        public void setErrors(int value)
        {
            this.header_errors = value;
        }

        public int getNumber()
        {
            return this.header_number;
        }

        public void setNumber(int value)
        {
            this.header_number = value;
        }

        /// <summary>
        /// Normal-peak accessors. The single baseline value is stored separately from the start and
        /// end baseline values.
        /// </summary>
        public double getRetention_time()
        {
            return this.normal_retention_time;
        }

        public void setRetention_time(double value)
        {
            this.normal_retention_time = value;
        }

        public double getArea()
        {
            return this.normal_area;
        }

        public void setArea(double value)
        {
            this.normal_area = value;
        }

        public double getHeight()
        {
            return this.normal_height;
        }

        public void setHeight(double value)
        {
            this.normal_height = value;
        }

        public double getWidth()
        {
            return this.normal_width;
        }

        public void setWidth(double value)
        {
            this.normal_width = value;
        }

        public double getSymmetry()
        {
            return this.normal_symmetry;
        }

        public void setSymmetry(double value)
        {
            this.normal_symmetry = value;
        }

        public double getBaseline()
        {
            return this.normal_baseline;
        }

        public void setBaseline(double value)
        {
            this.normal_baseline = value;
        }

        public double getTime_start()
        {
            return this.normal_time_start;
        }

        public void setTime_start(double value)
        {
            this.normal_time_start = value;
        }

        public double getLevel_start()
        {
            return this.normal_level_start;
        }

        public void setLevel_start(double value)
        {
            this.normal_level_start = value;
        }

        public double getBaseline_start()
        {
            return this.normal_baseline_start;
        }

        public void setBaseline_start(double value)
        {
            this.normal_baseline_start = value;
        }

        public double getTime_end()
        {
            return this.normal_time_end;
        }

        public void setTime_end(double value)
        {
            this.normal_time_end = value;
        }

        public double getLevel_end()
        {
            return this.normal_level_end;
        }

        public void setLevel_end(double value)
        {
            this.normal_level_end = value;
        }

        public double getBaseline_end()
        {
            return this.normal_baseline_end;
        }

        public void setBaseline_end(double value)
        {
            this.normal_baseline_end = value;
        }

        /// <summary>
        /// Slice accessors keep one area value, unlike the five area slots in
        /// ISLICEDescriptorRecord.
        /// </summary>
        public double getStart_time()
        {
            return this.slice_start_time;
        }

        public void setStart_time(double value)
        {
            this.slice_start_time = value;
        }

        public double getSlice_width()
        {
            return this.slice_slice_width;
        }

        public void setSlice_width(double value)
        {
            this.slice_slice_width = value;
        }

        public double getSlice_area()
        {
            return this.slice_slice_area;
        }

        public void setSlice_area(double value)
        {
            this.slice_slice_area = value;
        }

        /// <summary>
        /// The single shoulder slot is shared by the front and rear shoulder views.
        /// </summary>
        public double getShoulder_time()
        {
            return this.shoulder_shoulder_time;
        }

        public void setShoulder_time(double value)
        {
            this.shoulder_shoulder_time = value;
        }

        public double getShoulder_height()
        {
            return this.shoulder_shoulder_height;
        }

        public void setShoulder_height(double value)
        {
            this.shoulder_shoulder_height = value;
        }

        /// <summary>
        /// Self-assignment means every view is non-null from construction. No separate interface
        /// objects are created, so a write through any view changes this instance.
        /// </summary>
        public TGAPeakInfo()
        {
            this.T_EVENT = this;
            this.T_HEAD  = this;
            this.T_PEAK  = this;
            this.T_SLICE = this;
            this.T_FRSH  = this;
            this.T_RRSH  = this;
        }
    }
    /// <summary>
    /// Scheduled event: a time, an integer code from TimedEventCode and an optional numeric value.
    /// All three start at 0.
    /// </summary>
    public class TimedEvent
    {
        public double time;

        public int event_code;

        public double value;

        /// <summary>
        /// Returns true only for codes 31, 32 and 33, which TimedEventCode names ECTHRESHOLD,
        /// ECREJECT and ECWIDTH. The like-named MEC codes 6, 5 and 4 return false, as do 0 and any
        /// other code. The test uses literals rather than the constants, so renumbering those
        /// constants would not change this result.
        /// </summary>
        public bool RequiresValue()
        {
            return this.event_code == 31 || this.event_code == 32 || this.event_code == 33;
        }
    }
    /// <summary>
    /// Thirty-six int constants running 1 to 36 without gaps: the MEC names take 1 to 17 and the EC
    /// names 18 to 36. The EC run lists the MEC names in reverse order, so mirrored pairs sum to
    /// 37. For example MECSP 1 pairs with ECSP 36 and MECBASELINE 17 with ECBASELINE 20. ECOFFSET
    /// and ECIMMEDIATE have no MEC partner.
    /// </summary>
    public class TimedEventCode
    {
        public const int MECSP          =  1;
        public const int MECFRONT       =  2;
        public const int MECARM         =  3;
        public const int MECWIDTH       =  4;
        public const int MECREJECT      =  5;
        public const int MECTHRESHOLD   =  6;
        public const int MECSHOULDERS   =  7;
        public const int MECBACKWARD    =  8;
        public const int MECNEGATIVE    =  9;
        public const int MECSLICES      = 10;
        public const int MECAREAS       = 11;
        public const int MECEND         = 12;
        public const int MECHOLD        = 13;
        public const int MECDISABLE     = 14;
        public const int MECTANGENT     = 15;
        public const int MECALLVALLEYS  = 16;
        public const int MECBASELINE    = 17;
        public const int ECOFFSET       = 18;
        public const int ECIMMEDIATE    = 19;
        public const int ECBASELINE     = 20;
        public const int ECALLVALLEYS   = 21;
        public const int ECTANGENT      = 22;
        public const int ECDISABLE      = 23;
        public const int ECHOLD         = 24;
        public const int ECEND          = 25;
        public const int ECAREAS        = 26;
        public const int ECSLICES       = 27;
        public const int ECNEGATIVE     = 28;
        public const int ECBACKWARD     = 29;
        public const int ECSHOULDERS    = 30;
        public const int ECTHRESHOLD    = 31;
        public const int ECREJECT       = 32;
        public const int ECWIDTH        = 33;
        public const int ECARM          = 34;
        public const int ECFRONT        = 35;
        public const int ECSP           = 36;
    }
    /// <summary>
    /// Baseline accessor contract. Its getTime and getHeight signatures match other interfaces
    /// here, so a class implementing several of them would satisfy all with one method.
    /// </summary>
    public interface IBLDescriptorRecord
    {
        double getTime();

        void setTime(double value);

        double getHeight();

        void setHeight(double value);

        double getSlope();

        void setSlope(double value);
    }
    /// <summary>
    /// Event contract with an int code. IEventTGAPeakInfo carries the same concept as a double.
    /// </summary>
    public interface IEVENTDescriptorRecord
    {
        double getTime_event();

        void setTime_event(double value);

        int getCode();

        void setCode(int value);

        double getValue();

        void setValue(double value);
    }
    /// <summary>
    /// Front and rear inflection accessors. The front has area values both before and after the
    /// inflection, while the rear has only the before value.
    /// </summary>
    public interface IEXTDescriptorRecord
    {
        double getFront_area_bfore_infl();

        void setFront_area_bfore_infl(double value);

        double getFront_area_after_infl();

        void setFront_area_after_infl(double value);

        double getRear_area_bfore_infl();

        void setRear_area_bfore_infl(double value);

        double getFront_inflxion_height();

        void setFront_inflxion_height(double value);

        double getRear_inflxion_height();

        void setRear_inflxion_height(double value);

        double getFront_inflxion_time();

        void setFront_inflxion_time(double value);

        double getRear_inflxion_time();

        void setRear_inflxion_time(double value);
    }
    /// <summary>
    /// Implemented by TGAPeakInfo, whose single getTime/getCode/getValue methods back this
    /// interface.
    /// </summary>
    public interface IEventTGAPeakInfo
    {
        double getTime();

        void setTime(double value);

        double getCode();

        void setCode(double value);

        double getValue();

        void setValue(double value);
    }
    /// <summary>
    /// Header contract with min/max, baseline bounds and a start-right flag. getNo_records,
    /// getRun_time and getErrors have the same signatures as in IHeaderTGAPeakInfo.
    /// </summary>
    public interface IHEADDescriptorRecord
    {
        int getNo_records();

        void setNo_records(int value);

        double getMax_value();

        void setMax_value(double value);

        double getMin_value();

        void setMin_value(double value);

        double getStart_bl_value();

        void setStart_bl_value(double value);

        double getStop_bl_value();

        void setStop_bl_value(double value);

        double getRun_time();

        void setRun_time(double value);

        bool getStart_right();

        void setStart_right(bool value);

        int getErrors();

        void setErrors(int value);
    }
        /// <summary>
        /// Implemented by TGAPeakInfo. It adds getNumber, which the descriptor header contract does
        /// not have.
        /// </summary>
        public interface IHeaderTGAPeakInfo
    {
        int getNo_records();

        void setNo_records(int value);

        double getRun_time();

        void setRun_time(double value);

        int getErrors();

        void setErrors(int value);

        int getNumber();

        void setNumber(int value);
    }
    /// <summary>
    /// Initial-offset and area-reject accessors; each value is a double.
    /// </summary>
    public interface IINITDescriptorRecord
    {
        double getTime_offset();

        void setTime_offset(double value);

        double getInitial_offset();

        void setInitial_offset(double value);

        double getArea_reject_i();

        void setArea_reject_i(double value);
    }
    /// <summary>
    /// Accessor contract for fit-related doubles: a mismatch, front and rear r2 and ratio values,
    /// and a half width.
    /// </summary>
    public interface IMultipassDescriptorRecord
    {
        double getMismatch();

        void setMismatch(double value);

        double getFront_r2();

        void setFront_r2(double value);

        double getRear_r2();

        void setRear_r2(double value);

        double getFront_ratio();

        void setFront_ratio(double value);

        double getRear_ratio();

        void setRear_ratio(double value);

        double getHalf_width();

        void setHalf_width(double value);
    }
    /// <summary>
    /// Implemented by TGAPeakInfo. getRetention_time, getArea and getHeight share signatures with
    /// IPEAKDescriptorRecord.
    /// </summary>
    public interface INormalTGAPeakInfo
    {
        double getRetention_time();

        void setRetention_time(double value);

        double getArea();

        void setArea(double value);

        double getHeight();

        void setHeight(double value);

        double getWidth();

        void setWidth(double value);

        double getSymmetry();

        void setSymmetry(double value);

        double getBaseline();

        void setBaseline(double value);

        double getTime_start();

        void setTime_start(double value);

        double getLevel_start();

        void setLevel_start(double value);

        double getBaseline_start();

        void setBaseline_start(double value);

        double getTime_end();

        void setTime_end(double value);

        double getLevel_end();

        void setLevel_end(double value);

        double getBaseline_end();

        void setBaseline_end(double value);
    }
    /// <summary>
    /// Peak descriptor that records the front time, a duration and the front and rear heights,
    /// rather than start and end times.
    /// </summary>
    public interface IPEAKDescriptorRecord
    {
        double getRetention_time();

        void setRetention_time(double value);

        double getArea();

        void setArea(double value);

        double getHeight();

        void setHeight(double value);

        double getFront_time();

        void setFront_time(double value);

        double getDuration();

        void setDuration(double value);

        double getFront_height();

        void setFront_height(double value);

        double getRear_height();

        void setRear_height(double value);
    }
    /// <summary>
    /// Slice contract with five separate area slots, a to e, where ISliceTGAPeakInfo has one.
    /// </summary>
    public interface ISLICEDescriptorRecord
    {
        double getStart_time();

        void setStart_time(double value);

        double getSlice_width();

        void setSlice_width(double value);

        double getSlice_area_a();

        void setSlice_area_a(double value);

        double getSlice_area_b();

        void setSlice_area_b(double value);

        double getSlice_area_c();

        void setSlice_area_c(double value);

        double getSlice_area_d();

        void setSlice_area_d(double value);

        double getSlice_area_e();

        void setSlice_area_e(double value);
    }
    /// <summary>
    /// Same getTime/getHeight signatures as IBLDescriptorRecord, minus the slope.
    /// </summary>
    public interface IShoulderDescriptorRecord
    {
        double getTime();

        void setTime(double value);

        double getHeight();

        void setHeight(double value);
    }
    /// <summary>
    /// Shoulder view used for both the front and rear shoulder fields of TGAPeakInfo.
    /// </summary>
    public interface IShoulderTGAPeakInfo
    {
        double getShoulder_time();

        void setShoulder_time(double value);

        double getShoulder_height();

        void setShoulder_height(double value);
    }
    public interface ISliceTGAPeakInfo
    {
        double getStart_time();

        void setStart_time(double value);

        double getSlice_width();

        void setSlice_width(double value);

        double getSlice_area();

        void setSlice_area(double value);
    }
    /// <summary>
    /// getWidth, getSymmetry, getBaseline_start and getBaseline_end match INormalTGAPeakInfo
    /// signatures. It adds front and rear shoulder times.
    /// </summary>
    public interface IXCPDescriptorRecord
    {
        double getWidth();

        void setWidth(double value);

        double getSymmetry();

        void setSymmetry(double value);

        double getBaseline_start();

        void setBaseline_start(double value);

        double getBaseline_end();

        void setBaseline_end(double value);

        double getFront_sh_time();

        void setFront_sh_time(double value);

        double getRear_sh_time();

        void setRear_sh_time(double value);
    }
}
