using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Moq;
using Xunit;

namespace QualCore.Tests
{
    /// <summary>Peak figures of merit of a chromatogram with Gaussian peaks (sigma 0.05 min).</summary>
    public class PeakUtilitiesTests
    {
        /// <summary>
        /// Moq sets out parameters only through a delegate type that declares them as out.
        /// </summary>
        private delegate void GetPointCallback(int index, out double x, out double y);

        private const double Sigma = 0.05;

        /// <summary>A chromatogram from 0.5 to 2.0 min (step 0.0005) holding one Gaussian peak of height 1000 per center.</summary>
        private static IFXData Chromatogram(params double[] centers)
        {
            var xs = new List<double>();
            var ys = new List<double>();
            // The 1e-9 slack keeps the 2.0 point despite accumulated rounding, giving 3001 points.
            for (double x = 0.5; x <= 2.0 + 1e-9; x += 0.0005)
            {
                double y = 0;
                foreach (double c in centers)
                    y += 1000.0 * Math.Exp(-(x - c) * (x - c) / (2 * Sigma * Sigma));
                // Rounding to 6 digits lets FindIndex below match a center within 1e-6.
                xs.Add(Math.Round(x, 6));
                ys.Add(y);
            }

            var store = new Mock<IFXStore>();
            store.Setup(s => s.GetPoint(It.IsAny<int>(), out It.Ref<double>.IsAny, out It.Ref<double>.IsAny))
                .Callback(new GetPointCallback((int i, out double x, out double y) => { x = xs[i]; y = ys[i]; }));

            var peaks = new List<IPeak>();
            for (int p = 0; p < centers.Length; p++)
            {
                // FindIndex gives -1 for a center off the 0.0005 grid, so centers must lie on it
                // between 0.5 and 2.0.
                int center = xs.FindIndex(x => Math.Abs(x - centers[p]) < 1e-6);
                var peak = new Mock<IChromPeak>();
                peak.SetupGet(k => k.CenterX).Returns(centers[p]);
                peak.SetupGet(k => k.Height).Returns(1000.0);
                // 600 points is 0.3 min, or 6 sigma, on each side. For center 1.0 (index 1000) the
                // peak runs from index 400 (0.7 min) to index 1600 (1.3 min).
                peak.SetupGet(k => k.StartIndex).Returns(center - 600);
                peak.SetupGet(k => k.EndIndex).Returns(center + 600);
                peak.Setup(k => k.BaselineYAtX(It.IsAny<double>())).Returns(0.0);
                peaks.Add(peak.Object);
            }
            var peakList = new Mock<IPeakList>();
            peakList.SetupGet(l => l.Count).Returns(peaks.Count);
            peakList.Setup(l => l[It.IsAny<int>()]).Returns((int i) => peaks[i]);
            // Peak IDs are 1-based: ID = index + 1, which is why the tests pass 1 for the first
            // peak.
            peakList.Setup(l => l.IndexFromID(It.IsAny<int>())).Returns((int id) => id - 1);
            peakList.Setup(l => l.IDFromIndex(It.IsAny<int>())).Returns((int i) => i + 1);
            var results = new Mock<IResultList>();
            // As<IResult>() makes the same mock also an IResult, which is what ResultOfType
            // returns.
            results.Setup(r => r.ResultOfType(typeof(IPeakList))).Returns(peakList.As<IResult>().Object);

            var data = new Mock<IFXData>();
            data.SetupGet(d => d.XYStore).Returns(store.Object);
            data.SetupGet(d => d.ResultList).Returns(results.Object);
            return data.Object;
        }

        [Fact]
        public void GaussianPeak_GivesTextbookWidthPlatesTailingAndSymmetry()
        {
            IFXData data = Chromatogram(1.0);

            // Width at half height of a Gaussian is 2.3548 sigma.
            Assert.Equal(2.3548 * Sigma, PeakUtilities.GetPeakWidthsAtPctHeight(data, 1, 50), 3);
            // EP plates: 5.54 (tR / w0.5)^2 = 5.54 (1 / 0.11774)^2 = 400.
            Assert.InRange(PeakUtilities.CalculatePlateNumber(data, 1, Pharmacopoeia.EP), 395, 405);
            // A Gaussian is symmetric, so tailing and symmetry are both 1.
            Assert.Equal(1.0, PeakUtilities.CalculateTailingFactor(data, 1, Pharmacopoeia.USP), 2);
            Assert.Equal(1.0, PeakUtilities.CalculateSymmetry(data, 1, Pharmacopoeia.EP), 2);
            // Capacity factor (tR - t0) / t0 = (1.0 - 0.25) / 0.25 = 3.
            Assert.Equal(3.0, PeakUtilities.CalculateCapacityfactor(data, 1, 0.25), 6);
        }

        [Fact]
        public void Resolution_UsesThePreviousPeak()
        {
            IFXData data = Chromatogram(1.0, 1.5);

            // EP: 1.18 (t2 - t1) / (w1 + w2) with w = 2.3548 sigma.
            double expected = 1.18 * 0.5 / (2 * 2.3548 * Sigma);
            // Expected is about 2.51. The peaks are 10 sigma apart, so their overlap is
            // negligible.
            Assert.Equal(expected, PeakUtilities.CalculatePeakResolution(data, 2, Pharmacopoeia.EP), 1);
        }

        [Fact]
        public void PeaksOfThe021Integrator_GiveTheirFigures()
        {
            // Two Gaussians (sigma 0.05 min, heights 1000 and 500) at 1.5 and 3.2 min, 0 to 5 min in steps of 0.005 min.
            double[] xs = Enumerable.Range(0, 1001).Select(i => i * 0.005).ToArray();
            // Values are cast to float because SetData takes float intensities.
            float[] ys = xs.Select(x => (float)(1000.0 * Math.Exp(-(x - 1.5) * (x - 1.5) / (2 * Sigma * Sigma))
                + 500.0 * Math.Exp(-(x - 3.2) * (x - 3.2) / (2 * Sigma * Sigma)))).ToArray();
            var chrom = new MSChromatogram();
            ((FXArrayStore)chrom.XYStore).SetData(xs, ys, -1, null);
            ICoreAgileFindPeaksParameters p = new CoreAgileParameters();
            p.AgileIntegratorSettings = new PSetCoreAgile();
            p.Filter = new PSetChromPeakFilter();
            ((IFindPeaks)new CoreAgileIntegratorWrapper(AgileIntegratorVersion.V1)).FindPeaks(chrom, (CoreAgileParameters)p, out IPeakList peaks);

            // The peak is found by position because the integrator assigns the IDs. Single throws
            // unless exactly one peak lies near 3.2.
            int second = peaks.Cast<IChromPeak>().Single(k => Math.Abs(k.CenterX - 3.2) < 0.01).ID;
            Assert.Equal(2.3548 * Sigma, PeakUtilities.GetPeakWidthsAtPctHeight(chrom, second, 50), 2);
            Assert.Equal(1.0, PeakUtilities.CalculateSymmetry(chrom, second, Pharmacopoeia.EP), 1);
            // 1.18 × 1.7 / (2 × 0.11774) ≈ 8.52.
            Assert.InRange(PeakUtilities.CalculatePeakResolution(chrom, second, Pharmacopoeia.EP), 8, 9);
        }

        [Fact]
        public void TailingFactor_OtherThanUsp_IsRefusedWithItsMessage()
        {
            IFXData data = Chromatogram(1.0);

            // Only USP is accepted, and the message is matched exactly.
            var ex = Assert.Throws<ArgumentException>(() => PeakUtilities.CalculateTailingFactor(data, 1, Pharmacopoeia.EP));
            Assert.Equal("Allowed USP", ex.Message);
        }
    }
}
