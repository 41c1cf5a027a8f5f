/*
 * Opens the std1.d sample through MSDataAccess for a batch data set built in memory. It checks the
 * TIC, the spectrum averaged over the run, the cache that returns an already open sample, and a
 * target compound's extracted chromatogram and spectrum. MSDataAccess keeps open samples between
 * calls, so each test first closes all of them.
 */
using System;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Quant.Tests
{
    public class MSDataAccessTests
    {
        // The application's batch data set (014) supplies the number formats; this one gives none.
        private class BatchDataSet : QuantitationDataSet
        {
            /// <summary>
            /// Hands the data set the test Formats with no MZ format set.
            /// </summary>
            public override INumericFormat NumberFormat
            {
                get { return new QuantDataAccessTests.Formats(); }
            }
        }

        [Fact]
        public void OpenSampleData_ReadsTheSampleThroughTheDReader()
        {
            // Closes samples that other tests left open, so this open reads the file and the cache
            // check below sees this test's instance.
            MSDataAccess.CloseAllSamples();
            var ds = new BatchDataSet();
            var b = ds.Batch.NewBatchRow();
            b.BatchID = 0; b.SampleID = 1; b.SampleName = "std1"; b.DataFileName = "std1.d";
            ds.Batch.AddBatchRow(b);

            IMSDataAccess da = MSDataAccess.OpenSampleData(ds, 0, 1, QuantDataAccessTests.Sample);
            IChromatogram tic = da.GetTIC();
            Assert.Equal(5, tic.Count);
            // Index 2 is the middle of the five scans; its total is the sum of its three ions, 5 +
            // 100 + 2 = 107.
            Assert.Equal(5.0 + 100.0 + 2.0, tic.XYStore.GetY(2), 3);
            // The full spectrum over the run (the navigator's spectrum) averages the five scans.
            ISpectrum spectrum = da.GetSpectrum(0, 10);
            // The m/z 100 and 300.25 averages, 5 and 2, match the middle scan's values in the TIC
            // sum above.
            Assert.Equal(new[] { 5.0, 40.0, 2.0 }, Enumerable.Range(0, spectrum.Count).Select(i => spectrum.XYStore.GetY(i)).ToArray());

            // The same sample opened again comes from the cache.
            bool newlyOpened;
            Assert.Same(da, MSDataAccess.OpenSampleData(ds, 0, 1, QuantDataAccessTests.Sample, out newlyOpened));
            Assert.False(newlyOpened);
        }

        /// <summary>std1.d opened (one reader per sample path, so each test closes the others) for a batch with compound X (m/z 200.5, 0.3 min +- 1.0).</summary>
        private static IMSDataAccess OpenWithCompound(short sampleId, string mzAdditional = null)
        {
            MSDataAccess.CloseAllSamples();
            var ds = new BatchDataSet();
            var b = ds.Batch.NewBatchRow();
            b.BatchID = 0; b.SampleID = sampleId; b.SampleName = "std1"; b.DataFileName = "std1.d";
            ds.Batch.AddBatchRow(b);
            // Compound X is an MS1 scan at m/z 200.5 with a ±0.5 m/z extraction window, so only
            // the 200.5 ion falls inside it.
            var c = ds.TargetCompound.NewTargetCompoundRow();
            c.BatchID = 0; c.SampleID = sampleId; c.CompoundID = 0; c.CompoundName = "X";
            c.ScanType = Enums.ScanType_Ms1Scan; c.MZ = 200.5; c.SelectedMZ = 200.5; c.IonPolarity = "Positive";
            c.MZExtractionWindowFilterLeft = 0.5; c.MZExtractionWindowFilterRight = 0.5; c.MZExtractionWindowUnits = "mz";
            c.RetentionTime = 0.3; c.LeftRetentionTimeDelta = 1.0; c.RightRetentionTimeDelta = 1.0; c.RetentionTimeDeltaUnits = "Minutes";
            // The extra m/z string is stored as given, so the test can hand MSDataAccess the same
            // value spelled with either decimal separator.
            if (mzAdditional != null) c.MZAdditional = mzAdditional;
            ds.TargetCompound.AddTargetCompoundRow(c);
            return MSDataAccess.OpenSampleData(ds, 0, sampleId, QuantDataAccessTests.Sample);
        }

        [Fact]
        public void CompoundChromatogram_ExtractsTheCompoundsIon()
        {
            IChromatogram eic = OpenWithCompound(2).GetCompoundChromatogram(0);
            // The window takes in only the 200.5 ion, so the chromatogram shows that ion's
            // per-scan intensities rather than the TIC.
            Assert.Equal(new[] { 10.0, 40.0, 100.0, 40.0, 10.0 }, Enumerable.Range(0, eic.Count).Select(i => eic.XYStore.GetY(i)).ToArray());
        }

        [Fact]
        public void CompoundChromatogram_AddsTheAdditionalIon_UnderACommaCulture()
        {
            var saved = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                // m/z 300.25 adds 2 per scan: a method file's "300.25" and one this culture wrote ("300,25").
                foreach (string mz in new[] { "300.25", "300,25" })
                {
                    // Each round closes all samples and opens sample 4 again, so the second
                    // spelling is read fresh instead of being served from the cache.
                    IChromatogram eic = OpenWithCompound(4, mz).GetCompoundChromatogram(0);
                    // Expected sum: 200 from m/z 200.5 (10 + 40 + 100 + 40 + 10) plus 5 × 2 from
                    // m/z 300.25, giving 210 for either spelling.
                    Assert.Equal(210.0, Enumerable.Range(0, eic.Count).Sum(i => eic.XYStore.GetY(i)), 6);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void CompoundSpectrum_IsReadOverTheCompoundsWindow()
        {
            // The window (0.3 +- 1.0 min) holds all five scans: m/z 200.5 averages (10 + 40 + 100 + 40 + 10) / 5.
            ISpectrum s = OpenWithCompound(3).GetCompoundSpectrum(0, false);
            // The X values come out sorted by m/z.
            Assert.Equal(new[] { 100.0, 200.5, 300.25 }, Enumerable.Range(0, s.Count).Select(i => s.XYStore.GetX(i)).ToArray());
            Assert.Equal(new[] { 5.0, 40.0, 2.0 }, Enumerable.Range(0, s.Count).Select(i => s.XYStore.GetY(i)).ToArray());
        }
    }
}
