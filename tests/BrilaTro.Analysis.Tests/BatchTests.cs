/*
 * Tests for manual integration, saving and reading a batch, undo, the method's compound list,
 * reading older batch files and peak correlation. Each test builds its batch with the shared
 * two-sample helper inside a temporary folder. Two of the tests save a batch and then edit its
 * .upb zip archive directly, replacing or dropping one TSV table, to check that reading copes with
 * files unlike those written now. The undo test relies on reading a batch leaving a first
 * snapshot, so after its edit it writes a snapshot before calling undo.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace BrilaTro.Analysis.Tests
{
    public partial class BatchTests
    {
        [Fact]
        public void ManualIntegrationGivesTheTrapezoidAreaAboveTheBaselineAndAnRi()
        {
            using (var folder = new TempFolder())
            {
                var batch = TwoSamples(folder.Path);
                // The first sample's TIC from the helper, with its trace peaks at 3 and 6 minutes
                // and calibration points at 2, 4 and 8 minutes.
                var tic = batch.SampleList[0].Tic;

                // Both ends sit on the trace's flat baseline of 100, so the area is the Gaussian's
                // alone. At 0.2 minutes from the apex the tail is below exp(-44) of the height and
                // adds nothing.
                var peak = tic.ManualIntegrate(2.8, 100, 3.2, 100);

                // 5000 * 0.03 * sqrt(pi) in minutes, times 60: the area in counts x seconds.
                Assert.Equal(5000 * 0.03 * Math.Sqrt(Math.PI) * 60, peak.Area, 0);
                // The trace is sampled once a second, so 3 minutes falls exactly on point 180.
                Assert.Equal(3, peak.Rt, 2);
                Assert.Equal(5000, peak.Height, 0);
                // Calibration puts 800 at 2 minutes and 1000 at 4, so 3 minutes lies midway and
                // gives 900.
                Assert.Equal(900, peak.Ri, 0);
                // Integrating also puts the peak into the batch's flat peak list as the same
                // instance.
                Assert.Same(peak, batch.PeakList.Single());
            }
        }

        [Fact]
        public void ABatchIsSavedAndReadBackEqualAndUndoRestoresTheLastSnapshot()
        {
            using (var folder = new TempFolder())
            {
                var batch = TwoSamples(folder.Path);
                // Two peaks in each of the two samples give the four peaks that the undo checks
                // below count on.
                batch.SampleList.ForEach(s => { s.Tic.ManualIntegrate(2.8, 100, 3.2, 100); s.Tic.ManualIntegrate(5.8, 100, 6.2, 100); });
                var log = batch.NewLog(); // the save dialog's comment
                log.Comment = "two samples";
                // The batch goes into a BrilaTro subfolder of the given folder, as a .upb and a
                // .upi named by the third argument.
                BatchPersisterService.WriteToFile(batch, folder.Path, "two");
                Assert.True(File.Exists(Path.Combine(folder.Path, "BrilaTro", "two.upb")));
                Assert.True(File.Exists(Path.Combine(folder.Path, "BrilaTro", "two.upi")));
                BatchPersisterService.WriteToFile(batch.SampleList[1]); // the sample's own result in its .d
                var result = new Batch();
                // Reading the s2.d folder under the name Result gives a batch of that one sample
                // with its two peaks.
                BatchPersisterService.ReadFromFile(result, Path.Combine(folder.Path, "s2.d"), "Result");
                Assert.Equal("s2", result.SampleList.Single().SampleName);
                Assert.Equal(2, result.PeakList.Count);

                // A fresh batch is filled from the same folder and name that WriteToFile used.
                var read = new Batch();
                BatchPersisterService.ReadFromFile(read, folder.Path, "two");

                Assert.Equal(new[] { "s1", "s2" }, read.SampleList.Select(s => s.SampleName));
                Assert.Equal(batch.PeakList.Select(p => Math.Round(p.Area, 6)), read.PeakList.Select(p => Math.Round(p.Area, 6))); // the TSV keeps 15 digits
                Assert.Equal(batch.PeakList.Select(p => p.Ri), read.PeakList.Select(p => p.Ri));
                Assert.Equal(batch.SampleList[1].Tic.ChromatogramPoints.Ys, read.SampleList[1].Tic.ChromatogramPoints.Ys);
                // Both paths go through GetFullPath and lose a trailing slash, so only the folder
                // they name has to match, not its spelling.
                Assert.Equal(Path.GetFullPath(folder.Path).TrimEnd('/'), Path.GetFullPath(read.SampleList[0].DataPath).TrimEnd('/'));

                // Reading left the loaded state as the first undo snapshot.
                read.SampleList[0].Tic.Peaks.First().Delete();
                BatchUndoService.WriteToUndo(read); // as each edit is followed by a snapshot
                Assert.Equal(3, read.PeakList.Count);
                Assert.True(BatchUndoService.CanUndo());
                // After the delete and its snapshot, undo returns to the snapshot before it, so
                // the count goes from 3 back to 4.
                BatchUndoService.ReadFromUndo(read);
                Assert.Equal(4, read.PeakList.Count);
            }
        }

        [Fact]
        public void WellKnownCompoundsAreWrittenToTheMethodAndReadBack()
        {
            // The list is the method's file and nothing removes the entry afterwards, so the name
            // carries a fresh GUID to tell it from entries written by earlier runs.
            var list = WellKnownCompoundList.FromFile();
            var compound = list.AddNewItem();
            compound.Name = "test compound " + Guid.NewGuid().ToString("N");
            compound.Cas = "50-00-0";
            list.WriteToFile();

            var read = WellKnownCompoundList.FromFile();
            Assert.Contains(read, c => c.Name == compound.Name && c.Cas == "50-00-0");
            // The test expects CasUtil.Normalize to reject this number by returning null.
            Assert.Null(CasUtil.Normalize("0-00-0"));
        }

        [Fact]
        public void ABatchWrittenOnWindowsWithoutALogListIsReadWithItsDataFolder()
        {
            using (var folder = new TempFolder())
            {
                // The data folder is a sibling of the batch folder, so the sample table stores a
                // relative path that climbs one level.
                var data = Directory.CreateDirectory(folder.File("data")).FullName;
                var batch = TwoSamples(data);
                batch.BatchPath = folder.File("batches");
                batch.SampleList.ForEach(s => { s.DataPath = data; s.Tic.ManualIntegrate(2.8, 100, 3.2, 100); });
                batch.NewLog().Comment = "old";
                BatchPersisterService.WriteToFile(batch, batch.BatchPath, "old");

                // An older file: backslash relative paths and no LogList table.
                var upb = Path.Combine(batch.BatchPath, "BrilaTro", "old.upb");
                // The .upb is a zip archive of TSV tables; opening it for update lets the test
                // drop one entry and replace another.
                using (var archive = ZipFile.Open(upb, ZipArchiveMode.Update))
                {
                    archive.GetEntry("LogList.tsv").Delete();
                    var entry = archive.GetEntry("SampleList.tsv");
                    string text;
                    using (var reader = new StreamReader(entry.Open())) text = reader.ReadToEnd();
                    Assert.Contains("../data", text);
                    // The entry is deleted and recreated under the same name, holding the same
                    // text with each ../data turned into ..\data.
                    entry.Delete();
                    using (var writer = new StreamWriter(archive.CreateEntry("SampleList.tsv").Open())) writer.Write(text.Replace("../data", "..\\data"));
                }

                var read = new Batch();
                BatchPersisterService.ReadFromFile(read, batch.BatchPath, "old");

                // The peak table still loads with the log table gone and the paths rewritten.
                Assert.Equal(2, read.PeakList.Count);
                Assert.Empty(read.LogList);
                // Every sample's DataPath must resolve to the data folder, although the stored
                // path uses backslashes.
                Assert.All(read.SampleList, s => Assert.Equal(data, Path.GetFullPath(s.DataPath).TrimEnd('/')));
            }
        }

        [Fact]
        public void AHitSavedWithoutItsPeakIsDroppedAndTheBatchStillLoads()
        {
            using (var folder = new TempFolder())
            {
                var batch = TwoSamples(folder.Path);
                batch.SampleList.ForEach(s => s.Tic.ManualIntegrate(2.8, 100, 3.2, 100));
                // Only the first peak gets a hit, so HitList.tsv has one data row, the one edited
                // below.
                batch.PeakList[0].NewHit().ImportValues(new LibEntryValues { CompoundName = "alpha", Match = 95 });
                batch.NewLog().Comment = "hit";
                BatchPersisterService.WriteToFile(batch, folder.Path, "hit");

                // The saved hit's PeakIndex becomes -1, as for a hit whose peak was not saved.
                var upb = Path.Combine(folder.Path, "BrilaTro", "hit.upb");
                using (var archive = ZipFile.Open(upb, ZipArchiveMode.Update))
                {
                    var entry = archive.GetEntry("HitList.tsv");
                    string[] lines;
                    // Row 0 is the header and row 1 is the hit. The text is split on \n only, so
                    // the header's last cell may keep a \r, which is trimmed before looking up the
                    // PeakIndex column.
                    using (var reader = new StreamReader(entry.Open())) lines = reader.ReadToEnd().Split('\n');
                    var cells = lines[1].Split('\t');
                    cells[Array.IndexOf(lines[0].TrimEnd('\r').Split('\t'), "PeakIndex")] = "-1";
                    lines[1] = string.Join("\t", cells);
                    entry.Delete();
                    // Joined back with \n, the other rows are written out as they were read,
                    // including any \r they carry.
                    using (var writer = new StreamWriter(archive.CreateEntry("HitList.tsv").Open())) writer.Write(string.Join("\n", lines));
                }

                var read = new Batch();
                BatchPersisterService.ReadFromFile(read, folder.Path, "hit");

                Assert.Equal(2, read.PeakList.Count);
                // The hit whose peak index points nowhere is dropped, while both peaks still load.
                Assert.Empty(read.HitList);
            }
        }

        [Fact]
        public void TicPeaksAreCorrelatedWithTheFidPeakAtTheSameRetentionIndex()
        {
            using (var folder = new TempFolder())
            {
                var batch = TwoSamples(folder.Path);
                var sample = batch.SampleList[0];
                var fid = sample.NewChromatogram(ChromatogramType.Fid);
                // The FID has smaller peaks at the same times as the TIC. Sharing the TIC's
                // calibration points gives both chromatograms the same RIs.
                fid.ChromatogramPoints = Trace((3, 800), (6, 300));
                fid.RiCalPoints = sample.Tic.RiCalPoints;
                var tic3 = sample.Tic.ManualIntegrate(2.8, 100, 3.2, 100);
                var tic6 = sample.Tic.ManualIntegrate(5.8, 100, 6.2, 100);
                // Only the FID peak at 3 minutes is integrated, so the TIC peak at 6 minutes has
                // no FID peak to pair with.
                var fid3 = fid.ManualIntegrate(2.8, 100, 3.2, 100);

                sample.CorrelatePeaks();

                Assert.Same(fid3.Correlate, tic3.Correlate);
                Assert.NotSame(fid3.Correlate, tic6.Correlate); // no FID peak near 6 min
                // These two calls run in this order before TotalAreaTic is read. The total is
                // expected to be the sum of both TIC peaks' multiplied areas, including the
                // uncorrelated one.
                sample.FindReportCalculationPeaks();
                sample.CalculateTotalResponse();
                Assert.Equal(tic3.MultipliedArea + tic6.MultipliedArea, sample.TotalAreaTic.Value, 6);
            }
        }
    }
}
