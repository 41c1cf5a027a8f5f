/*
 * Compares two positions by value, row and column together, and hashes both, so positions can
 * serve as keys in hashed collections.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>A cell position (row index, column index); Empty is (-1, -1).</summary>
	public struct iGCellNavigator : IEquatable<iGCellNavigator> {
		public static readonly iGCellNavigator Empty = new iGCellNavigator(-1, -1);
		public int RowIndex;
		public int ColIndex;
		public iGCellNavigator(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
		/// <summary>
		/// Empty if either index is negative, so (3, -1) counts as empty yet is not equal to Empty.
		/// </summary>
		public bool IsEmpty { get { return RowIndex < 0 || ColIndex < 0; } }
		public bool Equals(iGCellNavigator other) { return RowIndex == other.RowIndex && ColIndex == other.ColIndex; }
		public override bool Equals(object obj) { return obj is iGCellNavigator && Equals((iGCellNavigator)obj); }
		/// <summary>
		/// Multiplies the row by 397 before the XOR, so (1, 2) hashes to 397 ^ 2 = 399.
		/// </summary>
		public override int GetHashCode() { return RowIndex * 397 ^ ColIndex; }
		public static bool operator ==(iGCellNavigator a, iGCellNavigator b) { return a.Equals(b); }
		public static bool operator !=(iGCellNavigator a, iGCellNavigator b) { return !a.Equals(b); }
	}
}
