using System;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// The settings of a row to add. A new pattern holds the grid's defaults: a visible, sortable and
	/// selectable normal row of the default height, without tree button.
	/// </summary>
	public class iGRowPattern {
		public const int cDefaultHeight = 18;
		public iGRowData fRowData;

		public iGRowPattern() {
			fRowData.Type = iGRowType.Normal;
			fRowData.Visible = true;
			fRowData.VisibleParentExpanded = true;
			fRowData.VisibleFiltered = true;
			fRowData.Height = cDefaultHeight;
			fRowData.NormalCellHeight = cDefaultHeight;
			fRowData.Expanded = true;
			fRowData.Sortable = true;
			fRowData.Selectable = true;
			fRowData.TreeButton = iGTreeButtonState.Absent;
		}

		public iGRowPattern(iGrid grid) : this() { }

		public int Height { get { return fRowData.Height; } set { fRowData.Height = value; } }
		public int NormalCellHeight { get { return fRowData.NormalCellHeight; } set { fRowData.NormalCellHeight = value; } }
		public iGCellStyle CellStyle { get { return fRowData.CellStyle; } set { fRowData.CellStyle = value; } }
		public string Key { get { return fRowData.Key; } set { fRowData.Key = value; } }
		public iGRowType Type { get { return fRowData.Type; } set { fRowData.Type = value; } }
	}
}
