using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Xunit;

namespace QuantUI.Tests
{
    public class BatchHelperTests
    {
        private sealed class NoFormats : INumericFormat
        {
            public bool Contains(string columnName) { return false; }
            public INumericCustomFormat GetFormat(string columnName) { return null; }
        }

        [Fact]
        public void OpenBatchHelper_opens_the_named_batch_through_the_open_command_behind_the_progress_dialog()
        {
            string dir = Path.Combine(Path.GetTempPath(), "quantui-open-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var context = new AppCommandContext(new QuantApp.Tests.LocalFilesCompliance().Compliance) { NumberFormat = new NoFormats() };
                short created = context.BatchDataSet.NewBatchTable(dir, "b.batch.bin", "1.0", false);
                context.Invoke(new CmdAddSample(context, created, new[] { new NameValue("SampleName", "std1"), new NameValue("SampleType", "Sample") }));
                context.BatchDataSet.SaveBatchTable(created, null, "1.0");
                context.BatchDataSet.CloseBatchTable(created);

                var commands = new List<string>();
                var state = Fake<IUIState>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "_AppCommandContext", a => context }, { "HasBatch", a => false }, { "IsBatchDirty", a => false }, { "MainFrame", a => null },
                    { "PerformCompliancePreCommand", a => { commands.Add("pre " + a[1]); return null; } },
                    { "ExecuteCommand", a =>
                        {
                            // As the main window does: the command is made on the context with the helper's parameters and run.
                            var parameters = (object[])a[2];
                            var cmd = (AppCommandBase)Activator.CreateInstance((Type)a[1], new object[] { context }.Concat(parameters).ToArray());
                            commands.Add(cmd.GetType().Name);
                            return context.Invoke(cmd);
                        } },
                });

                System.Windows.Forms.Application.DoEvents(); // the progress dialog closes itself when the open ends
                Assert.True(OpenBatchHelper.Do(state, dir, "b.batch.bin"));

                Assert.Equal(new[] { "pre CmdOpenBatchTable", "CmdOpenBatchTable" }, commands);
                Assert.Equal(new[] { "std1" }, context.BatchDataSet.Batch.Select(r => r.SampleName).ToArray());
                Assert.Equal(dir, Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration.UIConfiguration.LastBatchFolder);
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }
    }
}
