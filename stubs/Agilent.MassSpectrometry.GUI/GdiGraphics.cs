// Stands in for the plot engine's GDI+ implementation of IGraphics: each call goes straight to a
// System.Drawing.Graphics (for instance one of a Bitmap), states are kept on a stack.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.MassSpectrometry.GUI.Plot.CorePlotManagedML
{
	public class GdiGraphics : IGraphics
	{
		private readonly Graphics m_graphics;
		private readonly Stack<GraphicsState> m_states = new Stack<GraphicsState>();

		public GdiGraphics(Graphics graphics)
		{
			m_graphics = graphics;
		}

		public Graphics Graphics { get { return m_graphics; } }

		public void SaveState() { m_states.Push(m_graphics.Save()); }
		public void RestoreState() { m_graphics.Restore(m_states.Pop()); }
		public void MultiplyTransform(Matrix matrix, MatrixOrder order) { m_graphics.MultiplyTransform(matrix, order); }
		public SizeF MeasureString(string text, Font font) { return m_graphics.MeasureString(text, font); }
		public void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format) { m_graphics.DrawString(text, font, brush, x, y, format); }
		public void DrawLine(Pen pen, PointF p1, PointF p2) { m_graphics.DrawLine(pen, p1, p2); }
		public void DrawLines(Pen pen, PointF[] points) { m_graphics.DrawLines(pen, points); }
		public void DrawBeziers(Pen pen, PointF[] points) { m_graphics.DrawBeziers(pen, points); }
		public void DrawPolygon(Pen pen, PointF[] points) { m_graphics.DrawPolygon(pen, points); }
		public void FillPolygon(Brush brush, PointF[] points) { m_graphics.FillPolygon(brush, points); }
		public void DrawEllipse(Pen pen, float x, float y, float width, float height) { m_graphics.DrawEllipse(pen, x, y, width, height); }
		public void FillEllipse(Brush brush, float x, float y, float width, float height) { m_graphics.FillEllipse(brush, x, y, width, height); }
		public void DrawRectangle(Pen pen, float x, float y, float width, float height) { m_graphics.DrawRectangle(pen, x, y, width, height); }
		public void FillRectangle(Brush brush, RectangleF rect) { m_graphics.FillRectangle(brush, rect); }
		public void FillRectangle(Brush brush, float x, float y, float width, float height) { m_graphics.FillRectangle(brush, x, y, width, height); }
	}
}
