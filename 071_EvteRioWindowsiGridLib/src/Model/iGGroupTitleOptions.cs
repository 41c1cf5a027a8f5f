/*
 * Group title options: a count format that, used as a composite format, turns 5 into " (5)", and
 * whether a column title prefix is added.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGGroupTitleOptions {
		public string ItemCountFormatString { get; set; } = " ({0})";
		public bool AddColTitlePrefix { get; set; } = true;
	}
}
