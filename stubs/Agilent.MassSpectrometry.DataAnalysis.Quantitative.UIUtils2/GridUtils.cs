// Stands in for the Quant UI helper assembly's DataGridView helpers.
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2
{
    public static class GridUtils
    {
        /// <summary>Shows only the named columns (by name or bound property), in the given order.</summary>
        public static void SetVisibleColumns(DataGridView grid, string[] columnNames)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                int index = Math.Max(Array.IndexOf(columnNames, column.Name), Array.IndexOf(columnNames, column.DataPropertyName));
                column.Visible = 0 <= index;
                if (0 <= index)
                {
                    column.DisplayIndex = Math.Min(index, grid.Columns.Count - 1);
                }
            }
        }
    }
}
