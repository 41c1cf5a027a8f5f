/*
 * Feeds raw data points through a per-channel integrator environment (ManVarRecord) that every
 * method here reads and updates in place. For each call, man_integrate range-checks the point and
 * groups samples into bunches. Once a bunch completes, it runs the slope and curvature tests, adds
 * the bunch area above the baseline, and fires any due timed event. It then dispatches on
 * integrator_state to a per-state handler. test_data_range must run before input_filters, because
 * it can replace the point. input_filters must shift the dv/dp/bv/time histories before peakfind,
 * maxtest, mintest and parabola read them. Baseline and extended-peak records are written through
 * write_cp, and cp_status is checked after each write attempt.
 */
using BrilaTro.Globals;
using BrilaTro.TimedData;

namespace BrilaTro.Integrator
{
    public partial class Integrator
    {
        /// <summary>
        /// Scales three stored extended-peak areas for raw data, optionally writes the
        /// extended-peak record, checks the write status and then clears the record.
        /// </summary>
        private void stor_ext_pk(ManVarRecord env_ptr)
        {
            double divisor;

            // The factor is i_initial_data_rate divided by i_prebunch times SEC_TO_MILLISEC, so
            // doubling i_prebunch halves every scaled area.
            divisor = env_ptr.parameters.i_initial_data_rate
                      / (env_ptr.parameters.i_prebunch * SEC_TO_MILLISEC);
            // Only raw (non-integrated) data is rescaled; integrated areas are left as
            // accumulated.
            if (!env_ptr.integrated_data)
            {
                env_ptr.extended_peak.EXT.setFront_area_bfore_infl(
                    env_ptr.extended_peak.EXT.getFront_area_bfore_infl()
                    * divisor);
                env_ptr.extended_peak.EXT.setFront_area_after_infl(
                    env_ptr.extended_peak.EXT.getFront_area_after_infl()
                    * divisor);
                env_ptr.extended_peak.EXT.setRear_area_bfore_infl(
                    env_ptr.extended_peak.EXT.getRear_area_bfore_infl()
                    * divisor);
            }
            /* write extended_peak record */
            if (env_ptr.run_parameters.extended_peaks
                && !SET_IN(6, env_ptr.h_errors))
            {
                // The write is skipped when extended peaks are off or bit 6 of h_errors is set;
                // cp_status then keeps whatever value it held before and is still checked on the
                // next line.
                env_ptr.cp_status =
                    write_cp(env_ptr.extended_peak);
            }
            CP_ERROR_CHECK(env_ptr);

            // The record is reset whether or not it was written.
            reset_extended_peak(env_ptr);
        }
//*******************************************************************
//                              reset_baseline
//*******************************************************************
        private static void reset_baseline(ManVarRecord env_ptr)
        {
            // Restarts the baseline at the current filtered value dv and records that value as
            // height_at_baseline.
            reset_bl_value(env_ptr, env_ptr.dv);
            env_ptr.height_at_baseline = env_ptr.dv;
        }

//**************************************************************************
//                              reset_bl_value
//**************************************************************************
        private static void reset_bl_value(ManVarRecord env_ptr, /* ptr to current man_integrator environment */
            double v /* new baseline value */ )
        {
            // Sets the new baseline level and derives the per-bunch baseline area from it: v = 2
            // with dp_time = 0.5 gives dp_baseline and dp_next_baseline of 1.0.
            env_ptr.baseline_last = v;
            env_ptr.dp_baseline = env_ptr.baseline_last * env_ptr.dp_time;
            env_ptr.dp_next_baseline = env_ptr.dp_baseline;
            // The baseline point is stamped with current_time; baseline_process later uses this as
            // pivot_time when a rise is detected.
            env_ptr.baseline_last_when = env_ptr.current_time;
            // Clears the secondary area and shoulder state so nothing from before the new baseline
            // carries into the next peak.
            env_ptr.peak_area_acc_2 = 0.0;
            env_ptr.shoulder_found = false;
            reset_counters(env_ptr);
        }

//**********************************************************************
//                            man_integrator
//**********************************************************************
/* This routine is called from the main loop of the generic integrator
   with a data point (value, time).  The states of the integrator then
   decide how and when the data gets integrated.
*/
        private void man_integrate(ManVarRecord env,   /* ptr to current man_integrator environment */
            double point, /* data point value */
            double time)  /* if !integrated data, time at start of sample */
        {
            // Keeps the previous raw point and time before they are overwritten; test_data_range
            // and input_filters rely on pointm1/timem1.
            env.timem1 = env.t;
            env.pointm1 = env.p;

            env.t = time;
            env.p = point;

            // Must precede input_filters: a distorted point is replaced by the previous one here,
            // and input_filters works on the result.
            test_data_range(env);
            input_filters(env);

            // bunchno equals bunchvalue only when input_filters has just completed a bunch or
            // primed one. filter_wait < 3 skips points at or before starttime. With bunchvalue =
            // 3, bunchno runs 2, 1, 0, then resets to 3, so the rest runs once every third point.
            if (env.bunchno == env.bunchvalue && env.filter_wait < 3)
            {
                peakfind(env);

                // Action type 1 adds only the part of the bunch area dp that lies above the
                // baseline area bp; other types add the signed difference. For example, dp = 5 and
                // bp = 6 adds 0 for type 1 and -1 otherwise.
                switch (env.action_type)
                {
                    case /* tangent */ 1: 
                        {
                            /* only integrates above baseline    */
                            if (env.dp > env.bp)
                                env.peak_area_acc += env.dp - env.bp;

                            break;
                        }
                    default: 
                        {
                            env.peak_area_acc += env.dp - env.bp;
                            break;
                        }
                }
                /* if an event is due to process, everything else has to wait */
                if (env.ready_for_event)
                {
                    // Reads events until one lies after starttime or none remain; each time is
                    // scaled by dTimeResolutionInMinutes so it can be compared with current_time.
                    if (more_timed_events())
                    {
                        do
                        {
                            env.event_ = man_read_event();
                            env.event_.time *= dTimeResolutionInMinutes;       /* scale back, such that process in msecs */
                        }
                        while ((env.event_.time <= env.starttime) && more_timed_events());

                        // If every remaining event lies at or before starttime, the event is
                        // pushed to double.MaxValue so the test below never fires.
                        if (env.event_.time <= env.starttime)
                            env.event_.time = double.MaxValue;
                        // Clearing ready_for_event stops further reads until man_event_evaluate
                        // sets it again, so at most one event is handled per processed bunch.
                        env.ready_for_event = false;
                    }
                    else
                    {
                        env.event_.time = double.MaxValue;
                        env.ready_for_event = false;
                    }
                }

                // An event is processed on the first bunch whose current_time reaches its time;
                // several due events are handled on successive bunches.
                if (env.current_time >= env.event_.time)
                    /* Process event */
                    man_event_evaluate(env);


                // States 4, 5, 9, 10, 11 and 14, and any value not listed, do nothing here.
                switch (env.integrator_state)
                {
                    case 1: 
                        { /* BASELINE */
                            baseline_process(env);
                            break;
                        }
                    case /* UPSLOPE  */ 2: 
                        {
                            upslope_process(env);
                            break;
                        }
                    case /* DOWNSLOPE */ 3:
                        {
                            downslope_process(env);
                            break;
                        }
                    case /* TANGENT_INTEGRATION OFF SOLVENT_PEAK */ 4:
                        { break; }
                    case /* END_ON_SOLVENT_PEAK */ 5: 
                        {
                            break;
                        }
                    case /* UP_ON_SOLVENT_PEAK_UPSLOPE */ 6: 
                        {
                            up_on_solv_down_process(env);
                            break;
                        }
                    case /* DOWN_ON_SOLVENT_PEAK_UPSLOPE */ 7: 
                        {
                            down_on_solv_down_process(env);
                            break;
                        }
                    case /* TANGENT_WAITING */ 8: 
                        {
                            tangent_waiting_process(env);
                            break;
                        }
                    case /* UP_ON_SOLVENT_PEAK_DOWNSLOPE */ 9:
                        { break; }
                    case /* DOWN_ON_SOLVENT_PEAK_DOWNSLOPE */ 10: 
                        {
                            break;
                        }
                    case /* WAITING */ 11: 
                        {
                            break;
                        }
                    case /* FRONT_SLOPE */ 12: 
                        {
                            front_slope_process(env);
                            break;
                        }
                    case /* REAR_SLOPE */ 13:
                        /* same as downslope but doesn't look for baseline. End has to be set elsewhere */
                        {
                            rear_slope_process(env);
                            break;
                        }
                    case /* SHOULDER */ 14:
                        {
                            break;
                        }
                    case /* STARTUP */ 15: 
                        {
                            startup_process(env);
                            break;
                        }
                }
            }
        }

//**************************************************************************
//                              test data_range
//**************************************************************************
        private static void test_data_range(ManVarRecord env_ptr)
        {
            if (env_ptr.averaging)
            {
                // averaging is set only when the previous point was distorted and replaced. If
                // this point is valid, it is raised by half its step from pointm1: p = 10 with
                // pointm1 = 6 becomes 12.
                if (env_ptr.p > env_ptr.parameters.i_distorted)
                {
                    env_ptr.p += (env_ptr.p - env_ptr.pointm1) / 2.0;
                    env_ptr.averaging = false;
                }
                else
                    env_ptr.averaging = false;
            }

            // An over-range point is flagged (flag_peak bit 11, h_errors bit 3) but kept.
            if (env_ptr.p > env_ptr.parameters.i_overrange)
            {
                env_ptr.partial_peak.flag_peak = SET_ON(env_ptr.partial_peak.flag_peak, 11);
                env_ptr.h_errors = SET_ON(env_ptr.h_errors, 3);
            }

            // The distorted test comes before the under-range test, so a distorted point never
            // also gets the under-range flags. It is replaced by the previous point, and averaging
            // is armed for the next one.
            if (env_ptr.p <= env_ptr.parameters.i_distorted)
            {
                env_ptr.partial_peak.flag_peak = SET_ON(env_ptr.partial_peak.flag_peak, 8);
                env_ptr.p = env_ptr.pointm1;
                env_ptr.averaging = true;
            }
            else
                if (env_ptr.p < env_ptr.parameters.i_underrange)
                {
                    // An under-range point is flagged (flag_peak bit 10, h_errors bit 5) but kept.
                    env_ptr.partial_peak.flag_peak = SET_ON(env_ptr.partial_peak.flag_peak, 10);

                    env_ptr.h_errors = SET_ON(env_ptr.h_errors, 5);
                }
        }

//**************************************************************************
//                              input_filter
//**************************************************************************
        private static void input_filters(ManVarRecord env_ptr)
        {
            // Filters raw points into bunches. It shifts the per-bunch histories (values dv, areas
            // dp, baseline bv/bp, times, slope s1n, curvature c1n) once bunchvalue points have
            // arrived after starttime.
            double slope = 0.0;

            // Priming branch: runs for points at or before starttime, or when filter_wait was set
            // to 4. It fills every value and time history with the current point, so the first
            // differences come out zero.
            if ((env_ptr.t <= env_ptr.starttime) || (env_ptr.filter_wait == 4))
            {
                // When priming at or after starttime, the baseline is advanced along bl_slope to
                // this point and starttime moves here. For example, bv1 = 1, bl_slope = 0.2 and 5
                // time units give bv1 = 2.
                if (env_ptr.t >= env_ptr.starttime)
                {
                    env_ptr.bv = env_ptr.bv1;
                    env_ptr.bv1 += (env_ptr.t - env_ptr.starttime) * env_ptr.bl_slope;
                    env_ptr.starttime = env_ptr.t;
                    env_ptr.startbl = env_ptr.bv1;
                    env_ptr.current_time = env_ptr.t;
                }

                env_ptr.bv = env_ptr.bv1;
                env_ptr.time = env_ptr.t;
                env_ptr.timem1 = env_ptr.t;
                env_ptr.timenew = env_ptr.t;
                env_ptr.pointm1 = env_ptr.p;
                env_ptr.dv1 = env_ptr.p;
                env_ptr.dv = env_ptr.dv1;
                env_ptr.dvn1 = env_ptr.dv;
                env_ptr.filter_wait = 3;
            }
            else
                if ((env_ptr.t > env_ptr.starttime) && (env_ptr.time < env_ptr.starttime))
                {
                    env_ptr.timenew = env_ptr.starttime;
                    env_ptr.timem1 = env_ptr.starttime;
                    if (env_ptr.integrated_data)
                    {
                        if (env_ptr.time > 0.0)
                        {
                            // For integrated data, slope is the fraction of the sample after
                            // starttime. Example: time 8, starttime 10, t 12 gives slope 0.5. With
                            // pointm1 4 and p 6, pointm1 becomes 5 and data_acc =
                            // ((5-6)*0.25+6)*0.5 = 2.875.
                            slope = (env_ptr.t - env_ptr.timem1) / (env_ptr.t - env_ptr.time);
                            env_ptr.pointm1 = env_ptr.pointm1 * slope + env_ptr.p * (1.0 - slope);
                            env_ptr.data_acc = ((env_ptr.pointm1 - env_ptr.p) * slope * 0.5 + env_ptr.p) * slope;
                        }
                        else
                            env_ptr.pointm1 = 0.0;
                    }
                    else
                    {
                        slope = (env_ptr.t - env_ptr.timem1) / (env_ptr.t - env_ptr.time);
                        // For raw data, pointm1 is interpolated to its value at starttime: 4 +
                        // (6-4)*(10-8)/(12-8) = 5. The area then adds 5*(12-10) = 10.
                        env_ptr.pointm1 += (env_ptr.p - env_ptr.pointm1) * (env_ptr.timem1 - env_ptr.time)
                                           / (env_ptr.t - env_ptr.time);
                        env_ptr.data_acc += env_ptr.pointm1 * (env_ptr.t - env_ptr.timem1);
                    }
                    // Seeds the first bunch: it starts at starttime with value dv, ends at t with
                    // value dv1, and its area dp1 is the partial area just computed.
                    env_ptr.time = env_ptr.starttime;
                    env_ptr.filter_wait = 3;
                    env_ptr.dv = env_ptr.pointm1;
                    env_ptr.dv1 = env_ptr.p;
                    env_ptr.dp = 0.0;
                    env_ptr.dp1 = env_ptr.data_acc;

                    env_ptr.timenew = env_ptr.t;
                    env_ptr.dp_time = env_ptr.timenew - env_ptr.time;
                    env_ptr.bv = env_ptr.bv1;
                    env_ptr.bv1 += env_ptr.bl_slope * env_ptr.dp_time;
                    env_ptr.bp = 0.0;
                    // The baseline area of this first bunch is a trapezoid scaled by the
                    // after-start fraction (integrated data) or by dp_time (raw data).
                    if (env_ptr.integrated_data)
                        env_ptr.bp1 = ((env_ptr.bv - env_ptr.bv1) * 0.5 * slope + env_ptr.bv1) * slope;
                    else
                        env_ptr.bp1 = ((env_ptr.bv - env_ptr.bv1) * 0.5 * slope + env_ptr.bv1) * env_ptr.dp_time;
                    env_ptr.data_acc = 0;
                }
            // Every point after starttime counts down the bunch, except the one just primed
            // (filter_wait 3).
            if ((env_ptr.t > env_ptr.starttime) && (env_ptr.filter_wait != 3))
                env_ptr.bunchno -= 1;

            if (env_ptr.t > env_ptr.starttime)
            {
                // The primed point starts a full bunch count; filter_wait drops to 2, so
                // man_integrate processes this point.
                if (env_ptr.filter_wait == 3)
                {
                    env_ptr.filter_wait--;
                    env_ptr.bunchno = env_ptr.bunchvalue;
                }
                else
                {
                    if (env_ptr.bunchno > 0)
                    {
                        // Partial bunch: integrated samples are summed, and raw samples add the
                        // trapezoid between the previous and current point.
                        if (env_ptr.integrated_data)
                            env_ptr.data_acc += env_ptr.p;
                        else
                            env_ptr.data_acc += (env_ptr.p + env_ptr.pointm1)
                                                * (env_ptr.t - env_ptr.timem1) / 2.0;
                        env_ptr.point_acc += env_ptr.p;
                    }
                    else
                    {
                        // Bunch complete: clocks advance by the finished interval timenew - time
                        // before the time history shifts.
                        env_ptr.current_time += env_ptr.timenew - env_ptr.time;
                        env_ptr.peak_time += env_ptr.timenew - env_ptr.time;

                        env_ptr.dn1 = env_ptr.dp;
                        env_ptr.dp = env_ptr.dp1;
                        // New bunch area dp1 includes this point, which closes the bunch.
                        if (env_ptr.integrated_data)
                            env_ptr.dp1 = env_ptr.data_acc + env_ptr.p;
                        else
                            env_ptr.dp1 = env_ptr.data_acc
                                          + (env_ptr.p + env_ptr.pointm1) * (env_ptr.t - env_ptr.timem1) / 2.0;
                        env_ptr.timeolder = env_ptr.timeold;
                        env_ptr.timeold = env_ptr.time;
                        env_ptr.time = env_ptr.timenew;

                        env_ptr.timenew = env_ptr.t;
                        env_ptr.dp_time = env_ptr.timenew - env_ptr.time;
                        env_ptr.dvn1 = env_ptr.dv;
                        env_ptr.dv = env_ptr.dv1;
                        env_ptr.bvn1 = env_ptr.bv;
                        env_ptr.bv = env_ptr.bv1;
                        env_ptr.bv1 += env_ptr.bl_slope * env_ptr.dp_time;
                        env_ptr.bn1 = env_ptr.bp;
                        env_ptr.bp = env_ptr.bp1;
                        if (env_ptr.integrated_data)
                            env_ptr.bp1 = (env_ptr.bv * (env_ptr.bunchvalue - 1) + env_ptr.bv1 * (env_ptr.bunchvalue + 1)) * 0.5;
                        else
                            env_ptr.bp1 = (env_ptr.bv + env_ptr.bv1) * 0.5 * env_ptr.dp_time;
                  
                        env_ptr.dv1 = env_ptr.p;
                        env_ptr.data_acc = 0.0;
                        env_ptr.point_acc = 0.0;

                        env_ptr.s1n1 = env_ptr.s1n;
                        if (env_ptr.dp_time > 0.0)
                        {
                            // Action types 3 and 4 measure slope relative to the drifting
                            // baseline. Example: dv 3, dv1 5, bl_slope 0.5, dp_time 2 gives s1n =
                            // 1 for types 3 and 4 and 2 otherwise. A non-positive dp_time gives
                            // zero slope.
                            switch (env_ptr.action_type)
                            {
                                case /* peakfind */ 3:
                                case /* pfa */ 4:
                                    {
                                        env_ptr.s1n = env_ptr.dv1
                                                      - env_ptr.dv - env_ptr.bl_slope * env_ptr.dp_time;
                                        break;
                                    }
                                default:
                                    {
                                        env_ptr.s1n = env_ptr.dv1 - env_ptr.dv;
                                        break;
                                    }
                            }
                        }
                        else
                            env_ptr.s1n = 0.0;
                        env_ptr.c1n1 = env_ptr.c1n;
                        // c1n is the change in slope between bunches; peakfind treats it as
                        // curvature.
                        env_ptr.c1n = env_ptr.s1n - env_ptr.s1n1;
                        // filter_wait counts down to 0 over completed bunches; maxtest and mintest
                        // return false until it gets there.
                        if (env_ptr.filter_wait > 0)
                            env_ptr.filter_wait--;
                        // Restarts the count for the next bunch.
                        env_ptr.bunchno = env_ptr.bunchvalue;
                    }
                }
            }
        }

//**************************************************************************
//                              peakfind
//**************************************************************************
        private static void peakfind(ManVarRecord env_ptr)
        {
            // fraction is set only when an inflection is found.
            double fraction = 0.0;

            // The curvature and inflection flags are cleared on every call, so they describe only
            // the current bunch.
            env_ptr.integ_status.positive_curvature = false;
            env_ptr.negative_curvature = false;
            env_ptr.inflection = false;
            // Flat curvature (within ±th1) takes 4 off downslope_counter.
            if (env_ptr.c1n > env_ptr.run_parameters.th1)
                env_ptr.integ_status.positive_curvature = true;
            else
                if (env_ptr.c1n < -1.0 * env_ptr.run_parameters.th1)
                    env_ptr.negative_curvature = true;
                else
                    env_ptr.downslope_counter -= 4;

            // Slope scoring: a rise adds 8 up and takes 11 down; a fall adds 8 down, takes 8 up
            // and sets extensio_count to -2; a flat slope takes 4 up and 28 down and adds 1 to
            // extensio_count.
            if (env_ptr.s1n > env_ptr.run_parameters.th1)
            {
                env_ptr.upslope_counter += 8;
                env_ptr.downslope_counter -= 11;
            }
            else
                if (env_ptr.s1n < -1.0 * env_ptr.run_parameters.th1)
                {
                    env_ptr.downslope_counter += 8;
                    env_ptr.upslope_counter -= 8;
                    env_ptr.extensio_count = -2;
                }
                else
                {
                    env_ptr.upslope_counter -= 4;
                    env_ptr.downslope_counter -= 28;
                    env_ptr.extensio_count += 1;
                }

            if (env_ptr.integrator_state != /* baseline */ 1)
            {
                // Outside state 1, an inflection is taken when the current and previous curvature
                // fall on opposite sides of the two thresholds. fraction places the crossing: c1n
                // = 2 and c1n1 = -1 give 2/3.
                if (((env_ptr.c1n >= 0.99999) && (env_ptr.c1n1 <= 0.000010))
                    || ((env_ptr.c1n1 >= 0.99999) && (env_ptr.c1n <= 0.000010)))
                {
                    env_ptr.inflection = true;
                    fraction = env_ptr.c1n / (env_ptr.c1n - env_ptr.c1n1);
                }
            }

            // Clamping at zero makes the counters saturating scores; baseline_process and
            // upslope_process compare them with the STARTUP constant.
            if (env_ptr.upslope_counter < 0)
                env_ptr.upslope_counter = 0;
            if (env_ptr.downslope_counter < 0)
                env_ptr.downslope_counter = 0;

            // In state 3 the extension flag is set once extensio_count reaches 0, that is, after
            // two flat bunches following the last falling one, and is not cleared here. In other
            // states it is cleared and the count reset to -2.
            if (env_ptr.integrator_state == /* downslope */ 3)
            {
                if (env_ptr.extensio_count >= 0)
                    env_ptr.integ_status.peak_extension_time = true;
            }
            else
            {
                env_ptr.integ_status.peak_extension_time = false;
                env_ptr.extensio_count = -2;
            }
            if (env_ptr.inflection)
            {
                // The inflection area is peak_area_acc less a correction scaled by (fraction -
                // 0.65) and the bunch width (bunchvalue for integrated data, the previous interval
                // for raw data).
                if (env_ptr.integrated_data)
                    env_ptr.infl_area = (env_ptr.dvn1 - env_ptr.bn1) * (fraction - 0.65) * env_ptr.bunchvalue;
                else
                    env_ptr.infl_area = (env_ptr.dvn1 - env_ptr.bn1) * (fraction - 0.65)
                                        * (env_ptr.time - env_ptr.timeold);
                
                env_ptr.infl_area = env_ptr.peak_area_acc - env_ptr.infl_area;
                // The height weights dvn1 and dv by (fraction - 0.05) and (1.05 - fraction), which
                // sum to 1. With fraction 0.55 it is (dvn1 + dv)/2 - bv, and the time is
                // current_time - 0.5*dp_time.
                env_ptr.infl_height = env_ptr.dvn1 * (fraction - 0.05) + env_ptr.dv * (1.05 - fraction) - env_ptr.bv;
                env_ptr.infl_time = env_ptr.current_time - (fraction - 0.05) * env_ptr.dp_time;
            }
        }

//**************************************************************************
//                              read_timed_event
//**************************************************************************
        private TimedEvent man_read_event()
        { return read_man_event(); }
        /// <summary>
        /// Both wrappers return the next event from read_timed_event unchanged.
        /// </summary>
        private TimedEvent read_man_event()
        { return read_timed_event(); }

//**************************************************************************
//                              man_event_evaluate
//**************************************************************************
        private void man_event_evaluate(ManVarRecord env_ptr)
        {
            int temp_type;
            double temp_retention;
            double temp_area;
            double temp_height;
            // In STARTUP, nothing happens and ready_for_event stays false, so the same event is
            // retried on each later bunch until the state changes.
            if (env_ptr.integrator_state != STARTUP)
            {
                /* evaluate top events first , to guarantee proper operation 
                 when start and end on the same data point *
                 store event for MIPS processing */
                env_ptr.ready_for_event = true;
                // The non_peak peak values are saved because the record is rewritten as a type 6
                // event record for the write below. They are restored afterwards, while flag_peak
                // is left at 0.
                temp_type = env_ptr.non_peak.peak_type;
                temp_retention = env_ptr.non_peak.PEAK.getRetention_time();
                temp_area = env_ptr.non_peak.PEAK.getArea();
                temp_height = env_ptr.non_peak.PEAK.getHeight();

                env_ptr.non_peak.peak_type = 6;
                env_ptr.non_peak.flag_peak = 0;

                env_ptr.non_peak.EVENT.setValue(env_ptr.event_.value);
                env_ptr.non_peak.EVENT.setTime_event(env_ptr.event_.time);
                env_ptr.non_peak.EVENT.setCode(env_ptr.event_.event_code);
                /* store event */
                write_non_peak(env_ptr);
                /* restore peak variables to current value */
                env_ptr.non_peak.peak_type = temp_type;
                env_ptr.non_peak.PEAK.setRetention_time(temp_retention);
                env_ptr.non_peak.PEAK.setArea(temp_area);
                env_ptr.non_peak.PEAK.setHeight(temp_height);
                // Only codes from DELETEPEAK to RENAME act on the run; within that range, codes
                // 101 to 104 have cases and the rest do nothing.
                if ((env_ptr.event_.event_code >= DELETEPEAK) && (env_ptr.event_.event_code <= RENAME))
                {
                    switch (env_ptr.event_.event_code)
                    {
                        case 101:
                            {
                                // Code 101 passes the event time as both bounds. Code 102 passes
                                // the event value as the second bound, with the flag true.
                                DelPeaks(null, env_ptr.event_.time, env_ptr.event_.time, false, null /* point */);
                                break;
                            }
                        case 102:
                            {
                                DelPeaks(null, env_ptr.event_.time, env_ptr.event_.value, true, null /* point */);
                                break;
                            }
                        case 103:
                            {
                                // Code 103 arms drop only for an event not older than the previous
                                // bunch time and once data is past starttime; upslope_process
                                // consumes and clears it.
                                if ((env_ptr.event_.time >= env_ptr.timeold)
                                    && (env_ptr.current_time > env_ptr.starttime))
                                    env_ptr.run_parameters.drop = true;
                                break;
                            }
                        case 104:
                            {
                                // drop_valley makes upslope_process zero downslope_counter after a
                                // minimum is found.
                                env_ptr.run_parameters.drop_valley = true;
                                break;
                            }
                    }
                }
            }
        }

//*******************************************************************
//                                 baseline_process
//*******************************************************************
        private void baseline_process(ManVarRecord env_ptr)
        {
            // No fall can build up while on the baseline.
            env_ptr.downslope_counter = 0;
            // A dip below the baseline lowers it to dv and restarts the peak front here. bl_slope
            // is recomputed to reach endbl at endtime. For example, bv 2, endbl 4 and 10 time
            // units give 0.2; the slope is flat once endtime has passed.
            if (env_ptr.dv < env_ptr.bv)
            {   /* dv below baseline */
                env_ptr.baseline_last = env_ptr.dv;
                env_ptr.height_at_baseline = env_ptr.baseline_last;
                env_ptr.partial_peak.PEAK.setFront_time(env_ptr.current_time);
                shoulder_reset(env_ptr);
                env_ptr.peak_time = 0.0;
                env_ptr.peak_area_acc = 0.0;
                env_ptr.bv = env_ptr.dv;
                if (env_ptr.endtime <= env_ptr.current_time)
                    env_ptr.bl_slope = 0.0;
                else
                    env_ptr.bl_slope = (env_ptr.endbl - env_ptr.bv) / (env_ptr.endtime - env_ptr.current_time);
                reset_baseline(env_ptr);

                // Rebuilds the neighbouring baseline values one bunch either side along the new
                // slope, then the bunch baseline areas.
                env_ptr.bv1 = env_ptr.bv + env_ptr.bl_slope * env_ptr.dp_time;
                env_ptr.bvn1 = env_ptr.bv - env_ptr.bl_slope * env_ptr.dp_time;
                if (env_ptr.integrated_data)
                {
                    env_ptr.bp1 = (env_ptr.bv + env_ptr.bv1) * 0.5 * env_ptr.bunchvalue;
                    env_ptr.bp = (env_ptr.bvn1 + env_ptr.bv) * 0.5 * env_ptr.bunchvalue;
                }
                else
                {
                    env_ptr.bp1 = (env_ptr.bv + env_ptr.bv1) * 0.5 * env_ptr.dp_time;
                    env_ptr.bp = (env_ptr.bvn1 + env_ptr.bv) * 0.5 * (env_ptr.time - env_ptr.timeold);
                }
                // bn1 extrapolates the previous area linearly: bp 3 and bp1 4 give 2.
                env_ptr.bn1 = 2.0 * env_ptr.bp - env_ptr.bp1;
            }

            // The rise is accepted when upslope_counter reaches the STARTUP constant. The counter
            // is boosted by 36, the state set to 6, and the pivot taken from the last baseline
            // point.
            if (env_ptr.upslope_counter >= STARTUP)
            {
                env_ptr.upslope_counter += 36;
                env_ptr.integrator_state = 6;

                env_ptr.pivot_time = env_ptr.baseline_last_when;
                env_ptr.pivot_height = env_ptr.baseline_last;
                // A maximum may already lie in this first rising bunch, so it is checked at once.
                if (maxtest(env_ptr))
                    store_max(env_ptr);
            }
            /* write baseline since partial peak is not confirmed */
            if (env_ptr.integrator_state != /* baseline */ 1)
            {
                // Runs only when the state left 1 above: writes the last baseline point and slope,
                // and zeroes the front height of the new partial peak.
                reset_partial_peak(env_ptr);
                env_ptr.baseline_peak.BL.setTime(env_ptr.baseline_last_when);
                env_ptr.baseline_peak.BL.setHeight(env_ptr.baseline_last);
                env_ptr.baseline_peak.BL.setSlope(env_ptr.bl_slope);
                write_baseline(env_ptr);
                env_ptr.partial_peak.PEAK.setFront_height(0.0);
            }
        }

//*******************************************************************
//                              maxtest
//*******************************************************************
        private static bool maxtest(ManVarRecord env_ptr)
        {
            // Extremum tests are off while the filter histories are still filling.
            if (env_ptr.filter_wait > 0)
                return false;

            switch (env_ptr.action_type)
            {
                case /* peakfind */ 3:
                case /* pfa */ 4:
                    {
                        // A maximum means the slope into dv exceeds the reference and the slope
                        // out does not. The reference is bl_slope for types 3 and 4 and 0
                        // otherwise. Example: dvn1 2, dv 4, dv1 3 on unit steps gives +2 then -1,
                        // which is a maximum.
                        return (((env_ptr.dv1 - env_ptr.dv) / env_ptr.dp_time <= env_ptr.bl_slope)
                                && ((env_ptr.dv - env_ptr.dvn1) / (env_ptr.time - env_ptr.timeold) > env_ptr.bl_slope));

                    }
                default:
                    {
                        return (((env_ptr.dv1 - env_ptr.dv) / env_ptr.dp_time <= 0.0)
                                && ((env_ptr.dv - env_ptr.dvn1) / (env_ptr.time - env_ptr.timeold) > 0.0));
                    }
            }
        }

//*******************************************************************
//                                 mintest
//*******************************************************************
        private static bool mintest(ManVarRecord env_ptr)
        {
            // Mirror of maxtest: the slope into dv falls below the reference and the slope out
            // does not.
            if (env_ptr.filter_wait > 0)
                return false;

            switch (env_ptr.action_type)
            {
                case /* peakfind */ 3:
                case /* pfa */ 4:
                    {
                        return (((env_ptr.dv1 - env_ptr.dv) / env_ptr.dp_time >= env_ptr.bl_slope)
                                && ((env_ptr.dv - env_ptr.dvn1) / (env_ptr.time - env_ptr.timeold) < env_ptr.bl_slope));

                    }
                default:
                    {
                        return (((env_ptr.dv1 - env_ptr.dv) / env_ptr.dp_time >= 0.0)
                                && ((env_ptr.dv - env_ptr.dvn1) / (env_ptr.time - env_ptr.timeold) < 0.0));
                    }
            }
        }

//***************************************************************
//                     store_max
//***************************************************************
        private static void store_max(ManVarRecord env_ptr)
        {
            // parabola sets height_extrem and time_extrem from the last three bunches.
            parabola(env_ptr);
            // The new maximum replaces the stored one if none is stored (height 0) or if it is
            // higher. Types 1 and 2 compare against the stored height corrected for baseline
            // drift: stored 10, bl_slope 0.5 and 4 time units later give a threshold of 8. Types
            // other than 1 to 4 never update.
            if ((((env_ptr.action_type == /* peakfind */ 3)
                  || (env_ptr.action_type == /* pfa */ 4))
                 && ((env_ptr.height_extrem > env_ptr.partial_peak.PEAK.getHeight())
                     || (env_ptr.partial_peak.PEAK.getHeight() == 0.0)))
                     || (((env_ptr.action_type == /* tangent */ 1)
                          || (env_ptr.action_type == /* exponframe */ 2))
                         && ((env_ptr.height_extrem
                              > env_ptr.partial_peak.PEAK.getHeight() - env_ptr.bl_slope
                              * (env_ptr.time_extrem - env_ptr.partial_peak.PEAK.getRetention_time()))
                             || (env_ptr.partial_peak.PEAK.getHeight() == 0.0))))
            {
                env_ptr.partial_peak.PEAK.setHeight(env_ptr.height_extrem);
                env_ptr.partial_peak.PEAK.setRetention_time(env_ptr.real_time_extrem);
                SEND_EXTREM(env_ptr.real_time_extrem);

                ext_max_store(env_ptr);
            }
        } /* end maxstore */

        /// <summary>
        /// Passes the time to send_extrem; the division by 1.0 leaves it unchanged.
        /// </summary>
        private static void SEND_EXTREM(double ret)
        { send_extrem(ret / 1.0); }

//***************************************************************
//                     storetop
//***************************************************************
        private static void storetop(ManVarRecord env_ptr)
        {
            // Cuts the partial peak at the event time: area and rear height are interpolated
            // there, and duration runs from the front time to it.
            interpolate_height_area(env_ptr, env_ptr.event_.time);
            env_ptr.partial_peak.PEAK.setDuration(env_ptr.event_.time - env_ptr.partial_peak.PEAK.getFront_time());

            // A peak shorter than peak_width bunches that started with start code 4 gets its
            // retention at the midpoint: front 10 and duration 2 give 11.
            if ((env_ptr.partial_peak.PEAK.getDuration() < env_ptr.dp_time * env_ptr.run_parameters.peak_width)
                && (GET_START_CODE(env_ptr.partial_peak.flag_peak) == /* forced valley drop */ 4 ))
                env_ptr.partial_peak.PEAK.setRetention_time(env_ptr.partial_peak.PEAK.getFront_time() + env_ptr.partial_peak.PEAK.getDuration() / 2.0);

            // If no maximum was stored, the rear height at the cut becomes the height and the
            // event time the retention.
            if (env_ptr.partial_peak.PEAK.getHeight() == 0.0)
            {
                env_ptr.partial_peak.PEAK.setHeight(env_ptr.partial_peak.PEAK.getRear_height());
                env_ptr.partial_peak.PEAK.setRetention_time(env_ptr.event_.time);
            }
            SEND_EXTREM(env_ptr.time);

            // The front area after the inflection is the accumulated area plus the linear share of
            // the current bunch up to the event time, minus the area before the inflection.
            if (env_ptr.run_parameters.extended_peaks)
                env_ptr.extended_peak.EXT.setFront_area_after_infl(
                       env_ptr.peak_area_acc + (env_ptr.event_.time - env_ptr.time) * (env_ptr.dp - env_ptr.bp)
                       / env_ptr.dp_time - env_ptr.extended_peak.EXT.getFront_area_bfore_infl());
        }

//***************************************************************
//                     interpolate_height_area
//***************************************************************
        private static void interpolate_height_area(ManVarRecord env_ptr, double time)
        {
            double turn_fraction;
            // turn_fraction is the share of the interval from timeold to time that lies after the
            // given time. Example: timeold 8, time 10, given 9 gives 0.5; a non-positive interval
            // gives 0.
            if (env_ptr.time <= env_ptr.timeold)
                turn_fraction = 0.0;
            else
                turn_fraction = (env_ptr.time - time) / (env_ptr.time - env_ptr.timeold);
            // Signal and baseline are interpolated linearly back to the given time.
            double turn_height = env_ptr.dv - (env_ptr.dv - env_ptr.dvn1) * turn_fraction;
            double turn_baseline = env_ptr.bv + env_ptr.bl_slope * (time - env_ptr.time);
            double turn_area;
            double turn_baseline_area;
            // Trapezoids of signal and baseline over the trimmed stretch; integrated data scales
            // by turn_fraction times bunchvalue, raw data by the time difference.
            if (env_ptr.integrated_data)
            {
                turn_area = (env_ptr.dv + turn_height) * turn_fraction * 0.5 * env_ptr.bunchvalue;
                turn_baseline_area = (env_ptr.bv + turn_baseline) * turn_fraction * 0.5 * env_ptr.bunchvalue;
            }
            else
            {
                turn_area = (env_ptr.dv + turn_height) * 0.5 * (env_ptr.time - time);
                turn_baseline_area = (env_ptr.bv + turn_baseline) * 0.5 * (env_ptr.time - time);
            }
            switch (env_ptr.action_type)
            {
                // peak_area_acc reaches env.time, so the net signal-minus-baseline area of the
                // trimmed stretch is removed. Type 1 removes it only when the signal lies above
                // the baseline there.
                case /* tangent */ 1:
                    {
                        if (turn_area > turn_baseline_area)
                            env_ptr.partial_peak.PEAK.setArea(
                                   env_ptr.peak_area_acc + turn_baseline_area - turn_area);
                        else
                            env_ptr.partial_peak.PEAK.setArea(env_ptr.peak_area_acc);
                        break;
                    }
                default:
                    {
                        env_ptr.partial_peak.PEAK.setArea(env_ptr.peak_area_acc + turn_baseline_area - turn_area);
                        break;
                    }
            }

            // Rear height is the height above the baseline at the cut time.
            env_ptr.partial_peak.PEAK.setRear_height(turn_height - turn_baseline);
        }

//***************************************************************
//                     ext_max_store
//***************************************************************
        private static void ext_max_store(ManVarRecord env_ptr)
        {
            // Same front-area update as storetop, but taken up to the parabola's extremum time
            // instead of an event time.
            if (env_ptr.run_parameters.extended_peaks)
                env_ptr.extended_peak.EXT.setFront_area_after_infl(
                       env_ptr.peak_area_acc + (env_ptr.time_extrem - env_ptr.time)
                       * (env_ptr.dp - env_ptr.bp) / env_ptr.dp_time
                       - env_ptr.extended_peak.EXT.getFront_area_bfore_infl());
        }

//***************************************************************
//                     parabola
//***************************************************************
        private static void parabola(ManVarRecord env_ptr)
        {
            double a1;
            double a2;
            double c1;
            double c2;
            double c3;
            double c4;
            double c0;

            // Fits a quadratic c1*t^2 + c2*t + c0 to the last three bunch values dvn1, dv and dv1
            // at timeold, time and timenew.
            a1 = env_ptr.timenew * (env_ptr.timenew + env_ptr.time) - (env_ptr.time + env_ptr.timeold)
                 * env_ptr.timeold;
            a2 = env_ptr.timenew - env_ptr.timeold;
            c3 = env_ptr.time - env_ptr.timeolder;
            c4 = env_ptr.time + env_ptr.timeold;

            if (env_ptr.integrated_data)
            {

                // Integrated data treats each value as the mean of the quadratic over its
                // interval, hence the /3 and /2 terms. c0 is chosen so the mean over timeold..time
                // equals dv.
                c1 = 3.0
                     * ((env_ptr.dv - env_ptr.dvn1) / c3 - (env_ptr.dv1 - env_ptr.dv) / a2)
                     / ((env_ptr.time * (env_ptr.time + env_ptr.timeold) - (env_ptr.timeold + env_ptr.timeolder)
                         * env_ptr.timeolder) / c3 - a1 / a2);

                c2 = 2.0 * (env_ptr.dv1 - env_ptr.dv - c1 * a1 / 3.0) / a2;
                c0 = env_ptr.dv - c1 * (env_ptr.time * c4 + env_ptr.timeold * env_ptr.timeold) / 3.0 - c2 * c4 / 2.0;
            }
            else
            {
                // Raw data uses divided differences. Example: times 0, 1, 2 with values 0, 1, 0
                // give c1 -1, c2 2, c0 0, so the peak is at t = 1.
                c1 = ((env_ptr.dv1 - env_ptr.dv) / (env_ptr.timenew - env_ptr.time) - (env_ptr.dv - env_ptr.dvn1)
                      / (env_ptr.time - env_ptr.timeold)) / a2;

                c2 = (env_ptr.dv1 - env_ptr.dv) / (env_ptr.timenew - env_ptr.time) - c1
                     * (env_ptr.timenew + env_ptr.time);
                c0 = env_ptr.dv - (c1 * env_ptr.time + c2) * env_ptr.time;
            }
            if (c1 != 0.0)
            {
                switch (env_ptr.action_type)
                {
                    case /* peakfind */ 3:
                    case /* pfa */ 4:
                        {
                            // Types 3 and 4 take the point where the slope equals bl_slope, the
                            // highest point above the sloping baseline; others take the zero-slope
                            // point.
                            env_ptr.time_extrem = (env_ptr.bl_slope - c2) / (2.0 * c1);
                            break;
                        }
                    default:
                        {
                            env_ptr.time_extrem = -c2 / (2.0 * c1);
                            break;
                        }
                }
            }
            else
                env_ptr.time_extrem = env_ptr.current_time - env_ptr.dp_time / 2.0;

            // Height is measured above the baseline extended from bv at time to time_extrem.
            env_ptr.height_extrem = (c1 * env_ptr.time_extrem + c2) * env_ptr.time_extrem + c0 - env_ptr.bv
                                    + env_ptr.bl_slope * (env_ptr.time - env_ptr.time_extrem);

            // Integrated extremum times are reported half a bunch later; raw times are reported as
            // fitted.
            if (env_ptr.integrated_data)
                env_ptr.real_time_extrem = env_ptr.time_extrem + env_ptr.dp_time / 2.0;
            else
                env_ptr.real_time_extrem = env_ptr.time_extrem;
        }

//*******************************************************************
//                              write_baseline
//*******************************************************************
/* Write the baseline record */
        private void write_baseline(ManVarRecord env_ptr)
        {
            // The write is skipped while bit 6 of h_errors is set; the status check still runs
            // either way.
            if (!SET_IN(6, env_ptr.h_errors))
                env_ptr.cp_status = write_cp(env_ptr.baseline_peak);
            CP_ERROR_CHECK(env_ptr);
        }

//*******************************************************************
//                              upslope_process
//*******************************************************************
        private void upslope_process(ManVarRecord env_ptr)
        {
            // A pending forced drop (event 103) is used once: the peak is cut at the event time
            // and closed with stop code 4, and the next peak is marked with start code 4, which
            // storetop's midpoint rule tests.
            if (env_ptr.run_parameters.drop)
            {
                env_ptr.run_parameters.drop = false;
                storetop(env_ptr);

                env_ptr.partial_peak.peak_type = 16;
                env_ptr.partial_peak.flag_peak = SET_STOP_CODE(env_ptr.partial_peak.flag_peak, /*FORCED_VALLEY_DROP*/4);
                merged_peak(env_ptr, env_ptr.event_.time);
                env_ptr.partial_peak.flag_peak = SET_START_CODE(env_ptr.partial_peak.flag_peak, /*FORCED_VALLEY_DROP*/4);
            }
            // Each bunch on the rise may hold a new maximum.
            if (maxtest(env_ptr))
                store_max(env_ptr);

            front_inflection(env_ptr);
            // Tracks the raw height above baseline; a new high point clears the stored front
            // inflection values so they are taken again after it.
            if (env_ptr.dv - env_ptr.bv > env_ptr.partial_peak.PEAK.getHeight())
            {
                env_ptr.partial_peak.PEAK.setHeight(env_ptr.dv - env_ptr.bv);
                env_ptr.partial_peak.PEAK.setRetention_time(env_ptr.current_time);
                env_ptr.extended_peak.EXT.setFront_area_bfore_infl(0.0);
                env_ptr.extended_peak.EXT.setFront_inflxion_height(0.0);
                env_ptr.extended_peak.EXT.setFront_inflxion_time(0.0);
            }

            // Type 2 moves straight to FRONT_SLOPE, but a confirmed fall below still overrides
            // this with state 3.
            if (env_ptr.action_type == /* exponframe */ 2)
                env_ptr.integrator_state = FRONT_SLOPE;

            // A fall is confirmed when downslope_counter reaches the STARTUP constant. Provisional
            // rear height, area and duration are filled in first, for the case where no minimum is
            // found.
            if (env_ptr.downslope_counter >= STARTUP)
            {
                env_ptr.partial_peak.peak_type = 16;

                env_ptr.partial_peak.PEAK.setRear_height(env_ptr.partial_peak.PEAK.getHeight());
                env_ptr.partial_peak.PEAK.setArea(env_ptr.peak_area_acc);
                env_ptr.partial_peak.PEAK.setDuration(env_ptr.peak_time);

                env_ptr.downslope_counter += env_ptr.upslope_counter;
                // If a minimum lies in this bunch, the area is extended to its time by a linear
                // share of the current bunch. Type 1 extends it only when dp exceeds bp, otherwise
                // keeping peak_area_acc.
                if (mintest(env_ptr))
                {
                    parabola(env_ptr);
                    env_ptr.partial_peak.PEAK.setRear_height(adjusted_height(env_ptr));
                    switch (env_ptr.action_type)
                    {
                        case /* tangent */ 1:
                            {
                                if (env_ptr.dp > env_ptr.bp)
                                    env_ptr.partial_peak.PEAK.setArea(
                                           env_ptr.peak_area_acc + (env_ptr.time_extrem - env_ptr.time)
                                           * (env_ptr.dp - env_ptr.bp) / env_ptr.dp_time);
                                break;
                            }

                        default:
                            {
                                env_ptr.partial_peak.PEAK.setArea(
                                       env_ptr.peak_area_acc + (env_ptr.time_extrem - env_ptr.time)
                                       * (env_ptr.dp - env_ptr.bp) / env_ptr.dp_time);

                                break;
                            }
                    }

                    env_ptr.partial_peak.PEAK.setDuration(env_ptr.time_extrem - env_ptr.partial_peak.PEAK.getFront_time());
                    // With drop_valley or split set, the fall score restarts from zero.
                    if ((env_ptr.run_parameters.drop_valley)
                        || (env_ptr.split))
                        env_ptr.downslope_counter = 0;
                }
                // The rise score is reset to 1 and the state changes to 3.
                env_ptr.upslope_counter = 1;
                shoulder_reset(env_ptr);
                env_ptr.integrator_state = 3;
            }
            // The shoulder check runs on every call, including one where the state just changed.
            front_shoulder_check(env_ptr);
        }
    } /*&&&&&&&&&&&& End of module Integrator &&&&&&&&&&&*/
}
