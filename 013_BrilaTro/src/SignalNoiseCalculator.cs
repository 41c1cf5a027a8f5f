/*
 * Finds the quietest stretches of a chromatogram within a data range. The range is first mapped to
 * one index span, trimmed of zero-valued ends and dropped if it is shorter than the minimum
 * fragment length. A window of that length is then slid across the span, and each window is
 * widened outward while neighbouring Y values stay within the window's own min and max.
 * Overlapping candidates are removed, keeping the lower Noise one. The survivors are sorted by
 * Noise and kept until their total length reaches the minimum total point count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrilaTro
{
    public class SignalNoiseCalculator
    {
        private readonly int _minFragmentPoints;
        private readonly int _minTotalPoints;
        private readonly ChromatogramPoints _points;

        public SignalNoiseCalculator(ChromatogramPoints points, int minFragmentPoints, int minTotalPoints)
        {
            _points = points;
            _minFragmentPoints = minFragmentPoints;
            _minTotalPoints = minTotalPoints;
        }

        /// <summary>
        /// MaxIndex is treated as exclusive here: MaxX is read from maxIndex - 1.
        /// </summary>
        private NoiseRanges GetNoiseRanges(DataRange dataRange)
        {
            var noiseRanges = new NoiseRanges(_points.Xs, _points.Ys);
            var minIndex = _points.NearestIndexBy(dataRange.Min);
            var maxIndex = _points.NearestIndexBy(dataRange.Max);
            noiseRanges.Add(new NoiseRange
            {
                MinIndex = minIndex,
                MaxIndex = maxIndex,
                MinX = _points.Xs[minIndex],
                MaxX = _points.Xs[maxIndex - 1]
            });

            return noiseRanges;
        }

        private void TrimZeroSignal(List<NoiseRange> ranges)
        {
            ranges.ForEach(TrimZeroSignal);
            // Trimming runs first, so ranges shorter than _minFragmentPoints after trimming are
            // discarded.
            ranges.RemoveAll(r => r.Length < _minFragmentPoints);
        }

        private void TrimZeroSignal(NoiseRange range)
        {
            // MinIndex is inclusive and MaxIndex is exclusive. For Ys 0, 0, 3, 4, 0 with span [0,
            // 5), trimming gives [2, 4).
            while (range.MinIndex < range.MaxIndex && Math.Abs(_points.Ys[range.MinIndex]) == 0)
                range.MinIndex++;

            while (range.MaxIndex > range.MinIndex && Math.Abs(_points.Ys[range.MaxIndex - 1]) == 0)
                range.MaxIndex--;
        }
        private NoiseRanges FindOptimalNoiseRanges(DataRange dataRange)
        {
            var noiseRanges = GetNoiseRanges(dataRange);
            TrimZeroSignal(noiseRanges);

            var optimalRanges = noiseRanges.AsParallel()
                .SelectMany(noiseRange =>
                {
                    // The capacity is set to the number of windows this span yields.
                    var localRanges = new List<NoiseRange>(noiseRange.Length - _minFragmentPoints + 1);

                    // The last window start leaves room for exactly _minFragmentPoints points
                    // before MaxIndex. For span [10, 20) and 5 points, starts run from 10 to 15,
                    // giving six windows.
                    for (var winStart = noiseRange.MinIndex;
                         winStart <= noiseRange.MaxIndex - _minFragmentPoints;
                         winStart++)
                    {
                        var newRange = new NoiseRange
                        {
                            MinIndex = winStart,
                            MaxIndex = winStart + _minFragmentPoints,
                            MinX = _points.Xs[winStart],
                            MaxX = _points.Xs[winStart + _minFragmentPoints - 1]
                        };

                        ExtendRangeOptimized(newRange);
                        localRanges.Add(newRange);
                    }

                    return localRanges;
                })
                .ToList();

            // Candidates from all windows are pooled before overlaps are resolved, so windows from
            // one span compete with each other.
            RemoveOverlappingRangesOptimized(optimalRanges);

            var result = new NoiseRanges(_points.Xs, _points.Ys);
            result.AddRange(optimalRanges);
            return result;
        }

        public NoiseRanges GetOptimalRanges(DataRange dataRange)
        {
            var optimalRanges = FindOptimalNoiseRanges(dataRange);
            var dataPoints = 0;

            // The lowest Noise ranges come first, so the quietest ones are kept by the cutoff
            // below.
            optimalRanges.Sort((a, b) => a.Noise.CompareTo(b.Noise));

            for (var i = 0; i < optimalRanges.Count; i++)
            {
                dataPoints += optimalRanges[i].Length;
                // Once the running total reaches the minimum, everything after the current range
                // is removed, which ends the loop. For lengths 40, 30, 50 and a minimum of 60, the
                // total reaches 70 at the second range and the third is dropped.
                if (dataPoints >= _minTotalPoints)
                {
                    optimalRanges.RemoveRange(i + 1, optimalRanges.Count - i - 1);
                }
            }

            return optimalRanges;
        }

        private void ExtendRangeOptimized(NoiseRange range)
        {
            // Pre-fetch to avoid repeated property access
            var ys = _points.Ys;

            // Initialize min/max
            range.MinY = double.MaxValue;
            range.MaxY = double.MinValue;

            // Compute min/max inline
            for (int i = range.MinIndex; i <= range.MaxIndex; i++)
            {
                var value = ys[i];
                range.MinY = Math.Min(range.MinY, value);
                range.MaxY = Math.Max(range.MaxY, value);
            }

            // Expand left
            int left = range.MinIndex - 1;
            // Expansion compares against MinY and MaxY from the initial window only; these bounds
            // are not widened as points are added.
            while (left >= 0)
            {
                var value = ys[left];
                if (value < range.MinY || value > range.MaxY) break;
                range.MinIndex = left;
                left--;
            }

            // Expand right
            int right = range.MaxIndex + 1;
            int xsLength = _points.Xs.Length;
            // The right side grows the same way up to the last point of Xs.
            while (right < xsLength)
            {
                var value = ys[right];
                if (value < range.MinY || value > range.MaxY) break;
                range.MaxIndex = right;
                right++;
            }
        }

        private void RemoveOverlappingRangesOptimized(List<NoiseRange> ranges)
        {
            if (ranges.Count <= 1) return;

            // Sort by quality
            ranges.Sort((a, b) =>
            {
                // Ties in Noise put the longer range first.
                var cmp = a.Noise.CompareTo(b.Noise);
                if (cmp != 0) return cmp;
                return b.Length.CompareTo(a.Length);
            });

            // Use concurrent collection to store indices to remove
            var indicesToRemove = new System.Collections.Concurrent.ConcurrentBag<int>();

            // Process in parallel
            System.Threading.Tasks.Parallel.For(0, ranges.Count, i =>
            {
                var current = ranges[i];

                // Check against lower priority ranges
                for (int j = i + 1; j < ranges.Count; j++)
                {
                    var other = ranges[j];

                    // Fast overlap check on indices
                    if (current.MinIndex < other.MaxIndex &&
                        other.MinIndex < current.MaxIndex)
                    {
                        indicesToRemove.Add(j);
                    }
                }
            });

            // Remove in reverse order to maintain indices
            var sortedIndices = indicesToRemove.Distinct().OrderByDescending(idx => idx).ToList();
            foreach (var idx in sortedIndices)
            {
                ranges.RemoveAt(idx);
            }
        }
    }
}
