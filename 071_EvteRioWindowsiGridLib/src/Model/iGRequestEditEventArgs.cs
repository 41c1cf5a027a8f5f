/*
 * Carries the cell, key character and text of an edit request; the constructor overwrites
 * DoDefault's initializer of true with its doDefault argument, so the caller's value wins.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestEditEventArgs : EventArgs {
		public iGRequestEditEventArgs(int rowIndex, int colIndex, char keyChar, string text, bool doDefault) { RowIndex = rowIndex; ColIndex = colIndex; KeyChar = keyChar; Text = text; DoDefault = doDefault; }
		public string Text { get; set; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public char KeyChar { get; set; }
	}
}
