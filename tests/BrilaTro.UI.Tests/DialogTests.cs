/*
 * Drives two WinForms dialogs end to end: the add-samples dialog is opened on a temporary data
 * folder, one data file is chosen and confirmed, and the chosen file is then imported into a
 * batch; the library list form gets a row added and confirmed, and the method file is then read
 * back. Private controls are reached through the Field helper imported from ChromControlTests.
 * Look saves a picture of each dialog to the temp path. WaitFor pumps the message loop while
 * background work in the dialogs finishes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using static BrilaTro.UI.Tests.ChromControlTests;
using System.Windows.Forms;
using BrilaTro.Analysis.Tests;
using Xunit;

namespace BrilaTro.UI.Tests
{
    public class DialogTests
    {
        // The form and each of its controls drawn into one picture (Mono draws a control without its children).
        internal static void Look(Control form, string png)
        {
            // The picture covers only the client area, so any part of a control outside it is
            // clipped.
            using (var bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
            {
                // The background is filled first because each control is only drawn over its own
                // rectangle, and any gaps between controls would otherwise stay transparent.
                using (var g = Graphics.FromImage(bitmap)) g.Clear(form.BackColor);
                Draw(form, form, bitmap);
                bitmap.Save(Path.Combine(Path.GetTempPath(), png));
            }
        }

        static void Draw(Control form, Control parent, Bitmap bitmap)
        {
            // Index 0 of a Controls collection is the front of the z-order, so walking it in
            // reverse paints the backmost control first and lets the front ones cover it.
            foreach (Control c in parent.Controls.Cast<Control>().Reverse())
            {
                // A zero-sized Bitmap cannot be created, so empty controls are skipped; a hidden
                // control's children are skipped along with it.
                if (!c.Visible || c.Width <= 0 || c.Height <= 0) continue;
                // Going through screen coordinates adds up every parent offset; for example, a
                // control at (5,5) inside a panel at (10,20) lands at (15,25) on the form.
                var at = form.PointToClient(c.PointToScreen(Point.Empty));
                using (var part = new Bitmap(c.Width, c.Height))
                {
                    c.DrawToBitmap(part, new Rectangle(Point.Empty, c.Size));
                    using (var g = Graphics.FromImage(bitmap)) g.DrawImage(part, at);
                }
                // Children are drawn after their parent so they end up on top of it.
                Draw(form, c, bitmap);
            }
        }

        /// <summary>
        /// Polls up to 200 times at 50 ms each, which is about 10 s. DoEvents lets work posted back
        /// to the UI thread run. On timeout it returns quietly, and the assertion that follows
        /// reports the failure.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            for (var i = 0; i < 200 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void TheAddSamplesDialogListsTheDataFilesOfTheFolderAndTheChosenOnesBecomeSamples()
        {
            using (var folder = new TempFolder())
            {
                var data = Directory.CreateDirectory(folder.File("data")).FullName;
                // "notes" has no .D extension and is not expected in the list, so the wait below
                // is for exactly two files.
                foreach (var name in new[] { "Oil1.D", "Oil2.D", "notes" })
                    Directory.CreateDirectory(Path.Combine(data, name));
                using (var dialog = new AddSamplesDialog(data))
                {
                    dialog.Show();
                    var files = Field<DatafileControl>(dialog, "dataFileControl");
                    WaitFor(() => files.AllDataFiles.Length == 2);
                    Assert.Equal(new[] { "Oil1", "Oil2" }, files.AllDataFiles.Select(f => f.FileNameWithoutExtension).OrderBy(n => n));
                    Assert.Equal(data, Field<ExpTreeLib.ExpTree>(dialog, "expTree").SelectedItem.Path);

                    // The refresh selects every row; waiting for it first means the deselection
                    // below cannot be undone by a refresh that is still running.
                    files.RefreshTask?.Wait();
                    // The user clicks Oil2 alone.
                    var grid = Field<object>(files, "grid");
                    // The grid is only known as object here, so its selected cells are read and
                    // cleared through reflection.
                    var selected = ((System.Collections.IEnumerable)grid.GetType().GetProperty("SelectedCells").GetValue(grid)).Cast<object>().ToList();
                    selected.ForEach(c => c.GetType().GetProperty("Selected").SetValue(c, false)); // the refresh selected all
                    files.SelectFiles(new[] { "Oil2" });
                    Look(dialog, "addsamples.png");
                    Field<Button>(dialog, "btOK").PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    // The method's RI calibration is copied into the chosen sample only.
                    Assert.True(File.Exists(RiCal.GetDataFileName(new DataFile(Path.Combine(data, "Oil2.D")))));
                    Assert.False(File.Exists(RiCal.GetDataFileName(new DataFile(Path.Combine(data, "Oil1.D")))));

                    // The host adds the chosen files to its batch.
                    var batch = new Batch { BatchPath = data };
                    // This mirrors the host's import path: one new sample per selected file, so
                    // exactly one sample is expected.
                    foreach (var file in dialog.SelectedDataFiles)
                        Analyzer.ImportFileInfo(batch.SampleList.NewSample(), file);
                    var sample = batch.SampleList.Single();
                    Assert.Equal("Oil2", sample.FileNameWithoutExtension);
                    Assert.Equal(Path.Combine(data, "Oil2.D"), sample.FullFileName);
                }
            }
        }

        [Fact]
        public void ALibraryAddedInTheLibraryListIsWrittenToTheMethodByOk()
        {
            LibraryDefinitionList list;
            int before;
            using (var form = new FormLibraryList())
            {
                form.Show();
                list = Field<LibraryDefinitionList>(form, "_list"); // read from the method's LibraryList.tsv
                before = list.Count;
                Field<Button>(form, "btAddRow").PerformClick();
                Assert.True(form.Modified);
                Look(form, "librarylist.png");
                // OK writes the list to the method; the count is then re-read from the file and
                // not taken from the form.
                Field<Button>(form, "btOk").PerformClick();
            }
            var after = LibraryDefinitionList.FromFile();
            Assert.Equal(before + 1, after.Count);
            // The added row is removed and the file written again, so the method's list is back to
            // its earlier length for later runs.
            after.RemoveAt(after.Count - 1);
            after.WriteToFile();
        }
    }
}
