/*
 * Narrows the plot library's title-drag handling: a drag that starts on a title is passed on as a
 * plot-area drag only when the right button is held and the hit test reports the plot area; every
 * other drag is ignored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Agilent.MassSpectrometry.EventManipulating.Model;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    public class DefaultEventManipulatorBase : Agilent.MassSpectrometry.GUI.Plot.DefaultEventManipulatorBase
    {
        public DefaultEventManipulatorBase( IEventContext context ) : base( context )
        {
        }

        override protected void OnDragTitle( PlotControl control, Point startPoint, HitTestInfo hitTestInfo, MouseEventArgs e )
        {
            // Without a hit pane there is nothing to drag.
            if( null == hitTestInfo || null == hitTestInfo.Pane )
            {
                return;
            }

            if( MouseButtons.Right == e.Button && HitTestType.PlotArea == hitTestInfo.Type ) 
            {
                OnDragPlotArea( control, startPoint, hitTestInfo, e );
            }
        }
    }
}
