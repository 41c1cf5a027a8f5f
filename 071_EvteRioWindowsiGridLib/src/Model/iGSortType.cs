using System;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// What a column is sorted by. The Cell* members are the cell properties a sort reads; each ByX
	/// sort type is the flag of the property it reads, so a changed property can be tested against a
	/// column's sort type with a mask.
	/// </summary>
	[Flags]
	public enum iGSortType {
		None = 0,
		Custom = 0x1,
		CellFont = 0x2,
		CellBackColor = 0x4,
		CellForeColor = 0x8,
		CellImageIndex = 0x10,
		CellTextCaseSensitive = 0x20,
		CellText = 0x40,
		CellValue = 0x80,
		CellAuxValue = 0x100,
		CellSelected = 0x200,
		ByValue = CellValue,
		ByText = CellTextCaseSensitive,
		ByTextNoCase = CellText,
		ByAuxValue = CellAuxValue,
		ByImageIndex = CellImageIndex,
		ByForeColor = CellForeColor,
		ByBackColor = CellBackColor,
		ByFont = CellFont,
		BySelected = CellSelected,
		DateTime = CellValue,
	}
}
