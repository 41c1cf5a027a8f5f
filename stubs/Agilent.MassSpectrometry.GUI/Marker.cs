// Stands in for the plot control's point marker.
using System.Drawing;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    public struct Marker
    {
        public Color Color;
        public double X;
        public double Y;
        public int Size;
    }
}
