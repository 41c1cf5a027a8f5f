/*
 * Prints a plot control through the PrintGraphicsDocument base class, which holds the printer
 * settings, page settings and preview flag. This class gives the base the plot's window handle,
 * used as the owner of the print dialog. It also gives the plot's drawing rectangle, which the
 * base uses for its zoom sizing. Each page is drawn by the plot itself into the bounds the base
 * computes, using the row and column stored here.
 */
using System;
using Agilent.MassSpectrometry.GUI.Plot;
using System.Drawing.Printing;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// Plot printing document
    /// </summary>
    public class PlotPrintDocument : PrintGraphicsDocument
    {
        PlotControl m_plot;                                                 

        /// <summary>
        /// Plot printing document constructor 
        /// </summary>
        public PlotPrintDocument(PlotControl plot, PrinterSettings printerSettings, PlotPageSettings pageSettings, bool preview)
            : base(printerSettings, pageSettings, preview)
        {
            m_plot = plot;
        }

        /// <summary>
        /// The plot control used by this document
        /// </summary>
        public PlotControl PlotControl  { get { return m_plot; }  }
        
        protected override IntPtr ParentWindowHandle
        {
            get 
            {
                return m_plot.Handle;
            }
        }

        protected override Rectangle DrawingRectangle
        {
            get
            {
                return m_plot.DrawingRectangle;
            }
        }

        protected int m_col;
        protected int m_row;
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Start each print job at row 0, column 0 so values from an earlier job are not
            // reused.
            m_row = 0;
            m_col = 0;
            base.OnBeginPrint(e);
        }
        protected override void PrintPageTo(Graphics g, Rectangle pageBounds, RectangleF marginBounds, RectangleF graphicsBounds)
        {
            // Round turns the float bounds into whole pixels before the plot draws, so 10.4, 20.6,
            // 300.7, 199.8 becomes 10, 21, 301, 200.
            m_plot.DrawPageTo(g, Round(graphicsBounds), m_row, m_col,false);
        }
        /// <summary>
        /// Stores the row and column, then calls the base DrawPage. It passes graphicsRect as the
        /// margin bounds, and the base applies the zoom and then calls PrintPageTo, which reads
        /// these fields.
        /// </summary>
        protected void DrawPage(Graphics g, Rectangle pageRect, Rectangle graphicsRect, int row, int col)
        {
            m_col = col;
            m_row = row;
            DrawPage(g, pageRect, graphicsRect);
        }

    }
}
