using System;
using System.Linq;
using BrilaTro;
using Xunit;

namespace BrilaTro.Tests
{
    public class IntegratorTests
    {
        // Two Gaussian peaks (apex 2.0 and 4.0 min, sigma 0.03 min, heights 10000 and 5000) on a
        // flat baseline of 100 counts, sampled every 0.005 min (12 Hz) from 0 to 6 min.
        static ChromatogramPoints TwoPeaks(double baseline = 100)
        {
            var xs = Enumerable.Range(0, 1201).Select(i => i * 0.005).ToArray();
            double G(double x, double apex, double h) => h * Math.Exp(-(x - apex) * (x - apex) / (2 * 0.03 * 0.03));
            var ys = xs.Select(x => baseline + G(x, 2.0, 10000) + G(x, 4.0, 5000)).ToArray();
            return new ChromatogramPoints(xs, ys, "TIC");
        }

        // Area of a Gaussian in count*s: h * sigma * sqrt(2 pi) * 60.
        static double Area(double h) => h * 0.03 * Math.Sqrt(2 * Math.PI) * 60;

        static PeakValues[] Integrate(ChromatogramPoints points, bool followBaseline, int threshold = 8, double areaReject = 1000)
        {
            // The parameters as IntegratorDefinition holds them by default (as 013 passes them on).
            return new Integrator.Integrator().Integrate(points, threshold, 0.07, areaReject, 0, 1000,
                followBaseline, true, 1, 2, 2, 2, 50, 8).OrderBy(p => p.Rt).ToArray();
        }

        [Fact]
        public void FindsTwoGaussianPeaksWithTheirApexAndArea()
        {
            var peaks = Integrate(TwoPeaks(), false);

            Assert.Equal(2, peaks.Length);
            Assert.Equal(2.0, peaks[0].Rt, 2);
            Assert.Equal(4.0, peaks[1].Rt, 2);
            Assert.InRange(peaks[0].Area, Area(10000) * 0.9, Area(10000) * 1.1);
            Assert.InRange(peaks[1].Area, Area(5000) * 0.9, Area(5000) * 1.1);
        }
    }
}
