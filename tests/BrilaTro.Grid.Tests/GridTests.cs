/*
 * Checks how Grid turns objects with column attributes into columns and rows. NewGrid sets up the
 * columns from the Compound type and then loads the items, and each test goes through that step
 * before editing, sorting, copying or saving a layout. Edits are expected to go straight into the
 * shown objects and to call their SetModified. Sorting changes the order in which GetItems returns
 * them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BrilaTro.Grid;
using EvteRio.Windows.iGridLib;
using Xunit;

namespace BrilaTro.Grid.Tests
{
    /// <summary>An object as the program shows them in its grids: attributed properties and SetModified.</summary>
    public class Compound
    {
        /// <summary>
        /// Column keys are the property names and header texts come from the attribute, so this
        /// column has key "Rt" and header "RT".
        /// </summary>
        [GridColumn("Name"), GridToolTip("Compound name")]
        public string Name { get; set; }

        [GridColumn("RT"), GridFormat("0.000")]
        public double Rt { get; set; }

        [GridColumn("Type")]
        public SampleTypes Type { get; set; }

        [GridColumn("CAS"), GridReadOnly]
        public string Cas { get; set; }

        /// <summary>
        /// Has no GridColumn attribute, so it gets no column.
        /// </summary>
        public string NotShown { get; set; }

        /// <summary>
        /// Counts SetModified calls; the edit test expects exactly one call after a single
        /// committed edit.
        /// </summary>
        public int Modified;
        public void SetModified() => Modified++;
    }

    public class GridTests
    {
        /// <summary>
        /// Builds new objects on each call, so an edit or sort in one test cannot leak into
        /// another.
        /// </summary>
        static Compound[] Items() => new[]
        {
            new Compound { Name = "Decane", Rt = 5.5, Type = SampleTypes.Alkane, Cas = "124-18-5" },
            new Compound { Name = "Anisole", Rt = 3.25, Type = SampleTypes.Sample, Cas = "100-66-3" },
            new Compound { Name = "Octane", Rt = 4.0, Type = SampleTypes.Alkane, Cas = "111-65-9" },
        };

        static Grid NewGrid(Form form, object[] items)
        {
            var grid = new Grid { Dock = DockStyle.Fill };
            form.Controls.Add(grid);
            // true adds the row-number column ahead of the property columns.
            grid.SetupColumns<Compound>(true);
            grid.SetItems(items);
            return grid;
        }

        [Fact]
        public void ShowsAttributedObjectsAsColumnsAndRows()
        {
            using (var form = new Form())
            {
                var items = Items();
                var grid = NewGrid(form, items);

                // Column order follows the property order, with the row-number column first and
                // NotShown left out.
                Assert.Equal(new[] { Grid.RowNumberKey, "Name", "Rt", "Type", "Cas" }, grid.Cols.Cast<iGCol>().Select(c => c.Key));
                Assert.Equal("RT", grid.Cols["Rt"].Text);
                Assert.Equal(3, grid.Rows.Count);
                Assert.Same(items[1], grid.GetItem<Compound>(1));
                Assert.Equal("Compound name", grid.GetColumnHeaderToolTip(grid.Cols["Name"].Index));
                Assert.True(grid.IsCellReadOnly(0, grid.Cols["Cas"].Index));
                Assert.False(grid.IsCellReadOnly(0, grid.Cols["Name"].Index));
            }
        }

        [Fact]
        public void AnEditedCellIsWrittenIntoTheObject()
        {
            using (var form = new Form())
            {
                var items = Items();
                var grid = NewGrid(form, items);
                form.Show();

                // An edit needs the current cell and an open editor; its text is written only
                // after the commit.
                grid.CurCell = grid.Cells[1, "Rt"];
                grid.RequestEditCurCell();
                grid.Cols["Rt"].CellStyle.CustomEditor.EditControl.Text = "3.75";
                grid.CommitEditCurCell();

                Assert.Equal(3.75, items[1].Rt);
                // The commit parses "3.75" into the double property and calls SetModified once.
                Assert.Equal(1, items[1].Modified);
            }
        }

        [Fact]
        public void SortsByAColumnAndCopiesTheRowsAsTsv()
        {
            using (var form = new Form())
            {
                var grid = NewGrid(form, Items());
                form.Show();

                // Ascending by RT: 3.25, 4.0 and 5.5 give Anisole, Octane, Decane.
                grid.SortColumn(grid.Cols["Rt"]);
                Assert.Equal(new[] { "Anisole", "Octane", "Decane" }, grid.GetItems<Compound>().Select(c => c.Name));

                grid.PerformAction(iGActions.SelectAllCells);
                // With true the copy starts with a header line, so 3 rows give 4 lines; the
                // row-number column's header is "#".
                grid.CopyToClipboard(true);
                var lines = Clipboard.GetText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(4, lines.Length);
                Assert.Equal("#\tName\tRT\tType\tCAS", lines[0]);
                Assert.StartsWith("1\tAnisole\t3.25", lines[1]);
                // The enum column is copied as its name, here "Sample".
                Assert.EndsWith("\tSample\t100-66-3", lines[1]);
            }
        }

        [Fact]
        public void SavesAndRestoresItsLayout()
        {
            using (var form = new Form())
            {
                var grid = NewGrid(form, Items());
                // The grid keeps column widths and frozen columns in its layout (its flags leave
                // column visibility out).
                grid.Cols["Name"].Width = 177;
                grid.Cols["Cas"].Width = 66;
                // Layout text taken after the width changes; restoring it into a second grid with
                // the same columns must give the same widths and frozen column count.
                string layout = grid.LayoutObject.Text;

                var other = NewGrid(form, Items());
                other.RestoreLayoutFromText(layout);

                Assert.Equal(177, other.Cols["Name"].Width);
                Assert.Equal(66, other.Cols["Cas"].Width);
                Assert.Equal(grid.FrozenArea.ColCount, other.FrozenArea.ColCount);
            }
        }
    }
}
