// Stands in for the plot control's point marker: a filled circle of Size pixels at (X, Y), drawn by Draw on the
// pane being painted; a derived marker draws its own shape.
using System.Drawing;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    public class Marker
    {
        public Color Color;
        public double X;
        public double Y;
        public int Size;

        public virtual void Draw(PlotPane plotPane)
        {
            using (Brush b = new SolidBrush(Color))
            {
                plotPane.Graphics.FillEllipse(b, plotPane.DataToWindowX(X) - Size / 2f, plotPane.DataToWindowY(Y) - Size / 2f, Size, Size);
            }
        }
    }
}
