/*
 * Drives the batch grid and its dialogs against a real in-memory batch. The constructor adds three
 * samples through the command context, binds the grid to the batch table, applies a two-band
 * column configuration and shows the grid in a window. Tests read what the grid displays through
 * its inner DataGridView. For modal dialogs, a test first registers a callback with WhenShown that
 * operates the dialog's controls, then checks the dialog's answers, the configuration and the
 * headers. xUnit creates a new instance per test, so each test gets its own folder, context,
 * window and grid, which Dispose releases.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;
using Xunit;

namespace QuantUI.Tests
{
    public class BatchGridTests : IDisposable
    {
        private sealed class NoFormats : INumericFormat
        {
            /// <summary>
            /// Reports no custom format for any column name.
            /// </summary>
            public bool Contains(string columnName) { return false; }
            public INumericCustomFormat GetFormat(string columnName) { return null; }
        }

        /// <summary>The main window's batch grid (the application is absent): a GridControlBase whose columns a GridConfigBase sets.</summary>
        private sealed class BatchGrid : GridControlBase
        {
            public BatchGrid() { SetDefaultBehavior(); }

            public GridConfigBase Config { get; set; }

            protected override InstrumentType InstrumentType { get { return InstrumentType.LcMs; } }

            /// <summary>
            /// Opens the columns dialog modally over this grid, starting on the band named by
            /// LastRawBandName. The column tests set that name beforehand to choose the band shown
            /// first.
            /// </summary>
            public override void ShowColumnsDialog()
            {
                using (var dialog = new ColumnsDialog(this, Config, LastRawBandName))
                {
                    dialog.ShowDialog(this);
                }
            }
        }

        /// <summary>The batch grid's configuration: the sample band and the compound band under it.</summary>
        private sealed class BatchGridConfig : GridConfigBase
        {
            private readonly NumberFormats m_formats = new NumberFormats(false);

            public BatchGridConfig() { SetDefault(false); }

            public override void SetDefault(bool readConfigFile)
            {
                // Existing bands are cleared first, so a repeated call does not add them twice.
                Clear();
                using (var set = new QuantitationDataSet())
                {
                    // The visible names are listed in display order and give the initial headers
                    // Sample Name, Data File Name, Sample Type and Dilution. Other columns of the
                    // table, such as Comment, stay hidden.
                    Add(SchemaConsts.BatchTableName, set.Batch, readConfigFile, "SampleName", "DataFileName", "SampleType", "Dilution");
                    // The compound band is keyed by the relation name. The tests pass this same
                    // key to GetColumnNames and IsColumnVisible.
                    Add(SchemaConsts.RelationFkBatchTargetCompound, set.TargetCompound, readConfigFile, "CompoundName", "RetentionTime");
                }
            }

            private void Add(string band, System.Data.DataTable table, bool readConfigFile, params string[] visible)
            {
                var config = new BandConfig(band);
                config.SetDefault("Batch", table, readConfigFile, visible, InstrumentType);
                BandConfigs.Add(band, config);
            }

            public override GridConfigBase Clone()
            {
                // The new instance has already built its default bands in its constructor;
                // CopyFrom then copies this configuration onto it.
                var clone = new BatchGridConfig();
                clone.CopyFrom(this);
                return clone;
            }

            protected override InstrumentType InstrumentType { get { return InstrumentType.LcMs; } }

            protected override string ApplicationType { get { return "Quant"; } }

            protected override NumberFormats NumberFormats { get { return m_formats; } }

            /// <summary>
            /// Public view of the protected NumberFormats, so the fixture can give Dilution its F2
            /// format before ApplyTo runs.
            /// </summary>
            public NumberFormats Formats { get { return m_formats; } }
        }

        /// <summary>
        /// A fresh folder name per test instance, so repeated runs never share batch files.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "quantui-batchgrid-" + Guid.NewGuid().ToString("N"));
        private readonly AppCommandContext m_context;
        private readonly Form m_window = new Form { ClientSize = new System.Drawing.Size(700, 300), Text = "Batch" };
        private readonly BatchGrid m_grid = new BatchGrid { Dock = DockStyle.Fill };
        private readonly BatchGridConfig m_config = new BatchGridConfig();

        public BatchGridTests()
        {
            // a batch of three samples, made as 014's commands make it
            Directory.CreateDirectory(m_dir);
            m_context = new AppCommandContext(new QuantApp.Tests.LocalFilesCompliance().Compliance) { NumberFormat = new NoFormats() };
            // The returned batch ID is what CmdAddSample needs to add rows to this batch.
            short batch = m_context.BatchDataSet.NewBatchTable(m_dir, "b.batch.bin", "1.0", false);
            foreach (var s in new[] { new[] { "cal1", "Calibration", "cal1.d" }, new[] { "blank", "Blank", "blank.d" }, new[] { "unknown", "Sample", "u1.d" } })
            {
                // Samples are added in the order cal1, blank, unknown, which is the row order the
                // tests index by.
                m_context.Invoke(new CmdAddSample(m_context, batch, new[] { new NameValue("SampleName", s[0]), new NameValue("SampleType", s[1]), new NameValue("DataFileName", s[2]) }));
            }
            // Row 2 is the unknown sample. With the F2 format it shows as 2.50, while the other
            // rows leave Dilution unset and show an empty cell.
            m_context.BatchDataSet.Batch[2].Dilution = 2.5;

            // the main window binds the batch table and applies the grid configuration
            m_config.Formats.SetFormat("Dilution", NumericFormatUtils.FromFormatString("F2"));
            m_grid.Config = m_config;
            m_window.Controls.Add(m_grid);
            m_grid.SetDataBinding(m_context.BatchDataSet, SchemaConsts.BatchTableName);
            m_config.ApplyTo(m_grid);
            m_window.Show();
            // Processes pending window messages so the shown grid has laid out its rows and
            // columns before a test reads them.
            Application.DoEvents();
        }

        public void Dispose()
        {
            m_window.Dispose();
            m_config.Dispose();
            m_context.Dispose();
            // An IOException during deletion is swallowed so cleanup does not fail the test; other
            // exceptions still propagate.
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// The grid's inner DataGridView, looked up by its field name.
        /// </summary>
        private DataGridView View { get { return FileDialogTests.Find<DataGridView>(m_grid, "m_view"); } }

        /// <summary>
        /// Sorting by DisplayIndex gives the on-screen order, which is how a column moved in the
        /// columns dialog shows up.
        /// </summary>
        private string[] Headers { get { return View.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText).ToArray(); } }

        private string[] Shown(int row)
        {
            // FormattedValue carries the cell formatting, so Dilution reads 2.50 rather than 2.5.
            return View.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => Convert.ToString(View.Rows[row].Cells[c.Index].FormattedValue)).ToArray();
        }

        internal static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            // Depth-first: each child comes before its own descendants, and the parent itself is
            // not included.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void Batch_grid_shows_the_samples_in_the_configured_columns_with_captions_value_lists_and_formats()
        {
            FileDialogTests.Shot(m_window);

            Assert.Equal(new[] { "Sample Name", "Data File Name", "Sample Type", "Dilution" }, Headers);
            Assert.Equal(3, View.RowCount);
            Assert.Equal(new[] { "cal1", "cal1.d", "Calibration", "" }, Shown(0));
            Assert.Equal(new[] { "unknown", "u1.d", "Sample", "2.50" }, Shown(2));
            // the sample type cell offers the configured sample types; the compound band is laid out under the samples
            Assert.Contains("Blank", m_grid.DisplayLayout.Bands["Batch"].Columns["SampleType"].ValueList.ValueListItems.Select(i => i.DisplayText));
            Assert.Equal(new[] { "CompoundName", "RetentionTime" }, m_grid.GetColumnNames(SchemaConsts.RelationFkBatchTargetCompound).Where(c => m_grid.IsColumnVisible(SchemaConsts.RelationFkBatchTargetCompound, c)));
            // Comment exists in the batch table but is not among the configured visible columns.
            Assert.False(m_grid.IsColumnVisible("Batch", "Comment"));
        }

        [Fact]
        public void ColumnsDialog_adds_and_moves_a_column_of_the_chosen_band_and_OK_applies_it_to_the_grid()
        {
            string[] bands = null;
            m_grid.LastRawBandName = "Batch";
            // The callback is registered before ShowColumnsDialog because that call blocks in the
            // modal dialog until it closes.
            FileDialogTests.WhenShown(form =>
            {
                bands = FileDialogTests.Find<ComboBox>(form, "m_comboBoxTable").Items.Cast<object>().Select(i => i.ToString()).ToArray();
                var from = FileDialogTests.Find<ListBox>(form, "m_listBoxFrom");
                // Adding Comment puts it at the end of the visible list: Sample Name, Data File
                // Name, Sample Type, Dilution, Comment.
                from.SelectedItems.Add(from.Items.Cast<ColumnsDialogKeyCaption>().Single(k => k.Key == "Comment"));
                FileDialogTests.Find<Button>(form, "m_buttonAdd").PerformClick();
                var to = FileDialogTests.Find<ListBox>(form, "m_listBoxTo");
                // Clearing first leaves SampleName, the first entry, as the only selected item.
                // Move Down then swaps it with DataFileName, giving the order checked below.
                to.ClearSelected();
                to.SelectedIndex = 0;
                FileDialogTests.Find<Button>(form, "m_buttonMoveDown").PerformClick();
                FileDialogTests.Find<Button>(form, "m_buttonOk").PerformClick();
            });
            m_grid.ShowColumnsDialog();

            // Only the first three band names are checked; the dialog may list more.
            Assert.Equal(new[] { "Batch", "Target Compound", "Peak" }, bands.Take(3));
            Assert.Equal(new[] { "DataFileName", "SampleName", "SampleType", "Dilution", "Comment" }, m_config["Batch"].GetVisibleColumnNames());
            Assert.Equal(new[] { "Data File Name", "Sample Name", "Sample Type", "Dilution", "Comment" }, Headers);
        }

        [Fact]
        public void ColumnsDialog_cancel_leaves_the_grid_and_its_configuration_as_they_were()
        {
            m_grid.LastRawBandName = SchemaConsts.RelationFkBatchTargetCompound;
            string band = null;
            bool okBefore = true, okAfter = false;
            FileDialogTests.WhenShown(form =>
            {
                band = FileDialogTests.Find<ComboBox>(form, "m_comboBoxTable").Text;
                okBefore = FileDialogTests.Find<Button>(form, "m_buttonOk").Enabled;
                // Remove All empties the visible list, which enables OK. Cancel then closes the
                // dialog without applying the change.
                FileDialogTests.Find<Button>(form, "m_buttonRemoveAll").PerformClick();
                okAfter = FileDialogTests.Find<Button>(form, "m_buttonOk").Enabled;
                FileDialogTests.Find<Button>(form, "m_buttonCancel").PerformClick();
            });
            m_grid.ShowColumnsDialog();

            // The combo box shows the band's caption rather than the relation name given as
            // LastRawBandName.
            Assert.Equal("Target Compound", band);
            // OK is offered only once the columns were changed
            Assert.False(okBefore);
            Assert.True(okAfter);
            Assert.Equal(new[] { "CompoundName", "RetentionTime" }, m_config[SchemaConsts.RelationFkBatchTargetCompound].GetVisibleColumnNames());
            Assert.Equal(new[] { "Sample Name", "Data File Name", "Sample Type", "Dilution" }, Headers);
        }

        [Fact]
        public void ExportFileDialog_returns_file_and_export_mode_for_the_grid_exporter()
        {
            bool ok;
            string file;
            GridExportMode mode;
            bool open;
            // ExportMode starts as Selected so the test can check that the matching radio button
            // is preselected and that the changed choice comes back.
            using (var dialog = new ExportFileDialog { InitialDir = m_dir, Filter = "CSV files|*.csv|Text files|*.txt", ExportMode = GridExportMode.Selected })
            {
                FileDialogTests.WhenShown(form =>
                {
                    var radios = All(FileDialogTests.Find<FlowLayoutPanel>(form, "m_panelControls")).OfType<RadioButton>().ToList();
                    Assert.True(radios.Single(r => r.Text == "Selected rows").Checked);
                    radios.Single(r => r.Text == "Entire table").Checked = true;
                    // This check box is found by its control name through a recursive
                    // Controls.Find, not through the shared helper.
                    form.Controls.Find("checkBoxOpen exported file", true).OfType<CheckBox>().Single().Checked = true;
                    FileDialogTests.Find<TextBox>(form, "m_textBoxFileName").Text = "samples.csv";
                    FileDialogTests.Find<Button>(form, "m_buttonOK").PerformClick();
                });
                ok = dialog.ShowDialog(m_window);
                file = dialog.FileName;
                mode = dialog.ExportMode;
                open = dialog.OpenFile;
            }

            Assert.True(ok);
            // The bare file name typed in the box is joined to InitialDir.
            Assert.Equal(Path.Combine(m_dir, "samples.csv"), file);
            Assert.Equal(GridExportMode.EntireGrid, mode);
            Assert.True(open);
            // what the caller then does with the answer: the text exporter writes the grid's shown columns
            using (var writer = new StreamWriter(file))
            {
                new GridTextExporter(writer, ",").Export(m_grid, mode);
            }
            string[] lines = File.ReadAllLines(file);
            // The export begins with a band-name line, then the shown headers. Rows follow in
            // batch order, so lines[4] is the third sample, unknown, with Dilution formatted as
            // 2.50.
            Assert.Equal(new[] { "Batch", "Sample Name,Data File Name,Sample Type,Dilution" }, lines.Take(2));
            Assert.Equal("unknown,u1.d,Sample,2.50", lines[4]);
        }

        [Fact]
        public void PropertyPage_applies_the_font_size_colour_scheme_and_header_options_to_the_grid()
        {
            using (var page = new PropertyPage(m_grid, "Quant"))
            using (var sheet = new Form { Text = "Options", ClientSize = new System.Drawing.Size(400, 160) })
            {
                // as the options dialog hosts a page: shown, activated, applied on OK
                sheet.Controls.Add(((IPropertyPage)page).Control);
                sheet.Show();
                int changes = 0;
                // Counts PageChanged events; the three edits below must raise three in total.
                page.PageChanged += (s, e) => changes++;
                page.SetActive();
                DialogsBTests.Look(sheet, "GridPropertyPage");
                var fontSize = FileDialogTests.Find<ComboBox>(page, "m_comboBoxFontSize");
                var schemes = FileDialogTests.Find<ComboBox>(page, "m_comboBoxColorScheme");
                var clickSort = FileDialogTests.Find<CheckBox>(page, "m_checkBoxEnableClickSort");
                Assert.Equal(100f, fontSize.SelectedValue);
                Assert.Equal("Default", schemes.Text);
                Assert.True(clickSort.Checked);
                Assert.False(page.IsDirty);

                fontSize.SelectedValue = 125f;
                schemes.SelectedIndex = schemes.FindStringExact("High Contrast");
                clickSort.Checked = false;
                Assert.True(page.IsDirty);
                Assert.Equal(3, changes);
                try
                {
                    // Apply pushes the edits to the grid and clears IsDirty: 125 percent font,
                    // click sorting off, and a Navy header background from High Contrast.
                    page.Apply();
                    Assert.False(page.IsDirty);
                    Assert.Equal(125f, m_grid.FontSizePercentage, 1);
                    Assert.False(m_grid.IsHeaderClickSortingEnabled);
                    Assert.Equal(System.Drawing.Color.Navy, m_grid.DisplayLayout.Override.HeaderAppearance.BackColor);

                    // The defaults are checked on the page controls only; the grid is not read
                    // again afterwards.
                    page.DoDefault();
                    Assert.Equal(new object[] { 100f, "Default", true }, new object[] { fontSize.SelectedValue, schemes.Text, clickSort.Checked });
                }
                finally
                {
                    // Restores the default colour scheme even when an assertion above fails, so
                    // High Contrast is not left active.
                    ColorSchemeSet.Load().GetDefaultColorScheme().Activate();
                }
            }
        }
    }
}
