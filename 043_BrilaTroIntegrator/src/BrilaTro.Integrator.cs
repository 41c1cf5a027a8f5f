/*
 * Holds the data records for a peak integrator and the small classes that supply its integer
 * codes. DescriptorRecord keeps the fields of many descriptor kinds in one object. Its
 * interface-typed fields all point back at that same object, so each view reads and writes the
 * same storage. For the time, retention time, area and height accessors, the value of peak_type
 * decides which backing field is used. al_vars groups the working state of one integration pass.
 * DO_PEAK orders peak and shoulder entries by a time taken from the peak_type of their
 * TGAPeakInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace BrilaTro.Integrator
{
    // From AL_SG.H
	public class ActionCodes
	{
		/// <summary>
		/// These are plain integer constants, so they can be used as switch labels. The class holds
		/// no instance state, and its empty constructor only allows an instance to be created.
		/// </summary>
		public const int FALSE       = 0;
		public const int NORMAL      = 1;
		public const int NEGATIVE    = 2;
		public const int TANSKIM     = 3;
		public const int TANSKIMEXP  = 4;

		public ActionCodes()
		{
		}
	}

	/// <summary>
	/// Every field starts at 0 or false until the caller sets it. Nothing in this class checks or
	/// links the flags to each other.
	/// </summary>
	public class al_time_parameters
	{
		public double area_reject;
		public bool negative_peaks,fix_backwards_flag,areas,penetration,slices,tangent_skim;
	}

	/// <summary>
	/// Holds the mutable working state shared by one integration pass. The constructor creates only
	/// parameters, al_parameters and processed_peak. The other reference fields (peakid, NextPkId,
	/// PListId, peak and multipassrecord) stay null until they are assigned, so code that reads
	/// them first must check for null.
	/// </summary>
	public class al_vars
	{
		public double  area_adjusted,al_baseline,bl_slope,bl_time,bl_value,duration,end_height,fix_b,fix_later;
		public double  front_height,front_time,height_adjusted,offset,offset_time,offset_time_2,retention_time,rear_height,rear_time,v_slope,v_time;
		public double v_offset,v_offset_2,area_adjustment,fix_backwards_offset,height_factor,time_factor;
		public double solvent_time;
		public double time_baseline;
		public int nr_records, this_cp_rec_no, NrFrontShoulders, NrRearShoulders;
		public bool extend_follows, no_more_room,proc_write_status, multipass_found;
		public bool cp_status;
		public DO_PEAK peakid, NextPkId;
		/// <summary>
		/// ArrayList is untyped, so each item read from it has to be cast back to its stored type.
		/// </summary>
		public ArrayList PListId;
		public DescriptorRecord peak;
		public TGAPeakInfo multipassrecord;
		public TGAPeakInfo processed_peak;
		public al_time_parameters al_parameters;
        public IntegratorParameters parameters;

		public al_vars()
		{
            parameters = new IntegratorParameters();
            al_parameters = new al_time_parameters();
			processed_peak = new TGAPeakInfo();
		}
	}

	// From ALKLASS.H
	public class DescriptorRecord : IBLDescriptorRecord , IHEADDescriptorRecord, IPEAKDescriptorRecord,
									IEVENTDescriptorRecord, ISLICEDescriptorRecord, IEXTDescriptorRecord, 
									IShoulderDescriptorRecord, IINITDescriptorRecord, IMultipassDescriptorRecord,
									IXCPDescriptorRecord, ICloneable
	{
		#region Class Members

		// flag_peak probably should be private
		public int flag_peak;
		/// <summary>
		/// peak_type decides which backing field several accessors read and write, so it must be
		/// set before those calls. If it changes after a value is stored, the getter reads a
		/// different field. For example, set peak_type to baseline_info (7) and call
		/// setHeight(2.5), which writes bl_height. After peak_type becomes normal_peak_info (8),
		/// getHeight returns peak_height, not 2.5.
		/// </summary>
		public	int peak_type;

		// From BL_DESCRIPTOR
		private double  peak_retention_time;
		private double  peak_area;
		private double  peak_height;
		private double  peak_front_time;
		private double  peak_duration;
		private double  peak_front_height;
		private double  peak_rear_height;

		// From EXT_PEAK_DESCRIPTOR
		private double  ext_front_area_bfore_infl;
		private double  ext_front_area_after_infl;
		private double  ext_rear_area_bfore_infl;
		private double  ext_front_inflxion_height;
		private double  ext_rear_inflxion_height;
		private double  ext_front_inflxion_time;
		private double  ext_rear_inflxion_time;

		// From HEAD_DESCRIPTOR
		private int       header_no_records;
		private double  header_max_value;
		private double  header_min_value;
		private double  header_start_bl_value;
		private double  header_stop_bl_value;
		private double  header_run_time;
		private bool    header_start_right;
		private int       header_errors;

		// From SLICE_DESCRIPTOR
		private double  slice_start_time;
		private double  slice_slice_width;
		private double  slice_slice_area_a;
		private double  slice_slice_area_b;
		private double  slice_slice_area_c;
		private double  slice_slice_area_d;
		private double  slice_slice_area_e;

		// From INIT_DESCRIPTOR
		private double  init_time_offset;
		private double  init_initial_offset;
		private double  init_area_reject_i;

		// From EVENT_DESCRIPTOR
		private double  event_time_event;
		private int       event_code;
		private double  event_value;

		// From MULTIPASS_DESCRIPTOR
		private double  multi_mismatch;
		private double  multi_front_r2;
		private double  multi_rear_r2;
		private double  multi_front_ratio;
		private double  multi_rear_ratio;
		private double  multi_half_width;
		
		// From X_CP_DESCRIPTOR
		private double  xcp_width;
		private double  xcp_symmetry;
		private double  xcp_baseline_start;
		private double  xcp_baseline_end;
		private double  xcp_front_sh_time;
		private double  xcp_rear_sh_time;

		/// <summary>
		/// The baseline and shoulder views share these fields, and getTime, setTime, getHeight and
		/// setHeight choose among them by peak_type.
		/// </summary>
		private double bl_time;
		private double bl_height;
		private double bl_slope;
		private double sh_time;
		private double sh_height;		

		// Implementations of DescriptorRecord "union" definition
		public IBLDescriptorRecord   BL;
		public IHEADDescriptorRecord HEAD;
		public IPEAKDescriptorRecord PEAK;
		public IEVENTDescriptorRecord EVENT;
		public ISLICEDescriptorRecord SLICE;
		public IEXTDescriptorRecord EXT;
		public IShoulderDescriptorRecord FRSH;
		public IShoulderDescriptorRecord RRSH;
		public IINITDescriptorRecord INIT;
		public IXCPDescriptorRecord XCP;

		#endregion

		#region DescriptorRecord Interface Implementations

		// From PEAK_DESCRIPTOR_UNION

		public double getTime()
		{
			// A baseline_info record returns bl_time. Every other peak_type, including both
			// shoulder kinds, returns sh_time.
			if( DescriptorType.baseline_info == this.peak_type )
			{
				return this.bl_time;
			}
			return this.sh_time;
		}
		public void setTime(double value)
		{
			if( DescriptorType.baseline_info == this.peak_type )
			{
				this.bl_time = value;
			}else
			{
				this.sh_time = value;
			}
		}
		/// <summary>
		/// Unlike getTime, this accessor ignores peak_type and always uses bl_slope.
		/// </summary>
		public double getSlope()
		{
			return this.bl_slope;
		}
		public void setSlope(double value)
		{
			this.bl_slope = value;
		}

		// From HEAD_DESCRIPTOR

		public int getNo_records()
		{
			return this.header_no_records;
		}
		public void setNo_records(int value)
		{
			this.header_no_records = value;
		}
		public double getMax_value()
		{
			return this.header_max_value;
		}
		public void setMax_value(double value)
		{
			this.header_max_value = value;
		}
		public double getMin_value()
		{
			return this.header_min_value;
		}
		public void setMin_value(double value)
		{
			this.header_min_value = value;
		}
		public double getStart_bl_value()
		{
			return this.header_start_bl_value;
		}
		public void setStart_bl_value(double value)
		{
			this.header_start_bl_value = value;
		}
		public double getStop_bl_value()
		{
			return this.header_stop_bl_value;
		}
		public void setStop_bl_value(double value)
		{
			this.header_stop_bl_value = value;
		}
		public double getRun_time()
		{
			return this.header_run_time;
		}
		public void setRun_time(double value)
		{
			this.header_run_time = value;
		}
		public bool getStart_right()
		{
			return this.header_start_right;
		}
		public void setStart_right(bool value)
		{
			this.header_start_right = value;
		}
		public int getErrors()
		{
			return this.header_errors;
		}
		public void setErrors(int value)
		{
			this.header_errors = value;
		}

		// From PEAK_DESCRIPTOR

		public double getRetention_time()
		{
			// For an initialize_info record, the retention-time accessor uses init_time_offset.
			// That is the same field getTime_offset uses, so both names reach the same value for
			// such records.
			if( DescriptorType.initialize_info == this.peak_type )
			{
				return this.init_time_offset;
			}
			return this.peak_retention_time;
		}
		public void setRetention_time(double value)
		{
			if( DescriptorType.initialize_info == this.peak_type )
			{
				this.init_time_offset = value;
			}else
			{
				this.peak_retention_time = value;
			}
		}
		/// <summary>
		/// For an initialize_info record, the area accessor uses init_initial_offset, the same
		/// field as getInitial_offset and setInitial_offset.
		/// </summary>
		public double getArea()
		{
			if( DescriptorType.initialize_info == this.peak_type )
			{
				return this.init_initial_offset;
			}
			return this.peak_area;
		}
		public void setArea(double value)
		{
			if( DescriptorType.initialize_info == this.peak_type )
			{
				this.init_initial_offset = value;
			}else
			{
				this.peak_area = value;
			}
		}
		/// <summary>
		/// The checks run in order: initialize_info uses init_area_reject_i, baseline_info uses
		/// bl_height, either shoulder type uses sh_height, and every other type uses peak_height.
		/// For example, a record with peak_type 5 (rear_shoulder_info) returns sh_height.
		/// </summary>
		public double getHeight()
		{
			if( DescriptorType.initialize_info == this.peak_type )
			{
				return this.init_area_reject_i;
			}
			if( DescriptorType.baseline_info == this.peak_type )
			{
				return this.bl_height;
			}
			// Front and rear shoulders share sh_height, so one record keeps only one shoulder
			// height.
			if( (DescriptorType.front_shoulder_info == this.peak_type) || (DescriptorType.rear_shoulder_info == this.peak_type) )
			{
				return this.sh_height;
			}
			return this.peak_height;
		}
		/// <summary>
		/// The setter follows the same order of checks as getHeight, so a value written under one
		/// peak_type can be read back only while that type stays unchanged.
		/// </summary>
		public void setHeight(double value)
		{
			if( DescriptorType.initialize_info == this.peak_type )
			{
				this.init_area_reject_i = value;
			}else if( DescriptorType.baseline_info == this.peak_type )
			{
				this.bl_height = value;
			}else if( (DescriptorType.front_shoulder_info == this.peak_type) || (DescriptorType.rear_shoulder_info == this.peak_type) )
			{
				this.sh_height = value;
			}else
			{
				this.peak_height = value;
			}
		}
		public double getFront_time()
		{
			return this.peak_front_time;
		}
		public void setFront_time(double value)
		{
			this.peak_front_time = value;
		}
		public double getDuration()
		{
			return this.peak_duration;
		}
		public void setDuration(double value)
		{
			this.peak_duration = value;
		}
		public double getFront_height()
		{
			return this.peak_front_height;
		}
		public void setFront_height(double value)
		{
			this.peak_front_height = value;
		}
		public double getRear_height()
		{
			return this.peak_rear_height;
		}
		public void setRear_height(double value)
		{
			this.peak_rear_height = value;
		}
		
		// From EVENT_DESCRIPTOR

		public double getTime_event()
		{
			return this.event_time_event;
		}
		public void setTime_event(double value)
		{
			this.event_time_event = value;
		}
		public int getCode()
		{
			return this.event_code;
		}
		public void setCode(int value)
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

		// From SLICE_DESCRIPTOR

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
		public double getSlice_area_a()
		{
			return this.slice_slice_area_a;
		}
		public void setSlice_area_a(double value)
		{
			this.slice_slice_area_a = value;
		}
		public double getSlice_area_b()
		{
			return this.slice_slice_area_b;
		}
		public void setSlice_area_b(double value)
		{
			this.slice_slice_area_b = value;
		}
		public double getSlice_area_c()
		{
			return this.slice_slice_area_c;
		}
		public void setSlice_area_c(double value)
		{
			this.slice_slice_area_c = value;
		}
		public double getSlice_area_d()
		{
			return this.slice_slice_area_d;
		}
		public void setSlice_area_d(double value)
		{
			this.slice_slice_area_d = value;
		}
		public double getSlice_area_e()
		{
			return this.slice_slice_area_e;
		}
		public void setSlice_area_e(double value)
		{
			this.slice_slice_area_e = value;
		}

		// From EXT_PEAK_DESCRIPTOR

		public double getFront_area_bfore_infl()
		{
			return this.ext_front_area_bfore_infl;
		}
		public void setFront_area_bfore_infl(double value)
		{
			this.ext_front_area_bfore_infl = value;
		}
		public double getFront_area_after_infl()
		{
			return this.ext_front_area_after_infl;
		}
		public void setFront_area_after_infl(double value)
		{
			this.ext_front_area_after_infl = value;
		}
		public double getRear_area_bfore_infl()
		{
			return this.ext_rear_area_bfore_infl;
		}
		public void setRear_area_bfore_infl(double value)
		{
			this.ext_rear_area_bfore_infl = value;
		}
		public double getFront_inflxion_height()
		{
			return this.ext_front_inflxion_height;
		}
		public void setFront_inflxion_height(double value)
		{
			this.ext_front_inflxion_height = value;
		}
		public double getRear_inflxion_height()
		{
			return this.ext_rear_inflxion_height;
		}
		public void setRear_inflxion_height(double value)
		{
			this.ext_rear_inflxion_height = value;
		}
		public double getFront_inflxion_time()
		{
			return this.ext_front_inflxion_time;
		}
		public void setFront_inflxion_time(double value)
		{
			this.ext_front_inflxion_time = value;
		}
		public double getRear_inflxion_time()
		{
			return this.ext_rear_inflxion_time;
		}
		public void setRear_inflxion_time(double value)
		{
			this.ext_rear_inflxion_time = value;
		}

		// From INIT_DESCRIPTOR

		public double getTime_offset()
		{
			// For initialize_info records this is the same field that getRetention_time and
			// setRetention_time reach.
			return this.init_time_offset;
		}
		public void setTime_offset(double value)
		{
			this.init_time_offset = value;
		}
		public double getInitial_offset()
		{
			return this.init_initial_offset;
		}
		public void setInitial_offset(double value)
		{
			this.init_initial_offset = value;
		}
		/// <summary>
		/// For initialize_info records this is the same field that getHeight and setHeight reach.
		/// </summary>
		public double getArea_reject_i()
		{
			return this.init_area_reject_i;
		}
		public void setArea_reject_i(double value)
		{
			this.init_area_reject_i = value;
		}

		// From MULTIPASS_DESCRIPTOR

		public double getMismatch()
		{
			return this.multi_mismatch;
		}
		public void setMismatch(double value)
		{
			this.multi_mismatch = value;
		}
		public double getFront_r2()
		{
			return this.multi_front_r2;
		}
		public void setFront_r2(double value)
		{
			this.multi_front_r2 = value;
		}
		public double getRear_r2()
		{
			return this.multi_rear_r2;
		}
		public void setRear_r2(double value)
		{
			this.multi_rear_r2 = value;
		}
		public double getFront_ratio()
		{
			return this.multi_front_ratio;
		}
		public void setFront_ratio(double value)
		{
			this.multi_front_ratio = value;
		}
		public double getRear_ratio()
		{
			return this.multi_rear_ratio;
		}
		public void setRear_ratio(double value)
		{
			this.multi_rear_ratio = value;
		}
		public double getHalf_width()
		{
			return this.multi_half_width;
		}
		public void setHalf_width(double value)
		{
			this.multi_half_width = value;
		}

		// From X_CP_DESCRIPTOR

		public double getWidth()
		{
			return this.xcp_width;
		}
		public void setWidth(double value)
		{
			this.xcp_width = value;
		}
		public double getSymmetry()
		{
			return this.xcp_symmetry;
		}
		public void setSymmetry(double value)
		{
			this.xcp_symmetry = value;
		}
		public double getBaseline_start()
		{
			return this.xcp_baseline_start;
		}
		public void setBaseline_start(double value)
		{
			this.xcp_baseline_start = value;
		}
		public double getBaseline_end()
		{
			return this.xcp_baseline_end;
		}
		public void setBaseline_end(double value)
		{
			this.xcp_baseline_end = value;
		}
		public double getFront_sh_time()
		{
			return this.xcp_front_sh_time;
		}
		public void setFront_sh_time(double value)
		{
			this.xcp_front_sh_time = value;
		}
		public double getRear_sh_time()
		{
			return this.xcp_rear_sh_time;
		}
		public void setRear_sh_time(double value)
		{
			this.xcp_rear_sh_time = value;
		}

		#endregion

		#region DescriptorRecord Interface Union Emulation

		/// <summary>
		/// This must run whenever a DescriptorRecord is created or copied. A field-by-field copy
		/// would leave these view fields pointing at the source object.
		/// </summary>
		public void ResetUnionPointers()
		{
			// Implementations of DescriptorRecord "union" definition
			this.BL    = this;
			this.HEAD  = this;
			this.PEAK  = this;
			this.EVENT = this;
			this.SLICE = this;
			this.EXT   = this;
			this.FRSH  = this;
			this.RRSH  = this;
			this.INIT  = this;
			this.XCP   = this;
		}

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Calling ResetUnionPointers here means every view field is non-null and refers to this
		/// instance as soon as the object is built.
		/// </summary>
		public DescriptorRecord()
		{
			this.ResetUnionPointers();
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// MemberwiseClone copies all value fields, but it also copies the view references, which
		/// still point at the original. Resetting them points the copy's views at the copy. Without
		/// this step, a write through copy.PEAK would change the original record.
		/// </summary>
		public object Clone()
		{
			DescriptorRecord copy = (DescriptorRecord)this.MemberwiseClone();
			copy.ResetUnionPointers();
			return copy;
		}

		#endregion
	}

		#region Array of bit flags to describe descriptor in terms of peak identification logic
	/// <summary>
	/// These values 0 to 22 are the codes stored in peak_type. Only some of them (initialize_info,
	/// baseline_info, front_shoulder_info and rear_shoulder_info) change how DescriptorRecord's
	/// accessors route their fields.
	/// </summary>
	public class DescriptorType
	{

		/// <summary>
		/// 	/* Descriptor Type */
		/// </summary>
		public const int extended_peak_info      =  0;
		public const int extended_peak_start_info=  1;
		public const int extended_peak_end_info  =  2;
		public const int slice_info              =  3;
		public const int front_shoulder_info     =  4;
		public const int rear_shoulder_info      =  5;
		public const int timed_event_info        =  6;
		public const int baseline_info           =  7;
		public const int normal_peak_info        =  8;
		public const int solvent_peak_info       =  9;
		public const int tangent_skim_peak_info  = 10;
		public const int negative_peak_info      = 11;
		public const int area_sum_peak_info      = 12;
		public const int header_info             = 13;
		public const int initialize_info         = 14;
		public const int data_name_info          = 15;
		public const int manual_peak_info        = 16;
		public const int man_neg_peak_info       = 17;
		public const int man_tan_peak_info       = 18;
		public const int man_exp_tan_peak_info   = 19;
		public const int recalc_solvent_peak_info= 20;
		public const int multipass_info          = 21;
		public const int x_cp_info               = 22; 
	}

	/// <summary>
	/// Integer flag constants 0 to 5. They are kept as consts so they can be used as switch labels.
	/// </summary>
	public class flag_pk_types
	{
   /* define flags for peak table */

		public const int baseline_pk    = 0;
		public const int penetration_pk = 1;
		public const int valley_pk      = 2;
		public const int horizontal_pk  = 3;
		public const int force_pk       = 4;
		public const int manual_pk      = 5;
	}
#endregion

    /// <summary>
    /// used to merge two Lists and sort them into ascending retention time
    /// In the complex world of peak searching the peak level and shoulder
    /// representations get their own list. at the very end of the peak search
    /// the two lists need to be merged and ordered.
    /// </summary>
	public partial class DO_PEAK : System.IComparable
	{
		/// <summary>
		/// The constructor creates only pk_info. FrontShId and RearShId stay null until they are
		/// assigned.
		/// </summary>
		public TGAPeakInfo pk_info;
		public List<DO_SHOULD> FrontShId, RearShId;
		public int NrFrontShoulders, NrRearShoulders;
		public DO_PEAK() : base()
		{
			this.pk_info = new TGAPeakInfo();
		}

		#region IComparable Members

		/// <summary>
		/// The argument is cast to DO_PEAK, so passing any other type throws InvalidCastException,
		/// and passing null fails when pk_info is read. Entries are compared by extracted time: for
		/// example, 3.2 against 4.1 gives -1. Equal times give 0, so this comparison alone does not
		/// fix the order of ties.
		/// </summary>
		int IComparable.CompareTo(object test)
		{
			DO_PEAK that = (DO_PEAK)test;
			double thisp = ExtractTimeValue(this.pk_info);
			double thatp = ExtractTimeValue(that.pk_info);

			if( thisp < thatp )
			{
				return -1;
			}
			if( thisp > thatp )
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// The case labels match DescriptorType values: 4 and 5 are front and rear shoulders, 6 is
		/// a timed event, 8 is a normal peak and 7 is a baseline. Baseline records and any type not
		/// listed give 0.0, so they sort ahead of every entry with a positive time. For example, a
		/// solvent peak (9) at 2.0 still sorts as 0.0.
		/// </summary>
		private double ExtractTimeValue(TGAPeakInfo pi)
		{
			switch( pi.peak_type )
			{
				case 4:
				case 5:
					return pi.T_FRSH.getShoulder_time();
				case 6:
					return pi.T_EVENT.getTime();
				case 8:
					return pi.T_PEAK.getRetention_time();
				case 7:
					return 0.0d;
				default:
					// should never happen - give it a make-belief value
					return 0.0d;
            }
		}
		#endregion
	}

	/// <summary>
	/// Holds one shoulder point as a time and a height, and is used in DO_PEAK's FrontShId and
	/// RearShId lists.
	/// </summary>
	public class DO_SHOULD
	{
		public double time;
		public double height;
	}
}
