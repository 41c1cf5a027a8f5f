/*
 * Exercises the custom file and folder dialogs by showing each one modally, driving its controls
 * from a timer callback, and asserting the path, folder or flags it returns. Each test instance
 * gets a unique folder under the temp path, created in the constructor and removed in Dispose, and
 * xUnit makes a new instance for each test. WhenShown, Shot and Find are internal so the other
 * test classes reach modal forms the same way: queue the action first, then make the blocking
 * call.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Xunit;

namespace QuantUI.Tests
{
    public class FileDialogTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "quantui-" + Guid.NewGuid().ToString("N"));

        public FileDialogTests()
        {
            Directory.CreateDirectory(m_root);
        }

        public void Dispose()
        {
            // Deletes recursively; a failure here surfaces as a test failure.
            Directory.Delete(m_root, true);
        }

        /// <summary>Acts on the modal dialog once it is shown (the file dialogs run their own modal loop).</summary>
        internal static void WhenShown(Action<Form> act)
        {
            Application.DoEvents(); // takes up what earlier tests' forms left in this thread's queue
            // Forms already open before the call are remembered, so the callback ignores them and
            // acts only on a dialog opened afterwards.
            var before = Application.OpenForms.Cast<Form>().ToList();
            // A Windows Forms timer ticks on this thread only while a message loop runs, which the
            // modal dialog's own loop provides; it polls every 50 ms.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Takes the most recently opened visible modal form. If none has appeared yet, the
                // tick returns and polling continues.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !before.Contains(f));
                if (form == null)
                {
                    return;
                }
                // The timer is stopped and disposed before acting, so the action runs exactly once
                // even if it pumps messages itself.
                timer.Stop();
                timer.Dispose();
                Shot(form);
                act(form);
            };
            timer.Start();
        }

        /// <summary>Draws the dialog to a PNG when QUANTUI_SHOTS names a folder (to look at it once).</summary>
        internal static void Shot(Form form)
        {
            string shots = Environment.GetEnvironmentVariable("QUANTUI_SHOTS");
            if (string.IsNullOrEmpty(shots))
            {
                return;
            }
            using (var bmp = new System.Drawing.Bitmap(form.Width, form.Height))
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                Application.DoEvents();
                // Copies screen pixels at the form's place, so anything covering the form is
                // captured as well.
                g.CopyFromScreen(form.Location, System.Drawing.Point.Empty, form.Size);
                // The file name is the form's type and title with spaces turned into underscores,
                // so a second shot of the same dialog and title overwrites the first.
                bmp.Save(Path.Combine(shots, form.GetType().Name + "-" + form.Text.Replace(' ', '_') + ".png"));
            }
        }

        /// <summary>
        /// Returns the first control of that name at any depth; it throws if there is none or if
        /// the control is not a T.
        /// </summary>
        internal static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        private static void Select(Form form, params string[] names)
        {
            var list = Find<ListView>(form, "m_listView");
            foreach (ListViewItem item in list.Items)
            {
                // Items whose text is in names are selected and all others are deselected, so
                // earlier selections are cleared.
                item.Selected = names.Contains(item.Text);
            }
        }

        [Fact]
        public void BatchFileDialog_open_returns_the_batch_folder_file_and_read_only()
        {
            // The batch file sits in a QuantResults subfolder of the batch folder B1.
            string results = Directory.CreateDirectory(Path.Combine(m_root, "B1", "QuantResults")).FullName;
            File.WriteAllText(Path.Combine(results, "one.batch.xml"),
                "<QuantitationDataSet AnalystName=\"ana\" AuditTrail=\"true\" DataVersion=\"3\" />");
            using (var dlg = new BatchFileDialog(BatchFileDialogMode.Open) { AllowReadonly = true, InitialDir = results })
            {
                string details = null;
                WhenShown(form =>
                {
                    Select(form, "one.batch.xml");
                    // Collected inside the callback while the dialog is still open, after the
                    // selection has filled the info panel.
                    details = string.Join("|", Find<FlowLayoutPanel>(form, "m_panelControls").Controls.OfType<Label>().Select(l => l.Text));
                    // The checkbox is found by this exact control name, and Single fails unless
                    // exactly one such checkbox exists.
                    form.Controls.Find("checkBoxOpen as read-only", true).OfType<CheckBox>().Single().Checked = true;
                    Find<Button>(form, "m_buttonOK").PerformClick();
                });
                Assert.True(dlg.ShowDialog(null));
                // The dialog returns the parent of the results folder as the batch folder and
                // gives the file name separately.
                Assert.Equal(Path.Combine(m_root, "B1"), dlg.BatchFolder);
                Assert.Equal("one.batch.xml", dlg.BatchFile);
                Assert.True(dlg.Readonly);
                Assert.Contains("Analyst: ana", details); // read through the dialog's batch-info callback
            }
        }

        [Fact]
        public void MethodFileDialog_open_chooses_a_method_folder_and_save_as_adds_the_extension()
        {
            Directory.CreateDirectory(Path.Combine(m_root, "M1.m"));
            using (var dlg = new MethodFileDialog(false, "quantmethod.xml") { InitialDirectory = m_root })
            {
                WhenShown(form =>
                {
                    Select(form, "M1.m");
                    Find<Button>(form, "m_buttonOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, dlg.ShowDialog(null));
                // In open mode the selected .m folder is itself the returned path.
                Assert.Equal(Path.Combine(m_root, "M1.m"), dlg.PathName);
            }

            using (var dlg = new MethodFileDialog(true, "quantmethod.xml") { InitialDirectory = m_root })
            {
                WhenShown(form =>
                {
                    Find<TextBox>(form, "m_textBoxFileName").Text = "M2";
                    Find<Button>(form, "m_buttonOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, dlg.ShowDialog(null));
                // In save-as mode the typed name gets the .m extension, even though no such folder
                // exists.
                Assert.Equal(Path.Combine(m_root, "M2.m"), dlg.PathName);
            }
        }

        [Fact]
        public void SampleDirectoriesDialog_returns_the_chosen_sample_folders_and_cancel_returns_none()
        {
            Directory.CreateDirectory(Path.Combine(m_root, "a.d"));
            Directory.CreateDirectory(Path.Combine(m_root, "b.d"));
            Directory.CreateDirectory(Path.Combine(m_root, "other"));
            using (var dlg = new SampleDirectoriesDialog { AllowMultiSelect = true, DirectoryMustExist = true, InitialDir = m_root })
            {
                WhenShown(form =>
                {
                    Select(form, "other"); // not a sample folder: OK keeps the dialog open
                    Find<Button>(form, "m_buttonOK").PerformClick();
                    Assert.True(form.Visible);
                    Select(form, "a.d", "b.d");
                    Find<Button>(form, "m_buttonOK").PerformClick();
                });
                Assert.True(dlg.ShowDialog(null));
                // The chosen folders come back as full paths joined by ";".
                Assert.Equal(Path.Combine(m_root, "a.d") + ";" + Path.Combine(m_root, "b.d"), dlg.Directories);

                // The same dialog, shown again and cancelled, returns false.
                WhenShown(form => Find<Button>(form, "m_buttonCancel").PerformClick());
                Assert.False(dlg.ShowDialog(null));
            }
        }
    
        [Fact]
        public void LibraryDialog_open_completes_a_name_without_extension_and_takes_a_library_folder()
        {
            File.WriteAllText(Path.Combine(m_root, "demo.mslibrary.xml"), "<Library />");
            Directory.CreateDirectory(Path.Combine(m_root, "nist.L"));
            using (var dlg = new LibraryDialog(ShellFileDialogType.Open) { InitialDirectory = m_root })
            {
                WhenShown(form =>
                {
                    Find<TextBox>(form, "m_textBoxFileName").Text = "nothere"; // no such library: the dialog stays open
                    Find<Button>(form, "m_buttonOK").PerformClick();
                    Assert.True(form.Visible);
                    Find<TextBox>(form, "m_textBoxFileName").Text = "demo";
                    Find<Button>(form, "m_buttonOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, dlg.ShowDialog(null));
                // The name typed without an extension is completed to the existing .mslibrary.xml
                // file.
                Assert.Equal(Path.Combine(m_root, "demo.mslibrary.xml"), dlg.PathName);

                WhenShown(form =>
                {
                    Select(form, "nist.L");
                    Find<Button>(form, "m_buttonOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, dlg.ShowDialog(null));
                // Selecting a .L folder returns the folder's own path.
                Assert.Equal(Path.Combine(m_root, "nist.L"), dlg.PathName);
            }
        }
    }
}
