/*
 * Tests the Genie integrator through ILwIntegrator on the synthetic two-peak chromatogram. A local
 * parameter class stands in for the parameter object a caller passes. Parameters() fills it with
 * permissive thresholds, optional timed events and a mocked peak filter. The tests cover timed
 * events, time-range and maximum-count filters, and refused input. Areas here are in
 * counts·seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Moq;
using Xunit;

namespace Integrators.Tests
{
    public class GenieFindPeaksTests
    {
        // The Genie parameters as a caller hands them to ILwIntegrator.FindChromPeaks.
        class GenieParameters : IGenieFindPeaksParameters
        {
            /// <summary>
            /// Parameters() sets only PeakFilterParameters; Filter and TimeRangeRestrictions stay
            /// null unless a test assigns them.
            /// </summary>
            public IPSetGenieIntegrator Parameters { get; set; }
            public IPSetPeakFilter Filter { get; set; }
            public IPSetRangeCollection TimeRangeRestrictions { get; set; }
            public List<IParameterSet> ParameterSets { get; set; } = new List<IParameterSet>();
            public IPSetPeakFilter PeakFilterParameters { get; set; }
            /// <summary>
            /// Returns the first set that is an instance of the type, or null; the list starts
            /// empty, so lookups give null unless a test adds sets.
            /// </summary>
            public IParameterSet ParameterSetByType(Type desiredType) => ParameterSets.FirstOrDefault(desiredType.IsInstanceOfType);
        }

        static GenieParameters Parameters(params IGenieTimedEvent[] events)
        {
            IPSetGenieIntegrator pset = new PSetGenieIntegrator();
            // The threshold and area reject of 1 let both synthetic peaks through. A width of 0.05
            // min is near the peaks' half-height width of 2.355·0.03 ≈ 0.071 min.
            pset.InitialThreshold = 1;
            pset.InitialPeakWidth = 0.05;
            pset.InitialAreaReject = 1;
            foreach (var te in events)
                pset.TimedEvents.Add(te);
            var filter = new Mock<IPSetPeakFilter>();
            // SetupProperty makes PeakFilter a read-write property on the mock, starting at
            // Unspecified, so a test can later switch it to MaximumCount.
            filter.SetupProperty(f => f.PeakFilter, PeakFilterType.Unspecified);
            return new GenieParameters { Parameters = pset, PeakFilterParameters = filter.Object };
        }

        static ILwChromPeak[] FindPeaks(IFindPeaksParameters parameters, ILwXyData chromatogram) =>
            ((LwChromPeakList)((ILwIntegrator)new LwGenieFindPeaks()).FindChromPeaks(parameters, chromatogram)).ToArray();

        /// <summary>
        /// Same Gaussian area as elsewhere, times 60 to turn minutes into seconds: h = 10000 gives
        /// about 45120, h = 5000 about 22560.
        /// </summary>
        static double Area(double h) => h * Chromatograms.Sigma * Math.Sqrt(2 * Math.PI) * 60;

        [Fact]
        public void FindChromPeaksWithATimedEventReturnsBothPeaksWithApexAndArea()
        {
            // Baseline reset at 3 min (between the peaks) changes nothing for clean peaks.
            var parameters = Parameters(new GenieTimedEvent(GenieTimedEventCode.ECBASELINE, 3.0, 0));
            // Without the data scale factor the areas are the plain counts * seconds.
            parameters.Parameters.UseDataScaleFactor = false;
            var peaks = FindPeaks(parameters, Chromatograms.TwoPeaks());

            Assert.Equal(2, peaks.Length);
            Assert.Equal(2.0, peaks[0].CenterX, 2);
            Assert.Equal(4.0, peaks[1].CenterX, 2);
            Assert.InRange(peaks[0].Area, Area(10000) * 0.97, Area(10000) * 1.03);
            Assert.InRange(peaks[1].Area, Area(5000) * 0.97, Area(5000) * 1.03);
            // ApexY and the start/end points are read back from the chromatogram itself.
            Assert.InRange(peaks[0].ApexY, 10000, 10100);
            // Samples are 0.005 min apart, so index 400 is the 2.0-min apex; the peak start is
            // expected within the 0.5 min before it.
            Assert.InRange(peaks[0].StartIndex, 300, 399);
            // EndX must agree with the time at EndIndex to one decimal.
            Assert.Equal(Chromatograms.X[peaks[0].EndIndex], peaks[0].EndX, 1);
        }

        [Fact]
        public void TimedEventEndSwitchesIntegrationOffForTheSecondPeak()
        {
            // The end event at 3.0 min, between the two peaks, leaves only the 2-min peak.
            var peaks = FindPeaks(Parameters(new GenieTimedEvent(GenieTimedEventCode.ECEND, 3.0, 0)), Chromatograms.TwoPeaks());

            Assert.Single(peaks);
            Assert.Equal(2.0, peaks[0].CenterX, 2);
        }

        [Fact]
        public void PeakFiltersKeepTheTimeRangeAndTheLargestPeaks()
        {
            var parameters = Parameters();
            var ranges = new Mock<IPSetRangeCollection>();
            ranges.SetupGet(r => r.UseRanges).Returns(true);
            // A 3–5 min range excludes the 2-min apex and keeps the 4-min one.
            ranges.SetupGet(r => r.Ranges).Returns(new RangeCollection { new MinMaxRange(3.0, 5.0) });
            parameters.TimeRangeRestrictions = ranges.Object;
            Assert.Equal(new[] { 4.0 }, FindPeaks(parameters, Chromatograms.TwoPeaks()).Select(p => Math.Round(p.CenterX, 2)));

            // The same parameters are reused: the range is cleared and the mocked filter switched
            // to keep one peak, the 10000-high one at 2 min.
            parameters.TimeRangeRestrictions = null;
            parameters.PeakFilterParameters.PeakFilter = PeakFilterType.MaximumCount;
            Mock.Get(parameters.PeakFilterParameters).SetupGet(f => f.MaximumPeakCount).Returns(1);
            Assert.Equal(new[] { 2.0 }, FindPeaks(parameters, Chromatograms.TwoPeaks()).Select(p => Math.Round(p.CenterX, 2)));
        }

        [Fact]
        public void EmptyOrWrongInputIsRefused()
        {
            ILwIntegrator integrator = new LwGenieFindPeaks();
            Assert.False(integrator.SupportsManualIntegration);
            ILwChromPeakList list = null;
            // SupportsManualIntegration is false, and the call agrees by throwing
            // NotSupportedException.
            Assert.Throws<NotSupportedException>(() => integrator.ManualPeak(Chromatograms.TwoPeaks(), Parameters(), 1, 3, 0, 0, ref list));
            // A plain IFindPeaksParameters mock is not a Genie parameter object and is expected to
            // give ArgumentException.
            Assert.Throws<ArgumentException>(() => integrator.FindChromPeaks(new Mock<IFindPeaksParameters>().Object, Chromatograms.TwoPeaks()));
            // The integrator needs more than three points.
            Assert.ThrowsAny<Exception>(() => integrator.FindChromPeaks(Parameters(), new BDAChromData()));
        }
    }
}
