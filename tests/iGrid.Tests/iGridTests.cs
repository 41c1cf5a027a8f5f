/*
 * Drives the iGrid control directly: filling from a DataTable, sorting, grouping, layout text,
 * auto-filtering, cell editing, print preview, mouse column resizing and merged cells. Most tests
 * use a grid that never goes into a form. Tests that need window handles, focus or mouse input
 * host it in a shown Form and pump Application.DoEvents. Every test starts from the same three
 * compound rows, optionally followed by generated rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Filtering;
using EvteRio.Windows.iGridLib.Printing;
using Xunit;

namespace iGrid.Tests
{
    // The grid jobs as its callers (the BrilaTro grid, forms) drive it. Run under xvfb-run.
    public class iGridTests
    {
        /// <summary>
        /// Aspirin and Glucose share the mass 180.16, which the stable-sort and filter tests rely
        /// on. The extra rows are "Row i" with mass 1.5 * i and Ok true for even i.
        /// </summary>
        private static DataTable Compounds(int extraRows = 0)
        {
            var t = new DataTable();
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("Mass", typeof(double));
            t.Columns.Add("Ok", typeof(bool));
            t.Rows.Add("Caffeine", 194.19, true);
            t.Rows.Add("Aspirin", 180.16, false);
            t.Rows.Add("Glucose", 180.16, true);
            for (int i = 0; i < extraRows; i++)
                t.Rows.Add("Row " + i, 1.5 * i, i % 2 == 0);
            return t;
        }

        /// <summary>
        /// The grid gets a fixed size of 400 by 300 because it never goes into a form that would
        /// size it.
        /// </summary>
        private static EvteRio.Windows.iGridLib.iGrid Filled(int extraRows = 0)
        {
            var grid = new EvteRio.Windows.iGridLib.iGrid { Width = 400, Height = 300 };
            grid.FillWithData(Compounds(extraRows));
            return grid;
        }

        /// <summary>
        /// Reads the Name column in the grid's current row order, so the result shows the order
        /// left by Sort or StaySorted.
        /// </summary>
        private static string[] Names(EvteRio.Windows.iGridLib.iGrid grid)
        {
            var names = new List<string>();
            for (int r = 0; r < grid.Rows.Count; r++)
                names.Add((string)grid.Cells[r, "Name"].Value);
            return names.ToArray();
        }

        [Fact]
        public void FillWithData_ShowsTheTableAsColumnsAndRows()
        {
            var grid = Filled();
            Assert.Equal(3, grid.Cols.Count);
            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal("Mass", grid.Cols[1].Text);
            Assert.Equal("Caffeine", grid.Cells[0, 0].Value);
            // Value holds the double, and Text is its display form "194.19".
            Assert.Equal("194.19", grid.Cells[0, 1].Text);
            // The bool column is shown with check-box cells.
            Assert.Equal(iGCellType.Check, grid.Cols["Ok"].CellStyle.Type);
        }

        [Fact]
        public void Sort_ReordersRows_AndKeepsTheOrderOfEqualKeys()
        {
            var grid = Filled();
            grid.SortObject.Add("Mass", iGSortOrder.Ascending);
            grid.Sort();
            // Aspirin and Glucose have the same mass: they keep their order.
            Assert.Equal(new[] { "Aspirin", "Glucose", "Caffeine" }, Names(grid));

            grid.SortObject.Clear();
            // The sort keys are cleared first; otherwise Mass would stay the primary key and Name
            // would only break ties.
            grid.SortObject.Add("Name", iGSortOrder.Descending);
            grid.Sort();
            Assert.Equal(new[] { "Glucose", "Caffeine", "Aspirin" }, Names(grid));
        }

        [Fact]
        public void StaySorted_PlacesANewRowAtItsSortedPlace()
        {
            var grid = Filled();
            grid.SortObject.Add("Mass", iGSortOrder.Ascending);
            grid.StaySorted = true;
            // The last row, Glucose, gets mass 1.0. With StaySorted on, it moves ahead of every
            // other row, to index 0.
            grid.Cells[grid.Rows.Count - 1, "Mass"].Value = 1.0;
            Assert.Equal(1.0, grid.Cells[0, "Mass"].Value);
        }

        [Fact]
        public void RowAddedFromAKeyedPattern_IsFoundByItsKey()
        {
            var grid = Filled();
            // The pattern row is appended after the three data rows, at index 3, and can be found
            // again by its key "new".
            var row = grid.Rows.Add(new iGRowPattern { Key = "new" });
            Assert.Equal(row.Index, grid.Rows["new"].Index);
            Assert.Equal(3, grid.Rows["new"].Index);
        }

        [Fact]
        public void CellEdit_IsCommittedToTheCell()
        {
            using (var form = new Form())
            {
                var grid = Filled();
                grid.Dock = DockStyle.Fill;
                form.Controls.Add(grid);
                form.Show();
                Application.DoEvents();
                // Cell (1, 0) is Aspirin's name.
                grid.SetCurCell(1, 0);
                grid.RequestEditCurCell();
                Assert.True(grid.IsEditing);
                TextBox editor = null;
                // The editor is the visible TextBox child that RequestEditCurCell shows.
                foreach (Control c in grid.Controls)
                    if (c is TextBox tb && tb.Visible) editor = tb;
                editor.Text = "Salicin";
                // Focus and DoEvents let the editor take the text before the edit is committed.
                editor.Focus();
                Application.DoEvents();
                grid.CommitEditCurCell();
                Assert.Equal("Salicin", grid.Cells[1, 0].Value);
                Assert.False(grid.IsEditing);
            }
        }

        [Fact]
        public void HideAndFreezeColumns()
        {
            var grid = Filled();
            grid.Cols[1].Visible = false;
            grid.FrozenArea.ColCount = 1;
            Assert.False(grid.Cols["Mass"].Visible);
            Assert.Equal(1, grid.FrozenArea.ColCount);
        }

        [Fact]
        public void Layout_SavedAsText_RestoresColumnOrderAndWidths()
        {
            var grid = Filled();
            // Moving Ok to order 0 shifts Name and Mass to 1 and 2, giving the orders {1, 2, 0}
            // checked on the restored grid.
            grid.Cols["Ok"].Order = 0;
            grid.Cols["Mass"].Width = 77;
            string layout = grid.LayoutObject.Text;

            var other = Filled();
            other.LayoutObject.Text = layout;
            Assert.Equal(new[] { 1, 2, 0 }, new[] { other.Cols[0].Order, other.Cols[1].Order, other.Cols[2].Order });
            Assert.Equal(77, other.Cols["Mass"].Width);
            // Reading the layout back gives the same text, so the text round-trips unchanged.
            Assert.Equal(layout, other.LayoutObject.Text);
        }

        [Fact]
        public void AutoWidth_FitsTheColumnsToTheirContents()
        {
            var grid = Filled();
            grid.Cols.AutoWidth();
            Assert.InRange(grid.Cols["Name"].Width, 20, 99);
            Assert.True(grid.Cols["Name"].Width > grid.Cols["Ok"].Width);
        }

        [Fact]
        public void Group_AddsAGroupRowPerValue()
        {
            var grid = Filled();
            grid.GroupObject.Add("Ok");
            grid.Group();
            // Two Ok values (true and false) add two group rows to the three data rows, making
            // five; a group row comes first.
            Assert.Equal(5, grid.Rows.Count);
            Assert.Equal(iGRowType.AutoGroupRow, grid.Rows[0].Type);
        }

        /// <summary>
        /// Listens for FilterApplied, applies the criteria and reapplies the filter. It returns the
        /// reported row count, or -1 if the event never fires.
        /// </summary>
        private static int FilteredRowCount(iGAutoFilterManager afm, Action apply)
        {
            int shown = -1;
            afm.FilterApplied += (s, e) => shown = e.FilteredRowCount;
            apply();
            afm.ReapplyFilter();
            return shown;
        }

        [Fact]
        public void AutoFilter_HidesTheRowsThatDoNotMatch()
        {
            var grid = Filled();
            var afm = new iGAutoFilterManager(grid);
            var checkedOnly = new iGFilterCriteria { SelectAllItems = false };
            checkedOnly.SelectedCheckStates.Add(CheckState.Checked);
            // Only Caffeine and Glucose have Ok checked, so two rows remain.
            Assert.Equal(2, FilteredRowCount(afm, () => afm.Cols[2].SetFilterCriteria(checkedOnly)));
            Assert.True(afm.Cols[2].IsFilterApplied);

            // The filter as XML text gives the same filter back.
            string xml = afm.Cols[2].FilterAsXmlString;
            afm.Cols[2].Clear();
            Assert.False(afm.Cols[2].IsFilterApplied);
            // Setting the saved XML brings back the same filter and the same two rows.
            Assert.Equal(2, FilteredRowCount(afm, () => afm.Cols[2].FilterAsXmlString = xml));
        }

        [Fact]
        public void AutoFilter_CombinesConditionsWithAndOrOr()
        {
            var grid = Filled();
            var afm = new iGAutoFilterManager(grid);
            // SelectAllItems is true, so only the custom conditions restrict the rows.
            var criteria = new iGFilterCriteria { SelectAllItems = true };
            criteria.CustomConditions.Add(new iGFilterCondition(iGFilterConditionOperator.GreaterThan, "185"));
            criteria.CustomConditions.Add(new iGFilterCondition(iGFilterConditionOperator.LessThan, "181"));
            criteria.CustomConditionsCombineMode = iGFilterConditionsCombineMode.And;
            // No mass is both above 185 and below 181, so And shows none. With Or, Caffeine
            // (194.19) is above 185 and the two 180.16 rows are below 181, so all three show.
            Assert.Equal(0, FilteredRowCount(afm, () => afm.Cols[1].SetFilterCriteria(criteria)));
            criteria.CustomConditionsCombineMode = iGFilterConditionsCombineMode.Or;
            Assert.Equal(3, FilteredRowCount(afm, () => afm.Cols[1].SetFilterCriteria(criteria)));

            // Selected values and conditions must both hold.
            var both = new iGFilterCriteria { SelectAllItems = false };
            both.SelectedValues.Add(new iGFilterItem(180.16, "180.16"));
            both.CustomConditions.Add(new iGFilterCondition(iGFilterConditionOperator.GreaterThan, "185"));
            // 180.16 is selected but fails "> 185", so no row passes both.
            Assert.Equal(0, FilteredRowCount(afm, () => afm.Cols[1].SetFilterCriteria(both)));
        }

        [Fact]
        public void PrintPreview_OpensWithThePagesOfTheGrid()
        {
            using (var form = new Form())
            {
                // 117 extra rows make 120 in all, which the print manager splits into three pages.
                var grid = Filled(117);
                form.Controls.Add(grid);
                var pm = new iGPrintManager(grid);
                Assert.Equal(3, pm.CalcPageCount());
                string caption = null;
                // PrintPreview is modal and blocks, so a timer finds the preview window by type
                // name, records its caption and closes it.
                var timer = new Timer { Interval = 500 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    foreach (Form f in Application.OpenForms)
                        if (f.GetType().Name == "iGPrintPreviewDialog") { caption = f.Text; f.Close(); break; }
                };
                timer.Start();
                pm.PrintPreview();
                Assert.Equal("Print Preview", caption);
            }
        }

        private class MouseGrid : EvteRio.Windows.iGridLib.iGrid
        {
            /// <summary>
            /// Exposes the grid's protected OnMouseMove, OnMouseDown and OnMouseUp so the test can
            /// feed it mouse events.
            /// </summary>
            public void Move(int x, int y, MouseButtons buttons) { OnMouseMove(new MouseEventArgs(buttons, 0, x, y, 0)); }
            public void Down(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public void Up(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        }

        [Fact]
        public void DelayedColResize_ReportsAndAppliesTheDraggedWidth()
        {
            using (var form = new Form())
            {
                var grid = new MouseGrid { Dock = DockStyle.Fill, ImmediateColResizing = false };
                grid.FillWithData(Compounds());
                form.Controls.Add(grid);
                form.Show();
                Application.DoEvents();
                // The resize cursor shows where the first column's header edge is.
                Cursor normal = grid.Cursor;
                int edge = 0;
                // Moves the pointer right along y = 8 until the cursor changes at the first
                // column's header edge; the limit of 200 stops the probe if it never does.
                while (grid.Cursor == normal && edge < 200)
                    grid.Move(++edge, 8, MouseButtons.None);
                int width = grid.Cols[0].Width;
                var widths = new List<int>();
                // Subscribing after the probe keeps the probe's moves out of the recorded widths.
                grid.ColWidthChanging += (s, e) => widths.Add(e.Width);

                // Dragging by 15 and then 30 pixels reports width + 15 and width + 30 while
                // dragging, and the column ends at width + 30 after the button is released.
                grid.Down(edge, 8);
                grid.Move(edge + 15, 8, MouseButtons.Left);
                grid.Move(edge + 30, 8, MouseButtons.Left);
                grid.Up(edge + 30, 8);
                Assert.Equal(new[] { width + 15, width + 30 }, widths);
                Assert.Equal(width + 30, grid.Cols[0].Width);
            }
        }

        [Fact]
        public void GoFirstRow_StepsOverAMergedCellThatCannotBeSelected()
        {
            // The move runs on a thread of its own, so a move that never ends fails the test.
            int curRow = -1;
            Exception error = null;
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    var grid = Filled(1);
                    // The first name cell spans rows 0 and 1 and cannot be selected. Starting from
                    // row 3, GoFirstRow has to land on row 2, the first row outside the merged
                    // cell.
                    grid.Cells[0, 0].SpanRows = 2;
                    grid.Cells[0, 0].Style = new iGCellStyle { Selectable = iGBool.False };
                    grid.SetCurCell(3, 0);
                    grid.PerformAction(iGActions.GoFirstRow);
                    curRow = grid.CurCell.RowIndex;
                }
                catch (Exception e) { error = e; }
            }) { IsBackground = true };
            // The thread uses a single-threaded apartment, which Windows Forms controls need.
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            // Join waits up to 10 seconds. The thread is a background thread, so a move that never
            // returns does not keep the test process alive.
            Assert.True(thread.Join(10000), "GoFirstRow did not return");
            Assert.Null(error);
            Assert.Equal(2, curRow);
        }

        [Fact]
        public void MovingAColumnOutOfAMergedCell_IsRefused()
        {
            var grid = Filled();
            grid.Cols["Name"].Order = 2;            // Mass, Ok, Name
            grid.Cells[0, "Ok"].SpanCols = 2;       // Ok and Name merged in the first row
            // Name is merged with Ok in the first row, so moving it to order 0 would split the
            // merged cell. The move throws and Name keeps order 2.
            Assert.Throws<ArgumentException>(() => grid.Cols["Name"].Order = 0);
            Assert.Equal(2, grid.Cols["Name"].Order);
        }

        [Fact]
        public void SortOfARowRange_LeavesTheOtherRowsInPlace()
        {
            var grid = Filled();
            grid.SortObject.Add("Name", iGSortOrder.Descending);
            // Only rows 1 and 2 (Aspirin, Glucose) are sorted by name descending; Caffeine stays
            // at index 0.
            grid.Sort(1, 2);
            Assert.Equal(new[] { "Caffeine", "Glucose", "Aspirin" }, Names(grid));
        }
    }
}
