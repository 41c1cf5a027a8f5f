using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The color, width and dash style of a grid line; width 0 hides it.</summary>
	public class iGPenStyle {
		public Color Color;
		public int Width;
		public DashStyle DashStyle;
		public iGPenStyle() { }
		public iGPenStyle(Color color, int width, DashStyle dashStyle) { Color = color; Width = width; DashStyle = dashStyle; }
		public iGPenStyle Clone() { return (iGPenStyle)MemberwiseClone(); }
	}
}
