/*
 * Draws a filled pentagon with a text label scaled to fit inside it, and outlines it when a pen is
 * given. The five vertices lie on the ellipse inscribed in the rect at 90°, 18°, -54°, -126° and
 * 162° with screen y flipped, so one vertex sits at top center. Both overloads fill with color c,
 * then stroke, then fit the label to 80% of the rect width and center it. All of this is drawn
 * under a rotation about the rect center.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	public class Pentangle : GlycanShape
	{
		/// <summary>
		/// Sines and cosines of 18° and 54° (π/10 and 3π/10 radians) supply the vertex offsets.
		/// </summary>
		static float cos18 = (float)Math.Cos(0.3141592653589793);
		static float sin18 = (float)Math.Sin(0.3141592653589793);
		static float cos54 = (float)Math.Cos(0.9424777960769379);
		static float sin54 = (float)Math.Sin(0.9424777960769379);

		/// <summary>
		/// 2·cos 36° equals the golden ratio, about 1.618.
		/// </summary>
		static float phi = (float)(2 * Math.Cos(0.6283185307179586));

		/// <summary>
		/// Returns false, unlike the bracket and squiggle shapes.
		/// </summary>
		public bool NeedsRotation()
		{
			return false;
		}

		public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
		{
			int rx = rect.Width / 2;
			int ry = rect.Height / 2;
			float c2Rx = ry * (phi - 1) / phi;
			// Example for 40x40: rx = ry = 20 gives (20,0), (39.02,13.82), (31.76,36.18),
			// (8.24,36.18), (0.98,13.82).
			PointF[] shape = new PointF[5]
			{
				new PointF ( (float)rx, 0 ),
				new PointF ( rx + rx * cos18, ry - ry * sin18 ),
				new PointF ( rx + rx * cos54, ry - ry * -sin54 ),
				new PointF ( rx + rx * -cos54, ry - ry * -sin54 ),
				new PointF ( rx + rx * -cos18, ry - ry * sin18 )
			};

			g.TranslateTransform(rect.X + rx, rect.Y + ry);
			g.RotateTransform(rotation);
			g.TranslateTransform(-rx, -ry);
			g.FillPolygon(new SolidBrush(c), shape);

			Font font = new Font(FontFamily.GenericSansSerif, 12);

			if (pen != null)
				g.DrawPolygon(pen, shape);

			SizeF size = g.MeasureString(label, font);
			// The 12pt measurement sets the scale. A label 20 wide at 12pt in a 30-wide rect gets
			// 12·24/20 = 14.4pt, which makes it about 24 wide.
			font = new Font(FontFamily.GenericSansSerif, 12.0f * (rect.Width * 0.8f) / size.Width);

			size = g.MeasureString(label, font);
			// The transform is still active here, so the coordinates are rect-local and the label
			// is centered in the rect and rotated with the shape.
			g.DrawString(label, font, Brushes.Black, (rect.Width - size.Width) / 2, (rect.Height - size.Height) / 2);

			g.TranslateTransform(0, 0);
			g.ResetTransform();
		}

		public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
		{
			int rx = rect.Width / 2;
			int ry = rect.Height / 2;
			float c2Rx = ry * (phi - 1) / phi;
			// The top vertex appears twice; the repeat only adds a zero-length edge and leaves the
			// filled area unchanged.
			PointF[] shape = new PointF[6]
			{
				new PointF ( (float)rx, 0 ),
				new PointF ( (float)rx, 0 ),
				new PointF ( rx + rx * cos18, ry - ry * sin18 ),
				new PointF ( rx + rx * cos54, ry - ry * -sin54 ),
				new PointF ( rx + rx * -cos54, ry - ry * -sin54 ),
				new PointF ( rx + rx * -cos18, ry - ry * sin18 )
			};

			Matrix mtx = new Matrix();
			mtx.Translate(rect.X + rx, rect.Y + ry);
			mtx.Rotate(rotation);
			mtx.Translate(-rx, -ry);

			// SaveState before prepending the matrix lets RestoreState undo the rotation and keep
			// the caller's transform.
			ig.SaveState();

			ig.MultiplyTransform(mtx, MatrixOrder.Prepend);
			ig.FillPolygon(new SolidBrush(c), shape);

			Font font = new Font(FontFamily.GenericSansSerif, 12);

			if (pen != null)
				ig.DrawPolygon(pen, shape);

			SizeF size = ig.MeasureString(label, font);
			font = new Font(FontFamily.GenericSansSerif, 12.0f * (rect.Width * 0.8f) / size.Width);

			size = ig.MeasureString(label, font);
			ig.DrawString(label, font, Brushes.Black, (rect.Width - size.Width) / 2, (rect.Height - size.Height) / 2, StringFormat.GenericDefault);

			mtx.Translate(0, 0);
			ig.RestoreState();
		}
	}
}
