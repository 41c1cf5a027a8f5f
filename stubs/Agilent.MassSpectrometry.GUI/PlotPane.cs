// Stands in for the plot engine's pane drawing surface as a marker sees it: the Graphics being painted, the plot
// area and the data-to-pixel mapping of the last Draw.
using System;
using System.Drawing;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    public class PlotPane
    {
        private Func<double, float> m_toX = v => (float)v, m_toY = v => (float)v;

        public Graphics Graphics { get; private set; }

        public float AreaTop { get; private set; }

        public float AreaHeight { get; private set; }

        public int DataToWindowX(double x) { return (int)Math.Round(m_toX(x)); }

        public int DataToWindowY(double y) { return (int)Math.Round(m_toY(y)); }

        protected void SetDrawing(Graphics g, Rectangle area, Func<double, float> toX, Func<double, float> toY)
        {
            Graphics = g;
            AreaTop = area.Top;
            AreaHeight = area.Height;
            m_toX = toX;
            m_toY = toY;
        }
    }
}
