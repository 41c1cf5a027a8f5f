// Stands in for the data-system generic chromatogram peak list ChromPeakList<T> (BaseDataAccess): the peak list
// with the baseline statistics of the integrator; a peak filter hides peaks instead of removing them.
using System;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class ChromPeakList<T> : ChromPeakList, IPeakHiding where T : IChromPeak
    {
        public double BaselineStdDev { get; set; }
        public double BaselineOffset { get; set; }

        /// <summary>The peaks of a light-weight list as chromatogram peaks (null gives an empty list).</summary>
        public static IChromPeakList ConvertLwPeakList(ILwChromPeakList lwPeaks)
        {
            ChromPeakList<T> list = new ChromPeakList<T>();
            LwChromPeakList peaks = lwPeaks as LwChromPeakList;
            if (peaks == null)
                return list;
            foreach (ILwChromPeak lw in peaks)
            {
                list.Add(new ChromPeak
                {
                    ID = list.Count + 1, CenterX = lw.CenterX, Height = lw.ApexY, StartX = lw.StartX, StartY = lw.StartY,
                    StartIndex = lw.StartIndex, EndX = lw.EndX, EndY = lw.EndY, EndIndex = lw.EndIndex, Area = lw.Area
                });
            }
            return list;
        }

        /// <summary>
        /// Hides the peaks below the filter's height or area cutoff (absolute, or percent of the largest) and,
        /// with MaximumCount, all but the largest-area peaks.
        /// </summary>
        public void FilterPeaks(IPSetPeakFilter filter)
        {
            IChromPeak[] peaks = Enumerable.Range(0, Count).Select(i => this[i] as IChromPeak).Where(p => p != null).ToArray();
            foreach (IChromPeak peak in peaks)
                peak.Visible = true;
            if (filter == null || peaks.Length == 0)
                return;
            double maxHeight = peaks.Max(p => p.Height), maxArea = peaks.Max(p => p.Area);
            double minHeight = 0.0, minArea = 0.0;
            if ((filter.PeakFilter & PeakFilterType.PeakHeightAbsThreshold) > 0)
                minHeight = filter.PeakHeightAbsThreshold;
            if ((filter.PeakFilter & PeakFilterType.PeakHeightPctThreshold) > 0)
                minHeight = Math.Max(minHeight, maxHeight * filter.PeakHeightPctThreshold / 100.0);
            if ((filter.PeakFilter & PeakFilterType.PeakAreaAbsThreshold) > 0)
                minArea = filter.PeakAreaAbsThreshold;
            if ((filter.PeakFilter & PeakFilterType.PeakAreaPctThreshold) > 0)
                minArea = Math.Max(minArea, maxArea * filter.PeakAreaPctThreshold / 100.0);
            foreach (IChromPeak peak in peaks)
                peak.Visible = filter.FilterOnHeight ? peak.Height >= minHeight : peak.Area >= minArea;
            if ((filter.PeakFilter & PeakFilterType.MaximumCount) > 0)
            {
                foreach (IChromPeak peak in peaks.Where(p => p.Visible).OrderByDescending(p => p.Area).Skip((int)filter.MaximumPeakCount))
                    peak.Visible = false;
            }
        }
    }
}
