// Stands in for the Quant integrators (QuantFindPeaksMS for MS signals, TicIntegrator for TIC/BPC): a plain
// peak finder. Each local maximum above zero becomes a peak reaching down to the nearest minima on either side,
// with a straight baseline between its ends. Manual peak finding is not offered.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FindPeaks
{
    public abstract class ApexPeakFinder : IFindPeaks
    {
        public void FindPeaks(IFXData data, IFindPeaksParameters parameters, out IPeakList peakList)
        {
            ChromPeakList list = new ChromPeakList();
            IXYStore store = data.XYStore;
            int n = data.Count;
            int id = 1;
            for (int i = 1; i < n - 1; i++)
            {
                double y = store.GetY(i);
                if (y <= 0.0 || y < store.GetY(i - 1) || y <= store.GetY(i + 1))
                    continue;
                int s = i, e = i;
                while (s > 0 && store.GetY(s - 1) < store.GetY(s)) s--;
                while (e < n - 1 && store.GetY(e + 1) < store.GetY(e)) e++;
                ChromPeak p = new ChromPeak();
                p.ID = id++;
                p.StartIndex = s;
                p.EndIndex = e;
                p.CenterX = store.GetX(i);
                p.StartX = store.GetX(s);
                p.EndX = store.GetX(e);
                p.StartY = store.GetY(s);
                p.EndY = store.GetY(e);
                p.StartBaselineY = p.StartY;
                p.EndBaselineY = p.EndY;
                p.Height = y - p.BaselineYAtX(p.CenterX);
                double area = 0.0;
                for (int k = s; k < e; k++)
                {
                    double x0 = store.GetX(k), x1 = store.GetX(k + 1);
                    area += 0.5 * ((store.GetY(k) - p.BaselineYAtX(x0)) + (store.GetY(k + 1) - p.BaselineYAtX(x1))) * (x1 - x0);
                }
                p.Area = area;
                list.Add(p);
                i = e;
            }
            peakList = list;
        }

        public bool SupportsManualPeakFinding
        {
            get { return false; }
        }

        public IPeak ManualPeak(IFXData data, IFindPeaksParameters parameters, ref IPeakList peakList)
        {
            throw new NotSupportedException("Manual peak finding is not offered by this integrator.");
        }
    }

    public class QuantFindPeaksMS : ApexPeakFinder
    {
    }

    public class TicIntegrator : ApexPeakFinder
    {
    }
}
