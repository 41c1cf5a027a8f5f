/*
 * Draws a filled five-pointed star, optionally outlined, inside the rect and rotated about its
 * center. The ten vertices alternate between outer tips on the ellipse inscribed in the rect (90°,
 * 18°, -54°, -126°, 162°) and inner notches on a circle of radius c2Rx at the angles halfway
 * between. Both overloads fill with color c first and then stroke, so the outline sits on top of
 * the fill.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	public class Star : GlycanShape
	{
		private static float cos18 = (float)Math.Cos(0.3141592653589793);
		private static float sin18 = (float)Math.Sin(0.3141592653589793);
		private static float cos54 = (float)Math.Cos(0.9424777960769379);
		private static float sin54 = (float)Math.Sin(0.9424777960769379);
		/// <summary>
		/// The golden ratio, 2·cos 36°, about 1.618; it sets the ratio of the notch circle to the
		/// tip radius.
		/// </summary>
		private static float phi = (float)(2 * Math.Cos(0.6283185307179586));

		/// <summary>
		/// Returns false, the same as Pentangle.
		/// </summary>
		public bool NeedsRotation()
		{
			return false;
		}

		public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
		{
			int rx = rect.Width / 2;
			int ry = rect.Height / 2;
			// (phi - 1)/phi is about 0.382, so the notch radius is 0.382·ry. It depends only on
			// ry, so in a wide rect the tips stretch sideways but the notches do not.
			float c2Rx = ry * (phi - 1) / phi;
			// Example for 40x40: c2Rx ≈ 7.64, the top tip is (20,0), the first notch is about
			// (24.49,13.82), and the bottom notch is (20,27.64).
			PointF[] shape = new PointF[10]
			{
				new PointF ( (float)rx, 0 ),
				new PointF ( rx + c2Rx * cos54, ry - c2Rx * sin54 ),
				new PointF ( rx + rx * cos18, ry - ry * sin18 ),
				new PointF ( rx + c2Rx * cos18, ry + c2Rx * sin18 ),
				new PointF ( rx + rx * cos54, ry - ry * -sin54 ),
				new PointF ( (float)rx, ry + c2Rx ),
				new PointF ( rx + rx * -cos54, ry - ry * -sin54 ),
				new PointF ( rx - c2Rx * cos18, ry + c2Rx * sin18 ),
				new PointF ( rx + rx * -cos18, ry - ry * sin18 ),
				new PointF ( rx - c2Rx * cos54, ry - c2Rx * sin54 )
			};

			g.TranslateTransform(rect.X + rx, rect.Y + ry);
			g.RotateTransform(rotation);
			g.TranslateTransform(-rx, -ry);
			g.FillPolygon(new SolidBrush(c), shape);

			if (pen != null)
				g.DrawPolygon(pen, shape);

			g.TranslateTransform(0, 0);
			// ResetTransform removes the caller's transform too.
			g.ResetTransform();
		}

		public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
		{
			int rx = rect.Width / 2;
			int ry = rect.Height / 2;
			float c2Rx = ry * (phi - 1) / phi;
			PointF[] shape = new PointF[10]
			{
				new PointF ( (float)rx, 0 ),
				new PointF ( rx + c2Rx * cos54, ry - c2Rx * sin54 ),
				new PointF ( rx + rx * cos18, ry - ry * sin18 ),
				new PointF ( rx + c2Rx * cos18, ry + c2Rx * sin18 ),
				new PointF ( rx + rx * cos54, ry - ry * -sin54 ),
				new PointF ( (float)rx, ry + c2Rx ),
				new PointF ( rx + rx * -cos54, ry - ry * -sin54 ),
				new PointF ( rx - c2Rx * cos18, ry + c2Rx * sin18 ),
				new PointF ( rx + rx * -cos18, ry - ry * sin18 ),
				new PointF ( rx - c2Rx * cos54, ry - c2Rx * sin54 )
			};

			Matrix mtx = new Matrix();
			mtx.Translate(rect.X + rx, rect.Y + ry);
			mtx.Rotate(rotation);
			mtx.Translate(-rx, -ry);

			// Saving the state before the prepend lets RestoreState put the caller's transform
			// back once the star is drawn.
			ig.SaveState();

			ig.MultiplyTransform(mtx, MatrixOrder.Prepend);
			ig.FillPolygon(new SolidBrush(c), shape);

			if (pen != null)
				ig.DrawPolygon(pen, shape);

			mtx.Translate(0, 0);
			ig.RestoreState();
		}
	}
}
