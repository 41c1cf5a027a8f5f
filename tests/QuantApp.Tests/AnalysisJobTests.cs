/*
 * Drives the quantitation commands end to end through one AppCommandContext per test, on sample
 * folders that WriteSample creates in a temporary directory for each test. The helpers build state
 * in a fixed order. A batch is created and its samples imported, the standards are tagged as
 * calibration levels, and a method is edited and applied. Most tests then invoke CmdAnalyze before
 * they check the peak, calibration and qualifier rows in the context's BatchDataSet. Expected
 * values follow from the synthetic data: a Gaussian at 1.0 min whose height scales with the sample
 * amount, and a qualifier fixed at 40 % of it.
 */
using System;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService;
using Xunit;

namespace QuantApp.Tests
{
    /// <summary>The jobs of the Quant commands (062, QuantAppCmd) run through AppCommandContext on .d samples written by 016.</summary>
    public class AnalysisJobTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a fresh instance for every test, so each test gets its own uniquely named
        /// folder; the GUID in "N" form is 32 plain hex digits.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "quantcmd-" + Guid.NewGuid().ToString("N"));

        public AnalysisJobTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // Runs before the folder is deleted; the deletion itself is best-effort, and an
            // IOException from it is swallowed rather than failing the test.
            BatchAnalysisContext.CloseBatch();
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Answers false for every column and returns null from GetFormat, so the context gets no
        /// custom numeric formats.
        /// </summary>
        private sealed class NoFormats : INumericFormat
        {
            public bool Contains(string columnName) { return false; }
            public INumericCustomFormat GetFormat(string columnName) { return null; }
        }

        /// <summary>The context as the Quant program makes it: ComplianceFactory creates 066's local provider.</summary>
        private AppCommandContext NewContext()
        {
            return new AppCommandContext { NumberFormat = new NoFormats() };
        }

        /// <summary>
        /// A .d sample written by 016 BaseDataWriter: 41 MS1 scans over 0-2 min, a Gaussian peak at 1.0 min of
        /// m/z 200.5 (height 1000 times amount) with its qualifier m/z 150.0 (40 %), and m/z 100.0 at 10 counts throughout.
        /// </summary>
        private string WriteSample(string name, double amount)
        {
            string d = Path.Combine(m_dir, name + ".d");
            IBaseDataWriter w = new BaseDataWriter();
            // The scan schema is looked up beside the assembly that holds BaseDataWriter, so
            // MSScan.xsd must be deployed next to that assembly.
            w.CreateDataFile(d, Path.Combine(Path.GetDirectoryName(typeof(BaseDataWriter).Assembly.Location), "MSScan.xsd"), false);
            w.BeginStoringData(new Contents { InstrumentName = "Q1", AcquiredTime = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc) });
            ScanHeader header = new ScanHeader { DeviceType = DeviceType.QuadrupoleTimeOfFlight, NumOfSpectraPerScan = 1 };
            // One spectrum format, ID 1, stores masses as doubles and abundances as singles in
            // irregularly spaced x/y arrays; each scan refers to it through SpectrumFmtId 1, and
            // the per-scan arrays (double[] mz, float[] y) must match these types.
            SpectrumFormat format = new SpectrumFormat { MSStorageMode = MSStorageMode.PeakDetectedSpectrum, CompressionScheme = CompressionScheme.None,
                XSamplingType = XSamplingType.Irregular, FormatId = 1 };
            format.AddElement(new PointValueFormat { Type = DataValueType.Mass, DataType = DataFileValueDataType.DFVT_DOUBLE, StorageScheme = PointValueStorageScheme.PSS_ArrayOfXyValues });
            format.AddElement(new PointValueFormat { Type = DataValueType.Abundance, DataType = DataFileValueDataType.DFVT_SINGLE, StorageScheme = PointValueStorageScheme.PSS_ArrayOfXyValues });
            header.AddElement(format);
            w.WriteScanHeader(header);
            // The segment's 41 scans match the loop below, which writes i = 0 to 40 at 0.05 min
            // steps and so covers 0.0 to 2.0 min.
            w.WriteTimeSegments(new MSTimeSegments { TimeSegments = new[] { new Timesegment { TimeSegmentID = 1, Starttime = 0.0, Endtime = 2.0, NumberOfScans = 41 } } });
            w.BeginWritingData(new Device { DeviceName = "QTOF", ModelName = "G6500", DeviceType = DeviceType.QuadrupoleTimeOfFlight });
            double[] mz = { 100.0, 150.0, 200.5 };
            for (int i = 0; i <= 40; i++)
            {
                // g is a Gaussian of height 1 centred at 1.0 min with sigma 0.08 min. At i = 20 (t
                // = 1.0) g is 1, so for amount 10 the three abundances are 10, 4000 and 10000, the
                // values the reference-spectrum test reads back. The m/z 150.0 trace is always 0.4
                // of the m/z 200.5 trace, which gives the 40 % qualifier ratio.
                double t = i * 0.05, g = Math.Exp(-Math.Pow((t - 1.0) / 0.08, 2) / 2);
                float[] y = { 10f, (float)(400 * amount * g), (float)(1000 * amount * g) };
                BinaryFileInfo data = new BinaryFileInfo();
                data.SetScanData(1, DataValueType.Mass, mz);
                data.SetScanData(1, DataValueType.Abundance, y);
                ScanDetails scan = new ScanDetails { ScanID = i + 1, ScanTime = t, TimeSegmentID = 1, MethodID = 1, MSLevel = MSLevel.MS,
                    MSScanType = MSScanType.Scan, IonPolarity = IonPolarity.Positive, TIC = y.Sum(), BasePeakMZ = 200.5, BasePeakValue = y[2] };
                // MinX and MaxX are the first and last masses, 100.0 and 200.5, because the mz
                // array is sorted ascending.
                scan.AddElement(new SpectrumParams { SpectrumFmtId = 1, MinX = mz[0], MaxX = mz[2] });
                w.WriteData(new[] { data }, new[] { scan });
            }
            // Written after all scans and before EndWritingData; the sample record follows, and
            // EndStoringData then finishes the file.
            w.WriteDefaultCalibration(new DefaultCalibCoeff { A = 0.35, To = 0.01, MinFlightTime = 1, MaxFlightTime = 2, PolynomialCoeff = new double[0] });
            w.EndWritingData();
            w.WriteSample(new Agilent.MassSpectrometry.DataAnalysis.Sample { SampleName = name, DataFileNamePath = d, AcqMethodNamePath = "m.m" });
            w.EndStoringData();
            return d;
        }

        /// <summary>A new batch (QuantNewBatchTable) with the two samples imported (QuantImportSamplesFromWorklist).</summary>
        private short NewBatchWithTwoSamples(AppCommandContext ctx, string file)
        {
            // The command's result is an object that holds the new batch ID, cast back to short
            // for the later commands.
            short batchId = (short)ctx.Invoke(new CmdNewBatchTable(ctx, m_dir, file));
            // Both sample folders are written first, and the import command receives their paths
            // as one array.
            ctx.Invoke(new CmdImportSamplesFromWorklist(ctx, new[] { WriteSample("std1", 1.0), WriteSample("std10", 10.0) }, batchId));
            return batchId;
        }

        private static short SampleId(AppCommandContext ctx, short batchId, string name)
        {
            // Single throws if the batch holds no sample with that name or more than one, so the
            // tests keep sample names unique per batch.
            return ctx.BatchDataSet.Batch.Single(r => r.BatchID == batchId && r.SampleName == name).SampleID;
        }

        /// <summary>
        /// The method (QuantStartMethodEditing ... QuantApplyMethodToAllSamples, QuantEndMethodEditing): compound X
        /// (m/z 200.5 at 1.0 min) with qualifier m/z 150.0 (40 %) and levels L1 (1 ng) and L2 (10 ng) of the
        /// calibration samples std1 and std10.
        /// </summary>
        private void ApplyMethod(AppCommandContext ctx, short batchId)
        {
            // These attributes pair std1 with level L1 (1 ng) and std10 with level L2 (10 ng), the
            // calibration rows added below; since the response is 1000 times the amount, a line
            // through them maps a 3 ng sample back to 3.
            ctx.Invoke(new CmdSetSampleAttribute(ctx, batchId, SampleId(ctx, batchId, "std1"), "SampleType", "Calibration"));
            ctx.Invoke(new CmdSetSampleAttribute(ctx, batchId, SampleId(ctx, batchId, "std1"), "LevelName", "L1"));
            ctx.Invoke(new CmdSetSampleAttribute(ctx, batchId, SampleId(ctx, batchId, "std10"), "SampleType", "Calibration"));
            ctx.Invoke(new CmdSetSampleAttribute(ctx, batchId, SampleId(ctx, batchId, "std10"), "LevelName", "L2"));
            // The method edits sit between CmdStartMethodEditing and CmdEndMethodEditing, and the
            // method is applied to all samples before editing ends.
            ctx.Invoke(new CmdStartMethodEditing(ctx, false));
            // Compound 1 is extracted from 200.0 to 201.0 m/z (0.5 each side of 200.5) and
            // searched from 0.5 to 1.5 min, so the constant m/z 100.0 trace lies outside its
            // window; the fit is linear, equally weighted, with the origin ignored.
            ctx.Invoke(new CmdAddMethodTargetCompound(ctx, 1, new[] {
                new NameValue("CompoundName", "X"), new NameValue("ScanType", "Ms1Scan"), new NameValue("IonPolarity", "Positive"),
                new NameValue("MZ", 200.5), new NameValue("SelectedMZ", 200.5), new NameValue("MZExtractionWindowFilterLeft", 0.5),
                new NameValue("MZExtractionWindowFilterRight", 0.5), new NameValue("MZExtractionWindowUnits", "mz"),
                new NameValue("RetentionTime", 1.0), new NameValue("LeftRetentionTimeDelta", 0.5), new NameValue("RightRetentionTimeDelta", 0.5),
                new NameValue("RetentionTimeDeltaUnits", "Minutes"),
                new NameValue("CurveFit", "fitLinear"), new NameValue("CurveFitWeight", "weightEqual"), new NameValue("CurveFitOrigin", "originIgnore") }));
            // Qualifier 1 of compound 1 at m/z 150.0 expects a relative response of 40, matching
            // the 400 : 1000 abundance ratio written by WriteSample.
            ctx.Invoke(new CmdAddMethodTargetQualifier(ctx, 1, 1, new[] { new NameValue("MZ", 150.0), new NameValue("SelectedMZ", 150.0),
                new NameValue("MZExtractionWindowFilterLeft", 0.5), new NameValue("MZExtractionWindowFilterRight", 0.5),
                new NameValue("MZExtractionWindowUnits", "mz"), new NameValue("RelativeResponse", 40.0) }));
            ctx.Invoke(new CmdAddMethodCalibration(ctx, 1, 1, new[] { new NameValue("LevelName", "L1"), new NameValue("LevelConcentration", 1.0),
                new NameValue("CalibrationType", "Calibration"), new NameValue("LevelEnable", true) }));
            ctx.Invoke(new CmdAddMethodCalibration(ctx, 1, 2, new[] { new NameValue("LevelName", "L2"), new NameValue("LevelConcentration", 10.0),
                new NameValue("CalibrationType", "Calibration"), new NameValue("LevelEnable", true) }));
            // Applies the method to the samples present now, std1 and std10; unk is imported later
            // in AnalyzableBatch.
            ctx.Invoke(new CmdApplyMethodToAllSamples(ctx, batchId));
            ctx.Invoke(new CmdEndMethodEditing(ctx));
        }

        /// <summary>std1 and std10 calibrate the method; unk (3 ng), imported afterwards, gets the batch's method.</summary>
        private short AnalyzableBatch(AppCommandContext ctx)
        {
            short batchId = NewBatchWithTwoSamples(ctx, "a.batch.bin");
            ApplyMethod(ctx, batchId);
            // Passes a single path rather than an array.
            ctx.Invoke(new CmdImportSamplesFromWorklist(ctx, WriteSample("unk", 3.0), batchId));
            // unk is set to the plain Sample type, so it is quantitated and does not serve as a
            // calibration level.
            ctx.Invoke(new CmdSetSampleAttribute(ctx, batchId, SampleId(ctx, batchId, "unk"), "SampleType", "Sample"));
            return batchId;
        }

        private static QuantitationDataSet.PeakRow Peak(AppCommandContext ctx, short batchId, string sample)
        {
            var ds = ctx.BatchDataSet;
            // Finds the target compound row of compound 1 for that sample and returns its primary
            // peak, the row whose area, retention time and concentration the tests check.
            return ds.FindPrimaryPeak(ds.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, SampleId(ctx, batchId, sample), 1));
        }

        [Fact]
        public void AnalyzeIntegratesCalibratesAndQuantitates()
        {
            var ctx = NewContext();
            short batchId = AnalyzableBatch(ctx);

            ctx.Invoke(new CmdAnalyze(ctx, batchId));

            var ds = ctx.BatchDataSet;
            var std1 = Peak(ctx, batchId, "std1");
            // The Gaussian apex lies at 1.0 min, which is on the scan grid (scan 21).
            Assert.InRange(std1.RetentionTime, 0.95, 1.05);
            var level1 = ds.Calibration.Single(c => c.BatchID == batchId && c.LevelName == "L1");
            // The L1 level response is taken from std1's peak area, so the two agree to six
            // decimals.
            Assert.Equal(std1.Area, level1.LevelResponse, 6);
            var unk = Peak(ctx, batchId, "unk");
            // Responses are proportional to the amount, so the line through L1 (1 ng) and L2 (10
            // ng) returns 3 ng for unk, whose heights are three times those of std1.
            Assert.Equal(3.0, unk.CalculatedConcentration, 3);
            var qualifier = ds.PeakQualifier.Single(q => q.BatchID == batchId && q.SampleID == unk.SampleID);
            // Every scan has m/z 150.0 at 40 % of m/z 200.5, so the measured ratio is 40.
            Assert.Equal(40.0, qualifier.QualifierResponseRatio, 1);
        }
        [Fact]
        public void AnalyzedBatchIsSavedClosedAndReopenedWithItsResults()
        {
            var ctx = NewContext();
            short batchId = AnalyzableBatch(ctx);
            ctx.Invoke(new CmdAnalyze(ctx, batchId));
            ctx.Invoke(new CmdSaveBatchTable(ctx, batchId));
            ctx.Invoke(new CmdCloseBatchTable(ctx, batchId));
            // Closing the batch empties the data set's Batch table, so the rows checked below must
            // come from the saved file.
            Assert.Empty(ctx.BatchDataSet.Batch);

            // The reopened batch's ID comes from the command result and replaces the old one for
            // the lookups that follow.
            batchId = (short)ctx.Invoke(new CmdOpenBatchTable(ctx, m_dir, "a.batch.bin"));

            // Sorting makes the comparison independent of row order.
            Assert.Equal(new[] { "std1", "std10", "unk" }, ctx.BatchDataSet.Batch.Select(r => r.SampleName).OrderBy(n => n).ToArray());
            Assert.Equal(3.0, Peak(ctx, batchId, "unk").CalculatedConcentration, 3);
        }

        [Fact]
        public void ImportedSamplesAreListedInTheBatchAuditTrail()
        {
            var ctx = NewContext();
            // Unlike the other new batches in this file, this one is created with a trailing true
            // argument; the test then reads the batch file's audit trail.
            short batchId = (short)ctx.Invoke(new CmdNewBatchTable(ctx, m_dir, "t.batch.bin", true));
            string[] samples = { WriteSample("std1", 1.0), WriteSample("std10", 10.0) };
            ctx.Invoke(new CmdImportSamplesFromWorklist(ctx, samples, batchId));

            var entries = ctx.BatchFiles[batchId].GetAuditTrailFile<IAuditTrailFile>().GetView().GetEntries();
            // The expected description is the fixed prefix followed by both imported paths, joined
            // by ", ".
            Assert.Contains("Import samples from worklist " + samples[0] + ", " + samples[1], entries.Select(e => e.Description));
        }

        [Fact]
        public void MethodFromAcquisitionIsSavedReopenedAndApplied()
        {
            var ctx = NewContext();
            short batchId = NewBatchWithTwoSamples(ctx, "m.batch.bin");
            // The acquisition method is placed inside std1.d under AcqData/qqq.m; it holds one MRM
            // segment with two Caffeine elements that share precursor 195.1 and have product
            // masses 138.1 and 110.1.
            string acq = Path.Combine(m_dir, "std1.d", "AcqData", "qqq.m");
            Directory.CreateDirectory(acq);
            File.WriteAllText(Path.Combine(acq, "qqqacqmethod.xml"),
                "<QQQAcqMethod><timeSegments><timeSegment><index>1</index><startTime>0</startTime><isDataSaved>true</isDataSaved><scanSegments>"
                + "<scanSegment><index>1</index><scanType>MRM</scanType><ionPolarity>Positive</ionPolarity><ionMode>ESI</ionMode><scanElements>"
                + "<scanElement><index>1</index><compoundName>Caffeine</compoundName><isISTD>false</isISTD><ms1LowMz>195.1</ms1LowMz><ms2LowMz>138.1</ms2LowMz><isPrimaryMRM>true</isPrimaryMRM></scanElement>"
                + "<scanElement><index>2</index><compoundName>Caffeine</compoundName><isISTD>false</isISTD><ms1LowMz>195.1</ms1LowMz><ms2LowMz>110.1</ms2LowMz><isPrimaryMRM>true</isPrimaryMRM></scanElement>"
                + "</scanElements></scanSegment></scanSegments></timeSegment></timeSegments></QQQAcqMethod>");

            ctx.Invoke(new CmdStartMethodEditing(ctx, false));
            ctx.Invoke(new CmdImportMethodFromAcquisition(ctx, Path.Combine(m_dir, "std1.d")));
            // Single throws unless the import produced exactly one Caffeine compound, so both scan
            // elements end up under one compound.
            short compoundId = ctx.MethodDataSet.TargetCompound.Single(c => c.CompoundName == "Caffeine").CompoundID;
            // Creates three levels, L1 to L3, for that compound, named with the "L" prefix.
            ctx.Invoke(new CmdCreateSerialDilutionLevels(ctx, compoundId, 3, "L"));
            string methodPath = Path.Combine(m_dir, "caffeine.m");
            ctx.Invoke(new CmdSaveMethodAs(ctx, methodPath));
            ctx.Invoke(new CmdEndMethodEditing(ctx));

            // Opens the first XML file found anywhere under the saved method folder and applies
            // that method to the batch.
            ctx.Invoke(new CmdOpenAndApplyMethodFromFile(ctx, Directory.GetFiles(methodPath, "*.xml", SearchOption.AllDirectories).First()));

            var ds = ctx.BatchDataSet;
            // One Caffeine compound per sample gives two rows for std1 and std10, and the 110.1
            // element becomes a qualifier, again one row per sample.
            Assert.Equal(2, ds.TargetCompound.Count(c => c.BatchID == batchId && c.CompoundName == "Caffeine"));
            Assert.Equal(2, ds.TargetQualifier.Count(q => q.BatchID == batchId && q.MZ == 110.1));
            Assert.Equal(new[] { "L1", "L2", "L3" }, ds.Calibration.Where(c => c.BatchID == batchId).Select(c => c.LevelName).Distinct().OrderBy(n => n).ToArray());
        }

        [Fact]
        public void PeakIsIntegratedManuallyAndTheManualIntegrationCleared()
        {
            var ctx = NewContext();
            short batchId = AnalyzableBatch(ctx);
            ctx.Invoke(new CmdAnalyze(ctx, batchId));
            short unk = SampleId(ctx, batchId, "unk");
            // The automatic area is kept so the manual area and the restored area can be compared
            // with it.
            double area = Peak(ctx, batchId, "unk").Area;

            // Integrates compound 1 of unk by hand from 0.9 to 1.1 min. That window spans ±1.25
            // sigma of the 0.08 min peak, so it keeps most but not all of the area, hence the 10
            // to 90 % range below.
            ctx.Invoke(new CmdManuallyIntegratePeak(ctx, batchId, unk, 1, 0.9, 0.0, 1.1, 0.0));
            var manual = Peak(ctx, batchId, "unk");
            Assert.True(manual.ManuallyIntegrated);
            Assert.Equal(0.9, manual.IntegrationStartTime, 6);
            Assert.InRange(manual.Area, 0.1 * area, 0.9 * area);

            // The three arrays run in parallel, one entry per peak to clear (sample ID, compound
            // ID, qualifier ID); here the qualifier entry is null, and the compound's primary peak
            // is the one that changes.
            ctx.Invoke(new CmdClearManualIntegration(ctx, batchId, new[] { unk }, new short[] { 1 }, new short?[] { null }));
            Assert.False(Peak(ctx, batchId, "unk").ManuallyIntegrated);
            // Clearing restores the automatic integration, so the area matches the one recorded
            // before to six decimals.
            Assert.Equal(area, Peak(ctx, batchId, "unk").Area, 6);
        }

        [Fact]
        public void ManualIntegrationIsQuantitatedAndClearingItRestoresTheAnalysis()
        {
            var ctx = NewContext();
            short batchId = AnalyzableBatch(ctx);
            ctx.Invoke(new CmdAnalyze(ctx, batchId));
            short unk = SampleId(ctx, batchId, "unk");

            ctx.Invoke(new CmdManuallyIntegratePeak(ctx, batchId, unk, 1, 0.9, 0.0, 1.1, 0.0));

            // By hand: trapezoids of 3 s under 3000 g(t) at 0.90 ... 1.10 min, over the slope 1000 x 0.08 min x sqrt(2 pi) x 60 s per ng.
            Func<double, double> g = t => Math.Exp(-Math.Pow((t - 1.0) / 0.08, 2) / 2);
            // Worked through: grid points are 0.05 min = 3 s apart, and 3000 is 1000 × 3 ng. The
            // trapezoid sum of g is about 3.103, which gives an area near 27 930. The slope is
            // about 12 030 per ng, so the expected concentration is about 2.32 ng, below the
            // automatic 3 ng.
            double area = 3.0 * 3000 * (g(0.9) / 2 + g(0.95) + g(1.0) + g(1.05) + g(1.1) / 2);
            Assert.Equal(area / (1000 * 0.08 * Math.Sqrt(2 * Math.PI) * 60), Peak(ctx, batchId, "unk").CalculatedConcentration, 2);

            // Integrating std10 by hand also changes its calibration: the L2 level response
            // follows the new manual area.
            ctx.Invoke(new CmdManuallyIntegratePeak(ctx, batchId, SampleId(ctx, batchId, "std10"), 1, 0.9, 0.0, 1.1, 0.0));
            Assert.Equal(Peak(ctx, batchId, "std10").Area, ctx.BatchDataSet.Calibration.Single(c => c.BatchID == batchId && c.LevelName == "L2").LevelResponse, 6);

            // Both manual integrations are cleared in one call, one array entry each, and the
            // unknown's concentration and qualifier ratio return to their automatic values.
            ctx.Invoke(new CmdClearManualIntegration(ctx, batchId, new[] { unk, SampleId(ctx, batchId, "std10") }, new short[] { 1, 1 }, new short?[] { null, null }));
            Assert.Equal(3.0, Peak(ctx, batchId, "unk").CalculatedConcentration, 3);
            Assert.Equal(40.0, ctx.BatchDataSet.PeakQualifier.Single(q => q.BatchID == batchId && q.SampleID == unk).QualifierResponseRatio, 1);
        }

        [Fact]
        public void MethodIsMadeFromScanDataItsMassAssignedAndItsReferenceSpectraWritten()
        {
            var ctx = NewContext();
            string std10 = WriteSample("std10", 10.0);
            ctx.Invoke(new CmdStartMethodEditing(ctx, false));

            // Builds the method from std10's scans. The compound found lies at m/z 200.5 near 1.0
            // min with one qualifier at 150.0 and a relative response of 40, while the flat m/z
            // 100.0 trace yields no qualifier, as the Single calls require.
            ctx.Invoke(new CmdCreateMethodFromScanData(ctx, std10, null, false, 1));
            var compound = ctx.MethodDataSet.TargetCompound.Single();
            Assert.InRange(compound.RetentionTime, 0.95, 1.05);
            Assert.Equal(200.5, compound.MZ, 6);
            var qualifier = ctx.MethodDataSet.TargetQualifier.Single();
            Assert.Equal(150.0, qualifier.MZ, 6);
            Assert.Equal(40.0, qualifier.RelativeResponse, 3);

            ctx.MethodDataSet.UpdateMZ(compound.CompoundID, 200.3);
            // The m/z was moved to 200.3; updating the mass assignment sets it back to the 200.5
            // found in the data.
            ctx.Invoke(new CmdUpdateMassAssignment(ctx, compound.CompoundID));
            Assert.Equal(200.5, compound.MZ, 6);

            string library = Path.Combine(m_dir, "ref.reflibrary.xml");
            // The command returns a list, expected empty, and writes the library file that is read
            // back below as an XML DataSet.
            Assert.Empty((System.Collections.IList)ctx.Invoke(new CmdSetUpReferenceSpectra(ctx, library, null)));
            var spectrum = new System.Data.DataSet();
            spectrum.ReadXml(library);
            // AbundanceValues holds raw doubles in base64: the byte count divided by eight gives
            // the element count, and BlockCopy reinterprets the bytes in the machine's byte order.
            byte[] bytes = Convert.FromBase64String((string)spectrum.Tables["Spectrum"].Rows[0]["AbundanceValues"]);
            double[] abundances = new double[bytes.Length / sizeof(double)];
            Buffer.BlockCopy(bytes, 0, abundances, 0, bytes.Length);
            // std10's apex spectrum: 10 at m/z 100.0, 0.4 × 10000 at 150.0 and 1000 × 10 at 200.5.
            Assert.Equal(new[] { 10.0, 4000.0, 10000.0 }, abundances);
        }

        [Fact]
        public void MethodIsMadeFromACefFileAndGetsLevelsAndCompoundsFromAMethodFile()
        {
            var ctx = NewContext();
            string cef = Path.Combine(m_dir, "c.cef");
            // One compound located at m 194.08 and rt 2.5, with formula C8H10N4O2 and two spectrum
            // peaks: 195.0877 at 1000 and 196.09 at 100.
            File.WriteAllText(cef, "<CEF><CompoundList instrumentConfiguration=\"QTOF\"><Compound algo=\"FindByFormula\"><Location m=\"194.08\" rt=\"2.5\" a=\"1000\"/>"
                + "<Results><Molecule name=\"caffeine\" formula=\"C8H10N4O2\"/></Results><Spectrum type=\"FBF\"><MSDetails p=\"+\" scanType=\"Scan\"/>"
                + "<MSPeaks><p x=\"196.09\" y=\"100\"/><p x=\"195.0877\" y=\"1000\"/></MSPeaks></Spectrum></Compound></CompoundList></CEF>");
            ctx.Invoke(new CmdStartMethodEditing(ctx, false));

            ctx.Invoke(new CmdCreateMethodFromCefFile(ctx, cef, false));
            var caffeine = ctx.MethodDataSet.TargetCompound.Single();
            // The compound's m/z is the 195.0877 peak, the larger of the two, not the location
            // mass 194.08.
            Assert.Equal(new object[] { "caffeine", 2.5, 195.0877, "C8H10N4O2" }, new object[] { caffeine.CompoundName, caffeine.RetentionTime, caffeine.MZ, caffeine.MolecularFormula });
            // The smaller peak becomes the qualifier at 100 / 1000 = 10 %.
            Assert.Equal(10.0, ctx.MethodDataSet.TargetQualifier.Single().RelativeResponse, 6);

            ctx.Invoke(new CmdCreateSerialDilutionLevels(ctx, caffeine.CompoundID, 3, "L"));
            string method = Path.Combine(m_dir, "caffeine.m");
            ctx.Invoke(new CmdSaveMethodAs(ctx, method));
            // Creating the method from the CEF again replaces it, so the levels saved with
            // caffeine.m are no longer present.
            ctx.Invoke(new CmdCreateMethodFromCefFile(ctx, cef, false));
            Assert.Empty(ctx.MethodDataSet.Calibration);

            // The levels come from the saved method file. Appending that file then adds its
            // caffeine compound, its qualifier and its three levels to the current method, giving
            // two compounds, two qualifiers and 3 × 2 = 6 calibration rows.
            ctx.Invoke(new CmdCreateLevelsFromFile(ctx, method));
            Assert.Equal(new[] { "L1", "L2", "L3" }, ctx.MethodDataSet.Calibration.Select(c => c.LevelName).OrderBy(n => n).ToArray());
            ctx.Invoke(new CmdAppendMethodFromFile(ctx, method));
            Assert.Equal(2, ctx.MethodDataSet.TargetCompound.Count(c => c.CompoundName == "caffeine"));
            Assert.Equal(2, ctx.MethodDataSet.TargetQualifier.Count);
            Assert.Equal(6, ctx.MethodDataSet.Calibration.Count);
        }

        [Fact]
        public void ManualIntegrationWithoutDataIsRefusedAndKeepsThePeak()
        {
            var ctx = NewContext();
            short batchId = AnalyzableBatch(ctx);
            ctx.Invoke(new CmdAnalyze(ctx, batchId));
            double area = Peak(ctx, batchId, "unk").Area;

            // The range 5.0 to 6.0 min lies past the 2.0 min end of the data, so the command
            // throws and the earlier area stays.
            Assert.Throws<ApplicationCommandException>(() =>
                ctx.Invoke(new CmdManuallyIntegratePeak(ctx, batchId, SampleId(ctx, batchId, "unk"), 1, 5.0, 0.0, 6.0, 0.0)));
            Assert.Equal(area, Peak(ctx, batchId, "unk").Area, 6);
        }

        [Fact]
        public void BaselineOfAQualifierWithoutTransitionIsDropped()
        {
            var ctx = NewContext();
            short batchId = AnalyzableBatch(ctx);
            ctx.Invoke(new CmdAnalyze(ctx, batchId));
            short unk = SampleId(ctx, batchId, "unk");
            var qualifier = ctx.BatchDataSet.TargetQualifier.Single(q => q.BatchID == batchId && q.SampleID == unk);
            qualifier.SetTransitionNull(); // as for a qualifier given without its selected m/z

            // The arrays are parallel, one entry per peak; the qualifier ID and a single 0.0 value
            // target the qualifier peak, which is marked as manually integrated even though its
            // transition is null.
            ctx.Invoke(new CmdManuallyIntegrateDropBaseline(ctx, batchId, new[] { unk }, new short[] { 1 }, new short?[] { qualifier.QualifierID }, new[] { 0.0 }));

            Assert.True(ctx.BatchDataSet.PeakQualifier.Single(q => q.BatchID == batchId && q.SampleID == unk).ManuallyIntegrated);
        }

        [Fact]
        public void BatchIsReopenedWhenTheMethodFileCannotBeRead()
        {
            var ctx = NewContext();
            short batchId = AnalyzableBatch(ctx);
            ctx.Invoke(new CmdAnalyze(ctx, batchId));
            string method = Path.Combine(m_dir, "broken.m");
            Directory.CreateDirectory(method);
            // The method folder holds a file whose content is not a method, so opening it throws.
            File.WriteAllText(Path.Combine(method, "method.xml"), "not a method");

            Assert.ThrowsAny<Exception>(() => ctx.Invoke(new CmdOpenAndApplyMethodFromFile(ctx, Path.Combine(method, "method.xml"))));

            // After the failed apply, the batch still accepts a manual integration, which shows it
            // is open and usable.
            ctx.Invoke(new CmdManuallyIntegratePeak(ctx, batchId, SampleId(ctx, batchId, "unk"), 1, 0.9, 0.0, 1.1, 0.0));
            Assert.True(Peak(ctx, batchId, "unk").ManuallyIntegrated);
        }

        [Fact]
        public void IstdWindowIsNotAppliedToATargetWithoutIstd()
        {
            var ctx = NewContext();
            short batchId = AnalyzableBatch(ctx);
            ctx.Invoke(new CmdAnalyze(ctx, batchId));
            double area = Peak(ctx, batchId, "unk").Area;

            // Compound 1 has no ISTD, so applying an ISTD retention window leaves the automatic
            // peak in place and unmarked.
            ctx.Invoke(new CmdManuallyIntegrateApplyIstdRtToTarget(ctx, batchId, new[] { SampleId(ctx, batchId, "unk") }, new short[] { 1 }));
            Assert.False(Peak(ctx, batchId, "unk").ManuallyIntegrated);
            Assert.Equal(area, Peak(ctx, batchId, "unk").Area, 6);
        }

        [Fact]
        public void ClearResultsRemovesPeaksAndCalibration()
        {
            var ctx = NewContext();
            short batchId = AnalyzableBatch(ctx);
            ctx.Invoke(new CmdAnalyze(ctx, batchId));

            // With the final true argument, the batch's peaks are deleted and every level response
            // of its calibration rows is set to null.
            ctx.Invoke(new CmdClearResults(ctx, batchId, true));

            Assert.Empty(ctx.BatchDataSet.Peak.Where(p => p.BatchID == batchId));
            Assert.All(ctx.BatchDataSet.Calibration.Where(c => c.BatchID == batchId), c => Assert.True(c.IsLevelResponseNull()));
        }

        [Fact]
        public void BatchLevelRemovalRemovesTheLevelOfAllCompounds()
        {
            var ctx = NewContext();
            short batchId = AnalyzableBatch(ctx);

            // A null compound argument with level L1 of type Calibration removes L1 from every
            // compound of the batch and leaves only L2; no analysis runs first.
            ctx.Invoke(new CmdRemoveCalibration(ctx, batchId, null, new[] { "L1" }, new[] { "Calibration" }));

            var levels = ctx.BatchDataSet.Calibration.Where(c => c.BatchID == batchId).Select(c => c.LevelName).Distinct().ToArray();
            Assert.Equal(new[] { "L2" }, levels);
        }
    }
}
