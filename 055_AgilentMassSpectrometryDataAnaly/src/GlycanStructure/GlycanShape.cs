/*
 * Draws glycan residue symbols as filled shapes inside a bounding rectangle. Each shape class has
 * NeedsRotation and two Draw overloads with the same geometry: one draws on a GDI+ Graphics with
 * Point vertices, the other on an IGraphics with PointF vertices. Each Draw fills with color c and
 * then outlines with pen only when pen is not null. The half-filled shapes paint one part with c
 * and the matching part white, and outline each part separately, so the shared edge is stroked
 * twice. Only the two triangle classes apply the rotation argument, turning about the rectangle's
 * centre, and only RotatedTriangle reports NeedsRotation as true.
 */
using System.Drawing;
using Agilent.MassSpectrometry.GUI.Plot;


namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
    /// <summary>
    /// Fills the ellipse inscribed in rect with c. The rotation argument has no effect, which
    /// matches NeedsRotation returning false.
    /// </summary>
    public class Circle : GlycanShape
    {
        #region IGlycanShape Members

        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            g.FillEllipse(new SolidBrush(c), rect);
            if (pen != null) g.DrawEllipse(pen, rect);
        }

        /// <summary>
        /// Passes the rectangle as X, Y, Width and Height, so the ellipse covers the same area as
        /// in the Graphics overload.
        /// </summary>
        public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            ig.FillEllipse(new SolidBrush(c), rect.X, rect.Y, rect.Width, rect.Height);
            if (pen != null) ig.DrawEllipse(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }

        #endregion
    }

    /// <summary>
    /// Fills the whole of rect with c and outlines its border when a pen is given; rotation is not
    /// applied.
    /// </summary>
    public class Square : GlycanShape
    {
        #region GlycanShape Members

        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            g.FillRectangle(new SolidBrush(c), rect);
            if (pen != null) g.DrawRectangle(pen, rect);
        }

        public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            // The fill takes the Rectangle directly, while the outline takes its four components;
            // both cover the same area.
            ig.FillRectangle(new SolidBrush(c), rect);
            if (pen != null) ig.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }

        #endregion
    }

    /// <summary>
    /// Splits rect along the diagonal from its top-left to its bottom-right corner. The upper-right
    /// triangle gets c and the lower-left triangle gets white. For rect (0,0,10,10) the colored
    /// vertices are (0,0), (10,0), (10,10) and the white ones are (0,0), (0,10), (10,10).
    /// </summary>
    public class DiagonalSquare : GlycanShape
    {
        #region GlycanShape Members

        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            Point[] darkpts = new Point[3];
            darkpts[0] = new Point(rect.X, rect.Y);
            darkpts[1] = new Point(rect.X + rect.Width, rect.Y);
            darkpts[2] = new Point(rect.X + rect.Width, rect.Y + rect.Height);
            // The colored half is filled and outlined before the white half. The white fill covers
            // only the other triangle, so the two halves do not overlap apart from the shared
            // diagonal.
            g.FillPolygon(new SolidBrush(c), darkpts);
            if (pen != null)
                g.DrawPolygon(pen, darkpts);

            Point[] lightpts = new Point[3];
            lightpts[0] = new Point(rect.X, rect.Y);
            lightpts[1] = new Point(rect.X, rect.Y + rect.Height);
            lightpts[2] = new Point(rect.X + rect.Width, rect.Y + rect.Height);
            g.FillPolygon(new SolidBrush(Color.White), lightpts);
            if (pen != null)
                g.DrawPolygon(pen, lightpts);
        }

        /// <summary>
        /// Uses the same two triangles as the Graphics overload, built as PointF vertices for
        /// IGraphics.
        /// </summary>
        public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;

            PointF[] darkpts = new PointF[3];
            darkpts[0] = new PointF(rect.X, rect.Y);
            darkpts[1] = new PointF(rect.X + rect.Width, rect.Y);
            darkpts[2] = new PointF(rect.X + rect.Width, rect.Y + rect.Height);
            ig.FillPolygon(new SolidBrush(c), darkpts);
            if (pen != null)
                ig.DrawPolygon(pen, darkpts);

            PointF[] lightpts = new PointF[3];
            lightpts[0] = new PointF(rect.X, rect.Y);
            lightpts[1] = new PointF(rect.X, rect.Y + rect.Height);
            lightpts[2] = new PointF(rect.X + rect.Width, rect.Y + rect.Height);
            ig.FillPolygon(new SolidBrush(Color.White), lightpts);
            if (pen != null)
                ig.DrawPolygon(pen, lightpts);
        }

        #endregion
    }

    /// <summary>
    /// Joins the midpoints of rect's four edges into a fully colored diamond. For rect (10,20,8,6):
    /// halfwidth 4 and halfheight 3 give (14,20), (18,23), (14,26), (10,23).
    /// </summary>
    public class Diamond : GlycanShape
    {
        #region IGlycanShape Members

        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            // Integer division rounds the halves down. With width 7, halfwidth is 3, so the top
            // and bottom vertices sit half a pixel left of the true centre.
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            Point[] pts = new Point[4];
            pts[0] = new Point(rect.X + halfwidth, rect.Y);
            pts[1] = new Point(rect.X + rect.Width, rect.Y + halfheight);
            pts[2] = new Point(rect.X + halfwidth, rect.Y + rect.Height);
            pts[3] = new Point(rect.X, rect.Y + halfheight);
            g.FillPolygon(new SolidBrush(c), pts);
            if (pen != null)
                g.DrawPolygon(pen, pts);
        }

        /// <summary>
        /// Uses the same four midpoints as the Graphics overload, built as PointF for IGraphics.
        /// </summary>
        public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            PointF[] pts = new PointF[4];
            pts[0] = new PointF(rect.X + halfwidth, rect.Y);
            pts[1] = new PointF(rect.X + rect.Width, rect.Y + halfheight);
            pts[2] = new PointF(rect.X + halfwidth, rect.Y + rect.Height);
            pts[3] = new PointF(rect.X, rect.Y + halfheight);
            ig.FillPolygon(new SolidBrush(c), pts);
            if (pen != null)
                ig.DrawPolygon(pen, pts);
        }

        #endregion
    }

    /// <summary>
    /// Splits the diamond along the vertical line through its top and bottom vertices. The left
    /// half gets c and the right half gets white. For rect (0,0,8,8) the shared edge runs from
    /// (4,0) to (4,8), the white tip is (8,4) and the colored tip is (0,4).
    /// </summary>
    public class LeftHalfDiamond : GlycanShape
    {
        #region GlycanShape Members

        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            Point[] lightpts = new Point[3];
            lightpts[0] = new Point(rect.X + halfwidth, rect.Y);
            lightpts[1] = new Point(rect.X + rect.Width, rect.Y + halfheight);
            lightpts[2] = new Point(rect.X + halfwidth, rect.Y + rect.Height);
            // The white right half is painted first and the colored left half second. Each is
            // outlined on its own, so the pen crosses the centre line twice.
            g.FillPolygon(new SolidBrush(Color.White), lightpts);
            if (pen != null)
                g.DrawPolygon(pen, lightpts);

            Point[] darkpts = new Point[3];
            darkpts[0] = new Point(rect.X + halfwidth, rect.Y);
            darkpts[1] = new Point(rect.X, rect.Y + halfheight);
            darkpts[2] = new Point(rect.X + halfwidth, rect.Y + rect.Height);
            g.FillPolygon(new SolidBrush(c), darkpts);
            if (pen != null)
                g.DrawPolygon(pen, darkpts);
        }

        /// <summary>
        /// Uses the same halves and the same painting order as the Graphics overload, with PointF
        /// vertices.
        /// </summary>
        public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            PointF[] lightpts = new PointF[3];
            lightpts[0] = new PointF(rect.X + halfwidth, rect.Y);
            lightpts[1] = new PointF(rect.X + rect.Width, rect.Y + halfheight);
            lightpts[2] = new PointF(rect.X + halfwidth, rect.Y + rect.Height);
            ig.FillPolygon(new SolidBrush(Color.White), lightpts);
            if (pen != null)
                ig.DrawPolygon(pen, lightpts);

            PointF[] darkpts = new PointF[3];
            darkpts[0] = new PointF(rect.X + halfwidth, rect.Y);
            darkpts[1] = new PointF(rect.X, rect.Y + halfheight);
            darkpts[2] = new PointF(rect.X + halfwidth, rect.Y + rect.Height);
            ig.FillPolygon(new SolidBrush(c), darkpts);
            if (pen != null)
                ig.DrawPolygon(pen, darkpts);
        }

        #endregion
    }

    /// <summary>
    /// Mirror image of LeftHalfDiamond: the right half, ending in the tip (rect.X + rect.Width,
    /// centre y), gets c, and the left half gets white.
    /// </summary>
    public class RightHalfDiamond : GlycanShape
    {
        #region GlycanShape Members

        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            Point[] darkpts = new Point[3];
            darkpts[0] = new Point(rect.X + halfwidth, rect.Y);
            darkpts[1] = new Point(rect.X + rect.Width, rect.Y + halfheight);
            darkpts[2] = new Point(rect.X + halfwidth, rect.Y + rect.Height);
            // Here the colored half is painted before the white one, the reverse of
            // LeftHalfDiamond.
            g.FillPolygon(new SolidBrush(c), darkpts);
            if (pen != null)
                g.DrawPolygon(pen, darkpts);

            Point[] lightpts = new Point[3];
            lightpts[0] = new Point(rect.X + halfwidth, rect.Y);
            lightpts[1] = new Point(rect.X, rect.Y + halfheight);
            lightpts[2] = new Point(rect.X + halfwidth, rect.Y + rect.Height);
            g.FillPolygon(new SolidBrush(Color.White), lightpts);
            if (pen != null)
                g.DrawPolygon(pen, lightpts);
        }

        /// <summary>
        /// Uses the same halves and order as the Graphics overload, with PointF vertices.
        /// </summary>
        public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            PointF[] darkpts = new PointF[3];
            darkpts[0] = new PointF(rect.X + halfwidth, rect.Y);
            darkpts[1] = new PointF(rect.X + rect.Width, rect.Y + halfheight);
            darkpts[2] = new PointF(rect.X + halfwidth, rect.Y + rect.Height);
            ig.FillPolygon(new SolidBrush(c), darkpts);
            if (pen != null)
                ig.DrawPolygon(pen, darkpts);

            PointF[] lightpts = new PointF[3];
            lightpts[0] = new PointF(rect.X + halfwidth, rect.Y);
            lightpts[1] = new PointF(rect.X, rect.Y + halfheight);
            lightpts[2] = new PointF(rect.X + halfwidth, rect.Y + rect.Height);
            ig.FillPolygon(new SolidBrush(Color.White), lightpts);
            if (pen != null)
                ig.DrawPolygon(pen, lightpts);
        }

        #endregion
    }

    /// <summary>
    /// Splits the diamond along the horizontal line through its left and right vertices. The upper
    /// triangle gets c and the lower triangle gets white; the array names lightpts and darkpts do
    /// not match the fills. For rect (0,0,8,8) the upper triangle is (4,0), (8,4), (0,4).
    /// </summary>
    public class TopHalfDiamond : GlycanShape
    {
        #region GlycanShape Members

        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            Point[] lightpts = new Point[3];
            lightpts[0] = new Point(rect.X + halfwidth, rect.Y);
            lightpts[1] = new Point(rect.X + rect.Width, rect.Y + halfheight);
            lightpts[2] = new Point(rect.X, rect.Y + halfheight);
            g.FillPolygon(new SolidBrush(c), lightpts);
            if (pen != null)
                g.DrawPolygon(pen, lightpts);

            Point[] darkpts = new Point[3];
            darkpts[0] = new Point(rect.X + rect.Width, rect.Y + halfheight);
            darkpts[1] = new Point(rect.X + halfwidth, rect.Y + rect.Height);
            darkpts[2] = new Point(rect.X, rect.Y + halfheight);
            g.FillPolygon(new SolidBrush(Color.White), darkpts);
            if (pen != null)
                g.DrawPolygon(pen, darkpts);
        }

        /// <summary>
        /// Uses the same triangles and fills as the Graphics overload, with PointF vertices.
        /// </summary>
        public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            PointF[] lightpts = new PointF[3];
            lightpts[0] = new PointF(rect.X + halfwidth, rect.Y);
            lightpts[1] = new PointF(rect.X + rect.Width, rect.Y + halfheight);
            lightpts[2] = new PointF(rect.X, rect.Y + halfheight);
            ig.FillPolygon(new SolidBrush(c), lightpts);
            if (pen != null)
                ig.DrawPolygon(pen, lightpts);

            PointF[] darkpts = new PointF[3];
            darkpts[0] = new PointF(rect.X + rect.Width, rect.Y + halfheight);
            darkpts[1] = new PointF(rect.X + halfwidth, rect.Y + rect.Height);
            darkpts[2] = new PointF(rect.X, rect.Y + halfheight);
            ig.FillPolygon(new SolidBrush(Color.White), darkpts);
            if (pen != null)
                ig.DrawPolygon(pen, darkpts);
        }

        #endregion
    }

    /// <summary>
    /// Uses the same two triangles as TopHalfDiamond with the fills swapped: the upper triangle is
    /// white and the lower one, ending at (rect.X + halfwidth, bottom), gets c.
    /// </summary>
    public class BottomHalfDiamond : GlycanShape
    {
        #region GlycanShape Members

        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            Point[] lightpts = new Point[3];
            lightpts[0] = new Point(rect.X + halfwidth, rect.Y);
            lightpts[1] = new Point(rect.X + rect.Width, rect.Y + halfheight);
            lightpts[2] = new Point(rect.X, rect.Y + halfheight);
            g.FillPolygon(new SolidBrush(Color.White), lightpts);
            if (pen != null)
                g.DrawPolygon(pen, lightpts);

            Point[] darkpts = new Point[3];
            darkpts[0] = new Point(rect.X + rect.Width, rect.Y + halfheight);
            darkpts[1] = new Point(rect.X + halfwidth, rect.Y + rect.Height);
            darkpts[2] = new Point(rect.X, rect.Y + halfheight);
            g.FillPolygon(new SolidBrush(c), darkpts);
            if (pen != null)
                g.DrawPolygon(pen, darkpts);
        }

        /// <summary>
        /// Uses the same split and fills as the Graphics overload, with PointF vertices.
        /// </summary>
        public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            PointF[] lightpts = new PointF[3];
            lightpts[0] = new PointF(rect.X + halfwidth, rect.Y);
            lightpts[1] = new PointF(rect.X + rect.Width, rect.Y + halfheight);
            lightpts[2] = new PointF(rect.X, rect.Y + halfheight);
            ig.FillPolygon(new SolidBrush(Color.White), lightpts);
            if (pen != null)
                ig.DrawPolygon(pen, lightpts);

            PointF[] darkpts = new PointF[3];
            darkpts[0] = new PointF(rect.X + rect.Width, rect.Y + halfheight);
            darkpts[1] = new PointF(rect.X + halfwidth, rect.Y + rect.Height);
            darkpts[2] = new PointF(rect.X, rect.Y + halfheight);
            ig.FillPolygon(new SolidBrush(c), darkpts);
            if (pen != null)
                ig.DrawPolygon(pen, darkpts);
        }

        #endregion
    }

    /// <summary>
    /// Isosceles triangle whose vertices are given relative to rect's top-left: apex (w/2,0) and
    /// base corners (0,h) and (w,h), so it points up when rotation is 0. Although NeedsRotation
    /// returns false, Draw still applies the rotation it is given.
    /// </summary>
    public class Triangle : GlycanShape
    {
        #region GlycanShape Members

        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            Point[] pts = new Point[3];
            pts[0] = new Point(rect.Width / 2, 0);
            pts[1] = new Point(0, rect.Height);
            pts[2] = new Point(rect.Width, rect.Height);

            // GDI+ transform calls prepend by default. Each vertex is first shifted by minus half
            // the size, then rotated by rotation degrees, then moved to rect's centre, so the turn
            // is about that centre. Example: for rect (0,0,10,10) at 90, the apex (5,0) goes to
            // (0,-5), then (5,0), then (10,5), so the triangle points right.
            g.TranslateTransform(rect.X + halfwidth, rect.Y + halfheight);
            g.RotateTransform(rotation);
            g.TranslateTransform(-halfwidth, -halfheight);
            g.FillPolygon(new SolidBrush(c), pts);
            if (pen != null)
                g.DrawPolygon(pen, pts);

            g.TranslateTransform(0, 0);
            // ResetTransform sets g's transform to identity, so a transform g carried before this
            // call is not restored; any caller that set one has to reapply it before drawing
            // further.
            g.ResetTransform();
        }

        public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;

            PointF[] pts = new PointF[3];
            pts[0] = new PointF(rect.Width / 2, 0);
            pts[1] = new PointF(0, rect.Height);
            pts[2] = new PointF(rect.Width, rect.Height);

            // Builds the same three steps into a Matrix. Matrix.Translate and Matrix.Rotate also
            // prepend by default, so the turn is again about rect's centre.
            System.Drawing.Drawing2D.Matrix mult = new System.Drawing.Drawing2D.Matrix();
            mult.Translate(rect.X + halfwidth, rect.Y + halfheight);
            mult.Rotate(rotation);
            mult.Translate(-halfwidth, -halfheight);

            ig.SaveState();
            // Prepend applies this matrix to the vertices before any transform ig already holds.
            // The SaveState before it pairs with the RestoreState after the drawing.
            ig.MultiplyTransform(mult, System.Drawing.Drawing2D.MatrixOrder.Prepend);

            ig.FillPolygon(new SolidBrush(c), pts);
            if (pen != null)
                ig.DrawPolygon(pen, pts);

            mult.Translate(0, 0);
            ig.RestoreState();
        }

        #endregion
    }

    /// <summary>
    /// The only shape whose NeedsRotation returns true. At rotation 0 the triangle points right,
    /// with vertices (0,0), (w,h/2) and (0,h) relative to rect's top-left.
    /// </summary>
    public class RotatedTriangle : GlycanShape
    {
        #region GlycanShape Members

        public bool NeedsRotation()
        {
            return true;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            Point[] pts = new Point[3];
            pts[0] = new Point(0, 0);
            pts[1] = new Point(rect.Width, rect.Height / 2);
            pts[2] = new Point(0, rect.Height);

            // Turns about rect's centre in the same way as Triangle. For rect (0,0,10,10) at 90,
            // the tip (10,5) goes to (5,0), then (0,5), then (5,10), so the triangle points down.
            g.TranslateTransform(rect.X + halfwidth, rect.Y + halfheight);
            g.RotateTransform(rotation);
            g.TranslateTransform(-halfwidth, -halfheight);
            g.FillPolygon(new SolidBrush(c), pts);
            if (pen != null)
                g.DrawPolygon(pen, pts);

            g.TranslateTransform(0, 0);
            // ResetTransform leaves g at identity here too, dropping any transform the caller had
            // set before this call.
            g.ResetTransform();
        }

        public void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int halfwidth = rect.Width / 2;
            int halfheight = rect.Height / 2;
            PointF[] pts = new PointF[3];
            pts[0] = new PointF(0, 0);
            // rect.Height / 2 is integer division done before the PointF is built, so an odd
            // height such as 7 puts the tip at y 3, the same as in the Graphics overload.
            pts[1] = new PointF(rect.Width, rect.Height / 2);
            pts[2] = new PointF(0, rect.Height);

            System.Drawing.Drawing2D.Matrix mult = new System.Drawing.Drawing2D.Matrix();
            mult.Translate(rect.X + halfwidth, rect.Y + halfheight);
            mult.Rotate(rotation);
            mult.Translate(-halfwidth, -halfheight);

            // As in Triangle, the matrix is prepended to ig's current transform, and the
            // RestoreState below pairs with this SaveState.
            ig.SaveState();
            ig.MultiplyTransform(mult, System.Drawing.Drawing2D.MatrixOrder.Prepend);

            ig.FillPolygon(new SolidBrush(c), pts);
            if (pen != null)
                ig.DrawPolygon(pen, pts);

            mult.Translate(0, 0);
            ig.RestoreState();
        }

        #endregion
    }
}
