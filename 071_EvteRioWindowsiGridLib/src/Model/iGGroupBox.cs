/*
 * Default colors for the group box, all system colors that follow the current theme. The hint
 * fore, hint back and back colors all use ControlDark, while column header borders use
 * ControlDarkDark.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The default colors of the group box.</summary>
	public class iGGroupBox {
		public static readonly Color cDefaultHintForeColor = SystemColors.ControlDark;
		public static readonly Color cDefaultHintBackColor = SystemColors.ControlDark;
		public static readonly Color cDefaultBackColor = SystemColors.ControlDark;
		public static readonly Color cDefaultColHdrBorderColor = SystemColors.ControlDarkDark;
	}
}
