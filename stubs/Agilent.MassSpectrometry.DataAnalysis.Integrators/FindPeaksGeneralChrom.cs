// Stands in for the data-system general ("RTE") chromatogram peak finder. The peaks are found by
// the 043 integrator (its Genie-style detector); the RTE settings supply its threshold (start
// threshold), and the peak filter removes small peaks by area and keeps at most MaximumPeakCount.
using System;
using System.Collections.Generic;
using System.Linq;
using BrilaTro;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class FindPeaksGeneralChromParameters : IFindPeaksParameters
    {
        public IPSetRTEIntegrator PeakFinderParameters { get; set; }
        public IPSetPeakFilter PeakFilterParameters { get; set; }
        public List<IParameterSet> ParameterSets { get; set; } = new List<IParameterSet>();
        public IParameterSet ParameterSetByType(Type desiredType)
        {
            if (PeakFinderParameters != null && desiredType.IsInstanceOfType(PeakFinderParameters)) return PeakFinderParameters;
            if (PeakFilterParameters != null && desiredType.IsInstanceOfType(PeakFilterParameters)) return PeakFilterParameters;
            return ParameterSets.FirstOrDefault(desiredType.IsInstanceOfType);
        }
    }

    public class FindPeaksManualGeneralChromParameters : FindPeaksGeneralChromParameters
    {
        public IPSetManualIntegration ManualPeakParameters { get; set; }
    }

    /// <summary>The integrator object of the data system; the peak finding is done by FindPeaksGeneralChrom.</summary>
    public class GeneralIntegrator
    {
    }

    /// <summary>A plain peak list.</summary>
    public class PList : ChromPeakList
    {
    }

    public class FindPeaksGeneralChrom : IFindPeaks
    {
        public bool SupportsManualPeakFinding { get { return true; } }

        public void FindPeaks(IFXData data, IFindPeaksParameters parameters, out IPeakList peakList)
        {
            FindPeaksGeneralChromParameters p = parameters as FindPeaksGeneralChromParameters;
            IPSetRTEIntegrator rte = p != null ? p.PeakFinderParameters : null;
            IPSetPeakFilter filter = parameters.PeakFilterParameters;
            ChromPeakList found = ChromatogramIntegration.FindPeaks(data, rte != null ? rte.StartThreshold : 0.2, 0.0, double.MinValue, double.MaxValue);
            peakList = ChromatogramIntegration.Filter(found, filter);
        }

        /// <summary>A peak between the two baseline points: area above the straight baseline, apex at the highest point.</summary>
        public IPeak ManualPeak(IFXData data, IFindPeaksParameters parameters, ref IPeakList peakList)
        {
            FindPeaksManualGeneralChromParameters p = parameters as FindPeaksManualGeneralChromParameters;
            if (p == null || p.ManualPeakParameters == null)
            {
                return null;
            }
            IPSetManualIntegration m = p.ManualPeakParameters;
            ChromPeak peak = ChromatogramIntegration.ManualPeak(data, m.Baseline1X, m.Baseline1Y, m.Baseline2X, m.Baseline2Y);
            if (peak == null || (m.TestForBadBaselines && peak.Area <= 0))
            {
                return null;
            }
            ChromPeakList list = peakList as ChromPeakList ?? new ChromPeakList();
            if (peakList != null && !(peakList is ChromPeakList))
            {
                for (int i = 0; i < peakList.Count; i++) list.Add(peakList[i]);
            }
            peak.ID = list.Count + 1;
            list.Add(peak);
            peakList = list;
            return peak;
        }
    }

    /// <summary>Runs the 043 integrator over a data object's points and turns its peaks into chromatogram peaks.</summary>
    public static class ChromatogramIntegration
    {
        public static void Points(IFXData data, out double[] x, out double[] y)
        {
            IFXStore store = data.XYStore;
            IFXArrayStore arrays = store as IFXArrayStore;
            if (arrays != null)
            {
                x = arrays.XArray ?? new double[0];
                y = (arrays.YArray ?? new float[0]).Select(v => (double)v).ToArray();
                return;
            }
            throw new NotSupportedException("Only array-held data can be integrated.");
        }

        /// <summary>
        /// Peaks of the data between t0 and t1 (minutes). threshold is the detector threshold
        /// (an integer level of the 043 integrator, at least 1), peakWidth the expected width in
        /// minutes (0: 0.05), areaReject the smallest area kept.
        /// </summary>
        public static ChromPeakList FindPeaks(IFXData data, double threshold, double peakWidth, double t0, double t1, double areaReject = 0.0)
        {
            double[] x, y;
            Points(data, out x, out y);
            ChromPeakList list = new ChromPeakList();
            if (x.Length < 5)
            {
                return list;
            }
            ChromatogramPoints points = new ChromatogramPoints(x, y, "TIC");
            double begin = t0 <= double.MinValue / 2 ? x[0] : t0, end = t1 >= double.MaxValue / 2 ? x[x.Length - 1] : t1;
            List<PeakValues> peaks = new BrilaTro.Integrator.Integrator().Integrate(points, Math.Max(1, (int)Math.Round(threshold)),
                peakWidth > 0 ? peakWidth : 0.05, areaReject, begin, end, true, true, 1, 2, 2, 2, 50, 8);
            foreach (PeakValues v in peaks.OrderBy(p => p.Rt))
            {
                list.Add(ToPeak(v, x, list.Count + 1));
            }
            return list;
        }

        private static ChromPeak ToPeak(PeakValues v, double[] x, int id)
        {
            ChromPeak peak = new ChromPeak
            {
                ID = id, CenterX = v.Rt, Area = v.Area, Height = v.Height, StartX = v.BeginX, EndX = v.EndX,
                StartY = v.BeginY, EndY = v.EndY, StartBaselineY = v.BeginBl, EndBaselineY = v.EndBl,
                Width = v.Width, WidthInMinutes = v.EndX - v.BeginX, BaselineIsLinear = true
            };
            peak.StartIndex = Index(x, v.BeginX);
            peak.EndIndex = Index(x, v.EndX);
            return peak;
        }

        private static int Index(double[] x, double value)
        {
            int i = Array.BinarySearch(x, value);
            return i >= 0 ? i : Math.Min(~i, x.Length - 1);
        }

        /// <summary>Keeps the peaks whose area passes the filter's area threshold (absolute, or percent of the largest), at most MaximumPeakCount.</summary>
        public static ChromPeakList Filter(ChromPeakList found, IPSetPeakFilter filter)
        {
            if (filter == null || found.Count == 0)
            {
                return found;
            }
            double largest = Enumerable.Range(0, found.Count).Max(i => ((ChromPeak)found[i]).Area);
            double minimum = filter.FilterTypeIsEnabled(PeakFilterType.PeakAreaPctThreshold) ? largest * filter.PeakAreaPctThreshold / 100.0
                : filter.FilterTypeIsEnabled(PeakFilterType.PeakAreaAbsThreshold) ? filter.PeakAreaAbsThreshold : 0.0;
            IEnumerable<ChromPeak> kept = Enumerable.Range(0, found.Count).Select(i => (ChromPeak)found[i]).Where(pk => pk.Area >= minimum);
            if (filter.MaximumPeakCount > 0)
            {
                kept = kept.OrderByDescending(pk => pk.Area).Take((int)filter.MaximumPeakCount).OrderBy(pk => pk.CenterX);
            }
            ChromPeakList list = new ChromPeakList();
            foreach (ChromPeak pk in kept)
            {
                pk.ID = list.Count + 1;
                list.Add(pk);
            }
            return list;
        }

        /// <summary>A peak under the straight baseline from (x1, y1) to (x2, y2), by the trapezoid rule in counts times seconds.</summary>
        public static ChromPeak ManualPeak(IFXData data, double x1, double y1, double x2, double y2)
        {
            double[] x, y;
            Points(data, out x, out y);
            if (x2 < x1) { double t = x1; x1 = x2; x2 = t; t = y1; y1 = y2; y2 = t; }
            List<int> inside = Enumerable.Range(0, x.Length).Where(i => x[i] >= x1 && x[i] <= x2).ToList();
            if (inside.Count < 2)
            {
                return null;
            }
            Func<double, double> baseline = t => x2 > x1 ? y1 + (y2 - y1) * (t - x1) / (x2 - x1) : y1;
            double area = 0, height = double.MinValue, apex = x1;
            for (int k = 1; k < inside.Count; k++)
            {
                int a = inside[k - 1], b = inside[k];
                area += ((y[a] - baseline(x[a])) + (y[b] - baseline(x[b]))) / 2.0 * (x[b] - x[a]) * 60.0;
            }
            foreach (int i in inside)
            {
                double h = y[i] - baseline(x[i]);
                if (h > height) { height = h; apex = x[i]; }
            }
            return new ChromPeak
            {
                CenterX = apex, Area = area, Height = height, StartX = x1, EndX = x2, StartY = y[inside[0]], EndY = y[inside[inside.Count - 1]],
                StartBaselineY = y1, EndBaselineY = y2, StartIndex = inside[0], EndIndex = inside[inside.Count - 1],
                WidthInMinutes = x2 - x1, BaselineIsLinear = true, BaselineType = "Manual"
            };
        }
    }
}
