using System;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Xunit;

namespace QuantApp.Tests
{
    /// <summary>The jobs of the Quant commands (062, QuantAppCmd) run through AppCommandContext on .d samples written by 016.</summary>
    public class AnalysisJobTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "quantcmd-" + Guid.NewGuid().ToString("N"));
        private readonly LocalFilesCompliance m_compliance = new LocalFilesCompliance();

        public AnalysisJobTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            BatchAnalysisContext.CloseBatch();
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        private sealed class NoFormats : INumericFormat
        {
            public bool Contains(string columnName) { return false; }
            public INumericCustomFormat GetFormat(string columnName) { return null; }
        }

        private AppCommandContext NewContext()
        {
            return new AppCommandContext(m_compliance.Compliance) { NumberFormat = new NoFormats() };
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from))
                CopyFolder(d, Path.Combine(to, Path.GetFileName(d)));
        }

        /// <summary>
        /// A .d sample written by 016 BaseDataWriter: 41 MS1 scans over 0-2 min, a Gaussian peak at 1.0 min of
        /// m/z 200.5 (height 1000 times amount) with its qualifier m/z 150.0 (40 %), and m/z 100.0 at 10 counts throughout.
        /// </summary>
        private string WriteSample(string name, double amount)
        {
            string d = Path.Combine(m_dir, name + ".d");
            IBaseDataWriter w = new BaseDataWriter();
            w.CreateDataFile(d, Path.Combine(Path.GetDirectoryName(typeof(BaseDataWriter).Assembly.Location), "MSScan.xsd"), false);
            w.BeginStoringData(new Contents { InstrumentName = "Q1", AcquiredTime = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc) });
            ScanHeader header = new ScanHeader { DeviceType = DeviceType.QuadrupoleTimeOfFlight, NumOfSpectraPerScan = 1 };
            SpectrumFormat format = new SpectrumFormat { MSStorageMode = MSStorageMode.PeakDetectedSpectrum, CompressionScheme = CompressionScheme.None,
                XSamplingType = XSamplingType.Irregular, FormatId = 1 };
            format.AddElement(new PointValueFormat { Type = DataValueType.Mass, DataType = DataFileValueDataType.DFVT_DOUBLE, StorageScheme = PointValueStorageScheme.PSS_ArrayOfXyValues });
            format.AddElement(new PointValueFormat { Type = DataValueType.Abundance, DataType = DataFileValueDataType.DFVT_SINGLE, StorageScheme = PointValueStorageScheme.PSS_ArrayOfXyValues });
            header.AddElement(format);
            w.WriteScanHeader(header);
            w.WriteTimeSegments(new MSTimeSegments { TimeSegments = new[] { new Timesegment { TimeSegmentID = 1, Starttime = 0.0, Endtime = 2.0, NumberOfScans = 41 } } });
            w.BeginWritingData(new Device { DeviceName = "QTOF", ModelName = "G6500", DeviceType = DeviceType.QuadrupoleTimeOfFlight });
            double[] mz = { 100.0, 150.0, 200.5 };
            for (int i = 0; i <= 40; i++)
            {
                double t = i * 0.05, g = Math.Exp(-Math.Pow((t - 1.0) / 0.08, 2) / 2);
                float[] y = { 10f, (float)(400 * amount * g), (float)(1000 * amount * g) };
                BinaryFileInfo data = new BinaryFileInfo();
                data.SetScanData(1, DataValueType.Mass, mz);
                data.SetScanData(1, DataValueType.Abundance, y);
                ScanDetails scan = new ScanDetails { ScanID = i + 1, ScanTime = t, TimeSegmentID = 1, MethodID = 1, MSLevel = MSLevel.MS,
                    MSScanType = MSScanType.Scan, IonPolarity = IonPolarity.Positive, TIC = y.Sum(), BasePeakMZ = 200.5, BasePeakValue = y[2] };
                scan.AddElement(new SpectrumParams { SpectrumFmtId = 1, MinX = mz[0], MaxX = mz[2] });
                w.WriteData(new[] { data }, new[] { scan });
            }
            w.WriteDefaultCalibration(new DefaultCalibCoeff { A = 0.35, To = 0.01, MinFlightTime = 1, MaxFlightTime = 2, PolynomialCoeff = new double[0] });
            w.EndWritingData();
            w.WriteSample(new Agilent.MassSpectrometry.DataAnalysis.Sample { SampleName = name, DataFileNamePath = d, AcqMethodNamePath = "m.m" });
            w.EndStoringData();
            return d;
        }

        /// <summary>A new batch (QuantNewBatchTable) with the two samples imported (QuantImportSamplesFromWorklist).</summary>
        private short NewBatchWithTwoSamples(AppCommandContext ctx, string file)
        {
            short batchId = (short)ctx.Invoke(new CmdNewBatchTable(ctx, m_dir, file));
            ctx.Invoke(new CmdImportSamplesFromWorklist(ctx, new[] { WriteSample("std1", 1.0), WriteSample("std10", 10.0) }, batchId));
            return batchId;
        }

        private static short SampleId(AppCommandContext ctx, short batchId, string name)
        {
            return ctx.BatchDataSet.Batch.Single(r => r.BatchID == batchId && r.SampleName == name).SampleID;
        }

        /// <summary>
        /// The method (QuantStartMethodEditing ... QuantApplyMethodToAllSamples, QuantEndMethodEditing): compound X
        /// (m/z 200.5 at 1.0 min) with qualifier m/z 150.0 (40 %) and levels L1 (1 ng) and L2 (10 ng) of the
        /// calibration samples std1 and std10.
        /// </summary>
        private void ApplyMethod(AppCommandContext ctx, short batchId)
        {
            ctx.Invoke(new CmdSetSampleAttribute(ctx, batchId, SampleId(ctx, batchId, "std1"), "SampleType", "Calibration"));
            ctx.Invoke(new CmdSetSampleAttribute(ctx, batchId, SampleId(ctx, batchId, "std1"), "LevelName", "L1"));
            ctx.Invoke(new CmdSetSampleAttribute(ctx, batchId, SampleId(ctx, batchId, "std10"), "SampleType", "Calibration"));
            ctx.Invoke(new CmdSetSampleAttribute(ctx, batchId, SampleId(ctx, batchId, "std10"), "LevelName", "L2"));
            ctx.Invoke(new CmdStartMethodEditing(ctx, false));
            ctx.Invoke(new CmdAddMethodTargetCompound(ctx, 1, new[] {
                new NameValue("CompoundName", "X"), new NameValue("ScanType", "Ms1Scan"), new NameValue("IonPolarity", "Positive"),
                new NameValue("MZ", 200.5), new NameValue("SelectedMZ", 200.5), new NameValue("MZExtractionWindowFilterLeft", 0.5),
                new NameValue("MZExtractionWindowFilterRight", 0.5), new NameValue("MZExtractionWindowUnits", "mz"),
                new NameValue("RetentionTime", 1.0), new NameValue("LeftRetentionTimeDelta", 0.5), new NameValue("RightRetentionTimeDelta", 0.5),
                new NameValue("RetentionTimeDeltaUnits", "Minutes"),
                new NameValue("CurveFit", "fitLinear"), new NameValue("CurveFitWeight", "weightEqual"), new NameValue("CurveFitOrigin", "originIgnore") }));
            ctx.Invoke(new CmdAddMethodTargetQualifier(ctx, 1, 1, new[] { new NameValue("MZ", 150.0), new NameValue("SelectedMZ", 150.0),
                new NameValue("MZExtractionWindowFilterLeft", 0.5), new NameValue("MZExtractionWindowFilterRight", 0.5),
                new NameValue("MZExtractionWindowUnits", "mz"), new NameValue("RelativeResponse", 40.0) }));
            ctx.Invoke(new CmdAddMethodCalibration(ctx, 1, 1, new[] { new NameValue("LevelName", "L1"), new NameValue("LevelConcentration", 1.0),
                new NameValue("CalibrationType", "Calibration"), new NameValue("LevelEnable", true) }));
            ctx.Invoke(new CmdAddMethodCalibration(ctx, 1, 2, new[] { new NameValue("LevelName", "L2"), new NameValue("LevelConcentration", 10.0),
                new NameValue("CalibrationType", "Calibration"), new NameValue("LevelEnable", true) }));
            ctx.Invoke(new CmdApplyMethodToAllSamples(ctx, batchId));
            ctx.Invoke(new CmdEndMethodEditing(ctx));
        }

        /// <summary>std1 and std10 calibrate the method; unk (3 ng), imported afterwards, gets the batch's method.</summary>
        private short AnalyzableBatch(AppCommandContext ctx)
        {
            short batchId = NewBatchWithTwoSamples(ctx, "a.batch.bin");
            ApplyMethod(ctx, batchId);
            ctx.Invoke(new CmdImportSamplesFromWorklist(ctx, WriteSample("unk", 3.0), batchId));
            ctx.Invoke(new CmdSetSampleAttribute(ctx, batchId, SampleId(ctx, batchId, "unk"), "SampleType", "Sample"));
            return batchId;
        }

        private static QuantitationDataSet.PeakRow Peak(AppCommandContext ctx, short batchId, string sample)
        {
            var ds = ctx.BatchDataSet;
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
            Assert.InRange(std1.RetentionTime, 0.95, 1.05);
            var level1 = ds.Calibration.Single(c => c.BatchID == batchId && c.LevelName == "L1");
            Assert.Equal(std1.Area, level1.LevelResponse, 6);
            var unk = Peak(ctx, batchId, "unk");
            Assert.Equal(3.0, unk.CalculatedConcentration, 3);
            var qualifier = ds.PeakQualifier.Single(q => q.BatchID == batchId && q.SampleID == unk.SampleID);
            Assert.Equal(40.0, qualifier.QualifierResponseRatio, 1);
        }
    }
}
