// Stands in for the colour extensions of the BrilaTro.Extensions helper assembly.
using System;
using System.Drawing;

namespace BrilaTro.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>Mixes the colour with another: weight 0 keeps this colour, 1 gives the other one.</summary>
        public static Color Blend(this Color color, Color other, double weight)
        {
            weight = Math.Max(0, Math.Min(1, weight));
            int Mix(int a, int b) => (int)Math.Round(a + (b - a) * weight);
            return Color.FromArgb(Mix(color.A, other.A), Mix(color.R, other.R), Mix(color.G, other.G), Mix(color.B, other.B));
        }

        /// <summary>Black on light colours, white on dark ones (by perceived brightness).</summary>
        public static Color ContrastColor(this Color color)
        {
            double luminance = (0.299 * color.R + 0.587 * color.G + 0.114 * color.B) / 255;
            return luminance > 0.5 ? Color.Black : Color.White;
        }
    }
}
