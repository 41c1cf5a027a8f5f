/*
 * Finds peaks in a chromatogram and measures their area and height. It steps a state-machine
 * integrator along an evenly resampled copy of the signal, then can re-derive each peak's baseline
 * from a smoothed copy. Integrate clones the points, writes the shared Parameters and calls
 * IntegrateChromatogram, which runs gen_integrate once per tick between gen_initialize and
 * gen_terminate; gen_baseline_allocator and ExtractPkInfo then read the peaks back. With baseline
 * following on, peak spans are bridged by straight lines and Smooth, ForceBelowSignalLine and
 * ForceTowardsNoise alternate to fit a baseline, from which area and height are recomputed against
 * the original points. Parameters, the event index and the cardinal-point list are instance state
 * that each run overwrites or resets.
 */
namespace BrilaTro.Integrator
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public partial class Integrator
    {
        /// <summary>
        /// Scale from signal X values to the integer ticks used by IntegrateChromatogram; with
        /// SEC_TO_MILLISEC the ticks are handled as milliseconds, 60000 per X unit.
        /// </summary>
        private const double dTimeResolutionInMinutes = 60000d;

        /// <summary>
        /// Integration settings written by Integrate and by the set_ helpers; they stay on the
        /// instance between runs.
        /// </summary>
        protected readonly GetAndSet Parameters;
        /// <summary>
        /// Position in the timed-event sequence; init_read_timed_event sets it back to 0 at the
        /// start of every chromatogram.
        /// </summary>
        private int CurrentEventIndex = 0;
        /// <summary>
        /// Both set by init_cp_data on each run: the size from gen_sizeof_cp, which returns 0, and
        /// the next record number to 1.
        /// </summary>
        private int SCpRecSize = 0;
        private int SNextCardPtRec = 0;
        /// <summary>
        /// Cardinal-point records; init_cp_data clears it at the start of every run.
        /// </summary>
        private readonly ArrayList CardinalPointFile;
        protected readonly List<TimedEvent> TimedEventList;

        /// <summary>
        /// Bit positions, not masks, for peak flag sets; pass them to SET_ON, e.g. SET_ON(0, over)
        /// gives 2048.
        /// </summary>
        private const int NULL_SET = 0;
        private const int distorted = 8;
        private const int aborted = 9;
        private const int under = 10;
        private const int over = 11;

        /// <summary>
        /// Integrator state codes that gen_integrate dispatches on; they share some numbers with
        /// the bit positions above, but the two are never mixed in the same field.
        /// </summary>
        private const int BASELINE = 1;
        private const int UPSLOPE = 2;
        private const int DOWNSLOPE = 3;
        private const int SOLVENT_UPSLOPE = 4;
        private const int SOLVENT_DOWNSLOPE = 5;
        private const int UP_ON_SOLV_DOWN = 6;
        private const int DOWN_ON_SOLV_DOWN = 7;
        private const int TANGENT_WAITING = 8;
        private const int AREAS = 9;
        private const int SLICES = 10;
        private const int SLICES_END = 11;
        private const int FRONT_SLOPE = 12;
        private const int REAR_SLOPE = 13;
        private const int OFF = 14;
        private const int STARTUP = 15;
        private const double MINUS_FULL_SCALE = -1e+38;
        /// <summary>
        /// Factor applied to recomputed peak areas in Integrate.
        /// </summary>
        private const double TIME_UNIT = 60;
        private const double SEC_TO_MILLISEC = 1000;

        private const int DELETEPEAK = 101;
        private const int DELETEPEAKS = 102;
        private const int DROP = 103;
        private const int DROPVALLEY = 104;
        private const int KEEP = 105;
        private const int OFFSET = 106;
        private const int OFFSETABS = 107;
        private const int UNDO = 108;
        private const int SEMIAUTO = 109;
        private const int RENAME = 110;


        /// <summary>
        /// Returns the peaks between beginTime and endTime. Only areaReject filters the result;
        /// with enableFollowBaseline the baseline under each peak is refitted using the last five
        /// parameters. negativeWeight sets how hard the fitted baseline is pushed under peak
        /// chords, noiseWeight how hard it is pulled back to the raw signal outside peaks,
        /// filterWidth and gaussianShape the smoothing kernel, and filterCycles the total number of
        /// smoothing passes, of which at least one is done.
        /// </summary>
        public List<PeakValues> Integrate(
              ChromatogramPoints orgPoints, int threshold, double peakWidth, double areaReject
            , double beginTime, double endTime, bool enableFollowBaseline, bool enableMergeAdjacentPeak
            , double mergeAdjacentPeakValleyPercent

            , double negativeWeight, double noiseWeight, int gaussianShape, int filterWidth, int filterCycles
        )
        {
            var ch = GetTimeResolutionInMinutes();

            // Integration and baseline fitting change this clone; orgPoints is read later for the
            // recomputed areas and as the pull target in ForceTowardsNoise.
            var points = (ChromatogramPoints)orgPoints.Clone();
            var signal = new Signal
            {
                X = points.Xs,
                Y = points.Ys,
                XMin = points.MinMax.X1,
                XMax = points.MinMax.X2,
                YMin = points.MinMax.Y1,
                YMax = points.MinMax.Y2
            };

            var start = beginTime;
            var stop = endTime;

            // With baseline following, the window is widened by 10 on each side so peaks just
            // outside it still shape the fitted baseline; the final filters cut back to the
            // requested window.
            if (enableFollowBaseline)
            {
                start = beginTime - 10;
                stop = endTime + 10;

            }
            else
            {
                // Only an effectively unbounded start or stop, e.g. negative infinity, is replaced
                // here; Math.Max then gives the first X of the data.
                if (start < -1e300)
                {
                    start = Math.Max(start, points.MinMax.X1);
                }
                if (stop > 1e300)
                {
                    stop = Math.Min(stop, points.MinMax.X2);
                }
            }

            // IntegrateChromatogram sets both again, to 1e300, before it initializes the
            // integrator.
            set_solvent_slope(Int32.MaxValue);
            set_split_solvent_v(Int32.MaxValue);


            Parameters.detect_threshold = threshold;
            Parameters.exp_pk_width = peakWidth;
            Parameters.area_reject = areaReject;
            Parameters.distorted = 1e-3;


            // Fills the integrator state that gen_baseline_allocator reads back on the next line.
            IntegrateChromatogram(start / ch, stop / ch, signal);

            var peaklist = new System.Collections.ArrayList();
            gen_baseline_allocator(peaklist);

            var peaks = new List<Peak>();
            ExtractPkInfo(peaklist, peaks);

            var ret = new List<PeakValues>();
            foreach (var it in peaks)
            {
                // BeginY and EndY come from the clone before any baseline fitting has changed it;
                // they later act as chord endpoints in RemovePeaksFromSignal and
                // ForceBelowSignalLine.
                var a = new PeakValues
                {
                    Rt = it.CenterX,
                    Area = it.Area,
                    Height = it.Height,

                    Width = it.Width,
                    BeginX = it.StartX,
                    EndX = it.EndX,
                    BeginY = points.InterpolatedY(it.StartX),
                    EndY = points.InterpolatedY(it.EndX),
                    BeginBl = it.StartIntY,
                    EndBl = it.EndIntY,
                    Deconvoluted = false
                };

                ret.Add(a);
            }

            // PeakValues must be a reference type, because the loop below assigns members of the
            // foreach variable, so this sorted array holds the same objects as ret and changes
            // made through it show in the returned list.
            var peaksArray = ret.OrderBy(p => p.Rt).ToArray();

            // Without baseline following, the peaks are returned in ExtractPkInfo order rather
            // than sorted, and only the area filter applies.
            if (!enableFollowBaseline)
            {
                ret.RemoveAll(p => p.Area < areaReject);

                return ret;
            }

            {
                // Needs peaksArray in retention-time order, because its first and last entries
                // bound the flattened ends of the signal.
                RemovePeaksFromSignal(points, peaksArray);
            }

            Smooth(points, filterWidth, gaussianShape);

            // The pass above counts as the first, so filterCycles of 1 or less gives one
            // smoothing, and filterCycles 3 gives two more push-and-smooth rounds.
            for (int i = 2; i <= filterCycles; ++i)
            {
                // Pushes the smoothed curve down under the straight line joining each peak's edge
                // values, so the baseline cannot rise into a peak.
                ForceBelowSignalLine(points, peaksArray, negativeWeight);

                // Outside every peak, pulls the curve back toward the raw signal, keeping it near
                // the noise level.
                ForceTowardsNoise(points, orgPoints, peaksArray, noiseWeight);

                // smooth gaussian
                Smooth(points, filterWidth, gaussianShape);

            }

            // Recomputes baseline, area and height for each peak that lies strictly inside the
            // requested window.
            foreach (var pt in peaksArray)
            {
                // Peaks touching or crossing the window keep their first-pass area and height;
                // those crossing it are dropped below, but one starting exactly at beginTime or
                // ending exactly at endTime is kept with its first-pass values.
                if (pt.BeginX <= beginTime || pt.EndX >= endTime) continue;

                pt.BeginBl = points.InterpolatedY(pt.BeginX);
                pt.EndBl = points.InterpolatedY(pt.EndX);

                // The nearest indices are moved inward so that startIdx and endIdx are the
                // outermost samples inside [BeginX, EndX].
                int startIdx = orgPoints.NearestIndexBy(pt.BeginX);
                int endIdx = orgPoints.NearestIndexBy(pt.EndX);

                if (orgPoints.Xs[startIdx] < pt.BeginX) startIdx++;
                if (orgPoints.Xs[endIdx] > pt.EndX) endIdx--;

                double startSigBl = orgPoints.InterpolatedY(pt.BeginX);
                double endSigBl = orgPoints.InterpolatedY(pt.EndX);

                // Trapezoids for the partial segments from BeginX to the first inner sample and
                // from the last inner sample to EndX. Example: samples (0,0),(1,2),(2,0), BeginX
                // 0.5, EndX 1.5 give startIdx = endIdx = 1 and edge values 1, so (0.5*3 + 0.5*3)/2
                // = 1.5; with a zero baseline this times 60 gives an area of 90.
                double area = (
                                  (orgPoints.Xs[startIdx] - pt.BeginX) * (startSigBl + orgPoints.Ys[startIdx]) +
                                  (pt.EndX - orgPoints.Xs[endIdx]) * (endSigBl + orgPoints.Ys[endIdx])
                              ) / 2;

                // Adds the full trapezoids between the inner samples; there are none when startIdx
                // equals endIdx.
                for (int i = startIdx; i < endIdx; ++i)
                {
                    area += (orgPoints.Xs[i + 1] - orgPoints.Xs[i]) * (orgPoints.Ys[i] + orgPoints.Ys[i + 1]) / 2;
                }

                // Height starts from the gap between the original signal and the stored edge value
                // at each end, then becomes the largest rise of any inner sample above the
                // straight baseline from BeginBl to EndBl.
                var height = startSigBl - pt.BeginY;
                height = Math.Max(height, endSigBl - pt.EndY);
                for (int i = startIdx; i <= endIdx; ++i)
                {
                    height = Math.Max(height, orgPoints.Ys[i] - (
                                          pt.BeginBl + (pt.EndBl - pt.BeginBl) / (pt.EndX - pt.BeginX) *
                                          (orgPoints.Xs[i] - pt.BeginX))
                    );
                }

                // Subtracts the trapezoid under the fitted baseline, then converts the net area
                // with TIME_UNIT.
                area -= (pt.EndX - pt.BeginX) * (pt.EndBl + pt.BeginBl) / 2;
                area *= TIME_UNIT;

                {
                    pt.Height = height;
                    pt.Area = area;
                }
            }

            ret.RemoveAll(p => p.Area < areaReject);
            ret.RemoveAll(p => p.BeginX < beginTime);
            ret.RemoveAll(p => p.EndX > endTime);
            return ret;
        }

        /// <summary>
        /// Gaussian smoothing in place. Kernel weights for offsets -filterWidth to filterWidth are
        /// exp(-i^2/(filterWidth*gaussianShape/2)^2); with filterWidth 2 and gaussianShape 2 they
        /// are about 0.37, 0.78, 1, 0.78, 0.37 before normalizing. Each output is the weighted
        /// mean, so the constant 1/sqrt(2*pi) factor cancels.
        /// </summary>
        void Smooth(ChromatogramPoints points, int filterWidth, double gaussianShape)
        {
            var ys = new double[filterWidth * 2 + 1];
            for (var i = -filterWidth; i <= filterWidth; ++i)
            {
                ys[filterWidth + i] = Math.Exp(-Math.Pow(i, 2) / Math.Pow(filterWidth / (2 / gaussianShape), 2)) / Math.Sqrt(2 * Math.PI);
            }

            // Reads come from this copy so each smoothed value uses only unsmoothed neighbours.
            var orgPoints = (ChromatogramPoints)points.Clone();
            for (var i = 0; i < points.Xs.Length; ++i)
            {
                double sd = 0;
                double s = 0;

                for (var j = -filterWidth; j <= filterWidth; ++j)
                {
                    var ind = i + j;
                    // Near the ends the kernel reuses the first or last sample instead of
                    // shrinking.
                    if (ind < 0) ind = 0;
                    if (ind >= points.Xs.Length) ind = points.Xs.Length - 1;
                    var weight = ys[filterWidth + j];
                    s += weight;
                    sd += orgPoints.Ys[ind] * weight;
                }

                // When the weight sum is not positive, for example NaN because filterWidth 0 makes
                // the single weight exp(0/0), the point is left unchanged.
                if (s > 0)
                {
                    points.Ys[i] = sd / s;
                }
            }
        }

        /// <summary>
        /// Moves each sample outside every peak a quarter of noiseWeight of the way back to
        /// orgPoints; with noiseWeight 1, a smoothed 10 over a raw 6 becomes 9. Indexes both point
        /// sets alike, so they must have the same length.
        /// </summary>
        private void ForceTowardsNoise(ChromatogramPoints points, ChromatogramPoints orgPoints, PeakValues[] peaks, double noiseWeight)
        {
            var orgPointsYs = orgPoints.Ys;
            for (int i = 0; i < points.Xs.Length; ++i)
            {
                var tt = points.Xs[i];
                // inPeak includes the bounds, so samples exactly at a peak edge are not pulled.
                if (peaks.Any(p => inPeak(p, tt))) continue;
                var diff = points.Ys[i] - orgPointsYs[i];
                points.Ys[i] -= 1.0 * noiseWeight * diff / 4;
            }
        }

        /// <summary>
        /// Same clipping as ForceBelowSignalLine, but the line joins the fitted baseline values
        /// BeginBl and EndBl rather than the signal edge values.
        /// </summary>
        private void ForceBelowIntegrationLine(ChromatogramPoints points, PeakValues[] peaks, double negativeWeight)
        {
            foreach (var pt in peaks)
            {
                // The two index adjustments keep the loop within [BeginX, EndX].
                int p = points.NearestIndexBy(pt.BeginX);
                int q = points.NearestIndexBy(pt.EndX);

                double tmpTime = points.Xs[p];

                if (tmpTime < pt.BeginX)
                {
                    p++;
                }

                tmpTime = points.Xs[q];

                if (tmpTime > pt.EndX)
                {
                    q--;
                }

                for (int i = p; i <= q; ++i)
                {
                    var h = pt.BeginBl + (pt.EndBl - pt.BeginBl) / (pt.EndX - pt.BeginX) *
                        (points.Xs[i] - pt.BeginX) - points.Ys[i];
                    if (h < 0)
                    {
                        points.Ys[i] += 1.0 * negativeWeight * h;
                    }
                }
            }
        }

        /// <summary>
        /// For samples inside each peak, any excess above the straight line from (BeginX, BeginY)
        /// to (EndX, EndY) is reduced by the fraction negativeWeight. Example: line value 5, sample
        /// 9 and weight 0.5 give h = -4, so the sample becomes 7; weight 1 puts it on the line.
        /// </summary>
        private void ForceBelowSignalLine(ChromatogramPoints points, PeakValues[] peaks, double negativeWeight)
        {
            foreach (var pt in peaks)
            {
                int p = points.NearestIndexBy(pt.BeginX);
                int q = points.NearestIndexBy(pt.EndX);

                double a = points.Xs[p];

                if (a < pt.BeginX)
                {
                    p++;
                }

                a = points.Xs[q];

                if (a > pt.EndX)
                {
                    q--;
                }

                for (int i = p; i <= q; ++i)
                {
                    var h = pt.BeginY + (pt.EndY - pt.BeginY) / (pt.EndX - pt.BeginX) *
                        (points.Xs[i] - pt.BeginX) - points.Ys[i];

                    if (h < 0)
                    {
                        points.Ys[i] += 1.0 * negativeWeight * h;
                    }
                }
            }
        }

        /// <summary>
        /// Bounds are inclusive at both ends.
        /// </summary>
        static bool inPeak(PeakValues p, double x)
        {
            return p.BeginX <= x && x <= p.EndX;
        }

        /// <summary>
        /// Replaces every sample inside a peak with the straight line between that peak's edge
        /// values. With two or more peaks, it also holds the signal flat before the first peak and
        /// after the last one, so the smoothing that follows sees no peak tails at the ends. Needs
        /// peaks sorted by retention time and Xs in ascending order.
        /// </summary>
        static void RemovePeaksFromSignal(ChromatogramPoints points, PeakValues[] peaks)
        {
            foreach (var pt in peaks)
            {
                int p = points.NearestIndexBy(pt.BeginX);
                int q = points.NearestIndexBy(pt.EndX);

                double tmpTime = points.Xs[p];

                if (tmpTime < pt.BeginX)
                {
                    p++;
                }

                tmpTime = points.Xs[q];

                if (tmpTime > pt.EndX)
                {
                    q--;
                }

                for (int i = p; i <= q; ++i)
                {
                    var h = pt.BeginY + (pt.EndY - pt.BeginY) / (pt.EndX - pt.BeginX) *
                        (points.Xs[i] - pt.BeginX) - points.Ys[i];

                    // Adding h sets the sample exactly onto the line.
                    points.Ys[i] += h;
                }
            }

            {
                var first = peaks.FirstOrDefault();
                var last = peaks.LastOrDefault();

                // Both are null when there are no peaks, and the same object when there is one, so
                // flattening needs at least two peaks.
                if (first != last && first != null)
                {
                    int ind;
                    ind = -1;

                    // Scanning from the end, ind becomes the last index before first.BeginX; with
                    // Xs 0..10 and BeginX 3.5, samples 0 to 3 all take the value of sample 3.
                    for (int i = points.Xs.Length - 1; i >= 0; --i)
                    {
                        if (points.Xs[i] < first.BeginX)
                        {
                            if (ind < 0)
                                ind = i;
                            points.Ys[i] = points.Ys[ind];
                        }
                    }

                    ind = -1;
                    // Mirror pass: every sample after last.EndX takes the value of the first
                    // sample past it.
                    for (int i = 0; i < points.Xs.Length; ++i)
                    {
                        if (points.Xs[i] > last.EndX)
                        {
                            if (ind < 0)
                                ind = i;
                            points.Ys[i] = points.Ys[ind];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the shared parameter object and empty lists that Integrate and the integrator
        /// steps use.
        /// </summary>
        public Integrator()
        {
            Parameters = new GetAndSet();
            CardinalPointFile = new ArrayList();
            TimedEventList = new List<TimedEvent>();
        }

        /// <summary>
        /// Resamples the signal onto an even grid of data_rate ticks between start and stop,
        /// feeding each tick to gen_integrate. The value passed is the sum of two interpolated
        /// samples, scaled by cur_scale. Throws when too few samples remain.
        /// </summary>
        private void IntegrateChromatogram(double start, double stop, Signal signal)
        {
            // Overrides any solvent values set by the caller before gen_initialize reads the
            // parameters.
            start = TRUNC(start);
            stop = TRUNC(stop);

            var env = new IntVarRecord();

            var n = 0;

            double prebunch_factor = 1.2;
            set_solvent_slope(1e300);
            set_split_solvent_v(1e300);
            set_data_scale_factor(10);

            int npts = signal.Count;
            // The resampling reads a current sample and the next one, so at least four points are
            // needed.
            if (npts <= 3) throw new Exception("IDS_GENIE_TOO_FEW_POINTS");
            int data_time = (int)(signal.XMin * dTimeResolutionInMinutes);
            // The grid spacing is the run length over 1.2 times the number of samples, at least 50
            // ticks: X from 0 to 10 with 1000 points gives 600000/1200 = 500.
            int data_rate = (int)Math.Round(((int)(signal.XMax * dTimeResolutionInMinutes) - data_time) / (prebunch_factor * npts));
            if (data_rate < 50) data_rate = 50;

            // Sample values at or below maxpnt use integer interpolation, larger ones use doubles;
            // for data_rate 500, maxpnt is 2147483.
            int maxpnt = Int32.MaxValue / (data_rate * 2);
            // Converted to ticks per thousand; 500 gives 2.
            set_data_rate(SEC_TO_MILLISEC / data_rate);
            set_time_offset((double)start / SEC_TO_MILLISEC);
            set_prebunch(1);
            set_area_scale_factor(1);

            // Equals data_rate/200, so 500 gives 2.5.
            var cur_scale = data_rate * 10.0 / 2000;

            int xdat = (int)(signal.X[0] * dTimeResolutionInMinutes);
            if (xdat > start) set_time_offset(xdat / SEC_TO_MILLISEC);
            // Estimates the index of start from the elapsed ticks and the grid spacing; the loops
            // below correct it.
            var lastptindex = (int)Math.Round((start - xdat) / (prebunch_factor * data_rate));

            if (lastptindex < 1)
            {
                lastptindex = 1;
            }
            else
            {
                xdat = (int)(signal.X[lastptindex] * dTimeResolutionInMinutes);

                // Steps back while the estimate is at or past start, not going below index 1.
                while (lastptindex > 1 && xdat >= start)
                {
                    lastptindex--;
                    xdat = (int)(signal.X[lastptindex] * dTimeResolutionInMinutes);
                }
            }

            // Then steps forward to the first sample whose tick reaches start.
            while (xdat < start)
            {
                lastptindex++;
                xdat = (int)(signal.X[lastptindex] * dTimeResolutionInMinutes);
            }

            // The current sample and the one after it must both exist, plus at least one more to
            // read.
            if (npts - lastptindex < 3) throw new Exception("IDS_GENIE_TOO_FEW_POINTS");

            // Samples are rounded to integers before interpolation.
            int firstyval = (int)Math.Round(signal.Y[lastptindex]);
            int nextxval = (int)Math.Round(signal.X[lastptindex + 1] * dTimeResolutionInMinutes);
            int nextyval = (int)Math.Round(signal.Y[lastptindex + 1]);
            int pointephemtime = xdat;
            // The first fed value is twice the first sample, matching the two-sample sum built
            // below.
            double averda = firstyval + firstyval;
            int deltapoints = firstyval;
            int old_pt_ephem_time = pointephemtime;
            // Index of the next sample not yet read.
            int i = lastptindex + 2;

            gen_initialize(env);
            bool goingon = true;

            init_read_timed_event();

            while (goingon)
            {
                n++;
                // Feeds the value computed in the previous iteration; one computed in the
                // iteration that ends the loop is never fed.
                gen_integrate(env, averda * cur_scale);

                pointephemtime += data_rate;

                // Moves the sample pair forward until the new tick lies between xdat and nextxval,
                // and ends the run once the next sample passes stop or the samples run out.
                while (pointephemtime > nextxval && i < npts)
                {
                    xdat = nextxval;
                    firstyval = nextyval;
                    nextxval = (int)Math.Round(signal.X[i] * dTimeResolutionInMinutes);
                    nextyval = (int)Math.Round(signal.Y[i]);
                    i++;

                    if (nextxval > stop)
                    {
                        goingon = false;
                    }

                    if (i >= npts) goingon = false;
                }

                //calculate averaged datapoint
                int delta_ndp = deltapoints;
                // The new value is the interpolated sample at this tick plus either the one at the
                // previous tick or a time-weighted blend. Example: samples at 1000 (10) and 2000
                // (30), ticks at 1000 and 1500 with data_rate 500: deltapoints = 10 + 500*20/1000
                // = 20, firstxndelta = 0, so averda = 10 + 20*500/500 = 30.
                int last_ephempointtime = old_pt_ephem_time;
                old_pt_ephem_time = pointephemtime;
                int xphemdeltax = nextxval - xdat;
                int timefromlast = pointephemtime - xdat;
                int dy = nextyval - firstyval;
                int firstxndelta = xdat - last_ephempointtime;

                if (xphemdeltax != 0)
                {
                    // Large values use double arithmetic so the products of value and tick count
                    // cannot overflow int.
                    if (nextyval > maxpnt || firstyval > maxpnt)
                    {
                        deltapoints = (int)(firstyval + Math.Round((double)timefromlast * (double)dy / xphemdeltax));
                        if (last_ephempointtime > xdat)
                            averda = delta_ndp + deltapoints;
                        else
                            averda = firstyval + ((double)delta_ndp * (double)firstxndelta +
                                                  (double)deltapoints * (double)timefromlast) / data_rate;
                    }
                    else
                    {
                        // Integer arithmetic: both divisions truncate.
                        deltapoints = firstyval + timefromlast * dy / xphemdeltax;
                        // When the previous tick also lies after xdat, both ticks sit in the same
                        // sample interval and the sum is the two interpolated values.
                        if (last_ephempointtime > xdat)
                            averda = delta_ndp + deltapoints;
                        else
                            averda = firstyval + (delta_ndp * firstxndelta + deltapoints * timefromlast) / data_rate;
                    }
                }
                else
                {
                    // Two samples at the same tick cannot be interpolated, so the next value is
                    // used alone, not doubled.
                    averda = nextyval;
                }
            }

            // Writes the closing record with run totals and error flags.
            gen_terminate(env);
        }

        /// <summary>
        /// Integrates each signal over the same range and fills the peak list at the same position
        /// with its peaks. Does nothing when either argument is null or the counts differ. Throws
        /// when a signal's X range misses the range, or when the baseline allocator reports it is
        /// full.
        /// </summary>
        private void IntegrateChromatograms(double start, double stop, Signal[] signals,
            List<List<Peak>> peaklists)
        {
            start = TRUNC(start);
            stop = TRUNC(stop);
            
            int h_bline = 0;

            if (signals == null || peaklists == null ||
                peaklists.Count != signals.Length)
                return;

            for (var k = 0; k < signals.Length; ++k)
            {
                var signal = signals[k];
                var peaklist = peaklists[k];
                var initialStart = signal.XMin;
                var initialStop = signal.XMax;

                var presetStart = (double)start;
                var presetStop = (double)stop;

                // The range must overlap the signal's X range.
                if (initialStop < presetStart || initialStart > presetStop)
                {
                    throw new System.IO.InvalidDataException("Bad integration range");
                }

                set_solvent_slope(Int32.MaxValue);
                set_split_solvent_v(Int32.MaxValue);

                // Here start and stop are multiplied by 60000 into ticks, unlike Integrate, which
                // divides by ch.
                IntegrateChromatogram(presetStart * dTimeResolutionInMinutes, presetStop * dTimeResolutionInMinutes, signal);
                System.Collections.ArrayList bline = new System.Collections.ArrayList();

                // The peak list is cleared and refilled before the full-allocator check, so it
                // already holds peaks when the exception is thrown.
                bool alloc_full = gen_baseline_allocator(bline);
                peaklist.Clear();
                int ret = ExtractPkInfo(bline, peaklist);
                bline = null;
                if (alloc_full)
                    throw new System.IO.InvalidDataException("No room on volume.");

                // Running total of the counts returned by ExtractPkInfo.
                h_bline += ret;
            }

        }

        /// <summary>
        /// The set_ helpers below only store values in the shared Parameters object.
        /// </summary>
        private void set_solvent_slope(double solv_slope)
        {
            Parameters.solvent_slope = solv_slope;
        }
        private void set_split_solvent_v(double solv_v)
        {
            Parameters.split_solvent_v = solv_v;
        }

        private void set_data_scale_factor(double data_scale)
        {
            Parameters.data_scale_factor = data_scale;
        }
        private void set_data_rate(double rate)
        {
            Parameters.data_rate = rate;
        }
        private void set_time_offset(double offset)
        {
            Parameters.time_offset = offset;
        }
        private void set_prebunch(double preb)
        {
            Parameters.prebunch = preb;
        }
        private void set_area_scale_factor(double area_scale)
        {
            Parameters.area_scale_factor = area_scale;
        }

        /// <summary>
        /// Resets env and the cardinal-point store for a new run; the result is always true, since
        /// init_cp_data never fails.
        /// </summary>
        private bool gen_initialize(IntVarRecord env)
        {
            this.initialize(env);

            // Makes the first gen_integrate call fetch a timed event.
            env.ready_for_event = true;
            if (!init_cp_data())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Must run before the first gen_integrate so timed events are read from the first one.
        /// </summary>
        private void init_read_timed_event()
        {
            CurrentEventIndex = 0;
        }

        /// <summary>
        /// Processes one resampled point: checks its range and filters it, then, on calls where
        /// bunchno equals bunchvalue, runs peak detection, applies any due timed event and runs the
        /// handler for the current state.
        /// </summary>
        private void gen_integrate(IntVarRecord env, double point)
        {
            env.point = point;

            test_data_range(env);
            input_filters(env);

            if (env.bunchno == env.bunchvalue)
            {
                bunch_decision(env);

                peakfind(env);
                // Adds one bunch's height above baseline to the running peak area.
                env.peak_area_acc += env.dp - env.dp_baseline;

                // Get next time event
                if (env.ready_for_event)
                {
                    // Event times are multiplied by i_initial_data_rate so they compare with
                    // current_ticks.
                    if (more_timed_events())
                    {
                        env._event = gen_read_event(Parameters);
                        env._event.time = env._event.time * env.parameters.i_initial_data_rate;
                        env.ready_for_event = false;
                    }
                    else
                    {
                        // With no events left, the time becomes Double.MaxValue so the check below
                        // never fires again.
                        env._event.time = System.Double.MaxValue;
                        env.ready_for_event = false;
                    }
                }

                if (env.current_ticks >= env._event.time)
                {
                    timed_event_evaluate(env);
                }

                // A state code not listed here does nothing for this bunch.
                switch (env.integrator_state)
                {
                    case BASELINE: baseline_process(env); break;
                    case UPSLOPE: upslope_process(env); break;
                    case DOWNSLOPE: downslope_process(env); break;
                    case SOLVENT_UPSLOPE: solvent_upslope_process(env); break;
                    case SOLVENT_DOWNSLOPE: solvent_downslope_process(env); break;
                    case UP_ON_SOLV_DOWN: up_on_solv_down_process(env); break;
                    case DOWN_ON_SOLV_DOWN: down_on_solv_down_process(env); break;
                    case TANGENT_WAITING: tangent_waiting_process(env); break;
                    case AREAS: areas_process(env); break;
                    case SLICES: slices_process(env); break;
                    case SLICES_END: slices_end_process(env); break;
                    case FRONT_SLOPE: front_slope_process(env); break;
                    case REAR_SLOPE: rear_slope_process(env); break;
                    case OFF: off_process(env); break;
                    case STARTUP: startup_process(env); break;
                }
            }
        }

        /// <summary>
        /// Finishes the header of the non-peak record and writes it.
        /// </summary>
        private void gen_terminate(IntVarRecord env_ptr)
        {
            // Adds initial_offset per data point to the last baseline value; initialize sets
            // initial_offset to 0.
            env_ptr.non_peak.HEAD.setStop_bl_value(env_ptr.baseline_last + env_ptr.initial_offset / env_ptr.dp_time);

            env_ptr.non_peak.HEAD.setStart_right(env_ptr.start_right_flag);

            env_ptr.non_peak.HEAD.setErrors(env_ptr.h_errors);

            // A run that ends outside BASELINE, for example in the middle of a peak, sets the
            // distorted bit in the header errors.
            if (env_ptr.integrator_state != BASELINE)
            {
                var err = env_ptr.non_peak.HEAD.getErrors();
                err = SET_ON(err, distorted);
                env_ptr.non_peak.HEAD.setErrors(err);
            }

            reset_baseline_absolute(env_ptr);

            env_ptr.non_peak.flag_peak = 0;
            env_ptr.non_peak.peak_type = REAR_SLOPE;
            // Record count is cp_record_no plus one for this closing record.
            env_ptr.non_peak.HEAD.setNo_records(env_ptr.cp_record_no + 1);
            env_ptr.non_peak.HEAD.setMax_value(env_ptr.min_max.max_value);
            env_ptr.non_peak.HEAD.setMin_value(env_ptr.min_max.min_value);
            env_ptr.non_peak.HEAD.setRun_time(env_ptr.current_ticks);
            write_non_peak(env_ptr);
        }

        /// <summary>
        /// Derives the run settings from the integrator parameters and zeroes all detection state.
        /// It must run before the first gen_integrate call.
        /// </summary>
        private void initialize(IntVarRecord env_ptr)
        {
            read_integrator_parameters(env_ptr.parameters);

            env_ptr.run_parameters.peak_width = env_ptr.parameters.i_peak_width * env_ptr.parameters.i_initial_data_rate;

            env_ptr.run_parameters.set_peak_width = true;

            // bunchvalue becomes the largest power of two not above peak_width/(12*prebunch), kept
            // between 1 and 8192. Example: peak_width 1000 ticks with prebunch 1 gives a ratio of
            // 83.3, so doubling stops at 128 and halving leaves 64.
            env_ptr.bunchvalue = 1;
            do
            {
                env_ptr.bunchvalue *= 2;
            }
            while ((env_ptr.run_parameters.peak_width / (12.0 * env_ptr.parameters.i_prebunch) >= env_ptr.bunchvalue) && env_ptr.bunchvalue < 16384);

            env_ptr.bunchvalue /= 2;

            env_ptr.initial_offset = 0;

            // Ticks per bunched data point.
            env_ptr.dp_time = env_ptr.bunchvalue * env_ptr.parameters.i_prebunch;

            // From here on peak_width counts bunched points: 1000/64 = 15.625.
            env_ptr.run_parameters.peak_width = env_ptr.run_parameters.peak_width / env_ptr.dp_time;

            // 15.625/2.5 truncates to 6, so the interval is 7.
            env_ptr.baseline_interval = (int)(Math.Truncate(env_ptr.run_parameters.peak_width / 2.5) + 1.0);

            env_ptr.run_parameters.dead_volume_time = env_ptr.parameters.i_dead_volume_time *
                                              env_ptr.parameters.i_initial_data_rate;

            env_ptr.run_parameters.delayed_start_time = env_ptr.parameters.i_delayed_start_time *
                                                env_ptr.parameters.i_initial_data_rate;

            env_ptr.run_parameters.time_offset = env_ptr.parameters.i_time_offset * env_ptr.parameters.i_initial_data_rate;
            // Broadening is on only for a non-zero plate count.
            env_ptr.run_parameters.broadening = (env_ptr.parameters.i_plates != 0.0);

            if (!env_ptr.run_parameters.broadening)
            {
                env_ptr.run_parameters.peak_broadening_rate = 0;
            }
            else
            {
                env_ptr.run_parameters.peak_broadening_rate = Math.Sqrt(1.0 / (6.28318 * env_ptr.parameters.i_plates));
            }

            env_ptr.run_parameters.solvent_slope = env_ptr.parameters.i_solvent_slope /
                                            (env_ptr.parameters.i_area_scale_factor * (env_ptr.parameters.i_initial_data_rate / env_ptr.dp_time));

            env_ptr.run_parameters.split_solvent = env_ptr.parameters.i_split_solvent /
                                           (env_ptr.parameters.i_area_scale_factor * env_ptr.parameters.i_initial_data_rate);

            env_ptr.run_parameters.extended_peaks = env_ptr.parameters.i_extended_peaks;

            // Each step of i_threshold multiplies the first term by exp(0.693), about 2, scaled by
            // ticks per point; the +1 keeps the result above 1.
            env_ptr.run_parameters.threshold = Math.Exp(.693 * (env_ptr.parameters.i_threshold - 1.0)) *
                                       env_ptr.dp_time / (env_ptr.parameters.i_area_scale_factor * env_ptr.parameters.i_initial_data_rate) +
                                       1.0;

            SET_THS(env_ptr);

            env_ptr.averaging = false;

            env_ptr.pointm1 = env_ptr.parameters.i_distorted;

            // The tick clock starts 4.5 bunches plus half a prebunch before the offset time.
            env_ptr.current_ticks = -4.5 * env_ptr.dp_time - 0.5 * env_ptr.parameters.i_prebunch +
                            env_ptr.parameters.i_initial_data_rate * env_ptr.parameters.i_time_offset;

            env_ptr.data_acc = 0;
            env_ptr.dp_baseline = 0;
            env_ptr.valley = 0;
            env_ptr.bunch_up = false;
            env_ptr.bunch_down = false;
            env_ptr.new_peak_width = 0;
            env_ptr.set_new_pk_width = false;
            env_ptr.shoulder_found = false;
            env_ptr.start_right_flag = false;
            env_ptr.run_parameters.shoulders_as_peaks = false;
            env_ptr.integ_status.peak_extension_time = false;
            env_ptr.integ_status.positive_curvature = false;
            env_ptr.integ_status.shoulder_detect = false;
            env_ptr.integ_status.negative_peak = false;
            env_ptr.store_peak = false;
            env_ptr.baseline_flag = false;
            env_ptr.backward_flag = false;
            env_ptr.future_baseline_flag = false;
            reset_counters(env_ptr);

            // Opposite extremes, so the first point sets both the minimum and the maximum.
            env_ptr.min_max.min_value = System.Double.MaxValue;
            env_ptr.min_max.max_value = System.Double.MinValue;

            env_ptr.even_odd = true;

            env_ptr.dx3 = 0;
            env_ptr.dx2 = 0;
            env_ptr.dx1 = 0;

            env_ptr.dn3 = 0;
            env_ptr.dn2 = 0;
            env_ptr.dn1 = 0;

            env_ptr.dp = 0;
            env_ptr.dp1 = 0;
            env_ptr.dp2 = 0;
            env_ptr.dp3 = 0;
            env_ptr.dp4 = 0;

            env_ptr.dn4 = 0;
            env_ptr.dn5 = 0;
            reset_filters(env_ptr);

            env_ptr.filter_1 = false;
            env_ptr.filter_2 = false;
            env_ptr.filter_3 = false;

            // The filter depends on the peak width in points; 15.625 chooses filter_2 with a wait
            // of 8.
            if (env_ptr.run_parameters.peak_width < 10.0)
            {
                env_ptr.filter_1 = true;
                env_ptr.filter_wait = 7;
            }
            else if (env_ptr.run_parameters.peak_width <= 16.0)
            {
                env_ptr.filter_2 = true;
                env_ptr.filter_wait = 8;
            }
            else
            {
                env_ptr.filter_3 = true;
                env_ptr.filter_wait = 10;
            }

            env_ptr.filter_no_bunch = env_ptr.filter_wait + 6;

            // bunchno starts equal to bunchvalue.
            env_ptr.bunchno = env_ptr.bunchvalue;

            env_ptr.h_errors = 0;

            env_ptr.extended_peak.peak_type = NULL_SET;

            reset_extended_peak(env_ptr);

            env_ptr.baseline_peak.peak_type = BASELINE + 6;
            env_ptr.baseline_peak.flag_peak = 0;

            env_ptr.non_peak.flag_peak = 0;
            env_ptr.non_peak.peak_type = OFF;

            env_ptr.solvent_peak.peak_type = 9;
            env_ptr.solvent_peak.flag_peak = 0;
            env_ptr.solvent_peak.setHeight(0);

            env_ptr.future_solvent = false;

            env_ptr.ext_solvent.peak_type = NULL_SET;

            reset_ext_solvent(env_ptr);

            reset_partial_peak(env_ptr);

            env_ptr.partial_peak.PEAK.setFront_height(0);

            // A delayed start keeps the integrator OFF at first; otherwise it starts in STARTUP.
            if (env_ptr.parameters.i_delayed_start_time > 0.0)
            {
                env_ptr.integrator_state = OFF;
            }
            else
            {
                env_ptr.integrator_state = STARTUP;
            }

            env_ptr.run_parameters.baseline_rst_all_valleys = false;
            env_ptr.run_parameters.tangent_skim = false;
            env_ptr.run_parameters.rflag = 0;

            // Bit 0 of rflag records that shoulders are enabled.
            if (env_ptr.parameters.i_shoulders)
            {
                env_ptr.run_parameters.rflag = SET_ON(env_ptr.run_parameters.rflag, 0);
            }

            env_ptr.run_parameters.hold_baseline = false;
            env_ptr.run_parameters.negative_peaks = false;
            env_ptr.run_parameters.auto_peak_width_disable = false;
            env_ptr.cp_record_no = 1;
            // Range checks are needed when the distorted limit lies within int range, the
            // overrange limit is below int.MaxValue, or the underrange limit is above
            // int.MinValue.
            env_ptr.run_parameters.need_int_ranging = ((((env_ptr.parameters.i_distorted < 2147483647.0) && (env_ptr.parameters.i_distorted > -2147483648.0)) || (env_ptr.parameters.i_overrange < 2147483647.0)) || (env_ptr.parameters.i_underrange > -2147483648.0));

        }

        /// <summary>
        /// Sets two lower thresholds at a sixteenth and a quarter of the excess over 1: threshold
        /// 17 gives th1 2 and th2 5.
        /// </summary>
        protected static void SET_THS(IntVarRecord env_ptr)
        {
            env_ptr.run_parameters.th1 = (env_ptr.run_parameters.threshold - 1.0) / 16.0 + 1.0;
            env_ptr.run_parameters.th2 = (env_ptr.run_parameters.threshold - 1.0) / 4.0 + 1.0;
        }

        private bool init_cp_data()
        {
            SCpRecSize = gen_sizeof_cp();

            SNextCardPtRec = 1;

            CardinalPointFile.Clear();
            return (true);
        }

        protected int gen_sizeof_cp()
        {
            return 0;
        }

        /// <summary>
        /// Flags a point that is over range, distorted or under range on the solvent peak while in
        /// a solvent state, and on the partial peak otherwise. A distorted point is replaced by
        /// pointm1, and the next valid point is extrapolated.
        /// </summary>
        private void test_data_range(IntVarRecord env_ptr)
        {
            if (env_ptr.averaging)
            {
                if (env_ptr.point > env_ptr.parameters.i_distorted)
                {
                    // Pushes the first valid point after a distorted one further along its change
                    // from pointm1: pointm1 100 and point 120 give 130.
                    env_ptr.point = (env_ptr.point + (env_ptr.point - env_ptr.pointm1) / 2.0);
                    env_ptr.averaging = false;
                }
                else
                {
                    env_ptr.averaging = false;
                }
            }

            // Over range sets bit 3 of h_errors.
            if (env_ptr.point > env_ptr.parameters.i_overrange)
            {
                if (env_ptr.integrator_state == SOLVENT_UPSLOPE || env_ptr.integrator_state == SOLVENT_DOWNSLOPE)
                {
                    env_ptr.solvent_peak.flag_peak = SET_ON(env_ptr.solvent_peak.flag_peak, over);
                }
                else
                {
                    env_ptr.partial_peak.flag_peak = SET_ON(env_ptr.partial_peak.flag_peak, over);
                }

                env_ptr.h_errors = SET_ON(env_ptr.h_errors, 3);
            }

            // A point at or below the distorted limit returns early, so it is never also flagged
            // as under range.
            if (env_ptr.point <= env_ptr.parameters.i_distorted)
            {
                if (env_ptr.integrator_state == SOLVENT_UPSLOPE || env_ptr.integrator_state == SOLVENT_DOWNSLOPE)
                {
                    env_ptr.solvent_peak.flag_peak = SET_ON(env_ptr.solvent_peak.flag_peak, distorted);
                }
                else
                {
                    env_ptr.partial_peak.flag_peak = SET_ON(env_ptr.partial_peak.flag_peak, distorted);
                }

                env_ptr.point = env_ptr.pointm1;
                env_ptr.averaging = true;

                return;
            }

            // Under range sets bit 5 of h_errors.
            if (env_ptr.point < env_ptr.parameters.i_underrange)
            {
                if (env_ptr.integrator_state == SOLVENT_UPSLOPE || env_ptr.integrator_state == SOLVENT_DOWNSLOPE)
                {
                    env_ptr.solvent_peak.flag_peak = SET_ON(env_ptr.solvent_peak.flag_peak, under);
                }
                else
                {
                    env_ptr.partial_peak.flag_peak = SET_ON(env_ptr.partial_peak.flag_peak, under);
                }

                env_ptr.h_errors = SET_ON(env_ptr.h_errors, 5);
            }
        }

        /// <summary>
        /// Returns set with bit item switched on; item is a bit index from 0 to 31, so SET_ON(0, 8)
        /// is 256.
        /// </summary>
        protected static int SET_ON(int set, int item)
        {
            return set = set | (1 << item);
        }
        protected static int SET_OFF(int set, int item)
        {
            return set = set & ~(1 << item);
        }
        /// <summary>
        /// Removes from set1 every bit present in set2.
        /// </summary>
        protected static int SET_MINUS(int set1, int set2)
        {
            return set1 & ~set2;
        }
        /// <summary>
        /// Builds a mask from four bit indices: SET_MAKE4(0, 1, 2, 3) is 15.
        /// </summary>
        protected static int SET_MAKE4(int item1, int item2, int item3, int item4)
        {
            return ((1 << item1) | (1 << item2) | (1 << item3) | (1 << item4));
        }
    }
}
