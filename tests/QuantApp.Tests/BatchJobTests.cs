/*
 * Exercises batch and method editing through an AppCommandContext whose compliance object comes
 * from LocalFilesCompliance. Some work goes through commands; the rest uses direct BatchDataSet
 * and MethodDataSet calls, and direct calls such as NewBatchTable leave nothing to undo. Batches
 * are saved to and reopened from a temporary folder for each test, where the tests check
 * persistence, the hash check on an altered file, read-only opening and refused commands. Other
 * tests cover running a script, method round trips, calibration edits and their undo, importing
 * sample folders with their sample info, and a linear calibration fit.
 */
using System;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Xunit;

namespace QuantApp.Tests
{
    public class BatchJobTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "quantapp-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// One compliance instance per test; its Refused collection names commands the context
        /// turns down, and RefusedCommandChangesNothing adds to it.
        /// </summary>
        private readonly LocalFilesCompliance m_compliance = new LocalFilesCompliance();

        public BatchJobTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        /// <summary>The host hands the context its column number formats (the Quant UI's NumericFormat); none here.</summary>
        private sealed class NoFormats : INumericFormat
        {
            public bool Contains(string columnName) { return false; }
            public INumericCustomFormat GetFormat(string columnName) { return null; }
        }

        private AppCommandContext NewContext()
        {
            // The context is built on that instance's Compliance, so entries added to Refused
            // affect the commands this context invokes.
            return new AppCommandContext(m_compliance.Compliance) { NumberFormat = new NoFormats() };
        }

        private static short AddSample(AppCommandContext ctx, short batchId, string name)
        {
            // The command returns the new sample's ID as an object; only the name, data file name
            // and sample type are set.
            return (short)ctx.Invoke(new CmdAddSample(ctx, batchId, new[] {
                new NameValue("SampleName", name), new NameValue("DataFileName", name + ".d"), new NameValue("SampleType", "Sample") }));
        }

        private short NewBatchWithTwoSamples(AppCommandContext ctx, string file)
        {
            // Created directly on the data set rather than by a command, so nothing is recorded
            // for undo: in AddSampleIsUndoneAndRedoneAndUndoPastTheStartFails, undoing the single
            // CmdAddSample leaves CanUndo false.
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, file, "1.0", false);
            AddSample(ctx, batchId, "std1");
            AddSample(ctx, batchId, "std2");
            // The batch is saved and closed, so callers must reopen it and use the ID that
            // OpenBatchTable returns.
            ctx.BatchDataSet.SaveBatchTable(batchId, null, "1.0");
            ctx.BatchDataSet.CloseBatchTable(batchId);
            return batchId;
        }

        [Fact]
        public void NewBatchSavedClosedAndOpenedKeepsItsSamples()
        {
            var ctx = NewContext();
            NewBatchWithTwoSamples(ctx, "b.batch.bin");
            Assert.True(File.Exists(Path.Combine(m_dir, "b.batch.bin")));

            short batchId = ctx.BatchDataSet.OpenBatchTable(m_dir, "b.batch.bin", false, null, "1.0");
            var names = ctx.BatchDataSet.Batch.Where(r => r.BatchID == batchId).Select(r => r.SampleName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "std1", "std2" }, names);
        }

        [Fact]
        public void ChangedBatchFileIsRefusedByTheHashCheck()
        {
            var ctx = NewContext();
            NewBatchWithTwoSamples(ctx, "b.batch.bin");
            string path = Path.Combine(m_dir, "b.batch.bin");
            byte[] bytes = File.ReadAllBytes(path);
            // XOR with a nonzero mask always changes the third-to-last byte, so the file no longer
            // matches its stored hash.
            bytes[bytes.Length - 3] ^= 0x5a;
            File.WriteAllBytes(path, bytes);

            // This is the only open in the file with a trailing true, and its failure text reports
            // the hash mismatch.
            var ex = Assert.ThrowsAny<Exception>(() => ctx.BatchDataSet.OpenBatchTable(m_dir, "b.batch.bin", false, null, "1.0", true));
            Assert.Contains("hash code does not match", ex.ToString());
        }

        [Fact]
        public void AddSampleIsUndoneAndRedoneAndUndoPastTheStartFails()
        {
            var ctx = NewContext();
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, "u.batch.bin", "1.0", false);
            short sampleId = AddSample(ctx, batchId, "std1");
            Assert.NotNull(ctx.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId));

            ctx.Undo();
            Assert.Null(ctx.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId));
            ctx.Redo();
            Assert.NotNull(ctx.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId));

            ctx.Undo();
            Assert.False(ctx.CanUndo);
            // Undo with nothing left to undo throws InvalidOperationException; it does not
            // silently do nothing.
            Assert.Throws<InvalidOperationException>(() => ctx.Undo());
        }

        [Fact]
        public void RefusedCommandChangesNothing()
        {
            var ctx = NewContext();
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, "r.batch.bin", "1.0", false);
            // The command name is refused before it runs, so the command throws
            // CommandPermissionException and leaves neither a sample nor an undo entry.
            m_compliance.Refused.Add("CmdAddSample");

            Assert.Throws<CommandPermissionException>(() => AddSample(ctx, batchId, "std1"));
            Assert.Empty(ctx.BatchDataSet.Batch.Where(r => r.BatchID == batchId));
            Assert.False(ctx.CanUndo);
        }
    
        [Fact]
        public void ScriptOfTwoCommandsRunsThroughTheScriptEngine()
        {
            var ctx = NewContext();
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, "s.batch.bin", "1.0", false);
            string script =
                "Context.Invoke(new CmdAddSample(Context, " + batchId + ", new NameValue[] { new NameValue(\"SampleName\", \"s1\") }));\n" +
                "Context.Invoke(new CmdAddSample(Context, " + batchId + ", new NameValue[] { new NameValue(\"SampleName\", \"s2\") }));\n";

            // The script text calls Context.Invoke twice, with the batch ID inserted as a literal.
            // The context type and the two namespaces the script uses are passed in, the language
            // is C#, and EndScript blocks on the returned IAsyncResult before the rows are read.
            IAsyncResult run = ctx.BeginScript(new[] { "AppCommandContext" }, null,
                new[] { "Agilent.MassSpectrometry.DataAnalysis.Quantitative", "Agilent.MassSpectrometry.CommandModel" },
                false, "C#", new StringReader(script), null, null, null);
            ctx.EndScript(run);

            var names = ctx.BatchDataSet.Batch.Where(r => r.BatchID == batchId).Select(r => r.SampleName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "s1", "s2" }, names);
        }

        [Fact]
        public void ReadOnlyBatchCannotBeSaved()
        {
            var ctx = NewContext();
            NewBatchWithTwoSamples(ctx, "ro.batch.bin");
            // The third argument opens the batch read-only, so saving it then throws an exception
            // whose message contains "read-only".
            short batchId = ctx.BatchDataSet.OpenBatchTable(m_dir, "ro.batch.bin", true, null, "1.0");

            var ex = Assert.ThrowsAny<Exception>(() => ctx.BatchDataSet.SaveBatchTable(batchId, null, "1.0"));
            Assert.Contains("read-only", ex.Message);
        }
    
        [Fact]
        public void MethodWithQualifierAndLevelsIsSavedReopenedAndApplied()
        {
            var ctx = NewContext();
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, "m.batch.bin", "1.0", false);
            AddSample(ctx, batchId, "std1");
            AddSample(ctx, batchId, "std2");

            // Compound 1 gets qualifier 1 and levels 1 and 2, and the method is saved to
            // caffeine.m before editing ends.
            ctx.StartMethodEditing(true);
            ctx.Invoke(new CmdAddMethodTargetCompound(ctx, 1, new[] {
                new NameValue("CompoundName", "caffeine"), new NameValue("MZ", 195.0877), new NameValue("RetentionTime", 2.5) }));
            ctx.Invoke(new CmdAddMethodTargetQualifier(ctx, 1, 1, new[] {
                new NameValue("MZ", 138.0662), new NameValue("RelativeResponse", 35.0) }));
            ctx.Invoke(new CmdAddMethodCalibration(ctx, 1, 1, new[] { new NameValue("LevelName", "L1"), new NameValue("LevelConcentration", 1.0) }));
            ctx.Invoke(new CmdAddMethodCalibration(ctx, 1, 2, new[] { new NameValue("LevelName", "L2"), new NameValue("LevelConcentration", 10.0) }));
            string methodPath = Path.Combine(m_dir, "caffeine.m");
            ctx.MethodDataSet.SaveAs(methodPath, null, null);
            ctx.EndMethodEditing(true);

            ctx.StartMethodEditing(true);
            string methodFile = Directory.GetFiles(methodPath, "*.xml", SearchOption.AllDirectories).First();
            // The first XML file under the saved folder is imported into a fresh editing session,
            // which must yield one compound, one qualifier and two levels.
            ctx.MethodDataSet.ImportFromFile(methodFile, null, "1.0");
            Assert.Equal("caffeine", ctx.MethodDataSet.TargetCompound.Single().CompoundName);
            Assert.Single(ctx.MethodDataSet.TargetQualifier);
            Assert.Equal(2, ctx.MethodDataSet.Calibration.Count);

            // Applying the method to both samples gives each of them its own compound row and
            // qualifier row, two of each.
            ctx.BatchDataSet.ApplyMethodToAllSamples(ctx, batchId);
            Assert.Equal(2, ctx.BatchDataSet.TargetCompound.Count(r => r.BatchID == batchId && r.CompoundName == "caffeine"));
            Assert.Equal(2, ctx.BatchDataSet.TargetQualifier.Count(r => r.BatchID == batchId));
        }
    
        [Fact]
        public void CalibrationEditForAllSamplesChangesTheSharedReferenceLevelOnceAndIsUndone()
        {
            var ctx = NewContext();
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, "c.batch.bin", "1.0", false);
            short std1 = AddSample(ctx, batchId, "std1");
            short std2 = AddSample(ctx, batchId, "std2");
            ctx.StartMethodEditing(true);
            ctx.Invoke(new CmdAddMethodTargetCompound(ctx, 1, new[] { new NameValue("CompoundName", "caffeine") }));
            ctx.Invoke(new CmdAddMethodCalibration(ctx, 1, 1, new[] { new NameValue("LevelName", "L1"), new NameValue("LevelConcentration", 1.0) }));
            // Both samples use the first one's calibration, as a calibration batch has it.
            var row1 = ctx.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, std1);
            // std1 references itself and std2 references std1, so both share std1's calibration;
            // the batch then holds a single level row, which the Single call below checks.
            ctx.BatchDataSet.SetupCalibrationReference(row1, row1);
            ctx.BatchDataSet.SetupCalibrationReference(ctx.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, std2), row1);
            ctx.BatchDataSet.ApplyMethodToAllSamples(ctx, batchId);

            // Setting L1's concentration through std1 with the final true argument changes the
            // shared row to 5.0, and one Undo returns it to 1.0.
            ctx.Invoke(new CmdSetCalibrationAttribute(ctx, batchId, std1, 1, 1, "LevelConcentration", 5.0, true));

            var level = ctx.BatchDataSet.Calibration.Single(r => r.BatchID == batchId);
            Assert.Equal(5.0, level.LevelConcentration);
            ctx.Undo();
            Assert.Equal(1.0, level.LevelConcentration);
        }

        [Fact]
        public void MethodLevelEditIsUndoneWithTheResponseFactorItCleared()
        {
            var ctx = NewContext();
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, "l.batch.bin", "1.0", false);
            AddSample(ctx, batchId, "std1");
            ctx.StartMethodEditing(true);
            ctx.Invoke(new CmdAddMethodTargetCompound(ctx, 1, new[] { new NameValue("CompoundName", "caffeine") }));
            ctx.Invoke(new CmdAddMethodCalibration(ctx, 1, 1, new[] { new NameValue("LevelName", "L1"), new NameValue("LevelConcentration", 1.0),
                new NameValue("LevelResponseFactor", 2.5) }));
            var level = ctx.MethodDataSet.Calibration.Single();

            // Changing the concentration clears the level's response factor, and the single Undo
            // restores both the concentration 1.0 and the factor 2.5.
            ctx.Invoke(new CmdSetMethodCalibrationAttribute(ctx, 1, 1, "LevelConcentration", 5.0));
            Assert.True(level.IsLevelResponseFactorNull());
            ctx.Undo();
            Assert.Equal(1.0, level.LevelConcentration);
            Assert.Equal(2.5, level.LevelResponseFactor);
        }

        /// <summary>
        /// Recursive copy; File.Copy without overwrite throws if a target file already exists, so
        /// each target folder must be new.
        /// </summary>
        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from))
                CopyFolder(d, Path.Combine(to, Path.GetFileName(d)));
        }

        [Fact]
        public void SamplesAreImportedWithTheirSampleInfo()
        {
            // The source sample comes from the Data folder under the test's base directory and is
            // copied twice into the temporary folder.
            string std1 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "std1.d");
            string[] samples = { Path.Combine(m_dir, "std1.d"), Path.Combine(m_dir, "std2.d") };
            CopyFolder(std1, samples[0]);
            CopyFolder(std1, samples[1]);
            string info2 = Path.Combine(samples[1], "AcqData", "sample_info.xml");
            // The sample name in the second copy's sample_info.xml is changed from std1 to std2,
            // so the two imported rows differ.
            File.WriteAllText(info2, File.ReadAllText(info2).Replace("<Value>std1</Value>", "<Value>std2</Value>"));

            var ctx = NewContext();
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, "i.batch.bin", "1.0", false);
            var rows = ctx.BatchDataSet.ImportSamplesUsingWorklistData(samples, batchId);

            Assert.Equal(new[] { "std1", "std2" }, rows.Select(r => r.SampleName).OrderBy(n => n).ToArray());
            Assert.Equal(new[] { "std1.d", "std2.d" }, rows.Select(r => r.DataFileName).OrderBy(n => n).ToArray());
        }
    
        [Fact]
        public void LinearCalibrationCurveIsFittedFromTheLevels()
        {
            var ctx = NewContext();
            ctx.StartMethodEditing(true);
            ctx.Invoke(new CmdAddMethodTargetCompound(ctx, 1, new[] { new NameValue("CompoundName", "caffeine"),
                new NameValue("CurveFit", "fitLinear"), new NameValue("CurveFitWeight", "weightEqual"), new NameValue("CurveFitOrigin", "originIgnore") }));
            ctx.Invoke(new CmdAddMethodCalibration(ctx, 1, 1, new[] { new NameValue("LevelConcentration", 1.0), new NameValue("LevelResponse", 120.0),
                new NameValue("CalibrationType", "Calibration"), new NameValue("LevelEnable", true) }));
            ctx.Invoke(new CmdAddMethodCalibration(ctx, 1, 2, new[] { new NameValue("LevelConcentration", 10.0), new NameValue("LevelResponse", 1020.0),
                new NameValue("CalibrationType", "Calibration"), new NameValue("LevelEnable", true) }));

            // Levels (1, 120) and (10, 1020) give a slope of (1020 − 120) / 9 = 100 and an
            // intercept of 120 − 100 = 20, so a response of 520 maps back to (520 − 20) / 100 =
            // 5.0.
            var fit = new CalibrationCurveFit(ctx.MethodDataSet.TargetCompound.Single(), false);
            fit.DoFit();
            Assert.Equal(5.0, fit.GetCurveFitXValue(520.0), 6);
        }
    }
}
