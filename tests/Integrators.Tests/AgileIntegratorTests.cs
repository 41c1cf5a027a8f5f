/*
 * Runs the Agile integrator wrappers on the synthetic two-peak chromatogram from Chromatograms.
 * Automatic peak finding goes through IFindPeaks. Manual integration replaces an overlapped peak.
 * The lightweight ILwIntegrator path finds peaks and integrates manually. Expected areas come from
 * the Gaussian area formula in Area, within a percentage tolerance.
 */
using System;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Moq;
using Xunit;

namespace Integrators.Tests
{
    public class AgileIntegratorTests
    {
        /// <summary>
        /// The area of a Gaussian is h·σ·√(2π). With σ = 0.03 min, h = 10000 gives about 752
        /// counts·min and h = 5000 about 376.
        /// </summary>
        static double Area(double h) => h * Chromatograms.Sigma * Math.Sqrt(2 * Math.PI); // counts * min

        static MSChromatogram Chromatogram()
        {
            var chrom = new MSChromatogram();
            ((FXArrayStore)chrom.XYStore).SetData(Chromatograms.X, Chromatograms.Y, -1, null);
            return chrom;
        }

        static CoreAgileParameters Parameters()
        {
            // Both the integrator settings and the filter are set, through the parameters
            // interface.
            ICoreAgileFindPeaksParameters p = new CoreAgileParameters();
            p.AgileIntegratorSettings = new PSetCoreAgile();
            p.Filter = new PSetChromPeakFilter();
            return (CoreAgileParameters)p;
        }

        /// <summary>
        /// Hidden peaks are dropped and the rest sorted by apex time, so index 0 is the 2-min peak
        /// and index 1 the 4-min peak.
        /// </summary>
        static IChromPeak[] Visible(IPeakList list) => list.Cast<IChromPeak>().Where(p => p.Visible).OrderBy(p => p.CenterX).ToArray();

        // As a Qual caller finds peaks through IFindPeaks.
        [Fact]
        public void FindPeaksGivesBothPeaksAndRecordsTheHistory()
        {
            var chrom = Chromatogram();
            IFindPeaks finder = new CoreAgileIntegratorWrapper(AgileIntegratorVersion.V1);
            finder.FindPeaks(chrom, Parameters(), out IPeakList peakList);

            var peaks = Visible(peakList);
            Assert.Equal(new[] { 2.0, 4.0 }, peaks.Select(p => Math.Round(p.CenterX, 2)));
            // The tolerance is ±3%, about 730–775 counts·min.
            Assert.InRange(peaks[0].Area, Area(10000) * 0.97, Area(10000) * 1.03);
            Assert.InRange(peaks[1].Height, 4900, 5100);
            // FindPeaks also stores the list on the chromatogram.
            Assert.Same(peakList, chrom.PeakList);
            Assert.Equal("Agile", chrom.XYProcessingHistory.AlgorithmInfo.VariationName);
        }

        [Fact]
        public void ManualPeakReplacesTheOverlappedPeak()
        {
            var chrom = Chromatogram();
            IFindPeaks finder = new CoreAgileIntegratorWrapper(AgileIntegratorVersion.V2);
            finder.FindPeaks(chrom, Parameters(), out IPeakList peakList);
            // The ID of the 4-min peak, which the manual peak below is expected to delete.
            int secondId = Visible(peakList)[1].ID;

            var manual = new Mock<IPSetManualIntegration>();
            // Baseline points at 100 counts on both ends match the flat baseline of the synthetic
            // data.
            manual.SetupGet(m => m.Baseline1X).Returns(3.8);
            manual.SetupGet(m => m.Baseline2X).Returns(4.2);
            manual.SetupGet(m => m.Baseline1Y).Returns(100);
            manual.SetupGet(m => m.Baseline2Y).Returns(100);
            var parameters = new FindPeaksManualAgileParameters
            {
                PeakFinderParameters = new PSetCoreAgile(),
                PeakFilterParameters = new PSetChromPeakFilter(),
                ManualPeakParameters = manual.Object
            };

            // The IDs of the peaks removed by the manual peak are returned. The list passed by ref
            // is updated in place, and newKey is the ID of the added peak.
            int[] deleted = new CoreAgileIntegratorWrapper(AgileIntegratorVersion.V2).FindManualPeak(chrom, parameters, ref peakList, out int newKey);

            Assert.Equal(new[] { secondId }, deleted);
            var manualPeak = peakList.Cast<IChromPeak>().Single(p => p.ID == newKey);
            Assert.Equal(PeakFlags.Manual, manualPeak.PeakType);
            Assert.Equal(4.0, manualPeak.CenterX, 2);
            // Between 3.8 and 4.2 min (+-6.7 sigma) the whole peak lies above the baseline of 100.
            Assert.InRange(manualPeak.Area, Area(5000) * 0.98, Area(5000) * 1.02);
        }

        [Fact]
        public void LightWeightIntegratorFindsPeaksAndIntegratesManually()
        {
            ILwIntegrator integrator = new LwAgileIntegratorWrapper(AgileIntegratorVersion.V1);
            // With a maximum of one peak, the taller peak (10000 at 2 min) is the one expected to
            // remain.
            var filter = new PSetChromPeakFilter { PeakFilter = PeakFilterType.MaximumCount, MaximumPeakCount = 1 };
            ICoreAgileFindPeaksParameters p = Parameters();
            p.Filter = filter;
            var peaks = (LwChromPeakList)integrator.FindChromPeaks(p, Chromatograms.TwoPeaks());
            Assert.Equal(new[] { 2.0 }, peaks.Select(pk => Math.Round(pk.CenterX, 2)));

            ILwChromPeakList list = peaks;
            // The window from 1.8 to 2.2 min surrounds the first peak; afterwards the list holds
            // only the new manual peak.
            var manual = integrator.ManualPeak(Chromatograms.TwoPeaks(), null, 1.8, 2.2, 100, 100, ref list);
            Assert.Equal(1, list.Count);
            Assert.Same(manual, ((LwChromPeakList)list)[0]);
            Assert.InRange(manual.Area, Area(10000) * 0.98, Area(10000) * 1.02);

            // A mocked ILwXyData with default members is expected to be refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => integrator.FindChromPeaks(p, new Mock<ILwXyData>().Object));
        }
    }
}
