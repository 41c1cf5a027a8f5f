/*
 * Orders two grid cells for sorting by one entry of a sort-data array. CompareCells reads that
 * entry's sort type and compares one of these: formatted text, auxiliary value, image index,
 * resolved fore or back color, font text, selection state, the result of a custom-sort event, or
 * the raw value by default. Colors and format strings are looked up in the cell style first, then
 * the row style, then the column's cell style. The sign is flipped for descending order only when
 * applyOrder is set.
 */
using System;
using System.Collections;
using System.Drawing;

namespace EvteRio.Windows.iGridLib {
	/// <summary>Compares two cells of a sort column by the column's sort type and order.</summary>
	public static class iGCellsComparer {
		/// <summary>
		/// Negative when the first cell comes first. Empty values (null, DBNull) come before the others;
		/// values of different types that cannot be compared are compared as text.
		/// </summary>
		public static int CompareCells(iGrid grid, iGSortData[] sortData, int sortDataIdx, iGCellData cellData1, iGCellData cellData2,
			iGCellStyle rowStyle1, iGCellStyle rowStyle2, int rowIndex1, int rowIndex2, int mapIndex1, int mapIndex2, bool isGrouping, bool applyOrder) {
			// Only the entry at sortDataIdx is compared; a tie returns 0 here and does not fall
			// through to later entries.
			iGSortData sd = sortData[sortDataIdx];
			int colIndex = sd.ColIndex;
			int result;
			switch (sd.Type) {
				case iGSortType.ByText:
				case iGSortType.ByTextNoCase:
					// Both cells become display text first, so unformatted numbers compare as
					// strings: 10 sorts before 9.
					result = string.Compare(Text(grid, cellData1, rowStyle1, colIndex), Text(grid, cellData2, rowStyle2, colIndex),
						sd.Type == iGSortType.ByTextNoCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture);
					break;
				case iGSortType.ByAuxValue:
					result = CompareValues(cellData1.AuxValue, cellData2.AuxValue);
					break;
				case iGSortType.ByImageIndex:
					result = cellData1.ImageIndex.CompareTo(cellData2.ImageIndex);
					break;
				case iGSortType.ByForeColor:
					// ToArgb gives a signed int, so opaque colors (alpha 255) are negative and
					// sort before partly transparent ones.
					result = Color(cellData1.Style, rowStyle1, grid, colIndex, true).CompareTo(Color(cellData2.Style, rowStyle2, grid, colIndex, true));
					break;
				case iGSortType.ByBackColor:
					result = Color(cellData1.Style, rowStyle1, grid, colIndex, false).CompareTo(Color(cellData2.Style, rowStyle2, grid, colIndex, false));
					break;
				case iGSortType.ByFont:
					result = string.Compare(FontName(cellData1.Style, rowStyle1), FontName(cellData2.Style, rowStyle2), StringComparison.Ordinal);
					break;
				case iGSortType.BySelected:
					// A bool's CompareTo puts false before true, so unselected cells come first.
					result = grid.GetCellSelectedInternal(rowIndex1, colIndex).CompareTo(grid.GetCellSelectedInternal(rowIndex2, colIndex));
					break;
				case iGSortType.Custom:
					// The event gets the public column index: internal index minus one, because
					// internal index 0 is the row text column.
					iGCustomSortEventArgs e = new iGCustomSortEventArgs(rowIndex1, rowIndex2, colIndex - 1);
					grid.OnCustomSort(e);
					result = e.Result;
					break;
				default:
					result = CompareValues(cellData1.Value, cellData2.Value);
					break;
			}
			// The negation also applies to the Custom result, so a handler's result is flipped for
			// descending order like every other key.
			return applyOrder && sd.Order == iGSortOrder.Descending ? -result : result;
		}

		/// <summary>The cell's value as text, formatted by the first style (cell, row, column) with a format string.</summary>
		private static string Text(iGrid grid, iGCellData cellData, iGCellStyle rowStyle, int colIndex) {
			object v = cellData.Value;
			// Null and DBNull become an empty string, so they tie with each other and come before
			// non-empty text.
			if (v == null || v is DBNull) return "";
			// The first style with a non-empty FormatString wins, and null styles are skipped.
			// String.Format treats the format as a composite, so a value that is not IFormattable
			// needs a placeholder such as {0} to appear at all.
			foreach (iGCellStyle s in new[] { cellData.Style, rowStyle, grid.fColDatas[colIndex].CellStyle })
				if (s != null && !string.IsNullOrEmpty(s.FormatString))
					return v is IFormattable ? ((IFormattable)v).ToString(s.FormatString, s.FormatProvider) : string.Format(s.FormatProvider, s.FormatString, v);
			return Convert.ToString(v);
		}

		internal static int CompareValues(object a, object b) {
			// Null and DBNull are equal to each other and come before every other value.
			bool aEmpty = a == null || a is DBNull, bEmpty = b == null || b is DBNull;
			if (aEmpty || bEmpty) return aEmpty == bEmpty ? 0 : aEmpty ? -1 : 1;
			if (a.GetType() == b.GetType() && a is IComparable)
				return ((IComparable)a).CompareTo(b);
			// Mixed numeric types compare as double: int 3 against decimal 2.5 gives 3.0 against
			// 2.5, which returns 1.
			if (IsNumber(a) && IsNumber(b))
				return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
			// Any other pair, such as a string against a date, compares by ToString text.
			return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
		}

		/// <summary>
		/// TypeCode runs SByte to Decimal across the integer types, Single, Double and Decimal.
		/// Char and Boolean fall outside that range, and an enum counts through its underlying
		/// type.
		/// </summary>
		private static bool IsNumber(object o) { return o is IConvertible && Type.GetTypeCode(o.GetType()) >= TypeCode.SByte && Type.GetTypeCode(o.GetType()) <= TypeCode.Decimal; }

		private static int Color(iGCellStyle cellStyle, iGCellStyle rowStyle, iGrid grid, int colIndex, bool fore) {
			// The first non-empty color in cell, row, column order decides.
			foreach (iGCellStyle s in new[] { cellStyle, rowStyle, grid.fColDatas[colIndex].CellStyle }) {
				if (s == null) continue;
				System.Drawing.Color c = fore ? s.ForeColor : s.BackColor;
				if (!c.IsEmpty) return c.ToArgb();
			}
			// No style sets the color, so 0 is returned; this ties with a fully transparent black.
			return 0;
		}

		private static string FontName(iGCellStyle cellStyle, iGCellStyle rowStyle) {
			// The cell font wins if set, else the row style's font; the column style is not
			// consulted.
			Font f = cellStyle != null && cellStyle.Font != null ? cellStyle.Font : rowStyle != null ? rowStyle.Font : null;
			// No font gives an empty string, which sorts first under ordinal comparison.
			return f == null ? "" : f.ToString();
		}
	}
}
