/*
 * Runs the sample-by-sample stages of a peak integrator. Each process method is called with the
 * shared ManVarRecord and moves the partial peak forward: its height, retention time, area,
 * duration and rear height, taken from the net signal dv - bv. A peak closes on a drop event, when
 * a slope counter reaches STARTUP, or when the signal crosses the threshold. merged_peak or
 * merged_tangent then write it and re-seed the partial peak, so the next peak starts where the
 * last one ended. Shoulders and inflections are tracked alongside and written as non-peak or
 * extended-peak data; startup_process sets the first integrator_state, and every later call relies
 * on the counters and flags left by earlier ones.
 */
using System;
using BrilaTro;
using DataTypes.ActionRecord;
using DataTypes.BaselineRecord;
using DataTypes.TimedEventRecord;
using DataTypes.AdaptationDataRecord;
using DataTypes.NonPeakRecord;


namespace BrilaTro.Integrator {
public partial class Integrator  {

/// <summary>
/// Handles a sample after the apex of a normal peak. It follows a later maximum, fixes the valley
/// at a local minimum, and starts the next peak once upslope_counter reaches STARTUP. A pending
/// drop takes priority: the peak is cut at the event time and the method returns before any other
/// check.
/// </summary>
void downslope_process (ManVarRecord env_ptr) {
	if (env_ptr.run_parameters.drop) {
	/* When drop detect or drop at the end */
		env_ptr.run_parameters.drop = false;
		env_ptr.partial_peak.peak_type = 16;
		interpolate_height_area (env_ptr, env_ptr.event_.time);
		// The duration runs up to the event time, so merged_peak's front_time + duration lands
		// exactly on the event and becomes the next peak's front.
		env_ptr.partial_peak.PEAK.setDuration (env_ptr.event_.time - env_ptr.partial_peak.PEAK.getFront_time ());
		// The stop code is set before merged_peak writes the peak, so the written record carries
		// it; the start code is set afterwards, so it belongs to the re-seeded next peak.
		env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 4);
		merged_peak (env_ptr, env_ptr.event_.time);
		env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 4);
		return;
	}
	// Rear inflection is recorded before the maximum check below, which zeroes it again if a new
	// apex appears, so the rear inflection is always the first one after the latest apex.
	rear_inflection (env_ptr);
	if (env_ptr.dv - env_ptr.bv > env_ptr.partial_peak.PEAK.getHeight ()) {
	/* Look for max peak */
		env_ptr.partial_peak.PEAK.setHeight (env_ptr.dv - env_ptr.bv);
		env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.current_time);
		env_ptr.extended_peak.EXT.setRear_area_bfore_infl (0);
		env_ptr.extended_peak.EXT.setRear_inflxion_height (0);
		env_ptr.extended_peak.EXT.setRear_inflxion_time (0);
	}
	// The valley is only refined outside peak_extension_time; the time_extrem and height_extrem
	// values read after parabola runs fix where the peak ends.
	if (mintest (env_ptr) && !env_ptr.integ_status.peak_extension_time) {
	/* Look for local min */
		parabola (env_ptr);
		env_ptr.partial_peak.PEAK.setRear_height (adjusted_height (env_ptr));
		// With action_type 1 the area is only corrected when the current step area dp lies above
		// the baseline step area bp; other action types always correct it.
		if (env_ptr.action_type != 1) {
			// The area is the accumulated area plus the part of the current net step up to the
			// extremum, (time_extrem - time) / dp_time of (dp - bp). Example: offset 0.4, dp_time
			// 1, dp - bp = 10 adds 4; an extremum before time subtracts.
			env_ptr.partial_peak.PEAK.setArea (env_ptr.peak_area_acc + (env_ptr.time_extrem - env_ptr.time) * (env_ptr.dp - env_ptr.bp) / env_ptr.dp_time);
		} else {
			if (env_ptr.dp > env_ptr.bp) {
				env_ptr.partial_peak.PEAK.setArea (env_ptr.peak_area_acc + (env_ptr.time_extrem - env_ptr.time) * (env_ptr.dp - env_ptr.bp) / env_ptr.dp_time);
			}
		}
		env_ptr.partial_peak.PEAK.setDuration (env_ptr.time_extrem - env_ptr.partial_peak.PEAK.getFront_time ());
		// Capping the counter after a valley means the rise that opens the next peak is counted
		// from at most 6, not from whatever had built up before.
		if (env_ptr.upslope_counter > 6) {
			env_ptr.upslope_counter = 6;
		}
	}
	// If the signal drops below the stored rear height, the rear point follows it and half of the
	// current net step is taken off the area. Example: peak_area_acc 100, dp - bp = 6 gives area
	// 97.
	if (env_ptr.dv - env_ptr.bv < env_ptr.partial_peak.PEAK.getRear_height ()) {
	/* Need for type 11 */
		env_ptr.partial_peak.PEAK.setRear_height (env_ptr.dv - env_ptr.bv);
		if (env_ptr.action_type != 1) {
			env_ptr.partial_peak.PEAK.setArea (env_ptr.peak_area_acc - (env_ptr.dp - env_ptr.bp) / 2);
		} else {
			if (env_ptr.dp > env_ptr.bp) {
				env_ptr.partial_peak.PEAK.setArea (env_ptr.peak_area_acc - (env_ptr.dp - env_ptr.bp) / 2);
			}
		}
		env_ptr.partial_peak.PEAK.setDuration (env_ptr.peak_time);
	}
	// A rise has lasted STARTUP samples. With drop_valley or split set, the current peak is closed
	// at current_time with code 2 before the state changes.
	if (env_ptr.upslope_counter >= STARTUP) {
	/* Peak detected */
		if (env_ptr.run_parameters.drop_valley || env_ptr.split) {
		/* Peak termination due to convexity detection */
			env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 2);
			merged_peak (env_ptr, env_ptr.current_time);
			env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 2);
		}
		env_ptr.integrator_state = 2;
		// Adding 36 keeps upslope_counter well above STARTUP, so the following samples do not
		// trigger this branch again while downslope_counter starts over at 1.
		env_ptr.upslope_counter += 36; /* speed up search */
		if (maxtest (env_ptr)) {
			store_max (env_ptr);
		} /* corrects height, time, area */
		env_ptr.downslope_counter = 1;
	} else {
		// Without a new rise, a rear shoulder is checked; for action_type 2 a signal at or above
		// baseline hands over to REAR_SLOPE.
		rear_shoulder_check (env_ptr);
		if (env_ptr.action_type == 2 && env_ptr.dv - env_ptr.bv >= 0) {
			env_ptr.integrator_state = REAR_SLOPE;
		}
	}
	
	return;
} /* downslope_process */

/// <summary>
/// Writes a type 4 non-peak record at the last inflection. shoulder is evaluated first in the
/// &amp;&amp; chain, so its run counters update on every call even when rflag bit 0 is clear or the
/// height check fails.
/// </summary>
void front_shoulder_check (ManVarRecord env_ptr) {
	if (shoulder (env_ptr) && SET_IN (0, env_ptr.run_parameters.rflag) && height_check (env_ptr, env_ptr.infl_height)) {
	/* The third derivative changes sign, so record the inflection point.
	   Check boundaries. */
		env_ptr.non_peak.peak_type = 4; /* Front shoulder */
		env_ptr.non_peak.FRSH.setTime (env_ptr.infl_time);
		env_ptr.non_peak.FRSH.setHeight (env_ptr.infl_height);
		write_non_peak (env_ptr);
	}
	return;
} /* front_shoulder_check */

/// <summary>
/// Same as the front check but writes type 5 and is also suppressed while peak_extension_time is
/// set; shoulder still runs and updates its counters each call.
/// </summary>
void rear_shoulder_check (ManVarRecord env_ptr) {
	if (shoulder (env_ptr) && SET_IN (0, env_ptr.run_parameters.rflag) &&
	!env_ptr.integ_status.peak_extension_time && height_check (env_ptr, env_ptr.infl_height)) {
	/* Shoulder needs to store the inflection point. */
		env_ptr.non_peak.peak_type = 5; /* Rear shoulder */
		env_ptr.non_peak.RRSH.setTime (env_ptr.infl_time);
		env_ptr.non_peak.RRSH.setHeight (env_ptr.infl_height);
		write_non_peak (env_ptr);
	}
	return;
} /* rear_shoulder_check */

/// <summary>
/// Counts runs of same-sign curvature. m = trunc(peak_width / 4), e.g. peak_width 10 gives m = 2. A
/// run counts toward shoulder_count once, when its counter first exceeds m; the guards stop further
/// increments, and a sample of the other sign restarts the opposite counter.
/// </summary>
private static bool shoulder (ManVarRecord env_ptr) {
	int m = TRUNC (env_ptr.run_parameters.peak_width / 4.0);
	if (env_ptr.integ_status.positive_curvature && env_ptr.pos_curv <= m) {
		env_ptr.pos_curv++;
		if (env_ptr.pos_curv > m) {
			env_ptr.shoulder_count++;
		}
		env_ptr.neg_curv = 0;
	}
	// When both curvature flags are set on one call, the positive branch runs first and this
	// branch then clears pos_curv, so the negative run wins.
	if (env_ptr.negative_curvature && env_ptr.neg_curv <= m) {
		env_ptr.pos_curv = 0;
		env_ptr.neg_curv++;
		if (env_ptr.neg_curv > m) {
			env_ptr.shoulder_count++;
		}
	}
	bool n;
	// On the third counted run it reports a shoulder and drops the count to 1, so two more
	// completed runs are needed for the next report.
	if (env_ptr.shoulder_count >= 3) {
	/* We think we are seeing a shoulder, remove last shoulder count */
		env_ptr.shoulder_count -= 2;
		n = true;
		env_ptr.integ_status.shoulder_detect = true;
		env_ptr.shoulder_found = true;
	} else n = false;
	return n;
} /* shoulder */


/*  Make sure that peak is above the neighborhood of zero; peak cannot be made
    on inflection height alone */
private static bool height_check (ManVarRecord env_ptr, double height) {
	// The height must be positive unless a negative peak is being built, and its magnitude must
	// exceed (threshold - 1) * 8 + 1. Example: threshold 3 gives a limit of 17, so 17 fails and
	// 17.5 passes.
	return  (height > 0 || env_ptr.integ_status.negative_peak) &&
		Math.Abs (height) > (env_ptr.run_parameters.threshold - 1) * 8 + 1;
} /* height_check */


/// <summary>
/// Writes the current partial peak and re-seeds it as the next peak starting at the split point.
/// Front time, front height, peak_time and peak_area_acc are all moved past what was written. A
/// peak narrower than dp_time * peak_width is first given a retention time at its midpoint.
/// Example: front 10, duration 2, dp_time 0.5, peak_width 5 gives 2 &lt; 2.5, so the retention time
/// becomes 11.
/// </summary>
void merged_peak (ManVarRecord env_ptr, double splittime) {
/* Spliting part of merged peaks */
	if (env_ptr.partial_peak.PEAK.getDuration () < env_ptr.dp_time * env_ptr.run_parameters.peak_width) {
	/* Fixing narrow peaks */
		env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.partial_peak.PEAK.getFront_time () +  env_ptr.partial_peak.PEAK.getDuration () /2.0);
	}
	write_peak(env_ptr);
	env_ptr.peak_time -= env_ptr.partial_peak.PEAK.getDuration ();
	// For action_type 1, a signal under the baseline restarts the area accumulator at zero instead
	// of carrying over the remainder.
	if (env_ptr.dv < env_ptr.bv && env_ptr.action_type == 1) {
		env_ptr.peak_area_acc = 0;
	} else {
		env_ptr.peak_area_acc -= env_ptr.partial_peak.PEAK.getArea ();
	}
	env_ptr.partial_peak.PEAK.setFront_time (env_ptr.partial_peak.PEAK.getFront_time () + env_ptr.partial_peak.PEAK.getDuration ());
	env_ptr.partial_peak.PEAK.setFront_height (env_ptr.partial_peak.PEAK.getRear_height ());
	// The new height is the net signal interpolated linearly at splittime between this step and
	// the next. Example: dv - bv = 4, dv1 - bv1 = 8, splittime - time = 0.25, dp_time 1 gives 5.
	env_ptr.partial_peak.PEAK.setHeight ((env_ptr.dv - env_ptr.bv) + (splittime - env_ptr.time) / env_ptr.dp_time *
							(env_ptr.dv1 - env_ptr.dv - env_ptr.bv1 + env_ptr.bv));
	env_ptr.partial_peak.PEAK.setRetention_time (splittime);
	shoulder_reset (env_ptr);
	env_ptr.cluster = true;
	env_ptr.shoulder_found = false;
	// Clearing drop_valley stops the same valley from splitting the next peak again.
	env_ptr.run_parameters.drop_valley = false;
	return;
}


/// <summary>
/// Takes only the first front inflection: both stored areas must still be zero, and callers zero
/// the front fields when a higher apex appears so the search starts again.
/// </summary>
private static void front_inflection (ManVarRecord env_ptr) {
	if (env_ptr.run_parameters.extended_peaks && env_ptr.inflection &&
	env_ptr.extended_peak.EXT.getFront_area_after_infl () == 0 && env_ptr.extended_peak.EXT.getRear_area_bfore_infl () == 0) {
		env_ptr.extended_peak.EXT.setFront_area_bfore_infl (env_ptr.infl_area);
		env_ptr.extended_peak.EXT.setFront_inflxion_height (env_ptr.infl_height);
		env_ptr.extended_peak.EXT.setFront_inflxion_time (env_ptr.infl_time);
	}
	return;
}


/// <summary>
/// Stores the rear area before the inflection as infl_area minus both front areas, only while the
/// stored value is still zero.
/// </summary>
private static void rear_inflection (ManVarRecord env_ptr) {
	if (env_ptr.run_parameters.extended_peaks && env_ptr.inflection && env_ptr.extended_peak.EXT.getRear_area_bfore_infl () == 0) {
		env_ptr.extended_peak.EXT.setRear_area_bfore_infl (env_ptr.infl_area - env_ptr.extended_peak.EXT.getFront_area_bfore_infl () - env_ptr.extended_peak.EXT.getFront_area_after_infl ());
		env_ptr.extended_peak.EXT.setRear_inflxion_height (env_ptr.infl_height);
		env_ptr.extended_peak.EXT.setRear_inflxion_time (env_ptr.infl_time);
	}
	return;
}


/// <summary>
/// Uses height_extrem when it is not negative. Otherwise it falls back to the current net height,
/// clamped to at most 0. Example: height_extrem -2 with dv - bv = 3 gives 0; with dv - bv = -1 it
/// gives -1.
/// </summary>
private static double adjusted_height (ManVarRecord env_ptr) {
	if (env_ptr.height_extrem >= 0) {
		return env_ptr.height_extrem;
	}
	double x = env_ptr.dv - env_ptr.bv;
	if (x > 0) {
		return 0;
	}
	return x;
} /* adjusted_height */

/// <summary>
/// Front of a tangent-mode peak. Unlike the other drop handlers, this one splits at current_time
/// rather than the event time and does not return, so the max and inflection checks still run on
/// this sample.
/// </summary>
void up_on_solv_down_process (ManVarRecord env_ptr) {
	if (env_ptr.run_parameters.drop) {
	/* When drop detect or drop at the end */
		env_ptr.run_parameters.drop = false;
		storetop (env_ptr);
		env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 4);
		merged_tangent (env_ptr, env_ptr.current_time);
		env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 4);
	}
	if (maxtest (env_ptr)) {
	/* Find local max point. */
		store_max (env_ptr);
	}
	front_inflection (env_ptr);
	front_shoulder_check (env_ptr);
	if (env_ptr.dv - env_ptr.bv > env_ptr.partial_peak.PEAK.getHeight ()) {
	/* Higher than peak center, needed for front paraboloid */
		env_ptr.partial_peak.PEAK.setHeight (env_ptr.dv - env_ptr.bv);
		env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.current_time);
		env_ptr.extended_peak.EXT.setFront_area_bfore_infl (0);
		env_ptr.extended_peak.EXT.setFront_inflxion_height (0);
		env_ptr.extended_peak.EXT.setFront_inflxion_time (0);
	}
	// When the fall has lasted STARTUP samples it moves to state 7; the upslope count is added to
	// downslope_counter so it stays past STARTUP, and upslope_counter restarts at 1.
	if (env_ptr.downslope_counter >= STARTUP) {
	/* End of peak detected */
		env_ptr.integrator_state = 7;
		env_ptr.downslope_counter += env_ptr.upslope_counter; /* speed up search */
		shoulder_reset (env_ptr);
		env_ptr.upslope_counter = 1;
	}
	return;
} /* up_on_solv_down_process */

/// <summary>
/// Tangent counterpart of merged_peak. It sets state 6 and the peak type (18 for action_type 3, 19
/// otherwise) before writing, and it always subtracts the written area from the accumulator, with
/// no action_type 1 reset.
/// </summary>
void merged_tangent (ManVarRecord env_ptr, double splittime) {
	env_ptr.integrator_state = 6;
	env_ptr.shoulder_found = false;
	shoulder_reset (env_ptr);
	env_ptr.downslope_counter = 1;
	if (env_ptr.action_type == 3) {
		env_ptr.partial_peak.peak_type = 18;
	} else {
		env_ptr.partial_peak.peak_type = 19;
	}
	if (env_ptr.partial_peak.PEAK.getDuration () < env_ptr.dp_time * env_ptr.run_parameters.peak_width) {
	/* Fixing narrow peaks */
		env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.partial_peak.PEAK.getFront_time () + env_ptr.partial_peak.PEAK.getDuration () /2.0);
	}
	write_peak (env_ptr);
	env_ptr.cluster = true;
	// upslope_counter gets 36 added while downslope_counter was set to 1 above, so the following
	// samples count as rising.
	env_ptr.upslope_counter += 36; /* speed up search */
	env_ptr.peak_area_acc -= env_ptr.partial_peak.PEAK.getArea ();
	env_ptr.partial_peak.PEAK.setFront_time (env_ptr.partial_peak.PEAK.getFront_time () + env_ptr.partial_peak.PEAK.getDuration ());
	env_ptr.peak_time -= env_ptr.partial_peak.PEAK.getDuration ();
	env_ptr.partial_peak.PEAK.setFront_height (env_ptr.partial_peak.PEAK.getRear_height ());
	env_ptr.partial_peak.PEAK.setHeight ((env_ptr.dv - env_ptr.bv) + (splittime - env_ptr.time) /
							env_ptr.dp_time * (env_ptr.dv1 - env_ptr.dv - env_ptr.bv1 + env_ptr.bv));
	env_ptr.partial_peak.PEAK.setRetention_time (splittime);
	env_ptr.run_parameters.drop_valley = false;
	return;
}

/// <summary>
/// waiting_time drops by one on every call, so the wait set by down_on_solv_down_process runs out
/// after that many samples unless a branch below leaves this state first.
/// </summary>
void tangent_waiting_process (ManVarRecord env_ptr) {
	env_ptr.waiting_time--;
	if (env_ptr.run_parameters.drop) {
	/* When drop detect or drop at the end */
		env_ptr.run_parameters.drop = false;
		interpolate_height_area (env_ptr, env_ptr.event_.time);
		env_ptr.partial_peak.PEAK.setDuration (env_ptr.event_.time - env_ptr.partial_peak.PEAK.getFront_time ());
		env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 4);
		merged_tangent (env_ptr, env_ptr.event_.time);
		env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 4);
		return;
	}
	// Compares the slope from the pivot to the stored rear point, plus bl_slope, with the slope
	// from the pivot to the current sample. Example: pivot at 0, rear at time 10 height 5 gives
	// 0.5; current time 12, net 4 gives 0.33; since 0.5 > 0.33, the rear point moves to the
	// current sample and the state becomes 7.
	if (env_ptr.partial_peak.PEAK.getDuration () > 0 &&
	env_ptr.current_time - env_ptr.partial_peak.PEAK.getFront_time () - env_ptr.partial_peak.PEAK.getDuration () > 0 &&
	env_ptr.partial_peak.PEAK.getRear_height () /
	(env_ptr.partial_peak.PEAK.getFront_time () + env_ptr.partial_peak.PEAK.getDuration () - env_ptr.pivot_time) +
	env_ptr.bl_slope >
	(env_ptr.dv - env_ptr.bv) / (env_ptr.current_time - env_ptr.pivot_time)) {
		env_ptr.partial_peak.PEAK.setArea (env_ptr.peak_area_acc);
		env_ptr.partial_peak.PEAK.setDuration (env_ptr.current_time - env_ptr.partial_peak.PEAK.getFront_time ());
		env_ptr.partial_peak.PEAK.setRear_height (env_ptr.dv - env_ptr.bv);
		env_ptr.integrator_state = 7;
	}
	// The wait is over (timer or downslope_counter used up) and the sample did not just switch to
	// state 7.
	if ((env_ptr.waiting_time <= 0 || env_ptr.downslope_counter <= 0) && env_ptr.integrator_state != 7) {
	/* Not a negitive going so far */
		env_ptr.shoulder_found = false;
		shoulder_reset (env_ptr);
		// A rise or a rear point above baseline means another peak is merged on, so it splits with
		// code 2. Otherwise the tangent peak ends with code 0 and a fresh baseline starts at the
		// current value.
		if (env_ptr.upslope_counter > 0 || env_ptr.partial_peak.PEAK.getRear_height () > 0) {
		/* Start of merged peak */
		/* OR rear slope above baseline, this to identify negative peaks */
			env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 2);
			merged_tangent (env_ptr, env_ptr.current_time);
			env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 2);
		} else {
			env_ptr.integrator_state = 1;
			env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 0);
			if (env_ptr.action_type == 3) {
				env_ptr.partial_peak.peak_type = 18;
			} else {
				env_ptr.partial_peak.peak_type = 19;
			}
			store_to_baseline (env_ptr);
			env_ptr.bv = env_ptr.dv;
			if (env_ptr.endtime <= env_ptr.current_time) {
				env_ptr.bl_slope = 0;
			} else {
				// The new baseline slopes toward endbl at endtime, e.g. endbl 20, dv 10, endtime
				// 30, current 25 gives slope 2; at or past endtime it is flat.
				env_ptr.bl_slope = (env_ptr.endbl - env_ptr.dv) / (env_ptr.endtime - env_ptr.current_time);
			}
			reset_baseline (env_ptr);
			/* Baseline init. Otherwise peak search is in regular baseline mode. */
			env_ptr.bv1 = env_ptr.bv + env_ptr.bl_slope * env_ptr.dp_time;
			env_ptr.bvn1 = env_ptr.bv - env_ptr.bl_slope * env_ptr.dp_time;
			if (env_ptr.integrated_data) {
				env_ptr.bp1 = (env_ptr.bv + env_ptr.bv1) * 0.5 * env_ptr.bunchvalue;
				env_ptr.bp = (env_ptr.bvn1 + env_ptr.bv) * 0.5 * env_ptr.bunchvalue;
			} else {
				env_ptr.bp1 = (env_ptr.bv + env_ptr.bv1) * 0.5 * env_ptr.dp_time;
				env_ptr.bp = (env_ptr.bvn1 + env_ptr.bv) * 0.5 * (env_ptr.time - env_ptr.timeold);
			}
			// Estimates the previous baseline step area by linear extrapolation, e.g. bp 4, bp1 5
			// gives bn1 3.
			env_ptr.bn1 = 2 * env_ptr.bp - env_ptr.bp1;
			/* calculate estimate of previous area */
			env_ptr.cluster = false;
		}
		if (maxtest (env_ptr)) {
			store_max (env_ptr);
		} /* corrects height, time, area */
	} else if (env_ptr.upslope_counter > STARTUP) {
	/* Still waiting or negative going, so if in upslope we have a merged peak */
		env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 2);
		merged_tangent (env_ptr, env_ptr.current_time);
		env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 2);
	}
} /* tangent_waiting_process */

/// <summary>
/// Rear of a tangent-mode peak. Rear inflection and shoulder are checked before the drop test, so
/// they are recorded even on a drop sample; the drop itself splits at the event time and returns.
/// </summary>
void down_on_solv_down_process (ManVarRecord env_ptr) {
	rear_inflection (env_ptr);
	rear_shoulder_check (env_ptr);
	if (env_ptr.run_parameters.drop) {
	/* When drop detect or drop at the end */
		env_ptr.run_parameters.drop = false;
		interpolate_height_area (env_ptr, env_ptr.event_.time);
		env_ptr.partial_peak.PEAK.setDuration (env_ptr.event_.time - env_ptr.partial_peak.PEAK.getFront_time ());
		env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 4);
		merged_tangent (env_ptr, env_ptr.event_.time);
		env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 4);
		return;
	}
	if (env_ptr.dv - env_ptr.bv > env_ptr.partial_peak.PEAK.getHeight ()) {
	/* Higher than peak center, needed for rear paraboloid */
		env_ptr.partial_peak.PEAK.setHeight (env_ptr.dv - env_ptr.bv);
		env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.current_time);
		env_ptr.extended_peak.EXT.setRear_area_bfore_infl (0);
		env_ptr.extended_peak.EXT.setRear_inflxion_height (0);
		env_ptr.extended_peak.EXT.setRear_inflxion_time (0);
	}
	// At a local minimum the rear end moves to the extremum. Convexity flags then start the
	// tangent wait: state 8 with waiting_time set to peak_width samples.
	if (mintest (env_ptr)) {
	/* Look for local min, for rear paraboloid */
		parabola (env_ptr);
		if (env_ptr.action_type != 1) {
			env_ptr.partial_peak.PEAK.setArea (env_ptr.peak_area_acc + (env_ptr.time_extrem - env_ptr.time) * (env_ptr.dp - env_ptr.bp) / env_ptr.dp_time);
		} else {
			if (env_ptr.dp > env_ptr.bp) {
				env_ptr.partial_peak.PEAK.setArea (env_ptr.peak_area_acc + (env_ptr.time_extrem - env_ptr.time) * (env_ptr.dp - env_ptr.bp) / env_ptr.dp_time);
			}
		}
		env_ptr.partial_peak.PEAK.setDuration (env_ptr.time_extrem - env_ptr.partial_peak.PEAK.getFront_time ());
		env_ptr.partial_peak.PEAK.setRear_height (adjusted_height (env_ptr));
		if (env_ptr.run_parameters.drop_valley || env_ptr.split) {
		/* Peak termination due to convexity detection */
			env_ptr.integrator_state = 8;
			env_ptr.waiting_time = env_ptr.run_parameters.peak_width;
		}
	} else {
		// Without a minimum, the wait starts when the next step's change, scaled by the steps
		// elapsed since the pivot, exceeds the rise from pivot_height, or when downslope_counter
		// is used up; the rear end is then set at the current sample.
		if ((env_ptr.dv1 - env_ptr.dv) * (env_ptr.current_time - env_ptr.pivot_time) /
		env_ptr.dp_time > env_ptr.dv - env_ptr.pivot_height ||
		env_ptr.downslope_counter <= 0) {
		/* wait for slope below baseline */
			if (env_ptr.run_parameters.drop_valley || env_ptr.split) {
			/* Peak termination due to convexity detection */
				env_ptr.integrator_state = 8;
				env_ptr.waiting_time = env_ptr.run_parameters.peak_width;
				env_ptr.partial_peak.PEAK.setArea (env_ptr.peak_area_acc);
				env_ptr.partial_peak.PEAK.setDuration (env_ptr.current_time - env_ptr.partial_peak.PEAK.getFront_time ());
				env_ptr.partial_peak.PEAK.setRear_height (env_ptr.dv - env_ptr.bv);
			} /* if drop_valley */
		}
	} /* for rear paraboloid */
} /* down_on_solv_down_process */

/// <summary>
/// Front slope for both peak signs; negative_peak mirrors every comparison. A drop is written as
/// type 11 at the event time and processing continues on the re-seeded peak.
/// </summary>
void front_slope_process (ManVarRecord env_ptr) {
	if (env_ptr.run_parameters.drop) {
	/* When drop detect or drop at the end */
		env_ptr.run_parameters.drop = false;
		storetop (env_ptr);
		env_ptr.partial_peak.peak_type = 11;
		env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 4);
		merged_peak (env_ptr, env_ptr.event_.time);
		env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 4);
	}
	if ((maxtest (env_ptr) && !env_ptr.integ_status.negative_peak) ||
		(mintest (env_ptr) && env_ptr.integ_status.negative_peak)) {
		parabola (env_ptr);
		// The fitted extremum replaces the stored apex if it lies further in the peak's direction.
		// A stored height of exactly 0.0 accepts it whatever the sign.
		if (env_ptr.height_extrem > env_ptr.partial_peak.PEAK.getHeight () && !env_ptr.integ_status.negative_peak || (env_ptr.height_extrem < env_ptr.partial_peak.PEAK.getHeight () && env_ptr.integ_status.negative_peak || env_ptr.partial_peak.PEAK.getHeight () == 0.0)) {
			env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.real_time_extrem);
			SEND_EXTREM (env_ptr.real_time_extrem);
			env_ptr.partial_peak.PEAK.setHeight (env_ptr.height_extrem);
			shoulder_reset (env_ptr);
			ext_max_store (env_ptr);  /* Corrects height */
		}
	}
	front_inflection (env_ptr);
	front_shoulder_check (env_ptr);
	if (!env_ptr.integ_status.negative_peak) {
	/* Store height and time of local max and its inflection */
		if (env_ptr.dv - env_ptr.bv > env_ptr.partial_peak.PEAK.getHeight ()) {
			env_ptr.partial_peak.PEAK.setHeight (env_ptr.dv - env_ptr.bv);
			env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.current_time);
			env_ptr.extended_peak.EXT.setFront_area_bfore_infl (0);
			env_ptr.extended_peak.EXT.setFront_inflxion_height (0);
			env_ptr.extended_peak.EXT.setFront_inflxion_time (0);
		}
	} else {
		if (env_ptr.dv - env_ptr.bv < env_ptr.partial_peak.PEAK.getHeight ()) {
			env_ptr.partial_peak.PEAK.setHeight (env_ptr.dv - env_ptr.bv);
			env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.current_time);
			env_ptr.extended_peak.EXT.setFront_area_bfore_infl (0);
			env_ptr.extended_peak.EXT.setFront_inflxion_height (0);
			env_ptr.extended_peak.EXT.setFront_inflxion_time (0);
		}
	}
	// For a positive peak with action_type other than 2, the state is set to 2 on each call; the
	// end-of-peak check below can still override it with REAR_SLOPE.
	if (env_ptr.action_type != 2 && !env_ptr.integ_status.negative_peak) {
	/* When action_type = 2, no switch to up_on_solv_down */
		env_ptr.integrator_state = 2;
	}
	// The end of the front is the opposite counter reaching STARTUP: upslope for a negative peak,
	// downslope for a positive one. That counter keeps the other's count added, and the other
	// restarts at 1.
	if (env_ptr.integ_status.negative_peak) {
		if (env_ptr.upslope_counter >= STARTUP) {
		/* End of negative peak detected */
			env_ptr.upslope_counter += env_ptr.downslope_counter; /* Speed up search */
			env_ptr.downslope_counter = 1;
			env_ptr.partial_peak.peak_type = 11;
			env_ptr.integrator_state = REAR_SLOPE;
		}
	} else {
		if (env_ptr.downslope_counter >= STARTUP) {
		/* End of peak detected */
			env_ptr.downslope_counter += env_ptr.upslope_counter; /* Speed up search */
			env_ptr.upslope_counter = 1;
			env_ptr.partial_peak.peak_type = 11;
			env_ptr.integrator_state = REAR_SLOPE;
		}
	}
	return;
} /* front_slope_process */

/// <summary>
/// On a drop it writes type 11 at the event time, then returns to FRONT_SLOPE with both counters
/// zeroed.
/// </summary>
void rear_slope_process (ManVarRecord env_ptr) {
	/* waiting for down, no lower counter because inflections are stored, peaks are not yet dropped */
	if (env_ptr.run_parameters.drop) {
	/* When drop detect or drop at the end */
		env_ptr.run_parameters.drop = false;
		env_ptr.partial_peak.peak_type = 11;
		interpolate_height_area (env_ptr, env_ptr.event_.time);
		env_ptr.partial_peak.PEAK.setDuration (env_ptr.event_.time - env_ptr.partial_peak.PEAK.getFront_time ());
		env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 4);
		merged_peak (env_ptr, env_ptr.event_.time);
		env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 4);
		env_ptr.integrator_state = FRONT_SLOPE;
		env_ptr.upslope_counter = 0;
		env_ptr.downslope_counter = 0;
		return;
	}
	rear_inflection (env_ptr);
	// The rear extremum is a minimum for positive peaks and a maximum for negative ones. It fixes
	// area, duration and rear height, and caps the counter of the coming rise at 6.
	if ((maxtest (env_ptr) && env_ptr.integ_status.negative_peak) ||
		(mintest (env_ptr) && !env_ptr.integ_status.negative_peak)) {
	/* Look for local min */
		parabola (env_ptr);
		env_ptr.partial_peak.PEAK.setArea (env_ptr.peak_area_acc + (env_ptr.time_extrem - env_ptr.time) * (env_ptr.dp - env_ptr.bp) / env_ptr.dp_time);
		env_ptr.partial_peak.PEAK.setDuration (env_ptr.time_extrem - env_ptr.partial_peak.PEAK.getFront_time ());
		env_ptr.partial_peak.PEAK.setRear_height (env_ptr.height_extrem);
		if (!env_ptr.integ_status.negative_peak) {
			if (env_ptr.upslope_counter > 6) {
				env_ptr.upslope_counter = 6;
			}
		} else {
			if (env_ptr.downslope_counter > 6) {
				env_ptr.downslope_counter = 6;
			}
		}
	} else {
		if (!env_ptr.integ_status.negative_peak) {
			if (env_ptr.dv - env_ptr.bv > env_ptr.partial_peak.PEAK.getHeight ()) {
			/* Look for max peak */
				env_ptr.partial_peak.PEAK.setHeight (env_ptr.dv - env_ptr.bv);
				env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.current_time);
				env_ptr.extended_peak.EXT.setRear_area_bfore_infl (0);
				env_ptr.extended_peak.EXT.setRear_inflxion_height (0);
				env_ptr.extended_peak.EXT.setRear_inflxion_time (0);
			}
		} else {
			if (env_ptr.dv - env_ptr.bv < env_ptr.partial_peak.PEAK.getHeight ()) {
				env_ptr.partial_peak.PEAK.setHeight (env_ptr.dv - env_ptr.bv);
				env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.current_time);
				env_ptr.extended_peak.EXT.setRear_area_bfore_infl (0);
				env_ptr.extended_peak.EXT.setRear_inflxion_height (0);
				env_ptr.extended_peak.EXT.setRear_inflxion_time (0);
			}
		}
	}
	// Crossing the threshold on the opposite side ends the peak and flips the sign. Example:
	// threshold 5 and dv - bv = -6 on a positive peak. Area and duration drop the current step,
	// the rear height is 0, and the peak is written with code 1.
	if (env_ptr.dv - env_ptr.bv < -1 * env_ptr.run_parameters.threshold && !env_ptr.integ_status.negative_peak ||
		env_ptr.dv - env_ptr.bv > env_ptr.run_parameters.threshold && env_ptr.integ_status.negative_peak) {
	/* End of peak detected */
		env_ptr.partial_peak.PEAK.setArea (env_ptr.peak_area_acc - env_ptr.dp + env_ptr.bp);
		env_ptr.partial_peak.PEAK.setDuration (env_ptr.peak_time - env_ptr.dp_time);
		env_ptr.partial_peak.PEAK.setRear_height (0);
		env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 1);
		merged_peak (env_ptr, env_ptr.current_time);
		env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 1);
		env_ptr.integrator_state = FRONT_SLOPE;
		if ((maxtest (env_ptr) && !env_ptr.integ_status.negative_peak) || (mintest (env_ptr) && env_ptr.integ_status.negative_peak)) {
			store_max (env_ptr);
		} /* corrects area */
		// The flipped sign gets its front counter seeded at 6 and the other at 1, so the new
		// peak's front is already part counted.
		if (env_ptr.integ_status.negative_peak) {
			env_ptr.integ_status.negative_peak = false;
			env_ptr.upslope_counter = 6;
			env_ptr.downslope_counter = 1;
		} else {
			env_ptr.integ_status.negative_peak = true;
			env_ptr.downslope_counter = 6;
			env_ptr.upslope_counter = 1;
		}
	} else {
		// The next peak's rise has lasted STARTUP samples. It optionally splits with code 2,
		// pushes that counter 36 higher, and returns to state 2 or FRONT_SLOPE.
		if ((env_ptr.integ_status.negative_peak && env_ptr.downslope_counter >= STARTUP) || (!env_ptr.integ_status.negative_peak && env_ptr.upslope_counter >= STARTUP)) {
			if (env_ptr.run_parameters.drop_valley || env_ptr.split) {
			/* Split peaks by convexity detection */
				env_ptr.partial_peak.flag_peak = SET_STOP_CODE (env_ptr.partial_peak.flag_peak, 2);
				merged_peak (env_ptr, env_ptr.current_time);
				env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 2);
			}
			if (env_ptr.integ_status.negative_peak) {
				env_ptr.downslope_counter += 36; /* speed up search */
				env_ptr.upslope_counter = 1;
			} else {
				env_ptr.upslope_counter += 36; /* speed up search */
				env_ptr.downslope_counter = 1;
			}
			if ((maxtest (env_ptr) && !env_ptr.integ_status.negative_peak) || (mintest (env_ptr) && env_ptr.integ_status.negative_peak)) {
				store_max (env_ptr);
			} /* corrects height, time, area */
			if (!env_ptr.integ_status.negative_peak && env_ptr.action_type != 2) {
				env_ptr.integrator_state = 2;
			} else
				env_ptr.integrator_state = FRONT_SLOPE;
		} else rear_shoulder_check (env_ptr);
	}
	return;
} /* rear_slope_process */

/// <summary>
/// Writes the opening non-peak record (type OFF) and the baseline record, seeds the partial peak at
/// starttime with start code 5, and chooses the first state from action_type.
/// </summary>
void startup_process (ManVarRecord env_ptr) {
	env_ptr.non_peak.INIT.setTime_offset (env_ptr.starttime);
	env_ptr.baseline_peak.BL.setHeight (env_ptr.startbl);
	env_ptr.baseline_peak.BL.setTime (env_ptr.starttime);
	env_ptr.baseline_peak.BL.setSlope (env_ptr.bl_slope);
	env_ptr.non_peak.BL.setHeight (0);
	env_ptr.non_peak.INIT.setArea_reject_i (env_ptr.parameters.i_area_reject);
	env_ptr.non_peak.peak_type = OFF;
	write_non_peak (env_ptr);	
	write_baseline (env_ptr);
	reset_bl_value (env_ptr, env_ptr.baseline_peak.BL.getHeight ());
	env_ptr.height_at_baseline = env_ptr.baseline_last;
	env_ptr.partial_peak.PEAK.setFront_time (env_ptr.starttime);
	env_ptr.partial_peak.PEAK.setFront_height (env_ptr.dv - env_ptr.bv);
	env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.baseline_last_when);
	env_ptr.partial_peak.PEAK.setHeight (env_ptr.partial_peak.PEAK.getFront_height ());
	env_ptr.partial_peak.flag_peak = SET_START_CODE (env_ptr.partial_peak.flag_peak, 5);
	if (env_ptr.action_type == 2) {
		env_ptr.integrator_state = FRONT_SLOPE;
		// With action_type 2, a start beyond the threshold sets the sign from the net height, e.g.
		// threshold 2 and dv - bv = -3 gives a negative peak. Otherwise the sign comes from the
		// direction of the next step: falling means negative.
		if (Math.Abs (env_ptr.partial_peak.PEAK.getFront_height ()) > env_ptr.run_parameters.threshold) {
			env_ptr.partial_peak.PEAK.setHeight (env_ptr.dv - env_ptr.bv);
			env_ptr.partial_peak.PEAK.setRetention_time (env_ptr.current_time);
			if ((env_ptr.dv - env_ptr.bv) > 0) {
				env_ptr.integ_status.negative_peak = false;
			} else {
				env_ptr.integ_status.negative_peak = true;
			}
		} else {
			if ((env_ptr.dv1 - env_ptr.dv) < 0) {
				env_ptr.integ_status.negative_peak = true;
			} else {
				env_ptr.integ_status.negative_peak = false;
			}
		}
	} else if (env_ptr.action_type == 3 || env_ptr.action_type == 4) {
		// action_type 3 or 4 starts in state 6 with the tangent pivot at the start point.
		env_ptr.integrator_state = 6;
		env_ptr.pivot_time = env_ptr.starttime;
		env_ptr.pivot_height = env_ptr.startbl;
	} else {
		env_ptr.integrator_state = 2;
	}
	return;
} /* startup_process */
}
}
