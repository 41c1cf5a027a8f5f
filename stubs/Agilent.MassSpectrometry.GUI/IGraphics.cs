// Stands in for the plot engine's drawing surface interface (only the members the glycan painter calls).
// The plot renderer itself is not rebuilt; GdiGraphics draws these calls onto a GDI+ Graphics.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.MassSpectrometry.GUI.Plot
{
	public interface IGraphics
	{
		void SaveState();
		void RestoreState();
		void MultiplyTransform(Matrix matrix, MatrixOrder order);
		SizeF MeasureString(string text, Font font);
		void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format);
		void DrawLine(Pen pen, PointF p1, PointF p2);
		void DrawLines(Pen pen, PointF[] points);
		void DrawBeziers(Pen pen, PointF[] points);
		void DrawPolygon(Pen pen, PointF[] points);
		void FillPolygon(Brush brush, PointF[] points);
		void DrawEllipse(Pen pen, float x, float y, float width, float height);
		void FillEllipse(Brush brush, float x, float y, float width, float height);
		void DrawRectangle(Pen pen, float x, float y, float width, float height);
		void FillRectangle(Brush brush, RectangleF rect);
		void FillRectangle(Brush brush, float x, float y, float width, float height);
	}
}
