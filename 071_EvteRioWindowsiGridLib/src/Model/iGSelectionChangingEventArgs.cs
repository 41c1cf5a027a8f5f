/*
 * The constructor sets the start row and column, the end row and ColIndex1. ColIndex2, RowIndex1
 * and RowIndex2 keep their defaults until assigned, and the two sbyte row values hold only -128 to
 * 127.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSelectionChangingEventArgs : EventArgs {
		public iGSelectionChangingEventArgs(int rowIndex, int colIndex, int endRowIndex, int colIndex1) { RowIndex = rowIndex; ColIndex = colIndex; EndRowIndex = endRowIndex; ColIndex1 = colIndex1; }
		public int ColIndex1 { get; set; }
		public int ColIndex2 { get; set; }
		public sbyte RowIndex1 { get; set; }
		public sbyte RowIndex2 { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public int EndRowIndex { get; set; }
	}
}
