/*
 * Runs the baseline-tracking and rising-slope stages of a chromatographic peak integrator, and
 * turns each baseline point, peak, solvent peak and extended record into an entry appended to
 * CardinalPointFile. All methods share one mutable IntVarRecord, and its integrator_state picks
 * the stage. baseline_process averages samples into a moving baseline and leaves state 1 when it
 * sees a rise, a solvent front or a negative peak. upslope_process follows the rise, records
 * apexes and moves to state 3 once the downslope counter reaches 15. end_areas, initialize_areas,
 * initialize_slices and reset_baseline_absolute close whatever is open for the current state. Each
 * write here goes through write_cp, gated by bit 6 of h_errors.
 */
using System;
using BrilaTro.DataTypes;

namespace BrilaTro.Integrator
{
    public partial class Integrator
    {
        private bool write_cp(DescriptorRecord dr)
        {
            return write_cp_data(dr);
        }

        /// <summary>
        /// Appends a Clone of rec rather than rec itself, because callers pass records such as
        /// partial_peak and baseline_peak that they keep changing and resetting after the write. It
        /// always returns true, so each write sets cp_status to true.
        /// </summary>
        private bool write_cp_data(DescriptorRecord rec)
        {
            DescriptorRecord m = (DescriptorRecord)rec.Clone();
            CardinalPointFile.Add(m);
            SNextCardPtRec++;
            return true;
        }

        /// <summary>
        /// Closes the current partial peak with the accumulated area and ticks, then picks one of
        /// three outcomes from the slope counters: continue on the downslope (state 3), drop a
        /// too-small rise back to baseline, or split off a front part and keep the peak open in
        /// state 2.
        /// </summary>
        private void end_areas(IntVarRecord env_ptr)
        {

            env_ptr.partial_peak.setArea(env_ptr.peak_area_acc);
            env_ptr.partial_peak.setDuration(env_ptr.peak_ticks);
            env_ptr.partial_peak.setRear_height(THIS_HEIGHT(env_ptr));
            env_ptr.partial_peak.peak_type = FRONT_SLOPE;
            env_ptr.store_peak = true;
            reset_extended_peak(env_ptr);
            // Downslope already established: only the state changes, and the peak is left open for
            // the downslope stage.
            if (env_ptr.downslope_counter >= STARTUP)
            {
                env_ptr.integrator_state = 3;
                return;
            }
            if (env_ptr.upslope_counter <= STARTUP)
            {
                /* peak too small */
                merged_peak(env_ptr);
                reset_partial_peak(env_ptr);
                reset_baseline(env_ptr);
                return;
            }

            // Stop code 2 in the low four bits marks this part as ending at a merge point rather
            // than at baseline.
            env_ptr.partial_peak.flag_peak = SET_STOP_CODE(env_ptr.partial_peak.flag_peak, 2);

            merged_peak(env_ptr);
            env_ptr.partial_peak.setHeight(THIS_HEIGHT(env_ptr));
            // Height is measured above the current valley, so a peak riding on a previous one is
            // judged by its own rise only.
            if (height_check(env_ptr, THIS_HEIGHT(env_ptr) - env_ptr.valley))
                env_ptr.store_peak = true;
            env_ptr.partial_peak.setRetention_time(env_ptr.current_ticks);
            env_ptr.integrator_state = 2;
            env_ptr.downslope_counter = 1;
        }

        /// <summary>
        /// Replaces the low four bits with p2, keeping the rest. Example: p1 = 47 (0x2F), p2 = 2
        /// gives 47 &amp; ~15 = 32, then 32 | 2 = 34.
        /// </summary>
        private static int SET_STOP_CODE(int p1, int p2)
        {
            return p1 & ~15 | p2;
        }

        /// <summary>
        /// Writes out the finished part of a cluster and turns the same partial_peak into the start
        /// of the next part. Its front time moves forward by the written duration, and its front
        /// height becomes the old rear height. Its ticks and area are removed from the running
        /// totals, so that the next part counts only what follows the split.
        /// </summary>
        private void merged_peak(IntVarRecord env_ptr)
        {
            HOLD_STOP_CHECK(env_ptr);
            write_peak(env_ptr);
            env_ptr.partial_peak.flag_peak = SET_START_CODE(env_ptr.partial_peak.flag_peak, 2);
            HOLD_START_CHECK(env_ptr);
            // These lines read duration, area and rear height after write_peak, which has already
            // called reset_partial_peak, so they depend on what that reset keeps.
            env_ptr.peak_ticks = env_ptr.peak_ticks - env_ptr.partial_peak.getDuration();
            env_ptr.peak_area_acc -= env_ptr.partial_peak.getArea();
            env_ptr.partial_peak.setFront_time(env_ptr.partial_peak.getFront_time() + env_ptr.partial_peak.getDuration());
            env_ptr.partial_peak.setFront_height(env_ptr.partial_peak.getRear_height());
            // A lower rear point becomes the new valley at once. A higher one only pulls the
            // valley a quarter of the way up, unless shoulders are reported as peaks. Example:
            // valley 4, rear height 8 gives 0.75*4 + 0.25*8 = 5.
            if (env_ptr.partial_peak.getRear_height() < env_ptr.valley)
                env_ptr.valley = env_ptr.partial_peak.getRear_height();
            else if (!env_ptr.run_parameters.shoulders_as_peaks)
                env_ptr.valley = 0.75 * env_ptr.valley +
                        0.25 * env_ptr.partial_peak.getRear_height();
            shoulder_reset(env_ptr);
            env_ptr.cluster = true;
            env_ptr.shoulder_found = false;
            env_ptr.curvature_min = 0;
        }

        /// <summary>
        /// Replaces bits 4 to 7 with p2. Shift binds tighter than &amp; and |. Example: p1 = 245
        /// (0xF5), p2 = 2 gives 245 &amp; ~240 = 5, then 5 | 32 = 37.
        /// </summary>
        private static int SET_START_CODE(int p1, int p2)
        {
            return p1 & ~ 240 | p2 << 4;
        }

        /// <summary>
        /// With hold_baseline on, the stop code becomes 3 instead of whatever was set before;
        /// HOLD_START_CHECK does the same for the start code.
        /// </summary>
        private static void HOLD_STOP_CHECK(IntVarRecord env_ptr)
        {
            if (env_ptr.run_parameters.hold_baseline)
                env_ptr.partial_peak.flag_peak = SET_STOP_CODE(env_ptr.partial_peak.flag_peak, 3);
        }

        private static void HOLD_START_CHECK(IntVarRecord env_ptr)
        {
            if (env_ptr.run_parameters.hold_baseline)
                env_ptr.partial_peak.flag_peak = SET_START_CODE(env_ptr.partial_peak.flag_peak, 3);
        }

        /// <summary>
        /// Forces a baseline reset from whatever state the integrator is in, closing any open peak,
        /// solvent peak or slice in the way that fits that state first.
        /// </summary>
        private void reset_baseline_absolute(IntVarRecord env_ptr)
        {
            // Out-of-range states are clamped, so a state of 0 or below is handled as 1 and one
            // above 15 as 15, which only defers the reset through future_baseline_flag.
            if (env_ptr.integrator_state < 1)
                env_ptr.integrator_state = 1;
            if (env_ptr.integrator_state > 15)
                env_ptr.integrator_state = 15;
            switch (env_ptr.integrator_state)
            {
                default:
                    break;
                case 1:
                case 2:
                case 4:
                case 12:
                    reset_baseline(env_ptr);
                    break;
                case 3:
                case 13:
                    abort_peak(env_ptr);
                    store_to_baseline(env_ptr);
                    reset_baseline(env_ptr);
                    break;
                case 5:
                case 6:
                    abort_solvent_peak(env_ptr);
                    break;
                case 7:
                    abort_peak(env_ptr);
                    env_ptr.partial_peak.peak_type = 10;
                    write_peak(env_ptr);
                    abort_solvent_peak(env_ptr);
                    break;
                case 8:
                    env_ptr.partial_peak.peak_type = 10;
                    write_peak(env_ptr);
                    abort_solvent_peak(env_ptr);
                    break;
                // Both counters are zeroed before end_areas, so its branch is decided by how
                // STARTUP compares with zero rather than by the slope history.
                case 9:
                    env_ptr.upslope_counter = 0;
                    env_ptr.downslope_counter = 0;
                    end_areas(env_ptr);
                    break;
                case 10:
                case 11:
                    write_non_peak(env_ptr);
                    break;
                // State 15 does not reset now; it only records that a reset is pending and
                // returns.
                case 15:
                    env_ptr.future_baseline_flag = true;
                    return;
                case 14:
                    break;
            }
        }

        /// <summary>
        /// The baseline point goes out only when bit 6 of h_errors is clear, but CP_ERROR_CHECK
        /// runs either way.
        /// </summary>
        private void write_baseline(IntVarRecord env_ptr)
        {
            if (!SET_IN(6, env_ptr.h_errors))
                env_ptr.cp_status = write_cp(env_ptr.baseline_peak);
            CP_ERROR_CHECK(env_ptr);
        }

        /// <summary>
        /// Starts area mode (state 9). If a peak or solvent rise is already in progress (state 2, 4
        /// or FRONT_SLOPE), only its retention time is stamped and it keeps running. Otherwise,
        /// open items are closed through initialize_slices and a fresh front-slope peak begins at
        /// the current tick and height.
        /// </summary>
        private void initialize_areas(IntVarRecord env_ptr)
        {
            if (env_ptr.integrator_state == 2 || env_ptr.integrator_state == 4 || env_ptr.integrator_state == FRONT_SLOPE)
            {
                env_ptr.partial_peak.setRetention_time(env_ptr.current_ticks);
                env_ptr.integrator_state = 9;
                return;
            }
            // initialize_slices ends by setting state 10; the assignment that follows overrides it
            // with 9.
            initialize_slices(env_ptr);
            env_ptr.integrator_state = 9;
            env_ptr.partial_peak.setFront_time(env_ptr.current_ticks);
            env_ptr.partial_peak.setFront_height(THIS_HEIGHT(env_ptr));
            env_ptr.partial_peak.setHeight(THIS_HEIGHT(env_ptr));
            env_ptr.partial_peak.setRetention_time(env_ptr.current_ticks);
            env_ptr.partial_peak.peak_type = FRONT_SLOPE;
            HOLD_START_CHECK(env_ptr);

        }

        /// <summary>
        /// Ends all open work at the current tick before slice mode starts. The checks run in
        /// sequence on integrator_state: peak states are closed through merged_peak,
        /// solvent-plus-peak states write the peak as type 10 and then abort the solvent, and the
        /// solvent states are stored. Afterwards the running peak totals are cleared, the state
        /// becomes 10 and a new slice is prepared.
        /// </summary>
        private void initialize_slices(IntVarRecord env_ptr)
        {
            if (env_ptr.integrator_state == 2 || env_ptr.integrator_state == FRONT_SLOPE)
            {

                env_ptr.partial_peak.setRetention_time(env_ptr.current_ticks);
                env_ptr.partial_peak.setHeight(THIS_HEIGHT(env_ptr));
                if (height_check(env_ptr, THIS_HEIGHT(env_ptr)))
                    env_ptr.store_peak = true;
            }
            // The peak ends here, so its rear height, duration and area are taken now. Bit 9 is
            // set and the stop code is 2, or 3 under hold_baseline. Slope states are typed 11, and
            // state 2 or 3 is typed 8.
            if (env_ptr.integrator_state == 2 || env_ptr.integrator_state == 3 || env_ptr.integrator_state == FRONT_SLOPE || env_ptr.integrator_state == REAR_SLOPE)
            {

                env_ptr.partial_peak.setRear_height(THIS_HEIGHT(env_ptr));
                env_ptr.partial_peak.setDuration(env_ptr.peak_ticks);
                env_ptr.partial_peak.flag_peak = SET_ON(env_ptr.partial_peak.flag_peak, 9);
                env_ptr.partial_peak.flag_peak = SET_STOP_CODE(env_ptr.partial_peak.flag_peak, 2);
                HOLD_STOP_CHECK(env_ptr);
                env_ptr.partial_peak.setArea(env_ptr.peak_area_acc);
                if (env_ptr.integrator_state == FRONT_SLOPE || env_ptr.integrator_state == REAR_SLOPE)
                    env_ptr.partial_peak.peak_type = 11;
                else
                    env_ptr.partial_peak.peak_type = 8;
                merged_peak(env_ptr);
            }
            if (env_ptr.integrator_state == 7)
            {   /* solvent + peak */
                abort_peak(env_ptr);
            }
            if (env_ptr.integrator_state == 8 || env_ptr.integrator_state == 7)
            {   /* solvent + peak */
                env_ptr.partial_peak.peak_type = 10;
                write_peak(env_ptr);
                abort_solvent_peak(env_ptr);
            }
            if (env_ptr.integrator_state == 5)
            {   /* second solvent peak */
                abort_solvent_peak(env_ptr);
            }
            // State 4 has had no apex recorded yet, so the current tick and height stand in as the
            // solvent apex before the solvent peak is closed and stored.
            if (env_ptr.integrator_state == 4 || env_ptr.integrator_state == 6)
            {
                if (env_ptr.integrator_state == 4)
                {
                    env_ptr.solvent_peak.setRetention_time(env_ptr.current_ticks);
                    env_ptr.solvent_peak.setHeight(THIS_HEIGHT(env_ptr));
                }
                env_ptr.solvent_peak.flag_peak = SET_ON(env_ptr.solvent_peak.flag_peak, 9);
                env_ptr.solvent_peak.flag_peak = SET_STOP_CODE(env_ptr.solvent_peak.flag_peak, 2);
                env_ptr.solvent_peak.setArea(env_ptr.solvent_area_acc);
                env_ptr.solvent_peak.setDuration(env_ptr.current_ticks - env_ptr.solvent_peak.getFront_time());
                if (THIS_HEIGHT(env_ptr) < env_ptr.solvent_peak.getRear_height())
                    env_ptr.solvent_peak.setRear_height(THIS_HEIGHT(env_ptr));
                stor_solvent(env_ptr);
                reset_solvent(env_ptr);
            }
            // These states have the baseline itself as the last known reference, so a baseline
            // point at the current tick is written before slicing.
            if (env_ptr.integrator_state == 1 || env_ptr.integrator_state == 4 || env_ptr.integrator_state == 6)
            {
                env_ptr.baseline_peak.setTime(env_ptr.current_ticks);
                env_ptr.baseline_peak.setHeight(env_ptr.baseline_last);
                write_baseline(env_ptr);
                reset_partial_peak(env_ptr);
            }
            // Slices are measured from zero, so anything accumulated for the closed peak must not
            // carry over.
            env_ptr.peak_ticks = 0;
            env_ptr.peak_area_acc = 0;
            env_ptr.integrator_state = 10;
            prepare_slice(env_ptr);
        }

        /// <summary>
        /// Re-anchors the baseline at the current signal. When baseline_flag is set, it instead
        /// takes the level from the event value, written one data period back, and goes straight
        /// into a peak (state 2).
        /// </summary>
        private void reset_baseline(IntVarRecord env_ptr)
        {
            // The flag is cleared first, so the event-driven reset runs once per flag set.
            if (env_ptr.baseline_flag)
            {
                env_ptr.baseline_flag = false;
                // The event value is scaled by area scale factor times initial data rate, and
                // initial_offset is spread over one data period, to put the level in the same
                // units as dp / dp_time.
                reset_bl_value(env_ptr, (env_ptr._event.value / (env_ptr.parameters.i_area_scale_factor * env_ptr.parameters.i_initial_data_rate) - env_ptr.initial_offset / env_ptr.dp_time));
                env_ptr.baseline_peak.setTime(env_ptr.current_ticks - env_ptr.dp_time);
                env_ptr.baseline_peak.setHeight(env_ptr.baseline_last);
                write_baseline(env_ptr);
                env_ptr.upslope_counter = 74;
                env_ptr.integrator_state = 2;
                reset_partial_peak(env_ptr);
                env_ptr.partial_peak.setFront_height(env_ptr.dp / env_ptr.dp_time);
                env_ptr.partial_peak.setFront_time(env_ptr.current_ticks);
            }
            else
                reset_bl_value(env_ptr, env_ptr.dp / env_ptr.dp_time);
            // height_at_baseline is always the current per-tick height, even when the baseline
            // level came from the event value.
            env_ptr.height_at_baseline = env_ptr.dp / env_ptr.dp_time;
        }

        /// <summary>
        /// Restarts baseline averaging at level v and clears valley, solvent area, shoulder state,
        /// store_peak and counters, so that no peak bookkeeping survives the new baseline.
        /// </summary>
        private void reset_bl_value(IntVarRecord env_ptr, double v)
        {
            env_ptr.baseline_last             = v;
            env_ptr.dp_baseline               = env_ptr.baseline_last * env_ptr.dp_time;
            env_ptr.dp_next_baseline          = env_ptr.dp_baseline;
            env_ptr.baseline_last_when        = env_ptr.current_ticks;
            env_ptr.peak_area_acc_2           = 0;
            // The averaging block length comes from the expected peak width. Example: peak_width
            // 10 gives TRUNC(4) + 1 = 5 samples; the + 1 keeps it at least one for narrow widths.
            env_ptr.baseline_interval         = TRUNC(env_ptr.run_parameters.peak_width / 2.5) + 1;
            // baseline_acc is seeded with one block of samples at the new level. The first average
            // in baseline_process then divides a full two blocks (seed plus new samples) by 2 *
            // baseline_interval.
            env_ptr.baseline_acc              = env_ptr.dp_baseline * env_ptr.baseline_interval;
            env_ptr.baseline_acc_2            = 0;
            env_ptr.valley                    = 0;
            env_ptr.solvent_area_acc          = 0;
            env_ptr.baseline_acc_count        = 0;
            env_ptr.shoulder_found            = false;
            env_ptr.store_peak                = false;
            reset_counters(env_ptr);
        }

        /// <summary>
        /// Writes partial_peak only if it was marked worth storing. store_peak is cleared only
        /// after stor_ext_pk, so the extended record is written under the same decision.
        /// </summary>
        private void write_peak(IntVarRecord env_ptr)
        {
            if (env_ptr.store_peak && !SET_IN(6, env_ptr.h_errors))
                env_ptr.cp_status = write_cp(env_ptr.partial_peak);
            CP_ERROR_CHECK(env_ptr);
            reset_partial_peak(env_ptr);
            if (env_ptr.partial_peak.peak_type != FRONT_SLOPE)
                stor_ext_pk(env_ptr);
            env_ptr.store_peak = false;
        }

        /// <summary>
        /// The extended record also needs extended_peaks on. It is reset whether or not it was
        /// written.
        /// </summary>
        private void stor_ext_pk(IntVarRecord env_ptr)
        {
            if (env_ptr.store_peak && env_ptr.run_parameters.extended_peaks && ! SET_IN(6, env_ptr.h_errors))
                env_ptr.cp_status = write_cp(env_ptr.extended_peak);
            CP_ERROR_CHECK(env_ptr);
            reset_extended_peak(env_ptr);
        }

        /// <summary>
        /// Ends a peak where it stands without writing it. A peak not in a cluster loses half a
        /// data period from its duration. Bit 9 is set unless the stop comes from an event-driven
        /// baseline reset.
        /// </summary>
        private void abort_peak(IntVarRecord env_ptr)
        {
            env_ptr.partial_peak.setArea(env_ptr.peak_area_acc);
            if (env_ptr.cluster)
                env_ptr.partial_peak.setDuration(env_ptr.current_ticks - env_ptr.partial_peak.getFront_time());
            else
                env_ptr.partial_peak.setDuration(env_ptr.current_ticks - env_ptr.partial_peak.getFront_time() - env_ptr.dp_time / 2);
            env_ptr.partial_peak.setRear_height(THIS_HEIGHT(env_ptr));
            if (!env_ptr.baseline_flag)
                env_ptr.partial_peak.flag_peak = SET_ON(env_ptr.partial_peak.flag_peak, 9);
        }

        /// <summary>
        /// Writes the aborted peak and drops back to baseline. If backward_flag is set and the
        /// baseline is not held, it also re-anchors the baseline at the current signal and writes
        /// that point.
        /// </summary>
        private void store_to_baseline(IntVarRecord env_ptr)
        {
            HOLD_STOP_CHECK(env_ptr);
            write_peak(env_ptr);
            reset_counters(env_ptr);
            if (!env_ptr.run_parameters.hold_baseline && env_ptr.backward_flag)
            {
                env_ptr.backward_flag = false;
                reset_baseline(env_ptr);
                env_ptr.baseline_peak.setHeight(env_ptr.baseline_last);
                env_ptr.baseline_peak.setTime(env_ptr.current_ticks);
                write_baseline(env_ptr);
            }
        }

        /// <summary>
        /// Closes the solvent peak at the current tick, keeping the lowest rear height seen, and
        /// then stores it and drops back to baseline.
        /// </summary>
        private void abort_solvent_peak(IntVarRecord env_ptr)
        {
            env_ptr.solvent_peak.flag_peak = SET_ON(env_ptr.solvent_peak.flag_peak, 9);
            if (THIS_HEIGHT(env_ptr) < env_ptr.solvent_peak.getRear_height())
                env_ptr.solvent_peak.setRear_height(THIS_HEIGHT(env_ptr));
            env_ptr.solvent_peak.setArea(env_ptr.solvent_area_acc);
            env_ptr.solvent_peak.setDuration(env_ptr.current_ticks - env_ptr.solvent_peak.getFront_time());
            store_solvent_to_baseline(env_ptr);
        }

        /// <summary>
        /// After the solvent is stored, the partial peak restarts at the current tick. With
        /// hold_baseline on, averaging restarts at the old baseline level rather than at the
        /// current signal.
        /// </summary>
        private void store_solvent_to_baseline(IntVarRecord env_ptr)
        {
            if (THIS_HEIGHT(env_ptr) < env_ptr.solvent_peak.getRear_height())
            {
                env_ptr.solvent_peak.setArea(env_ptr.solvent_area_acc);
                env_ptr.solvent_peak.setDuration(env_ptr.current_ticks - env_ptr.solvent_peak.getFront_time());
                env_ptr.solvent_peak.setRear_height(THIS_HEIGHT(env_ptr));
            }
            stor_solvent(env_ptr);
            env_ptr.solvent_peak.flag_peak = 0;
            env_ptr.solvent_peak.setHeight(0);
            reset_partial_peak(env_ptr);
            env_ptr.partial_peak.setFront_time(env_ptr.current_ticks);
            env_ptr.solvent_area_acc = 0;
            reset_counters(env_ptr);
            if (!env_ptr.run_parameters.hold_baseline)
            {
                reset_baseline(env_ptr);
                env_ptr.baseline_peak.setTime(env_ptr.baseline_last_when);
                env_ptr.baseline_peak.setHeight(env_ptr.baseline_last);
                write_baseline(env_ptr);
            }
            else
                reset_bl_value(env_ptr, env_ptr.baseline_last);
        }

        /// <summary>
        /// store_peak is cleared so that a later write_peak does not write a partial peak tied to
        /// this solvent. future_solvent is cleared because the pending solvent has now been
        /// handled.
        /// </summary>
        private void stor_solvent(IntVarRecord env_ptr)
        {
            env_ptr.store_peak = false;
            if (env_ptr.run_parameters.hold_baseline)
                env_ptr.solvent_peak.flag_peak = SET_STOP_CODE(env_ptr.solvent_peak.flag_peak, 3);
            if (!SET_IN(6, env_ptr.h_errors))
                env_ptr.cp_status = write_cp(env_ptr.solvent_peak);
            CP_ERROR_CHECK(env_ptr);
            stor_ext_solvent(env_ptr);
            env_ptr.future_solvent = false;
        }

        /// <summary>
        /// Nothing is written or reset for a solvent peak with zero area or when extended peaks are
        /// off.
        /// </summary>
        private void stor_ext_solvent(IntVarRecord env_ptr)
        {
            if (env_ptr.solvent_peak.getArea() != 0 && env_ptr.run_parameters.extended_peaks)
            {
                if (! SET_IN ( 6, env_ptr.h_errors ))
                {
                    env_ptr.cp_status = write_cp(env_ptr.ext_solvent);
                }
                reset_ext_solvent(env_ptr);
                reset_extended_peak(env_ptr);
                CP_ERROR_CHECK(env_ptr);
            }
        }

        /// <summary>
        /// Clearing tangent_skim keeps upslope_process from treating the next rise as a solvent
        /// peak only because of that option.
        /// </summary>
        private void reset_solvent(IntVarRecord env_ptr)
        {
            env_ptr.run_parameters.tangent_skim = false;
            env_ptr.solvent_peak.flag_peak = 0;
            env_ptr.solvent_peak.setHeight(0);
        }

        /// <summary>
        /// Starts a new slice record at the current tick, typed 3 with no flags.
        /// </summary>
        private void prepare_slice(IntVarRecord env_ptr)
        {
            env_ptr.store_slice = 0;
            env_ptr.non_peak.peak_type = 3;
            env_ptr.non_peak.flag_peak = 0;
            env_ptr.non_peak.SLICE.setStart_time(env_ptr.current_ticks);
            // Slice areas start at Double.MinValue, the most negative double, not at zero.
            env_ptr.non_peak.SLICE.setSlice_area_a(Double.MinValue);
            env_ptr.non_peak.SLICE.setSlice_area_b(Double.MinValue);
            env_ptr.non_peak.SLICE.setSlice_area_c(Double.MinValue);
            env_ptr.non_peak.SLICE.setSlice_area_d(Double.MinValue);
            env_ptr.non_peak.SLICE.setSlice_area_e(Double.MinValue);
        }

        /// <summary>
        /// Handles one sample while on the baseline (state 1). The baseline is an average over two
        /// blocks of baseline_interval samples, refreshed every block with the blocks overlapping.
        /// Each block also restarts peak area and peak ticks from the latest baseline time. It then
        /// looks for a baseline minimum to re-anchor on and for the start of a solvent, positive or
        /// negative peak.
        /// </summary>
        private void baseline_process(IntVarRecord env_ptr)
        {
            env_ptr.baseline_acc += env_ptr.dp;
            env_ptr.baseline_acc_2 += env_ptr.dp;
            // peak_area_acc_2 sums the signal above the projected next baseline over the current
            // block, so a peak starting in this block already has its front area.
            env_ptr.peak_area_acc_2 += env_ptr.dp - env_ptr.dp_next_baseline;
            env_ptr.baseline_acc_count++;
            // Without negative peaks, any downslope seen on the baseline is discarded every
            // sample.
            if (!env_ptr.run_parameters.negative_peaks)
                env_ptr.downslope_counter = 0;
            if (env_ptr.baseline_acc_count >= env_ptr.baseline_interval)
            {
                env_ptr.baseline_acc_count = 0;
                if (!env_ptr.run_parameters.hold_baseline)
                {
                    env_ptr.baseline_last = env_ptr.dp_next_baseline / env_ptr.dp_time;
                    env_ptr.height_at_baseline = env_ptr.baseline_last;
                    env_ptr.dp_baseline = env_ptr.dp_next_baseline;
                    // baseline_acc now holds the previous block plus this block, two blocks in
                    // all. After the average, it is replaced by this block alone (baseline_acc_2),
                    // ready for the next block to be added.
                    env_ptr.dp_next_baseline = env_ptr.baseline_acc / (env_ptr.baseline_interval + env_ptr.baseline_interval);
                    // baseline_last_when moves up to two blocks back from now but never moves
                    // backwards. Example: interval 5, dp_time 2, current tick 100 gives 100 - 20 =
                    // 80, so 70 becomes 80 and 90 stays 90.
                    if (env_ptr.current_ticks - (env_ptr.baseline_interval + env_ptr.baseline_interval) * env_ptr.dp_time > env_ptr.baseline_last_when)
                        env_ptr.baseline_last_when = env_ptr.current_ticks - (env_ptr.baseline_interval + env_ptr.baseline_interval) * env_ptr.dp_time;
                    env_ptr.partial_peak.setFront_time(env_ptr.baseline_last_when);
                    shoulder_reset(env_ptr);
                    env_ptr.peak_ticks = env_ptr.current_ticks - env_ptr.baseline_last_when;
                }
                env_ptr.baseline_acc = env_ptr.baseline_acc_2;
                env_ptr.baseline_acc_2 = 0;
                env_ptr.peak_area_acc = env_ptr.peak_area_acc_2;
                env_ptr.peak_area_acc_2 = 0;
            }
            if (mintest(env_ptr))
            {
                parabola(env_ptr);
                // The baseline is re-anchored on a minimum only when the slope is flat within
                // threshold on both sides and the fitted minimum lies within threshold of the
                // current baseline. height_extrem is relative to baseline_last, so the sum is an
                // absolute level.
                if (env_ptr.s1n1 > -1 * env_ptr.run_parameters.threshold &&
                     env_ptr.s1n < env_ptr.run_parameters.threshold &&
                     Math.Abs(adjusted_height(env_ptr) - env_ptr.baseline_last) < env_ptr.run_parameters.threshold)
                {
                    env_ptr.partial_peak.setFront_time(env_ptr.current_ticks);
                    reset_bl_value(env_ptr, adjusted_height(env_ptr) + env_ptr.baseline_last);
                }
            }
            // A solvent front takes priority. Otherwise an upslope count of 15 or more starts a
            // peak. Each adds 36 to the count and records an apex if this sample is already a
            // maximum.
            if (solvent_detect(env_ptr))
            {
                switch_to_solvent(env_ptr);
                env_ptr.upslope_counter += 36;
                if (maxtest(env_ptr))
                    store_solv_max(env_ptr);
            }
            else if (env_ptr.upslope_counter >= 15)
            {
                env_ptr.upslope_counter += 36;
                if (env_ptr.run_parameters.negative_peaks)
                    env_ptr.integrator_state = FRONT_SLOPE;
                else
                    env_ptr.integrator_state = 2;
                if (maxtest(env_ptr))
                    store_max(env_ptr);
            }
            // A negative peak is entered on sustained downslope. Its apex is a minimum, so mintest
            // and not maxtest decides when to record it.
            if (env_ptr.downslope_counter >= 15 && env_ptr.run_parameters.negative_peaks)
            {
                env_ptr.integrator_state = FRONT_SLOPE;
                env_ptr.downslope_counter += 36;
                env_ptr.integ_status.negative_peak = true;
                if (mintest(env_ptr))
                    store_max(env_ptr);
            }
            // Still on the baseline: no peak or solvent has started, so nothing is written.
            if (env_ptr.integrator_state == 1)
                return;
            reset_partial_peak(env_ptr);
            env_ptr.baseline_peak.setTime(env_ptr.baseline_last_when);
            env_ptr.baseline_peak.setHeight(env_ptr.baseline_last);
            write_baseline(env_ptr);
            // The valley starts at the current height but never above zero.
            env_ptr.valley = THIS_HEIGHT(env_ptr);
            if (env_ptr.valley > 0)
                env_ptr.valley = 0;
            // The peak front cannot lie before the last baseline time, because the area before
            // that time was dropped at the block boundary.
            if (env_ptr.partial_peak.getFront_time() < env_ptr.baseline_last_when)
                env_ptr.partial_peak.setFront_time(env_ptr.baseline_last_when);
            env_ptr.partial_peak.setFront_height(-env_ptr.baseline_last + env_ptr.height_at_baseline);
        }

        /// <summary>
        /// Detects a local minimum. In raw mode (filter_1 or while filter_wait is positive), dp
        /// must not exceed dn1 and must be below dp1. In filtered modes, the chosen slope must be
        /// positive in s2n or s3n while s2n1 or s3n1 is not.
        /// </summary>
        private bool mintest(IntVarRecord env_ptr)
        {
            if (env_ptr.filter_1 || env_ptr.filter_wait > 0)
            {
                return env_ptr.dn1 >= env_ptr.dp && env_ptr.dp1 > env_ptr.dp;
            }
            if (env_ptr.filter_2)
            {
                return env_ptr.s2n > 0 && env_ptr.s2n1 <= 0;
            }
            return env_ptr.s3n > 0 && env_ptr.s3n1 <= 0;
        }

        /// <summary>
        /// Locates the extremum within the current data period. In filtered modes this is the point
        /// where the slope, extended by the curvature, reaches zero: -dp_time * s / c. Example: s2n
        /// = 0.4, c2n = -0.2, dp_time 2 gives 4 ticks. Raw mode uses the three sums dn1, dp, dp1.
        /// </summary>
        private void parabola(IntVarRecord env_ptr)
        {
            if (env_ptr.filter_1 || env_ptr.filter_wait > 0)
                env_ptr.time_extrem = env_ptr.dp_time * (env_ptr.dp - env_ptr.dp1) / (env_ptr.dn1 + env_ptr.dp1 - 2 * env_ptr.dp);
            else
                if (env_ptr.filter_2)
                env_ptr.time_extrem = -env_ptr.dp_time * env_ptr.s2n / env_ptr.c2n;
            else
                env_ptr.time_extrem = -env_ptr.dp_time * env_ptr.s3n / env_ptr.c3n;
            // The height is divided by dp_time to give per-tick units and is taken relative to
            // baseline_last.
            env_ptr.height_extrem = 1 / env_ptr.dp_time * ((env_ptr.dp1 - env_ptr.dp) * env_ptr.time_extrem / (2 * env_ptr.dp_time) + (5 * env_ptr.dp + 2 * env_ptr.dp1 - env_ptr.dn1) / 6) - env_ptr.baseline_last;
            // Half a data period is added because dp covers a whole period and the fit is placed
            // at its centre.
            env_ptr.real_time_extrem = env_ptr.current_ticks + env_ptr.time_extrem + env_ptr.dp_time / 2;
        }

        /// <summary>
        /// Uses the fitted extremum if it is not below baseline; otherwise it falls back to the
        /// current height, limited to zero or below. Example: height_extrem -0.3 with THIS_HEIGHT
        /// 0.5 gives 0, and with THIS_HEIGHT -0.2 gives -0.2.
        /// </summary>
        private double adjusted_height(IntVarRecord env_ptr)
        {
            if (env_ptr.height_extrem >= 0)
                return env_ptr.height_extrem;
            double m = THIS_HEIGHT(env_ptr);
            if (m > 0)
                return 0;
            return m;
        }

        /// <summary>
        /// A solvent front is a slope above both solvent_slope and threshold, unless bit 1 of rflag
        /// is set.
        /// </summary>
        private bool solvent_detect(IntVarRecord env_ptr)
        {
            return !SET_IN(1, env_ptr.run_parameters.rflag) &&
                   env_ptr.s1n > env_ptr.run_parameters.solvent_slope &&
                   env_ptr.s1n > env_ptr.run_parameters.threshold;
        }

        /// <summary>
        /// Turns the rise in progress into a solvent peak (state 4). The area and front already
        /// accumulated for the partial peak move over to it.
        /// </summary>
        private void switch_to_solvent(IntVarRecord env_ptr)
        {
            env_ptr.integrator_state = 4;
            env_ptr.solvent_area_acc = env_ptr.peak_area_acc;
            env_ptr.solvent_peak.setFront_time(env_ptr.current_ticks - env_ptr.peak_ticks);
            env_ptr.solvent_peak.setHeight(env_ptr.partial_peak.getFront_height());
            env_ptr.solvent_peak.setRetention_time(env_ptr.partial_peak.getFront_time());
            // A solvent rising out of a merged cluster gets start code 3, and a baseline point at
            // its front, instead of a front height measured from the baseline.
            if (env_ptr.cluster)
            {
                env_ptr.cluster = false;
                env_ptr.solvent_peak.setFront_height(env_ptr.partial_peak.getFront_height());
                env_ptr.solvent_peak.flag_peak = SET_START_CODE(env_ptr.solvent_peak.flag_peak, 3);
                env_ptr.baseline_peak.setTime(env_ptr.current_ticks - env_ptr.peak_ticks);
                env_ptr.baseline_peak.setHeight(env_ptr.baseline_last);
                write_baseline(env_ptr);
                return;
            }
            env_ptr.solvent_peak.setFront_height(env_ptr.height_at_baseline - env_ptr.baseline_last);
        }

        /// <summary>
        /// Mirror of mintest for a local maximum, with the comparisons and slope signs reversed.
        /// </summary>
        private bool maxtest(IntVarRecord env_ptr)
        {
            if (env_ptr.filter_1 || env_ptr.filter_wait > 0)
            {
                return env_ptr.dp >= env_ptr.dn1 && env_ptr.dp > env_ptr.dp1;
            }
            if (env_ptr.filter_2)
            {
                return env_ptr.s2n < 0 && env_ptr.s2n1 >= 0;
            }
            return env_ptr.s3n < 0 && env_ptr.s3n1 >= 0;
        }

        /// <summary>
        /// Keeps the highest fitted apex seen for the solvent peak, along with its time.
        /// </summary>
        private void store_solv_max(IntVarRecord env_ptr)
        {
            parabola(env_ptr);
            if (env_ptr.height_extrem > env_ptr.solvent_peak.getHeight())
            {
                env_ptr.store_peak = true;
                env_ptr.solvent_peak.setHeight(env_ptr.height_extrem);
                env_ptr.solvent_peak.setRetention_time(env_ptr.real_time_extrem);
                if (env_ptr.store_peak)
                    SEND_EXTREM(env_ptr.real_time_extrem, env_ptr);
                solv_ext_max_store(env_ptr);
            }
        }

        /// <summary>
        /// Converts a tick count to a time by dividing by TIME_UNIT times the initial data rate
        /// before passing it on.
        /// </summary>
        private static void SEND_EXTREM(double ret, IntVarRecord env_ptr)
        {
            send_extrem(ret / (TIME_UNIT * env_ptr.parameters.i_initial_data_rate));
        }

        private static void send_extrem(double p)
        {
        }

        /// <summary>
        /// Front area after the inflection is the solvent area up to the apex, plus the apex offset
        /// times the current height, minus the area before the inflection.
        /// </summary>
        private void solv_ext_max_store(IntVarRecord env_ptr)
        {
            if (env_ptr.run_parameters.extended_peaks)
            {
                env_ptr.ext_solvent.setFront_area_after_infl(env_ptr.solvent_area_acc + env_ptr.time_extrem * THIS_HEIGHT(env_ptr) - env_ptr.ext_solvent.getFront_area_bfore_infl());
            };          
        }

        /// <summary>
        /// Keeps the highest fitted apex for the partial peak. A height of zero means no apex has
        /// been recorded yet, so the first maximum is always taken. The peak is marked for storing
        /// only if its rise above the valley passes height_check.
        /// </summary>
        private void store_max(IntVarRecord env_ptr)
        {
            parabola(env_ptr);
            if (env_ptr.height_extrem > env_ptr.partial_peak.getHeight() || env_ptr.partial_peak.getHeight() == 0)
            {
                if (height_check(env_ptr, env_ptr.height_extrem - env_ptr.valley))
                    env_ptr.store_peak = true;
                env_ptr.partial_peak.setHeight(env_ptr.height_extrem);
                env_ptr.partial_peak.setRetention_time(env_ptr.real_time_extrem);
                if (env_ptr.store_peak)
                    SEND_EXTREM(env_ptr.real_time_extrem, env_ptr);
                ext_max_store(env_ptr);
            }
        }

        /// <summary>
        /// Same front-area sum as solv_ext_max_store, but from the peak's own area and extended
        /// record.
        /// </summary>
        private void ext_max_store(IntVarRecord env_ptr)
        {
            if (env_ptr.run_parameters.extended_peaks)
            {
                env_ptr.extended_peak.setFront_area_after_infl(env_ptr.peak_area_acc + env_ptr.time_extrem * THIS_HEIGHT(env_ptr) - env_ptr.extended_peak.getFront_area_bfore_infl());
            }
        }

        /// <summary>
        /// Handles one sample on a rising peak. It switches to solvent if needed, tracks the apex
        /// and the front inflection, and moves to the downslope (state 3) once the downslope count
        /// reaches 15. It then checks for shoulders and for a rise that should be given up as
        /// baseline.
        /// </summary>
        private void upslope_process(IntVarRecord env_ptr)
        {
            // When this branch runs, the later apex, downslope and abort checks are skipped for
            // this sample, even when no maximum is found.
            if (solvent_detect(env_ptr) || env_ptr.run_parameters.tangent_skim)
            {
                prepare_solvent(env_ptr);
                switch_to_solvent(env_ptr);
                if (maxtest(env_ptr))
                {
                    store_solv_max(env_ptr);
                    return;
                }
            }
            else
            {
                if (maxtest(env_ptr))
                    store_max(env_ptr);
                else if (env_ptr.filter_3)
                {
                    // Still rising above the recorded height: the front area after the inflection
                    // is cleared, so front_inflection may record a new inflection.
                    if (env_ptr.s3n > 0 && THIS_HEIGHT(env_ptr) > env_ptr.partial_peak.getHeight())
                        env_ptr.extended_peak.setFront_area_after_infl(0);
                }
                else
                    if (env_ptr.filter_2)
                {
                    if (env_ptr.s2n > 0 && THIS_HEIGHT(env_ptr) > env_ptr.partial_peak.getHeight())
                        env_ptr.extended_peak.setFront_area_after_infl(0);
                }
                else
                {
                    if (THIS_HEIGHT(env_ptr) > env_ptr.partial_peak.getHeight())
                        env_ptr.extended_peak.setFront_area_after_infl(0);
                };               
                front_inflection(env_ptr);
                if (env_ptr.run_parameters.negative_peaks)
                    env_ptr.integrator_state = FRONT_SLOPE;
                // The apex is passed: the rear and area are set provisionally from the apex, and
                // the upslope count is added into the downslope count.
                if (env_ptr.downslope_counter >= 15)
                {
                    env_ptr.partial_peak.peak_type = 8;
                    env_ptr.partial_peak.setRear_height(env_ptr.partial_peak.getHeight());
                    env_ptr.partial_peak.setArea(env_ptr.peak_area_acc);
                    env_ptr.partial_peak.setDuration(env_ptr.peak_ticks);
                    env_ptr.downslope_counter += env_ptr.upslope_counter;
                    // If this sample is also a minimum, the rear is refined to the fitted minimum,
                    // with area and duration extended by the fit offset.
                    if (mintest(env_ptr))
                    {
                        parabola(env_ptr);
                        env_ptr.partial_peak.setRear_height(adjusted_height(env_ptr));
                        env_ptr.partial_peak.setArea(env_ptr.peak_area_acc + env_ptr.time_extrem * THIS_HEIGHT(env_ptr));
                        env_ptr.partial_peak.setDuration(env_ptr.time_extrem + env_ptr.dp_time / 2 + env_ptr.peak_ticks);
                        // Either valley-reset option zeroes the downslope count at such a minimum.
                        if (env_ptr.run_parameters.baseline_reset_valley || env_ptr.run_parameters.baseline_rst_all_valleys)
                            env_ptr.downslope_counter = 0;
                    }
                    env_ptr.upslope_counter = 1;
                    shoulder_reset(env_ptr);
                    env_ptr.integrator_state = 3;
                }
                front_shoulder_check(env_ptr);
                // An aborted rise returns to baseline. If it splits a solvent peak, averaging
                // restarts at the old level instead of re-anchoring at the current signal.
                if (abort_check(env_ptr))
                {
                    reset_extended_peak(env_ptr);
                    if (split_solvent_detect(env_ptr))
                    {
                        reset_bl_value(env_ptr, env_ptr.baseline_last);
                        return;
                    }
                    reset_baseline(env_ptr);
                }
            }
        }


        /// <summary>
        /// Moves the front inflection data collected so far from the peak's extended record to the
        /// solvent's before the rise becomes a solvent peak. tangent_skim is cleared so that it
        /// triggers only once.
        /// </summary>
        private void prepare_solvent(IntVarRecord env_ptr)
        {
            env_ptr.run_parameters.tangent_skim = false;
            env_ptr.integrator_state = 4;
            if (env_ptr.run_parameters.extended_peaks)
            {
                env_ptr.ext_solvent.setFront_area_after_infl(env_ptr.extended_peak.getFront_area_after_infl());
                env_ptr.ext_solvent.setFront_area_bfore_infl(env_ptr.extended_peak.getFront_area_bfore_infl());
                env_ptr.ext_solvent.setFront_inflxion_height(env_ptr.extended_peak.getFront_inflxion_height());
                env_ptr.ext_solvent.setFront_inflxion_time(env_ptr.extended_peak.getFront_inflxion_time());
                reset_extended_peak(env_ptr);
            }
        }

        /// <summary>
        /// Records only the first inflection after a reset, because later calls find a non-zero
        /// front area after the inflection and leave the record unchanged.
        /// </summary>
        private void front_inflection(IntVarRecord env_ptr)
        {
            if (env_ptr.run_parameters.extended_peaks && env_ptr.inflection && env_ptr.extended_peak.getFront_area_after_infl() == 0)
            {
                env_ptr.extended_peak.setFront_area_bfore_infl(env_ptr.infl_area);
                env_ptr.extended_peak.setFront_inflxion_height(env_ptr.infl_height);
                env_ptr.extended_peak.setFront_inflxion_time(env_ptr.infl_time);
            }
        }


    }
}
