/*
 * Drives the batch helpers (open, save as, save and close) end to end against a real
 * AppCommandContext and temporary batch folders on disk. The main window's IUIState is replaced by
 * a Fake<IUIState> whose handlers build each requested command on the context and run it. Each
 * handler logs what it did, so the tests can assert both the order of commands and what ended up
 * on disk. Dialogs that a helper raises are answered by callbacks queued through
 * FileDialogTests.WhenShown before the helper is called, because the helper blocks inside the
 * dialog's own loop.
 */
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
        /// <summary>
        /// Reports no custom numeric format for any column, so the context formats every value in
        /// its default way.
        /// </summary>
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
                // The batch is created, given one sample, saved and then closed, so the helper
                // must read it back from the file rather than find it already open in the context.
                var context = new AppCommandContext(new QuantApp.Tests.LocalFilesCompliance().Compliance) { NumberFormat = new NoFormats() };
                short created = context.BatchDataSet.NewBatchTable(dir, "b.batch.bin", "1.0", false);
                context.Invoke(new CmdAddSample(context, created, new[] { new NameValue("SampleName", "std1"), new NameValue("SampleType", "Sample") }));
                context.BatchDataSet.SaveBatchTable(created, null, "1.0");
                context.BatchDataSet.CloseBatchTable(created);

                var commands = new List<string>();
                // Only the members listed here can be used, because Fake answers any other member
                // with NotSupportedException. HasBatch and IsBatchDirty report no open and no
                // unsaved batch, and the pre-command hook logs its second argument, which the test
                // expects to be the command's name.
                var state = Fake<IUIState>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "_AppCommandContext", a => context }, { "HasBatch", a => false }, { "IsBatchDirty", a => false }, { "MainFrame", a => null },
                    { "PerformCompliancePreCommand", a => { commands.Add("pre " + a[1]); return null; } },
                    { "ExecuteCommand", a =>
                        {
                            // As the main window does: the command is made on the context with the helper's parameters and run.
                            var parameters = (object[])a[2];
                            // If a command type has no constructor taking the context followed by
                            // these arguments, Activator throws MissingMethodException and the
                            // failure surfaces inside the helper.
                            var cmd = (AppCommandBase)Activator.CreateInstance((Type)a[1], new object[] { context }.Concat(parameters).ToArray());
                            commands.Add(cmd.GetType().Name);
                            return context.Invoke(cmd);
                        } },
                });

                System.Windows.Forms.Application.DoEvents(); // the progress dialog closes itself when the open ends
                Assert.True(OpenBatchHelper.Do(state, dir, "b.batch.bin"));

                // The compliance pre-command hook must come before the open command itself, and no
                // other command may run.
                Assert.Equal(new[] { "pre CmdOpenBatchTable", "CmdOpenBatchTable" }, commands);
                // The sample added before saving proves the batch was read from the file.
                Assert.Equal(new[] { "std1" }, context.BatchDataSet.Batch.Select(r => r.SampleName).ToArray());
                // A successful open also records the folder as the last batch folder in the UI
                // configuration.
                Assert.Equal(dir, Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration.UIConfiguration.LastBatchFolder);
            }
            finally
            {
                // An IOException during cleanup, such as a file still held open, is swallowed so
                // it cannot mask the test's own result; other exceptions still propagate.
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }
            /// <summary>The main window's UI state over a context: messages are answered and logged, commands are made on the context and run.</summary>
        private static IUIState State(AppCommandContext context, short batchId, List<string> log, System.Windows.Forms.DialogResult answer)
        {
            // HasBatch is computed on each call from the context's open batch files, so it turns
            // false once a close command runs. IsBatchDirty is always true. ShowMessage logs "ask"
            // and returns the preset answer. ShowExceptionMessage logs the base exception's type
            // name, so a failing command shows up in the log and breaks the tests' log
            // comparisons.
            return Fake<IUIState>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "_AppCommandContext", a => context }, { "MainFrame", a => null }, { "CurrentBatchId", a => batchId },
                { "HasBatch", a => context.BatchDataSet.BatchFiles.Contains(batchId) }, { "IsBatchDirty", a => true },
                { "BatchDirectory", a => context.BatchDataSet.BatchFiles[batchId].DataPath },
                { "ShowMessage", a => { log.Add("ask"); return answer; } },
                { "ShowExceptionMessage", a => { log.Add("error " + ((Exception)a[0]).GetBaseException().GetType().Name); return null; } },
                { "ExecuteCommand", a =>
                    {
                        // Builds the requested command with the context as its first constructor
                        // argument, followed by the helper's arguments, and logs only the command
                        // type name.
                        var cmd = (AppCommandBase)Activator.CreateInstance((Type)a[1], new object[] { context }.Concat((object[])a[2]).ToArray());
                        log.Add(cmd.GetType().Name);
                        return context.Invoke(cmd);
                    } },
            });
        }

        /// <summary>A new batch of one sample in a new batch folder, on the local compliance the Quant application gets from the factory.</summary>
        private static AppCommandContext NewBatch(string dir, out short batchId)
        {
            // Unlike the open test, the context is made with its parameterless constructor. The
            // save-and-close test later reads the file's length, which throws if the file is
            // missing, so it relies on the batch file being on disk after this.
            var context = new AppCommandContext { NumberFormat = new NoFormats() };
            batchId = context.BatchDataSet.NewBatchTable(dir, "b.batch.bin", "1.0", false);
            context.Invoke(new CmdAddSample(context, batchId, new[] { new NameValue("SampleName", "std1"), new NameValue("SampleType", "Sample") }));
            return context;
        }

        /// <summary>The sample names of a batch file as a fresh context opens it.</summary>
        private static string[] Saved(string dir, string file)
        {
            // A separate context reads the file, so the names reflect what was written to disk and
            // not the state of the test's own context.
            using (var context = new AppCommandContext { NumberFormat = new NoFormats() })
            {
                context.BatchDataSet.OpenBatchTable(dir, file, true, null, "1.0");
                return context.BatchDataSet.Batch.Select(r => r.SampleName).ToArray();
            }
        }

        [Fact]
        public void SaveBatchAsHelper_writes_the_batch_where_the_save_as_dialog_chose_and_cancel_writes_nothing()
        {
            string dir = Path.Combine(Path.GetTempPath(), "quantui-saveas-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                short id;
                var log = new List<string>();
                using (var context = NewBatch(dir, out id))
                {
                    IUIState state = State(context, id, log, System.Windows.Forms.DialogResult.OK);
                    // The expected path comes from the compliance's batch file service rather than
                    // a hand-built path, so it follows whatever folder layout that service uses.
                    string copy = context.Compliance.BatchFileService.GetBatchFilePath(dir, "copy.batch.bin");

                    // The callback must be queued before Do, which blocks in the save-as dialog's
                    // modal loop until the callback clicks a button.
                    FileDialogTests.WhenShown(form => FileDialogTests.Find<System.Windows.Forms.Button>(form, "m_buttonCancel").PerformClick());
                    Assert.False(SaveBatchAsHelper.Do(state));
                    // A cancelled dialog returns false and runs no command.
                    Assert.Empty(log);

                    FileDialogTests.WhenShown(form =>
                    {
                        // Only the bare name is typed; the expected file copy.batch.bin shows that
                        // the batch extension is added.
                        FileDialogTests.Find<System.Windows.Forms.TextBox>(form, "m_textBoxFileName").Text = "copy";
                        FileDialogTests.Find<System.Windows.Forms.Button>(form, "m_buttonOK").PerformClick();
                    });
                    Assert.True(SaveBatchAsHelper.Do(state));

                    Assert.Equal(new[] { "CmdSaveBatchTableAs" }, log);
                    Assert.True(File.Exists(copy));
                    Assert.Equal(new[] { "std1" }, Saved(dir, "copy.batch.bin"));
                    // The open batch keeps its id but now refers to the new file name, and its
                    // rows are unchanged.
                    Assert.Equal("copy.batch.bin", context.BatchDataSet.BatchFiles[id].FileName);
                    Assert.Equal(new[] { "std1" }, context.BatchDataSet.Batch.Select(r => r.SampleName).ToArray());
                }
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void SaveCloseBatchHelper_asks_then_saves_and_closes_and_cancel_keeps_the_batch_open_unsaved()
        {
            string dir = Path.Combine(Path.GetTempPath(), "quantui-saveclose-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                short id;
                var log = new List<string>();
                using (var context = NewBatch(dir, out id))
                {
                    string file = context.Compliance.BatchFileService.GetBatchFilePath(dir, "b.batch.bin");

                    // The last write time in ticks joined with the length fingerprints the file,
                    // so the cancel case can show that nothing was written.
                    string written = File.GetLastWriteTimeUtc(file).Ticks + ":" + new FileInfo(file).Length;
                    System.Windows.Forms.Application.DoEvents();
                    // Answering Cancel returns false after asking once, leaves the file untouched
                    // and keeps the batch open.
                    Assert.False(SaveCloseBatchHelper.AskSaveClose(State(context, id, log, System.Windows.Forms.DialogResult.Cancel)));
                    Assert.Equal(new[] { "ask" }, log);
                    Assert.Equal(written, File.GetLastWriteTimeUtc(file).Ticks + ":" + new FileInfo(file).Length);
                    Assert.True(context.BatchDataSet.BatchFiles.Contains(id));

                    log.Clear();
                    // A new state answers Yes. The log shows the save runs before the close, after
                    // which the batch id is gone and the context holds no rows.
                    Assert.True(SaveCloseBatchHelper.AskSaveClose(State(context, id, log, System.Windows.Forms.DialogResult.Yes)));
                    Assert.Equal(new[] { "ask", "CmdSaveBatchTable", "CmdCloseBatchTable" }, log);
                    Assert.False(context.BatchDataSet.BatchFiles.Contains(id));
                    Assert.Empty(context.BatchDataSet.Batch);
                    // Reading the file in a separate context confirms the save reached disk before
                    // the close.
                    Assert.Equal(new[] { "std1" }, Saved(dir, "b.batch.bin"));
                }
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }
    }
}
