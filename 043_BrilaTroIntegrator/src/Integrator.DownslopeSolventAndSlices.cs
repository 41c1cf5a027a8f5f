/*
 * Handles the falling side of a peak, the solvent-peak phases (solvent upslope, solvent downslope,
 * rider peaks on a solvent tail, tangent waiting) and the fixed-width area slices, for the partial
 * class Integrator. Every method reads and writes one shared IntVarRecord: counters such as
 * upslope_counter, downslope_counter and waiting_time, accumulators such as peak_area_acc and
 * solvent_area_acc, and the partial_peak, solvent_peak, extended_peak and ext_solvent records. A
 * phase hands control to the next by setting integrator_state, so the order within each method is
 * significant. A later step often reads a field that an earlier step has just overwritten.
 */
using System;
using System.Linq;
using BrilaTro.DataTypes;
using static BrilaTro.DataTypes.DataFacadeKt;

namespace BrilaTro.Integrator
{
    public partial class Integrator
    {
        /// <summary>
        /// Reports a front shoulder found while the signal is rising. shoulder() comes first in the
        /// condition, so it runs on every call and updates its curvature counters even when d_code
        /// is absent from rflag. The d_code test only decides whether a detection is acted on.
        /// </summary>
        private void front_shoulder_check(IntVarRecord env_ptr)
        {
            if (shoulder(env_ptr) && SET_IN((int)ticksAndFlags.shldr_data_codes.d_code, env_ptr.run_parameters.rflag))
            {
                // When shoulders are to be treated as peaks and the integrator is in state 2
                // (upslope), the shoulder splits the current peak. In every other case it is only
                // reported as a non-peak event.
                if (env_ptr.run_parameters.shoulders_as_peaks &&
                    env_ptr.integrator_state == 2)
                {
                    merged_shoulder_peak(env_ptr);
                }
                else
                {
                    // The shoulder is reported only if the inflection height above the lowest
                    // valley seen so far passes height_check.
                    if (height_check(env_ptr, env_ptr.infl_height - env_ptr.valley))
                    {
                        // peak_type 4 marks a front shoulder. rear_shoulder_check writes peak_type
                        // 5 into the RRSH field for the matching rear case.
                        env_ptr.non_peak.peak_type = 4;
                        env_ptr.non_peak.FRSH.setTime(env_ptr.infl_time);
                        env_ptr.non_peak.FRSH.setHeight(env_ptr.infl_height);
                        write_non_peak(env_ptr);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when enough sustained curvature runs have built up in shoulder_count. A run
        /// counts once the curvature keeps the same sign for more than shoulder_time calls. Calling
        /// this also changes pos_curv, neg_curv, shoulder_count, shoulder_found and
        /// integ_status.shoulder_detect.
        /// </summary>
        private bool shoulder(IntVarRecord env_ptr)
        {
            /*===========================================================*
             * shoulder						                             *
             *accumulates well - rounded tops						     *
             *according to the values in shld_time			             *
             *(a 'well-rounded top' is three consecutive slopes with     *
             *always greater or always smaller values)			     *
             *also stops counting if a change is detected (detects       *
             *if a slope that usually increments decrements and vice     *
             *versa for at least the shoulder period)			     *
             *==========================================================*/

            /* real function with boolean output */
            bool current_shoulder;

            int shoulder_time;
            // Example: with peak_width 8, 8 / 4.0 = 2.0, so shoulder_time is 2. A run then needs
            // three consecutive calls with the same curvature before it counts.
            shoulder_time = TRUNC((double) env_ptr.run_parameters.peak_width / 4.0);

            // pos_curv stops increasing once it passes shoulder_time. Because of that, each
            // positive run adds to shoulder_count only once, however long it lasts.
            if (env_ptr.integ_status.positive_curvature && (env_ptr.pos_curv <= shoulder_time))
            {
                env_ptr.pos_curv++;
                if (env_ptr.pos_curv > shoulder_time)
                {
                    env_ptr.shoulder_count++;
                }

                // A positive curvature call clears the negative run. A later negative run
                // therefore has to build up again from zero.
                env_ptr.neg_curv = 0;
            }

            // This is the mirror of the positive case. It reads negative_curvature directly from
            // env_ptr, while the positive flag comes from integ_status.
            if (env_ptr.negative_curvature && (env_ptr.neg_curv <= shoulder_time))
            {
                env_ptr.pos_curv = 0;
                env_ptr.neg_curv++;
                if (env_ptr.neg_curv > shoulder_time)
                {
                    env_ptr.shoulder_count++;
                }
            }

            // Example: runs raise shoulder_count to 3, the shoulder is reported, and 2 is
            // subtracted, leaving 1. Two more sustained runs are then needed before the next
            // shoulder is reported.
            if ((env_ptr.shoulder_count >= 3))
            {
                env_ptr.shoulder_count -= 2;
                current_shoulder = true;
                env_ptr.integ_status.shoulder_detect = true;
                env_ptr.shoulder_found = true;
            }
            else
            {
                current_shoulder = false;
            }

            return current_shoulder;
        } /* shoulder */

        /// <summary>
        /// Decides whether the search for a valley should stop, based on how long it has been since
        /// the partial peak's front time. Up to three separate tests can set the result; none of
        /// them clears it.
        /// </summary>
        private bool abort_check(IntVarRecord env_ptr)
            /*=======================================================*
			 * abort_check						 *
			 *  This function tells if the valley detection is to be *
			 * aborted during the tangent baseline process.		 *
			 *  -When True -> is declared a valley, i.e. when the    *
			 * 	founded upslope is higher than the maximun height *
			 * 	reached by the data in the period 'st' before the *
			 * 	beginning of the peak				 *
			 * 	-When False the program looks a minımum		 *
			 ========================================================*/
        {
            bool abortchk;
            abortchk = false;
            double st0_height;
            // No test applies until more than 3 peak widths, measured in ticks, have passed since
            // the front. Example: peak_width 10 and dp_time 2 give a limit of 60 ticks.
            if (env_ptr.current_ticks - env_ptr.partial_peak.getFront_time() >
                3.0 * env_ptr.run_parameters.peak_width * env_ptr.dp_time)
            {
                if (!env_ptr.run_parameters.negative_peaks)
                {
                    // For positive peaks, the search stops once the upslope counter has run down
                    // to zero or below and the curvature is no longer negative.
                    if ((env_ptr.upslope_counter <= 0) && (!env_ptr.negative_curvature))
                        abortchk = true;
                }

                // The second group of tests waits a further 3 * 3 * i_initial_data_rate ticks on
                // top of the first limit.
                if (env_ptr.current_ticks - env_ptr.partial_peak.getFront_time() >
                    3.0 * env_ptr.run_parameters.peak_width * env_ptr.dp_time +
                    3.0 * 3.0 * env_ptr.parameters.i_initial_data_rate)
                {
                    // Picks dp4 if it is larger than dp2, and otherwise the larger of dp2 and dp.
                    // This value is then turned into a reference height.
                    if (env_ptr.dp4 >
                        env_ptr.dp2) st0_height = env_ptr.dp4;
                    else if (env_ptr.dp2 > env_ptr.dp)
                        st0_height = env_ptr.dp2;
                    else
                        st0_height = env_ptr.dp;
                    // Dividing by dp_time gives the same kind of height as height_at_baseline (dp
                    // / dp_time). Subtracting baseline_last then makes it relative to the current
                    // baseline.
                    st0_height = (st0_height / env_ptr.dp_time) - env_ptr.baseline_last;
                    if (env_ptr.partial_peak.getFront_height() > 0)
                    {
                        // A positive front height is also taken away, so only the rise above the
                        // peak start is left.
                        st0_height -= env_ptr.partial_peak.getFront_height();
                    }

                    // The search is aborted when eight times that rise still fails height_check.
                    if (!height_check(env_ptr, 8.0 * st0_height))
                    {
                        abortchk = true;
                    }
                    // There is also an absolute time limit: TIME_UNIT data-rate periods plus 64
                    // peak widths after the front. Past that point the search always stops,
                    // whatever the heights are.
                    if (env_ptr.current_ticks - env_ptr.partial_peak.getFront_time() >
                        TIME_UNIT * env_ptr.parameters.i_initial_data_rate +
                        64.0 * env_ptr.run_parameters.peak_width * env_ptr.dp_time)
                    {
                        abortchk = true;
                    }
                }
            }

            return abortchk;
        } /* abort_check */

        private bool split_solvent_detect(IntVarRecord env_ptr)
        {
            // A solvent split is possible only when s_code is not set in rflag and the current
            // height is above the run's split_solvent threshold.
            bool current_split_solv = !SET_IN((int)ticksAndFlags.shldr_data_codes.s_code, env_ptr.run_parameters.rflag) && THIS_HEIGHT(env_ptr) > env_ptr.run_parameters.split_solvent;

            return current_split_solv;
        } /* split_solvent_detect */

        /// <summary>
        /// Closes the current peak at the shoulder's inflection point, using stop code 2 and
        /// peak_type 8. It then hands the remainder to merged_peak and returns to state 2
        /// (upslope), so the part after the shoulder starts as a new peak.
        /// </summary>
        private void merged_shoulder_peak(IntVarRecord env_ptr)
        {
            /* begin with the previous peak */
            /* this peak is similar to the merged peak in the tangent baseline mode */
            env_ptr.partial_peak.peak_type = 8;
            // The area drops the rectangle at inflection height from infl_time to now. Example:
            // peak_area_acc 500, infl_height 4, 10 ticks since the inflection gives an area of 500
            // - 40 = 460.
            env_ptr.partial_peak.setRear_height(env_ptr.infl_height);
            env_ptr.partial_peak.setArea(env_ptr.peak_area_acc -
                                                   (env_ptr.current_ticks - env_ptr.infl_time) * env_ptr.infl_height);
            env_ptr.partial_peak.setDuration(env_ptr.infl_time - env_ptr.partial_peak.getFront_time());

            env_ptr.partial_peak.flag_peak = SET_STOP_CODE(env_ptr.partial_peak.flag_peak, 2);

            // store_peak is only ever set here, never cleared. If the peak's height above the
            // valley fails height_check, the earlier value of store_peak is left as it was.
            if (height_check(env_ptr, env_ptr.partial_peak.getHeight() - env_ptr.valley))
            {
                env_ptr.store_peak = true;
            }
            merged_peak(env_ptr);

            env_ptr.integrator_state = 2; /* upslope */
        } /* merged_shoulder_peak */

        /// <summary>
        /// Handles one data point on the falling side of a normal peak. The steps run in this
        /// order: record the rear inflection, finish at a valley (minimum), track the lowest rear
        /// point, test for a new rise or a solvent, and finally reset the baseline once the
        /// downslope counter has run out.
        /// </summary>
        private void downslope_process(IntVarRecord env_ptr)
        {
            rear_inflection(env_ptr);
            // A minimum found while integ_status.peak_extension_time is set does not end the peak.
            if (mintest(env_ptr) && !env_ptr.integ_status.peak_extension_time)
            {
                // parabola supplies time_extrem, real_time_extrem and the adjusted height at the
                // fitted minimum. The rear area then adds time_extrem times the current height to
                // what has been accumulated so far.
                parabola(env_ptr);
                env_ptr.partial_peak.setRear_height(adjusted_height(env_ptr));
                env_ptr.partial_peak.setArea(env_ptr.peak_area_acc +
                                                       env_ptr.time_extrem * THIS_HEIGHT(env_ptr));
                env_ptr.partial_peak.setDuration(env_ptr.time_extrem + env_ptr.dp_time / 2.0 +
                                                           env_ptr.peak_ticks);

                // With valley baseline reset, setting downslope_counter to zero forces the
                // baseline-reset block at the end of this method to run on this call.
                if (env_ptr.run_parameters.baseline_reset_valley || env_ptr.run_parameters.baseline_rst_all_valleys)
                    env_ptr.downslope_counter = 0;
                // Limiting upslope_counter to 9 keeps it below the threshold of 15 used just
                // below. A single valley therefore cannot on its own trigger a merge into a new
                // upslope.
                if (env_ptr.upslope_counter > 9)
                    env_ptr.upslope_counter = 9;
            }

            // While the signal keeps falling below the recorded rear height, the rear end moves to
            // the current point. Half of the current point's excess over the baseline is left out
            // of the area as an end correction.
            if (THIS_HEIGHT(env_ptr) < env_ptr.partial_peak.getRear_height())
            {
                env_ptr.partial_peak.setRear_height(THIS_HEIGHT(env_ptr));
                env_ptr.partial_peak.setArea(env_ptr.peak_area_acc - (env_ptr.dp - env_ptr.dp_baseline) / 2.0);
                env_ptr.partial_peak.setDuration(env_ptr.peak_ticks);
            }

            // A solvent signature, or an upslope count of 15 or more, means a new rise has started
            // before the baseline was reached.
            if (solvent_detect(env_ptr) || (env_ptr.upslope_counter >= 15))
            {
                if (env_ptr.run_parameters.baseline_reset_valley || env_ptr.run_parameters.baseline_rst_all_valleys)
                {
                    env_ptr.downslope_counter = 0;
                }
                else
                {
                    // Without valley reset, the current peak is closed with stop code 2 and
                    // merged. Integration then continues in state 2 (upslope) for the next peak.
                    env_ptr.partial_peak.flag_peak = SET_STOP_CODE(env_ptr.partial_peak.flag_peak, 2);
                    HOLD_STOP_CHECK(env_ptr);
                    calculate_new_peak_width(env_ptr);
                    merged_peak(env_ptr);
                    env_ptr.integrator_state = 2; /* upslope */
                    // Adding 36 puts upslope_counter well above the thresholds of 15 used
                    // elsewhere, so the new upslope state sees a firmly established rise.
                    env_ptr.upslope_counter = 36 + env_ptr.upslope_counter;

                    if (maxtest(env_ptr))
                    {
                        store_max(env_ptr);
                    }

                    env_ptr.downslope_counter = 1;
                    // If the new rise also looks like solvent, the solvent phase takes over
                    // straight away from the merged peak.
                    if (solvent_detect(env_ptr))
                    {
                        prepare_solvent(env_ptr);
                        switch_to_solvent(env_ptr);
                        if (maxtest(env_ptr))
                        {
                            store_solv_max(env_ptr);
                        }
                    }
                }
            }
            else
            {
                // Shoulders are only looked for while no new rise is under way.
                rear_shoulder_check(env_ptr);
                // For negative peaks, the downslope ends as soon as the height is back at zero or
                // above, and the integrator moves to state 13.
                if (env_ptr.run_parameters.negative_peaks && THIS_HEIGHT(env_ptr) >= 0)
                {
                    env_ptr.integrator_state = 13;
                }
            }


            // The baseline is reset only when hold_baseline is off and downslope_counter has run
            // down to zero or below.
            if ((!env_ptr.run_parameters.hold_baseline) &&
                env_ptr.downslope_counter <= 0)
            {
                calculate_new_peak_width(env_ptr);
                // A width measured less than 1.5 new widths after the retention time is discarded.
                // Example: new_peak_width 6 and dp_time 2 give a window of 18 ticks.
                if (env_ptr.current_ticks - env_ptr.partial_peak.getRetention_time() <
                    1.5 * env_ptr.new_peak_width * env_ptr.dp_time)
                {
                    env_ptr.new_peak_width = 0;
                    env_ptr.set_new_pk_width = false;
                }

                // The baseline is moved when a new width was accepted, when the peak is not being
                // stored, or when valley reset is on. Otherwise the current baseline is kept.
                if (env_ptr.set_new_pk_width || !env_ptr.store_peak ||
                    env_ptr.run_parameters.baseline_reset_valley || env_ptr.run_parameters.baseline_rst_all_valleys)
                {
                    env_ptr.shoulder_found = false;
                    /* reset the baseline */
                    if (env_ptr.backward_flag)
                    {
                        store_to_baseline(env_ptr);
                    }
                    else
                    {
                        store_to_baseline(env_ptr);
                        if (env_ptr.run_parameters.hold_baseline)
                        {
                            reset_bl_value(env_ptr, env_ptr.baseline_last);
                        }
                        else
                        {
                            // Rear heights are relative to baseline_last, so adding baseline_last
                            // passes the absolute level of the rear end.
                            reset_bl_value(env_ptr, env_ptr.partial_peak.getRear_height() + env_ptr.baseline_last);
                        }

                        // The new baseline height is taken from the current raw point, dp /
                        // dp_time.
                        env_ptr.height_at_baseline = env_ptr.dp / env_ptr.dp_time;
                    }
                }
            } /* end of if store_base_height... */
        } /* downslope_process */

        /// <summary>
        /// Records the rear inflection of an extended peak only once per peak. A non-zero
        /// rear_area_bfore_infl shows that it has already been recorded.
        /// </summary>
        private void rear_inflection(IntVarRecord env_ptr)
        {
            /*=====================================================*
             * rear_inflection					   *
             *Checks if the inflection point is to be stored and if*
             *so, calculates and stores the areas in the baseline  *
             *relevant function, i.e. rear_area_bfore_infl.        *
             *Written 7/23/85 from fortran of the same name	   *
             *=====================================================*/

            if (env_ptr.run_parameters.extended_peaks && env_ptr.inflection)
            {
                if (env_ptr.extended_peak.getRear_area_bfore_infl() == 0)
                {
                    // The rear area is what remains of infl_area after both front parts are taken
                    // away. Example: infl_area 300, front parts 80 and 120 give 100.
                    env_ptr.extended_peak.setRear_area_bfore_infl(env_ptr.infl_area -
                                                                  env_ptr.extended_peak.getFront_area_bfore_infl() -
                                                                  env_ptr.extended_peak.getFront_area_after_infl());
                    env_ptr.extended_peak.setRear_inflxion_height(env_ptr.infl_height);
                    env_ptr.extended_peak.setRear_inflxion_time(env_ptr.infl_time);
                }
            }
        } /* rear_inflection */

        /// <summary>
        /// Estimates a new peak width, in data points, from the finished partial peak. The result
        /// is either 0 or a value between peak_width and 4 * peak_width, and set_new_pk_width
        /// records whether it is non-zero. Nothing changes when store_peak is false.
        /// </summary>
        private void calculate_new_peak_width(IntVarRecord env_ptr)

            /*========================================================*
             * calculate_new_pk_width				  *
             *							  *
             * accumulating data for a possible new			  *
             * peak width                             			  *
             *========================================================*/
        {
            if (!env_ptr.store_peak)
                return;

            double strheight;
            // strheight is the mean of the front and rear heights, a trapezoid baseline under the
            // peak. Subtracting strheight * duration from the area leaves the area above it, and
            // dividing that by the peak's height above strheight gives an equivalent width.
            strheight = (env_ptr.partial_peak.getFront_height() + env_ptr.partial_peak.getRear_height()) / 2.0;
            // A peak no higher than its own mean end height would mean dividing by zero, so the
            // width is set to 0 in that case.
            if (env_ptr.partial_peak.getHeight() == strheight)
                env_ptr.new_peak_width = 0;
            else
                env_ptr.new_peak_width = (env_ptr.partial_peak.getArea() - strheight * env_ptr.partial_peak.getDuration()) / (env_ptr.dp_time * (env_ptr.partial_peak.getHeight() - strheight));

            // When both inflection times are known for an extended peak, the inflection span, in
            // data points, also shapes the estimate.
            if (env_ptr.extended_peak.getFront_inflxion_time() != 0 && env_ptr.extended_peak.getRear_inflxion_time() != 0 && env_ptr.run_parameters.extended_peaks)
            {
                // A shorter inflection span replaces the estimate. Otherwise the two are combined
                // with weights 1 and 3. Example: an estimate of 8 and a span of 12 give (8 + 36) /
                // 4 = 11.
                if ((env_ptr.extended_peak.getRear_inflxion_time() -
                     env_ptr.extended_peak.getFront_inflxion_time()) / env_ptr.dp_time < env_ptr.new_peak_width)
                {
                    env_ptr.new_peak_width = (env_ptr.extended_peak.getRear_inflxion_time() -
                                              env_ptr.extended_peak.getFront_inflxion_time()) / env_ptr.dp_time;
                }
                else
                {
                    env_ptr.new_peak_width = (env_ptr.new_peak_width +
                                              3.0 *
                                              (env_ptr.extended_peak.getRear_inflxion_time() -
                                               env_ptr.extended_peak.getFront_inflxion_time()) / env_ptr.dp_time) / 4.0;
                }
            }

            // peak_type 12 always takes the run's peak_width as the new width.
            if (env_ptr.partial_peak.peak_type == 12)
                env_ptr.new_peak_width = env_ptr.run_parameters.peak_width;

            // After a shoulder the width is cut to 0.67 of its value, before the clamp is applied.
            if (env_ptr.shoulder_found)
                env_ptr.new_peak_width = 0.67 * env_ptr.new_peak_width;
            if (env_ptr.new_peak_width != 0)
            {
                // Non-zero widths are clamped. Example: with peak_width 5, a width of 3 becomes 5
                // and a width of 30 becomes 20.
                if (env_ptr.new_peak_width < env_ptr.run_parameters.peak_width)
                    env_ptr.new_peak_width = env_ptr.run_parameters.peak_width;
                else if (env_ptr.new_peak_width > 4.0 * env_ptr.run_parameters.peak_width)
                    env_ptr.new_peak_width = 4.0 * env_ptr.run_parameters.peak_width;
            }

            env_ptr.set_new_pk_width = env_ptr.new_peak_width != 0;
        } /* calculate_new_peak_width */

        /// <summary>
        /// This is the rear-side version of front_shoulder_check. It is skipped while
        /// integ_status.peak_extension_time is set, and it splits peaks only in state 3. shoulder()
        /// runs first here too, so its counters are updated on every call.
        /// </summary>
        private void rear_shoulder_check(IntVarRecord env_ptr)
        {
            if (shoulder(env_ptr) &&
                SET_IN((int)ticksAndFlags.shldr_data_codes.d_code, env_ptr.run_parameters.rflag) &&
                !env_ptr.integ_status.peak_extension_time)
            {
                if (env_ptr.run_parameters.shoulders_as_peaks && env_ptr.integrator_state == 3)
                {
                    merged_shoulder_peak(env_ptr);
                }
                else
                {
                    if (height_check(env_ptr, env_ptr.infl_height - env_ptr.valley))
                    {
                        // peak_type 5 together with the RRSH time and height mark a rear shoulder.
                        env_ptr.non_peak.peak_type = 5;
                        env_ptr.non_peak.RRSH.setTime(env_ptr.infl_time);
                        env_ptr.non_peak.RRSH.setHeight(env_ptr.infl_height);
                        write_non_peak(env_ptr);
                    }
                }
            }
        }

        /// <summary>
        /// Handles one point on the rising side of a solvent peak. It keeps the solvent area up to
        /// date and decides when the solvent reaches its top and moves to state 5 (solvent
        /// downslope).
        /// </summary>
        private void solvent_upslope_process(IntVarRecord env_ptr)
        {
            add_check_solvent(env_ptr); /* solvent upslope is growing */

            // When no maximum is found, the filter flags decide which slope count (s3n, s2n or
            // neither) must be positive before a new high counts. A new high clears
            // front_area_after_infl.
            if (maxtest(env_ptr))
            {
                store_solv_max(env_ptr);
            }
            else if (env_ptr.filter_3)
            {
                // Clearing front_area_after_infl lets solv_front_inflection, called further down,
                // record a later inflection point.
                if (env_ptr.s3n > 0 && THIS_HEIGHT(env_ptr) > env_ptr.solvent_peak.getHeight())
                    env_ptr.ext_solvent.setFront_area_after_infl(0);
            }
            else if (env_ptr.filter_2)
            {
                if (env_ptr.s2n > 0 && THIS_HEIGHT(env_ptr) > env_ptr.solvent_peak.getHeight())
                    env_ptr.ext_solvent.setFront_area_after_infl(0);
            }
            else if (THIS_HEIGHT(env_ptr) > env_ptr.solvent_peak.getHeight())
                env_ptr.ext_solvent.setFront_area_after_infl(0);

            // Front shoulders are looked for on the solvent's rise as well.
            front_shoulder_check(env_ptr);

            solv_front_inflection(env_ptr);

            // Fifteen downslope counts end the solvent's rise. The solvent record is filled in as
            // if the peak ended here, and later lower points in solvent_downslope_process move
            // that end further.
            if (env_ptr.downslope_counter >= 15)
            {
                env_ptr.solvent_peak.setRear_height(THIS_HEIGHT(env_ptr));
                env_ptr.solvent_peak.setArea(env_ptr.solvent_area_acc);
                env_ptr.solvent_peak.setDuration(env_ptr.current_ticks -
                                                           env_ptr.solvent_peak.getFront_time());
                // The downslope counter is topped up by the upslope count plus twice the peak
                // width. Example: 15 + 3 + 2 * 10 = 38. This postpones the baseline reset in the
                // downslope state.
                env_ptr.downslope_counter = env_ptr.downslope_counter + env_ptr.upslope_counter +
                                            TRUNC(2.0 * (env_ptr.run_parameters.peak_width));

                env_ptr.upslope_counter = 0;
                shoulder_reset(env_ptr);
                // tangent_skim is switched off for the rest of the run once a solvent rise has
                // ended.
                env_ptr.run_parameters.tangent_skim = false;
                env_ptr.integrator_state = 5; /* solvent_downslope */
                env_ptr.solvent_shoulders = true;
            }
        } /* solvent_upslope_process */

        /// <summary>
        /// Adds the current point's excess over its baseline (dp - dp_baseline) to the solvent
        /// area. Each solvent-phase method calls this once per point.
        /// </summary>
        private void add_check_solvent(IntVarRecord env_ptr)
        {
            /* accumulate area counter for solvent */
            env_ptr.solvent_area_acc += env_ptr.dp - env_ptr.dp_baseline;
        } /* add_check_solvent */

        /// <summary>
        /// Stores the solvent's front inflection while front_area_after_infl is 0. Only
        /// solvent_upslope_process clears that field, so a higher point reopens the recording.
        /// </summary>
        private void solv_front_inflection(IntVarRecord env_ptr)
        {
            /*================================================================*
             * solv_front_inflection					  *
             * 	Checks the flag extended_peak in order to if store the    *
             * 	solvent inflection point expressed in area, height and    *
             * 	ticks.				                          *
             *================================================================*/
            if (env_ptr.run_parameters.extended_peaks && env_ptr.inflection)
            {
                if (env_ptr.ext_solvent.getFront_area_after_infl() == 0)
                {
                    env_ptr.ext_solvent.setFront_area_bfore_infl(env_ptr.infl_area);
                    env_ptr.ext_solvent.setFront_inflxion_height(env_ptr.infl_height);
                    env_ptr.ext_solvent.setFront_inflxion_time(env_ptr.infl_time);
                }
            }
        } /* solv_front_inflection */

        /// <summary>
        /// Handles one point on the solvent tail. Depending on what it finds, it sets up a rider
        /// peak's front at a valley, tracks the lowest tail point, splits the solvent, goes to
        /// state 6 (tangent waiting), or returns the tail to the baseline.
        /// </summary>
        private void solvent_downslope_process(IntVarRecord env_ptr)
            /*=======================================================*
             * solvent_downslope_process				  *
             * 	Calculates the relevant levels for the solvent    *
             *  peak down slope, the modification of this function*
             *  respect to the former version consist in the      *
             *	removing of the areas control which were making   *
             *	impossible the solvent splitting in situations    *
             *	where the lower initial level of a solvent was    *
             *	smaller than the peak height (judging from the    *
             *	base line) but had a higher side component; the   *
             *	control of the waiting time was also reviewed     *
             *=======================================================*/
        {
            add_check_solvent(env_ptr);

            solv_rear_inflection(env_ptr);
            if (mintest(env_ptr))
            {
                parabola(env_ptr);
                // peak_area_acc starts as the negative of the part before the fitted minimum. This
                // is the opposite of the addition in downslope_process, so the rider's area begins
                // exactly at the valley.
                env_ptr.peak_area_acc = -env_ptr.time_extrem * THIS_HEIGHT(env_ptr);
                env_ptr.partial_peak.setFront_time(env_ptr.real_time_extrem);
                env_ptr.partial_peak.setFront_height(adjusted_height(env_ptr));
                if (env_ptr.run_parameters.baseline_reset_valley ||
                    env_ptr.run_parameters.baseline_rst_all_valleys ||
                    env_ptr.run_parameters.negative_peaks)
                    env_ptr.downslope_counter = 0;
            }

            // Once extension time has started, solvent shoulders stay off for the rest of this
            // solvent peak.
            if (env_ptr.integ_status.peak_extension_time)
                env_ptr.solvent_shoulders = false;

            if (env_ptr.solvent_shoulders)
            {
                rear_shoulder_check(env_ptr);
            }

            // The solvent's rear end and area follow every new low on the tail.
            if (THIS_HEIGHT(env_ptr) < env_ptr.solvent_peak.getRear_height())
            {
                env_ptr.solvent_peak.setRear_height(THIS_HEIGHT(env_ptr));
                env_ptr.solvent_peak.setArea(env_ptr.solvent_area_acc);
                env_ptr.solvent_peak.setDuration(env_ptr.current_ticks -
                                                           env_ptr.solvent_peak.getFront_time());
            }

            // A split needs either a solvent signature, or 15 upslope counts together with a
            // height above the split threshold.
            if (solvent_detect(env_ptr) ||
                (env_ptr.upslope_counter >= 15 && split_solvent_detect(env_ptr)))
            {
                // Setting the counter to 14 keeps it just under 15, so the else-if tangent branch
                // below cannot fire on the next point.
                env_ptr.upslope_counter = 14;
                if (env_ptr.run_parameters.baseline_reset_valley ||
                    env_ptr.run_parameters.baseline_rst_all_valleys ||
                    env_ptr.run_parameters.negative_peaks)
                    env_ptr.downslope_counter = 0;
                else
                {
                    // If the rider still starts where the solvent started, no valley has been
                    // recorded, so the rider's start is moved to the current point and its area
                    // restarts at zero.
                    if (env_ptr.partial_peak.getFront_time() == env_ptr.solvent_peak.getFront_time())
                    {
                        env_ptr.partial_peak.setFront_time(env_ptr.current_ticks);
                        env_ptr.peak_area_acc = 0.0;
                        env_ptr.partial_peak.setFront_height(THIS_HEIGHT(env_ptr));
                    }

                    // split_solvent stores the finished solvent part. A new solvent part then
                    // starts at the rider's front, with its area reduced by what has already been
                    // stored.
                    split_solvent(env_ptr);
                    env_ptr.solvent_peak.setRetention_time(env_ptr.current_ticks);
                    env_ptr.solvent_peak.setHeight(THIS_HEIGHT(env_ptr));
                    env_ptr.solvent_area_acc -= env_ptr.solvent_peak.getArea();
                    env_ptr.solvent_peak.setFront_time(env_ptr.partial_peak.getFront_time());
                    env_ptr.solvent_peak.setFront_height(env_ptr.solvent_peak.getRear_height());

                    if (maxtest(env_ptr))
                    {
                        store_solv_max(env_ptr);
                    }
                }
            }
            else if (env_ptr.upslope_counter >= 15)
            {
                // Without a split, a strong rise becomes a rider peak skimmed off the solvent by
                // tangent. The pivot is the rider's front point, and the counter is raised by 36
                // so the rise stays established.
                env_ptr.upslope_counter += 36;
                env_ptr.pivot_height = env_ptr.partial_peak.getFront_height();
                env_ptr.pivot_time = env_ptr.partial_peak.getFront_time();

                if (env_ptr.pivot_height < env_ptr.valley)
                    env_ptr.valley = env_ptr.pivot_height;
                env_ptr.integrator_state = 6; /* tangent waiting state */
                // The downslope count is saved in solvent_ds_ctr, and tangent_waiting_process
                // restores it when it hands back to state 5.
                env_ptr.solvent_ds_ctr = env_ptr.downslope_counter;
                // stor_solvent runs while the solvent area field reads 0, and the real area is put
                // back afterwards. future_solvent limits this to one call per solvent.
                double str_area = env_ptr.solvent_peak.getArea();
                env_ptr.solvent_peak.setArea(0);
                if (!env_ptr.future_solvent)
                {
                    if (env_ptr.store_peak)
                    {
                        stor_solvent(env_ptr);
                        env_ptr.future_solvent = true;
                    }
                }

                env_ptr.solvent_peak.setArea(str_area);
                shoulder_reset(env_ptr);
                env_ptr.downslope_counter = 1;
                reset_partial_peak(env_ptr);
                env_ptr.cluster = false;
                if (maxtest(env_ptr))
                {
                    store_max(env_ptr);
                }
            }

            // When the counter runs out, valley-reset and negative-peak modes abort the solvent
            // peak. Otherwise the tail returns to the baseline, unless the height is still above
            // the split threshold.
            if ((!env_ptr.run_parameters.hold_baseline) && env_ptr.downslope_counter <= 0)
            {
                if (env_ptr.run_parameters.baseline_reset_valley ||
                    env_ptr.run_parameters.baseline_rst_all_valleys ||
                    env_ptr.run_parameters.negative_peaks)
                {
                    abort_solvent_peak(env_ptr);
                }
                else
                {
                    if (!split_solvent_detect(env_ptr))
                    {
                        store_solvent_to_baseline(env_ptr);
                    }
                }
            }
        } /* solvent_downslope_process */

        /// <summary>
        /// Stores the solvent's rear inflection only once, the first time an inflection is seen
        /// while the rear area is still 0. The rear area is infl_area minus both front parts.
        /// </summary>
        private void solv_rear_inflection(IntVarRecord env_ptr)
        {
            /*=====================================================*
             * solv_rear_inflection                          *
             * Checks if the extended_peaks flag is on and if so,  *
             * checks for an inflection point in the data and      *
             * starts to store the values in the peak record       *
             *=====================================================*/

            if (env_ptr.run_parameters.extended_peaks && env_ptr.inflection &&
                env_ptr.ext_solvent.getRear_area_bfore_infl() == 0)
            {
                env_ptr.ext_solvent.setRear_area_bfore_infl(env_ptr.infl_area -
                                                            env_ptr.ext_solvent.getFront_area_after_infl() -
                                                            env_ptr.ext_solvent.getFront_area_bfore_infl()
                );
                env_ptr.ext_solvent.setRear_inflxion_height(env_ptr.infl_height);
                env_ptr.ext_solvent.setRear_inflxion_time(env_ptr.infl_time);
            }
        } /* solv_rear_inflection */

        /// <summary>
        /// Ends the current solvent part at the rider's front. It takes away the rider area
        /// accumulated since that front, and the rectangle at front height from that front to half
        /// a point before now.
        /// </summary>
        private void split_solvent(IntVarRecord env_ptr)
        {
            /* solvent peak is finished here */
            env_ptr.solvent_peak.setArea(env_ptr.solvent_area_acc - env_ptr.peak_area_acc -
                                                   env_ptr.partial_peak.getFront_height() *
                                                   (env_ptr.current_ticks - env_ptr.partial_peak.getFront_time() -
                                                    env_ptr.dp_time / 2.0));
            env_ptr.solvent_peak.setDuration(env_ptr.partial_peak.getFront_time() -
                                                        env_ptr.solvent_peak.getFront_time());
            // The rider's tick count loses the duration given to the solvent part.
            env_ptr.peak_ticks -= env_ptr.solvent_peak.getDuration();
            env_ptr.solvent_peak.setRear_height(env_ptr.partial_peak.getFront_height());

            // The stop code is set before stor_solvent and the start code after reset_solvent. The
            // stored part therefore ends with code 3, and the next part starts with code 3
            // whatever reset_solvent clears.
            env_ptr.solvent_peak.flag_peak = SET_STOP_CODE(env_ptr.solvent_peak.flag_peak, 3);

            stor_solvent(env_ptr);
            reset_solvent(env_ptr);

            env_ptr.solvent_peak.flag_peak = SET_START_CODE(env_ptr.solvent_peak.flag_peak, 3);

            env_ptr.integrator_state = 4; /* solvent_upslope1 */
            env_ptr.downslope_counter = 1;
        } /* split_solvent */

        /// <summary>
        /// Handles one point while a rider peak rises on a solvent tail. It decides whether the
        /// rise splits the solvent, keeps the rider's top and inflection, and moves to state 7 once
        /// the rider starts falling.
        /// </summary>
        private void up_on_solv_down_process(IntVarRecord env_ptr)
        {
            add_check_solvent(env_ptr);

            // A split happens on a solvent signature, a height over ten times the solvent's
            // absolute height, or when tangent_skim is on. Example: a solvent height of -2 gives a
            // threshold of 20.
            if (solvent_detect(env_ptr) || THIS_HEIGHT(env_ptr) > 10.0 *
                Math.Abs(env_ptr.solvent_peak.getHeight()) ||
                env_ptr.run_parameters.tangent_skim == true)
            {
                split_solvent(env_ptr);

                prepare_solvent(env_ptr);

                reset_extended_peak(env_ptr);

                env_ptr.solvent_area_acc -= env_ptr.solvent_peak.getArea();

                // split_solvent set the duration to (rider front - solvent front), so this moves
                // the new solvent part's start to the rider's front time.
                env_ptr.solvent_peak.setFront_time(env_ptr.solvent_peak.getFront_time() +
                                                             env_ptr.solvent_peak.getDuration());
                env_ptr.solvent_peak.setFront_height(env_ptr.solvent_peak.getRear_height());
                env_ptr.solvent_peak.setRetention_time(env_ptr.current_ticks);
                env_ptr.solvent_peak.setHeight(THIS_HEIGHT(env_ptr));

                if (maxtest(env_ptr))
                {
                    store_solv_max(env_ptr);
                }
            }
            else if (maxtest(env_ptr))
            {
                store_max(env_ptr);
            }
            else if (env_ptr.filter_3)
            {
                if (env_ptr.s3n > 0 && THIS_HEIGHT(env_ptr) > env_ptr.partial_peak.getHeight())
                    env_ptr.extended_peak.setFront_area_after_infl(0);
            }
            else if (env_ptr.filter_2)
            {
                if (env_ptr.s2n > 0 && THIS_HEIGHT(env_ptr) > env_ptr.partial_peak.getHeight())
                    env_ptr.extended_peak.setFront_area_after_infl(0);
            }
            else if (THIS_HEIGHT(env_ptr) > env_ptr.partial_peak.getHeight())
                env_ptr.extended_peak.setFront_area_after_infl(0);

            front_inflection(env_ptr);
            front_shoulder_check(env_ptr);

            // Fifteen downslope counts end the rider's rise. The solvent record is closed at the
            // current point, and upslope_counter starts again from 1.
            if (env_ptr.downslope_counter >= 15)
            {
                env_ptr.integrator_state = 7; /* solvent_upslah */
                env_ptr.downslope_counter += env_ptr.upslope_counter;
                shoulder_reset(env_ptr);
                env_ptr.upslope_counter = 1;

                env_ptr.solvent_peak.setRear_height(THIS_HEIGHT(env_ptr));
                env_ptr.solvent_peak.setArea(env_ptr.solvent_area_acc);
                env_ptr.solvent_peak.setDuration(env_ptr.current_ticks -
                                                           env_ptr.solvent_peak.getFront_time());
            }

            // If abort_check stops the valley search, the solvent returns to the baseline.
            if (abort_check(env_ptr))
            {
                store_solvent_to_baseline(env_ptr);
            }
        } /* up_on_solv_down_process */

        /// <summary>
        /// Handles one point while a rider falls on a solvent tail. It ends the rider at a valley,
        /// or when the signal drops under the tangent drawn from the pivot, and then goes to state
        /// 8 or on through merged_tangent.
        /// </summary>
        private void down_on_solv_down_process(IntVarRecord env_ptr)
        {
            add_check_solvent(env_ptr);

            rear_inflection(env_ptr);

            rear_shoulder_check(env_ptr);

            if (mintest(env_ptr))
            {
                parabola(env_ptr);
                // At a fitted valley, the rider's area, duration and rear height come from the
                // parabola. The rider's area is then taken out of peak_area_acc, so what remains
                // carries over to the next segment.
                env_ptr.partial_peak.setArea(env_ptr.peak_area_acc +
                                                       env_ptr.time_extrem * THIS_HEIGHT(env_ptr));
                env_ptr.partial_peak.setDuration(env_ptr.real_time_extrem -
                                                           env_ptr.partial_peak.getFront_time());
                env_ptr.partial_peak.setRear_height(adjusted_height(env_ptr));
                if (env_ptr.run_parameters.baseline_reset_valley || env_ptr.run_parameters.baseline_rst_all_valleys)
                {
                    env_ptr.integrator_state = 8; /* waiting state */
                    env_ptr.waiting_time = 0;
                }
                else
                {
                    merged_tangent(env_ptr);
                }

                env_ptr.peak_area_acc -= env_ptr.partial_peak.getArea();
            }
            else
            {
                // This compares s1n times the elapsed ticks over dp_time squared with the rise
                // above the pivot. Example: s1n 2, 10 ticks and dp_time 1 give 20, which is more
                // than a rise of 15, so the rider ends.
                if ((env_ptr.s1n * (env_ptr.current_ticks - env_ptr.pivot_time) /
                    (env_ptr.dp_time * env_ptr.dp_time) >
                     THIS_HEIGHT(env_ptr) - env_ptr.pivot_height) || env_ptr.downslope_counter <= 0)
                {
                    env_ptr.integrator_state = 8;

                    // In valley-reset and negative-peak modes there is no wait. Otherwise the wait
                    // lasts peak_width points.
                    if (env_ptr.run_parameters.baseline_reset_valley ||
                        env_ptr.run_parameters.baseline_rst_all_valleys || env_ptr.run_parameters.negative_peaks)
                        env_ptr.waiting_time = 0;
                    else
                        env_ptr.waiting_time = env_ptr.run_parameters.peak_width;
                    // The rider ends at the current point, with half of its excess over the
                    // baseline left out of the area.
                    env_ptr.partial_peak.setArea(env_ptr.peak_area_acc -
                                                           (env_ptr.dp - env_ptr.dp_baseline) / 2.0);
                    env_ptr.peak_area_acc -= env_ptr.partial_peak.getArea();
                    env_ptr.partial_peak.setDuration(env_ptr.current_ticks -
                                                               env_ptr.partial_peak.getFront_time());
                    env_ptr.partial_peak.setRear_height(THIS_HEIGHT(env_ptr));
                }
            }
        } /* down_on_solv_down_process */

        /// <summary>
        /// Writes the current rider as a peak (type 10, stop code 2). It then reuses the same
        /// record for the next rider, starting at this rider's rear with start code 2, and waits in
        /// state 6.
        /// </summary>
        private void merged_tangent(IntVarRecord env_ptr)
        {
            env_ptr.integrator_state = 6; /* tangent waiting state */
            calculate_new_peak_width(env_ptr);

            /* add peak area to total area as for single beam */
            /* current status is that we have the old peak and droped from the */
            /* top so it becomes a new peak */

            env_ptr.shoulder_found = false;
            shoulder_reset(env_ptr);
            env_ptr.downslope_counter = 1;
            env_ptr.partial_peak.flag_peak = SET_STOP_CODE(env_ptr.partial_peak.flag_peak, 2);
            env_ptr.partial_peak.peak_type = 10;
            write_peak(env_ptr);

            env_ptr.cluster = true;

            env_ptr.upslope_counter = 36 + env_ptr.upslope_counter;

            env_ptr.partial_peak.flag_peak = SET_START_CODE(env_ptr.partial_peak.flag_peak, 2);
            // The new front is the old front plus its duration, which is where the written rider
            // ended.
            env_ptr.partial_peak.setFront_time(
                env_ptr.partial_peak.getFront_time() + env_ptr.partial_peak.getDuration());
            env_ptr.partial_peak.setFront_height(env_ptr.partial_peak.getRear_height());
            // valley keeps the lowest rear height seen so far. The height checks in the shoulder
            // routines measure from it.
            if (env_ptr.partial_peak.getRear_height() < env_ptr.valley)
            {
                env_ptr.valley = env_ptr.partial_peak.getRear_height();
            }
        } /* merged_tangent */

        /// <summary>
        /// Counts down waiting_time in state 6. When the wait ends, or the downslope counter runs
        /// out, the rider is written and control returns to state 5 with the solvent record closed
        /// at the current point.
        /// </summary>
        private void tangent_waiting_process(IntVarRecord env_ptr)
        {
            add_check_solvent(env_ptr);
            env_ptr.waiting_time--;
            // waiting_time may already be 0 on entry, as it is in the reset modes. The decrement
            // makes it negative, and the wait ends at once.
            if (env_ptr.waiting_time <= 0 || env_ptr.downslope_counter <= 0)
            {
                calculate_new_peak_width(env_ptr);

                env_ptr.shoulder_found = false;
                shoulder_reset(env_ptr);

                env_ptr.partial_peak.peak_type = 10;
                write_peak(env_ptr);

                env_ptr.solvent_peak.setArea(env_ptr.solvent_area_acc);
                env_ptr.solvent_peak.setDuration(env_ptr.current_ticks -
                                                           env_ptr.solvent_peak.getFront_time());
                env_ptr.solvent_peak.setRear_height(THIS_HEIGHT(env_ptr));
                if (env_ptr.run_parameters.baseline_reset_valley || env_ptr.run_parameters.baseline_rst_all_valleys ||
                    env_ptr.run_parameters.negative_peaks)
                {
                    env_ptr.upslope_counter = 0;
                    // Setting downslope_counter to -12 keeps it at or below zero, so the next
                    // solvent_downslope_process call reaches its abort/return-to-baseline block if
                    // hold_baseline is off.
                    env_ptr.downslope_counter = -12;
                }
                else
                {
                    env_ptr.downslope_counter = env_ptr.solvent_ds_ctr;
                }

                env_ptr.integrator_state = 5; /* solvent_downslope */
                env_ptr.cluster = false;

                // A minimum at hand-back starts the next rider's front at the fitted valley, in
                // the same way as solvent_downslope_process.
                if (mintest(env_ptr))
                {
                    parabola(env_ptr);
                    env_ptr.peak_area_acc = -env_ptr.time_extrem * THIS_HEIGHT(env_ptr);
                    env_ptr.partial_peak.setFront_time(env_ptr.real_time_extrem);
                    env_ptr.partial_peak.setFront_height(adjusted_height(env_ptr));
                }
            }
            else
            {
                // A valley during the wait closes this rider and starts the next one straight
                // away.
                if (mintest(env_ptr))
                {
                    merged_tangent(env_ptr);
                    if (maxtest(env_ptr))
                    {
                        store_max(env_ptr);
                    }
                }
            }
        } /* tangent_waiting_process */

        /// <summary>
        /// Called once per point in the area phase. It keeps the highest height, advances the
        /// retention time by half a point each call, and limits both slope counters to 40.
        /// </summary>
        private void areas_process(IntVarRecord env_ptr)
        {
            if (THIS_HEIGHT(env_ptr) > env_ptr.partial_peak.getHeight())
            {
                env_ptr.partial_peak.setHeight(THIS_HEIGHT(env_ptr));
            }
            env_ptr.partial_peak.setRetention_time(env_ptr.partial_peak.getRetention_time() +
                                                             env_ptr.dp_time * 0.5);
            if (env_ptr.upslope_counter >= 40) env_ptr.upslope_counter = 40;
            if (env_ptr.downslope_counter >= 40) env_ptr.downslope_counter = 40;
        } /* areas_process */

        private void slices_process(IntVarRecord env_ptr)
        {
            // Limiting the counters to 40 keeps their later comparisons with 15 within a bounded
            // range.
            if (env_ptr.upslope_counter >= 40) env_ptr.upslope_counter = 40;
            if (env_ptr.downslope_counter >= 40) env_ptr.downslope_counter = 40;
            // Each time peak_ticks reaches the slice width, the accumulated area goes into the
            // next of the five slots a to e. The fifth slot writes the non-peak record and calls
            // prepare_slice.
            if (env_ptr.peak_ticks >= env_ptr.non_peak.SLICE.getSlice_width())
            {
                env_ptr.store_slice++;
                if (env_ptr.store_slice == 1)
                    env_ptr.non_peak.SLICE.setSlice_area_a(env_ptr.peak_area_acc);
                else if (env_ptr.store_slice == 2)
                    env_ptr.non_peak.SLICE.setSlice_area_b(env_ptr.peak_area_acc);
                else if (env_ptr.store_slice == 3)
                    env_ptr.non_peak.SLICE.setSlice_area_c(env_ptr.peak_area_acc);
                else if (env_ptr.store_slice == 4)
                    env_ptr.non_peak.SLICE.setSlice_area_d(env_ptr.peak_area_acc);
                else
                {
                    env_ptr.non_peak.SLICE.setSlice_area_e(env_ptr.peak_area_acc);
                    write_non_peak(env_ptr);
                    prepare_slice(env_ptr);
                }

                // The area and tick accumulators restart for the next slice after every stored
                // slice.
                env_ptr.peak_area_acc = 0;
                env_ptr.peak_ticks = 0;
            }
        } /* slices_process */

        /// <summary>
        /// Ends slicing. A slice that is not yet full returns to state 11. A full slice is stored,
        /// and the slope counters then pick the next state.
        /// </summary>
        private void slices_end_process(IntVarRecord env_ptr)
        {
            if (env_ptr.peak_ticks < env_ptr.non_peak.SLICE.getSlice_width())
            {
                env_ptr.integrator_state = 11;
                return;
            } /* increment through areas - end */

            slices_process(env_ptr); /* end */
            write_non_peak(env_ptr);

            // If both counters are below 15, there is no peak and the state is 1. Otherwise a peak
            // starts here, at the baseline height.
            if (env_ptr.upslope_counter < 15 && env_ptr.downslope_counter < 15)
            {
                env_ptr.integrator_state = 1; /* no peak */
            }
            else
            {
                env_ptr.partial_peak.setFront_time(env_ptr.current_ticks);
                env_ptr.partial_peak.setFront_height(env_ptr.baseline_last);
                HOLD_START_CHECK(env_ptr);
                env_ptr.peak_ticks = 0;
                reset_extended_peak(env_ptr);
                // A tie between the counters goes to state 3, which also fixes the retention time
                // and height at the current point.
                if (env_ptr.upslope_counter > env_ptr.downslope_counter)
                {
                    env_ptr.integrator_state = 2; /* upslope */
                }
                else
                {
                    env_ptr.integrator_state = 3; /* solvent */
                    env_ptr.partial_peak.setRetention_time(env_ptr.current_ticks);
                    env_ptr.partial_peak.setHeight(THIS_HEIGHT(env_ptr));
                }
            }
        } /* slices_end_process */
    }
}
