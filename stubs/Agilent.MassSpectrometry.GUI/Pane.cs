// Stands in for the plot control's pane (a drawing area of a graph): title, axes, the data and
// peak sources it draws as plain lines/bars/markers. The full plot renderer is not rebuilt.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    public class Pane : PlotPane
    {
        private readonly TitleBase title = new TitleBase();
        private readonly Axis axisX = new Axis(), axisY = new Axis();
        private Rectangle dataRect;

        public Pane() { }

        public Pane(PlotControl plotControl) { PlotControl = plotControl; }

        public PlotControl PlotControl { get; private set; }
        public TitleBase Title { get { return title; } }
        public Axis AxisX { get { return axisX; } }
        public Axis AxisY { get { return axisY; } }
        public IPlotData PlotData { get; set; }
        public IPeakData PeakData { get; set; }

        public void Invalidate()
        {
            if (PlotControl != null)
            {
                PlotControl.Invalidate();
            }
        }

        /// <summary>Maps a control pixel to data coordinates through the last drawn axis ranges.</summary>
        public void PointToData(Point pt, out double x, out double y)
        {
            Rectangle r = dataRect.Width > 0 ? dataRect : new Rectangle(0, 0, 1, 1);
            double x0, x1, y0, y1;
            Ranges(out x0, out x1, out y0, out y1);
            x = x0 + (pt.X - r.Left) * (x1 - x0) / r.Width;
            y = y0 + (r.Bottom - pt.Y) * (y1 - y0) / r.Height;
        }

        private void Ranges(out double x0, out double x1, out double y0, out double y1)
        {
            x0 = axisX.MinValue; x1 = axisX.MaxValue; y0 = axisY.MinValue; y1 = axisY.MaxValue;
            if (x1 > x0 && y1 > y0 || PlotData == null)
            {
                if (x1 <= x0) { x0 = 0; x1 = 1; }
                if (y1 <= y0) { y0 = 0; y1 = 1; }
                return;
            }
            double ax0 = double.MaxValue, ax1 = double.MinValue, ay0 = double.MaxValue, ay1 = double.MinValue;
            for (int s = 0; s < PlotData.GetSeriesCount(); s++)
            {
                for (int i = 0; i < PlotData.GetPointCount(s); i++)
                {
                    double px, py;
                    PlotData.GetPoint(s, i, out px, out py);
                    ax0 = Math.Min(ax0, px); ax1 = Math.Max(ax1, px); ay0 = Math.Min(ay0, py); ay1 = Math.Max(ay1, py);
                }
            }
            if (!(x1 > x0)) { x0 = ax0 < ax1 ? ax0 : 0; x1 = ax0 < ax1 ? ax1 : 1; }
            if (!(y1 > y0)) { y0 = Math.Min(0, ay0 < ay1 ? ay0 : 0); y1 = ay0 < ay1 ? ay1 : 1; }
        }

        /// <summary>Draws the title, a frame and each displayed series and marker into the rectangle.</summary>
        public void Draw(Graphics g, Rectangle bounds, Font font)
        {
            g.DrawString(title.Text ?? string.Empty, font, Brushes.Black, bounds.Left + 4, bounds.Top + 2);
            dataRect = Rectangle.FromLTRB(bounds.Left + 40, bounds.Top + 20, bounds.Right - 10, bounds.Bottom - 20);
            if (dataRect.Width <= 0 || dataRect.Height <= 0)
            {
                return;
            }
            g.DrawRectangle(Pens.Black, dataRect);
            double x0, x1, y0, y1;
            Ranges(out x0, out x1, out y0, out y1);
            g.DrawString(x0.ToString("G4"), font, Brushes.Black, dataRect.Left, dataRect.Bottom + 2);
            g.DrawString(x1.ToString("G4"), font, Brushes.Black, dataRect.Right - 40, dataRect.Bottom + 2);
            g.DrawString(y1.ToString("G3"), font, Brushes.Black, bounds.Left, dataRect.Top);
            Func<double, float> sx = v => (float)(dataRect.Left + (v - x0) * dataRect.Width / (x1 - x0));
            Func<double, float> sy = v => (float)(dataRect.Bottom - (v - y0) * dataRect.Height / (y1 - y0));
            SetDrawing(g, dataRect, sx, sy);
            if (PlotData != null)
            {
                for (int s = 0; s < PlotData.GetSeriesCount(); s++)
                {
                    if (!PlotData.DisplaySeries(s))
                    {
                        continue;
                    }
                    PlotModes mode; Color color; DashStyle style; int width;
                    PlotData.GetSeriesLineStyle(s, out mode, out color, out style, out width);
                    using (Pen pen = new Pen(color.IsEmpty ? Color.Black : color, Math.Max(width, 1)) { DashStyle = style })
                    {
                        PointF? last = null;
                        for (int i = 0; i < PlotData.GetPointCount(s); i++)
                        {
                            double px, py;
                            PlotData.GetPoint(s, i, out px, out py);
                            PointF p = new PointF(sx(px), sy(py));
                            if (mode == PlotModes.BarChart || mode == PlotModes.Stick)
                                g.DrawLine(pen, p.X, sy(Math.Max(y0, 0)), p.X, p.Y);
                            else if (last.HasValue)
                                g.DrawLine(pen, last.Value, p);
                            last = p;
                        }
                    }
                    if (PeakData != null)
                    {
                        for (int k = 0; k < PlotData.GetPointCount(s); k++)
                        {
                            Marker m = new Marker();
                            if (!PeakData.DisplayMarker(s, k, ref m))
                                break;
                            m.Draw(this);
                        }
                    }
                }
            }
        }
    }
}
