/*
 * Tests that take peaks through lining up, breaking a correlation, manual lineup, library search
 * and deletion, full analysis of a written DATA.MS, peak merging, the inline multiplier and RI
 * calculation from a calibration in the data folder. The library tests share an XML library that
 * AlphaBetaLibrary builds from two peaks carrying the spectra in Spectra. WithLibraries swaps the
 * method's library list so that it holds only the given libraries while the test body runs, then
 * restores it. Tests that need scans first write an MSD DATA.MS into the sample's .d folder, so
 * that analysis and merging read real data.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace BrilaTro.Analysis.Tests
{
    public class LineupSearchTests
    {
        // Two samples, each with TIC and FID peaks at 3 and 6 minutes, correlated as the analysis leaves them,
        // the TIC peaks with the library hit that a search gives them (lining up needs hit matches).
        static Batch TwoCorrelatedSamples(string path)
        {
            // Reuses the shared two-sample batch, so each sample already has its TIC trace and the
            // 800/1000/1200 calibration but no peaks yet.
            var batch = BatchTests.TwoSamples(path);
            foreach (var sample in batch.SampleList)
            {
                sample.ColumnPhase = ColumnPhaseType.NonPolar; // as Analyzer.ImportFileInfo sets it from the settings
                var fid = sample.NewChromatogram(ChromatogramType.Fid);
                fid.ChromatogramPoints = BatchTests.Trace((3, 800), (6, 300));
                // The FID shares the TIC's calibration points object, so peaks at the same time
                // get the same RI.
                fid.RiCalPoints = sample.Tic.RiCalPoints;
                foreach (var chromatogram in new[] { sample.Tic, fid })
                {
                    chromatogram.ManualIntegrate(2.8, 100, 3.2, 100);
                    chromatogram.ManualIntegrate(5.8, 100, 6.2, 100);
                }
                // The name depends only on which side of 4 minutes the peak lies. Both samples'
                // 3-minute TIC peaks become alpha and their 6-minute peaks beta, each with match
                // 95.
                foreach (var peak in sample.Tic.Peaks)
                    peak.NewHit().ImportValues(new LibEntryValues { CompoundName = peak.Rt < 4 ? "alpha" : "beta", Match = 95 });
                // Correlation runs after all four peaks of the sample exist.
                sample.CorrelatePeaks();
            }
            return batch;
        }

        /// <summary>
        /// Two spectra with no mass in common, one for the 3-minute peak and one for the 6-minute
        /// peak, so a search can tell them apart.
        /// </summary>
        static readonly SpectrumPoints[] Spectra =
        {
            new SpectrumPoints(new double[] { 43, 58, 71 }, new double[] { 1000, 500, 200 }, 100),
            new SpectrumPoints(new double[] { 55, 69, 83 }, new double[] { 300, 1000, 400 }, 100),
        };

        // Runs the body with only the given libraries in the method's LibraryList.tsv and the data system's
        // engines on (the host's flag), then puts the list back.
        static void WithLibraries(Action body, params (string file, LibraryFileType type)[] libraries)
        {
            // The library list is a shared method file. Its entries are copied out before Clear so
            // that the finally block can put the same entries back.
            var list = LibraryDefinitionList.FromFile();
            var saved = list.ToList();
            list.Clear();
            foreach (var (file, type) in libraries)
            {
                var definition = list.AddNewItem();
                definition.FileName = file;
                definition.LibraryFileType = type;
            }
            list.WriteToFile();
            // The cache is refreshed after each write; the deletion test's FromCache then returns
            // only the definitions written here.
            LibraryDefinitionList.RefreshCache();
            // The flag is a static setting, so finally turns it off even when the body throws.
            AppSettings.IsMassHunterWorkstationInstalled = true;
            try
            {
                body();
            }
            finally
            {
                AppSettings.IsMassHunterWorkstationInstalled = false;
                list.Clear();
                saved.ForEach(list.Add);
                list.WriteToFile();
                LibraryDefinitionList.RefreshCache();
            }
        }

        // An XML library of the two compounds, appended from peaks with the spectra above.
        static string AlphaBetaLibrary(TempFolder folder)
        {
            // The library's batch gets its own data subfolder, apart from the batch that a test
            // searches.
            var batch = BatchTests.TwoSamples(folder.File("library"));
            var peaks = new[] { batch.SampleList[0].Tic.ManualIntegrate(2.8, 100, 3.2, 100), batch.SampleList[0].Tic.ManualIntegrate(5.8, 100, 6.2, 100) };
            for (var i = 0; i < 2; i++)
            {
                // Peak i gets Spectra[i] and name alpha for i = 0 or beta for i = 1. The library
                // thus holds alpha with 43/58/71 and beta with 55/69/83.
                peaks[i].PeakSpectrum = peaks[i].NewSpectrum(SpectrumType.Peak, Spectra[i]);
                peaks[i].Name = i == 0 ? "alpha" : "beta";
            }
            var library = folder.File("own.mslibrary.xml");
            AppendLibrary.Append(library, new Peak[0]); // the library list's "new library"
            AppendLibrary.Append(library, peaks); // the context menu's "append to library"
            return library;
        }

        /// <summary>
        /// Returns the one peak within 0.1 minutes of rt in that sample's chromatogram; Single
        /// throws if there are none or several.
        /// </summary>
        static Peak PeakAt(Batch batch, int sample, ChromatogramType type, double rt) =>
            batch.SampleList[sample].GetChromatogram(type).Peaks.Single(p => Math.Abs(p.Rt - rt) < 0.1);

        [Fact]
        public void CorrelatedPeaksOfTwoSamplesLineUpAndABrokenCorrelationTakesItsPeakOut()
        {
            using (var folder = new TempFolder())
            {
                var batch = TwoCorrelatedSamples(folder.Path);
                Assert.Equal(8, batch.LineupList.Count); // one lineup a peak before lining up

                Liner.Execute(null, batch); // the modal progress form closes when the work is done

                // Each lineup holds the TIC and FID peak of both samples at one time.
                Assert.Equal(2, batch.LineupList.Count);
                Assert.All(batch.LineupList, l => Assert.Equal(4, l.Peaks.Count));
                var fid6 = PeakAt(batch, 1, ChromatogramType.Fid, 6);
                // A TIC peak of the first sample and an FID peak of the second share one lineup,
                // so lining up joined both samples and both chromatogram types.
                Assert.Same(PeakAt(batch, 0, ChromatogramType.Tic, 6).Lineup, fid6.Lineup);

                // The context menu's "break correlation" on the second sample's FID peak at 6 minutes.
                batch.PeakList.SetSelection(fid6);
                // BreakCorrelation acts on the peak list's selection set just before, since it
                // takes no peak argument.
                CorrelateService.BreakCorrelation(null, batch);

                // The broken-off peak gets a correlation of its own, marked manual and holding
                // only itself.
                Assert.True(fid6.Correlate.IsManual);
                Assert.Equal(new[] { fid6 }, fid6.Correlate.Peaks);
                // One lineup more than before: the 3-minute lineup keeps four peaks, the 6-minute
                // lineup drops to three, and fid6 stands alone.
                Assert.Equal(3, batch.LineupList.Count);
                Assert.Equal(new[] { fid6 }, fid6.Lineup.Peaks); // its sample is already in the 6-minute lineup
                Assert.Equal(3, PeakAt(batch, 1, ChromatogramType.Tic, 6).Lineup.Peaks.Count);
            }
        }

        [Fact]
        public void PeaksWithoutHitsAreLinedUpByHandAndTheLinerKeepsThatLineup()
        {
            using (var folder = new TempFolder())
            {
                var batch = BatchTests.TwoSamples(folder.Path);
                var peaks = batch.SampleList.Select(s => s.Tic.ManualIntegrate(2.8, 100, 3.2, 100)).ToArray();
                Liner.Execute(null, batch);
                Assert.NotSame(peaks[0].Lineup, peaks[1].Lineup); // no hits to match

                // The context menu's "manual lineup" on both peaks.
                batch.PeakList.SetSelection(peaks);
                // Like BreakCorrelation, ManualLineup takes its peaks from the selection set on
                // the line before.
                LineupService.ManualLineup(null, batch);

                Assert.Same(peaks[0].Lineup, peaks[1].Lineup);
                Assert.True(peaks[0].Lineup.IsManual);
                // They are the batch's only peaks, so their shared manual lineup is the only one
                // left.
                Assert.Single(batch.LineupList);
            }
        }

        [Fact]
        public void SelectedPeaksAreSearchedBehindTheProgressFormAndShareTheirLibraryEntries()
        {
            using (var folder = new TempFolder())
            {
                // The library is built first in its own subfolder, so the searched batch holds
                // only the two samples made below.
                var library = AlphaBetaLibrary(folder);
                var batch = BatchTests.TwoSamples(folder.Path);
                foreach (var sample in batch.SampleList)
                {
                    sample.ColumnPhase = ColumnPhaseType.NonPolar;
                    var peaks = new[] { sample.Tic.ManualIntegrate(2.8, 100, 3.2, 100), sample.Tic.ManualIntegrate(5.8, 100, 6.2, 100) };
                    for (var i = 0; i < 2; i++)
                        peaks[i].PeakSpectrum = peaks[i].NewSpectrum(SpectrumType.Peak, Spectra[i]);
                }
                // The .L folder is registered as an Agilent library ahead of the XML library; the
                // peaks are still expected to be named from the XML library.
                var unreadable = Directory.CreateDirectory(folder.File("vendor.L")).FullName; // a .L library is not read here

                WithLibraries(() =>
                {
                    // As ChromControl.SearchSpectra runs it.
                    var progress = new FormProgress { Maximum = batch.PeakList.Count + 1, Value = 1, Description = "Searching libraries" };
                    // The search is started without being awaited, with a progress range of the
                    // peak count plus one that starts at 1. If the work already disposed the form,
                    // ShowDialog is skipped; otherwise the modal dialog blocks until the work
                    // closes it.
                    _ = Analyzer.SearchPeaksAsync(progress, batch.PeakList.ToArray());
                    if (!progress.IsDisposed)
                        progress.ShowDialog(null);
                }, (unreadable, LibraryFileType.Agilent), (library, LibraryFileType.Agile));

                var first = batch.SampleList[0].Tic.Peaks.OrderBy(p => p.Rt).ToArray();
                var second = batch.SampleList[1].Tic.Peaks.OrderBy(p => p.Rt).ToArray();
                Assert.Equal(new[] { "alpha", "beta" }, first.Select(p => p.Name));
                Assert.Equal(new[] { "alpha", "beta" }, second.Select(p => p.Name));
                // One hit for each of the four peaks.
                Assert.Equal(4, batch.HitList.Count);
                // The same compound's hits in both samples point at one library entry.
                Assert.Equal(2, batch.LibEntryList.Count);
                // The alpha hits of both samples refer to one LibEntry instance rather than one
                // entry each.
                Assert.Same(first[0].AcceptedHit.LibEntry, second[0].AcceptedHit.LibEntry);
            }
        }

        [Fact]
        public void AHitOfASearchIsDeletedFromItsLibrary()
        {
            using (var folder = new TempFolder())
            {
                var library = AlphaBetaLibrary(folder);
                var sample = BatchTests.TwoSamples(folder.Path).SampleList[0];
                sample.ColumnPhase = ColumnPhaseType.NonPolar;
                var peak = sample.Tic.ManualIntegrate(2.8, 100, 3.2, 100);
                peak.PeakSpectrum = peak.NewSpectrum(SpectrumType.Peak, Spectra[0]);

                WithLibraries(() =>
                {
                    // FromCache holds only the one definition written by WithLibraries, and
                    // editing is switched on for it before the delete.
                    LibraryDefinitionList.FromCache().Single().AllowEdit = true; // the library list's "Edit" column
                    var progress = new FormProgress();
                    // Same start-then-show pattern as the search test, for a single peak.
                    _ = Analyzer.SearchPeaksAsync(progress, new[] { peak });
                    if (!progress.IsDisposed)
                        progress.ShowDialog(null);
                    Assert.Equal("alpha", peak.Name);

                    // Deleting the accepted hit takes the alpha compound out of the XML file,
                    // which is read back below.
                    AppendLibrary.Delete(new[] { peak.AcceptedHit });
                }, (library, LibraryFileType.Agile));

                var compounds = new System.Data.DataSet();
                // The library is read as plain XML into a DataSet, giving Compound and Spectrum
                // tables.
                compounds.ReadXml(library);
                Assert.Equal(new[] { "beta" }, compounds.Tables["Compound"].Rows.Cast<System.Data.DataRow>().Select(r => r["CompoundName"]));
                Assert.Equal(new[] { "2" }, compounds.Tables["Spectrum"].Rows.Cast<System.Data.DataRow>().Select(r => r["CompoundID"])); // beta's spectrum only
            }
        }

        [Fact]
        public void ASampleIsAnalysedFromItsDataFileToPeaksWithSpectraAndLibraryNames()
        {
            using (var folder = new TempFolder())
            {
                var library = AlphaBetaLibrary(folder);
                // The licence folder is set to a new, empty folder inside the test folder.
                AppSettings.Instance.Common.LicenseFolder = Directory.CreateDirectory(folder.File("licence")).FullName;
                // A new batch whose only sample is this one; FullFileName is the folder that
                // DATA.MS is written into.
                var sample = new Batch { BatchPath = folder.Path }.SampleList.NewSample();
                sample.FileNameWithoutExtension = "Run1";
                sample.DataPath = folder.Path;
                sample.AcqDateTime = DateTime.Now.AddDays(-60); // older data needs no licence
                sample.ColumnPhase = ColumnPhaseType.NonPolar;
                // The .d's DATA.MS: a scan a second for 10 minutes, the two compounds at 3 and 6 minutes on a
                // background of mass 28.
                Directory.CreateDirectory(sample.FullFileName);
                var writer = new Agilent.MassSpectrometry.MSDChem.MSDChemDataMSFile(true);
                Assert.True(writer.OpenWrite(Path.Combine(sample.FullFileName, "DATA.MS")));
                // 600 scans at 1/60 minute each, the same time grid as the shared Trace helper.
                for (var scan = 0; scan < 600; scan++)
                {
                    var rt = scan / 60.0;
                    // Each compound's weight per scan is a Gaussian of height 10 and width 0.03
                    // minutes around 3 or 6 minutes. At its apex, alpha's mass 43 reaches 1000 x
                    // 10 = 10000 against a flat 100 at mass 28.
                    var h = new[] { 3.0, 6.0 }.Select(at => 10 * Math.Exp(-Math.Pow((rt - at) / 0.03, 2))).ToArray();
                    // Every scan lists the same seven masses: 28, then alpha's three, then beta's
                    // three, with the abundances in the same order.
                    var masses = new double[] { 28 }.Concat(Spectra[0].DataPoints.Select(p => p.X)).Concat(Spectra[1].DataPoints.Select(p => p.X)).ToArray();
                    var abundances = new double[] { 100 }.Concat(Spectra[0].DataPoints.Select(p => p.Y * h[0])).Concat(Spectra[1].DataPoints.Select(p => p.Y * h[1])).ToArray();
                    writer.AppendSpectrum(masses, abundances, rt);
                }
                writer.Close(true);

                WithLibraries(() =>
                {
                    // As the analysis progress form hands each sample its analyzer.
                    var progress = new FormAnalyzeProgress();
                    progress.AddAnalyzer(sample);
                    var analyzer = progress.Analyzers.Single();
                    // Peak finding and spectra extraction on the TIC, then a library search. Both
                    // run inside WithLibraries, so the search sees only the XML library.
                    analyzer.Analyze(AnalysisAction.TICpeakFindAndSpectraExtraction, Data.TicPeakFinder.Integration, false);
                    analyzer.SearchLibraries();
                }, (library, LibraryFileType.Agile));

                var peaks = sample.Tic.Peaks.OrderBy(p => p.Rt).ToArray();
                // Rounded to a tenth of a minute, the peaks sit at the two apex times written into
                // the scans.
                Assert.Equal(new[] { 3.0, 6.0 }, peaks.Select(p => Math.Round(p.Rt, 1)));
                Assert.All(peaks, p => Assert.True(p.HasSpectrum));
                Assert.Equal(new[] { "alpha", "beta" }, peaks.Select(p => p.Name));
            }
        }

        [Fact]
        public void TwoSelectedPeaksAreMergedIntoOneWithItsSpectrumFromTheDataFile()
        {
            using (var folder = new TempFolder())
            {
                var batch = BatchTests.TwoSamples(folder.Path);
                var sample = batch.SampleList[0];
                // The TIC gets two overlapping peaks at 3 and 3.2 minutes, integrated below as two
                // pieces that meet at 3.1.
                sample.Tic.ChromatogramPoints = BatchTests.Trace((3, 5000), (3.2, 3000));
                // The .d's DATA.MS: a scan every 0.05 minutes, masses 43 and 57 rising towards 3.1 minutes.
                Directory.CreateDirectory(sample.FullFileName);
                var writer = new Agilent.MassSpectrometry.MSDChem.MSDChemDataMSFile(true);
                Assert.True(writer.OpenWrite(Path.Combine(sample.FullFileName, "DATA.MS")));
                // Scans run from 2.5 to under 4 minutes every 0.05 minutes. Mass 43 peaks at 1000
                // at 3.1 minutes and falls by 500 per minute either side, for example to 700 at
                // 2.5; mass 57 stays at 300.
                for (var rt = 2.5; rt < 4; rt += 0.05)
                    writer.AppendSpectrum(new double[] { 43, 57 }, new[] { 1000 - 500 * Math.Abs(rt - 3.1), 300.0 }, rt);
                writer.Close(true);
                var first = sample.Tic.ManualIntegrate(2.8, 100, 3.1, 100);
                var second = sample.Tic.ManualIntegrate(3.1, 100, 3.4, 100);

                // The context menu's "merge peaks".
                PeakMergeService.MergeSelectedPeaks(null, new[] { first, second }.ToList());

                // One peak remains, running from the first piece's start to the second's end, with
                // the two areas summed.
                var merged = sample.Tic.Peaks.Single();
                Assert.Equal(2.8, merged.StartX, 6);
                Assert.Equal(3.4, merged.EndX, 6);
                Assert.Equal(first.Area + second.Area, merged.Area, 0);
                // The merged peak's spectrum has the two masses written to DATA.MS.
                Assert.Equal(new double[] { 43, 57 }, merged.Spectrum.SpectrumPoints.DataPoints.Select(p => p.X));
                // The merged peak becomes the peak list's current peak.
                Assert.Same(merged, batch.PeakList.Current);
            }
        }

        [Fact]
        public void PeaksSelectedInTwoSamplesAreMergedEachInItsOwnChromatogram()
        {
            using (var folder = new TempFolder())
            {
                var batch = BatchTests.TwoSamples(folder.Path);
                var selected = new System.Collections.Generic.List<Peak>();
                // Sample 0 is split at 3 minutes and sample 1 at 6 minutes, so the four selected
                // peaks form two adjacent pairs in different chromatograms.
                foreach (var (sample, rt) in new[] { (batch.SampleList[0], 3.0), (batch.SampleList[1], 6.0) })
                {
                    var fid = sample.NewChromatogram(ChromatogramType.Fid);
                    fid.ChromatogramPoints = BatchTests.Trace((3, 800), (6, 300));
                    fid.RiCalPoints = sample.Tic.RiCalPoints;
                    // Each pair meets at rt, with 0.2 minutes on either side and both ends on the
                    // baseline of 100.
                    selected.Add(fid.ManualIntegrate(rt - 0.2, 100, rt, 100));
                    selected.Add(fid.ManualIntegrate(rt, 100, rt + 0.2, 100));
                }

                // The context menu's "merge peaks" on the four selected peaks.
                PeakMergeService.MergeSelectedPeaks(null, selected);

                // Each FID ends up with one peak spanning its pair, so the merge stayed within
                // each chromatogram rather than making one peak of all four.
                var first = batch.SampleList[0].GetChromatogram(ChromatogramType.Fid).Peaks.Single();
                var second = batch.SampleList[1].GetChromatogram(ChromatogramType.Fid).Peaks.Single();
                Assert.Equal(new[] { 2.8, 3.2 }, new[] { Math.Round(first.StartX, 6), Math.Round(first.EndX, 6) });
                Assert.Equal(new[] { 5.8, 6.2 }, new[] { Math.Round(second.StartX, 6), Math.Round(second.EndX, 6) });
            }
        }

        [Fact]
        public void ADeconvolutedPeakLinedUpWithTheCurrentOneGetsTheMultiplierOfTheirCommonMass()
        {
            using (var folder = new TempFolder())
            {
                var batch = BatchTests.TwoSamples(folder.Path);
                var peaks = batch.SampleList.Select(s => s.Tic.ManualIntegrate(2.8, 100, 3.2, 100)).ToArray();
                peaks[0].PeakSpectrum = peaks[0].NewSpectrum(SpectrumType.Peak, new SpectrumPoints(new double[] { 43, 58, 71 }, new double[] { 1000, 500, 200 }, 100));
                // The spectra share masses 43 and 58. Intensity products are 1000 x 400 = 400000
                // at 43 and 500 x 600 = 300000 at 58, so 43 is expected.
                peaks[1].PeakSpectrum = peaks[1].NewSpectrum(SpectrumType.Peak, new SpectrumPoints(new double[] { 43, 58 }, new double[] { 400, 600 }, 100));
                foreach (var peak in peaks)
                    peak.Deconvoluted = true;
                // Merging the second peak's lineup into the first puts both peaks in one lineup.
                peaks[0].Lineup.Merge(peaks[1].Lineup);
                // The current peak and the selection set here are the two arguments that
                // CalculateMultiplier receives below.
                batch.PeakList.Current = peaks[0];
                batch.PeakList.SetSelection(peaks);

                // The context menu's "calculate multiplier".
                InlineMultiplierService.CalculateMultiplier(batch.PeakList.Current, batch.PeakList.Selection.ToList());

                Assert.Equal(43, peaks[1].MultiplierMass); // the largest product of both intensities
                // The expected value works out to 0.68, checked to two decimals.
                Assert.Equal(1700.0 / 1000 / 1000 * 400, peaks[1].Multiplier.Value, 2); // the spectra keep their intensities rounded
                // MultipliedArea is expected to equal Area times Multiplier.
                Assert.Equal(peaks[1].Area * peaks[1].Multiplier.Value, peaks[1].MultipliedArea, 6);
            }
        }

        [Fact]
        public void RetentionIndexesComeFromTheCalibrationInTheDataFolder()
        {
            using (var folder = new TempFolder())
            {
                var sample = BatchTests.TwoSamples(folder.Path).SampleList[0];
                var fid = sample.NewChromatogram(ChromatogramType.Fid);
                // A single FID peak at 3.1 minutes, 0.1 minutes after the TIC peak, with no
                // calibration points given.
                fid.ChromatogramPoints = BatchTests.Trace((3.1, 800));
                // Without calibration points on the TIC, its peak's RI is -1 until CalculateRi
                // runs.
                sample.Tic.RiCalPoints = null;
                var tic = sample.Tic.ManualIntegrate(2.8, 100, 3.2, 100);
                var fidPeak = fid.ManualIntegrate(2.9, 100, 3.3, 100);
                Assert.Equal(-1, tic.Ri); // no calibration yet
                // The add-samples dialog copies the method's RiCal.csv into the .d folder.
                new RiCal { new RiCalRow("C8", "111-65-9", 800, 2, 2.1), new RiCalRow("C10", "124-18-5", 1000, 4, 4.1) }
                    .WriteToDataFile(sample.DataFile, true);

                // CalculateRi uses the calibration just written to the data file and sets the RIs
                // of peaks in both chromatograms.
                sample.CalculateRi();

                // Both are 900. The TIC peak at 3.0 lies midway between 2 and 4 minutes, and the
                // FID peak at 3.1 lies midway between 2.1 and 4.1, with C8 at 800 and C10 at 1000.
                Assert.Equal(900, tic.Ri, 6);
                Assert.Equal(900, fidPeak.Ri, 6);
                Assert.True(fid.RiCalValid);
            }
        }
    }
}
