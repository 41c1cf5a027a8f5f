/*
 * Runs the Genie peak integrator on synthetic chromatograms of Gaussian peaks and checks the peaks
 * it finds against apex, height and area values computed from the peak shape. Default() takes the
 * list's default integrator definition with Genie chosen, and each test changes one or two of its
 * settings before Integrate passes them to the integrator and sorts the peaks by retention time.
 * The last test calls manual integration directly and reads its result from a private field
 * through reflection.
 */
using System;
using System.Linq;
using Xunit;

namespace BrilaTro.Tests
{
    public class IntegratorTests
    {
        const double Sigma = 0.03; // min

        // Two Gaussian peaks (apex 2.0 and 4.0 min, heights 10000 and 5000) on a baseline rising
        // by slope per min, sampled every 0.005 min from 0 to 6 min.
        static ChromatogramPoints TwoPeaks(double baseline = 100, double height2 = 5000, double slope = 0)
        {
            // 1201 points 0.005 min apart cover 0 to 6 min, both ends included.
            var xs = Enumerable.Range(0, 1201).Select(i => i * 0.005).ToArray();
            // A Gaussian with standard deviation Sigma has area h * Sigma * sqrt(2 * pi) in counts
            // * minutes, which Area turns into seconds: for h = 10000 that is about 752 counts *
            // min, or about 45120 counts * s.
            double G(double x, double apex, double h) => h * Math.Exp(-(x - apex) * (x - apex) / (2 * Sigma * Sigma));
            var ys = xs.Select(x => baseline + slope * x + G(x, 2.0, 10000) + G(x, 4.0, height2)).ToArray();
            return new ChromatogramPoints(xs, ys, "TIC");
        }

        // Peak area in counts * seconds.
        static double Area(double h) => h * Sigma * Math.Sqrt(2 * Math.PI) * 60;

        // As the analysis (013) runs the "Genie" algorithm with an integrator definition.
        static PeakValues[] Integrate(ChromatogramPoints points, IntegratorDefinition d) =>
            new Integrator.Integrator().Integrate(points, d.Threshold, d.PeakWidth, d.AreaReject, d.BeginTime, d.EndTime,
                d.EnableFollowBaseline, d.EnableMergeAdjacentPeak, d.MergeAdjacentPeakValleyPercent,
                d.NegativeWeight, d.NoiseWeight, d.GaussianShape, d.FilterWidth, d.FilterCycles).OrderBy(p => p.Rt).ToArray();

        static IntegratorDefinition Default()
        {
            var definition = new IntegratorDefinitionList().AddDefaultItem();
            definition.Algorithm = IntegratorAlgorithm.Genie;
            return definition;
        }

        [Fact]
        public void FindsTwoGaussianPeaksWithTheirApexAndArea()
        {
            var peaks = Integrate(TwoPeaks(), Default());

            Assert.Equal(2, peaks.Length);
            Assert.Equal(2.0, peaks[0].Rt, 2);
            Assert.Equal(4.0, peaks[1].Rt, 2);
            Assert.InRange(peaks[0].Area, Area(10000) * 0.98, Area(10000) * 1.02);
            Assert.InRange(peaks[1].Area, Area(5000) * 0.98, Area(5000) * 1.02);
            Assert.InRange(peaks[0].Height, 9900, 10100);
            Assert.InRange(peaks[0].BeginBl, 99, 101);
        }

        [Fact]
        public void WithoutFollowingTheBaselineThePeaksKeepTheIntegratorBaseline()
        {
            var definition = Default();
            definition.EnableFollowBaseline = false;
            var peaks = Integrate(TwoPeaks(baseline: 300), definition);

            Assert.Equal(new[] { 2.0, 4.0 }, peaks.Select(p => Math.Round(p.Rt, 2)));
            Assert.All(peaks, p => Assert.Equal(300, p.BeginBl, 0));
            // Both peaks have the same width, so their areas stand in the ratio of their heights,
            // 10000 to 5000.
            Assert.Equal(2.0, peaks[0].Area / peaks[1].Area, 2);
        }

        [Fact]
        public void TheFollowedBaselineIsPulledOntoASlopingSignalBesideThePeaks()
        {
            var peaks = Integrate(TwoPeaks(slope: 100), Default());

            // With a slope of 100 per minute the signal beside the peaks is 100 + 100 * x, and
            // both baseline ends of each peak must lie within 1 count of it.
            Assert.All(peaks, p => Assert.InRange(p.BeginBl - (100 + 100 * p.BeginX), -1, 1));
            Assert.All(peaks, p => Assert.InRange(p.EndBl - (100 + 100 * p.EndX), -1, 1));
            Assert.InRange(peaks[1].Area, Area(5000) * 0.99, Area(5000) * 1.01);
        }

        [Fact]
        public void AreaRejectAndWindowDropPeaks()
        {
            var definition = Default();
            // Area(1000) is about 4512; the second peak, 500 high, has about 2256 and is rejected,
            // while the first, 10000 high, has about 45120 and is kept.
            definition.AreaReject = Area(1000); // the second peak is smaller
            var peaks = Integrate(TwoPeaks(height2: 500), definition);
            Assert.Equal(2.0, Assert.Single(peaks).Rt, 2);

            definition = Default();
            // A window starting at 3 min leaves out the peak at 2 min.
            definition.BeginTime = 3;
            Assert.Equal(4.0, Assert.Single(Integrate(TwoPeaks(), definition)).Rt, 2);
        }

        [Fact]
        public void AHighThresholdMissesASmallPeak()
        {
            var definition = Default();
            // With no area reject only the threshold decides: the 200-high peak is found at the
            // default threshold and missed at 12.
            definition.AreaReject = 0;
            Assert.Equal(2, Integrate(TwoPeaks(height2: 200), definition).Length);
            definition.Threshold = 12;
            Assert.Equal(2.0, Assert.Single(Integrate(TwoPeaks(height2: 200), definition)).Rt, 2);
        }

        [Fact]
        public void ManualIntegrationOverFractionalMinutesGivesThePeakArea()
        {
            var points = TwoPeaks();
            var integrator = new Integrator.Integrator();
            // Integrates from 1.8 to 2.2 min, about 6.7 sigma on each side of the apex, with the
            // baseline at 100 at both ends.
            integrator.ManualIntegrateChromatogram(new Integrator.Signal { X = points.Xs, Y = points.Ys }, 1.8, 100, 2.2, 100, false);

            // The peak record the manual integrator writes; its area is in counts * minutes, values
            // scaled by 10 and the area by 1/1000.
            var records = (System.Collections.ArrayList)typeof(Integrator.Integrator)
                .GetField("CardinalPointFile", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(integrator);
            // The private CardinalPointFile list holds the records; the one with a nonzero
            // flag_peak carries the peak, and Single requires that there be exactly one.
            var peak = records.Cast<Integrator.DescriptorRecord>().Single(r => r.flag_peak != 0).PEAK;
            Assert.Equal(2.0, peak.getRetention_time(), 2);
            // Expected area: dividing Area(10000) by 60 gives counts * min, and the scalings by 10
            // and by 1/1000 add a factor of 1/100, so 45120 / 6000, about 7.52.
            Assert.InRange(peak.getArea(), Area(10000) / 6000 * 0.98, Area(10000) / 6000 * 1.02);
        }
    }
}
