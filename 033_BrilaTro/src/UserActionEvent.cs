/*
 * Captures one user input as a snapshot: time, mouse and key arguments, the pane, the mouse
 * location in data coordinates, the plot section under the cursor and the pane's scale rectangle.
 */
using System;
using System.Windows.Forms;

namespace BrilaTro;

public struct UserActionEvent
{
    public DateTime Time;
    public MouseEventArgs MouseEventArgs;
    public KeyEventArgs KeyEventArgs;
    public PlotPane Pane;
    public DataRect ScaleRect;
    public DataPoint DataPoint;
    public PlotSection Section;

    public UserActionEvent(PlotPane pane, MouseEventArgs mouseEventArgs, KeyEventArgs keyEventArgs)
    {
        Time = DateTime.Now;
        MouseEventArgs = mouseEventArgs;
        KeyEventArgs = keyEventArgs;
        Pane = pane;
        if (pane == null)
        {
            DataPoint = default;
            Section = PlotSection.None;
            ScaleRect = DataRect.Empty;
            return;
        }

        pane.ReverseTransform(mouseEventArgs.Location, out DataPoint.X, out DataPoint.Y);
        // The section comes from the live cursor position, not the event's location, converted to
        // the plot's client coordinates.
        Section = pane.Plot == null ? PlotSection.None : pane.GetSection(pane.Plot.PointToClient(Cursor.Position));
        ScaleRect = pane.GetScaleRect();
    }
}
