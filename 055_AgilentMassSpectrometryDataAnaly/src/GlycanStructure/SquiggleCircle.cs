/*
 * Draws the same S-shaped vertical wave as Squiggle, with a small white-filled circle outlined at
 * the rect center, all rotated about the rect center. The circle is drawn after the curve, so it
 * hides the curve's middle crossing. The curve and the circle are both drawn only when a pen is
 * given.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	public class SquiggleCircle : GlycanShape
	{
		public bool NeedsRotation()
		{
			return true;
		}

		public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
		{
			int rx = rect.Width / 2;
			int ry = rect.Height / 2;

			// Create points that define curve.
			Point[] shape =
				{
					new Point (rect.Width/2, 0),
					new Point (rect.Width/2-rect.Width/7, rect.Height / 4),
					new Point (rect.Width/2, rect.Height / 2),
					new Point (rect.Width/2+rect.Width/7, 3*rect.Height / 4),
					new Point (rect.Width/2, rect.Height)
				};

			// Draw curve to screen.
			g.TranslateTransform(rect.X + rx, rect.Y + ry);
			g.RotateTransform(rotation);
			g.TranslateTransform(-rx, -ry);
			if (pen != null)
			{
				g.DrawCurve(pen, shape);
				// The circle's box is centered on (Width/2, Height/2) and is 2/7 of the rect in
				// each dimension. For 42x42 it sits at (15,15) and is 12x12; filling it white
				// first blanks the curve beneath before the outline is drawn.
				g.FillEllipse(Brushes.White, rect.Width / 2 - rect.Width / 7, rect.Height / 2 - rect.Height / 7, 2 * rect.Width / 7, 2 * rect.Height / 7);
				g.DrawEllipse(pen, rect.Width / 2 - rect.Width / 7, rect.Height / 2 - rect.Height / 7, 2 * rect.Width / 7, 2 * rect.Height / 7);
			}

			g.TranslateTransform(0, 0);
			g.ResetTransform();
		}

		/// <summary>
		/// The seven points make two cubic Beziers whose paired control points coincide, so the
		/// wave only approaches its side points. The circle then goes on top at the same place as
		/// in the Graphics overload.
		/// </summary>
		public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
		{
			int rx = rect.Width / 2;
			int ry = rect.Height / 2;

			// Create points that define curve.
			PointF[] shape =
				{
					new PointF (rect.Width/2, 0),
					new PointF (rect.Width/2-rect.Width/7, rect.Height / 4),
					new PointF (rect.Width/2-rect.Width/7, rect.Height / 4),
					new PointF (rect.Width/2, rect.Height / 2),
					new PointF (rect.Width/2+rect.Width/7, 3*rect.Height / 4),
					new PointF (rect.Width/2+rect.Width/7, 3*rect.Height / 4),
					new PointF (rect.Width/2, rect.Height)
				};

			// Draw curve to screen.
			Matrix mtx = new Matrix();
			mtx.Translate(rect.X + rx, rect.Y + ry);
			mtx.Rotate(rotation);
			mtx.Translate(-rx, -ry);

			ig.SaveState();
			ig.MultiplyTransform(mtx, MatrixOrder.Prepend);

			if (pen != null)
			{
				ig.DrawBeziers(pen, shape);
				// Matching the Graphics overload, the white fill comes before the outline so that
				// the pen stroke stays visible.
				ig.FillEllipse(Brushes.White, rect.Width / 2 - rect.Width / 7, rect.Height / 2 - rect.Height / 7, 2 * rect.Width / 7, 2 * rect.Height / 7);
				ig.DrawEllipse(pen, rect.Width / 2 - rect.Width / 7, rect.Height / 2 - rect.Height / 7, 2 * rect.Width / 7, 2 * rect.Height / 7);
			}

			mtx.Translate(0, 0);
			ig.RestoreState();
		}
	}
}
