using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The look of the cell or header controls (check boxes, buttons ...) and the painter that draws them.</summary>
	public class iGControlPaintStyle : IDisposable {
		public static readonly Color cDefaultControlsForeColor = SystemColors.ControlText;
		public static readonly Color cDefaultControlsBackColor = SystemColors.Window;
		public static readonly Color cDefaultHeadersBackColor = SystemColors.Control;
		public Color ControlsBackColor = cDefaultControlsBackColor;
		public Color ControlsForeColor = cDefaultControlsForeColor;
		public iGControlPaintAppearance Appearance;
		public bool UseXPStyles;
		/// <summary>Visual styles are not rendered here: the flat painter draws.</summary>
		public bool RenderWithXPStyles { get { return false; } }
		public IiGControlPaint ControlPaint = new iGControlPaintFlat();
		public void Dispose() { }
	}
}
