/*
 * Tests three number-format and method-editing UI pieces on their own. ShiftRetentionTimeDialog is
 * bound to a small in-memory TargetCompound table, driven through its select-all button and its
 * shift text boxes, and read back through its result properties. NumberFormatColumn is checked as
 * a two-way translation between a format string and a pattern/precision pair.
 * NumberFormatSingleColumnDialog is checked for its cancellable Apply event.
 */
using System.Data;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Xunit;

namespace QuantUI.Tests
{
    public class MethodDialogTests
    {
        /// <summary>
        /// Two rows holding a compound name and a double retention time; these are the only columns
        /// the shift dialog is given here.
        /// </summary>
        private static DataTable Compounds()
        {
            var table = new DataTable("TargetCompound");
            table.Columns.Add("CompoundName");
            table.Columns.Add("RetentionTime", typeof(double));
            table.Rows.Add("Caffeine", 2.5);
            table.Rows.Add("Atrazine", 4.1);
            return table;
        }

        /// <summary>
        /// Searches all nested controls and takes the first match. If the name is absent, indexing
        /// the empty result throws.
        /// </summary>
        private static TextBox Box(Form form, string name) => (TextBox)form.Controls.Find(name, true)[0];

        private static Button OkOf(Form form) => (Button)form.AcceptButton;

        [Fact]
        public void ShiftRetentionTime_returns_the_shifts_for_the_selected_rows()
        {
            using (var dlg = new ShiftRetentionTimeDialog())
            {
                dlg.DataSource = Compounds();
                dlg.Show();
                Application.DoEvents();
                Assert.False(OkOf(dlg).Enabled); // nothing selected yet

                ((Button)dlg.Controls.Find("m_buttonSelectAll", true)[0]).PerformClick();
                Box(dlg, "m_textBoxAbsoluteShift").Text = "0.25";
                Box(dlg, "m_textBoxRelativeShift").Text = "98";
                // what leaving the boxes does: push the text into the bound shift values
                Box(dlg, "m_textBoxAbsoluteShift").DataBindings[0].WriteValue();
                Box(dlg, "m_textBoxRelativeShift").DataBindings[0].WriteValue();
                Assert.True(OkOf(dlg).Enabled);
                OkOf(dlg).PerformClick();

                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                // The shifts come back as floats, so the test compares against float literals; the
                // text "98" becomes 98.
                Assert.Equal(0.25f, dlg.AbsoluteShift);
                Assert.Equal(98f, dlg.RelativeShift);
                // Select all covers both rows, and the rows keep the table's order, so Caffeine
                // comes first.
                Assert.Equal(2, dlg.SelectedRows.Length);
                Assert.Equal("Caffeine", ((DataRow)dlg.SelectedRows[0])["CompoundName"]);
            }
        }

        [Fact]
        public void NumberFormatColumn_reads_and_writes_format_strings()
        {
            // "F3" is read as fixed point with a precision of 3.
            var column = new NumberFormatColumn("RetentionTime", "RT", "Time", NumericFormatUtils.FromFormatString("F3"));
            Assert.Equal(NumberFormatPattern.FixedPoint, column.FormatPattern);
            Assert.Equal(3, column.Precision);

            column.FormatPattern = NumberFormatPattern.Exponential;
            column.Precision = 2;
            // Setting the pattern and the precision rebuilds the format string: Exponential with 2
            // gives "E2".
            Assert.Equal("E2", column.Format.FormatString);

            column.FormatPattern = NumberFormatPattern.SignificantFigures;
            column.Precision = 0; // fewer than one significant figure is raised to one
            Assert.Equal(1, column.Precision);

            column.Format = NumericFormatUtils.FromFormatString("x7"); // unknown letter: fixed point
            Assert.Equal(NumberFormatPattern.FixedPoint, column.FormatPattern);
            // The precision still comes from the digits after the letter, so "x7" yields 7.
            Assert.Equal(7, column.Precision);
        }

        [Fact]
        public void NumberFormatSingleColumnDialog_ok_returns_the_format_unless_apply_is_cancelled()
        {
            using (var dlg = new NumberFormatSingleColumnDialog())
            {
                dlg.FormatPattern = NumberFormatPattern.General;
                dlg.Precision = 4;
                dlg.Show();
                Application.DoEvents();
                // Captured by the Apply handler, so the same subscription first refuses and then
                // accepts.
                bool cancel = true;
                dlg.Apply += (s, e) => e.Cancel = cancel;

                OkOf(dlg).PerformClick();
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);

                cancel = false;
                OkOf(dlg).PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(NumberFormatPattern.General, dlg.FormatPattern);
                Assert.Equal(4, dlg.Precision);
            }
        }
    }
}
