/*
 * Draws a peak label whose border colour reflects the peak's quantitation or compound-list match,
 * then an optional small review-status dot beneath it. Draw picks the border, lets the base
 * TextObj render, then derives the dot's square from the label's transformed location and measured
 * text. It fills that dot with the colour named by the GridEnumColorAttribute on the peak's
 * ReviewStatus member.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using AppSettings;
using Quantitation.Enumerations;
using ZedGraph;
using DataObjects;

namespace BrilaTro;

public class PeakLabelObj : TextObj
{
    public Peak Peak;
    private readonly Color _quantBorder = Color.Blue;
    private readonly Color _wellKnownBorder = Color.Purple;
    private readonly Color _alkaneBorder = Color.Goldenrod;
    private readonly Color _istdBorder = Color.Pink;
    private readonly Color _sampleIstdBorder = Color.Red;

    public PeakLabelObj(string text, double x, double y)
        : base(text, x, y)
    {
        ZOrder = ZOrder.D_BehindAxis;
    }

    public override void Draw(Graphics g, PaneBase pane, float scaleFactor)
    {
        var borderColor = Color.Transparent;

        // First match wins: a quant hit is blue, then an enabled alkane matched by CAS or name is
        // goldenrod, then a well-known compound is purple; otherwise the border stays transparent.
        if (Peak.IsQuantFound)
            borderColor = _quantBorder;
        else if (AlkanesList.FromCache().Where(w => w.Enabled)
                     .Any(w => Peak.EqualsCasOrName(w.Cas, w.Name)))
            borderColor = _alkaneBorder;
        else if (WellKnownCompoundList.FromCache()
                     .Any(w => Peak.EqualsCasOrName(w.Cas, w.Name)))
            borderColor = _wellKnownBorder;

        FontSpec.Border.Color = borderColor;
        FontSpec.Border.Width = 1;
        FontSpec.Border.Style = DashStyle.Solid;
        FontSpec.Border.IsVisible = true;

        base.Draw(g, pane, scaleFactor);

        var rect = Location.TransformRect(pane);
        if (double.IsNaN(rect.Y))
            return; // cannot draw below 
        if (rect.Y < 0)
            return; // cannot draw above

        // Centres the box horizontally and lifts it by its height; the measured text width then
        // becomes the height, with Y moved up by the difference so the bottom edge stays in place.
        rect.Offset(-rect.Width / 2, -rect.Height);
        var sizeF = FontSpec.MeasureString(g, Text, scaleFactor);
        rect.Y -= sizeF.Width - rect.Height;
        rect.Height = sizeF.Width;

        if (double.IsNaN(rect.Y))
            return; // cannot draw below 
        var roundedRect = Rectangle.Round(rect);
        roundedRect.Offset(0, roundedRect.Height - 2);
        roundedRect.Height = roundedRect.Width;
        // The square of side w shrinks to about 8 pixels: w=20 inflates by -6 on each side, giving
        // an 8 by 8 box just below the label.
        roundedRect.Inflate(-roundedRect.Width / 2 + 4, -roundedRect.Height / 2 + 4);
        if (roundedRect.Y < 0)
            return; // cannot draw above 

        // The enum value's name finds its member so the colour attribute on it can be read.
        var memberInfo = typeof(ReviewStatus).GetMember($"{Peak.ReviewStatus}").First();
        if (pane is not PlotPane ||
            !AppSettings.Instance.User.ChromatogramReviewState)
            return; // Review state option is off, dont show color

        if (memberInfo.GetCustomAttribute<BrilaTro.Grid.GridEnumColorAttribute>() is BrilaTro.Grid.GridEnumColorAttribute attribute)
        {
            using (var brush = new SolidBrush(Color.FromName(attribute.ColorName)))
                g.FillEllipse(brush, roundedRect);

            g.DrawEllipse(Pens.LightGray, roundedRect);
        }
    }

    public override void GetCoords(PaneBase pane, Graphics g, float scaleFactor, out string shape,
        out string coords)
    {
        base.GetCoords(pane, g, scaleFactor, out shape, out coords);
    }
}
