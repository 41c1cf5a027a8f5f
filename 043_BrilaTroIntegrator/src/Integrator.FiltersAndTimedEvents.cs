/*
 * Turns raw detector points into bunched sums and uses slope and curvature filters over them to
 * detect peaks, shoulders and inflections, and applies timed events to the integrator settings.
 * input_filters adds points into a bunch, shifts a ten-value window (dn5 oldest through dp4
 * newest) and updates the active filter. bunch_decision uses the peak width to pick filter 1, 2 or
 * 3, or to raise a bunch_up or bunch_down flag that input_filters applies on a later bunch.
 * peakfind reads the active filter to drive the slope counters and curvature flags. Timed events
 * are read in order from TimedEventList through CurrentEventIndex. All shared state lives in the
 * IntVarRecord each method receives.
 */
using System;

namespace BrilaTro.Integrator
{
    public partial class Integrator
    {
        /// <summary>
        /// input_filters
        /// フィルタ
        /// </summary>
        /// <param name="env_ptr"></param>
        void input_filters(IntVarRecord env_ptr)
        {
            // Both tick counters advance by i_prebunch on every call, including calls that only
            // add to the bunch, so time is counted in prebunched input points and not in completed
            // bunches.
            env_ptr.current_ticks = env_ptr.current_ticks + env_ptr.parameters.i_prebunch;
            env_ptr.peak_ticks = env_ptr.peak_ticks + env_ptr.parameters.i_prebunch;

            // pointm1 takes the current point here; nothing in this method changes point
            // afterwards.
            env_ptr.pointm1 = env_ptr.point;
            // bunchno counts the points still missing from the current bunch. While it stays above
            // zero the point is only added to data_acc, so the window moves once every bunchvalue
            // calls. Example: with bunchvalue 4, three calls accumulate and the fourth completes a
            // bunch of four points.
            env_ptr.bunchno = env_ptr.bunchno - 1;
            if (env_ptr.bunchno > 0)
            {
                env_ptr.data_acc = env_ptr.data_acc + env_ptr.point;
                return;
            }

            // even_odd flips on each completed bunch, and dx1..dx3 build sums of consecutive value
            // pairs leaving the window through dn5. On the true branch dx1 starts with dn5 after
            // shifting. On the next bunch the false branch adds the next outgoing value. So right
            // after that add, which is when even_odd is true, dx1 holds a full pair.
            if (env_ptr.even_odd == false)
            {
                env_ptr.dx1 = env_ptr.dx1 + env_ptr.dn5;
                env_ptr.even_odd = true;
            }
            else
            {
                env_ptr.dx3 = env_ptr.dx2;
                env_ptr.dx2 = env_ptr.dx1;
                env_ptr.dx1 = env_ptr.dn5;
                env_ptr.even_odd = false;
            }
            // The window shifts one place toward dn5, and the oldest value in dn5 is dropped after
            // it has fed the dx sums above.
            env_ptr.dn5 = env_ptr.dn4;
            env_ptr.dn4 = env_ptr.dn3;
            env_ptr.dn3 = env_ptr.dn2;
            env_ptr.dn2 = env_ptr.dn1;
            env_ptr.dn1 = env_ptr.dp;
            env_ptr.dp = env_ptr.dp1;
            env_ptr.dp1 = env_ptr.dp2;
            env_ptr.dp2 = env_ptr.dp3;
            env_ptr.dp3 = env_ptr.dp4;
            // The newest bunch sum has initial_offset taken off once per bunch. data_acc is
            // cleared next so that the following bunch starts again from zero.
            env_ptr.dp4 = env_ptr.data_acc + env_ptr.point - env_ptr.initial_offset;
            env_ptr.data_acc = 0.0;

            // s1n = dp1 - dp is worked out on every bunch because filters 2 and 3 build their
            // slopes from it too. Only the active filter's other values are updated here, so the
            // others go stale until recalc_filters rebuilds them.
            env_ptr.s1n1 = env_ptr.s1n;
            env_ptr.s1n = env_ptr.dp1 - env_ptr.dp;
            if (env_ptr.filter_1 == true)
            {
                env_ptr.c1n1 = env_ptr.c1n;
                // c1n is the change in s1n, which equals the second difference dp1 - 2*dp + dn1.
                env_ptr.c1n = env_ptr.s1n - env_ptr.s1n1;
            }
            else
            if (env_ptr.filter_2 == true)
            {
                env_ptr.s2n1 = env_ptr.s2n;
                // s2n equals (dp2 + dp1) - (dp + dn1), the difference of two neighbouring
                // two-bunch sums, and c2n is its change since the last bunch.
                env_ptr.s2n = env_ptr.dp2 + env_ptr.s1n - env_ptr.dn1;
                env_ptr.c2n1 = env_ptr.c2n;
                env_ptr.c2n = env_ptr.s2n - env_ptr.s2n1;
            }
            else
            {
                env_ptr.s3n1 = env_ptr.s3n;
                // s3n equals (dp4 + dp3 + dp2 + dp1) - (dp + dn1 + dn2 + dn3), the difference of
                // two neighbouring four-bunch sums.
                env_ptr.s3n = env_ptr.dp4 + env_ptr.dp3 + env_ptr.dp2 +
                    env_ptr.s1n - env_ptr.dn1 - env_ptr.dn2 - env_ptr.dn3;
                env_ptr.c3n1 = env_ptr.c3n;
                env_ptr.c3n = env_ptr.s3n - env_ptr.s3n1;
            }

            // filter_no_bunch is set to 8 or 9 by bunch_decision and counts down once per
            // completed bunch. bunch_decision does nothing until it reaches zero. filter_wait only
            // counts down while filter_no_bunch is still above zero.
            if (env_ptr.filter_no_bunch > 0)
            {
                env_ptr.filter_no_bunch = env_ptr.filter_no_bunch - 1;
                if (env_ptr.filter_wait > 0)
                {
                    env_ptr.filter_wait = env_ptr.filter_wait - 1;
                }
            }

            #region Bunch Up

            // Bunch up runs only on a bunch where even_odd is true, that is, when dx1..dx3 each
            // hold a complete pair sum that the rebuilt window can use. Until then the flag waits.
            // The flag is cleared even when the 16384 limit stops the doubling.
            if (env_ptr.bunch_up == true && env_ptr.even_odd == true)
            {

                env_ptr.bunch_up = false;
                // Example: bunchvalue 8 becomes 16, and with i_prebunch 2 dp_time becomes 32 ticks
                // per bunch.
                if (env_ptr.bunchvalue < 16384)
                {
                    env_ptr.bunchvalue = env_ptr.bunchvalue * 2;
                    env_ptr.dp_time = env_ptr.bunchvalue * env_ptr.parameters.i_prebunch;

                    // Peak width is kept in bunches, so it halves when bunches double.
                    // set_peak_width makes bunch_decision check the width again. The baselines
                    // double because each bunch sum now covers twice as many points.
                    env_ptr.run_parameters.peak_width = env_ptr.run_parameters.peak_width / 2.0;
                    env_ptr.run_parameters.set_peak_width = true;
                    env_ptr.dp_baseline = env_ptr.dp_baseline * 2.0;
                    env_ptr.dp_next_baseline = env_ptr.dp_next_baseline * 2.0;

                    // 2.5 times the doubled dp_baseline equals 5 times the old per-bunch baseline,
                    // so the five oldest values dn1..dn5 are taken out of the area net of their
                    // baseline share.
                    env_ptr.peak_area_acc = env_ptr.peak_area_acc +
                        -env_ptr.dn1 - env_ptr.dn2 - env_ptr.dn3 - env_ptr.dn4 - env_ptr.dn5 + 2.5 * env_ptr.dp_baseline;

                    // Filter 2 is forced after any bunch change. Example: a width of 26 that set
                    // bunch_up in filter 3 halves to 13, which is inside filter 2's 8 to 16 band.
                    env_ptr.filter_1 = false;
                    env_ptr.filter_2 = true;
                    env_ptr.filter_3 = false;

                    // Writing filter 2 currently

                    env_ptr.dp4 = env_ptr.dp4 + env_ptr.dp3;
                    // The window is rebuilt at double width. The five newest slots take sums of
                    // the old ten values in pairs, reading each source before it is overwritten.
                    // dn1..dn3 take the dx pair sums, and dx3 is repeated to fill dn4 and dn5.
                    env_ptr.dp3 = env_ptr.dp2 + env_ptr.dp1;
                    env_ptr.dp2 = env_ptr.dp + env_ptr.dn1;
                    env_ptr.dp1 = env_ptr.dn2 + env_ptr.dn3;
                    env_ptr.dp = env_ptr.dn4 + env_ptr.dn5;

                    env_ptr.dn1 = env_ptr.dx1;
                    env_ptr.dn2 = env_ptr.dx2;
                    env_ptr.dn3 = env_ptr.dx3;
                    env_ptr.dn4 = env_ptr.dx3;
                    env_ptr.dn5 = env_ptr.dx3;


                    // Both tick counters move back by 2.25 of the new dp_time. Example: with
                    // dp_time 32 they move back 72 ticks.
                    env_ptr.current_ticks = env_ptr.current_ticks - 2.25 * env_ptr.dp_time;
                    env_ptr.peak_ticks = env_ptr.peak_ticks - 2.25 * env_ptr.dp_time;
                    // baseline_acc is scaled by 2*baseline_interval / (baseline_interval +
                    // baseline_acc_count). Example: interval 10 and count 4 give a factor of
                    // 20/14. The count itself is zeroed by reset_filters just below.
                    env_ptr.baseline_acc = env_ptr.baseline_acc *
                        (env_ptr.baseline_interval + env_ptr.baseline_interval) /
                        (env_ptr.baseline_interval + env_ptr.baseline_acc_count);
                    // initial_offset doubles because every new dp4 is a sum of twice as many
                    // points, and the offset is taken off once per bunch.
                    env_ptr.initial_offset = env_ptr.initial_offset * 2.0;

                    // reset_filters rebuilds the current and previous slope and curvature of all
                    // three filters from the rebuilt window.
                    reset_filters(env_ptr);

                    // The threshold keeps the form 1 + k and only k doubles. Example: 1.5 becomes
                    // 2.0. SET_THS is called after each change to the threshold.
                    env_ptr.run_parameters.threshold = (env_ptr.run_parameters.threshold - 1.0) * 2.0 + 1.0;
                    SET_THS(env_ptr);

                    env_ptr.run_parameters.solvent_slope = env_ptr.run_parameters.solvent_slope * 2.0;
                }
            }
            #endregion
            #region Bunch Down

            // Unlike bunch up, bunch down is applied on the first completed bunch after the
            // request, with no even_odd condition.
            if (env_ptr.bunch_down == true)
            {
                env_ptr.bunch_down = false;
                // If halving would drop bunchvalue below 1, it is held at 1 and nothing else is
                // rescaled.
                if (env_ptr.bunchvalue / 2 < 1)
                {
                    env_ptr.bunchvalue = 1;
                }
                else
                {
                    env_ptr.bunchvalue = env_ptr.bunchvalue / 2;
                    env_ptr.dp_time = env_ptr.bunchvalue * env_ptr.parameters.i_prebunch;

                    env_ptr.run_parameters.peak_width = env_ptr.run_parameters.peak_width * 2.0;
                    env_ptr.run_parameters.set_peak_width = true;

                    env_ptr.dp_baseline = env_ptr.dp_baseline / 2.0;
                    env_ptr.dp_next_baseline = env_ptr.dp_next_baseline / 2.0;

                    // Both tick counters move forward by 4.5 of the new, halved dp_time.
                    env_ptr.current_ticks = env_ptr.current_ticks + 4.5 * env_ptr.dp_time;
                    env_ptr.peak_ticks = env_ptr.peak_ticks + 4.5 * env_ptr.dp_time;

                    // The area gains dp2/2 + dp1 + dp, minus five of the new halved per-bunch
                    // baselines.
                    env_ptr.peak_area_acc = env_ptr.peak_area_acc + env_ptr.dp2 / 2.0 + env_ptr.dp1 + env_ptr.dp -
                        5.0 * env_ptr.dp_baseline;

                    // This factor, (interval + count) / (2*interval), is the inverse of the one
                    // used for bunch up.
                    env_ptr.baseline_acc = env_ptr.baseline_acc *
                        (env_ptr.baseline_interval + env_ptr.baseline_acc_count) /
                        (env_ptr.baseline_interval + env_ptr.baseline_interval);

                    env_ptr.initial_offset = env_ptr.initial_offset / 2.0;

                    env_ptr.filter_1 = false;
                    env_ptr.filter_2 = true;
                    env_ptr.filter_3 = false;

                    // filter 2 change down for bunch down

                    env_ptr.dn5 = env_ptr.dp / 2.0;
                    env_ptr.dn4 = env_ptr.dp / 2.0;
                    env_ptr.dn3 = env_ptr.dp1 / 2.0;
                    env_ptr.dn2 = env_ptr.dp1 / 2.0;
                    env_ptr.dn1 = env_ptr.dp2 / 2.0;
                    env_ptr.dp = env_ptr.dp2 / 2.0;
                    env_ptr.dp1 = env_ptr.dp3 / 2.0;
                    env_ptr.dp2 = env_ptr.dp3 / 2.0;
                    env_ptr.dp3 = env_ptr.dp4 / 2.0;
                    env_ptr.dp4 = env_ptr.dp4 / 2.0;
                    reset_filters(env_ptr);

                    env_ptr.run_parameters.threshold = (env_ptr.run_parameters.threshold - 1.0) / 2.0 + 1.0;
                    SET_THS(env_ptr);

                    env_ptr.run_parameters.solvent_slope = env_ptr.run_parameters.solvent_slope / 2.0;
                }
            }
            #endregion

            // bunchno is reloaded from bunchvalue, which may have just changed, so the next bunch
            // already uses the new width.
            env_ptr.bunchno = env_ptr.bunchvalue;

        }


        /// <summary>
        /// bunch_decision
        /// </summary>
        /// <param name="env_ptr"></param>
        void bunch_decision(IntVarRecord env_ptr)
        {
            // A decision is made only when no bunch change is pending and integrator_state is 1, 2
            // or 3. It also needs a width-related flag, and it waits until current_ticks passes
            // dead_volume_time.
            if (env_ptr.filter_no_bunch == 0 && (env_ptr.integrator_state == 1 ||
                env_ptr.integrator_state == 2 || env_ptr.integrator_state == 3))
            {
                if (env_ptr.set_new_pk_width || env_ptr.run_parameters.set_peak_width ||
                    env_ptr.run_parameters.broadening)
                {
                    if (env_ptr.current_ticks > env_ptr.run_parameters.dead_volume_time)
                    {
                        if (env_ptr.run_parameters.auto_peak_width_disable == false)
                        {
                            if (env_ptr.run_parameters.broadening)
                            {
                                // With broadening on, peak_width grows by peak_broadening_rate /
                                // dp_time on each decision.
                                env_ptr.run_parameters.peak_width = env_ptr.run_parameters.peak_width +
                                    env_ptr.run_parameters.peak_broadening_rate / env_ptr.dp_time;
                            }
                            if (env_ptr.set_new_pk_width)
                            {
                                // A measured width is blended 1:3 with the current width. Example:
                                // a current width of 12 and a new width of 20 give 14.
                                env_ptr.run_parameters.peak_width = 0.25 * env_ptr.new_peak_width +
                                    0.75 * env_ptr.run_parameters.peak_width;
                            }
                        }
                        // The width flags are cleared even when auto peak width is disabled. In
                        // that case the width stays as it is and only the filter choice below
                        // runs.
                        env_ptr.new_peak_width = 0.0;
                        env_ptr.set_new_pk_width = false;
                        env_ptr.run_parameters.set_peak_width = false;
                        // The bands overlap so the choice does not swing back and forth: filter 1
                        // moves up above 10, filter 2 moves up above 16 and down below 8, filter 3
                        // moves down below 12. Each switch sets set_peak_width again, so a width
                        // of 30 in filter 1 goes to filter 2, then filter 3, then bunch up on
                        // later calls.
                        if (env_ptr.filter_1)
                        {
                            if (env_ptr.run_parameters.peak_width > 10.0)
                            {
                                env_ptr.filter_1 = false;
                                env_ptr.filter_2 = true;
                                // recalc_filters is needed because input_filters only kept the
                                // previously active filter up to date.
                                recalc_filters(env_ptr);
                                env_ptr.run_parameters.set_peak_width = true;
                                return;
                            }
                            if (env_ptr.run_parameters.peak_width < 7.0 && env_ptr.bunchvalue > 1)
                            {
                                // The flag is only applied by input_filters on the next completed
                                // bunch, and no new decision is made for the next 8 bunches.
                                // Example: a width of 6 doubles to 12, which lands in filter 2,
                                // and input_filters selects filter 2.
                                env_ptr.bunch_down = true;
                                env_ptr.filter_no_bunch = 8;
                                recalc_filters(env_ptr);
                                env_ptr.run_parameters.set_peak_width = true;
                                return;
                            }
                        }
                        else if (env_ptr.filter_2)
                        {
                            if (env_ptr.run_parameters.peak_width > 16.0)
                            {
                                env_ptr.filter_2 = false;
                                env_ptr.filter_3 = true;
                                recalc_filters(env_ptr);
                                env_ptr.run_parameters.set_peak_width = true;
                                return;
                            }
                            if (env_ptr.run_parameters.peak_width < 8.0)
                            {
                                env_ptr.filter_1 = true;
                                env_ptr.filter_2 = false;
                                recalc_filters(env_ptr);
                                env_ptr.run_parameters.set_peak_width = true;
                                return;
                            }
                        }
                        else
                        {
                            if (env_ptr.run_parameters.peak_width > 24.0)
                            {
                                env_ptr.bunch_up = true;
                                // Bunch up blocks decisions for 9 bunches. input_filters waits for
                                // an even_odd bunch before applying it.
                                env_ptr.filter_no_bunch = 9;
                                recalc_filters(env_ptr);
                                env_ptr.run_parameters.set_peak_width = true;
                                return;
                            }
                            if (env_ptr.run_parameters.peak_width < 12.0)
                            {
                                env_ptr.filter_3 = false;
                                env_ptr.filter_2 = true;
                                recalc_filters(env_ptr);
                                env_ptr.run_parameters.set_peak_width = true;
                                return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// peakfind
        /// </summary>
        /// <param name="env_ptr"></param>
        void peakfind(IntVarRecord env_ptr)
        {
            // r is where the inflection falls between the last two bunches. It stays 0 when no
            // inflection is found on this call.
            double r = 0.0;
            // The curvature and inflection flags are cleared on each call, so they describe only
            // the current bunch.
            env_ptr.integ_status.positive_curvature = false;

            var s = false;
            env_ptr.negative_curvature = false;
            env_ptr.inflection = false;
            // Only the active filter is tested: filter 1 against th1, filter 2 against th2, filter
            // 3 against threshold. The counter steps get smaller as the filter gets wider. Example
            // in filter 1: a slope above th1 with curvature inside the band gives upslope +8 and
            // downslope -4 - 11 = -15.
            if (env_ptr.filter_1)
            {
                if (env_ptr.c1n > env_ptr.run_parameters.th1)
                {
                    env_ptr.integ_status.positive_curvature = true;
                }
                else
                if (env_ptr.c1n < (-1.0) * env_ptr.run_parameters.th1) //(real)
                {
                    env_ptr.negative_curvature = true;
                }
                else
                {
                    env_ptr.downslope_counter = env_ptr.downslope_counter - 4;
                }
                if (env_ptr.s1n > env_ptr.run_parameters.th1) //(real)
                {
                    env_ptr.upslope_counter = env_ptr.upslope_counter + 8;
                    env_ptr.downslope_counter = env_ptr.downslope_counter - 11;
                }
                else
                if (env_ptr.s1n < (-1.0) * env_ptr.run_parameters.th1) //(real)
                {
                    env_ptr.downslope_counter = env_ptr.downslope_counter + 8;
                    env_ptr.upslope_counter = env_ptr.upslope_counter - 8;
                    // A falling slope sets extensio_count to -2, and each flat bunch adds 1. Two
                    // flat bunches in a row after a fall bring it to 0, which the extension check
                    // below uses.
                    env_ptr.extensio_count = -2;
                }
                else
                {
                    env_ptr.upslope_counter = env_ptr.upslope_counter - 4;
                    env_ptr.downslope_counter = env_ptr.downslope_counter - 28;
                    env_ptr.extensio_count = env_ptr.extensio_count + 1;
                }
                if (env_ptr.integrator_state != 1)
                {
                    // An inflection is a jump of the curvature between at least 0.99999 and at
                    // most 0.00001, in either direction. The two values then differ by at least
                    // 0.99998, so the division for r is never by zero. Example: c1n1 = 1 and c1n =
                    // 0 give r = 0, and the reverse gives r = 1.
                    if ((env_ptr.c1n >= 0.99999 && env_ptr.c1n1 <= 0.00001) ||
                        (env_ptr.c1n1 >= 0.99999 && env_ptr.c1n <= 0.00001))
                    {
                        env_ptr.inflection = true;
                        r = env_ptr.c1n / (env_ptr.c1n - env_ptr.c1n1);
                    }
                    // A shoulder candidate needs curvature below the lowest value seen so far,
                    // with shoulders enabled and rflag bit 0 set. Since reset_counters sets
                    // curvature_min to 0, the first candidate needs negative curvature.
                    if (env_ptr.c1n < env_ptr.curvature_min &&
                        env_ptr.run_parameters.shoulders_as_peaks == true && SET_IN(0, env_ptr.run_parameters.rflag))
                    {
                        s = true;
                        env_ptr.curvature_min = env_ptr.c1n;
                    }
                }
            }
            else
            if (env_ptr.filter_2)
            {
                // Filter 2 uses the same tests as filter 1 against th2, but with smaller steps.
                // Here the curvature also moves the slope counters.
                if (env_ptr.c2n > env_ptr.run_parameters.th2) //real
                {
                    env_ptr.upslope_counter = env_ptr.upslope_counter + 2;
                    env_ptr.downslope_counter = env_ptr.downslope_counter - 2;
                    env_ptr.integ_status.positive_curvature = true;
                }
                else
                if (env_ptr.c2n < (-1.0) * env_ptr.run_parameters.th2) //real
                {
                    env_ptr.upslope_counter = env_ptr.upslope_counter - 2;
                    env_ptr.downslope_counter = env_ptr.downslope_counter + 2;
                    env_ptr.negative_curvature = true;
                }
                else
                {
                    env_ptr.downslope_counter = env_ptr.downslope_counter - 2;
                }
                if (env_ptr.s2n > env_ptr.run_parameters.th2) //real
                {
                    env_ptr.upslope_counter = env_ptr.upslope_counter + 5;
                    env_ptr.downslope_counter = env_ptr.downslope_counter - 7;
                }
                else
                if (env_ptr.s2n < (-1.0) * env_ptr.run_parameters.th2) //real
                {
                    env_ptr.downslope_counter = env_ptr.downslope_counter + 5;
                    env_ptr.upslope_counter = env_ptr.upslope_counter - 5;
                    env_ptr.extensio_count = -2;
                }
                else
                {
                    env_ptr.upslope_counter = env_ptr.upslope_counter - 2;
                    env_ptr.downslope_counter = env_ptr.downslope_counter - 18;
                    env_ptr.extensio_count = env_ptr.extensio_count + 1;
                }
                if (env_ptr.integrator_state != 1)
                {
                    if ((env_ptr.c2n >= 0.99999 && env_ptr.c2n1 <= 0.00001) ||
                        (env_ptr.c2n1 >= 0.99999 && env_ptr.c2n <= 0.00001))
                    {
                        env_ptr.inflection = true;
                        r = env_ptr.c2n / (env_ptr.c2n - env_ptr.c2n1);
                    }
                    if (env_ptr.c2n < env_ptr.curvature_min && env_ptr.run_parameters.shoulders_as_peaks == true &&
                        SET_IN(0, env_ptr.run_parameters.rflag))
                    {
                        s = true;
                        env_ptr.curvature_min = env_ptr.c2n;
                    }
                }
            }
            else
            {
                // Filter 3 compares its values with run_parameters.threshold directly and uses the
                // smallest steps of the three filters.
                if (env_ptr.c3n > env_ptr.run_parameters.threshold) //real
                {
                    env_ptr.upslope_counter = env_ptr.upslope_counter + 1;
                    env_ptr.downslope_counter = env_ptr.downslope_counter - 1;
                    env_ptr.integ_status.positive_curvature = true;
                }
                else
                if (env_ptr.c3n < (-1.0) * env_ptr.run_parameters.threshold) //real
                {
                    env_ptr.upslope_counter = env_ptr.upslope_counter - 1;
                    env_ptr.downslope_counter = env_ptr.downslope_counter + 1;
                    env_ptr.negative_curvature = true;
                }
                else
                {
                    env_ptr.downslope_counter = env_ptr.downslope_counter - 1;
                }
                if (env_ptr.s3n > env_ptr.run_parameters.threshold) //real
                {
                    env_ptr.upslope_counter = env_ptr.upslope_counter + 3;
                    env_ptr.downslope_counter = env_ptr.downslope_counter - 4;
                }
                else
                if (env_ptr.s3n < (-1.0) * env_ptr.run_parameters.threshold) //real
                {
                    env_ptr.downslope_counter = env_ptr.downslope_counter + 3;
                    env_ptr.upslope_counter = env_ptr.upslope_counter - 3;
                    env_ptr.extensio_count = -2;
                }
                else
                {
                    env_ptr.upslope_counter = env_ptr.upslope_counter - 1;
                    env_ptr.downslope_counter = env_ptr.downslope_counter - 11;
                    env_ptr.extensio_count = env_ptr.extensio_count + 1;
                }
                if (env_ptr.integrator_state != 1)
                {
                    if ((env_ptr.c3n >= 0.99999 && env_ptr.c3n1 <= 0.00001) ||
                        (env_ptr.c3n1 >= 0.99999 && env_ptr.c3n <= 0.00001))
                    {
                        env_ptr.inflection = true;
                        r = env_ptr.c3n / (env_ptr.c3n - env_ptr.c3n1);
                    }
                    if (env_ptr.c3n < env_ptr.curvature_min && env_ptr.run_parameters.shoulders_as_peaks == true &&
                        SET_IN(0, env_ptr.run_parameters.rflag))
                    {
                        s = true;
                        env_ptr.curvature_min = env_ptr.c3n;
                    }
                }
            }


            #region Check Counters
            // Both counters are kept at zero or above, so a long flat stretch cannot push them
            // negative.
            if (env_ptr.upslope_counter < 0)
            {
                env_ptr.upslope_counter = 0;
            }
            if (env_ptr.downslope_counter < 0)
            {
                env_ptr.downslope_counter = 0;
            }
            #endregion


            #region Check Extension
            // In states 3 and 5 the extension flag is only set, never cleared here. Every other
            // state clears it and sets extensio_count back to -2.
            if (env_ptr.integrator_state == 3 || env_ptr.integrator_state == 5)
            {
                if (env_ptr.extensio_count >= 0)
                {
                    env_ptr.integ_status.peak_extension_time = true;
                }
            }
            else
            {
                env_ptr.integ_status.peak_extension_time = false;
                env_ptr.extensio_count = -2;
            }
            #endregion


            #region Inflection Check
            if (env_ptr.inflection)
            {
                // The inflection area takes (dp - dp_baseline) * (r - 0.6) off the running area.
                // It uses the solvent accumulator in states 4 and 5 and the peak accumulator
                // otherwise.
                env_ptr.infl_area = (env_ptr.dp - env_ptr.dp_baseline) * (r - 0.6);
                if (env_ptr.integrator_state == 4 || env_ptr.integrator_state == 5)
                {
                    env_ptr.infl_area = env_ptr.solvent_area_acc - env_ptr.infl_area;
                }
                else
                {
                    env_ptr.infl_area = env_ptr.peak_area_acc - env_ptr.infl_area;
                }
                // The height blends dn1 and dp with weights r - 0.1 and 1.1 - r, which add up to
                // 1. It is then turned into a per-tick height and baseline_last is taken off.
                // Example: r = 0.6 averages dn1 and dp equally.
                env_ptr.infl_height = (env_ptr.dn1 * (r - 0.1) + env_ptr.dp * (1.1 - r)) / env_ptr.dp_time - env_ptr.baseline_last;

                env_ptr.infl_time = env_ptr.current_ticks - (r - 0.1) * env_ptr.dp_time;
            }
            #endregion


            #region Local Max / Shlder 
            // A shoulder is kept in state 2 only when it is taller than the stored partial peak,
            // and in state 3 always. Both also need height_check to pass. Its retention time is
            // set half a bunch past current_ticks.
            if (s)
            {
                if ((env_ptr.integrator_state == 2 && THIS_HEIGHT(env_ptr) > env_ptr.partial_peak.getHeight()) ||
                    env_ptr.integrator_state == 3)
                {
                    if (height_check(env_ptr, THIS_HEIGHT(env_ptr)))
                    {
                        env_ptr.store_peak = true;
                        env_ptr.partial_peak.setHeight(THIS_HEIGHT(env_ptr));
                        env_ptr.partial_peak.setRetention_time(env_ptr.current_ticks + env_ptr.dp_time / 2.0);
                        env_ptr.partial_peak.setRear_height(THIS_HEIGHT(env_ptr));
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Tests bit number item of set. Example: SET_IN(6, 64) is true and SET_IN(0, 64) is false.
        /// </summary>
        public static bool SET_IN(int item, int set)
        {
            return ((set & (1 << item)) != 0);
        }
        /// <summary>
        /// Height per tick of the dp bunch above the last baseline. Example: dp 400, dp_time 4 and
        /// baseline_last 20 give 80.
        /// </summary>
        protected static double THIS_HEIGHT(IntVarRecord env_ptr)
        {
            return env_ptr.dp / env_ptr.dp_time - env_ptr.baseline_last;
        }
        bool more_timed_events()
        {
            var evnetCount = TimedEventList.Count;

            // Once every event has been read, the index goes back to 0 and false is returned, so
            // the next pass starts again at the first event.
            if (CurrentEventIndex >= evnetCount)
            {
                CurrentEventIndex = 0;
                return false;
            }
            return true;
        }


        /// <summary>
        /// gen_read_event
        /// </summary>
        /// <returns></returns>
        TimedEvent gen_read_event(GetAndSet pGetAndSet)
        {
            // The shared read advances CurrentEventIndex. Event times are then scaled by
            // TIME_UNIT, and events with the shifted code 0 (stored code 18) have a nonzero value
            // scaled by data_scale_factor.
            TimedEvent Event = read_timed_event();

            
            Event.time *= TIME_UNIT;
            if (Event.event_code == 0)
            {
                if (Event.value != 0)
                    Event.value *= pGetAndSet.data_scale_factor;
            }

            return Event;
        }


        private TimedEvent read_timed_event()
        {
            // The fields are copied into a new TimedEvent, so scaling the result does not touch
            // the list entry. Callers need more_timed_events to be true first, because
            // CurrentEventIndex is used without a bounds check.
            var result = new TimedEvent();

            var this_timed_ptr = TimedEventList[CurrentEventIndex];

            result.event_code = this_timed_ptr.event_code;
            result.value = this_timed_ptr.value;
            result.time = this_timed_ptr.time;

            // Stored code 33 carries its value in time units, so that value is scaled by TIME_UNIT
            // like the event time.
            if (result.event_code == 33)
            {
                result.value = result.value * TIME_UNIT;
            }

            // Codes are stored 18 higher than the event codes the integrator works with.
            // timed_event_evaluate adds the 18 back before it picks a case.
            result.event_code -= 18;

            CurrentEventIndex++;

            return result;
        }


        /// <summary>
        /// timed_event_evaluate
        /// </summary>
        /// <param name="env_ptr"></param>
        void timed_event_evaluate(IntVarRecord env_ptr)
        {
            #region init = ((t_event *) &event)->event_code + 18

            // init brings back the stored code so that it can be compared with FRONT_SLOPE and
            // TimedEventType.
            int init = env_ptr._event.event_code + 18;

            #endregion

            // During STARTUP an event is neither recorded nor applied.
            if (env_ptr.integrator_state != STARTUP)
            {
                env_ptr.ready_for_event = true;

                #region tmp* 変数


                // The event is written through the same non_peak record that holds peak data. Its
                // type, retention time, area and height are saved here and put back after the
                // write. flag_peak and the EVENT fields are left with the event's values.
                var tmp_peak_type = env_ptr.non_peak.peak_type;

                var tmp_peak_time = env_ptr.non_peak.PEAK.getRetention_time();
                var tmp_peak_area = env_ptr.non_peak.PEAK.getArea();
                var tmp_peak_height = env_ptr.non_peak.PEAK.getHeight();


                #endregion

                #region non_peak


                env_ptr.non_peak.peak_type = 6;
                env_ptr.non_peak.flag_peak = 0;
                env_ptr.non_peak.EVENT.setValue(env_ptr._event.value);
                env_ptr.non_peak.EVENT.setTime_event(env_ptr._event.time);
                env_ptr.non_peak.EVENT.setCode(env_ptr._event.event_code);

                // write_non_peak skips the write once h_errors bit 6 is set.
                write_non_peak(env_ptr);

                env_ptr.non_peak.peak_type = tmp_peak_type;

                env_ptr.non_peak.PEAK.setRetention_time(tmp_peak_time);
                env_ptr.non_peak.PEAK.setArea(tmp_peak_area);
                env_ptr.non_peak.PEAK.setHeight(tmp_peak_height);

                #endregion

                #region Timed-Event Switch
                // Events are applied only when the integrator is not OFF, except for FRONT_SLOPE,
                // which is applied in any state. Codes above 36, and codes without a case, are
                // only recorded.
                if (env_ptr.integrator_state != OFF || init == FRONT_SLOPE) // freeint or FRONT_SLOPE
                {
                    if(init > 36)
                    {
                        return;
                    }

                    switch ((TimedEventType)init)
                    {
                        #region int_shoulders
                        // 'int_shoulders'
                        case TimedEventType.INT_SHLD_OFF:
                            env_ptr.run_parameters.shoulders_as_peaks = false;
                            break;
                        #endregion

                        #region int_reverse
                        // 'int_reverse'
                        case TimedEventType.INT_REV_MODE_ON:
                            // rflag bits used here: 0 is set by INT_BACK_STD_ON, 1 is left tangent
                            // skim, 2 is back double, 3 is reverse mode, and 4 to 7 are the
                            // force-by modes.
                            env_ptr.run_parameters.rflag = SET_OFF(env_ptr.run_parameters.rflag, 3);
                            break;
                        #endregion

                        #region int_force_by
                        // 'int_force_by'
                        case TimedEventType.INT_FORCE_BY_ON:
                            // All four force-by bits are cleared together, whichever of them
                            // INT_FORCE_BY set.
                            env_ptr.run_parameters.rflag = SET_MINUS(env_ptr.run_parameters.rflag, SET_MAKE4(4, 5, 6, 7));
                            break;
                        #endregion

                        #region int_backwards
                        // 'int_backwards'
                        case TimedEventType.INT_BCKWD_OFF:
                            env_ptr.run_parameters.rflag = SET_OFF(env_ptr.run_parameters.rflag, 0);
                            break;
                        #endregion

                        #region int_valleys_down
                        // 'int_valleys_down'
                        case TimedEventType.INT_VA_DOWN_OFF:
                            env_ptr.run_parameters.negative_peaks = false;
                            break;
                        #endregion

                        #region int_shldr_lft_stp
                        // 'int_shldr_lft_stp'
                        case TimedEventType.INT_SHLR_LFT_STP_OFF:
                            {
                                // Only state 10 is moved on, to state 11. Any other state is left
                                // unchanged.
                                if (env_ptr.integrator_state == 10)
                                {
                                    env_ptr.integrator_state = 11;
                                }
                                break;
                            }
                        #endregion

                        #region int_shldr_rt_stp
                        // 'int_shldr_rt_stp'
                        case TimedEventType.INT_SHLR_RT_STP_OFF:
                            {
                                // end_areas is called only when the integrator is in state 9.
                                if (env_ptr.integrator_state == 9)
                                {
                                    end_areas(env_ptr);
                                }
                                break;
                            }
                        #endregion

                        #region int_back_dbl
                        // 'int_back_dbl'
                        case TimedEventType.INT_BACK_DBL_OFF:
                            env_ptr.run_parameters.rflag = SET_OFF(env_ptr.run_parameters.rflag, 2);
                            break;
                        #endregion

                        #region int_hold_bL
                        // 'int_hold_bL'
                        case TimedEventType.INT_HOLD_BL_OFF:
                            env_ptr.run_parameters.hold_baseline = false;
                            break;
                        #endregion

                        #region int_lft_tan_skim
                        // 'int_lft_tan_skim'
                        case TimedEventType.INT_LFT_TAN_SKIM_OFF:
                            env_ptr.run_parameters.rflag = SET_OFF(env_ptr.run_parameters.rflag, 1);
                            break;
                        #endregion

                        #region int_rt_tan_skim
                        // 'int_rt_tan_skim'
                        case TimedEventType.INT_RT_TAN_SKIM_OFF:
                            env_ptr.run_parameters.tangent_skim = false;
                            break;
                        #endregion

                        #region int_bl_rst_all_valleys  
                        // 'int_bl_rst_all_valleys'
                        case TimedEventType.INT_BL_RST_ALL_VAL_OFF:
                            env_ptr.run_parameters.baseline_rst_all_valleys = false;
                            break;
                        #endregion

                        #region int_bl_rest_valley
                        // 'int_bl_rest_valley'
                        case TimedEventType.INT_BL_RST_VAL_OFF:
                            env_ptr.run_parameters.baseline_reset_valley = false;
                            break;
                        #endregion

                        #region int_bl_reset
                        // 'int_bl_reset'
                        case TimedEventType.INT_BL_RST:
                            {
                                // A nonzero value sets baseline_flag, so the reset takes its level
                                // from the event value. A zero value resets the baseline at once
                                // and writes a baseline point at the current time and height.
                                if (env_ptr._event.value != 0)
                                {
                                    env_ptr.baseline_flag = true;
                                    reset_baseline_absolute(env_ptr);
                                }
                                else
                                {
                                    reset_baseline_absolute(env_ptr);
                                    env_ptr.baseline_peak.setTime(env_ptr.current_ticks);
                                    env_ptr.baseline_peak.setHeight(env_ptr.baseline_last);
                                    write_baseline(env_ptr);
                                }
                                break;
                            }
                        #endregion

                        #region int_bl_rst_valley
                        // 'int_bl_rst_valley'
                        case TimedEventType.INT_BL_RST_VAL_ON:
                            env_ptr.run_parameters.baseline_reset_valley = true;
                            break;
                        #endregion

                        #region int_bl_rst_all_valley
                        // 'int_bl_rst_all_valleys'
                        case TimedEventType.INT_BL_RST_ALL_VAL_ON:
                            env_ptr.run_parameters.baseline_rst_all_valleys = true;
                            break;
                        #endregion

                        #region int_rt_tan_skim
                        case TimedEventType.INT_RT_TAM_SKIM_ON:
                            // Right tangent skim and force down exclude each other. Each is turned
                            // on only while the other is off.
                            if (env_ptr.run_parameters.negative_peaks == false)
                            {
                                env_ptr.run_parameters.tangent_skim = true;
                            }
                            break;
                        #endregion

                        #region int_lft_tan_skim
                        // 'int_lft_tan_skim'
                        case TimedEventType.INT_LFT_TAN_SKIM_ON:
                            env_ptr.run_parameters.rflag = SET_ON(env_ptr.run_parameters.rflag, 1);
                            break;
                        #endregion

                        #region int_hold_bl
                        // 'int_hold_bl'
                        case TimedEventType.INT_HOLD_BL_ON:
                            env_ptr.run_parameters.hold_baseline = true;
                            break;
                        #endregion

                        #region int_back_dbl
                        // 'int_back_dbl'
                        case TimedEventType.INT_BACK_DBL_ON:
                            // Besides setting rflag bit 2, this resets the baseline and switches
                            // the integrator OFF, so later events are applied only after something
                            // changes the state from OFF.
                            env_ptr.run_parameters.rflag = SET_ON(env_ptr.run_parameters.rflag, 2);
                            reset_baseline_absolute(env_ptr);
                            env_ptr.integrator_state = OFF;
                            break;
                        #endregion

                        #region int_areas
                        // 'int_areas'
                        case TimedEventType.INT_AREAS_ON:
                            {
                                // Area mode is not started in the OFF state, in state 9, or while
                                // negative peaks are on.
                                if (env_ptr.integrator_state != OFF && env_ptr.integrator_state != 9 && env_ptr.run_parameters.negative_peaks == false)
                                {
                                    initialize_areas(env_ptr);
                                }
                                break;
                            }
                        #endregion

                        #region int_slices
                        // 'int_slices'
                        case TimedEventType.INT_SLICES_ON:
                            {
                                if (env_ptr.integrator_state != OFF)
                                {
                                    // The slice width is cut down to a whole number of bunches and
                                    // then to whole ticks. Example: value 2, data rate 10 and
                                    // dp_time 4 give TRUNC(20/4) = 5 bunches, so 20 ticks. A value
                                    // of 0.3 gives 0 and is raised to 1 below.
                                    env_ptr.non_peak.SLICE.setSlice_width(TRUNC(env_ptr.dp_time * TRUNC(env_ptr._event.value * env_ptr.parameters.i_initial_data_rate / env_ptr.dp_time)));

                                    if (env_ptr.non_peak.SLICE.getSlice_width() < 1.0)
                                    {
                                        env_ptr.non_peak.SLICE.setSlice_width(1.0);
                                    }

                                    initialize_slices(env_ptr);
                                }
                                break;
                            }
                        #endregion

                        #region int_force_down
                        // 'int_force_down'
                        case TimedEventType.INT_FORCE_DOWN_ON:
                            if (env_ptr.run_parameters.tangent_skim == false && env_ptr.integrator_state < 4)
                            {
                                env_ptr.run_parameters.negative_peaks = true;
                            }
                            break;
                        #endregion

                        #region int_front
                        // 'int_front'
                        case TimedEventType.INT_FRONT_ON:
                            env_ptr.baseline_peak.setTime(env_ptr.current_ticks);
                            // double.MinValue is written as the height of a baseline point at the
                            // current time, and backward_flag is then set.
                            env_ptr.baseline_peak.setHeight(double.MinValue);
                            write_baseline(env_ptr);
                            env_ptr.backward_flag = true;
                            break;
                        #endregion

                        #region int_back_std
                        // 'int_back_std'
                        case TimedEventType.INT_BACK_STD_ON:
                            env_ptr.run_parameters.rflag = SET_ON(env_ptr.run_parameters.rflag, 0);
                            break;
                        #endregion

                        #region int_peak_threshold
                        // 'int_peak_threshold'
                        case TimedEventType.INT_PK_THRESJHOLD:
                            // Each step of 1 in the event value multiplies the part of the
                            // threshold above 1 by exp(0.693), close to 2. Example: value 1,
                            // dp_time 4, scale factor 1 and data rate 4 give a threshold of 2.
                            env_ptr.run_parameters.threshold = Math.Exp(0.693 * (env_ptr._event.value - 1.0)) * env_ptr.dp_time / (env_ptr.parameters.i_area_scale_factor * env_ptr.parameters.i_initial_data_rate) + 1.0;
                            SET_THS(env_ptr);
                            break;
                        #endregion

                        #region int_width
                        // 'int_peak_width' (期待されるピーク幅の適応通知)
                        case TimedEventType.INT_PK_WITHD:
                            // -1 doubles the width and -2 halves it, with auto width left on. 0
                            // only turns auto width back on. A positive value sets the width in
                            // bunches, value * data rate / dp_time, and turns auto width off.
                            // Other negative values turn auto width off and keep the width.
                            // Example: 2 * 10 / 4 = 5.
                            env_ptr.run_parameters.auto_peak_width_disable = false;
                            if (env_ptr._event.value == -1.0)
                            {
                                env_ptr.run_parameters.peak_width = env_ptr.run_parameters.peak_width * 2.0;
                            }
                            else
                           if (env_ptr._event.value == -2.0)
                            {
                                env_ptr.run_parameters.peak_width = env_ptr.run_parameters.peak_width / 2.0;
                            }
                            else
                           if (env_ptr._event.value != 0.0)
                            {
                                env_ptr.run_parameters.auto_peak_width_disable = true;
                                if (env_ptr._event.value > 0.0)
                                {
                                    env_ptr.run_parameters.peak_width = env_ptr._event.value * env_ptr.parameters.i_initial_data_rate / env_ptr.dp_time;
                                }
                            }
                            env_ptr.run_parameters.set_peak_width = true;
                            break;
                        #endregion

                        #region int_force_by
                        // 'int_force_by'
                        case TimedEventType.INT_FORCE_BY:
                            // Values -1, -2 and -3 set bits 4, 5 and 6; any other value sets bit 7
                            // and becomes fire_value. The bits add up across events until
                            // INT_FORCE_BY_ON clears all four.
                            if (env_ptr._event.value == -1.0)
                            {
                                env_ptr.run_parameters.rflag = SET_ON(env_ptr.run_parameters.rflag, 4);
                            }
                            else
                           if (env_ptr._event.value == -2.0)
                            {
                                env_ptr.run_parameters.rflag = SET_ON(env_ptr.run_parameters.rflag, 5);
                            }
                            else
                           if (env_ptr._event.value == -3.0)
                            {
                                env_ptr.run_parameters.rflag = SET_ON(env_ptr.run_parameters.rflag, 6);
                            }
                            else
                            {
                                env_ptr.run_parameters.rflag = SET_ON(env_ptr.run_parameters.rflag, 7);
                                env_ptr.run_parameters.fire_value = env_ptr._event.value;
                            }
                            break;
                        #endregion

                        #region int_reverse
                        // 'int_reverse'
                        case TimedEventType.INT_REV_MODE:
                            env_ptr.run_parameters.rflag = SET_ON(env_ptr.run_parameters.rflag, 3);
                            break;
                        #endregion

                        #region int_shoulders
                        // 'int_shoulders'
                        case TimedEventType.INT_SHLR_ON:
                            env_ptr.run_parameters.shoulders_as_peaks = true;
                            break;
                        #endregion

                        #region int_AUTOZ
                        // 'int_AUTOZ'
                        case TimedEventType.INT_AUTOZ:
                            // No setting changes for this code; the event record has already been
                            // written above.
                            return;
                        #endregion
                    }
                }

                #endregion

            }
        }

        /// <summary>
        /// TRUNC
        /// 小数ので切り捨てた値を返す
        /// </summary>
        /// <param name="x">浮動小数点</param>
        /// <returns></returns>
        protected static int TRUNC(double x)
        {
            // The cast truncates toward zero, so 2.7 gives 2 and -2.7 gives -2.
            return (int)x;
        }

        /// <summary>
        /// read_integrator_parameters()
        /// </summary>
        /// <param name="parameters"></param>
        void read_integrator_parameters(IntegratorParameters parameters)
        {
            // The setup values are copied into the integrator's own parameter set. Only the peak
            // width is converted, by TIME_UNIT. The external baseline, multipass, extended and
            // variable-width options get fixed values here instead.
            parameters.i_peak_width = Parameters.exp_pk_width * TIME_UNIT;
            parameters.i_plates = Parameters.theo_plates;
            parameters.i_dead_volume_time = Parameters.dead_volume_time;
            parameters.i_delayed_start_time = Parameters.delayed_start_time;
            parameters.i_solvent_slope = Parameters.solvent_slope;
            parameters.i_split_solvent = Parameters.split_solvent_v;
            parameters.i_threshold = Parameters.detect_threshold;
            parameters.i_area_reject = Parameters.area_reject;
            parameters.i_shoulders = Parameters.shoulders_enabled;
            parameters.i_initial_data_rate = Parameters.data_rate;
            parameters.i_time_offset = Parameters.time_offset;

            parameters.i_external_baseline = false;
            parameters.i_external_baseline_v = 0.0;
            parameters.i_multipass = false;
            parameters.i_extended_peaks = true;
            parameters.i_double_extended = true;
            parameters.i_area_scale_factor = Parameters.area_scale_factor;
            parameters.i_overrange = Parameters.overrange;
            parameters.i_underrange = Parameters.underrange;
            parameters.i_distorted = Parameters.distorted;
            parameters.i_prebunch = Parameters.prebunch;
            parameters.i_variwidth = false;

        }

        /// <summary>
        /// reset_counters
        /// </summary>
        /// <param name="env_ptr"></param>
        void reset_counters(IntVarRecord env_ptr)
        {
            // Starts a fresh search in state 1 with an empty area, zero slope counters, cleared
            // shoulder data and curvature_min at 0.
            env_ptr.peak_area_acc = 0.0;
            env_ptr.peak_ticks = 0.0;
            env_ptr.upslope_counter = 0;
            env_ptr.downslope_counter = 0;
            env_ptr.integrator_state = 1;
            env_ptr.run_parameters.baseline_reset_valley = false;
            env_ptr.cluster = false;
            shoulder_reset(env_ptr);
            env_ptr.curvature_min = 0.0;
        }


        /// <summary>
        /// shoulder_reset()
        /// </summary>
        /// <param name="env_ptr"></param>
        static void shoulder_reset(IntVarRecord env_ptr)
        {
            // Clears the shoulder count, the curvature counts and both shoulder flags together.
            env_ptr.shoulder_count = 0;
            env_ptr.pos_curv = 0;
            env_ptr.neg_curv = 0;
            env_ptr.integ_status.shoulder_detect = false;
            env_ptr.solvent_shoulders = false;
        }


        /// <summary>
        /// reset_filters
        /// </summary>
        /// <param name="env_ptr"></param>
        void reset_filters(IntVarRecord env_ptr)
        {
            // The baseline counters are cleared before the filters are rebuilt. input_filters uses
            // this after both bunch changes.
            env_ptr.baseline_acc_count = 0;
            env_ptr.baseline_acc_2 = 0.0;

            recalc_filters(env_ptr);
        }

        /// <summary>
        /// reset_extended_peak
        /// </summary>
        /// <param name="env_ptr"></param>
        void reset_extended_peak(IntVarRecord env_ptr)
        {
            // Clears the flag and every inflection area, height and time of the extended peak.
            env_ptr.extended_peak.flag_peak = 0;
            env_ptr.extended_peak.EXT.setFront_area_bfore_infl(0.0);
            env_ptr.extended_peak.EXT.setFront_area_after_infl(0.0);
            env_ptr.extended_peak.EXT.setRear_area_bfore_infl(0.0);
            env_ptr.extended_peak.EXT.setFront_inflxion_height(0.0);
            env_ptr.extended_peak.EXT.setRear_inflxion_height(0.0);
            env_ptr.extended_peak.EXT.setFront_inflxion_time(0.0);
            env_ptr.extended_peak.EXT.setRear_inflxion_time(0.0);
        }


        /// <summary>
        /// reset_ext_solvent
        /// </summary>
        /// <param name="env_ptr"></param>
        void reset_ext_solvent(IntVarRecord env_ptr)
        {
            // Does the same for the extended solvent record, whose setters are called on the
            // object directly and not through an EXT member.
            env_ptr.ext_solvent.flag_peak = 0;
            env_ptr.ext_solvent.setFront_area_bfore_infl(0.0);
            env_ptr.ext_solvent.setFront_area_after_infl(0.0);
            env_ptr.ext_solvent.setRear_area_bfore_infl(0.0);
            env_ptr.ext_solvent.setFront_inflxion_height(0.0);
            env_ptr.ext_solvent.setRear_inflxion_height(0.0);
            env_ptr.ext_solvent.setFront_inflxion_time(0.0);
            env_ptr.ext_solvent.setRear_inflxion_time(0.0);
        }


        /// <summary>
        /// recalc_filters
        /// </summary>
        /// <param name="env_ptr"></param>
        void recalc_filters(IntVarRecord env_ptr)
        {
            // The current and previous values of all three filters are rebuilt from the window
            // alone. They equal what input_filters would have produced if each filter had been
            // active. Example: s3n here works out to (dp4 + dp3 + dp2 + dp1) - (dp + dn1 + dn2 +
            // dn3), and c2n1 equals s2n1 minus the s2n of one bunch earlier.
            env_ptr.s1n1 = env_ptr.dp - env_ptr.dn1;
            env_ptr.s1n = env_ptr.dp1 - env_ptr.dp;
            env_ptr.c1n = env_ptr.s1n - env_ptr.s1n1;
            env_ptr.c1n1 = env_ptr.dp - 2.0 * env_ptr.dn1 + env_ptr.dn2;

            env_ptr.s2n1 = env_ptr.dp1 + env_ptr.dp - env_ptr.dn1 - env_ptr.dn2;
            env_ptr.s2n = env_ptr.dp2 + env_ptr.dp1 - env_ptr.dp - env_ptr.dn1;
            env_ptr.c2n = env_ptr.s2n - env_ptr.s2n1;
            env_ptr.c2n1 = env_ptr.dp1 - 2.0 * env_ptr.dn1 + env_ptr.dn3;

            env_ptr.s3n1 = env_ptr.dp3 + env_ptr.dp2 + env_ptr.dp1 + env_ptr.dp -
                env_ptr.dn1 - env_ptr.dn2 - env_ptr.dn3 - env_ptr.dn4;
            env_ptr.s3n = env_ptr.dp4 - 2.0 * env_ptr.dp + env_ptr.dn4 + env_ptr.s3n1;
            env_ptr.c3n = env_ptr.s3n - env_ptr.s3n1;
            env_ptr.c3n1 = env_ptr.dp3 - 2.0 * env_ptr.dn1 + env_ptr.dn5;
        }


        /// <summary>
        /// reset_partial_peak
        /// </summary>
        /// <param name="env_ptr"></param>
        void reset_partial_peak(IntVarRecord env_ptr)
        {
            // Clearing the height matters because peakfind in state 2 compares new shoulder
            // heights with it.
            env_ptr.partial_peak.flag_peak = 0;

            env_ptr.partial_peak.setHeight(0.0);
        }

        /// <summary>
        /// height_check
        /// </summary>
        /// <param name="env_ptr"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        bool height_check(IntVarRecord env_ptr, double height)
        {
            // A height passes when it is positive, or when negative peaks are active, and its size
            // over one bunch, |height| * dp_time, is above (threshold - 1) * 8 + 1. Example:
            // threshold 1.5 gives a limit of 5, and height 2 with dp_time 4 gives 8, which passes.
            return (height > 0.0 || env_ptr.integ_status.negative_peak) &&
                (System.Math.Abs(height) * env_ptr.dp_time > ((env_ptr.run_parameters.threshold - 1.0) * 8.0 + 1.0));
        }


        /// <summary>
        /// write_non_peak
        /// </summary>
        /// <param name="env_ptr"></param>
        void write_non_peak(IntVarRecord env_ptr)
        {
            // Once bit 6 of h_errors is set, write_cp is no longer called. cp_status keeps its
            // failed value, so the check below keeps the bit set.
            if (!SET_IN(6, env_ptr.h_errors))
            {
                env_ptr.cp_status = write_cp(env_ptr.non_peak);
            }
            CP_ERROR_CHECK(env_ptr);
        }

        /// <summary>
        /// CP_ERROR_CHECK
        /// </summary>
        /// <param name="env_ptr"></param>
        private static void CP_ERROR_CHECK(IntVarRecord env_ptr)
        {
            // A failed write sets bit 6 of h_errors, which stops all later non-peak writes.
            if (!env_ptr.cp_status)
            {
                env_ptr.h_errors = SET_ON(env_ptr.h_errors, 6);
            }
        }
    }
}
