/*
 * Captures the selected part of an UltraGrid and packages it as a Windows Forms DataObject.
 * Initialize fills a list of cells, each holding its on-screen position, display text and raw
 * value, and then sorts the list into on-screen reading order. CreateDataObjectFrom stores that
 * object under its own type as the data key. It also adds a tab-separated text copy of the cells,
 * built from the sorted list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [Serializable]
    internal class GridDataObject
    {
        /// <summary>
        /// Holds the captured cells, ordered by row and then by column once Initialize has run.
        /// </summary>
        private List<Cell> m_cells; 
        internal GridDataObject()
        {
            m_cells = new List<Cell>(); 
        }
        internal int Count { get { return m_cells.Count; } }
        internal Cell this[int index]
        {
            get { return m_cells[index]; }
        }
        /// <summary>
        /// Example: sorted cells (row 0, col 0, "a"), (0, 1, "b"), (1, 0, "c") produce "a\tb" +
        /// newline + "c", with no trailing newline.
        /// </summary>
        internal static DataObject CreateDataObjectFrom(UltraGrid grid)
        {
            DataObject dataObject = new DataObject();
            GridDataObject gridDataObject = new GridDataObject();
            gridDataObject.Initialize(grid);
            dataObject.SetData(typeof(GridDataObject), gridDataObject);

            // We'll also include a text version suitable for pasting in excel.
            //
            StringBuilder output = new StringBuilder();
            // With nothing selected, only the GridDataObject entry is set and no text form is
            // added.
            if (0 < gridDataObject.Count)
            {
                int prevRow = gridDataObject[0].Row;
                bool first = true;
                for (int i = 0; i < gridDataObject.Count; i++)
                {
                    // A row change starts a new line and resets first, so a line never begins with
                    // a tab.
                    if (gridDataObject[i].Row != prevRow)
                    {
                        output.AppendLine();
                        first = true;
                    }

                    if (!first)
                    {
                        output.Append('\t');
                    }
                    first = false;

                    output.Append(gridDataObject[i].Text);
                    prevRow = gridDataObject[i].Row;
                }
                dataObject.SetData(output.ToString());
            }
            return dataObject;
        }
        internal void Initialize(UltraGrid grid)
        {
            m_cells.Clear();
            // Selected rows take priority, and selected cells are read only when no whole row is
            // selected.
            if (0 != grid.Selected.Rows.Count)
            {
                for (int i = 0; i < grid.Selected.Rows.Count; i++)
                {
                    UltraGridRow row = grid.Selected.Rows[i]; 
                    for (int j = 0; j < row.Band.Columns.Count; j++)
                    {
                        UltraGridColumn column = row.Band.Columns[j];
                        // Hidden columns are left out, so a copied row holds only the columns
                        // shown on screen.
                        if (column.Hidden)
                        {
                            continue;
                        }

                        UltraGridCell cell = row.Cells[column];
                        object val = cell.Value;
                        string cellText = cell.Text;

                        // Positions use the visible row index and the header's visible position,
                        // so the sort follows screen order rather than the order of the data.
                        m_cells.Add(new Cell(row.VisibleIndex, column.Header.VisiblePositionWithinBand, cellText, val));
                    }
                }
            }
            else if (0 != grid.Selected.Cells.Count)
            {
                for (int i = 0; i < grid.Selected.Cells.Count; i++)
                {
                    UltraGridCell cell = grid.Selected.Cells[i]; 
                    object val = cell.Value;
                    string cellText = cell.Text;
                    m_cells.Add(new Cell(cell.Row.VisibleIndex, cell.Column.Header.VisiblePositionWithinBand, cellText, val));
                }
            }
            // Selection order need not match screen order. The text builder relies on cells of one
            // row being adjacent and left to right.
            m_cells.Sort(CompareCells);
        }
        private static int CompareCells(Cell cell1, Cell cell2)
        {
            // Example: (2, 5) against (2, 3) gives 0 for the rows and then 2 for the columns, so
            // the second cell sorts first.
            int result = cell1.Row - cell2.Row;
            if (result == 0)
            {
                result = cell1.Column - cell2.Column;
            }
            return result;
        }
        /// <summary>
        /// Marked serializable along with its container so the cells can travel inside the
        /// DataObject.
        /// </summary>
        [Serializable]
        internal class Cell
        {
            private int m_row;
            private int m_column;
            private string m_text;
            private object m_value;
            internal Cell(int row, int col, string text, object value)
            {
                m_row = row;
                m_column = col;
                m_text = text;
                m_value = value;
            }
            internal int Row { get { return m_row; } }
            internal int Column { get { return m_column; } }
            internal string Text { get { return m_text; } }
            internal object Value { get { return m_value; } }
        }
    }
}
