/*
 * Opens several of the UI's dialogs on their own, fills them through their public properties or
 * controls, and asserts what they show and return. The services a dialog needs (compliance,
 * storage, UI state, worktable) are faked with Fake<T> handlers or small local classes, so only
 * the members the dialog actually calls have to be answered. Look optionally saves a picture of
 * each dialog for inspection. The sample-folder test builds a temporary folder tree and deletes it
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Xunit;

namespace QuantUI.Tests
{
    public class DialogsBTests
    {
        // Draws the form once to a PNG when QUANTUI_PNG_DIR is set (a look at the screen under Xvfb).
        internal static void Look(Form form, string name)
        {
            // With the variable unset or empty nothing is drawn, so normal test runs skip the
            // picture.
            string dir = Environment.GetEnvironmentVariable("QUANTUI_PNG_DIR");
            if (string.IsNullOrEmpty(dir))
            {
                return;
            }
            // Ten short pumps, about 200 ms in all, let pending layout and paint messages run
            // before drawing.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            using (var bmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
            {
                // The form draws no children here: each control draws itself at its place.
                form.DrawToBitmap(bmp, new Rectangle(Point.Empty, form.ClientSize));
                DrawChildren(form, form, bmp);
                bmp.Save(Path.Combine(dir, name + ".png"));
            }
        }

        /// <summary>
        /// Recurses depth-first through visible controls only, so a hidden panel's children are
        /// skipped too. Each control's place is found through screen coordinates, so nested
        /// controls land at their position within the form's client area, and later controls are
        /// drawn over earlier ones.
        /// </summary>
        private static void DrawChildren(Form form, Control parent, Bitmap bmp)
        {
            foreach (Control c in parent.Controls)
            {
                if (!c.Visible) continue;
                c.DrawToBitmap(bmp, new Rectangle(form.PointToClient(c.PointToScreen(Point.Empty)), c.Size));
                DrawChildren(form, c, bmp);
            }
        }

        private sealed class DateFormats : INumericFormat
        {
            /// <summary>
            /// Only the AnalysisTimeStamp column has a custom format, yyyy-MM-dd; every other
            /// column gets null.
            /// </summary>
            public bool Contains(string columnName) { return columnName == "AnalysisTimeStamp"; }
            public INumericCustomFormat GetFormat(string columnName)
            {
                return Contains(columnName) ? NumericFormatUtils.FromFormatString("yyyy-MM-dd") : null;
            }
        }

        [Fact]
        public void BatchAttributesDialog_shows_the_attributes_with_captions_and_formatted_dates()
        {
            var attrs = new BatchAttributes { AnalystName = "analyst", AnalysisTimeStamp = new DateTime(2024, 3, 5, 10, 20, 0) };
            using (var dlg = new BatchAttributesDialog())
            {
                dlg.Initialize(InstrumentType.LcMs, attrs, new DateFormats());
                dlg.Show();
                Application.DoEvents();
                Look(dlg, "BatchAttributesDialog");

                var grid = (PropertyGrid)dlg.Controls.Find("m_propertyGrid", true)[0];
                // The properties are taken through the selected object's type converter, the same
                // descriptors the property grid shows, so captions and hidden properties are as
                // the user sees them.
                PropertyDescriptorCollection props = TypeDescriptor.GetConverter(grid.SelectedObject).GetProperties(grid.SelectedObject);
                Assert.Equal("analyst", props["AnalystName"].GetValue(grid.SelectedObject));
                // Display names are captions, not the property names.
                Assert.Equal("Analyst Name", props["AnalystName"].DisplayName);
                // LibraryPathFileName is not offered in the grid at all.
                Assert.Null(props["LibraryPathFileName"]);

                PropertyDescriptor date = props["AnalysisTimeStamp"];
                // The converter is given a context naming the instance and property. With
                // DateFormats the time stamp is shown as a date only, in yyyy-MM-dd form, with the
                // time of day dropped.
                Assert.Equal("2024-03-05", date.Converter.ConvertToString(new Ctx(grid.SelectedObject, date), attrs.AnalysisTimeStamp));
            }
        }

        /// <summary>
        /// A minimal ITypeDescriptorContext: it supplies the instance and property descriptor, has
        /// no container or services, and accepts every change.
        /// </summary>
        private sealed class Ctx : ITypeDescriptorContext
        {
            public Ctx(object instance, PropertyDescriptor pd) { Instance = instance; PropertyDescriptor = pd; }
            public IContainer Container { get { return null; } }
            public object Instance { get; private set; }
            public PropertyDescriptor PropertyDescriptor { get; private set; }
            public object GetService(Type serviceType) { return null; }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
        }

        [Fact]
        public void SelectedMzMarkerDialog_returns_colour_fill_and_size_and_no_colour_when_none_chosen()
        {
            using (var dlg = new SelectedMzMarkerDialog())
            {
                dlg.Show();
                Application.DoEvents();
                dlg.Color = Color.Blue;
                dlg.Fill = true;
                // Size here is the dialog's own int marker size, not the form's size.
                dlg.Size = 8;
                Look(dlg, "SelectedMzMarkerDialog");
                // Compared by ARGB because Color equality also compares whether a value is a named
                // colour, so an equal colour rebuilt from its ARGB value would not be Equal to
                // Color.Blue.
                Assert.Equal(Color.Blue.ToArgb(), dlg.Color.Value.ToArgb());
                Assert.True(dlg.Fill);
                Assert.Equal(8, dlg.Size);

                // Color is nullable; setting null means no colour is chosen, and it reads back as
                // null.
                dlg.Color = null;
                Assert.Null(dlg.Color);
            }
        }
    
        private static ICompliance LocalCompliance(string batchFolder)
        {
            // Storage reports local files and answers folder checks and path joins from the real
            // disk. Any member not listed raises NotSupportedException through Fake.
            var storage = Fake<IDataStorage>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "IsLocalFileStorage", a => true },
                { "FolderExists", a => Directory.Exists((string)a[0]) },
                { "Combine", a => Path.Combine((string[])a[0]) },
            });
            // Sample files are the subfolders matching *.d, returned as bare names, so notasample
            // is never offered.
            var files = Fake<IBatchFileService>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSampleFileNames", a => Directory.GetDirectories((string)a[0], "*.d").Select(Path.GetFileName).ToArray() },
            });
            return Fake<ICompliance>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "DataStorage", a => storage }, { "BatchFileService", a => files }, { "Name", a => "Local" },
            });
        }

        [Fact]
        public void SelectSampleFoldersDialog_lists_the_sample_folders_marks_new_ones_and_returns_the_selection()
        {
            string batch = Path.Combine(Path.GetTempPath(), "quantui-samples-" + Guid.NewGuid().ToString("N"));
            // Folder names differ in case from the names used later, to check that matching
            // ignores case.
            foreach (string d in new[] { "b.d", "A.d", "notasample" })
            {
                Directory.CreateDirectory(Path.Combine(batch, d));
            }
            try
            {
                using (var dlg = new SelectSampleFoldersDialog(LocalCompliance(batch)))
                {
                    dlg.BatchFolder = batch;
                    // The batch already holds "a.d", which matches the on-disk "A.d" only when
                    // case is ignored.
                    dlg.InitSamplesInBatch(new[] { "a.d" });
                    dlg.Show();
                    Application.DoEvents();
                    Look(dlg, "SelectSampleFoldersDialog");

                    var ok = (Button)dlg.Controls.Find("m_buttonOk", true)[0];
                    // Rows are sorted before comparing, so the dialog's own order does not matter.
                    Assert.Equal(new[] { "A.d", "b.d" }, dlg.BatchDataTable.Select(r => r.DataFileName).OrderBy(n => n).ToArray());
                    // The folder matched to the batch's sample gets a "* " prefix in DisplayName.
                    Assert.Equal("* A.d", dlg.BatchDataTable.First(r => r.DataFileName == "A.d")["DisplayName"]);
                    Assert.Empty(dlg.GetSelectedSampleFolders());
                    // With nothing selected, the OK button is disabled.
                    Assert.False(ok.Enabled);

                    // Selecting "a.D" picks the row whose folder is "A.d" and returns it in its
                    // on-disk spelling, which also enables OK.
                    dlg.SetSelectedSampleFolders(new[] { "a.D" });
                    Assert.Equal(new[] { "A.d" }, dlg.GetSelectedSampleFolders());
                    Assert.True(ok.Enabled);
                }
            }
            finally
            {
                // Unlike the other cleanups, a failing delete here fails the test.
                Directory.Delete(batch, true);
            }
        }
    
        /// <summary>
        /// Records every FindNext call as its four arguments and always reports a match.
        /// </summary>
        private sealed class Worktable : IWorktablePane
        {
            public readonly List<object[]> Calls = new List<object[]>();
            public bool FindNext(string tableName, string columnName, FindOperatorType findOperator, object value)
            {
                Calls.Add(new object[] { tableName, columnName, findOperator, value });
                return true;
            }
        }

        [Fact]
        public void FindDialog_searches_the_worktable_column_with_the_typed_value_and_needs_text_unless_is_empty()
        {
            // The dialog may read only EditingMethod and InstrumentType from the state; any other
            // member throws.
            var state = Fake<IUIState>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "EditingMethod", a => false }, { "InstrumentType", a => InstrumentType.LcMs },
            });
            var grid = new Worktable();
            using (var dlg = new FindDialog())
            {
                dlg.Initialize(state, grid);
                dlg.Show();
                Application.DoEvents();
                var table = (ComboBox)dlg.Controls.Find("m_comboBoxTable", true)[0];
                var column = (ComboBox)dlg.Controls.Find("m_comboBoxColumn", true)[0];
                var op = (ComboBox)dlg.Controls.Find("m_comboBoxOperator", true)[0];
                var text = (TextBox)dlg.Controls.Find("m_textBoxValue", true)[0];
                var find = (Button)dlg.Controls.Find("m_buttonFind", true)[0];

                table.SelectedIndex = 0;
                // The column is chosen by its caption, "Sample Name", while FindNext receives the
                // column name SampleName.
                column.SelectedIndex = column.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("Sample Name");
                op.SelectedValue = FindOperatorType.Equal;
                text.Text = "";
                // With the Equal operator, an empty value disables Find.
                Assert.False(find.Enabled);
                text.Text = "QC 1";
                Look(dlg, "FindDialog");
                Assert.True(find.Enabled);
                find.PerformClick();
                // Table index 0 is reported as the Batch table, and the typed text is passed on
                // unchanged.
                Assert.Equal(new object[] { "Batch", "SampleName", FindOperatorType.Equal, "QC 1" }, grid.Calls[0]);

                // Switching to IsEmpty clears the value box and enables Find with no text; the
                // value passed is then null.
                op.SelectedValue = FindOperatorType.IsEmpty;
                Assert.Equal("", text.Text);
                Assert.True(find.Enabled);
                find.PerformClick();
                Assert.Equal(new object[] { "Batch", "SampleName", FindOperatorType.IsEmpty, null }, grid.Calls[1]);
            }
        }
    }
}
