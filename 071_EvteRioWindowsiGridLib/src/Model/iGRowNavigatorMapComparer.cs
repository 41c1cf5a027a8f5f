using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// Orders rows by the sort columns in turn (iGCellsComparer); rows whose keys are all equal keep
	/// their order before the sort, so the sort is stable.
	/// </summary>
	public class iGRowNavigatorMapComparer : IComparer<iGRowNavigatorMapItem> {
		private readonly iGrid fGrid;
		private readonly iGSortData[] fSortData;
		private readonly bool fIsGrouping;

		public iGRowNavigatorMapComparer(iGrid grid, iGSortData[] sortData, bool isGrouping) {
			fGrid = grid;
			fSortData = sortData;
			fIsGrouping = isGrouping;
		}

		public int Compare(iGRowNavigatorMapItem x, iGRowNavigatorMapItem y) {
			iGPage px = fGrid.fPages[x.Navigator.PageIndex], py = fGrid.fPages[y.Navigator.PageIndex];
			iGCellStyle sx = px.GetRowData(x.Navigator.RowIndex).CellStyle, sy = py.GetRowData(y.Navigator.RowIndex).CellStyle;
			for (int j = 0; j < fSortData.Length; j++) {
				int colIndex = fSortData[j].ColIndex;
				int result = iGCellsComparer.CompareCells(fGrid, fSortData, j,
					px.GetCellData(x.Navigator.RowIndex, colIndex), py.GetCellData(y.Navigator.RowIndex, colIndex),
					sx, sy, x.InitialRowIndex, y.InitialRowIndex, x.InitialRowIndex, y.InitialRowIndex, fIsGrouping, true);
				if (result != 0)
					return result;
			}
			return x.InitialRowIndex.CompareTo(y.InitialRowIndex);
		}
	}
}
