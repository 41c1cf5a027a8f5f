// Stands in for the plot engine's default mouse event manipulator: the plot control's mouse down/up are handed to
// it; a drag that starts on a pane's title goes to OnDragTitle (nothing by default), one that starts in the plot
// area to OnDragPlotArea, which zooms the pane's X axis to the dragged range.
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.EventManipulating.Model;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    public class DefaultEventManipulatorBase
    {
        private Point? m_start;

        public DefaultEventManipulatorBase(IEventContext context)
        {
            Context = context;
        }

        public IEventContext Context { get; private set; }

        public virtual void OnMouseDown(PlotControl control, MouseEventArgs e)
        {
            m_start = e.Location;
        }

        public virtual void OnMouseUp(PlotControl control, MouseEventArgs e)
        {
            if (!m_start.HasValue)
                return;
            Point start = m_start.Value;
            m_start = null;
            HitTestInfo from = control.HitTest(start);
            if (from.Type == HitTestType.Title)
                OnDragTitle(control, start, control.HitTest(e.Location), e);
            else if (from.Type == HitTestType.PlotArea)
                OnDragPlotArea(control, start, control.HitTest(e.Location), e);
        }

        protected virtual void OnDragTitle(PlotControl control, Point startPoint, HitTestInfo hitTestInfo, MouseEventArgs e)
        {
        }

        protected virtual void OnDragPlotArea(PlotControl control, Point startPoint, HitTestInfo hitTestInfo, MouseEventArgs e)
        {
            Pane pane = hitTestInfo.Pane;
            if (pane == null)
                return;
            double x0, y0, x1, y1;
            pane.PointToData(startPoint, out x0, out y0);
            pane.PointToData(e.Location, out x1, out y1);
            if (x0 == x1)
                return;
            pane.AxisX.MinValue = Math.Min(x0, x1);
            pane.AxisX.MaxValue = Math.Max(x0, x1);
            pane.Invalidate();
        }
    }
}
