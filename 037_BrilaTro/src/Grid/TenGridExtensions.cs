// Extension of the grid control that callers (032) use as grid.SelectedCellsRows().
using System.Collections.Generic;
using System.Linq;
using EvteRio.Windows.iGridLib;

namespace BrilaTro.Extensions
{
    public static class TenGridExtensions
    {
        /// <summary>The indexes of the rows that hold selected cells, ascending, each once.</summary>
        public static List<int> SelectedCellsRows(this iGrid grid) =>
            grid.SelectedCells.Cast<iGCell>().Select(c => c.RowIndex).Distinct().OrderBy(r => r).ToList();
    }
}
