/*
 * A handle drawn with GDI+ Graphics: IsHit tests canvas coordinates, BodyX and BodyY place it, and
 * it carries its own cursor and click position.
 */
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IGrabHandle
    {
        bool IsHit(double CanvasX, double CanvasY);
        double BodyX { get; set; }
        double BodyY { get; set; }
        Cursor DecoratorCursor { get; set; }
        GrabHandleClickPosition Position { get; }

        void Draw(System.Drawing.Graphics g);
    }
}
