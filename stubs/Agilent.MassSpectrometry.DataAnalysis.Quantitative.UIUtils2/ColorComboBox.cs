// Stands in for the Quant UI helper assembly's colour picker: a drop-down list of colour swatches with their names.
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2
{
    public class ColorComboBox : ComboBox
    {
        public ColorComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void Initialize(ColorComboBoxItem[] items)
        {
            Items.Clear();
            Items.AddRange(items);
        }

        /// <summary>The chosen colour; null when nothing is chosen.</summary>
        public Color? SelectedColor => (SelectedItem as ColorComboBoxItem)?.Color;

        /// <summary>Chooses the entry of this colour, adding a named entry when the list lacks it.</summary>
        public void SetSelectedColor(Color color)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (((ColorComboBoxItem)Items[i]).Color.ToArgb() == color.ToArgb())
                {
                    SelectedIndex = i;
                    return;
                }
            }
            SelectedIndex = Items.Add(new ColorComboBoxItem(color, color.Name));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                var item = (ColorComboBoxItem)Items[e.Index];
                var swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4);
                using (var brush = new SolidBrush(item.Color))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Point(swatch.Right + 4, e.Bounds.Top + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }
}
