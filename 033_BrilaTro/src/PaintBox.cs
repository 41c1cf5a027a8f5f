/*
 * Holds text styling for drawing into a plot pane's title area and disposes the GDI objects it
 * holds.
 */
using System;
using System.Drawing;

namespace BrilaTro;

public class PaintBox : IDisposable
{
    public String Text;
    public StringFormat StringFormat;
    public Brush Brush;
    public Font Font;
    public PlotPane PlotPane;

    public void Draw(Graphics graphics, int yOffset)
    {
        var rect = PlotPane.TitleRect();
        rect.Height += yOffset;
        // Inflate(-3, -1) trims 6 wide and 2 high; e.g. title height 20 with yOffset 10 gives 30,
        // then 28, then 22.
        rect.Inflate(-3, -1);
        rect.Height -= 6;
        graphics.DrawString(Text, Font, Brush, rect, StringFormat);
    }

    public void Dispose()
    {
        StringFormat?.Dispose();
        Brush?.Dispose();
        Font?.Dispose();
    }
}
