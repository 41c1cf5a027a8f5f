// Stands in for the Quant UI helper assembly's colour entry of the colour picker combo box.
using System.Drawing;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2
{
    public class ColorComboBoxItem
    {
        private static readonly Color[] s_standard =
        {
            Color.Black, Color.Gray, Color.Silver, Color.White, Color.Maroon, Color.Red, Color.Orange, Color.Yellow,
            Color.Olive, Color.Lime, Color.Green, Color.Teal, Color.Cyan, Color.Blue, Color.Navy, Color.Purple, Color.Magenta,
        };

        public ColorComboBoxItem(Color color, string text)
        {
            Color = color;
            Text = text;
        }

        public Color Color { get; }

        public string Text { get; }

        public static ColorComboBoxItem[] GetStandardColorItems()
        {
            return s_standard.Select(c => new ColorComboBoxItem(c, c.Name)).ToArray();
        }

        public override string ToString() => Text;
    }
}
