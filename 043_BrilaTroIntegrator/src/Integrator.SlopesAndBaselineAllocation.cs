/*
 * Runs a sample-by-sample slope state machine that finds peaks, valleys and baselines, then
 * replays the stored cardinal-point records to give each peak its baseline and write events,
 * shoulders and peaks into a peak list. startup_process sets the initial offset.
 * front_slope_process and rear_slope_process then move integrator_state between FRONT_SLOPE,
 * REAR_SLOPE and state 2, driven by the upslope and downslope counters and the negative_peak flag
 * on the shared IntVarRecord. gen_baseline_allocator reads records in number order through
 * read_cp_data, dispatches on peak_type, corrects peaks against the valley baseline kept in
 * al_vars, and hands results to put_processed_peak. Shoulders gather on a pending peak object that
 * is inserted when a peak record is written, or dropped at a baseline or header record.
 */
using System;
using System.Collections;


namespace BrilaTro.Integrator
{
    /// <summary>
    /// This is the core Integrator algorithm, the full implementation comes
    /// from the MERIT version of the GC Integrator implemented 
    /// in C.  Breifly, this class reads in the data from the PListId and generates
    /// a list of baselines and peaks.
    /// </summary>
    public partial class Integrator
    {
        #region Integrator implementation ported from MERIT

        /// <summary>
        /// Handles one sample on the leading side of a peak: it tracks the apex, checks the
        /// inflection and shoulders, and decides when the peak has turned over. For a negative
        /// peak, maxtest and mintest swap roles, and so do the upslope and downslope counters.
        /// </summary>
        private void front_slope_process(IntVarRecord env_ptr)
        {
            // && binds tighter than ||, so this reads as maxtest passing on a positive peak or
            // mintest passing on a negative one.
            if (maxtest(env_ptr) && (!env_ptr.integ_status.negative_peak) ||
                mintest(env_ptr) && env_ptr.integ_status.negative_peak)
            {
                // The apex values compared below, height_extrem and real_time_extrem, are read
                // after this fit.
                parabola(env_ptr);

                // A fitted extremum replaces the stored apex only if it lies further out in the
                // peak's direction, or if no apex height has been stored yet (height 0).
                if ((env_ptr.height_extrem > env_ptr.partial_peak.getHeight() && !env_ptr.integ_status.negative_peak) ||
                    (env_ptr.height_extrem < env_ptr.partial_peak.getHeight() && env_ptr.integ_status.negative_peak) ||
                    (env_ptr.partial_peak.getHeight() == 0))
                {
                    // store_peak is not cleared in this method, so once one apex passes
                    // height_check, later better apexes of the same peak are sent too.
                    if (height_check(env_ptr, env_ptr.height_extrem)) env_ptr.store_peak = true;
                    // Retention time follows every better apex, even while the peak is not marked
                    // for storing.
                    env_ptr.partial_peak.setRetention_time(env_ptr.real_time_extrem);

                    if (env_ptr.store_peak)
                        SEND_EXTREM(env_ptr.real_time_extrem, env_ptr);

                    // The stored height is updated after SEND_EXTREM, so that call still sees the
                    // previous apex height in partial_peak.
                    env_ptr.partial_peak.setHeight(env_ptr.height_extrem);
                    shoulder_reset(env_ptr);
                    ext_max_store(env_ptr);
                }
            }
            else if (THIS_HEIGHT(env_ptr) > env_ptr.partial_peak.getHeight() && !env_ptr.integ_status.negative_peak ||
                  (THIS_HEIGHT(env_ptr) < env_ptr.partial_peak.getHeight() && env_ptr.integ_status.negative_peak))
            {
                // The signal is still climbing past the stored apex without a fitted extremum, so
                // the area after the front inflection restarts from zero.
                env_ptr.extended_peak.setFront_area_after_infl(0);
            }

            // Inflection and shoulder checks run on every front-slope sample, whichever branch
            // above was taken.
            front_inflection(env_ptr);
            front_shoulder_check(env_ptr);

            // On positive peaks with negative peaks disabled, state 2 is set on each call. The
            // turn-over test below can still replace it with REAR_SLOPE in the same call.
            if (!env_ptr.run_parameters.negative_peaks && !env_ptr.integ_status.negative_peak) env_ptr.integrator_state = 2;

            if (env_ptr.integ_status.negative_peak)
            {
                // STARTUP is used here as a count threshold. For a negative peak, enough upslope
                // samples mean it has turned over. The other counter's count is folded in, that
                // counter restarts at 1, and the peak becomes type 11 on its rear slope.
                if (env_ptr.upslope_counter >= STARTUP)
                {
                    env_ptr.upslope_counter += env_ptr.downslope_counter;
                    env_ptr.downslope_counter = 1;
                    env_ptr.partial_peak.peak_type = 11;
                    env_ptr.integrator_state = REAR_SLOPE;
                }
            }
            else
            {
                // Example: with downslope_counter 4 and upslope_counter 6 when the threshold is
                // met, downslope becomes 10, upslope becomes 1, and the state moves to the rear
                // slope.
                if (env_ptr.downslope_counter >= STARTUP)
                {
                    env_ptr.downslope_counter += env_ptr.upslope_counter;
                    env_ptr.upslope_counter = 1;
                    env_ptr.partial_peak.peak_type = 11;
                    env_ptr.integrator_state = REAR_SLOPE;
                }
            }

            // When abort_check reports true, the partial peak is dropped: polarity goes back to
            // positive, and the extended-peak data and the baseline are both reset.
            if (abort_check(env_ptr))
            {
                env_ptr.integ_status.negative_peak = false;
                reset_extended_peak(env_ptr);
                reset_baseline(env_ptr);
            }
        }

        /// <summary>
        /// Handles one sample on the trailing side of a peak. Three cases are tested in order.
        /// First, the signal crosses the threshold to the opposite sign, and a peak of reversed
        /// polarity begins. Second, it rises again for STARTUP samples, and a new peak of the same
        /// polarity begins. Otherwise, rear shoulders are checked. After that, if both counters are
        /// at or below zero, the peak is closed to baseline.
        /// </summary>
        private void rear_slope_process(IntVarRecord env_ptr)
        {
            // The rear inflection is checked before any valley handling below can close the peak.
            rear_inflection(env_ptr);

            // Detects the valley bottom: mintest on a positive peak, maxtest on a negative one.
            if (maxtest(env_ptr) && env_ptr.integ_status.negative_peak ||
                mintest(env_ptr) && !env_ptr.integ_status.negative_peak)
            {
                parabola(env_ptr);
                // Area and duration are carried on by the fitted offset time_extrem, so they end
                // at the fitted valley point. Duration also gains half of dp_time.
                env_ptr.partial_peak.setArea(env_ptr.peak_area_acc + env_ptr.time_extrem * THIS_HEIGHT(env_ptr));
                env_ptr.partial_peak.setDuration(
                        env_ptr.time_extrem + env_ptr.dp_time / 2 +
                        env_ptr.peak_ticks);
                env_ptr.partial_peak.setRear_height(env_ptr.height_extrem);

                if (!env_ptr.integ_status.negative_peak)
                {
                    // The upslope count is capped at 9; for example, 14 becomes 9 while 7 is kept.
                    if (env_ptr.upslope_counter > 9) env_ptr.upslope_counter = 9;
                }
                else
                {
                    if (env_ptr.downslope_counter > 9) env_ptr.downslope_counter = 9;
                }

                // With either valley reset option on, both counters are zeroed. The check at the
                // end of this method then closes the peak to baseline in this same call, unless
                // the threshold crossing below sets them again first.
                if (env_ptr.run_parameters.baseline_reset_valley || env_ptr.run_parameters.baseline_rst_all_valleys)
                {
                    env_ptr.upslope_counter = 0;
                    env_ptr.downslope_counter = 0;
                }
            }

            // Crossing the threshold to the opposite sign means the signal passed through zero.
            // The current peak is stopped with code 1, and a peak of reversed polarity starts on
            // its front slope.
            if (THIS_HEIGHT(env_ptr) < -1 * env_ptr.run_parameters.threshold &&
                !env_ptr.integ_status.negative_peak ||
                THIS_HEIGHT(env_ptr) > env_ptr.run_parameters.threshold &&
                env_ptr.integ_status.negative_peak)
            {
                // valley found
                env_ptr.partial_peak.setArea(env_ptr.peak_area_acc - env_ptr.dp + env_ptr.dp_baseline);
                // The closed peak loses this sample: area subtracts dp and adds dp_baseline, and
                // duration subtracts one dp_time.
                env_ptr.partial_peak.setDuration(env_ptr.peak_ticks - env_ptr.dp_time);
                env_ptr.partial_peak.setRear_height(0);
                // Stop code 1 on the old peak and start code 1 on the new one mark the shared
                // valley. merged_peak runs between them, so it sees the stop code but not yet the
                // start code.
                env_ptr.partial_peak.flag_peak = SET_STOP_CODE(env_ptr.partial_peak.flag_peak, 1);
                merged_peak(env_ptr);
                env_ptr.integrator_state = FRONT_SLOPE;
                env_ptr.partial_peak.flag_peak = SET_START_CODE(env_ptr.partial_peak.flag_peak, 1);
                if (maxtest(env_ptr) && !env_ptr.integ_status.negative_peak || mintest(env_ptr) && env_ptr.integ_status.negative_peak)
                {
                    store_max(env_ptr);
                }

                // Polarity flips. The new peak's own-direction counter starts at 9 and the other
                // at 1, e.g. a positive peak turning negative gets downslope 9 and upslope 1.
                if (env_ptr.integ_status.negative_peak)
                {
                    env_ptr.integ_status.negative_peak = false;
                    env_ptr.upslope_counter = 9;
                    env_ptr.downslope_counter = 1;
                }
                else
                {
                    env_ptr.integ_status.negative_peak = true;
                    env_ptr.downslope_counter = 9;
                    env_ptr.upslope_counter = 1;
                }
            }
            else if ((env_ptr.integ_status.negative_peak && env_ptr.downslope_counter >= STARTUP) || (!env_ptr.integ_status.negative_peak && env_ptr.upslope_counter >= STARTUP))
            {
                env_ptr.partial_peak.flag_peak = SET_STOP_CODE(env_ptr.partial_peak.flag_peak,
                      2);
                calculate_new_peak_width(env_ptr);
                merged_peak(env_ptr);

                if (env_ptr.integ_status.negative_peak)
                {
                    // The rising counter grows by 36 (5 becomes 41), and the other restarts at 1.
                    env_ptr.downslope_counter += 36;
                    env_ptr.upslope_counter = 1;
                }
                else
                {
                    env_ptr.upslope_counter += 36;
                    env_ptr.downslope_counter = 1;
                }

                if (maxtest(env_ptr) && !env_ptr.integ_status.negative_peak || mintest(env_ptr) && env_ptr.integ_status.negative_peak)
                {
                    store_max(env_ptr);
                }

                // The next state follows the same rule as the front slope: state 2 for positive
                // peaks when negative peaks are off, otherwise FRONT_SLOPE.
                if (!env_ptr.integ_status.negative_peak && !env_ptr.run_parameters.negative_peaks)
                    env_ptr.integrator_state = 2;
                else
                    env_ptr.integrator_state = FRONT_SLOPE;
            }
            else
            {
                rear_shoulder_check(env_ptr);
            }
            // This test runs after the branches above, so it sees the counters they have just set.
            // Both at or below zero ends the peak on the baseline at this sample.
            if (env_ptr.upslope_counter <= 0 && env_ptr.downslope_counter <= 0)
            {
                env_ptr.integ_status.negative_peak = false;
                // Here the peak ends at the current sample, so the accumulated area and ticks are
                // used unchanged, and the rear height is the current height.
                env_ptr.partial_peak.setArea(env_ptr.peak_area_acc);
                env_ptr.partial_peak.setDuration(env_ptr.peak_ticks);
                env_ptr.partial_peak.setRear_height(THIS_HEIGHT(env_ptr));
                calculate_new_peak_width(env_ptr);
                store_to_baseline(env_ptr);
                env_ptr.integ_status.negative_peak = false;
                // With hold_baseline on, the level stays at baseline_last. Otherwise it rises by
                // the rear height read back from partial_peak, e.g. 2.0 plus 0.5 gives 2.5.
                if (env_ptr.run_parameters.hold_baseline)
                {
                    reset_bl_value(env_ptr, env_ptr.baseline_last);
                }
                else
                {
                    reset_bl_value(env_ptr, env_ptr.partial_peak.getRear_height() +
                          env_ptr.baseline_last);
                }
            }

        }

        /// <summary>
        /// Stays off while flag 2 is in rflag. Once it is not, the state moves to 1 after a
        /// baseline reset if an initial offset is already non-zero, and to STARTUP otherwise.
        /// </summary>
        private void off_process(IntVarRecord env_ptr)
        {
            if (!SET_IN(2, env_ptr.run_parameters.rflag))
            {
                if (env_ptr.initial_offset != 0)
                {
                    reset_baseline(env_ptr);
                    env_ptr.integrator_state = 1;
                    return;
                }
                env_ptr.integrator_state = STARTUP;
            }
        }

        /// <summary>
        /// Sets the initial offset and writes the first non-peak and baseline records once
        /// acquisition is far enough along, then removes that offset from the whole sample window.
        /// Until all three start conditions hold it does nothing, so it is simply called again on
        /// later samples.
        /// </summary>
        private void startup_process(IntVarRecord env_ptr)
        {
            // Both the delayed start and the time offset are shifted by 1 + 5·(bunchvalue − 1)
            // ticks. For example, bunchvalue 3 and delayed_start_time 10 need current_ticks ≥ 21,
            // and the time_offset test must pass as well.
            if (env_ptr.current_ticks >=
               1 + 5d * (env_ptr.bunchvalue - 1) +
                  env_ptr.run_parameters.delayed_start_time
               && env_ptr.current_ticks >=
               1 + 5d * (env_ptr.bunchvalue - 1) +
               env_ptr.run_parameters.time_offset
               && env_ptr.filter_wait == 0)
            {
                env_ptr.baseline_peak.setHeight(0);
                env_ptr.non_peak.INIT.setTime_offset(env_ptr.current_ticks);

                env_ptr.start_right_flag = true;

                // The offset is chosen in this order. First, the external baseline value times
                // dp_time. Next, the mean of dp4..dp if every neighbouring pair differs by less
                // than threshold. Next, dp alone if dp1 and dp agree or a future baseline is
                // pending. Otherwise it is zero, the whole level becomes baseline height, and
                // start_right_flag is cleared.
                if (env_ptr.parameters.i_external_baseline)
                {
                    env_ptr.initial_offset = env_ptr.parameters.i_external_baseline_v *
                          env_ptr.dp_time;
                    // The part of dp that the external offset does not cover becomes the baseline
                    // height, per dp_time.
                    env_ptr.baseline_peak.setHeight((env_ptr.dp - env_ptr.initial_offset) /
                          env_ptr.dp_time);
                }
                else if (Math.Abs(env_ptr.dp4 - env_ptr.dp3) <
                      env_ptr.run_parameters.threshold &&
                      Math.Abs(env_ptr.dp3 - env_ptr.dp2) <
                      env_ptr.run_parameters.threshold &&
                      Math.Abs(env_ptr.dp2 - env_ptr.dp1) <
                      env_ptr.run_parameters.threshold &&
                      Math.Abs(env_ptr.dp1 - env_ptr.dp) <
                      env_ptr.run_parameters.threshold)
                {
                    // Example: dp4..dp of 10, 10.2, 9.9, 10.1, 10.3 with threshold 0.5 pass every
                    // test and give an offset of 10.1.
                    env_ptr.initial_offset = (env_ptr.dp4 + env_ptr.dp3 + env_ptr.dp2 + env_ptr.dp1 + env_ptr.dp) / 5;
                }
                else if (Math.Abs(env_ptr.dp1 - env_ptr.dp) < env_ptr.run_parameters.threshold || env_ptr.future_baseline_flag == true)
                {
                    env_ptr.initial_offset = env_ptr.dp;
                }
                else
                {
                    env_ptr.initial_offset = 0;
                    env_ptr.baseline_peak.setHeight(env_ptr.dp / env_ptr.dp_time);
                    env_ptr.start_right_flag = false;
                }

                // The non-peak record's baseline height is the offset per dp_time.
                env_ptr.non_peak.BL.setHeight(env_ptr.initial_offset / env_ptr.dp_time);

                env_ptr.non_peak.INIT.setInitial_offset(env_ptr.non_peak.BL.getHeight());
                env_ptr.non_peak.INIT.setArea_reject_i(env_ptr.parameters.i_area_reject);
                env_ptr.non_peak.peak_type = OFF;

                // The starting baseline value adds the offset per dp_time to the baseline height
                // chosen above.
                env_ptr.h_start_bl_value = env_ptr.initial_offset /
                      env_ptr.dp_time + env_ptr.baseline_peak.getHeight();

                // The non-peak record is written before the window is shifted below.
                write_non_peak(env_ptr);

                // Every window sample, dp4 through dn5, is lowered by the same offset, so later
                // slope and threshold tests work relative to the starting baseline.
                env_ptr.dp4 -= env_ptr.initial_offset;
                env_ptr.dp3 -= env_ptr.initial_offset;
                env_ptr.dp2 -= env_ptr.initial_offset;
                env_ptr.dp1 -= env_ptr.initial_offset;
                env_ptr.dp -= env_ptr.initial_offset;
                env_ptr.dn1 -= env_ptr.initial_offset;
                env_ptr.dn2 -= env_ptr.initial_offset;
                env_ptr.dn3 -= env_ptr.initial_offset;
                env_ptr.dn4 -= env_ptr.initial_offset;
                env_ptr.dn5 -= env_ptr.initial_offset;

                reset_bl_value(env_ptr, env_ptr.baseline_peak.getHeight());
                // These are read after reset_bl_value, so they take the baseline level and time it
                // leaves behind.
                env_ptr.height_at_baseline = env_ptr.baseline_last;
                env_ptr.partial_peak.setFront_time(env_ptr.baseline_last_when);

                // A pending future baseline is written at the current tick, and its flag is
                // cleared so it is used once.
                if (env_ptr.future_baseline_flag)
                {
                    env_ptr.future_baseline_flag = false;
                    env_ptr.baseline_peak.setTime(env_ptr.current_ticks);
                    write_baseline(env_ptr);
                }
                else if (!env_ptr.start_right_flag)
                {
                    // With no stable start, a baseline at the current tick is followed by a second
                    // record with height double.MinValue. That value is below the -9.99e37 limit
                    // checked in gen_baseline_allocator's baseline case.
                    env_ptr.baseline_peak.setTime(env_ptr.current_ticks);
                    write_baseline(env_ptr);
                    env_ptr.baseline_peak.setHeight(double.MinValue);
                    write_baseline(env_ptr);
                    env_ptr.backward_flag = true;
                    // If each of the four steps exceeds twice the threshold (over 2 when threshold
                    // is 1), the signal is already on a steep slope. A peak is opened at once with
                    // start code 1 and marked for storing, without waiting for the front-slope
                    // tests.
                    if (env_ptr.dp1 - env_ptr.dp > 2 * env_ptr.run_parameters.threshold &&
                          env_ptr.dp2 - env_ptr.dp1 > 2 * env_ptr.run_parameters.threshold &&
                          env_ptr.dp3 - env_ptr.dp2 > 2 * env_ptr.run_parameters.threshold &&
                          env_ptr.dp4 - env_ptr.dp3 > 2 * env_ptr.run_parameters.threshold)
                    {
                        reset_partial_peak(env_ptr);
                        env_ptr.partial_peak.flag_peak = SET_START_CODE(
                              env_ptr.partial_peak.flag_peak, 1);

                        env_ptr.partial_peak.setFront_height(env_ptr.height_at_baseline - env_ptr.baseline_last);
                        env_ptr.store_peak = true;
                        env_ptr.integrator_state = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Replays the cardinal-point records in record-number order, allocating baselines and
        /// valleys to each peak and writing events, shoulders and peaks into PListId. Returns
        /// no_more_room, which becomes true once any put_processed_peak write leaves a true status.
        /// </summary>
        private bool gen_baseline_allocator(ArrayList PListId)
        {
            al_vars al_bl = new al_vars();

            // MERIT handles this in genie_api.c
            al_bl.PListId = PListId;
            // No peak object is pending at the start; put_processed_peak creates one when first
            // needed.
            al_bl.NextPkId = null;
            al_bl.peakid = null;
            //==================================

            read_integrator_parameters(al_bl.parameters);

            // Event times and the header run time are multiplied by this factor when written out.
            al_bl.time_factor = 1 / (TIME_UNIT * (al_bl.parameters.i_initial_data_rate));

            al_bl.nr_records = 0;


            // With i_multipass set, the record loop below is skipped and only the finishing calls
            // follow.
            if (al_bl.parameters.i_multipass)
            {
                multipass_process();
            }
            else
            {
                al_bl.al_parameters.area_reject = al_bl.parameters.i_area_reject;
                al_bl.al_parameters.negative_peaks = false;
                al_bl.al_parameters.areas = false;
                al_bl.al_parameters.penetration = false;
                al_bl.al_parameters.slices = false;
                al_bl.al_parameters.tangent_skim = false;
                // bl_time must be set before reset_valley, which copies it into all three valley
                // time markers.
                al_bl.bl_time = 0f;

                reset_valley(al_bl);

                // Backward correction starts on, so peaks seen before the first real baseline
                // record use fix_backwards_offset as fix_b.
                al_bl.al_parameters.fix_backwards_flag = true;
                al_bl.fix_backwards_offset = 0;
                al_bl.fix_later = 0;
                al_bl.offset = 0;
                al_bl.bl_value = 0;
                al_bl.bl_slope = 0;
                al_bl.v_slope = 0;
                al_bl.solvent_time = 0;
                // height_factor converts heights to output units and is reused for baselines and
                // start/end levels.
                al_bl.height_factor = al_bl.parameters.i_area_scale_factor *
                      al_bl.parameters.i_initial_data_rate;
                al_bl.this_cp_rec_no = 1;
                al_bl.proc_write_status = false;
                al_bl.no_more_room = false;
                al_bl.cp_status = true;
                al_bl.time_baseline = 0;
                al_bl.NrFrontShoulders = 0;
                al_bl.NrRearShoulders = 0;
                // ObjectWrap carries each record out of read_cp_data. The single wrapper is
                // reused, and its obj is replaced on every read.
                ObjectWrap tempVar = new ObjectWrap(al_bl.peak);
                // The loop stops when read_cp_data runs past the last record, or after a header
                // record clears cp_status.
                while (al_bl.cp_status && read_cp_data(tempVar, al_bl.this_cp_rec_no))
                {
                    al_bl.peak = (DescriptorRecord)tempVar.obj;
                    switch (al_bl.peak.peak_type)
                    {

                        case 0: // extended record
                            correct_extended_peak(al_bl, al_bl.peak);
                            break;

                        case 3: // slice record
                            find_baseline(al_bl, al_bl.this_cp_rec_no);
                            process_slice(al_bl, al_bl.peak);
                            break;

                        case 4: // front shoulder
                        case 5: // rear shoulder
                            // Shoulders timed before solvent_time get a tangent baseline, later
                            // ones the normal baseline, before correct_shoulder runs.
                            if (al_bl.peak.FRSH.getTime() < al_bl.solvent_time)
                                find_tangent(al_bl, al_bl.this_cp_rec_no);
                            else
                                find_baseline(al_bl, al_bl.this_cp_rec_no);
                            correct_shoulder(al_bl);
                            break;

                        case 6: // event record

                            // The event time is converted with time_factor. An event with code 13
                            // also replaces area_reject for the records that follow.
                            al_bl.processed_peak.flag_peak = 0;
                            al_bl.processed_peak.peak_type = 6;
                            al_bl.processed_peak.T_EVENT.setTime(
                                  al_bl.peak.EVENT.getTime_event() *
                                  al_bl.time_factor);
                            al_bl.processed_peak.T_EVENT.setCode(
                                  al_bl.peak.EVENT.getCode());
                            al_bl.processed_peak.T_EVENT.setValue(
                                  al_bl.peak.EVENT.getValue());

                            if (al_bl.peak.EVENT.getCode() == 13)
                                al_bl.al_parameters.area_reject = al_bl.peak.EVENT.getValue();

                            put_processed_peak(Parameters, al_bl);
                            break;

                        case 7: // baseline record
                            al_bl.bl_time = al_bl.peak.BL.getTime();
                            // A height at or below -9.99e37 turns backward correction on and
                            // leaves bl_value as it was. Any other height becomes the new baseline
                            // value, clears pending corrections and resets the valley from the new
                            // bl_time.
                            if (al_bl.peak.BL.getHeight() <= -9.99e37)
                            {
                                al_bl.al_parameters.fix_backwards_flag = true;
                            }
                            else
                            {
                                al_bl.al_parameters.fix_backwards_flag = false;
                                al_bl.fix_later = 0;
                                al_bl.fix_backwards_offset = 0;
                                al_bl.bl_value =
                                      al_bl.peak.BL.getHeight();
                                reset_valley(al_bl);
                            }

                            // A baseline record discards any shoulders gathered on the pending
                            // peak object, and both shoulder counts restart.
                            if (al_bl.NrFrontShoulders != 0 ||
                                  al_bl.NrRearShoulders != 0)
                            {
                                PeakDestroyShoulders(al_bl.peakid);
                            }

                            al_bl.NrFrontShoulders = 0;
                            al_bl.NrRearShoulders = 0;
                            break;

                        case 8:
                        case 11:
                        case 12:
                            // A correction deferred by an earlier peak is folded into the
                            // end-of-valley offset before this peak is handled.
                            al_bl.v_offset_2 += al_bl.fix_later;
                            al_bl.fix_later = 0;

                            // A new baseline is searched only when the peak front lies more than
                            // 0.01 past the valley end v_time.
                            if (al_bl.peak.PEAK.getFront_time() >
                                  al_bl.v_time + 0.01)
                            {
                                find_baseline(al_bl, al_bl.this_cp_rec_no);
                            }
                            // v_offset_2 is carried along v_slope to the peak front. For example,
                            // v_slope 0.5, offset_time_2 10 and front time 12 add 1.0 and move
                            // offset_time_2 to 12.
                            if (al_bl.peak.PEAK.getFront_time() >
                                  al_bl.offset_time_2)
                            {
                                al_bl.v_offset_2 += (al_bl.v_slope *
                                      (al_bl.peak.PEAK.getFront_time() -
                                      al_bl.offset_time_2));
                                al_bl.offset_time_2 =
                                      al_bl.peak.PEAK.getFront_time();
                            }
                            find_baseline(al_bl, al_bl.this_cp_rec_no);

                            // fix_b carries the backward offset only while correction is still
                            // deferred; otherwise this peak gets no extra offset.
                            if (al_bl.al_parameters.fix_backwards_flag)
                                al_bl.fix_b = al_bl.fix_backwards_offset;
                            else
                                al_bl.fix_b = 0;

                            correct_peak(al_bl);

                            // A peak starting at a valley (start code 1) passes its correction to
                            // fix_later for the next peak, moves v_time to its own end and ends
                            // deferral. A stop code of 0 also ends deferral.
                            if (al_bl.al_parameters.fix_backwards_flag)
                            {
                                if (GET_START_CODE(al_bl.peak.flag_peak) == 1)
                                {
                                    al_bl.fix_later = al_bl.fix_b;
                                    al_bl.v_time = al_bl.peak.PEAK.getFront_time() +
                                          al_bl.peak.PEAK.getDuration();
                                    al_bl.al_parameters.fix_backwards_flag = false;
                                }
                                if (GET_STOP_CODE(al_bl.peak.flag_peak) == 0)
                                    al_bl.al_parameters.fix_backwards_flag = false;
                            }
                            break;

                        case 9: // solvent peak
                            correct_solvent_peak(al_bl);
                            break;

                        case 10: // tangent skim
                            find_tangent(al_bl, al_bl.this_cp_rec_no);
                            // Tangent-skimmed peaks never receive a backward correction.
                            al_bl.fix_b = 0;
                            correct_peak(al_bl);
                            break;

                        case 13: // header
                            // The header keeps the input errors, adds bit 10 if a write has
                            // failed, and records nr_records as counted before the header itself
                            // is written.
                            al_bl.processed_peak.T_HEAD.setErrors(
                                  al_bl.peak.HEAD.getErrors());

                            if (al_bl.no_more_room)
                            {
                                int temp = al_bl.processed_peak.T_HEAD.getErrors();
                                temp = SET_ON(temp, 10);
                                al_bl.processed_peak.T_HEAD.setErrors(temp);
                            }

                            al_bl.processed_peak.T_HEAD.setNo_records(
                                  al_bl.nr_records);
                            al_bl.processed_peak.peak_type =
                                  al_bl.peak.peak_type;
                            al_bl.processed_peak.T_HEAD.setRun_time(
                                  al_bl.peak.HEAD.getRun_time() *
                                  al_bl.time_factor);
                            // Clearing cp_status ends the loop after this record and skips
                            // done_with_cp_rec for it.
                            al_bl.cp_status = false;

                            put_processed_peak(Parameters, al_bl);
                            break;

                        case 14: // non peak
                            // The non-peak record supplies the starting offset and area_reject. A
                            // non-zero offset ends backward correction from here on.
                            al_bl.offset = al_bl.peak.INIT.getInitial_offset();
                            al_bl.al_parameters.area_reject =
                                  al_bl.peak.INIT.getArea_reject_i();
                            if (al_bl.offset != 0)
                                al_bl.al_parameters.fix_backwards_flag = false;
                            break;
                    }
                    // Records are released and the number advanced only while reading continues.
                    if (al_bl.cp_status)
                    {
                        done_with_cp_rec(al_bl.this_cp_rec_no);
                        al_bl.this_cp_rec_no++;
                    }
                }
            }

            // The finishing calls run on both the multipass and the single-pass path.
            finish_cp_data();
            finish_proc_peak(al_bl.processed_peak.T_HEAD.getErrors());
            return al_bl.no_more_room;
        }

        /// <summary>
        /// Deletes peaks between timestart and timeend from PListId according to action_type: 0 to
        /// 2 go through DelPeaks, 3 and 4 through TanDelPeaks. Any other action type, or a null
        /// list, returns null.
        /// </summary>
        private DO_PEAK init_proc_peak(ArrayList PListId, double timestart,
              double timeend, int action_type, DO_PEAK lpdSolvId)
        {
            DO_PEAK Peaks = null;

            // lpdSolvId is set to null before use, so both helpers receive null whatever was
            // passed. Because it is a value parameter, the caller never sees this assignment.
            lpdSolvId = null;
            if (PListId != null)
            {
                //Peaklist info exists and the code which took care of it is implemented
                if (action_type == 0 ||
                      action_type == 1 ||
                      action_type == 2)
                {
                    // ReturnSolvPeaks is always false on this path.
                    bool ReturnSolvPeaks = false;
                    Peaks = DelPeaks(PListId, timestart, timeend, ReturnSolvPeaks
                          , lpdSolvId);
                }
            }

            if (PListId != null)
            {
                //Peaklist info exists and the code which took care of it is implemented
                if (action_type == 3 || action_type == 4)
                {
                    Peaks = TanDelPeaks(PListId, timestart, timeend, lpdSolvId);
                }
            }

            if (PListId == null)
            {
                return null;
            }
            return Peaks;
        }

        private void multipass_process()
        {
        }

        /// <summary>
        /// Clears both valley offsets and moves every valley time marker to the current baseline
        /// time bl_time.
        /// </summary>
        private static void reset_valley(al_vars al_bl)
        {
            al_bl.v_offset = 0;
            al_bl.v_offset_2 = 0;
            al_bl.v_time = al_bl.bl_time;
            al_bl.offset_time = al_bl.bl_time;
            al_bl.offset_time_2 = al_bl.bl_time;
        }

        /// <summary>
        /// rec_num counts from 1, and a record is returned only while rec_num is below
        /// SNextCardPtRec. For example, SNextCardPtRec 5 gives records 1 to 4 from
        /// CardinalPointFile[0..3].
        /// </summary>
        private bool read_cp_data(ObjectWrap wrap, int rec_num)
        {
            // obj is cleared first, so a failed read leaves no earlier record in the wrapper.
            wrap.obj = null;
            int maxRecs = SNextCardPtRec;

            if (rec_num < maxRecs)
            {
                wrap.obj = CardinalPointFile[rec_num-1];
                ((DescriptorRecord)(wrap.obj)).ResetUnionPointers();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Computes symmetry and width for the peak just corrected, from the extended record that
        /// follows it, and writes the double-extended form when enabled. a and b are the front
        /// areas before and after the inflection, c is the rear area up to its inflection, and d is
        /// the rest. Each has the baseline beneath it removed, where the baseline at time t is
        /// v_offset + fix_b + v_slope·(t − offset_time).
        /// </summary>
        private void correct_extended_peak(al_vars al_bl,
              DescriptorRecord cp_record_0)
        {
            double extended_b_leg;
            double extended_e_leg;
            double extended_b_height;
            double extended_e_height;
            double extended_a_area;
            double extended_b_area;
            double extended_c_area;
            double extended_d_area;

            // Legs and heights start at zero, so a missing inflection falls through to the simple
            // area-ratio symmetry below.
            extended_b_leg = 0;
            extended_e_leg = 0;
            extended_b_height = 0;
            extended_e_height = 0;

            // Runs only when extend_follows is set, and clears it at the end even when extended
            // peaks are disabled.
            if (al_bl.extend_follows)
            {

                if (al_bl.parameters.i_extended_peaks)
                {
                    // An inflection time below 0.5 counts as not found.
                    if (cp_record_0.getFront_inflxion_time() >= 0.5)
                    {
                        extended_b_leg = al_bl.retention_time -
                              cp_record_0.getFront_inflxion_time();
                        extended_b_height = cp_record_0.getFront_inflxion_height() -
                              al_bl.v_offset - al_bl.fix_b - al_bl.v_slope *
                              (cp_record_0.getFront_inflxion_time() - al_bl.offset_time);
                        // Front area before the inflection, less the baseline trapezoid from
                        // front_time to the inflection time.
                        extended_a_area = cp_record_0.getFront_area_bfore_infl() -
                              (al_bl.v_offset + al_bl.fix_b +
                                    al_bl.v_slope *
                                    (cp_record_0.getFront_inflxion_time() -
                                          al_bl.offset_time) / 2) *
                              (cp_record_0.getFront_inflxion_time() - al_bl.front_time);
                        extended_b_area = cp_record_0.getFront_area_after_infl() -
                              (al_bl.v_offset + al_bl.fix_b +
                                    al_bl.v_slope *
                                    ((cp_record_0.getFront_inflxion_time() +
                                          al_bl.retention_time) / 2 -
                                          al_bl.offset_time)) *
                              extended_b_leg;
                    }
                    else
                    {
                        // Without a front inflection, all front area is counted in b.
                        extended_a_area = 0;
                        extended_b_area =
                              cp_record_0.getFront_area_after_infl() - (al_bl.v_offset +
                                    al_bl.fix_b +
                                    al_bl.v_slope *
                                    (al_bl.retention_time -
                                          al_bl.offset_time) / 2) *
                              (al_bl.retention_time - al_bl.offset_time);
                    }

                    if (cp_record_0.getRear_inflxion_time() >= 0.5)
                    {
                        extended_e_leg = cp_record_0.getRear_inflxion_time() -
                              al_bl.retention_time;
                        extended_e_height = cp_record_0.getRear_inflxion_height() -
                              al_bl.v_offset - al_bl.fix_b - al_bl.v_slope *
                              (cp_record_0.getRear_inflxion_time() - al_bl.offset_time);
                        extended_c_area =
                              cp_record_0.getRear_area_bfore_infl() - (al_bl.v_offset +
                                    al_bl.fix_b +
                                    ((al_bl.retention_time +
                                          cp_record_0.getRear_inflxion_time()) / 2 -
                                          al_bl.offset_time) * al_bl.v_slope) *
                              extended_e_leg;
                    }
                    else
                    {
                        extended_c_area = 0;
                    }
                    // d is what remains of the total area, with area_adjusted divided back by the
                    // area scale factor, once a, b and c are removed.
                    extended_d_area = al_bl.area_adjusted /
                          al_bl.parameters.i_area_scale_factor - extended_a_area -
                          extended_b_area - extended_c_area;
                    // Area-ratio symmetry: a + b = 6 with c + d = 4 gives 1.5. It is 0 when there
                    // is no front area after the inflection or the rear sum is zero.
                    if (cp_record_0.getFront_inflxion_time() < 0.5 ||
                          cp_record_0.getRear_inflxion_time() < 0.5 ||
                          extended_b_height == 0 || extended_e_height == 0)
                    {
                        if (cp_record_0.getFront_area_after_infl() == 0 ||
                              extended_c_area + extended_d_area == 0)
                            al_bl.processed_peak.T_PEAK.setSymmetry(0);
                        else
                            al_bl.processed_peak.T_PEAK.setSymmetry(
                                  (extended_a_area + extended_b_area)/(extended_c_area + extended_d_area));
                    }
                    else
                    {
                        // With both inflections and non-zero heights, front and rear become
                        // weighted sums of their areas over legs and heights, and symmetry is the
                        // square root of front over rear.
                        al_bl.processed_peak.T_PEAK.setSymmetry(
                              (extended_a_area * (extended_b_leg +
                                                  extended_a_area / (1.5 * extended_b_height)) +
                               extended_b_area * extended_b_area /
                               (0.5 * extended_b_height + 1.5 * al_bl.height_adjusted / al_bl.height_factor)) /
                              (extended_c_area * extended_c_area /
                               (0.5 * extended_e_height + 1.5 * al_bl.height_adjusted /
                                     al_bl.height_factor) + extended_d_area *
                                     (extended_e_leg + extended_d_area / (1.5 * extended_e_height))));
                        // A non-positive ratio has no real square root, so it gives 0.
                        if (al_bl.processed_peak.T_PEAK.getSymmetry() > 0)
                        {
                            al_bl.processed_peak.T_PEAK.setSymmetry(Math.Sqrt(al_bl.processed_peak.T_PEAK.getSymmetry()));
                        }
                        else
                        {
                            al_bl.processed_peak.T_PEAK.setSymmetry(0);
                        }
                    }

                    // Width is area over height in TIME_UNIT, and 0 when the height is zero, to
                    // avoid dividing by it.
                    if (al_bl.height_adjusted == 0)
                    {
                        al_bl.processed_peak.T_PEAK.setWidth(0);
                    }
                    else
                    {
                        al_bl.processed_peak.T_PEAK.setWidth(al_bl.area_adjusted /
                              (al_bl.height_adjusted * TIME_UNIT));
                    }

                    // change width calc. if both inflections visible
                    if (cp_record_0.getRear_inflxion_time() > 0.5 &&
                          cp_record_0.getFront_inflxion_time() > 0.5)
                    {
                        // Blends 70% of the area-based width with 30% of the inflection span in
                        // output time; width 2.0 and span 1.0 give 1.7.
                        al_bl.processed_peak.T_PEAK.setWidth(0.7 * al_bl.processed_peak.T_PEAK.getWidth() +
                              al_bl.time_factor *
                              (cp_record_0.getRear_inflxion_time() -
                                    cp_record_0.getFront_inflxion_time()) * 0.3);
                    }

                    // Negative widths are clamped to 0.
                    if (al_bl.processed_peak.T_PEAK.getWidth() < 0)
                        al_bl.processed_peak.T_PEAK.setWidth(0);
                    al_bl.processed_peak.T_PEAK.setBaseline(
                          al_bl.al_baseline * al_bl.height_factor);
                    put_double_extended_peak(al_bl);
                } //endif extended record
                al_bl.extend_follows = false;
            } //endif follows

        } //correct_extended_peak

        /// <summary>
        /// When i_double_extended is set, adds the peak's start and end points in output units,
        /// then writes the peak. Each baseline is the valley offset (v_offset at the start,
        /// v_offset_2 at the end) plus fix_b, offset and bl_value. Each level is the absolute
        /// height minus that baseline.
        /// </summary>
        private void put_double_extended_peak(al_vars al_bl)
        {
            if (al_bl.parameters.i_double_extended)
            {
                al_bl.processed_peak.T_PEAK.setTime_start(al_bl.front_time * al_bl.time_factor);
                al_bl.processed_peak.T_PEAK.setBaseline_start(
                      (al_bl.v_offset + al_bl.fix_b + al_bl.offset + al_bl.bl_value) *
                      al_bl.height_factor);
                // Reads back the start baseline just set, so the level is measured above it; an
                // absolute 5.0 over a baseline of 1.5 gives 3.5.
                al_bl.processed_peak.T_PEAK.setLevel_start(
                      (al_bl.front_height + al_bl.offset + al_bl.bl_value) *
                      al_bl.height_factor - al_bl.processed_peak.T_PEAK.getBaseline_start());
                al_bl.processed_peak.T_PEAK.setTime_end(al_bl.rear_time *
                      al_bl.time_factor);
                al_bl.processed_peak.T_PEAK.setBaseline_end(
                      (al_bl.v_offset_2 + al_bl.fix_b + al_bl.offset + al_bl.bl_value) *
                      al_bl.height_factor);
                al_bl.processed_peak.T_PEAK.setLevel_end(
                      (al_bl.rear_height + al_bl.offset + al_bl.bl_value) *
                      al_bl.height_factor - al_bl.processed_peak.T_PEAK.getBaseline_end());
                put_processed_peak(Parameters, al_bl);
            }
        } //put_double_extended_peak

        /// <summary>
        /// Turns processed_peak into peak-list objects by type. Events and slices become new event
        /// objects inserted at once. Shoulders attach to the pending peak object, and peak types
        /// fill and insert that object. The proc_write_status left after the switch then either
        /// sets no_more_room or increases nr_records.
        /// </summary>
        private void put_processed_peak(GetAndSet m_pGenieGetAndSet,
              al_vars al_bl)
        {
            TGAPeakInfo cPeakInfo = al_bl.processed_peak;

            // Heights are scaled before any value is read out below.
            scale_height_data(al_bl);

            switch (cPeakInfo.peak_type)
            {

                case 6: // event
                    DO_PEAK evId = PeakCreate();
                    al_bl.proc_write_status =
                          PeakSetEvent(evId, cPeakInfo.peak_type, cPeakInfo.flag_peak,
                                cPeakInfo.T_EVENT.getTime(), cPeakInfo.T_EVENT.getCode(),
                                cPeakInfo.T_EVENT.getValue());
                    PListTimeInsertPeak(al_bl.PListId, evId);
                    break;

                case 4: // front shoulder
                    // The pending peak object is created on first use and shared by shoulders
                    // until a peak record is written into it.
                    if (al_bl.peakid == null)
                    {
                        al_bl.peakid = PeakCreate();
                    }

                    // Shoulders are numbered from 1 on each side within the pending peak.
                    al_bl.NrFrontShoulders++;
                    al_bl.proc_write_status = PeakAddShoulder(al_bl.peakid, true,
                          al_bl.NrFrontShoulders,
                          cPeakInfo.T_FRSH.getShoulder_time(),
                          cPeakInfo.T_FRSH.getShoulder_height());
                    break;

                case 5: // rear shoulder
                    if (al_bl.peakid == null)
                    {
                        al_bl.peakid = PeakCreate();
                    }

                    al_bl.NrRearShoulders++;
                    al_bl.proc_write_status = PeakAddShoulder(al_bl.peakid, false,
                          al_bl.NrRearShoulders,
                          cPeakInfo.T_RRSH.getShoulder_time(),
                          cPeakInfo.T_RRSH.getShoulder_height());
                    break;

                case 3:
                    DO_PEAK bl_evId = PeakCreate();
                    al_bl.proc_write_status =
                          PeakSetEvent(bl_evId, cPeakInfo.peak_type, cPeakInfo.flag_peak,
                                cPeakInfo.T_EVENT.getTime(), cPeakInfo.T_EVENT.getCode(),
                                cPeakInfo.T_EVENT.getValue());
                    PListTimeInsertPeak(al_bl.PListId, bl_evId);
                    break;

                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 16:
                case 17:
                case 18:
                case 19:
                    if (al_bl.peakid == null)
                    {
                        al_bl.peakid = PeakCreate();
                    }

                    al_bl.proc_write_status = PeakSetPeak(al_bl.peakid,
                          cPeakInfo.peak_type, cPeakInfo.flag_peak,
                          cPeakInfo.T_PEAK.getRetention_time(),
                          cPeakInfo.T_PEAK.getArea(), cPeakInfo.T_PEAK.getHeight(),
                          cPeakInfo.T_PEAK.getWidth(), cPeakInfo.T_PEAK.getSymmetry(),
                          cPeakInfo.T_PEAK.getBaseline(),
                          cPeakInfo.T_PEAK.getTime_start(),
                          cPeakInfo.T_PEAK.getLevel_start(),
                          cPeakInfo.T_PEAK.getBaseline_start(),
                          cPeakInfo.T_PEAK.getTime_end(),
                          cPeakInfo.T_PEAK.getLevel_end(),
                          cPeakInfo.T_PEAK.getBaseline_end());
                    PListTimeInsertPeak(al_bl.PListId, al_bl.peakid);

                    // After insertion the pending object is released and the shoulder counts
                    // restart, so later shoulders go on a new object.
                    al_bl.peakid = null;
                    al_bl.NrFrontShoulders = 0;
                    al_bl.NrRearShoulders = 0;
                    break;

                case 13:
                    // A header destroys whatever peak object is still pending, for example
                    // shoulders not followed by a peak.
                    PeakDestroy(al_bl.peakid);
                    break;
            }

            if (al_bl.proc_write_status)
            {
                al_bl.no_more_room = true;
            }
            else al_bl.nr_records++;
        }
        #endregion Integrator implementation ported from MERIT

    }
}
