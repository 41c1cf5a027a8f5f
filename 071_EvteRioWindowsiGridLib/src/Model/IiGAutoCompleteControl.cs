/*
 * Declares a grid cell auto-complete drop-down: it supplies its drop-down control, reacts to cell
 * text changes and to key down, press and up events, and raises ValueSelected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public interface IiGAutoCompleteControl {
		public event iGAutoCompleteControlValueSelectedEventHandler ValueSelected;
		Control GetDropDownControl(iGrid grid, System.Drawing.Font font, System.Type interfaceType);
		bool OnCellTextChange(string textBoxText);
		void ProcessKeyDown(System.Windows.Forms.KeyEventArgs e);
		void ProcessKeyPress(System.Windows.Forms.KeyPressEventArgs e);
		void ProcessKeyUp(System.Windows.Forms.KeyEventArgs e);
	}
}
