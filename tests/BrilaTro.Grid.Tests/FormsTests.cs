/*
 * Drives real WinForms controls on a shown form and checks what they display or restore. Each test
 * builds a form, shows it, and calls Pump so the message loop runs queued paints, timers and
 * background listings until a condition holds or a time limit passes. The settings test needs its
 * two forms in order: the first saves bounds and column widths, and the second must read them
 * back. The picker tests write a temporary folder layout first and delete it in finally, even when
 * an assertion fails.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrilaTro.Logging;
using EvteRio.Windows.iGridLib;
using Xunit;

namespace BrilaTro.Grid.Tests
{
    /// <summary>
    /// Both instances in the restore test build the same named grid with the same columns, so the
    /// layout saved from the first meets a matching grid in the second.
    /// </summary>
    public class SettingsForm : FormWithSettings
    {
        public readonly Grid Grid = new Grid { Name = "compounds", Dock = DockStyle.Fill };

        public SettingsForm()
        {
            Controls.Add(Grid);
            // false leaves out the row-number column; GridTests pass true and get
            // Grid.RowNumberKey as the first column.
            Grid.SetupColumns<Compound>(false);
            Grid.SetItems(new[] { new Compound { Name = "Decane", Rt = 5.5, Cas = "124-18-5" } });   // rows: the first paint auto-sizes unrestored columns
        }
    }

    /// <summary>
    /// Calls the protected mouse handlers so a test can hold and release the button without real
    /// input; both send a left click at (1,1).
    /// </summary>
    public class PressedRepeatButton : RepeatButton
    {
        public void Press() => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        public void Release() => OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
    }

    public class FormsTests
    {
        /// <summary>
        /// Runs the message loop in 10 ms steps until the time is up or done returns true; with a
        /// null done only the time limit ends the loop. Without DoEvents, nothing queued on the UI
        /// thread would run while the test thread waits.
        /// </summary>
        static void Pump(int milliseconds, Func<bool> done = null)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds && !(done?.Invoke() ?? false))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Bounds and a column width set on one form instance must come back on a new instance
        /// after FormWithSettings saves them.
        /// </summary>
        [Fact]
        public void FormWithSettingsRestoresItsBoundsAndGridLayout()
        {
            var settings = AppSettings.Instance; // the program's settings hand GenericAppSettings its instance
            var bounds = new Rectangle(40, 50, 420, 310);
            using (var form = new SettingsForm())
            {
                form.Show();
                form.Bounds = bounds;
                form.Grid.Cols.AutoWidth();
                form.Grid.Cols["Rt"].Width = 123;
                // Saves while the first form is still open; the using block then disposes it
                // before the second form is created.
                FormWithSettings.SaveAllOpenFormsSettings();
            }

            // This start position would let Windows choose the window's place, so equal bounds
            // after Show can only come from the restored settings.
            using (var form = new SettingsForm { StartPosition = FormStartPosition.WindowsDefaultLocation })
            {
                form.Show();
                // Gives the new form 200 ms of message processing to load and paint before its
                // bounds and widths are read.
                Pump(200);
                Assert.Equal(bounds, form.Bounds);
                Assert.Equal(123, form.Grid.Cols["Rt"].Width);
            }
        }

        /// <summary>
        /// Held for 1000 ms, the button leaves room for 2 to 4 repeats; the count is taken at
        /// release and checked again after 400 ms more of pumping.
        /// </summary>
        [Fact]
        public void RepeatButtonRepeatsWhileHeld()
        {
            using (var form = new Form())
            {
                var button = new PressedRepeatButton();
                form.Controls.Add(button);
                form.Show();
                var watch = new Stopwatch();
                var times = new System.Collections.Generic.List<long>();
                button.Depressed += (s, e) => times.Add(watch.ElapsedMilliseconds);

                // The watch starts right before the press, so each recorded time is measured from
                // the press.
                watch.Start();
                button.Press();
                Pump(1000);
                button.Release();
                int held = times.Count;
                Pump(400);

                Assert.InRange(held, 2, 4);         // one repeat each 250 ms while held
                Assert.True(times[0] >= 240);       // the first only after the delay
                Assert.Equal(held, times.Count);    // none after release
            }
        }

        /// <summary>
        /// Both entries are logged before the control exists, so the control has to list entries
        /// that were already logged, newest at row 0.
        /// </summary>
        [Fact]
        public void LoggingControlShowsTheNewestEntriesFirst()
        {
            Logging.Logging.Info("first entry");
            Logging.Logging.Error("second entry", "Analyze");
            using (var form = new Form())
            {
                var control = new LoggingControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                // Rows may fill after Show; waits up to 2.5 s until the first row carries its Log
                // in Tag.
                Pump(2500, () => control.Grid.Rows[0].Tag != null);

                var newest = (Log)control.Grid.Rows[0].Tag;
                Assert.Equal("second entry", newest.Message);
                Assert.Equal(Severity.Error, newest.Severity);
                Assert.Equal("Analyze", newest.Method);
                Assert.Equal("first entry", ((Log)control.Grid.Rows[1].Tag).Message);
            }
        }

        /// <summary>
        /// A GUID in the name gives each test its own folder; the callers delete it in finally.
        /// </summary>
        static string NewFolder()
        {
            var path = Path.Combine(Path.GetTempPath(), "brilatro-pick-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void BatchPickerListsTheSavedBatches()
        {
            var data = NewFolder();
            try
            {
                Directory.CreateDirectory(Path.Combine(data, "BrilaTro"));
                foreach (var name in new[] { "Monday", "Tuesday" })
                {
                    // Each batch gets an empty batch file and an info file, both at the paths the
                    // BatchInfo helpers build under the BrilaTro subfolder.
                    File.WriteAllText(BatchInfo.GetFullBatchFileName(data, name), "");
                    new BatchInfo(data, name) { LastUser = "user " + name, SampleCount = 2 }.SaveToFile(new FileInfo(BatchInfo.GetFullInfoFileName(data, name)));
                }
                // A file of another kind in the same folder must not become a row; the test
                // expects exactly two.
                File.WriteAllText(Path.Combine(data, "BrilaTro", "notes.txt"), "");

                using (var form = new Form())
                {
                    var picker = new BatchFileControl { Dock = DockStyle.Fill };
                    form.Controls.Add(picker);
                    form.Show();
                    picker.DataPath = data;
                    picker.FileName = "Tuesday";
                    var grid = picker.Controls.Find("grid", true).OfType<Grid>().Single();   // inside the picker's main panel
                    // Waits for both the row count and a completed RefreshTask, then pumps 300 ms
                    // more before reading the rows.
                    Pump(5000, () => grid.Rows.Count == 2 && picker.RefreshTask != null && picker.RefreshTask.IsCompleted);
                    Pump(300);

                    // Sorting by name here keeps the test independent of the picker's own row
                    // order.
                    var batches = grid.Rows.Cast<iGRow>().Select(r => (BatchInfo)r.Tag).OrderBy(b => b.Name).ToArray();
                    Assert.Equal(new[] { "Monday", "Tuesday" }, batches.Select(b => b.Name));
                    Assert.Equal("user Tuesday", batches[1].LastUser);
                    // Setting FileName to a listed batch selects it, so the picker reports that
                    // batch's full file path and a valid name.
                    Assert.Equal(BatchInfo.GetFullBatchFileName(data, "Tuesday"), picker.FullSelectedFileName);
                    Assert.False(picker.IsNameInvalid);
                }
            }
            finally { Directory.Delete(data, true); }
        }

        [Fact]
        public void DataFilePickerListsTheDataFolders()
        {
            var data = NewFolder();
            try
            {
                // Run1.D holds an FID trace file and Run2.D an MS scan file; the file inside
                // AcqData decides ContainsFid or ContainsTic.
                Directory.CreateDirectory(Path.Combine(data, "Run1.D", "AcqData"));
                File.WriteAllText(Path.Combine(data, "Run1.D", "AcqData", "FID1A.cg"), "");
                Directory.CreateDirectory(Path.Combine(data, "Run2.D", "AcqData"));
                File.WriteAllText(Path.Combine(data, "Run2.D", "AcqData", "MSScan.bin"), "");
                // A folder without the .D ending and without AcqData is expected to stay out of
                // the listing.
                Directory.CreateDirectory(Path.Combine(data, "Other"));

                using (var form = new Form())
                {
                    // BatchFiles names Run2.D, which is why only that file is expected to report
                    // InBatch.
                    var picker = new DatafileControl { Dock = DockStyle.Fill, BatchFiles = new[] { Path.Combine(data, "Run2.D") } };
                    form.Controls.Add(picker);
                    form.Show();
                    picker.DataPath = data;
                    Pump(5000, () => picker.AllDataFiles.Length == 2 && picker.RefreshTask != null && picker.RefreshTask.IsCompleted);

                    var files = picker.AllDataFiles.OrderBy(f => f.FileName).ToArray();
                    Assert.Equal(new[] { "Run1", "Run2" }, files.Select(f => f.FileNameWithoutExtension));
                    Assert.True(files[0].ContainsFid);
                    Assert.False(files[0].ContainsTic);
                    Assert.True(files[1].ContainsTic);
                    Assert.True(files[1].InBatch);
                    Assert.Equal(new[] { "Run1", "Run2" }, picker.SelectedDataFiles.Select(f => f.FileNameWithoutExtension).OrderBy(n => n));   // nothing was selected before: the first listing selects all
                }
            }
            finally { Directory.Delete(data, true); }
        }
    }
}
