/*
 * Draws a curly brace for glycan structure symbols as two mirrored halves that meet at the rect
 * center, where the brace tip points left. Each overload places the points in rect-local
 * coordinates, then rotates them by the given degrees about the rect center. The Graphics overload
 * fits cardinal splines through the points. The IGraphics overload treats each four-point array as
 * one cubic Bezier, so the same coordinates give slightly different curves on the two targets.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	public class LeftCurlyBracket : GlycanShape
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
			Point[] shape1 =
				{
					new Point (rect.Width/2+2*rect.Width/8, 0),
					new Point (rect.Width/2+rect.Width/8, rect.Height/10),
					new Point (rect.Width/2+rect.Width/8, 4*rect.Height/10),
					new Point (rect.Width/2, rect.Height / 2),
				};

			// Mirrors the upper half about y = Height/2. For a 40x40 rect the upper half runs
			// (30,0),(25,4),(25,16),(20,20), and this half runs (20,20),(25,24),(25,36),(30,40).
			Point[] shape2 =
				{
					new Point (rect.Width/2, rect.Height / 2),
					new Point (rect.Width/2+rect.Width/8, 6*rect.Height/10),
					new Point (rect.Width/2+rect.Width/8, 9*rect.Height/10),
					new Point (rect.Width/2+2*rect.Width/8, rect.Height),
				};

			// Draw curve to screen.
			g.TranslateTransform(rect.X + rx, rect.Y + ry);
			g.RotateTransform(rotation);
			g.TranslateTransform(-rx, -ry);

			if (pen != null)
			{
				// DrawCurve passes through every point, so both halves meet exactly at the tip.
				g.DrawCurve(pen, shape1);
				g.DrawCurve(pen, shape2);
			}

			g.TranslateTransform(0, 0);
			// This clears every transform on g, not only the one added here.
			g.ResetTransform();
		}

		public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
		{
			int rx = rect.Width / 2;
			int ry = rect.Height / 2;

			// Create points that define curve.
			PointF[] shape1 =
				{
					new PointF (rect.Width/2+2*rect.Width/8, 0),
					new PointF (rect.Width/2+rect.Width/8, rect.Height/10),
					new PointF (rect.Width/2+rect.Width/8, 4*rect.Height/10),
					new PointF (rect.Width/2, rect.Height / 2),
				};

			PointF[] shape2 =
				{
					new PointF (rect.Width/2, rect.Height / 2),
					new PointF (rect.Width/2+rect.Width/8, 6*rect.Height/10),
					new PointF (rect.Width/2+rect.Width/8, 9*rect.Height/10),
					new PointF (rect.Width/2+2*rect.Width/8, rect.Height),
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
				// With four points, DrawBeziers draws one segment from the first point to the
				// last, pulled toward the middle two without passing through them.
				ig.DrawBeziers(pen, shape1);
				ig.DrawBeziers(pen, shape2);
			}

			mtx.Translate(0, 0);
			ig.RestoreState();
		}
	}
}
