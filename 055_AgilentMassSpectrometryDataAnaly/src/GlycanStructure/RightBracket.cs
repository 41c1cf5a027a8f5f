/*
 * Draws a square bracket for glycan structure symbols that mirrors the left bracket, with its
 * short arms pointing left. Both overloads build one four-point polyline in rect-local coordinates
 * and rotate it by the given degrees about the rect center. Nothing is drawn without a pen.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	public class RightBracket : GlycanShape
	{
		public bool NeedsRotation()
		{
			return true;
		}

		public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
		{
			int rx = rect.Width / 2;
			int ry = rect.Height / 2;
			// Example for a 40x20 rect: the offset is 10, giving (16,-5),(20,-5),(20,25),(16,25).
			// The bracket extends 5 units beyond each end of the rect; Width/10 truncates to 4.
			int bracketOffset = (int)(rect.Height * 0.5f);

			// Create points that define curve.
			Point[] shape =
				{
					new Point (rect.Width/2-rect.Width/10, -bracketOffset+rect.Height / 4),
					new Point (rect.Width/2, -bracketOffset+rect.Height / 4),
					new Point (rect.Width/2, bracketOffset+rect.Height-rect.Height / 4),
					new Point (rect.Width/2-rect.Width/10, bracketOffset+rect.Height-rect.Height / 4),
				};

			// Draw curve to screen.
			g.TranslateTransform(rect.X + rx, rect.Y + ry);
			g.RotateTransform(rotation);
			g.TranslateTransform(-rx, -ry);

			if (pen != null)
				g.DrawLines(pen, shape);

			g.TranslateTransform(0, 0);
			// ResetTransform drops every transform on g, including the caller's.
			g.ResetTransform();
		}

		/// <summary>
		/// IGraphics path: the prepended matrix is confined between SaveState and RestoreState, so
		/// the caller's transform survives the call.
		/// </summary>
		public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
		{
			int rx = rect.Width / 2;
			int ry = rect.Height / 2;
			int bracketOffset = (int)(rect.Height * 0.5f);

			// Create points that define curve.
			PointF[] shape =
				{
					new PointF (rect.Width/2-rect.Width/10, -bracketOffset+rect.Height / 4),
					new PointF (rect.Width/2, -bracketOffset+rect.Height / 4),
					new PointF (rect.Width/2, bracketOffset+rect.Height-rect.Height / 4),
					new PointF (rect.Width/2-rect.Width/10, bracketOffset+rect.Height-rect.Height / 4),
				};

			// Draw curve to screen.
			Matrix mtx = new Matrix();
			mtx.Translate(rect.X + rx, rect.Y + ry);
			mtx.Rotate(rotation);
			mtx.Translate(-rx, -ry);

			ig.SaveState();
			ig.MultiplyTransform(mtx, MatrixOrder.Prepend);

			if (pen != null)
				ig.DrawLines(pen, shape);

			mtx.Translate(0, 0);
			ig.RestoreState();
		}
	}
}
