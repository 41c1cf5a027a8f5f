using System;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Quant.Tests
{
    public class SystemSuitabilityTests
    {
        // A Gaussian peak at 5.0 min with sigma 0.05 min, sampled every 0.005 min from 4.5 to 5.5.
        private static void GaussianPeak(out IFXData data, out ChromPeakList peaks)
        {
            int n = 201;
            double[] x = new double[n];
            float[] y = new float[n];
            for (int i = 0; i < n; i++)
            {
                x[i] = 4.5 + 0.005 * i;
                y[i] = (float)(100.0 * Math.Exp(-0.5 * Math.Pow((x[i] - 5.0) / 0.05, 2)));
            }
            var chrom = new MSChromatogram();
            ((IFXArrayStore)chrom.XYStore).SetData(x, y, n, new MinMaxRange(x[0], x[n - 1]));
            data = chrom;
            peaks = new ChromPeakList();
            peaks.Add(new ChromPeak { ID = 1, StartIndex = 0, EndIndex = n - 1, CenterX = 5.0, Height = 100.0, StartX = 4.5, EndX = 5.5 });
        }

        [Fact]
        public void GaussianPeak_PlatesTailingAndCapacityFactor()
        {
            IFXData data;
            ChromPeakList peaks;
            GaussianPeak(out data, out peaks);
            var pset = new PSetSystemSuitability { PharmacopoeiaType = Pharmacopoeia.USP, ColumnVoidTime = 1.0, ColumnLength = 15.0 };

            SystemSuitability.CalculateSystemSuitability(data, peaks, pset);

            var peak = (IChromPeak)peaks[0];
            // USP plates 5.54 (t / W0.5)^2 equal (t / sigma)^2 = 10000 for a Gaussian.
            Assert.InRange(peak.Plates, 9800, 10200);
            Assert.InRange(peak.TailingFactor, 0.97, 1.03);
            Assert.Equal(4.0, peak.CapacityFactor, 6);
            Assert.InRange(peak.PlatesPerMeter, 9800 / 0.15, 10200 / 0.15);
        }

        [Fact]
        public void GaussianPeakOnDriftingSignal_SigmaPlatesAndResolution()
        {
            IFXData data;
            ChromPeakList peaks;
            GaussianPeak(out data, out peaks);
            // The signal drifts up by 20 counts per minute, so the two inflection points lie at different heights.
            int n = 201;
            double[] x = new double[n];
            float[] y = new float[n];
            for (int i = 0; i < n; i++)
            {
                x[i] = 4.5 + 0.005 * i;
                y[i] = (float)(100.0 * Math.Exp(-0.5 * Math.Pow((x[i] - 5.0) / 0.05, 2)) + 20.0 * (x[i] - 4.5));
            }
            ((IFXArrayStore)data.XYStore).SetData(x, y, n, new MinMaxRange(x[0], x[n - 1]));

            SystemSuitability.CalculateSystemSuitability(data, peaks, new PSetSystemSuitability { PharmacopoeiaType = Pharmacopoeia.MicromolarUS });

            var peak = (IChromPeak)peaks[0];
            // Sigma 0.05 min, the inflection points found on the 0.005 min grid (0.055).
            Assert.InRange(SystemSuitability.GetSigma(data, peaks, 0), 0.045, 0.06);
            // (t / sigma)^2 = (5.0 / 0.05)^2 = 10000.
            Assert.InRange(peak.Plates, 7000, 12500);
            // The first peak is measured from time zero: 5.0 / (2 * 0.05) = 50.
            Assert.InRange(peak.Resolution, 40, 56);
        }
    }
}
