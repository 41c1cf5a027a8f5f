/*
 * Tests the number-format editing UI: an UltraGrid lists the format columns grouped by category,
 * and a DataGridView holds the editable cells. The view's rows line up with the grid's rows, group
 * rows included. A shared set of three columns, two numeric and one date-time, lets each test
 * check which columns a mode shows. Number mode filters out the date column and date-time mode
 * keeps only it. Cell edits go through the DataGridView's real edit cycle, so validation and
 * ValueChanged run as they would for a user. The dialog tests open modal forms and drive them from
 * a WhenShown handler before ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace QuantUI.Tests
{
    public class NumberFormatGridTests
    {
        /// <summary>
        /// Three categories, Time, Mass and DateTime; "g" is a date-time format string, not a
        /// numeric one.
        /// </summary>
        private static NumberFormatColumn[] Columns() => new[]
        {
            new NumberFormatColumn("RetentionTime", "RT", "Time", NumericFormatUtils.FromFormatString("F3")),
            new NumberFormatColumn("MZ", "m/z", "Mass", NumericFormatUtils.FromFormatString("F4")),
            new NumberFormatColumn("AcqDateTime", "Acq. Date-Time", "DateTime", NumericFormatUtils.FromFormatString("g")),
        };

        /// <summary>
        /// Selects the cell, opens its editor, types the text and commits it, as a user would. The
        /// BeginEdit assertion makes a read-only cell fail the test.
        /// </summary>
        private static void Edit(DataGridView view, int row, string column, string text)
        {
            view.CurrentCell = view.Rows[row].Cells[column];
            Assert.True(view.BeginEdit(false));
            view.EditingControl.Text = text;
            view.EndEdit();
        }

        [Fact]
        public void NumberFormatControl_shows_the_number_columns_by_category_and_writes_a_valid_precision_back()
        {
            using (var form = new Form())
            using (var control = new NumberFormatControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(control);
                var columns = Columns();
                control.Formats = columns;
                int changed = 0;
                control.ValueChanged += (s, e) => changed++;
                form.Show();
                control.SetNumberMode(); // as NumberFormatDialog does when shown
                control.PerformAutoResizeColumns();
                Application.DoEvents();
                FileDialogTests.Shot(form);

                var grid = FileDialogTests.Find<UltraGrid>(control, "m_grid");
                var view = FileDialogTests.Find<DataGridView>(control, "m_view");
                // the date column is filtered out; a group row per category, sorted by category then name
                Assert.Equal(new[] { "Mass", "MZ", "Time", "RetentionTime" },
                    grid.Rows.Select(r => r is UltraGridGroupByRow g ? (string)g.Value : ((NumberFormatColumn)r.ListObject).Name));
                // The view exposes exactly these three columns for editing.
                Assert.Equal(new[] { "DisplayText", "FormatPattern", "Precision" }, view.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                // Row 1 is the MZ row, because the Mass group row sits at index 0.
                Assert.Equal("m/z", view.Rows[1].Cells["DisplayText"].Value);

                // Row 3 is RetentionTime's row, counting the two group rows, and RetentionTime is
                // columns[0].
                Edit(view, 3, "Precision", "5");
                Assert.Equal(5, columns[0].Precision);
                // Raising the precision to 5 with the fixed-point pattern rebuilds "F3" into "F5".
                Assert.Equal("F5", columns[0].Format.FormatString);
                // Each accepted edit raises ValueChanged once.
                Assert.Equal(1, changed);

                Edit(view, 3, "Precision", "21"); // above the column's maximum: refused
                // CancelEdit discards the refused text; the precision and the change count stay as
                // they were.
                view.CancelEdit();
                Assert.Equal(5, columns[0].Precision);
                Assert.Equal(1, changed);
            }
        }
    
        [Fact]
        public void NumberFormatControl_shows_formats_assigned_after_the_mode_and_the_last_mode_chosen()
        {
            using (var form = new Form())
            using (var control = new NumberFormatControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(control);
                form.Show();
                control.SetNumberMode();
                // Formats assigned after SetNumberMode still get the number-mode filter.
                control.Formats = Columns();
                Application.DoEvents();

                var grid = FileDialogTests.Find<UltraGrid>(control, "m_grid");
                // Only data rows are compared, so group rows do not affect this check.
                Assert.Equal(new[] { "MZ", "RetentionTime" },
                    grid.Rows.Where(r => !(r is UltraGridGroupByRow)).Select(r => ((NumberFormatColumn)r.ListObject).Name));

                control.SetDateTimeMode(); // the date mode replaces the number mode's filter
                Assert.Equal(new[] { "AcqDateTime" },
                    grid.Rows.Where(r => !(r is UltraGridGroupByRow)).Select(r => ((NumberFormatColumn)r.ListObject).Name));
            }
        }

        [Fact]
        public void NumberFormatDialog_quick_setting_changes_the_grid_and_ok_hands_the_formats_to_the_ui_state()
        {
            var formats = new NumberFormats(true);
            // The fake state returns this NumberFormats instance, so the dialog's OK writes into
            // it and raises FormatChanged on it.
            var state = Fake<IUIState>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "InstrumentType", a => InstrumentType.LcMs }, { "NumericFormat", a => formats },
            });
            int notified = 0;
            formats.FormatChanged += (s, e) => notified++;
            using (var dlg = new NumberFormatDialog(state))
            {
                dlg.Initialize(InstrumentType.LcMs);
                dlg.Formats = Columns();
                FileDialogTests.WhenShown(form =>
                {
                    FileDialogTests.Shot(form);
                    // Setting the retention-time quick setting to 2 turns RetentionTime into "F2",
                    // while MZ keeps "F4".
                    FileDialogTests.Find<NumericUpDown>(form, "m_numericUpDownRT").Value = 2;
                    FileDialogTests.Find<Button>(form, "m_buttonOk").PerformClick();
                });
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                Assert.Equal("F2", dlg.Formats.Single(f => f.Name == "RetentionTime").Format.FormatString);
                Assert.Equal("F2", formats.GetFormat("RetentionTime").FormatString);
                Assert.Equal("F4", formats.GetFormat("MZ").FormatString);
                // One notification for the whole OK, not one per column.
                Assert.Equal(1, notified);
            }
        }
    
        [Fact]
        public void NumberFormatDateTimeColumnDialog_lists_the_date_formats_and_ok_returns_the_chosen_one_unless_apply_is_cancelled()
        {
            using (var dlg = new NumberFormatDateTimeColumnDialog(typeof(DateTime)))
            {
                // The current format is set before showing, so its sample should appear among the
                // listed choices.
                dlg.Format = "yyyy-MM-dd HH:mm:ss";
                bool cancel = true;
                dlg.Apply += (s, e) => e.Cancel = cancel;
                FileDialogTests.WhenShown(form =>
                {
                    FileDialogTests.Shot(form);
                    var combo = FileDialogTests.Find<ComboBox>(form, "m_comboBox");
                    // Items are key-value pairs whose Value is a sample rendering; the test looks
                    // for the rendering of the current format.
                    Assert.Contains(combo.Items.Cast<KeyValuePair<string, string>>(), x => x.Value == "2012-02-25 17:40:35");
                    FileDialogTests.Find<Button>(form, "m_buttonOk").PerformClick();
                    Assert.True(form.Visible); // a handler refused the format
                    cancel = false;
                    FileDialogTests.Find<Button>(form, "m_buttonOk").PerformClick();
                });
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                // The format chosen before showing comes back unchanged, since the combo box was
                // not changed.
                Assert.Equal("yyyy-MM-dd HH:mm:ss", dlg.Format);
            }
        }
    }
}
