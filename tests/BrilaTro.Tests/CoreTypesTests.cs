/*
 * Checks the core data types one at a time: TSV tables, batch info files, retention index
 * calibration, regression, encoded spectra and chromatograms, relative paths and noise ranges.
 * Most tests write a value and read it back, or feed small numbers whose expected result can be
 * worked out by hand. Tests that touch files use TempFolder, so each gets its own folder that is
 * deleted when it ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace BrilaTro.Tests
{
    public class CoreTypesTests
    {
        [Fact]
        public void TsvTableIsWrittenAndReadBack()
        {
            var list = new IntegratorDefinitionList();
            var definition = list.AddDefaultItem();
            definition.ChromatogramType = ChromatogramType.TIC;
            definition.Threshold = 12;
            definition.PeakWidth = 0.125;
            // A tab or a line break inside a value would break the table's rows, so the read value
            // is expected with spaces in their place.
            definition.Comment = "two\tlines\nhere";

            var stream = new MemoryStream();
            new TsvWriter<IntegratorDefinition>().Write(list, stream);
            stream.Position = 0;
            var read = new TsvReader<IntegratorDefinition>().Read(stream).Single();

            Assert.Equal(ChromatogramType.TIC, read.ChromatogramType);
            Assert.Equal(12, read.Threshold);
            Assert.Equal(0.125, read.PeakWidth);
            Assert.Equal("two lines here", read.Comment);
        }

        /// <summary>
        /// Unknown columns are skipped, a row with fewer fields than the header is dropped, and
        /// properties without a column keep their defaults (EndTime 1000).
        /// </summary>
        [Fact]
        public void TsvWithMissingColumnsKeepsDefaultsAndDropsShortRows()
        {
            // Only two known columns plus one unknown; the second data row is too short.
            var text = "Threshold\tUnknown\tPeakWidth\n20\tx\t0.5\n30\n";
            var read = new TsvReader<IntegratorDefinition>().Read(new MemoryStream(Encoding.UTF8.GetBytes(text)));

            var definition = Assert.Single(read);
            Assert.Equal(20, definition.Threshold);
            Assert.Equal(0.5, definition.PeakWidth);
            Assert.Equal(1000.0, definition.EndTime);
        }

        [Fact]
        public void TsvWithoutHeaderOrWithBlankLineIsRefused()
        {
            var reader = new TsvReader<IntegratorDefinition>();
            // A blank first line leaves no header, and a blank line between data rows is also
            // refused; both must throw.
            Assert.Throws<Exception>(() => reader.Read(new MemoryStream(Encoding.UTF8.GetBytes("\nThreshold\n"))));
            Assert.Throws<Exception>(() => reader.Read(new MemoryStream(Encoding.UTF8.GetBytes("Threshold\n5\n\n6\n"))));
        }

        [Fact]
        public void BatchInfoIsSavedAndReadBack()
        {
            using (var folder = new TempFolder())
            {
                // The info file's folder may not exist yet, so it is created before saving.
                var fileName = BatchInfo.GetFullInfoFileName(folder.Path, "Batch1");
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                var saved = new DateTime(2024, 5, 6, 7, 8, 9);
                new BatchInfo(folder.Path, "Batch1") { LastUser = "anna", LastComment = "first", LastSaved = saved, SampleCount = 3, PeakCount = 42, Method = "m1" }
                    .SaveToFile(new FileInfo(fileName));

                var info = new BatchInfo(folder.Path, "Batch1");
                Assert.True(info.ReadFromFile());
                Assert.Equal("anna", info.LastUser);
                Assert.Equal("first", info.LastComment);
                Assert.Equal(saved, info.LastSaved);
                Assert.Equal(3, info.SampleCount);
                Assert.Equal(42, info.PeakCount);
                // The batch file sits in the BrilaTro subfolder of the data path, named after the
                // batch with the .upb ending.
                Assert.Equal(Path.Combine(folder.Path, "BrilaTro", "Batch1.upb"), BatchInfo.GetFullBatchFileName(folder.Path, "Batch1"));
                // No info file was written for "Other", so reading reports false instead of
                // throwing.
                Assert.False(new BatchInfo(folder.Path, "Other").ReadFromFile());
            }
        }

        [Fact]
        public void RiCalibrationOfADataFileGivesRetentionIndexes()
        {
            using (var folder = new TempFolder())
            {
                var dataFile = new DataFile(folder.File("Sample1.D"));
                // Each row has a retention index, a TIC time and an FID time; an FID time of 0
                // counts as missing.
                var riCal = new RiCal
                {
                    new RiCalRow("C10", "124-18-5", 1000, 5.0, 5.1),
                    new RiCalRow("C11", "1120-21-4", 1100, 6.0, 6.2),
                    new RiCalRow("C12", "112-40-3", 1200, 8.0, 0), // no FID time
                };
                riCal.WriteToDataFile(dataFile, false);

                var read = new RiCal();
                read.ReadFromDataFile(dataFile);
                var tic = read.GetCalPoints(ChromatogramType.TotalIonCurrent);
                var fid = read.GetCalPoints(ChromatogramType.FlameIonizationDetector);

                Assert.Equal(3, read.Count);
                Assert.True(tic.IsValid);
                // TIC points (1000, 5.0), (1100, 6.0), (1200, 8.0): 7.0 lies halfway between 6.0
                // and 8.0, so 1100 + 0.5 × 100 = 1150, and the reverse lookup gives 7.0.
                Assert.Equal(1150, tic.GetRiFromRt(7.0), 6);
                Assert.Equal(7.0, tic.GetRtFromRi(1150), 6);
                Assert.Equal(2, fid.Count);
                // Only the first two rows have FID times: 5.65 lies halfway between 5.1 and 6.2,
                // so 1000 + 0.5 × 100 = 1050.
                Assert.Equal(1050, fid.GetRiFromRt(5.65), 6);
            }
        }

        [Fact]
        public void RiCalibrationWithFewOrUnorderedPointsIsInvalid()
        {
            // One point cannot span an interval, so the calibration is invalid and lookups return
            // -1.
            var points = new RiCalPoints { new RiCalPoint(1000, 5) };
            points.Update();
            Assert.False(points.IsValid);
            Assert.Equal(-1, points.GetRiFromRt(5));

            // Retention times must rise with the index; 4 after 5 breaks that order, so two points
            // are still invalid.
            points.Add(new RiCalPoint(1100, 4)); // the later index elutes earlier
            points.Update();
            Assert.False(points.IsValid);
        }

        [Fact]
        public void LinearRegressionFitsALine()
        {
            // y = 2x + 1 exactly, so slope 2, intercept 1 and r 1; inputs of unequal length must
            // throw.
            LinearRegression.Calculate(new[] { 1.0, 2, 3, 4 }, new[] { 3.0, 5, 7, 9 }, out var r, out var intercept, out var slope);
            Assert.Equal(2, slope, 9);
            Assert.Equal(1, intercept, 9);
            Assert.Equal(1, r, 9);
            Assert.Throws<Exception>(() => LinearRegression.Calculate(new[] { 1.0 }, new[] { 1.0, 2 }, out r, out intercept, out slope));
        }

        [Fact]
        public void SpectraAndChromatogramsRoundTripThroughBase64()
        {
            // The point at 43.1 comes back as 43 and the point with 0 intensity at 71 is dropped;
            // Height is the largest intensity, 1000.
            var spectrum = new SpectrumPoints(new[] { 41.0, 43.1, 57.0, 71.0 }, new[] { 200.0, 1000, 500, 0 }, 100);
            var copy = SpectrumPoints.CreateSpectrumPoints(spectrum.Base64);
            Assert.Equal(new ushort[] { 41, 43, 57 }, copy.NormPoints.Select(p => p.X));
            Assert.Equal(new ushort[] { 200, 1000, 500 }, copy.NormPoints.Select(p => p.Y));
            Assert.Equal(1000, copy.Height);
            // A blank string gives null, not an empty spectrum.
            Assert.Null(SpectrumPoints.CreateSpectrumPoints(" "));

            var chromatogram = new ChromatogramPoints(new[] { 1.0, 2, 3 }, new[] { 5.0, 7, 6 }, "TIC");
            var chromatogramCopy = ChromatogramPoints.CreateChromatogramPoints(chromatogram.Base64);
            Assert.Equal(chromatogram.Xs, chromatogramCopy.Xs);
            Assert.Equal(chromatogram.Ys, chromatogramCopy.Ys);
            // 2.5 lies halfway between (2, 7) and (3, 6), giving 6.5; MinMax.Y2 is the largest Y,
            // 7.
            Assert.Equal(6.5, chromatogramCopy.InterpolatedY(2.5));
            Assert.Equal(7.0, chromatogramCopy.MinMax.Y2);
        }

        [Fact]
        public void SpectraOfMergedPeaksAreSummedByAbsoluteIntensity()
        {
            // Peak.Merge sums the spectra of the merged peaks: 2000 + 500 at m/z 41, 0 + 1000 at 43.
            var tall = new SpectrumPoints(new[] { 41.0, 43.0 }, new[] { 2000.0, 0 }, 100);
            var low = new SpectrumPoints(new[] { 41.0, 43.0 }, new[] { 500.0, 1000 }, 100);

            var sum = SpectrumPoints.Sum(new[] { tall, low }, 100);

            // Sums 2500 at 41 and 1000 at 43; scaling the largest to 1000 gives 1000 and 400,
            // while Height keeps the absolute 2500.
            Assert.Equal(new ushort[] { 1000, 400 }, sum.NormPoints.Select(p => p.Y));
            Assert.Equal(2500, sum.Height);
        }

        [Fact]
        public void RelativeDataPathOfASiblingFolderKeepsItsName()
        {
            // Sample.DataPath stores the data folder relative to the batch folder.
            var batch = Path.Combine(Path.GetTempPath(), "Data");
            var sep = Path.DirectorySeparatorChar;
            // A sibling folder goes up one level and down into DataOld; a child gives only its
            // name, and the folder itself gives ".".
            Assert.Equal($"..{sep}DataOld{sep}Oil3.D", PathExtensions.MakeRelativePath(batch, Path.Combine(Path.GetTempPath(), "DataOld", "Oil3.D")));
            Assert.Equal("Oil3.D", PathExtensions.MakeRelativePath(batch, Path.Combine(batch, "Oil3.D")));
            Assert.Equal(".", PathExtensions.MakeRelativePath(batch, batch));
        }

        [Fact]
        public void NoiseRangesMergeAndExclude()
        {
            // (1,3) and (2,4) overlap and join into 1-4, while ranges that only touch at 4 and 5
            // stay separate; the result is sorted by Min.
            var merged = DataRange.Merge(new[] { new DataRange(5, 7), new DataRange(1, 3), new DataRange(2, 4), new DataRange(4, 5) }).ToList();
            Assert.Equal(new[] { "1-4", "4-5", "5-7" }, merged.Select(r => $"{r.Min}-{r.Max}"));

            var ranges = new System.Collections.Generic.List<DataRange> { new DataRange(0, 10), new DataRange(20, 30) };
            // (3,5) cuts a gap out of 0-10, leaving 0-3 and 5-10; 20-30 lies outside it and is
            // unchanged.
            DataRange.Exclude(ranges, new DataRange(3, 5));
            Assert.Equal(new[] { "0-3", "5-10", "20-30" }, ranges.Select(r => $"{r.Min}-{r.Max}"));

            var noise = new NoiseRanges(new[] { 0.0, 1, 2, 3 }, new[] { 1.0, 3, 2, 9 })
            {
                new NoiseRange { MinIndex = 0, MaxIndex = 1, MinY = 1, MaxY = 3 },
                new NoiseRange { MinIndex = 2, MaxIndex = 3, MinY = 2, MaxY = 9 },
            };
            // The Y spans are 3 − 1 = 2 and 9 − 2 = 7, and the expected noise is the larger, 7.
            Assert.Equal(7, noise.Noise);
            // Indexes are shown as their X values with two decimals: indexes 0-1 give 0.00-1.00.
            Assert.Equal("0.00-1.00 2.00-3.00", noise.ToDisplayString());
        }
    }
}
