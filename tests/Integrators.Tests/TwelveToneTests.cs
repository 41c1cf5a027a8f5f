/*
 * Integrates the synthetic two-peak signal with the twelve-tone integrator. Each test gets its own
 * temp folder, which Dispose deletes. One test round-trips parameters and the signal through XML
 * and integrates the result. Others check that a stop event and area reject drop peaks, that a
 * peak survives an XML round trip, and that an empty signal gives no peaks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator;
using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.DataStructures;
using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces;
using Xunit;

namespace Integrators.Tests
{
    public class TwelveToneTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "twelvetone-" + Guid.NewGuid().ToString("N"));

        public TwelveToneTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        static EquidistantSignalData Signal()
        {
            // Start 0 and step 0.005 rebuild the X grid of Chromatograms: 1201 points give XMax =
            // 1200·0.005 = 6.0, which the round-trip test checks.
            var signal = new EquidistantSignalData(0.0, 0.005, Chromatograms.Y.Select(y => (double)y).ToArray());
            signal.XUnitType = TimeUnitType.Minutes;
            return signal;
        }

        // Parameters and signal are read from XML as the callers keep them, then integrated.
        [Fact]
        public void ParametersAndSignalReadFromXmlAreIntegratedIntoTwoPeaks()
        {
            var parameters = new TwelveToneParameters();
            parameters.PeakParameters.AreaReject = 1.0;
            string parameterFile = Path.Combine(dir, "parameters.xml"), signalFile = Path.Combine(dir, "signal.xml");
            Assert.True(parameters.WriteToXml(parameterFile));
            Assert.True(Signal().WriteToXml(signalFile));

            var readParameters = new TwelveToneParameters().ReadFromXml(parameterFile);
            var readSignal = new EquidistantSignalData().ReadFromXml(signalFile);
            Assert.Equal(1.0, readParameters.PeakParameters.AreaReject);
            // Timed events are not part of the XML; the caller adds them.
            readParameters.AddTimedEvent(0.0, 1.0, TimedEventType.ResetNow);
            Assert.Equal(6.0, readSignal.XMax, 6);

            TwelveTone.DoIntegration(readSignal, readParameters, out IList<IPeak> peaks);

            Assert.Equal(new[] { 2.0, 4.0 }, peaks.Select(p => Math.Round(p.RetentionTime, 2)));
            // Areas in counts * minutes (the signal's time unit).
            Assert.InRange(peaks[0].Area, 10000 * Chromatograms.Sigma * Math.Sqrt(2 * Math.PI) * 0.97, 10000 * Chromatograms.Sigma * Math.Sqrt(2 * Math.PI) * 1.03);
            // Both peaks share σ, so their area ratio equals their height ratio, 10000/5000 = 2.
            Assert.Equal(2.0, peaks[0].Area / peaks[1].Area, 1);
            Assert.Equal(PeakTypeEnum.NormalPeak, peaks[0].PeakType);
            // The peak start sits on the synthetic baseline of 100.
            Assert.InRange(peaks[0].StartBase, 99, 101);
        }

        [Fact]
        public void StopIntegrateEventAndAreaRejectDropPeaks()
        {
            var parameters = new TwelveToneParameters();
            // The 3.0 argument lies between the two apexes, so only the 2-min peak is reported.
            parameters.AddTimedEvent(0.0, 3.0, TimedEventType.StopIntegrate);
            TwelveTone.DoIntegration(Signal(), parameters, out IList<IPeak> peaks);
            Assert.Equal(new[] { 2.0 }, peaks.Select(p => Math.Round(p.RetentionTime, 2)));

            parameters = new TwelveToneParameters();
            // An area reject of 500 counts·min sits between the two areas, about 752 and 376, so
            // the 4-min peak is dropped.
            parameters.PeakParameters.AreaReject = 500;
            TwelveTone.DoIntegration(Signal(), parameters, out peaks);
            Assert.Equal(new[] { 2.0 }, peaks.Select(p => Math.Round(p.RetentionTime, 2)));
        }

        // An integrated peak is saved as XML and read back, as a caller keeps its results.
        [Fact]
        public void IntegratedPeakIsSavedToXmlAndReadBack()
        {
            TwelveTone.DoIntegration(Signal(), new TwelveToneParameters(), out IList<IPeak> peaks);
            var peak = (Peak)peaks[0];
            string peakFile = Path.Combine(dir, "peak.xml");

            Assert.True(peak.WriteToXml(peakFile));
            var read = new Peak().ReadFromXml(peakFile);

            Assert.Equal(peak.RetentionTime, read.RetentionTime);
            Assert.Equal(peak.Area, read.Area);
            Assert.Equal(peak.PeakCode, read.PeakCode);
        }

        [Fact]
        public void EmptySignalGivesNoPeaks()
        {
            // This overload takes X and Y arrays directly; both are empty here.
            TwelveTone.DoIntegration(new double[0], new double[0], new TwelveToneParameters(), out IList<IPeak> peaks);
            Assert.Empty(peaks);
        }
    }
}
