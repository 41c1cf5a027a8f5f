/*
 * Tests the analysis flow on .d folders written with a DATA.MS writer. It covers the licence gate,
 * TIC reading, peak integration, noise-range selection, tab export and batch persistence. The
 * licence folder, first-use date and installed-data-system flag are static settings, so tests that
 * raise the flag reset it in finally. Outcomes are read from the sample's TIC and from the shared
 * log. The log is filtered by each sample's unique file name so that entries from other samples do
 * not match.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace BrilaTro.Analysis.Tests
{
    public class AnalyzerTests
    {
        /// <summary>
        /// This progress stub never cancels and ignores descriptions, so analysis runs to its end
        /// without a UI.
        /// </summary>
        sealed class Progress : IProgress
        {
            public CancellationTokenSource CancellationTokenSource { get; set; } = new CancellationTokenSource();
            public bool Cancelled { get; set; }
            public int Value { get; set; }
            public bool IsDisposing => false;
            public string Description { set { } }
            public void Close() { }
        }

        /// <summary>
        /// Log items from every test share one list; matching on the sample's unique name keeps
        /// only this sample's entries. Null items and null messages are skipped.
        /// </summary>
        static Logging.Log[] LogOf(string sampleName) =>
            Logging.Logging.Items.Where(l => l != null && (l.Message ?? "").Contains(sampleName)).ToArray();

        // A sample whose .d folder holds a DATA.MS of five scans, analysed up to the traces, with the grace time
        // of the installation long over and no licence file.
        static Sample AnalyzeUnlicensed(TempFolder folder, DateTime acquired)
        {
            // An empty licence folder and a first-use date 100 days back leave the installation
            // past its grace time with no licence.
            AppSettings.Instance.Common.LicenseFolder = Directory.CreateDirectory(folder.File("licence")).FullName;
            AppSettings.Instance.Common.FirstUseDate = DateTime.Now.AddDays(-100);
            var batch = new Batch { BatchPath = folder.Path };
            var sample = batch.SampleList.NewSample();
            // A GUID in the name keeps each call's folder and log entries apart when the helper
            // runs twice in one folder.
            sample.FileNameWithoutExtension = "S" + Guid.NewGuid().ToString("N");
            sample.DataPath = folder.Path;
            Directory.CreateDirectory(sample.FullFileName);
            var writer = new Agilent.MassSpectrometry.MSDChem.MSDChemDataMSFile(true);
            Assert.True(writer.OpenWrite(Path.Combine(sample.FullFileName, "DATA.MS")));
            for (int i = 0; i < 5; i++)
                writer.AppendSpectrum(new double[] { 50, 69, 131 }, new double[] { 100 * (i + 1), 200, 300 }, 1.0 + i * 0.5);
            writer.Close(true);
            // The acquisition date is set before Analyze because the licence gate decides on it.
            sample.AcqDateTime = acquired;

            new Analyzer(sample, new Progress()).Analyze(AnalysisAction.OnlyTICandFID, Data.TicPeakFinder.Integration, false);
            return sample;
        }

        [Fact]
        public void WithoutALicenceNoTraceIsLoadedAndOldDataPassesTheGate()
        {
            using (var folder = new TempFolder())
            {
                var refused = AnalyzeUnlicensed(folder, DateTime.Now);
                var log = LogOf(refused.FileNameWithoutExtension);
                Assert.Contains(log, l => l.Severity == Logging.Severity.Critical && l.Message.Contains("missing license"));
                // Refused data gets a critical missing-licence log entry and no TIC at all.
                Assert.Null(refused.Tic);

                // Data older than 30 days needs no licence: past the translation step (no
                // translator on this machine) the TIC is read from DATA.MS.
                var old = AnalyzeUnlicensed(folder, DateTime.Now.AddDays(-60));
                log = LogOf(old.FileNameWithoutExtension);
                Assert.DoesNotContain(log, l => l.Severity == Logging.Severity.Critical);
                Assert.Contains(log, l => l.Message.StartsWith("Translation required"));
                // These are the retention times and TIC sums worked out from the five scans that
                // AnalyzeUnlicensed writes.
                Assert.Equal(new[] { 1.0, 1.5, 2.0, 2.5, 3.0 }, old.Tic.ChromatogramPoints.Xs);
                Assert.Equal(new[] { 600.0, 700, 800, 900, 1000 }, old.Tic.ChromatogramPoints.Ys);
            }
        }
    
        [Fact]
        public void IntegrationFindsThePeaksOfATicWhereTheDataSystemIsInstalled()
        {
            using (var folder = new TempFolder())
            {
                var batch = BatchTests.TwoSamples(folder.Path);
                var tic = batch.SampleList[0].Tic;
                // Integration finds peaks only with this static flag raised, so it is reset in
                // finally to keep other tests seeing it false.
                AppSettings.IsMassHunterWorkstationInstalled = true;
                try
                {
                    var peaks = new Analyzer(batch.SampleList[0]).Integrate(tic, double.MinValue, double.MaxValue);
                    // Retention times are compared after rounding to one decimal place.
                    Assert.Equal(new[] { 3.0, 6.0 }, peaks.Select(p => Math.Round(p.Rt, 1)));
                    Assert.True(peaks[0].Area > peaks[1].Area);
                }
                finally
                {
                    AppSettings.IsMassHunterWorkstationInstalled = false;
                }
            }
        }
    
        [Fact]
        public void WithoutTheDataSystemIntegrationFindsNoPeaksAndKeepsTheOldOnes()
        {
            using (var folder = new TempFolder())
            {
                var tic = BatchTests.TwoSamples(folder.Path).SampleList[0].Tic;
                // A manual peak from 2.8 to 3.2 is set first. With the flag false, integration
                // returns nothing and this peak stays as the TIC's only peak.
                var old = tic.ManualIntegrate(2.8, 100, 3.2, 100);

                var peaks = new Analyzer(tic.Sample).Integrate(tic, double.MinValue, double.MaxValue);

                Assert.Empty(peaks);
                Assert.Equal(new[] { old }, tic.Peaks);
            }
        }
    
        [Fact]
        public void TheQuietestNoiseRangesAreFoundAwayFromPeaksAndBusyStretches()
        {
            // One point a second: +-1 noise in the first two minutes, +-20 after, a peak at 3 min.
            var xs = Enumerable.Range(0, 600).Select(i => i / 60.0).ToArray();
            // Alternating the sign each point makes the spread 2 before x = 2 and 40 after. The
            // Gaussian adds up to 5000 centred on x = 3.
            var ys = xs.Select((x, i) => 100 + (i % 2 == 0 ? 1 : -1) * (x < 2 ? 1 : 20)
                                         + 5000 * Math.Exp(-Math.Pow((x - 3) / 0.03, 2))).ToArray();

            // Ranges are sought over x from 0 to 10, and the asserts treat the first range
            // returned as the quietest.
            var ranges = new SignalNoiseCalculator(new ChromatogramPoints(xs, ys), 20, 60).GetOptimalRanges(new DataRange(0, 10));

            // The expected 2 matches the 101-to-99 spread of the quiet stretch, compared to six
            // decimal places.
            Assert.Equal(2, ranges[0].Noise, 6);
            Assert.True(ranges[0].MinX >= 0 && ranges[0].MaxX < 2);
            Assert.True(ranges.Sum(r => r.Length) >= 60);
            Assert.DoesNotContain(ranges, r => r.MinX <= 3 && r.MaxX >= 3);
        }
    
        [Fact]
        public void AnAnalysedSampleIsExportedAsTabFilesInItsDataFolder()
        {
            using (var folder = new TempFolder())
            {
                var sample = AnalyzeUnlicensed(folder, DateTime.Now.AddDays(-60));

                // Export writes into the sample's own data folder.
                ExportHelper.Export(sample);

                // There is one line per TIC point: the time to three decimals, a tab, then the TIC
                // sum traced above.
                Assert.Equal(new[] { "1.000\t600", "1.500\t700", "2.000\t800", "2.500\t900", "3.000\t1000" },
                    File.ReadAllLines(Path.Combine(sample.FullFileName, "chromatogram.tab")));
                // data.tab only needs at least one line per scan; the remaining files only need to
                // exist.
                Assert.True(File.ReadAllLines(Path.Combine(sample.FullFileName, "data.tab")).Length >= 5);
                foreach (var name in new[] { "peak.tab", "hit.tab", "spectra.tab", "hitspectra.tab" })
                    Assert.True(File.Exists(Path.Combine(sample.FullFileName, name)), name);
            }
        }

        [Fact]
        public void AnOldSampleIsAnalysedToItsPeaksAndItsBatchIsSavedAndReadBack()
        {
            using (var folder = new TempFolder())
            {
                // The README example: a .d whose DATA.MS holds a peak at 2.5 minutes (one scan a second).
                var batch = new Batch { BatchPath = folder.Path };
                var sample = batch.SampleList.NewSample();
                sample.FileNameWithoutExtension = "Oil3";
                sample.SampleName = "Oil3";
                sample.DataPath = folder.Path;
                Directory.CreateDirectory(sample.FullFileName);
                var writer = new Agilent.MassSpectrometry.MSDChem.MSDChemDataMSFile(true);
                Assert.True(writer.OpenWrite(Path.Combine(sample.FullFileName, "DATA.MS")));
                for (int i = 0; i < 300; i++)
                {
                    // i / 60.0 places the 300 scans from 0 to just under 5. The abundances keep
                    // the ratio 1 : 1/2 : 1/4 at every scan.
                    var rt = i / 60.0;
                    var h = 10 + 5000 * Math.Exp(-Math.Pow((rt - 2.5) / 0.03, 2));
                    writer.AppendSpectrum(new double[] { 50, 69, 131 }, new double[] { h, h / 2, h / 4 }, rt);
                }
                writer.Close(true);
                sample.AcqDateTime = DateTime.Now.AddDays(-60); // older data passes the licence gate
                AppSettings.Instance.Common.LicenseFolder = Directory.CreateDirectory(folder.File("licence")).FullName;
                AppSettings.Instance.Common.FirstUseDate = DateTime.Now.AddDays(-100);
                // Integration finds peaks only with this flag raised, so it is set around Analyze
                // and reset in finally.
                AppSettings.IsMassHunterWorkstationInstalled = true;
                try
                {
                    new Analyzer(sample, new Progress()).Analyze(AnalysisAction.TICandFIDpeakFind, Data.TicPeakFinder.Integration, false);
                }
                finally
                {
                    AppSettings.IsMassHunterWorkstationInstalled = false;
                }
                // Exactly one peak must be found, at 2.5 to one decimal place.
                Assert.Equal(2.5, sample.Tic.Peaks.Single().Rt, 1);

                batch.NewLog().Comment = "analysed";
                // The batch is written as run1 and read into a fresh Batch, whose peak list must
                // hold the same area to three decimal places.
                BatchPersisterService.WriteToFile(batch, batch.BatchPath, "run1");
                var read = new Batch();
                BatchPersisterService.ReadFromFile(read, folder.Path, "run1");
                Assert.Equal(sample.Tic.Peaks.Single().Area, read.PeakList.Single().Area, 3);
            }
        }
    }
}
