using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Xunit;

namespace QuantUI.Tests
{
    public class ReferenceLibraryTests
    {
        [Fact]
        public void SetupReferenceLibraryDialog_runs_the_setup_command_with_the_edited_paths_and_refuses_a_missing_folder()
        {
            // A unique temporary batch folder per run keeps runs apart. The finally block deletes
            // it with whatever the dialog wrote.
            string batch = Path.Combine(Path.GetTempPath(), "quantui-reflib-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(batch);
            try
            {
                // The storage fake answers from the real file system, so the dialog's folder check
                // sees the temporary batch folder.
                var storage = Fake<IDataStorage>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "GetFolderPathName", a => Path.GetDirectoryName((string)a[0]) },
                    { "FolderExists", a => Directory.Exists((string)a[0]) },
                    { "FileExists", a => File.Exists((string)a[0]) },
                });
                var context = new AppCommandContext(Fake<ICompliance>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "DataStorage", a => storage },
                }));
                var method = Fake<IEditMethodState>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "AcquisitionSamplePath", a => Path.Combine(batch, "acq.d") }, { "MethodFilePathName", a => null },
                });
                var messages = new List<string>();
                var commands = new List<object[]>();
                var state = Fake<IUIState>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "EditMethodState", a => method }, { "_AppCommandContext", a => context }, { "HasBatch", a => true },
                    { "BatchDirectory", a => batch }, { "BatchFileName", a => "Run1.batch.bin" },
                    { "ShowMessage", a => { messages.Add((string)a[0]); return DialogResult.OK; } },
                    { "ExecuteCommand", a =>
                        {
                            // As the main window does: the command is made on the context with the dialog's parameters.
                            var parameters = (object[])a[2];
                            // The command is built with the context first and then the dialog's
                            // parameters, so its constructor must accept that order. Recording
                            // GetParameters lets the asserts see what the command would run with.
                            var cmd = (AppCommandBase)Activator.CreateInstance((Type)a[1], new object[] { context }.Concat(parameters).ToArray());
                            commands.Add(new object[] { cmd.GetType().Name }.Concat(cmd.GetParameters()).ToArray());
                            return null;
                        } },
                });

                DialogResult result = DialogResult.None;
                using (var dlg = new SetupReferenceLibraryDialog(state))
                {
                    // The dialog is modal, so every check and click runs in this callback while
                    // ShowDialog is blocked.
                    FileDialogTests.WhenShown(form =>
                    {
                        var reference = FileDialogTests.Find<TextBox>(form, "m_textBoxReferenceLibrary");
                        var ok = FileDialogTests.Find<Button>(form, "m_buttonOk");
                        // The default path is the batch folder plus the batch file name with
                        // ".batch.bin" replaced: Run1.batch.bin gives Run1.reflibrary.xml.
                        Assert.Equal(Path.Combine(batch, "Run1.reflibrary.xml"), reference.Text);
                        Assert.True(FileDialogTests.Find<RadioButton>(form, "m_radioButtonFromLibrary").Checked);
                        Assert.False(ok.Enabled); // no lookup library yet
                        FileDialogTests.Find<RadioButton>(form, "m_radioButtonFromSample").Checked = true;
                        Assert.True(ok.Enabled);

                        // The target folder must exist: the dialog says so and stays open.
                        string missing = Path.Combine(batch, "nofolder", "Ref");
                        reference.Text = missing;
                        ok.PerformClick();
                        Assert.Single(messages);
                        Assert.Contains(Path.GetDirectoryName(missing), messages[0]);
                        Assert.Empty(commands);

                        // From the acquisition sample, a name without extension gets the reference library extension.
                        reference.Text = Path.Combine(batch, "Ref");
                        // This is registered before the click because the modal box would
                        // otherwise block the callback.
                        FileDialogTests.WhenShown(box => box.Close()); // the "saved" message box
                        ok.PerformClick();
                    });
                    result = dlg.ShowDialog();
                }

                string saved = Path.Combine(batch, "Ref.reflibrary.xml");
                Assert.Equal(DialogResult.OK, result);
                // Only the second OK produces commands. The library is set up first, then its path
                // is stored as a batch property.
                Assert.Equal(2, commands.Count);
                Assert.Equal(new object[] { "CmdSetUpReferenceSpectra", saved, null }, commands[0]);
                Assert.Equal(new object[] { "CmdSetBatchExtendedProperty", (short)-1, "RefLibraryPathFileName", saved }, commands[1]);
            }
            finally
            {
                Directory.Delete(batch, true);
            }
        }
    }
}
