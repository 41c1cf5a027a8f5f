/*
 * Subtracts a baseline from raw cardinal-point peak records, reading the records forward by index
 * through read_cp_data. find_baseline and find_tangent scan ahead from a record to set where the
 * baseline under a peak or valley lies and how steeply it runs. correct_peak,
 * correct_solvent_peak, correct_shoulder and process_slice then take that sloped line away from
 * areas and heights and pass the results to put_processed_peak or put_double_extended_peak. Every
 * step reads and writes one shared al_vars object (v_offset, v_offset_2, offset_time_2, v_slope,
 * bl_slope, bl_time, fix_backwards_offset, processed_peak), so a scan must set these fields before
 * a correction reads them. Flag words carry a start code in bits 4–7 and a stop code in bits 0–3.
 */
using System;

namespace BrilaTro.Integrator
{
	public partial class Integrator
	{
		/// <summary>
		/// Runs only when the peak's retention time plus 1.0 is later than v_time, or when
		/// fix_backwards_flag is set; otherwise al_bl is left unchanged. It walks records from
		/// rec_no until it finds a post-peak baseline, a read fails, or a REAR_SLOPE record comes
		/// up. Along the way it sets v_slope (valley slope), bl_slope (baseline slope) and v_time
		/// (where the valley ends).
		/// </summary>
		private void find_baseline(al_vars al_bl, int rec_no)
		{
			double dEndTime = 0.0;
			Boolean bUseThisCalibration = true;
			Boolean bFoundPostPeakBaseline = false;
			Boolean bFoundPostPeakBaselineSlope = false;
			Boolean EvtBaseFound = false;

			DescriptorRecord rec = null;
			// The clone lets peak_type be overwritten at the next steps without touching
			// al_bl.peak.
			rec = (DescriptorRecord)al_bl.peak.Clone();

			if ((al_bl.peak.PEAK.getRetention_time() + 1.0) > al_bl.v_time
				|| al_bl.al_parameters.fix_backwards_flag)
			{
				double dMaxEndTime = al_bl.v_time;
				// Starting at double.MaxValue means the first candidate slope is always smaller
				// and is taken; if no candidate is found, bl_slope replaces it after the loop.
				al_bl.v_slope = double.MaxValue;
				al_bl.bl_slope = 0.0;
				int lRecNo = rec_no;
				rec.peak_type = (Int32)EvenType.SGP_PEAK;
				ObjectWrap ow = new ObjectWrap(rec);
				// The record read into ow becomes rec, so after the loop rec holds the last record
				// read, which the fix-backwards branch inspects.
				while (!bFoundPostPeakBaseline && read_cp_data(ow, lRecNo) && ((DescriptorRecord)ow.obj).peak_type != REAR_SLOPE)
				{
					rec = (DescriptorRecord)ow.obj;

					if ((((EvenType)rec.peak_type == EvenType.SGP_PEAK)
						|| ((EvenType)rec.peak_type == EvenType.SGP_FAKED_PEAK)
						|| ((EvenType)rec.peak_type == EvenType.SGP_SLOPE_END)))
					{
						if (!al_bl.al_parameters.fix_backwards_flag)
						{
							// A peak-like record that follows one already marked as ending the
							// baseline slope closes the search.
							if (bFoundPostPeakBaselineSlope)
							{
								bFoundPostPeakBaselineSlope = false;
								bFoundPostPeakBaseline = true;
							}
							else 
							{
								/* get first start record after valley */
								/* peak slope */
								if (bUseThisCalibration)
								{
									// On the first peak-like record only, a start code of 0 or 1
									// moves the baseline anchor bl_time to this peak's front.
									if ((UInt32)GET_START_CODE((Int32)rec.flag_peak) == 0 || (UInt32)GET_START_CODE((Int32)rec.flag_peak) == 1)
									{
										bUseThisCalibration = false;
										al_bl.bl_time = rec.PEAK.getFront_time();
										reset_valley(al_bl);
									}
								}
								// Fronts within 0.01 of v_time are skipped so the division span is
								// never near zero. Example: front height 2, v_offset_2 1, front
								// time 5, v_time 4 gives d = 1.
								if ((rec.PEAK.getFront_time() - al_bl.v_time) > 0.01)
								{
									double d = (rec.PEAK.getFront_height() - al_bl.v_offset_2) / (rec.PEAK.getFront_time() - al_bl.v_time);
									if (d < al_bl.v_slope)
									{
										dMaxEndTime = rec.PEAK.getFront_time();
										al_bl.v_slope = d;
									}
								}
								double dNewSlope;
								// Slope from the valley point to this peak's rear end; a zero time
								// span yields 0 instead of dividing.
								if (((rec.PEAK.getFront_time() + rec.PEAK.getDuration()) - al_bl.v_time) != 0.0)
									dNewSlope = (rec.PEAK.getRear_height() - al_bl.v_offset_2) / (rec.PEAK.getFront_time() + rec.PEAK.getDuration() - al_bl.v_time);
								else
									dNewSlope = 0.0;

								// The rear end is also taken when the start code is 0 or 1 or the
								// peak is faked, so in those cases v_slope can rise, unlike the
								// front check above, which only lowers it.
								if ((UInt32)GET_START_CODE((Int32)rec.flag_peak) == 0 || (UInt32)GET_START_CODE((Int32)rec.flag_peak) == 1 || dNewSlope < al_bl.v_slope || (EvenType)rec.peak_type == EvenType.SGP_FAKED_PEAK)
								{
									dMaxEndTime = rec.PEAK.getFront_time() + rec.PEAK.getDuration();
									al_bl.v_slope = dNewSlope;
								}
								// Rear height divided by the time elapsed since the baseline
								// anchor bl_time.
								al_bl.bl_slope = rec.PEAK.getRear_height() / (rec.PEAK.getFront_time() + rec.PEAK.getDuration() - al_bl.bl_time);
							}
						}
					}
					if (((EvenType)rec.peak_type == EvenType.SGP_PEAK)
						|| ((EvenType)rec.peak_type == EvenType.SGP_FAKED_PEAK)
						|| ((EvenType)rec.peak_type == EvenType.SGP_SLOPE_END))
					{
						// A stop code of 0 without SET_IN(9) marks the baseline slope as found;
						// dEndTime keeps this peak's end for the baseline-record check further
						// down.
						if (((UInt32)GET_STOP_CODE((Int32)rec.flag_peak) == 0 && !SET_IN(9, (Int32)rec.flag_peak)))
						{
							bFoundPostPeakBaselineSlope = true;
							dEndTime = rec.PEAK.getFront_time() + rec.PEAK.getDuration();	/* time where the peak we look at ends */

							if (rec.PEAK.getFront_time() + rec.PEAK.getDuration() - al_bl.bl_time == 0.0)
								al_bl.bl_slope = 0.0;
							else
								al_bl.bl_slope = rec.PEAK.getRear_height() / (rec.PEAK.getFront_time() + rec.PEAK.getDuration() - al_bl.bl_time);
						}
					}
					// An event record with code 0 sets time_baseline, which the check below
					// compares against later peaks.
					if ((EvenType)rec.peak_type == EvenType.SGP_EVENT && rec.EVENT.getCode() == 0)
					{
						al_bl.time_baseline = rec.EVENT.getTime_event();
					}
					// EvtBaseFound later lets a baseline record cap v_slope at bl_slope.
					if (SET_IN(9, (Int32)rec.flag_peak) && (al_bl.time_baseline < rec.PEAK.getRetention_time()))
					{
						EvtBaseFound = true;
					}
					// Only baseline records at or after bl_time and with height above -9.99e+37
					// are used.
					if ((EvenType)rec.peak_type == EvenType.SGP_BASELINE && rec.BL.getTime() >= al_bl.bl_time
							&& rec.BL.getHeight() > (-9.99e+37)) {
							if (bFoundPostPeakBaselineSlope) {
								bFoundPostPeakBaselineSlope = false;
								bFoundPostPeakBaseline = true;
								// A baseline record lying more than 0.01 before the end of the
								// marked peak sets bl_slope from bl_value to this point.
								if (rec.BL.getTime() <= (dEndTime - .01))
								{
									double d = rec.BL.getTime() - al_bl.bl_time;
									al_bl.bl_slope = (0.0 == d) ? 0.0 : ((rec.BL.getHeight() - al_bl.bl_value) / d);
									EvtBaseFound = true;
								}
							}
							else
							{
								bFoundPostPeakBaseline = true;
								if ((rec.BL.getTime() - al_bl.bl_time) == 0.0)
									al_bl.bl_slope = 0.0;
								else
									al_bl.bl_slope = (rec.BL.getHeight() - al_bl.bl_value) / (rec.BL.getTime() - al_bl.bl_time);

								// A flat baseline also flattens a rising valley slope.
								if (al_bl.bl_slope == 0.0 && al_bl.v_slope > 0.0)
								{
									al_bl.v_slope = 0.0;
								}
							}
							// v_slope is never left steeper than bl_slope once EvtBaseFound is
							// set.
							if (EvtBaseFound && al_bl.v_slope > al_bl.bl_slope)
							{
								al_bl.v_slope = al_bl.bl_slope;
							}
						}
					/* here to catch drop-lines */
					if ((UInt32)GET_STOP_CODE((Int32)rec.flag_peak) == 3)
					{
						// Stop code 3 ends the search with both slopes flat and v_time set to this
						// record's end.
						bFoundPostPeakBaseline = true;
						al_bl.v_slope = 0.0;
						al_bl.bl_slope = 0.0;
						dMaxEndTime = rec.PEAK.getFront_time() + rec.PEAK.getDuration();
					}
					++lRecNo;
				}
				if (al_bl.v_slope == double.MaxValue)
				{
					al_bl.v_slope = al_bl.bl_slope;
				}
				// Front shoulders and shoulder ends keep their own v_time.
				if (al_bl.peak.peak_type != (Int32)EvenType.SGP_FRONT_SHOULDER
					&& al_bl.peak.peak_type != (Int32)EvenType.SGP_SHOULDER_END)
					al_bl.v_time = dMaxEndTime;

				// In fix-backwards mode the slopes are discarded and fix_backwards_offset and
				// v_time come from the last record read or from the peak itself.
				if (al_bl.al_parameters.fix_backwards_flag)
				{
					al_bl.bl_slope = 0.0;
					al_bl.v_slope = 0.0;
					reset_valley(al_bl);
					// If the last record is a baseline point, the offset is its height relative to
					// bl_value, and the method stops here.
					if ((EvenType)rec.peak_type == EvenType.SGP_BASELINE)
					{
						al_bl.fix_backwards_offset = rec.BL.getHeight() - al_bl.bl_value;
						al_bl.v_time = rec.BL.getTime();
						return;
					}
					if (bFoundPostPeakBaseline && !SET_IN(9, (Int32)rec.flag_peak))
					{
						// Of the two peaks, the one with the lower rear height supplies the offset
						// and the end time.
						if (rec.PEAK.getRear_height() < al_bl.peak.PEAK.getRear_height())
						{
							al_bl.fix_backwards_offset = rec.PEAK.getRear_height();
							al_bl.v_time = rec.PEAK.getFront_time() + rec.PEAK.getDuration();
						}
						else
						{
							al_bl.fix_backwards_offset = al_bl.peak.PEAK.getRear_height();
							al_bl.v_time = al_bl.peak.PEAK.getFront_time() + al_bl.peak.PEAK.getDuration();
						}
					}
					else
					{
						// A negative rear height keeps the mode; otherwise a valley slope to the
						// peak end is computed and fix_backwards_flag is cleared for later steps.
						if (al_bl.peak.PEAK.getRear_height() < 0.0)
						{
							al_bl.fix_backwards_offset = al_bl.peak.PEAK.getRear_height();
							al_bl.v_time = al_bl.peak.PEAK.getFront_time() + al_bl.peak.PEAK.getDuration();
						}
						else
						{
							al_bl.v_slope = (al_bl.peak.PEAK.getRear_height() - al_bl.v_offset_2) / ((al_bl.peak.PEAK.getFront_time() + al_bl.peak.PEAK.getDuration() - al_bl.v_time));
							al_bl.al_parameters.fix_backwards_flag = false;
							al_bl.v_time = al_bl.peak.PEAK.getFront_time() + al_bl.peak.PEAK.getDuration();
						}
					}
				}
			}
		} /* find_baseline */


		/// <summary>
		/// Low four bits; for example, flag 0x35 gives stop code 5.
		/// </summary>
		public static int GET_STOP_CODE(int flag_bits)
		{
			return flag_bits & 0xf;
		}

		/// <summary>
		/// Bits 4 to 7; for example, flag 0x35 gives start code 3.
		/// </summary>
		public static int GET_START_CODE(int flag_bits)
		{
			return (flag_bits >> 4) & 0xf;
		}

		/// <summary>
		/// Scales the slice start and width by time_factor, then loads the five raw areas a to e in
		/// order. Each area is corrected and emitted by do_one_slice until one returns true; later
		/// areas are still loaded but not processed. Each processed area moves the start time on by
		/// one slice width, so the areas become consecutive slices.
		/// </summary>
		private void process_slice(al_vars al_bl, DescriptorRecord cp_record_0)
		{
			al_bl.processed_peak.peak_type = (Int32)EvenType.SGP_SLICE;
			al_bl.processed_peak.T_SLICE.setStart_time(cp_record_0.SLICE.getStart_time()*al_bl.time_factor);
			al_bl.processed_peak.T_SLICE.setSlice_width(cp_record_0.SLICE.getSlice_width()*al_bl.time_factor);
			/* 5-times IE to correct for offset */
			Boolean found_value = false;
			
			al_bl.processed_peak.T_SLICE.setSlice_area(cp_record_0.SLICE.getSlice_area_a());
			found_value = do_one_slice(al_bl, cp_record_0);

			al_bl.processed_peak.T_SLICE.setSlice_area(cp_record_0.SLICE.getSlice_area_b());
			if (!found_value)
			{
				found_value = do_one_slice(al_bl, cp_record_0);
			}

			al_bl.processed_peak.T_SLICE.setSlice_area(cp_record_0.SLICE.getSlice_area_c());
			if (!found_value)
			{
				found_value = do_one_slice(al_bl, cp_record_0);
			}

			al_bl.processed_peak.T_SLICE.setSlice_area(cp_record_0.SLICE.getSlice_area_d());
			if (!found_value)
			{
				found_value = do_one_slice(al_bl, cp_record_0);
			}

			al_bl.processed_peak.T_SLICE.setSlice_area(cp_record_0.SLICE.getSlice_area_e());
			if (!found_value)
			{
				found_value = do_one_slice(al_bl, cp_record_0);
			}
		}

		/// <summary>
		/// Subtracts from the loaded area a constant offset (width × fix_backwards_offset) and the
		/// sloped baseline at the slice midpoint ((start − bl_time + width/2) × bl_slope × width),
		/// then scales the result. The start time is divided by time_factor to bring it back to raw
		/// units. Example: area 10, width 2, offset 1, raw start 5, bl_time 4, slope 0.5, scale 1
		/// gives 10 − 2 − 2 = 6.
		/// </summary>
		private Boolean do_one_slice(al_vars al_bl, DescriptorRecord cp_record_0)
		{
			if (
					al_bl.processed_peak.T_SLICE.getSlice_area() > (-9.99e+37)
				)
			{
				al_bl.processed_peak.T_SLICE.setSlice_area((
					
						al_bl.processed_peak.T_SLICE.getSlice_area()
						- cp_record_0.SLICE.getSlice_width() * al_bl.fix_backwards_offset
						- (
								al_bl.processed_peak.T_SLICE.getStart_time() / al_bl.time_factor
								- al_bl.bl_time
								+ cp_record_0.SLICE.getSlice_width() / 2
							)
						* al_bl.bl_slope
						* cp_record_0.SLICE.getSlice_width()
					)
					* al_bl.parameters.i_area_scale_factor
				);
				// An area_reject of 0 lets every slice through.
				if (
						al_bl.processed_peak.T_SLICE.getSlice_area() > al_bl.al_parameters.area_reject
						|| al_bl.al_parameters.area_reject == 0.0
					)
					put_processed_peak(this.Parameters, al_bl);
				// The start time advances even when a slice is rejected, so the following slices
				// keep their positions.
				al_bl.processed_peak.T_SLICE.setStart_time(
						al_bl.processed_peak.T_SLICE.getStart_time()
						+ al_bl.processed_peak.T_SLICE.getSlice_width()
					);
				// false tells process_slice to go on with the next area; true is returned when the
				// area is not above -9.99e+37, and the caller then stops.
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Scans from rec_no for the tangent line under a valley peak. It sets the anchor
		/// (v_offset, v_offset_2, bl_time, offset_time_2), end_height, duration and the least slope
		/// v_slope. It returns at the first record that marks a post-peak slope, or when a read
		/// fails.
		/// </summary>
		private void find_tangent(al_vars al_bl, int rec_no)
		{
			double dSlope = 0.0;
			double duration_tangent_slope = 0.0;
			Boolean bUseThisCalibration = true;
			Boolean bFoundEndBL = false;
			Boolean bFoundPostPeakBaselineSlope = false;

			al_bl.v_slope = double.MaxValue;
			for (int n = rec_no; ; ++n)
			{
				DescriptorRecord rec = null;
				ObjectWrap ow = new ObjectWrap(rec);
				Boolean bReadSucess = read_cp_data(ow, n);
				rec = (DescriptorRecord)ow.obj;

				if (bReadSucess)
				{
					if ((EvenType)rec.peak_type == EvenType.SGP_ENDPOSTPEAK)
					{
						bFoundPostPeakBaselineSlope = true;
					}
					if ((EvenType)rec.peak_type == EvenType.SGP_PEAK_VALLEY)
					{
						// bFoundEndBL can only become true while the first valley record is
						// handled.
						if (bUseThisCalibration)
							bFoundEndBL = true;
						if (bUseThisCalibration)
						{
							// A start code of 0 anchors the tangent at this peak's front; with
							// extended peaks, the next record is read as its extension to size the
							// tangent shift.
							if ((UInt32)GET_START_CODE((Int32)rec.flag_peak) == 0)
							{
								bUseThisCalibration = false;
								DescriptorRecord extrec = new DescriptorRecord();
								if (al_bl.parameters.i_extended_peaks)
								{
									// Incrementing n here means the extension record is consumed
									// and not read again by the loop.
									++n;
									ObjectWrap extOW = new ObjectWrap(extrec);
									bReadSucess = read_cp_data(extOW, n);
									extrec = (DescriptorRecord)extOW.obj;
								}
								// Inflection times count only when above 0.5; without a usable
								// rear inflection, the width is estimated from the area.
								if (al_bl.parameters.i_extended_peaks && bReadSucess && ((EvenType)extrec.peak_type == EvenType.SGP_PEAK_EXT && extrec.EXT.getFront_inflxion_time() > 0.5))
								{
									if (extrec.EXT.getRear_inflxion_time() > 0.5)
									{
										duration_tangent_slope = extrec.EXT.getRear_inflxion_time() - extrec.EXT.getFront_inflxion_time();
									}
									else
									{
										// Width estimate: area above the front-to-rear trapezoid
										// divided by height above the mean of the end heights.
										// Example: area 20, duration 4, front 1, rear 3, height 7
										// gives (20 − 8) / 5 = 2.4.
										double denominator = rec.PEAK.getHeight() - 0.5 * (rec.PEAK.getFront_height() + rec.PEAK.getRear_height());
										if (0.0 == denominator)
											duration_tangent_slope = 0.0;
										else
											duration_tangent_slope = (rec.PEAK.getArea() - rec.PEAK.getDuration() * 0.5F * (rec.PEAK.getFront_height() + rec.PEAK.getRear_height())) / denominator;
									}
								}
								// Limited to the front-to-apex span, then squared over four times
								// that span. Example: 2.4 with span 3 gives 5.76 / 12 = 0.48.
								if (duration_tangent_slope > rec.PEAK.getRetention_time() - rec.PEAK.getFront_time())
								{
									duration_tangent_slope = rec.PEAK.getRetention_time() - rec.PEAK.getFront_time();
								}
								if (duration_tangent_slope < 0)
								{
									duration_tangent_slope = 0;
								}
								else
								{
									duration_tangent_slope = duration_tangent_slope * duration_tangent_slope / (4.0 * (rec.PEAK.getRetention_time() - rec.PEAK.getFront_time()));
								}
								al_bl.v_offset = rec.PEAK.getFront_height();
								al_bl.v_offset_2 = rec.PEAK.getFront_height();
								al_bl.end_height = rec.PEAK.getFront_height();
								al_bl.bl_time = rec.PEAK.getFront_time();
								al_bl.offset_time_2 = rec.PEAK.getFront_time();
							}
							else
							{
								// For other start codes, the offset is only lowered, never raised,
								// and bFoundEndBL is cleared so the offset shift below is not
								// applied.
								bUseThisCalibration = false;
								if (rec.PEAK.getFront_height() <= al_bl.v_offset_2)
								{
									al_bl.v_offset = rec.PEAK.getFront_height();
									al_bl.v_offset_2 = rec.PEAK.getFront_height();
								}
								al_bl.bl_time = rec.PEAK.getFront_time();
								al_bl.offset_time_2 = rec.PEAK.getFront_time();
								bFoundEndBL = false;
							}
						}

						// Slope from the anchor to the rear end, stretched by
						// duration_tangent_slope; a zero span gives 0.
						if (rec.PEAK.getFront_time() - al_bl.offset_time_2 + duration_tangent_slope + rec.PEAK.getDuration() == 0.0)
							dSlope = 0.0;
						else
							dSlope = (rec.PEAK.getRear_height() - al_bl.v_offset_2) / (rec.PEAK.getFront_time() + duration_tangent_slope - al_bl.offset_time_2 + rec.PEAK.getDuration());
						if (dSlope <= al_bl.v_slope)
						{
							al_bl.v_slope = dSlope;
						}
						al_bl.end_height = rec.PEAK.getRear_height();
						al_bl.duration = rec.PEAK.getFront_time() + rec.PEAK.getDuration() - al_bl.offset_time_2;

						/* here to catch drop-lines */
						if ((UInt32)GET_STOP_CODE((Int32)rec.flag_peak) == 0 && !SET_IN(9, (Int32)rec.flag_peak))
						{
							bFoundPostPeakBaselineSlope = true;
							al_bl.bl_slope = dSlope;

						}
					}
					// A usable baseline record always ends the scan, but it changes the slope only
					// when it lies after offset_time.
					if ((EvenType)rec.peak_type == EvenType.SGP_BASELINE && rec.BL.getHeight() > (-9.99e+37))
					{
						bFoundPostPeakBaselineSlope = true;
						if (rec.BL.getTime() > al_bl.offset_time)
						{
							if (rec.BL.getTime() - al_bl.offset_time_2 == 0.0)
								dSlope = 0.0;
							else
							{
								dSlope = (rec.BL.getHeight() - al_bl.v_offset_2) / (rec.BL.getTime() - al_bl.offset_time_2);
								al_bl.bl_slope = dSlope;
							}
						}
					}
				}
				// Both offsets move up by duration_tangent_slope × v_slope, for example 0.48 × 0.5
				// = 0.24.
				if (bFoundPostPeakBaselineSlope && bFoundEndBL)
				{
					if (dSlope < al_bl.v_slope)
					{
						al_bl.v_slope = dSlope;
					}
					al_bl.v_offset += duration_tangent_slope * al_bl.v_slope;
					al_bl.v_offset_2 += duration_tangent_slope * al_bl.v_slope;
					al_bl.bl_slope = dSlope;
				}
				if (bFoundPostPeakBaselineSlope || !bReadSucess)
					return;
			}
		}


		/// <summary>
		/// Computes the shoulder height above the sloped baseline, in height_factor units. It then
		/// looks forward from the current record for the next record whose type lies from SGP_PEAK
		/// up to, but not including, SGP_SLOPE_START. The shoulder is emitted only if its time
		/// falls strictly inside that peak, and becomes SGP_SHOULDER_END when it lies after the
		/// apex.
		/// </summary>
		private void correct_shoulder(al_vars al_bl)
		{
			int n;
			Boolean read;
			DescriptorRecord rec = null;
			DescriptorRecord peak_rec = al_bl.peak;

			al_bl.processed_peak.peak_type = peak_rec.peak_type;
			al_bl.processed_peak.flag_peak = peak_rec.flag_peak;
			al_bl.processed_peak.T_FRSH.setShoulder_time(peak_rec.FRSH.getTime() * al_bl.time_factor);
			// Example: shoulder height 5, no fix offset, v_offset_2 1, time 6, offset_time_2 4,
			// slope 0.5 gives 5 − 1 − 1 = 3.
			al_bl.processed_peak.T_FRSH.setShoulder_height((peak_rec.FRSH.getHeight() - al_bl.fix_backwards_offset - al_bl.v_offset_2 - (peak_rec.FRSH.getTime() - al_bl.offset_time_2) * al_bl.v_slope) * al_bl.height_factor);

			n = al_bl.this_cp_rec_no;
			++n;
			Boolean reading = false;
			ObjectWrap ow = new ObjectWrap(rec);
			// The loop stops at the first peak-range record or at a failed read; n advances only
			// past other record types.
			while (!reading && (read = read_cp_data(ow, n)))
			{
				rec = (DescriptorRecord)ow.obj;
				if ((((EvenType)rec.peak_type >= EvenType.SGP_PEAK)
					&& ((EvenType)rec.peak_type < EvenType.SGP_SLOPE_START)))
				{
					reading = true;
					if (peak_rec.FRSH.getTime() > rec.PEAK.getFront_time() && peak_rec.FRSH.getTime() < rec.PEAK.getFront_time() + rec.PEAK.getDuration())
					{
						if (peak_rec.FRSH.getTime() > rec.PEAK.getRetention_time())
						{
							al_bl.processed_peak.peak_type = (Int32)EvenType.SGP_SHOULDER_END;
						}
						put_processed_peak(this.Parameters, al_bl);
					}
				}
				if (read && !reading)
				{
					++n;
				}
			}
		}

		/// <summary>
		/// Subtracts the linear baseline from the peak's area and height. Valley peaks get their
		/// area from area_correction instead. It then adjusts the start and stop codes and decides
		/// whether the peak is kept, stored in extended form, or dropped along with its shoulders.
		/// </summary>
		private void correct_peak(al_vars al_bl)
		{
			DescriptorRecord peak_rec = al_bl.peak;
			al_bl.processed_peak.flag_peak = peak_rec.flag_peak;
			al_bl.processed_peak.peak_type = peak_rec.peak_type;

			al_bl.processed_peak.T_PEAK.setRetention_time(peak_rec.PEAK.getRetention_time()*al_bl.time_factor);
			// Baseline height at the peak front; for example, v_offset_2 1, front 6, offset_time_2
			// 4, slope 0.5 gives 2.
			al_bl.v_offset = al_bl.v_offset_2 + (peak_rec.PEAK.getFront_time() - al_bl.offset_time_2) * al_bl.v_slope;
			al_bl.offset_time = peak_rec.PEAK.getFront_time();
			// The area under a trapezoid baseline is subtracted; for example, area 20, duration 4,
			// v_offset 2, fix_b 0, slope 0.5 gives 20 − 3 × 4 = 8.
			al_bl.processed_peak.T_PEAK.setArea((peak_rec.PEAK.getArea() - (al_bl.v_offset + al_bl.fix_b + al_bl.v_slope * peak_rec.PEAK.getDuration() / 2.0) * peak_rec.PEAK.getDuration()) * al_bl.parameters.i_area_scale_factor);
			al_bl.area_adjusted = al_bl.processed_peak.T_PEAK.getArea();
			al_bl.processed_peak.T_PEAK.setHeight((peak_rec.PEAK.getHeight() - al_bl.fix_b - al_bl.v_offset - (peak_rec.PEAK.getRetention_time() - peak_rec.PEAK.getFront_time()) * al_bl.v_slope) * al_bl.height_factor);
			// For a valley on a falling baseline, the height is the smaller of an
			// exponential-decay estimate h1 and a linear one h2 when the rear height is not
			// negative.
			if ((EvenType)peak_rec.peak_type == EvenType.SGP_PEAK_VALLEY && al_bl.bl_slope < 0)
			{
				double dRatioEndStart;
				if (al_bl.v_offset > 0.0)
					dRatioEndStart = al_bl.end_height / al_bl.v_offset;
				else
					dRatioEndStart = 0.01;
				// Ratio kept no lower than 0.203188, the same limit area_correction uses.
				if (dRatioEndStart < 0.203188)
				{
					dRatioEndStart = 0.203188;
				}

				double h1 = (peak_rec.PEAK.getHeight() - al_bl.v_offset * Math.Exp(Math.Log(dRatioEndStart) * (peak_rec.PEAK.getRetention_time() - peak_rec.PEAK.getFront_time()) / al_bl.duration)) * al_bl.height_factor;
				if (peak_rec.PEAK.getRear_height() < 0.0)
				{
					double h2 = al_bl.processed_peak.T_PEAK.getHeight();
				}
				else
				{
					double h2 = (peak_rec.PEAK.getHeight() - al_bl.v_offset * (al_bl.duration - peak_rec.PEAK.getRetention_time() + peak_rec.PEAK.getFront_time()) / al_bl.duration) * al_bl.height_factor;
					if (h2 > h1)
						al_bl.processed_peak.T_PEAK.setHeight(h1);
					else
						al_bl.processed_peak.T_PEAK.setHeight(h2);
				}
					
				// area_correction also sets v_offset_2, which carries the baseline end on to the
				// next peak.
				area_correction(al_bl, peak_rec);
				al_bl.processed_peak.T_PEAK.setArea(al_bl.area_adjustment * al_bl.parameters.i_area_scale_factor);
			}
			else if ((EvenType)peak_rec.peak_type == EvenType.SGP_PEAK_VALLEY)
			{
				area_correction(al_bl, peak_rec);
				al_bl.processed_peak.T_PEAK.setArea(al_bl.area_adjustment * al_bl.parameters.i_area_scale_factor);
			}
			else
			{
				// For other peaks, the baseline height at the peak end is carried forward as
				// v_offset_2.
				al_bl.v_offset_2 = al_bl.v_offset + peak_rec.PEAK.getDuration() * al_bl.v_slope;
			}

			al_bl.offset_time_2 = al_bl.offset_time + peak_rec.PEAK.getDuration();

			// When the rear end is within 0.5 of the baseline and ends more than 0.5 before
			// bl_time, the stop code becomes 1.
			if ((UInt32)GET_STOP_CODE((Int32)al_bl.processed_peak.flag_peak) != 0 && al_bl.offset_time_2 < al_bl.bl_time - 0.5 && peak_rec.PEAK.getRear_height() - al_bl.v_offset_2 - al_bl.fix_b < 0.5)
			{
				al_bl.processed_peak.flag_peak = SET_STOP_CODE(al_bl.processed_peak.flag_peak, 1);
			}
			if ((UInt32)GET_START_CODE((Int32)al_bl.processed_peak.flag_peak) != 0 && peak_rec.PEAK.getFront_height() - al_bl.v_offset - al_bl.fix_b < 0.5)
			{
				al_bl.processed_peak.flag_peak = SET_START_CODE(al_bl.processed_peak.flag_peak, 1);
			}

			// Fix-backwards mode always forces stop code 3.
			if (al_bl.al_parameters.fix_backwards_flag)
			{
				al_bl.processed_peak.flag_peak = SET_STOP_CODE(al_bl.processed_peak.flag_peak, 3);
			}
			al_bl.extend_follows = false;
			// Faked peaks pass on their absolute area; others pass when the area reaches
			// area_reject or area_reject is 0.
			if (
				(al_bl.processed_peak.peak_type == (Int32)EvenType.SGP_FAKED_PEAK && Math.Abs(al_bl.processed_peak.T_PEAK.getArea()) >= al_bl.al_parameters.area_reject)
				||
				(al_bl.processed_peak.T_PEAK.getArea() >= al_bl.al_parameters.area_reject || al_bl.al_parameters.area_reject == 0.0)
				)
			{
				// A faked peak with non-negative area and height is relabelled as an ordinary
				// peak.
				if (al_bl.processed_peak.peak_type == (Int32)EvenType.SGP_FAKED_PEAK && al_bl.processed_peak.T_PEAK.getArea() >= 0.0 && al_bl.processed_peak.T_PEAK.getHeight() >= 0.0)
				{
					al_bl.processed_peak.peak_type = (Int32)EvenType.SGP_PEAK;
				}

				// In extended modes prepare_store records the geometry. Slope ends, and runs with
				// only double-extended storage, are written immediately; other extended peaks
				// return with extend_follows set.
				if (al_bl.parameters.i_extended_peaks || al_bl.parameters.i_double_extended)
				{
					prepare_store(al_bl);
					if (al_bl.processed_peak.peak_type == (Int32)EvenType.SGP_SLOPE_END)
					{
						al_bl.processed_peak.T_PEAK.setSymmetry(0.0);
						al_bl.processed_peak.T_PEAK.setWidth(0.0);
					}

					if (al_bl.processed_peak.peak_type == (Int32)EvenType.SGP_SLOPE_END || !al_bl.parameters.i_extended_peaks)
					{
						put_double_extended_peak(al_bl);
						return;
					}
				}
			}
			else
			{
				// A rejected peak discards its shoulders and resets both counts.
				if (0 != al_bl.NrFrontShoulders || 0 != al_bl.NrRearShoulders)
					PeakDestroyShoulders(al_bl.peakid);
				al_bl.NrFrontShoulders = 0;
				al_bl.NrRearShoulders = 0;

			}
		}

		/// <summary>
		/// Does work only when solvent_time is earlier than the peak's retention time. The peak's
		/// own baseline offset v comes from its front height, and the areas of valley peaks skimmed
		/// under a zero-area solvent peak are subtracted. solvent_time then moves to the peak end.
		/// </summary>
		private void correct_solvent_peak(al_vars al_bl)
		{
			DescriptorRecord peak_rec = al_bl.peak;
			int n = al_bl.this_cp_rec_no;

			if (al_bl.solvent_time < peak_rec.PEAK.getRetention_time())
			{
				al_bl.processed_peak.T_PEAK.setArea(0.0);
				if (peak_rec.PEAK.getArea() == 0.0)
				{
					// Get following slope info
					n++;
					Boolean bFoundSlopeEnd = false;
					// The walk stops at SGP_ENDPOSTPEAK or at a failed read; each valley record in
					// between is skimmed with find_tangent.
					DescriptorRecord rec = peak_rec;
					while (!bFoundSlopeEnd)
					{
						ObjectWrap ow = new ObjectWrap(rec);
						Boolean reading = read_cp_data(ow, n);
						if (!reading)
							break;
						rec = (DescriptorRecord)ow.obj;

						if ((EvenType)rec.peak_type == EvenType.SGP_ENDPOSTPEAK)
						{
							bFoundSlopeEnd = true;
						}
						if ((EvenType)rec.peak_type == EvenType.SGP_PEAK_VALLEY)
						{
							find_tangent(al_bl, n);
							al_bl.v_offset = al_bl.v_offset_2; // Tangent skim
							area_correction(al_bl, rec);
							// The processed area starts at 0 and collects the negated valley
							// areas, which are added to the raw area further down.
							al_bl.processed_peak.T_PEAK.setArea(al_bl.processed_peak.T_PEAK.getArea() - al_bl.area_adjustment);
							al_bl.offset_time += rec.PEAK.getDuration();
							al_bl.offset_time_2 += rec.PEAK.getDuration();
						}
						if (reading && !bFoundSlopeEnd)
						{
							++n;
						}
					}
					// The last record read replaces peak_rec, so later times, heights and flags
					// come from it.
					peak_rec = rec;
				}
				al_bl.solvent_time = peak_rec.PEAK.getFront_time() + peak_rec.PEAK.getDuration();
				al_bl.extend_follows = false;
				double v;
				// v is the front height when negative, else 0.
				if (peak_rec.PEAK.getFront_height() < 0.0)
					v = peak_rec.PEAK.getFront_height();
				else
					v = 0.0;

				// If v + bl_value lies below v_offset, v is raised to v_offset − bl_value when
				// that is negative, else to 0.
				if (
						(v < 0.0)
						&& ((v + al_bl.bl_value) < al_bl.v_offset)
					)
				{
					if ((al_bl.v_offset - al_bl.bl_value) < 0.0)
					{
						v = al_bl.v_offset - al_bl.bl_value;
					}
					else
					{
						v = 0.0;
					}
				}
				// The zero-duration case also keeps the slope divisions below from running.
				if ((UInt32)GET_STOP_CODE((Int32)peak_rec.flag_peak) == 3 || peak_rec.PEAK.getDuration() == 0.0 || al_bl.al_parameters.fix_backwards_flag)
				{
					al_bl.v_slope = 0.0;
				}
				else if (SET_IN(9, (Int32)peak_rec.flag_peak))
				{
					int n2;
					// The record read for the slope is one past n, or two past with extended
					// peaks; if the read fails, the peak's rear height is used instead.
					if (al_bl.parameters.i_extended_peaks)
					{
						n2 = n + 2;
					}
					else
					{
						n2 = n + 1;
					}
					DescriptorRecord rec = null;
					ObjectWrap ow = new ObjectWrap(rec);
					Boolean reading = read_cp_data(ow, n2); // try to read the next record, can fail ...
					rec = (DescriptorRecord)ow.obj;
					if (reading) // ... or succeed
					{
						al_bl.v_slope = (rec.BL.getHeight() - v - al_bl.bl_value) / peak_rec.PEAK.getDuration();
					}
					else // it failed, fallback to this one
					{
						al_bl.v_slope = (peak_rec.PEAK.getRear_height() - v) / peak_rec.PEAK.getDuration();
					}
				}
				else
				{
					al_bl.v_slope = (peak_rec.PEAK.getRear_height() - v) / peak_rec.PEAK.getDuration();
				}
				// Fix-backwards mode is used up here: the offset comes from the rear height and
				// the flag is cleared.
				if (al_bl.al_parameters.fix_backwards_flag)
				{
					al_bl.al_parameters.fix_backwards_flag = false;
					al_bl.fix_backwards_offset = peak_rec.PEAK.getRear_height();
				}
				else
				{
					al_bl.fix_backwards_offset = 0.0;
				}

				al_bl.processed_peak.flag_peak = peak_rec.flag_peak;
				al_bl.processed_peak.peak_type = peak_rec.peak_type;
				al_bl.processed_peak.T_PEAK.setRetention_time(peak_rec.PEAK.getRetention_time() * al_bl.time_factor);
				// Raw area plus the collected valley corrections, minus the offset rectangle and
				// the slope triangle. Example: area 30, corrections −5, offsets 0, duration 4,
				// slope 0.5 gives 30 − 5 − 4 = 21.
				al_bl.processed_peak.T_PEAK.setArea((peak_rec.PEAK.getArea() + al_bl.processed_peak.T_PEAK.getArea() - (al_bl.fix_backwards_offset + v) * peak_rec.PEAK.getDuration() - al_bl.v_slope * peak_rec.PEAK.getDuration() * peak_rec.PEAK.getDuration() / 2) * al_bl.parameters.i_area_scale_factor);
				al_bl.area_adjusted = al_bl.processed_peak.T_PEAK.getArea();
				al_bl.processed_peak.T_PEAK.setHeight((peak_rec.PEAK.getHeight() - al_bl.fix_backwards_offset - v - al_bl.v_slope * (peak_rec.PEAK.getRetention_time() - peak_rec.PEAK.getFront_time())) * al_bl.height_factor);
				if (
						al_bl.processed_peak.T_PEAK.getArea() >= al_bl.al_parameters.area_reject
						|| al_bl.al_parameters.area_reject == 0.0
					)
				{
					// Baseline fields are set for prepare_store; with extended peaks, the next
					// record is read as the extension and handed to correct_extended_peak.
					if (al_bl.parameters.i_extended_peaks || al_bl.parameters.i_double_extended)
					{
						al_bl.v_offset = v;
						al_bl.v_offset_2 = v + peak_rec.PEAK.getDuration() * al_bl.v_slope;
						al_bl.fix_b = al_bl.fix_backwards_offset;
						al_bl.offset_time = peak_rec.PEAK.getFront_time();
						prepare_store(al_bl);
						if (!al_bl.parameters.i_extended_peaks)
						{
							put_double_extended_peak(al_bl);
							return;
						}
						/* get peak extension record */
						++n;
						ObjectWrap ow = new ObjectWrap(peak_rec);
						Boolean reading = read_cp_data(ow, n);
						peak_rec = (DescriptorRecord)ow.obj;

						if (reading)
						{
							correct_extended_peak(al_bl, peak_rec);
							return;
						}
					}
				}
				else
				{
					// A rejected solvent peak discards its shoulders.
					if (0 != al_bl.NrFrontShoulders || 0 != al_bl.NrRearShoulders)
						PeakDestroyShoulders(al_bl.peakid);
					al_bl.NrFrontShoulders = 0;
					al_bl.NrRearShoulders = 0;
				}
			}
		}

		private void done_with_cp_rec(int rec_num)
		{
			/* done with read */
		} /* done_with_cp_rec */

		private void finish_cp_data()
		{
			/* clear cp_data */
			this.CardinalPointFile.Clear();
		}

		private void finish_proc_peak(int error_bits)
		{
			/* called when al_baseline error occurs, must free processed peak */
			// nothing to do, no malloc, no free...
		}

		/// <summary>
		/// Divides height-type fields by data_scale_factor; a factor of 0 leaves them untouched and
		/// avoids dividing by zero. Peak types get six fields scaled, shoulders get one, and other
		/// types are left as they are.
		/// </summary>
		private void scale_height_data(al_vars al_bl)
		{
			TGAPeakInfo pPPeakInfo = al_bl.processed_peak;
			if (0.0 != Parameters.data_scale_factor)
			{
				switch (pPPeakInfo.peak_type)
				{
					case (Int32)EvenType.SGP_PEAK_EXT:
					case (Int32)EvenType.SGP_PEAK:
					case (Int32)EvenType.SGP_ENDPOSTPEAK:
					case (Int32)EvenType.SGP_PEAK_VALLEY:
					case (Int32)EvenType.SGP_FAKED_PEAK:
					case (Int32)EvenType.SGP_SLOPE_END:
						pPPeakInfo.T_PEAK.setHeight( pPPeakInfo.T_PEAK.getHeight()  / Parameters.data_scale_factor);
						pPPeakInfo.T_PEAK.setBaseline( pPPeakInfo.T_PEAK.getBaseline()  / Parameters.data_scale_factor);
						pPPeakInfo.T_PEAK.setLevel_start( pPPeakInfo.T_PEAK.getLevel_start()  / Parameters.data_scale_factor);
						pPPeakInfo.T_PEAK.setBaseline_start( pPPeakInfo.T_PEAK.getBaseline_start()  / Parameters.data_scale_factor);
						pPPeakInfo.T_PEAK.setLevel_end( pPPeakInfo.T_PEAK.getLevel_end()  / Parameters.data_scale_factor);
						pPPeakInfo.T_PEAK.setBaseline_end( pPPeakInfo.T_PEAK.getBaseline_end()  / Parameters.data_scale_factor);
						break;
					case (Int32)EvenType.SGP_FRONT_SHOULDER:
					case (Int32)EvenType.SGP_SHOULDER_END:
						pPPeakInfo.T_FRSH.setShoulder_height( pPPeakInfo.T_FRSH.getShoulder_height()  / Parameters.data_scale_factor);
						break;
				}
			}
		}

		/// <summary>
		/// Sets area_adjustment (corrected area) and v_offset_2 (baseline at the peak end) for a
		/// valley peak. The baseline either decays exponentially from v_offset toward end_height
		/// over al_bl.duration, or runs linearly; bIneq stays true only while the exponential form
		/// passes every check.
		/// </summary>
		private void area_correction(al_vars al_bl, DescriptorRecord cp_record_0)
		{
			double dEndStartRatio = 0.0;
			Boolean bIneq = al_bl.end_height >= 0.0;
			double dHeightRatio;
			if (al_bl.v_offset > 0.0)
				dHeightRatio = al_bl.end_height / al_bl.v_offset;
			else
				dHeightRatio = 0.01;
			// The ratio is kept no lower than 0.203188, and reaching that limit rules out the
			// exponential form.
			if (dHeightRatio < 0.203188)
			{
				dHeightRatio = 0.203188;
				bIneq = false;
			}
			// Ratio raised to the peak's share of the duration; for example, v_offset 4, end 2,
			// duration 2 of 4 gives 0.5^0.5 ≈ 0.707.
			if (al_bl.duration > 0.0)
				dEndStartRatio = Math.Exp(Math.Log(dHeightRatio) * cp_record_0.PEAK.getDuration() / al_bl.duration);
			if (dEndStartRatio > 0.99999)
				bIneq = false;

			// With start code 0 and a non-zero slope, the triangle −(front − v_offset)² / (2 ×
			// slope) seeds the adjustment.
			if (GET_START_CODE(al_bl.processed_peak.flag_peak) == 0 && 0.0 != al_bl.v_slope)
			{
				al_bl.area_adjustment = (-SQR(cp_record_0.PEAK.getFront_height() - al_bl.v_offset)) * 0.5 / al_bl.v_slope;
			}
			else
			{
				al_bl.area_adjustment = 0.0;
			}
			// Exponential baseline at the peak end; in the example, 4 × 0.707 ≈ 2.83.
			double tEnd = al_bl.v_offset * Math.Exp(Math.Log(dHeightRatio) * cp_record_0.PEAK.getDuration() / al_bl.duration);
			if (tEnd <= 0.0)
				bIneq = false;
			if (tEnd <= al_bl.end_height)
				bIneq = false;
			if (al_bl.v_offset < al_bl.end_height)
				bIneq = false;

			double v;
			// v is the linear end height, never above the rear height; when the ratio sits at the
			// limit with a non-negative end height, the line falls toward zero over
			// al_bl.duration.
			if (dHeightRatio > 0.203188)
			{
				if (cp_record_0.PEAK.getRear_height() < al_bl.v_offset + al_bl.v_slope * cp_record_0.PEAK.getDuration())
				{
					v = cp_record_0.PEAK.getRear_height();
				}
				else
				{
					v = al_bl.v_offset + al_bl.v_slope * cp_record_0.PEAK.getDuration();
				}
			}
			else if (al_bl.end_height >= 0.0)
			{
				if (cp_record_0.PEAK.getRear_height() < al_bl.v_offset * (al_bl.duration - cp_record_0.PEAK.getDuration()) / al_bl.duration)
				{
					v = cp_record_0.PEAK.getRear_height();
				}
				else
				{
					v = al_bl.v_offset * (al_bl.duration - cp_record_0.PEAK.getDuration()) / al_bl.duration;
				}
			}
			else if (cp_record_0.PEAK.getRear_height() < al_bl.v_offset + al_bl.v_slope * cp_record_0.PEAK.getDuration())
			{
				v = cp_record_0.PEAK.getRear_height();
			}
			else
			{
				v = al_bl.v_offset + al_bl.v_slope * cp_record_0.PEAK.getDuration();
			}
			if (v < al_bl.end_height)
				bIneq = false;
			// The exponential form also requires v to reach at least 0.99999 of tEnd.
			if (bIneq && v / tEnd < 0.99999)
				bIneq = false;
			if (bIneq)
			{
				al_bl.v_offset_2 = tEnd;
				// Integral of the exponential baseline; in the example, 4 × 2 × 0.293 / 0.347 ≈
				// 6.76 is subtracted.
				al_bl.area_adjustment = (al_bl.area_adjustment + cp_record_0.PEAK.getArea()) - al_bl.v_offset * cp_record_0.PEAK.getDuration() * (1.0 - dEndStartRatio) / Math.Log(1.0 / dEndStartRatio);
			}
			else
			{
				al_bl.v_offset_2 = v;
				al_bl.area_adjustment = (al_bl.area_adjustment + cp_record_0.PEAK.getArea()) - (al_bl.v_offset + cp_record_0.PEAK.getDuration() / 2.0 * al_bl.v_slope) * cp_record_0.PEAK.getDuration();
			}
			// v_offset_2 is never left above the peak's rear height.
			if (cp_record_0.PEAK.getRear_height() < al_bl.v_offset_2)
				al_bl.v_offset_2 = cp_record_0.PEAK.getRear_height();
		}

		private static double SQR(double x)
		{
			return x * x;
		}

		/// <summary>
		/// Copies the peak's front, apex and rear geometry into al_bl and sets extend_follows.
		/// al_baseline is the baseline at the apex: bl_value + offset + v_slope × (retention −
		/// front) + v_offset + fix_b.
		/// </summary>
		private void prepare_store(al_vars al_bl)
		{
			DescriptorRecord peak_rec = al_bl.peak;
			al_bl.extend_follows = true;
			al_bl.front_time = peak_rec.PEAK.getFront_time();
			al_bl.retention_time = peak_rec.PEAK.getRetention_time();
			al_bl.height_adjusted = al_bl.processed_peak.T_PEAK.getHeight();
			al_bl.front_height = peak_rec.PEAK.getFront_height();
			al_bl.al_baseline = al_bl.bl_value + al_bl.offset + al_bl.v_slope * (al_bl.retention_time - al_bl.front_time) + al_bl.v_offset + al_bl.fix_b;
			al_bl.rear_height = peak_rec.PEAK.getRear_height();
			al_bl.rear_time = al_bl.front_time + peak_rec.PEAK.getDuration();
		}

		private DO_PEAK PeakCreate()
		{
			return new DO_PEAK { FrontShId = null, RearShId = null, NrFrontShoulders = 0, NrRearShoulders = 0 };
		}

		/// <summary>
		/// A null peak is ignored; otherwise its shoulders are removed through
		/// PeakDestroyShoulders.
		/// </summary>
		private void PeakDestroy(DO_PEAK PeakId)
		{
			/* Free all memory related to the peak */
			if (PeakId != null)
			{
				/* Destroy all FrontShIds and RearShIds */
				PeakDestroyShoulders(PeakId);
			}
		}
	}
}
