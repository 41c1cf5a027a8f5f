/*
 * Draws a marker on a plot pane as a diamond outlined in the line colour and filled with the fill
 * colour, placed at the marker's data point and kept inside the pane's plot area vertically.
 */
using Agilent.MassSpectrometry.GUI.Plot;
using System;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// Marker to display a diamond shaped icon
    /// </summary>
    public sealed class SelectedMzMarker : Marker
    {
        private Color m_fillColor;
    
        public SelectedMzMarker(int size, Color lineColor, Color fillColor)
        {
            this.Size = size;
            this.Color = lineColor;
            this.m_fillColor = fillColor;
        }

        public override void Draw(PlotPane plotPane)
        {
            if (null == plotPane)
            {
                return;
            }

            int x = plotPane.DataToWindowX(this.X);
            // The centre is raised by Size pixels, so the bottom vertex of the diamond touches the
            // data point.
            int y = plotPane.DataToWindowY(this.Y) - Size;

            // make sure the marker does not go beyond the top/bottom
            if (y + this.Size > plotPane.AreaTop + plotPane.AreaHeight)
            {
                // Example with AreaTop 0, AreaHeight 100 and Size 5: a centre at 98 moves to 95,
                // and a centre at 3 moves to 5 in the branch below.
                y = (int)Math.Round(plotPane.AreaTop + plotPane.AreaHeight - Size);
            }
            else if (y - Size < plotPane.AreaTop)
            {
                y = (int)Math.Round(plotPane.AreaTop + Size);
            }

            Graphics g = plotPane.Graphics;
            Point[] points = new Point[4];
            // Vertices go left, top, right, bottom, each Size pixels from the centre.
            points[0] = new Point(x - Size , y);
            points[1] = new Point(x, y -  Size );
            points[2] = new Point(x + Size, y);
            points[3] = new Point(x, y + Size );
            using (Pen p = new Pen(Color))
            {
                g.DrawPolygon(p, points);
            }
            using(Brush fillBrush = new SolidBrush(m_fillColor))
            {
                g.FillPolygon(fillBrush, points); 
            }
        }
    }
}
