// Stands in for the Quant UI controls' separator: a caption followed by a horizontal line, heading a group of fields.
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2
{
    public class SeparatorControl : Control
    {
        public SeparatorControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size text = TextRenderer.MeasureText(e.Graphics, Text, Font);
            TextRenderer.DrawText(e.Graphics, Text, Font, Point.Empty, ForeColor);
            int y = text.Height / 2;
            int x = string.IsNullOrEmpty(Text) ? 0 : text.Width + 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, x, y, Width, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, x, y + 1, Width, y + 1);
        }
    }
}
