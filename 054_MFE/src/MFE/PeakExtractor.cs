/*
 * Picks peaks from a set of events: each event becomes a task, ParallelMachine runs the tasks on
 * worker threads, and the per-event peak lists are joined in task order before a last pass
 * revisits the overlap flags. Within a task, an event with exactly one apex is measured directly
 * from a parabolic height, a cubed-intensity centroid and an interpolated half-height width. Any
 * other event goes through several steps: its apexes are gathered, the event is split at the
 * valleys between them, and peaks that no neighbor influences are stripped, with their Gaussian
 * shape subtracted from the data array. The remaining groups are then fitted as sums of Gaussians.
 * Peak records are linked to their neighbors and edited in place throughout, and the array handed
 * to the stripping step is overwritten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using CommonAlgorithms;
namespace Mfe
{
    /// <summary>
    /// Each FindPeaks call builds fresh tasks, so the only state this class keeps between calls is
    /// the pair of static timing arrays.
    /// </summary>
    class PeakExtractor: ISpectralPeakPicker
    {
        public PeakExtractor()
        { 

        }

        /// <summary>
        /// Indexed by the number of peaks in one simultaneous fit, for sizes 0 to 49.
        /// SimultanousFit adds each fit's elapsed wall-clock time here and adds the peak count to
        /// PC, so PC[n] / n is the number of fits of size n.
        /// </summary>
        static TimeSpan[] SP= new TimeSpan[50];
        static int[] PC= new int[50];

        /// <summary>
        /// One TaskEngine per event carries the shared fitting parameters. Results come back in
        /// event order because each worker owns a contiguous range of tasks. The flattened list is
        /// returned by RecheckOverlappingStatus, which also sorts it by center.
        /// </summary>
        public IList<PeakAdapter> FindPeaks(float[] spectrum, IList<Event> events, IFunction peakWidthModel, float minDistance,
            float maxValleyHeightForDecoupled, IFunction heightThreshold, bool rejectOverlappingPeaks)
        {
            int eventCount = events.Count;
            TaskEngine[] tasks = new TaskEngine[eventCount];
            for (int i = 0; i < eventCount; ++i)
            {
                tasks[i] = new TaskEngine(
                    events[i],
                    heightThreshold,
                    peakWidthModel,
                    minDistance,
                    maxValleyHeightForDecoupled,
                    rejectOverlappingPeaks);
             }

            // Blocks until every task has finished; if any worker failed, the first failing
            // engine's exception is rethrown here.
            IList<IList<PeakAdapter>> res = ParallelMachine<IList<PeakAdapter>>.CalculateResult(tasks);

            var peakList = new List<PeakAdapter>();
            foreach(IList<PeakAdapter> l in res)
            {
                peakList.AddRange(l); 
            }

            return RecheckOverlappingStatus(peakList, peakWidthModel);
        }

        /// <summary>
        /// Only peaks flagged 2 (overlapping but not rejected) are reconsidered. A flagged peak is
        /// cleared to 0 when fewer than two other peaks have centers within five model widths of
        /// it, or when its height is at least 1.5 times the mean height of those neighbors.
        /// Neighbors count whether or not they are flagged themselves.
        /// </summary>
        static IList<PeakAdapter> RecheckOverlappingStatus(IList<PeakAdapter> peakList, IFunction peakWidthModel)
        {
            int peakCount = peakList.Count;
            PeakAdapter[] peaks = new PeakAdapter[peakCount];
            double[] centers = new double[peakCount];
            peakList.CopyTo(peaks, 0);
            for (int i = 0; i < peakCount; ++i)
            {
                centers[i] = peaks[i].CenterX;
            }
            // Sorting by center lets each neighbor scan below stop at the first peak outside the
            // window instead of visiting the whole list.
            Array.Sort(centers, peaks);

            for (int i = 0; i < peakCount; ++i)
            {
                PeakAdapter peak = peaks[i];
                if (peak.Suspect != 2)
                {
                    continue;
                }

                float center = (float)peak.CenterX;
                // Example: a model width of 2 at center 100 gives range 10, so neighbors centered
                // in [90, 110] are counted. Heights 100 and 200 give a mean of 150, and the peak
                // keeps flag 2 only if its height is below 225.
                float range = 5f * (float)peakWidthModel.Y(center);
                float low = center - range;
                float high = center + range;
                float heightSum = 0;
                int neighborCount = 0;
                for (int j = i - 1; j >= 0; --j)
                {
                    PeakAdapter neighbor = peaks[j];
                    if (neighbor.CenterX < low)
                    {
                        break;
                    }
                    heightSum += (float)neighbor.Height;
                    neighborCount++;
                }
                for (int j = i + 1; j < peakCount; ++j)
                {
                    PeakAdapter neighbor = peaks[j];
                    if (neighbor.CenterX > high)
                    {
                        break;
                    }
                    heightSum += (float)neighbor.Height;
                    neighborCount++;
                }

                if (neighborCount < 2)
                {
                    peak.Suspect = 0;
                }
                else if (peak.Height >= 1.5f * heightSum / neighborCount)
                {
                    peak.Suspect = 0;
                }
            }
            // The returned array is in center order, not in the order the tasks produced.
            return peaks;
        }

        /// <summary>
        /// Holds the parameters for one event. Run may execute on a worker thread; every method it
        /// calls is static.
        /// </summary>
        internal class TaskEngine : ParallelMachine<IList<PeakAdapter>>.ITask
        {
            const int MinDataCount = 4;

            Event m_event;
            IFunction m_threshold;
            IFunction m_peakWidthModel;
            float m_minDistance;
            float m_maxValleyHeightForDecoupled;
            bool m_rejectOverlappingPeaks;

            internal TaskEngine(Event evt, IFunction threshold, IFunction peakWidthModel, float minDistance, float maxValleyHeightForDecoupled, bool rejectOverlappingPeaks)
            {
                m_event = evt;
                m_threshold = threshold;
                m_peakWidthModel = peakWidthModel;
                m_minDistance = minDistance;
                m_maxValleyHeightForDecoupled = maxValleyHeightForDecoupled;
                m_rejectOverlappingPeaks = rejectOverlappingPeaks;
            }

            /// <summary>
            /// Converts event-local peaks to PeakAdapter records, shifting each location by the
            /// event's StartIndex into a global sample position. A peak marked Overlapping is
            /// either dropped, when rejection is on, or passed on with suspect flag 2 for
            /// RecheckOverlappingStatus to review; every other peak gets flag 0.
            /// </summary>
            public IList<PeakAdapter> Run()
            {
                int startIndex = m_event.StartIndex;
                IList<Peak> peaks = FindPeaks(
                    m_event,
                    m_threshold,
                    m_peakWidthModel,
                    m_minDistance,
                    m_maxValleyHeightForDecoupled);
                List<PeakAdapter> ret = new List<PeakAdapter>();
                foreach (Peak peak in peaks)
                {
                    byte suspect = 0;
                    if (peak.Overlapping)
                    {
                        if (m_rejectOverlappingPeaks)
                        {
                            continue;
                        }
                        suspect = 2;
                    }
                    // Only height, global location, width and the flag come from the peak; the
                    // other arguments are constants.
                    var tmp = new PeakAdapter(
                        -1,
                        -1,
                        -1,
                        0,
                        0,
                        0,
                        peak.Height,
                        peak.Location + startIndex,
                        peak.Width,
                        0,
                        suspect);
                    ret.Add(tmp);
                }
                return ret;
            }

            /// <summary>
            /// An event with exactly one apex is measured over its whole length, and any other apex
            /// count takes the coupling path. Peaks from the single-apex path never carry the
            /// Overlapping mark, while every peak that survives a group fit does.
            /// </summary>
            static IList<Peak> FindPeaks(Event evt, IFunction heightThreshold, IFunction peakWidthModel, float minDistance, float couplingHeight)
            {
                IList<Peak> peaks = null;
                if (evt.ApexCount == 1)
                {
                    peaks = new Peak[1];
                    peaks[0] = MeasureIsolatedPeak(evt.DataArray, 0, evt.Length - 1, evt.GetApexLocalLocation(0));
                }
                else
                {
                    peaks = FindCouplingPeaks(evt, heightThreshold, peakWidthModel, minDistance, couplingHeight);
                }
                return peaks;
            }

            #region single peak

            /// <summary>
            /// Measures one peak over the inclusive range [peakStart, peakEnd], given the index of
            /// its highest sample. The returned Peak has Height, Location and Width set; Start, End
            /// and the flags stay at their defaults for the caller to fill in.
            /// </summary>
            static Peak MeasureIsolatedPeak(float[] data, int peakStart, int peakEnd, int apexLocation)
            {
                Peak peak = new Peak();
                int index = apexLocation;
                float y = data[index];
                // The parabola needs the apex to have a neighbor on both sides inside the range;
                // at either edge the raw sample is used as the height.
                if (peakStart < index && index < peakEnd)
                {

                    float yleft = data[index - 1];
                    float yright = data[index + 1];
                    // Parabolic vertex: yleft 8, y 10 and yright 6 give tmp0 = 6 and tmp1 = 2, so
                    // height = 10 + 4 / 48 ≈ 10.083. When the three points are collinear, tmp0 is
                    // 0 and the raw sample is kept instead of dividing.
                    float tmp0 = 2 * y - yleft - yright;
                    if (tmp0 == 0)
                    {
                        peak.Height = y;
                    }
                    else
                    {
                        float tmp1 = yleft - yright;
                        peak.Height = y + tmp1 * tmp1 / (8 * tmp0);
                    }
                }
                else
                {
                    peak.Height = y;
                }

                // location
                double weightedLoc = 0;
                double weightTotal = 0;
                // Cubing the samples pulls the centroid toward the top of the peak, so low tails
                // move it little. Samples 1, 2, 1 at indices 4, 5, 6 have weights 1, 8, 1, which
                // gives location 50 / 10 = 5.
                for (int i = peakStart; i <= peakEnd; ++i)
                {
                    double v = data[i];
                    double v2 = v * v * v;
                    weightTotal += v2;
                    weightedLoc += i * v2;
                }
                peak.Location = weightedLoc / weightTotal;

                // Half height is taken from the raw apex sample, not from the interpolated height.
                float halfMaxHeight = 0.5f * data[index];
                // If no sample left of the apex drops below half height, the mark sits one step
                // outside the range. The mark is then treated as height 0, so the crossing is
                // interpolated toward zero beyond the edge; the right side works the same way.
                int temp = peakStart - 1;
                for (int i = index - 1; i >= peakStart; --i)
                {
                    if (data[i] < halfMaxHeight)
                    {
                        temp = i;
                        break;
                    }
                }
                int leftMark = temp;

                temp = peakEnd + 1;
                for (int i = index + 1; i <= peakEnd; ++i)
                {
                    if (data[i] < halfMaxHeight)
                    {
                        temp = i;
                        break;
                    }
                }
                int rightMark = temp;

                float leftMarkHeight = leftMark < peakStart ? 0 : data[leftMark];
                float rightMarkHeight = rightMark > peakEnd ? 0 : data[rightMark];
                // Linear interpolation between the mark and the next sample inward: a mark height
                // of 3, an inward sample of 7 and a half height of 5 give leftMark + 2 / 4 =
                // leftMark + 0.5.
                float leftMarkPos = leftMark + (halfMaxHeight - leftMarkHeight) / (data[leftMark + 1] - leftMarkHeight);
                float rightMarkPos = rightMark - (halfMaxHeight - rightMarkHeight) / (data[rightMark - 1] - rightMarkHeight);
                // The width is the fractional distance between the two crossings, in samples.
                peak.Width = rightMarkPos - leftMarkPos;
                return peak;
            }
            #endregion

            #region coupling peak

            /// <summary>
            /// Combines the event's own apexes with every other local maximum that lies below the
            /// height threshold at its global position. A local maximum here is a sample strictly
            /// above its left neighbor and not below its right one, so low shoulders also become
            /// candidates. ApexTrimmer then thins the list using the width model and minDistance;
            /// SetupPeaks sorts the list by index before using it.
            /// </summary>
            static List<Apex> GetAllApexes(Event evt, IFunction heightThreshold, IFunction peakWidthModel, float minDistance)
            {
                List<Apex> apexes = new List<Apex>();
                int apexCount = evt.ApexCount;
                for (int i = 0; i < apexCount; ++i)
                {
                    Apex apex = new Apex(evt.GetApexLocalLocation(i), evt.GetApexHeight(i));
                    apexes.Add(apex);
                }
                int last = evt.Length;
                // The first and last samples are skipped because each test needs both neighbors.
                for (int i = 1; i < last - 1; ++i)
                {
                    float height = evt[i];
                    // do not need to verify whether two neighbors are equal since they have already been checked in the FindCriticalPoints() method
                    if ((height > evt[i - 1]) && (height >= evt[i + 1]) && (height < heightThreshold.Y(i + evt.StartIndex)))
                    {
                        apexes.Add(new Apex(i, height));
                    }
                }
                return ApexTrimmer.TrimOvercrowdedAppexes(apexes, peakWidthModel, minDistance);
            }

            /// <summary>
            /// Works in three steps: gather candidate apexes, build one raw peak per apex bounded
            /// by the valleys with coupling links between neighbors, then refine by stripping
            /// weakly coupled peaks and fitting the rest in groups.
            /// </summary>
            static IList<Peak> FindCouplingPeaks(Event evt, IFunction heightThreshold, IFunction peakWidthModel, float minDistance, float couplingHeight)
            {
                var apexes = GetAllApexes(evt, heightThreshold, peakWidthModel, minDistance);
                Peak[] rawPeaks = SetupPeaks(evt.DataArray, evt.StartIndex, apexes, heightThreshold, couplingHeight);
                return RefinePeaks(rawPeaks, evt.DataArray, peakWidthModel, heightThreshold, evt.StartIndex);
            }

            /// <summary>
            /// Stripped peaks that are interesting go straight into the result as isolated
            /// measurements, and their slots become null. The non-null slots left over are split
            /// into groups, each fitted by PeakFit. A group ends at a null slot, at the end of the
            /// array, or after a non-first uninteresting peak that has a non-null successor; if
            /// that successor is interesting, the uninteresting peak also opens the next group.
            /// </summary>
            static IList<Peak> RefinePeaks(IList<Peak> rawPeaks, float[] data, IFunction peakWidthModel, IFunction heightThreshold, int startIndexOfdata)
            {
                List<Peak> retPeaks = new List<Peak>(rawPeaks.Count);
                bool res;
                // A pass can clear neighbor links, which may leave more peaks with no influencing
                // neighbor, so passes repeat until one strips nothing.
                do
                {
                    res = StripUninfluencedPeaks(rawPeaks, retPeaks, data, heightThreshold, startIndexOfdata);
                } while (res);

                int peakNumber = rawPeaks.Count;
                bool startNewPeakRange = false;
                int startPeakIndex = peakNumber;
                // Example: slots A (interesting), B (uninteresting), C (interesting), null, D
                // (interesting) give fits over A..B, B..C and D alone. B is the right edge of one
                // group and the left edge of the next, so it is fitted twice.
                for (int i = 0; i < peakNumber; ++i)
                {
                    if (rawPeaks[i] == null)
                    {
                        if (startNewPeakRange)
                        {
                            // end peak range
                            IList<Peak> refinedPeaks = PeakFit(data, peakWidthModel, heightThreshold, startIndexOfdata, rawPeaks, startPeakIndex, i - 1);
                            retPeaks.AddRange(refinedPeaks);
                            startNewPeakRange = false;
                        }
                        continue;
                    }

                    if (startNewPeakRange == false)
                    {
                        startPeakIndex = i;
                        startNewPeakRange = true;

                        if (i == peakNumber - 1)
                        {
                            // end peak fit a last peak
                            IList<Peak> refinedPeaks = PeakFit(data, peakWidthModel, heightThreshold, startIndexOfdata, rawPeaks, startPeakIndex, i);
                            retPeaks.AddRange(refinedPeaks);
                            continue;
                        }

                        // A group's first peak does not end the group here while it is interesting
                        // or has a non-null successor. An uninteresting first peak followed by a
                        // null slot is closed by the null branch as a one-peak group, which
                        // PeakFit returns empty.
                        if (rawPeaks[i].Interesting || rawPeaks[i + 1] != null)
                        {
                            continue;
                        }
                    }

                    if (i == peakNumber - 1)
                    {
                        // end peak fit a last peak
                        IList<Peak> refinedPeaks = PeakFit(data, peakWidthModel, heightThreshold, startIndexOfdata, rawPeaks, startPeakIndex, i);
                        retPeaks.AddRange(refinedPeaks);
                        continue;
                    }

                    if (rawPeaks[i].Interesting == false && rawPeaks[i + 1] != null)
                    {
                        IList<Peak> refinedPeaks = PeakFit(data, peakWidthModel, heightThreshold, startIndexOfdata, rawPeaks, startPeakIndex, i);
                        retPeaks.AddRange(refinedPeaks);
                        // When the next peak is uninteresting too, no shared edge is kept and the
                        // next slot starts a fresh group.
                        if (rawPeaks[i + 1].Interesting == false)
                        {
                            startNewPeakRange = false;
                            continue;
                        }
                        else
                        {
                            startPeakIndex = i;
                            continue;
                        }
                    }
                }
                return retPeaks;
            }

            /// <summary>
            /// One pass over the slots. Each peak with neither influencing neighbor is removed by
            /// setting its slot to null. An uninteresting neighbor then loses its link to the
            /// removed peak, while an interesting neighbor keeps it, which marks that its samples
            /// carry part of the removed peak. Returns true if any slot was cleared.
            /// </summary>
            static bool StripUninfluencedPeaks(IList<Peak> rawPeaks, List<Peak> uninfluencedPeaks, float[] data, IFunction heightThreshold, int startIndexOfdata)
            {
                bool peakStripped = false;
                int peakNumber = rawPeaks.Count;
                for (int i = 0; i < peakNumber; ++i)
                {
                    if (rawPeaks[i] == null)
                    {
                        continue;
                    }
                    Peak currentPeak = rawPeaks[i];
                    if (currentPeak.LeftInfluencingNeighbor != null || currentPeak.RightInfluencingNeighbor != null)
                    {
                        continue;
                    }

                    rawPeaks[i] = null;
                    peakStripped = true;

                    // hasLeftNeighbor ends up true only for an interesting left neighbor whose
                    // right link still points at this peak; the right side is handled the same
                    // way.
                    bool hasLeftNeighbor = false;
                    if (i > 0 && rawPeaks[i - 1] != null)
                    {
                        if (rawPeaks[i - 1].Interesting == false)
                        {
                            rawPeaks[i - 1].RightInfluencingNeighbor = null;
                        }

                        hasLeftNeighbor = rawPeaks[i - 1].RightInfluencingNeighbor != null;
                    }
                    bool hasRightNeighbor = false;
                    if (i < peakNumber - 1 && rawPeaks[i + 1] != null)
                    {
                        if (rawPeaks[i + 1].Interesting == false)
                        {
                            rawPeaks[i + 1].LeftInfluencingNeighbor = null;
                        }

                        hasRightNeighbor = rawPeaks[i + 1].LeftInfluencingNeighbor != null;
                    }

                    // A removed uninteresting peak that influences no interesting neighbor is
                    // simply dropped.
                    if (hasLeftNeighbor == false && hasRightNeighbor == false && currentPeak.Interesting == false)
                    {
                        continue;
                    }

                    // A peak with no positive height has no shape to subtract, so its links are
                    // cleared and it is dropped.
                    if (currentPeak.Height <= 0)
                    {
                        if (hasLeftNeighbor)
                        {
                            rawPeaks[i - 1].RightInfluencingNeighbor = null;
                        }
                        if (hasRightNeighbor)
                        {
                            rawPeaks[i + 1].LeftInfluencingNeighbor = null;
                        }
                        continue;
                    }

                    Peak tmp;
                    // The location is rounded to the nearest sample to give MeasureIsolatedPeak
                    // its apex index, and the peak's own range bounds the measurement.
                    tmp = MeasureIsolatedPeak(data, currentPeak.Start, currentPeak.End, (int)(0.5 + currentPeak.Location));
                    tmp.Start = currentPeak.Start;
                    tmp.End = currentPeak.End;
                    tmp.Interesting = currentPeak.Interesting;
                    // Uninteresting peaks are measured only so their shape can be subtracted from
                    // interesting neighbors; they are not returned.
                    if (tmp.Interesting)
                    {
                        uninfluencedPeaks.Add(tmp);
                    }
                      
                    if (hasLeftNeighbor)
                    {
                        // Subtracting this peak's shape left of its Start changes the samples
                        // under its neighbors, so each non-null peak whose End reaches the
                        // leftmost changed sample is re-read by ResetPeak. If nothing changed,
                        // start is Start + 1, past the left neighbor's End (the two share the
                        // valley index), and the loop stops at once.
                        int start = SubtractLeftContribution(tmp, data);
                        for (int j = i - 1; j >= 0; --j)
                        {
                            if (rawPeaks[j] == null)
                            {
                                continue;
                            }
                            if (rawPeaks[j].End < start)
                            {
                                break;
                            }
                            ResetPeak(rawPeaks[j], data, heightThreshold, startIndexOfdata);
                        }
                        // With the shared samples corrected, the link is cleared. A left neighbor
                        // can then be stripped in a later pass, and a right neighbor later in this
                        // same pass.
                        rawPeaks[i - 1].RightInfluencingNeighbor = null;
                    }
                    if (hasRightNeighbor)
                    {
                        int end = SubtractRightContribution(tmp, data);
                        for (int j = i + 1; j < peakNumber; ++j)
                        {
                            if (rawPeaks[j] == null)
                            {
                                continue;
                            }
                            if (rawPeaks[j].Start > end)
                            {
                                break;
                            }

                            ResetPeak(rawPeaks[j], data, heightThreshold, startIndexOfdata);
                        }
                        rawPeaks[i + 1].LeftInfluencingNeighbor = null;
                    }

                }
                return peakStripped;
            }

            /// <summary>
            /// Builds one raw peak per apex in index order. Consecutive peaks share one boundary
            /// index, the lowest sample between their apexes; the first peak starts at 0 and the
            /// last ends at the final sample. A peak is interesting when its apex height reaches
            /// the threshold at its global index.
            /// </summary>
            static Peak[] SetupPeaks(float[] data, int startGlobalIndex, List<Apex> apexes, IFunction heightThreshold, float couplingHeight)
            {
                apexes.Sort(new ApexComparer(ApexComparer.SortingType.AscendingIndex));
                int peakNumber = apexes.Count;
                Peak[] rawPeaks = new Peak[peakNumber];
                for (int i = 0; i < peakNumber; ++i)
                {
                    Peak peak = new Peak();
                    rawPeaks[i] = peak;
                    peak.Location = apexes[i].Index;
                    peak.Height = apexes[i].Height;
                    float threshold = (float)heightThreshold.Y(startGlobalIndex + peak.Location);
                    peak.Interesting = peak.Height >= threshold;

                    if (i == 0)
                    {
                        peak.Start = 0;
                        // A lone apex covers the whole data array.
                        if (peakNumber == 1)
                        {
                            peak.End = data.Length - 1;
                        }
                        continue;
                    }

                    var preivewPeak = rawPeaks[i - 1];

                    float valleyHeight;
                    int end = FindValley(data, apexes, i - 1, i, out valleyHeight);
                    preivewPeak.End = end;
                    peak.Start = end;

                    // Links are made only when at least one of the pair is interesting, and each
                    // side is tested on its own. With couplingHeight 0.3, apexes 100 and 40 and a
                    // valley of 20, the left ratio 0.2 makes no link, but the right ratio 0.5 sets
                    // the right peak's LeftInfluencingNeighbor.
                    if (peak.Interesting || preivewPeak.Interesting)
                    {
                        if (valleyHeight / preivewPeak.Height > couplingHeight)
                        {
                            preivewPeak.RightInfluencingNeighbor = peak;
                        }
                        if (valleyHeight / peak.Height > couplingHeight)
                        {
                            peak.LeftInfluencingNeighbor = preivewPeak;
                        }
                    }
                    if (i == peakNumber - 1)
                    {
                        peak.End = data.Length - 1;
                    }
                }
                return rawPeaks;
            }

            /// <summary>
            /// Returns the index of the lowest sample strictly between the two apexes (the leftmost
            /// one on ties) and gives its height through valleyHeight. For adjacent apexes nothing
            /// is scanned, so it returns -1 and valleyHeight stays float.MaxValue.
            /// </summary>
            static int FindValley(float[] data, IList<Apex> apexes, int leftPeak, int rightPeak, out float valleyHeight)
            {
                int leftIndex = apexes[leftPeak].Index;
                int rightIndex = apexes[rightPeak].Index;
                int apex = -1;
                valleyHeight = float.MaxValue;
                for (int j = leftIndex + 1; j < rightIndex; ++j)
                {
                    float t = data[j];
                    if (t < valleyHeight)
                    {
                        valleyHeight = t;
                        apex = j;
                    }
                }
                return apex;
            }

            #endregion

            #region tmp peak matches

            /// <summary>
            /// Re-reads a peak after a neighbor's shape was subtracted: the height becomes the
            /// highest sample in [Start, End] and the location its integer index. If no sample is
            /// above 0, height is 0 and location is the range midpoint. A peak that falls below the
            /// threshold loses its interesting mark; this method never sets the mark.
            /// </summary>
            static void ResetPeak(Peak peak, float[] data, IFunction heightThreshold, int startIndexOfdata)
            {
                float maxHeight = 0;
                int maxIndex = (peak.Start + peak.End) / 2;
                for (int i = peak.Start; i <= peak.End; ++i)
                {
                    float height = data[i];
                    if (height > maxHeight)
                    {
                        maxHeight = height;
                        maxIndex = i;
                    }
                }
                peak.Height = maxHeight;
                peak.Location = maxIndex;

                if (maxHeight < heightThreshold.Y(maxIndex + startIndexOfdata))
                {
                    peak.Interesting = false;
                }
            }

            /// <summary>
            /// Fits the inclusive slot range on copies, leaving the raw Peak objects unchanged,
            /// although the copies still point at the same neighbor objects. A group with no
            /// interesting peak yields nothing. Otherwise, fitted peaks below the threshold at
            /// their fitted location are dropped, and the rest are marked Overlapping, even in a
            /// one-peak group.
            /// </summary>
            static IList<Peak> PeakFit(float[] data, IFunction peakWidthmodel, IFunction heightThreshold, int startIndexOfdata, IList<Peak> rawPeaks, int startPeakIndex, int endPeakIndex)
            {
                int peakCount = endPeakIndex - startPeakIndex + 1;
                Peak[] peaks = new Peak[peakCount];
                bool hasInterestingPeak = false;
                for (int j = 0; j < peakCount; ++j)
                {
                    peaks[j] = rawPeaks[j + startPeakIndex].Clone();
                    hasInterestingPeak = hasInterestingPeak || peaks[j].Interesting;
                }

                if (!hasInterestingPeak)
                {
                    return new Peak[0];
                }
                IList<Peak> resPeaks = PeakFit(data, peaks, peakWidthmodel, startIndexOfdata);
                List<Peak> retPeaks = new List<Peak>(peakCount);
                foreach (Peak p in resPeaks)
                {
                    if (p.Height < heightThreshold.Y(startIndexOfdata + p.Location))
                    {
                        continue;
                    }
                    p.Overlapping = true;
                    retPeaks.Add(p);
                }
                return retPeaks;
            }

            /// <summary>
            /// Up to nine peaks are fitted together. Larger groups are cut into nsets windows of N
            /// peaks, each overlapping the next by two. A window skips its outermost peak on each
            /// side it shares with a neighbor window, so every index is collected once. Since np ≥
            /// 10 gives nsets ≥ 2, the first and last windows are always distinct.
            /// </summary>
            static IList<Peak> PeakFit(float[] data, IList<Peak> peaks, IFunction peakWidthModel, int dataStartIndex)
            {
                int np = peaks.Count;
                if (np <= 9)
                {
                    return SimultanousFit(data, peaks, peakWidthModel, dataStartIndex);
                }
                int nsets = (np - 2) / 7;
                if ((np - 2) % 7 > 0)
                {
                    ++nsets;
                }
                // Example: np = 16 gives nsets = 2, totalFittedPeaks = 18 and N = 9. Window 0 fits
                // 0..8 and collects 0..7; window 1 starts at 7, fits 7..15 and collects 8..15.
                int totalFittedPeaks = np + (nsets - 1) * 2;
                int N = 1 + totalFittedPeaks / nsets;
                if (totalFittedPeaks % nsets == 0)
                {
                    --N;
                }
                List<Peak> allPeaks = new List<Peak>(np);
                int start = 0;
                for (int i = 0; i < nsets; ++i)
                {
                    int end = start + N - 1;
                    if (end > peaks.Count - 1)
                    {
                        end = peaks.Count - 1;
                    }
                    Peak[] sets = new Peak[end - start + 1];
                    for (int j = start; j <= end; ++j)
                    {
                        sets[j - start] = peaks[j];
                    }
                    // The window holds the same Peak objects as peaks, and SimultanousFit edits
                    // and returns them.
                    IList<Peak> rempeaks = SimultanousFit(data, sets, peakWidthModel, dataStartIndex);
                    if (i == 0)
                    {
                        for (int j = start; j < end; ++j)
                        {
                            allPeaks.Add(rempeaks[j - start]);
                        }
                    }
                    else if (i == nsets - 1)
                    {
                        for (int j = start + 1; j <= end; ++j)
                        {
                            allPeaks.Add(rempeaks[j - start]);
                        }
                    }
                    else
                    {
                        for (int j = start + 1; j < end; ++j)
                        {
                            allPeaks.Add(rempeaks[j - start]);
                        }
                    }
                    // Starting the next window at end - 1 makes consecutive windows share two
                    // peaks.
                    start = end - 1;
                }
                return allPeaks;
            }

            #endregion

            #region contribution
            /// <summary>
            /// Subtracts the modeled value Height·exp(-((index - Location)/norm)²) from one sample,
            /// clamping the sample at 0. If the model is below 5% of the sample, it changes nothing
            /// and returns false, which stops the callers' walks. Example: Height 100, Location 50,
            /// norm 2 and index 53 give t = 1.5 and about 10.54, so a sample of 30 becomes about
            /// 19.46.
            /// </summary>
            static bool SubtractContribution(float[] data, int index, double norm, Peak peak)
            {
                double t = (index - peak.Location) / norm;
                double contri = peak.Height * Math.Exp(-(t * t));
                if (contri < data[index] * 0.05f)
                {
                    return false;
                }
                if (data[index] > contri)
                {
                    data[index] -= (float)contri;
                }
                else
                {
                    data[index] = 0;
                }
                return true;
            }
            
            /// <summary>
            /// Walks left from the rounded location down to Start. Returns the first index whose
            /// sample is at or below targetHeight times the apex sample, or -1 if there is none;
            /// FindPointOnRight walks right to End the same way.
            /// </summary>
            static int FindPointOnLeft(Peak peak, float[] data, float targetHeight) 
            {
                int peakLocation = (int)(peak.Location + 0.5);
                float targeth = targetHeight * data[peakLocation];
                int ret = -1;
                for (int i = peakLocation - 1; i >= peak.Start; i--)
                {
                    if (data[i] <= targeth)
                    {
                        ret = i;
                        break;
                    }
                }
                return ret;
            }

            static int FindPointOnRight(Peak peak, float[] data, float targetHeight)
            {
                int peakLocation = (int)(peak.Location + 0.5);
                float targeth = targetHeight * data[peakLocation];
                int ret = -1;
                for (int i = peakLocation + 1; i <= peak.End; i++)
                {
                    if (data[i] <= targeth)
                    {
                        ret = i;
                        break;
                    }
                }
                return ret;
            }

            /// <summary>
            /// Multiplies a half-height width to give the norm of exp(-(t/norm)²). MeasurePeakNorm
            /// with half-height points w apart returns 0.5·w / sqrt(ln 2), which is w times this
            /// value.
            /// </summary>
            const float WidthToNorm = 0.6005610f;
            /// <summary>
            /// Walks left from the peak's own Start, the sample it shares with its left neighbor,
            /// until the model falls below 5% of a sample or index 0 is passed. Returns the
            /// leftmost changed index, or Start + 1 if nothing changed; the right-hand version
            /// returns End - 1 in that case.
            /// </summary>
            static int SubtractLeftContribution(Peak peak, float[] data)
            {
                double norm = peak.Width * WidthToNorm;
                int start = peak.Start + 1;
                for (int i = peak.Start; i >= 0; --i)
                {
                    if (SubtractContribution(data, i, norm, peak) == false)
                    {
                        break;
                    }
                    start = i;
                }
                return start;
            }

            static int SubtractRightContribution(Peak peak, float[] data)
            {
                double norm = peak.Width * WidthToNorm;
                int end = peak.End - 1;
                for (int i = peak.End; i < data.Length; ++i)
                {
                    if (SubtractContribution(data, i, norm, peak) == false)
                    {
                        break;
                    }
                    end = i;
                }
                return end;
            }

            /// <summary>
            /// Estimates the norm from one point on each side of the apex as half their distance
            /// divided by sqrt(-ln g), where g is their mean height over the apex sample. Example:
            /// points at 10 and 16 with heights 50 under an apex of 100 give g = 0.5 and norm = 3 /
            /// 0.8326 ≈ 3.60.
            /// </summary>
            static float MeasurePeakNorm(float[] data, Peak peak)
            {
                int peakLocation = (int)(peak.Location + 0.5);
                float v = data[peak.Start] > data[peak.End] ? data[peak.Start] : data[peak.End];
                // v is the taller boundary as a fraction of the apex sample. If both boundaries
                // are at most half the apex, the half-height points are used; otherwise the taller
                // boundary is one point and the other side is searched for the same relative
                // level.
                v /= data[peakLocation];
                // space for precision loss
                v *= 1.00001f;
                int leftIndex = -1;
                int rightIndex = -1;
                if (v <= 0.5f)
                {
                    leftIndex = FindPointOnLeft(peak, data, 0.5f);
                    rightIndex = FindPointOnRight(peak, data, 0.5f);
                }
                else
                {
                    // The search stops at the first sample at or below the boundary height. The
                    // sample one step inward replaces it when that sample is closer in height to
                    // the boundary.
                    if (data[peak.Start] > data[peak.End])
                    {
                        leftIndex = peak.Start;
                        rightIndex = FindPointOnRight(peak, data, v);
                        float typicalDataHeight = data[leftIndex];
                        if (data[rightIndex - 1] - typicalDataHeight < typicalDataHeight - data[rightIndex])
                        {
                            --rightIndex;
                        }
                    }
                    else
                    {
                        rightIndex = peak.End;
                        leftIndex = FindPointOnLeft(peak, data, v);
                        float typicalDataHeight = data[rightIndex];
                        if (data[leftIndex + 1] - typicalDataHeight < typicalDataHeight - data[leftIndex])
                        {
                            ++leftIndex;
                        }
                    }
                }

                float gap = 0.5f * (data[leftIndex] + data[rightIndex]);
                gap /= data[peakLocation];
                return 0.5f * (rightIndex - leftIndex) / (float)Math.Sqrt(-Math.Log(gap));
            }

            /// <summary>
            /// Sets Width for every peak in the group. A peak whose taller boundary is below 60% of
            /// its apex sample gets a width-only Gaussian regression, started at MeasurePeakNorm,
            /// over offsets from its location in [Start, End]; the fitted norm is turned back into
            /// a width. Any other peak is later given the mean of the measured widths, or the width
            /// model at its global location if none were measured.
            /// </summary>
            static void MeasureWidths(float[] data, IList<Peak> peaks, IFunction peakWidthModel, int dataStartIndex)
            {
                float width = 0;
                int instantNo = 0;
                foreach (Peak p in peaks)
                {
                    float startHeight = data[p.Start];
                    float endHeight = data[p.End];
                    float max = startHeight >= endHeight ? startHeight : endHeight;
                    float luijandijk = data[(int)(p.Location + 0.5)];
                    // Example: boundaries 30 and 55 under an apex sample of 100 are measured,
                    // since 55 < 60; a boundary of 65 would not be.
                    if (max < luijandijk * 0.6f)
                    {
                        Mathematics.Vector vt = new Mathematics.Vector(1);
                        vt[0] = MeasurePeakNorm(data, p);
                        Mathematics.Regression.ModelSpec ms = new Mathematics.Regression.ModelSpec();
                        RegressionGaussianWidthOnly rModel = new RegressionGaussianWidthOnly(p.Height, ms, vt);
                        double center = p.Location;
                        for (int i = p.Start; i <= p.End; ++i)
                        {
                            rModel.AddObservation((i - center), data[i]);
                        }
                        rModel.Fit(0.01f);

                        if (rModel.Result != null)
                        {
                            p.Width = (float)rModel.Result[0] / WidthToNorm;
                            instantNo++;
                            width += p.Width;
                        }
                        else
                        {
                            p.Width = -1;
                        }
                    }
                    else
                    {
                        p.Width = -1;
                    }
                }

                if (instantNo > 0)
                {
                    width /= instantNo;
                    foreach(Peak p in peaks)
                    {
                        // Every non-positive width is replaced here, not only the -1 markers.
                        if (p.Width <= 0)
                        {
                            p.Width = width;
                        }
                    }
                }
                else
                {
                    foreach(Peak p in peaks)
                    {
                        p.Width = (float)peakWidthModel.Y(p.Location + dataStartIndex);
                    }
                }
            }

            /// <summary>
            /// Fits all peaks of a group at once over [first Start, last End]. Widths are measured
            /// first and passed beside the parameter vector, which holds only a scaled height and a
            /// location per peak. Samples and starting heights are divided by the span's highest
            /// sample, and starting heights are lowered to 95%. The same Peak objects are updated
            /// and returned.
            /// </summary>
            static IList<Peak> SimultanousFit(float[] data, IList<Peak> peaks, IFunction peakWidthModel, int dataStartIndex)
            {
                int peakNumber = peaks.Count;
                int fitStartIndex = peaks[0].Start;
                int fitEndIndex = peaks[peakNumber - 1].End;
                MeasureWidths(data, peaks, peakWidthModel, dataStartIndex);

                float maxH = 0;
                for (int i = fitStartIndex; i <= fitEndIndex; ++i)
                {
                    float t = data[i];
                    maxH = maxH >= t ? maxH : t;
                }

                // Parameters are interleaved: index 2i is peak i's scaled height and 2i + 1 is its
                // location.
                Mathematics.Vector vt = new Mathematics.Vector(peakNumber * 2);
                double[] widths = new double[peakNumber];
                for (int i = 0; i < peakNumber; ++i)
                {
                    Peak p = peaks[i];
                    vt[2 * i] = 0.95f * p.Height / maxH;
                    vt[2 * i + 1] = p.Location;
                    widths[i] = p.Width * WidthToNorm;
                }
                Mathematics.Regression.ModelSpec ms = new Mathematics.Regression.ModelSpec();
                var rModel = new RegressionGaussianMultipleLocationsAndHeights(ms, vt, widths);

                for (int i = fitStartIndex; i <= fitEndIndex; ++i)
                {
                    rModel.AddObservation(i, (data[i] / maxH));
                }

                // The wall-clock time of the fit is added to the static totals, for group sizes
                // below 50 only.
                DateTime start = DateTime.Now;

                rModel.Fit(0.1);

                TimeSpan t2 = DateTime.Now - start;
                if (peakNumber < 50)
                {
                    SP[peakNumber] += t2;
                    PC[peakNumber] += peakNumber;
                }

                Mathematics.Vector result = rModel.Result;
                for (int i = 0; i < peakNumber; ++i)
                {
                    peaks[i].Height = maxH * (float)result[2 * i];
                    double location = result[2 * i + 1];
                    // Fitted locations are clamped into the fitted span, so a peak can never leave
                    // its group's samples.
                    if (location < fitStartIndex)
                    {
                        location = fitStartIndex;
                    }
                    if (location > fitEndIndex)
                    {
                        location = fitEndIndex;
                    }
                    peaks[i].Location = location;
                }
                return peaks;
            }
            #endregion
        }
        class Peak
        {
            internal bool Overlapping;
            internal double Location;
            internal float Height;
            internal float Width;
            internal int Start;
            internal int End;
            internal Peak LeftInfluencingNeighbor;
            internal Peak RightInfluencingNeighbor;
            internal bool Interesting;

            internal Peak Clone()
            {
                Peak peak = new Peak();
                peak.Location = this.Location;
                peak.Height = this.Height;
                peak.Width = this.Width;
                peak.Start = this.Start;
                peak.End = this.End;
                peak.LeftInfluencingNeighbor = this.LeftInfluencingNeighbor;
                peak.RightInfluencingNeighbor = this.RightInfluencingNeighbor;
                peak.Interesting = this.Interesting;
                peak.Overlapping = this.Overlapping;
                return peak;
            }
        }

    }
}

//Used to compute the results of a list of tasks in parallel
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System.Threading;

    /// <summary>
    /// Runs a list of tasks on up to CpuCount threads and returns their non-null results in task
    /// order. Each ThreadEngin owns a contiguous range of task indices, and joining the results
    /// engine by engine keeps that order.
    /// </summary>
    public class ParallelMachine<T>
    {
        /// <summary>
        /// Taken from NUMBER_OF_PROCESSORS, or from the processor count where that variable is not
        /// set (outside Windows); a value that is not an integer makes the type initializer throw.
        /// </summary>
        private static readonly int CpuCount = int.Parse(Environment.GetEnvironmentVariable("NUMBER_OF_PROCESSORS") ?? Environment.ProcessorCount.ToString());
        //Minor notes: By default use the # of processors to do the auto-iterating computing. 
        public static bool TurnOff = false;
        public interface ITask
        {
            T Run();
        }

        public static IList<T> CalculateResult(IList<ITask> tasks)
        {
            int taskNumber = tasks.Count;
            if (taskNumber == 0)
            {
                return new T[0];
            }
            int numberOfThreadingEngin = taskNumber <= CpuCount ? taskNumber : CpuCount;
            // TurnOff forces every task onto the calling thread.
            if (TurnOff)
            {
                numberOfThreadingEngin = 1;
            }
            ThreadEngin[] engins = new ThreadEngin[numberOfThreadingEngin];
            // Example: 10 tasks on 4 engines give taskPerEngin 2 and remainingTasks 2. The first
            // two engines each take one extra task, so the ranges are 0..2, 3..5, 6..7 and 8..9.
            int taskPerEngin = taskNumber / numberOfThreadingEngin;
            int remainingTasks = taskNumber % numberOfThreadingEngin;
            int remainingTaskStartIndex = 0;

            //Allocate task to each thread.
            for (int i = 0; i < numberOfThreadingEngin; ++i)
            {
                int j = remainingTaskStartIndex + (taskPerEngin - 1);
                if (i < remainingTasks)
                {
                    ++j;
                }
                engins[i] = new ThreadEngin(tasks, remainingTaskStartIndex, j);
                remainingTaskStartIndex = j + 1;
            }

            // With a single engine, the tasks run on the calling thread and any exception
            // propagates directly, without going through the Error field.
            if (numberOfThreadingEngin == 1)
            {
                engins[0].Run();
                return engins[0].Result;
            }

            try
            {
                //Create threads
                Thread[] threads = new Thread[numberOfThreadingEngin];
                for (int i = 0; i < numberOfThreadingEngin; ++i)
                {
                    ParameterizedThreadStart methodStart = Worker;
                    Thread currentThread = new Thread(methodStart);
                    currentThread.Start(engins[i]);
                    threads[i] = currentThread;
                }

                // All threads are joined before any error is checked, so no worker is still
                // running when an exception leaves. Only the first failing engine's error, in
                // engine order, is thrown.
                foreach (Thread t in threads)
                {
                    t.Join();
                }
                foreach (ThreadEngin engin in engins)
                {
                    if (engin.Error != null)
                    {
                        throw engin.Error;
                    }
                }
            }
            catch (Exception e)
            {
                if (e is ThreadAbortException)
                {
                    throw;
                }
                throw e;
            }

            //Output assembling
            List<T> res = new List<T>();
            foreach (ThreadEngin engin in engins)
            {
                res.AddRange(engin.Result);
            }
            return res;
        }

        /// <summary>
        /// An exception thrown here is stored on the engine and rethrown on the calling thread
        /// once all workers have been joined.
        /// </summary>
        static private void Worker(object engine)
        {
            ThreadEngin en = (ThreadEngin)engine;
            try
            {
                en.Run();
            }
            catch (Exception e)
            {
                en.Error = e;
            }
        }

        /// <summary>
        /// Runs the tasks in m_start..m_end inclusive, in order, on one thread. Its result list is
        /// read only after that thread has been joined or, on the single-engine path, after Run
        /// returns.
        /// </summary>
        private class ThreadEngin
        {
            private IList<ITask> m_tasks;
            private int m_start;
            private int m_end;
            private IList<T> m_result = new List<T>();
            internal Exception Error;
            internal ThreadEngin(IList<ITask> tasks, int start, int end)
            {
                m_tasks = tasks;
                m_start = start;
                m_end = end;
            }
            internal void Run()
            {
                for (int i = m_start; i <= m_end; ++i)
                {
                    T t = m_tasks[i].Run();
                    // Null results are skipped, so the output can be shorter than the task list
                    // and its positions need not match task indices.
                    if (t != null)
                    {
                        m_result.Add(t);
                    }
                }
            }
            internal IList<T> Result
            {
                get { return m_result; }
            }
        }
    }
}
