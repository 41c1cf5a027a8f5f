/*
 * Checks that peaks appended to an XML library are found again by a search, and that the resulting
 * hits let the liner line up both samples. The first sample's TIC peaks are named, given CAS
 * numbers and appended to the library. The library list is then swapped to that one library while
 * each peak's hits are found and its best hit accepted, and restored afterwards. Finally the liner
 * groups each compound's two peaks.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace BrilaTro.Analysis.Tests
{
    public class LineupTests
    {
        /// <summary>
        /// Mass and abundance arrays for the 3- and 6-minute peaks, with no mass in common.
        /// </summary>
        static readonly (double[] mz, double[] ab)[] Spectra =
        {
            (new double[] { 43, 58, 71 }, new double[] { 1000, 500, 200 }),
            (new double[] { 55, 69, 83 }, new double[] { 300, 1000, 400 }),
        };

        // Both samples' peaks at 3 and 6 minutes with the spectra above.
        static Batch IntegratedWithSpectra(string path)
        {
            var batch = BatchTests.TwoSamples(path);
            foreach (var sample in batch.SampleList)
            {
                sample.ColumnPhase = ColumnPhaseType.NonPolar; // as Analyzer.ImportFileInfo sets it from the settings
                var peaks = new[] { sample.Tic.ManualIntegrate(2.8, 100, 3.2, 100), sample.Tic.ManualIntegrate(5.8, 100, 6.2, 100) };
                for (var i = 0; i < 2; i++)
                    peaks[i].PeakSpectrum = peaks[i].NewSpectrum(SpectrumType.Peak, new SpectrumPoints(Spectra[i].mz, Spectra[i].ab, 100));
                // Correlation runs as the analysis would, although these samples have no FID.
                sample.CorrelatePeaks();
            }
            return batch;
        }

        [Fact]
        public void PeaksAppendedToAnXmlLibraryAreFoundByTheSearchAndTheHitsLineUpBothSamples()
        {
            using (var folder = new TempFolder())
            {
                var batch = IntegratedWithSpectra(folder.Path);
                var s1 = batch.SampleList[0].Tic.Peaks.OrderBy(p => p.Rt).ToArray();
                s1[0].Name = "alpha"; s1[0].Cas = "50-00-0";
                s1[1].Name = "beta"; s1[1].Cas = "64-17-5";
                var library = folder.File("own.mslibrary.xml");
                AppendLibrary.Append(library, s1);

                var list = LibraryDefinitionList.FromFile();
                var saved = list.ToList();
                list.Clear();
                var definition = list.AddNewItem();
                definition.FileName = library;
                definition.LibraryFileType = LibraryFileType.Agile;
                list.WriteToFile();
                LibraryDefinitionList.RefreshCache();
                AppSettings.IsMassHunterWorkstationInstalled = true;
                // The try block makes sure the shared library list and the static flag are
                // restored even if a search throws.
                try
                {
                    foreach (var peak in batch.PeakList)
                    {
                        Analyzer.FindHits(peak);
                        // FindHits fills the peak's hits, and the best one is accepted, which is
                        // what gives the peak its name.
                        peak.AcceptHit(peak.FindBestHit(), true);
                    }
                }
                finally
                {
                    AppSettings.IsMassHunterWorkstationInstalled = false;
                    list.Clear();
                    saved.ForEach(list.Add);
                    list.WriteToFile();
                    LibraryDefinitionList.RefreshCache();
                }

                var s2 = batch.SampleList[1].Tic.Peaks.OrderBy(p => p.Rt).ToArray();
                Assert.Equal(new[] { "alpha", "beta" }, s2.Select(p => p.Name));
                // The second sample's spectra equal the first's, so its alpha peak's best match is
                // 100.
                Assert.Equal(100, s2[0].Hits.Max(h => h.Match));

                // Four TIC peaks with one lineup each before the liner runs.
                Assert.Equal(4, batch.LineupList.Count);
                Liner.Execute(null, batch);

                var lineups = batch.PeakList.GroupBy(p => p.Lineup).Select(g => g.Select(p => p.Name).Distinct().Single()).ToList();
                Assert.Equal(new[] { "alpha", "beta" }, lineups.OrderBy(n => n));
                // Each lineup holds exactly two peaks, all with the same name.
                Assert.All(batch.PeakList.GroupBy(p => p.Lineup), g => Assert.Equal(2, g.Count()));
            }
        }
    }
}
