/*
 * Key-down event data for a cell's text box. The constructor sets only the cell indexes and
 * KeyData, so KeyValue, Shift and SuppressKeyPress keep their defaults, and DoDefault starts as
 * true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxKeyDownEventArgs : EventArgs {
		public iGTextBoxKeyDownEventArgs(int rowIndex, int colIndex, Keys keyData) { RowIndex = rowIndex; ColIndex = colIndex; KeyData = keyData; }
		public bool SuppressKeyPress { get; set; }
		public bool DoDefault { get; set; } = true;
		public System.Windows.Forms.Keys KeyValue { get; set; }
		public bool Shift { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public Keys KeyData { get; set; }
	}
}
