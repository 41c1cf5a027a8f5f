using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGControlPaintStyle {
		internal static System.Drawing.Color cDefaultControlsForeColor;
		internal static System.Drawing.Color cDefaultControlsBackColor;
		internal static System.Drawing.Color cDefaultHeadersBackColor;
		internal System.Drawing.Color ControlsBackColor;
		internal void Dispose() { throw new NotImplementedException(); }
		internal bool RenderWithXPStyles;
		internal IiGControlPaint ControlPaint;
		internal System.Drawing.Color ControlsForeColor;
		internal iGControlPaintAppearance Appearance;
		internal bool UseXPStyles;
	}
}
