using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Runtime.InteropServices;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CustomDialogs;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// Base class for print graphics.
    /// This provides a print document to configure PrintGraphicsDocument, uses PrintGraphicsDialog
    /// instad of standard PrintDialog.
    /// Note that the graphics to be printed themselves are user's responsibility, this implementation
    /// does the the print view calculation like "scale", "adjust-to", "fit-to-sheet", "fit-to-sheet-width"
    /// support in PrintGraphicsDialog class.
    /// </summary>
    public abstract class PrintGraphicsDocument : PrintDocument
    {
        private PlotPageSettings m_pageSettings;
        PRINTPAGERANGE[] m_pageRanges;
        int m_nPageRanges;
        bool m_preview;

        /// <summary>
        /// PrintGraphicsDocument constructor
        /// </summary>
        /// <param name="printerSettings">The print settings</param>
        /// <param name="pageSettings">The page settings</param>
        /// <param name="preview">Is print preview?</param>
        public PrintGraphicsDocument(PrinterSettings printerSettings, PlotPageSettings pageSettings, bool preview)
        {
            m_pageSettings = pageSettings;
            // Room for 16 page ranges is set aside. A successful dialog can replace the array.
            m_pageRanges = new PRINTPAGERANGE[16];
            this.PrinterSettings = printerSettings;
            m_preview = preview;

            // The page settings hold margins in inches, while Margins uses hundredths of an inch.
            // For example, 0.755 becomes 75.5, which rounds to 76.
            // Set as a whole: Mono's Margins getter throws InvalidPrinterException when no printer is installed.
            this.DefaultPageSettings.Margins = new Margins(
                (int)Math.Round(pageSettings.MarginLeft * 100, MidpointRounding.AwayFromZero),
                (int)Math.Round(pageSettings.MarginRight * 100, MidpointRounding.AwayFromZero),
                (int)Math.Round(pageSettings.MarginTop * 100, MidpointRounding.AwayFromZero),
                (int)Math.Round(pageSettings.MarginBottom * 100, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// The page settings used by this document
        /// </summary>
        public PlotPageSettings PageSettings { get { return m_pageSettings; } }
        /// <summary>
        /// This PrintGraphicsDocument supports multiple page ranges, you can use this
        /// to specify page ranges
        /// </summary>
        public int PageRangeCount
        {
            get
            {
                return m_nPageRanges;
            }
            set
            {
                m_nPageRanges = value;
            }
        }
        /// <summary>
        /// Value of page "from" data member
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public int PageFrom(int i)
        { 
            // i must be less than the length of the range array. Values are stored unsigned, so a
            // negative page wraps around.
            return (int)m_pageRanges[i].nPageFrom; 
        }
        /// <summary>
        /// Set the page "from"
        /// </summary>
        /// <param name="i"></param>
        /// <param name="page"></param>
        public void SetPageFrom(int i, int page)
        {
            m_pageRanges[i].nPageFrom = (uint)page;
        }
        /// <summary>
        /// Get the page "to"
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public int PageTo(int i)
        {
            return (int)m_pageRanges[i].nPageTo;
        }
        /// <summary>
        /// Set the page "to"
        /// </summary>
        /// <param name="i"></param>
        /// <param name="page"></param>
        public void SetPageTo(int i, int page)
        {
            m_pageRanges[i].nPageTo = (uint)page;
        }

        /// <summary>
        /// Get the number of page this document needs
        /// </summary>
        /// <returns></returns>
        public virtual int GetNumPages()
        {
            return 1;
        }

        /// <summary>
        /// Indicates whether this is a print preview or a print job
        /// </summary>
        public bool Preview
        {
            get
            {
                return m_preview;
            }
        }

        /// <summary>
        /// Use custom print dialog to configure this print graphics document
        /// </summary>
        /// <param name="isMetric"></param>
        /// <returns></returns>
        public PrintGraphicsDialogResult ShowPrintDialog(bool isMetric)
        {
            // The printer settings are changed in place when the dialog returns OK or APPLY.
            PrinterSettings printerSettings = this.PrinterSettings;
            PRINTGRAPHICSDIALOG dlg = new PRINTGRAPHICSDIALOG();
            try
            {
                dlg.lStructSize = Marshal.SizeOf(typeof(PRINTGRAPHICSDIALOG));
                dlg.hwndOwner = ParentWindowHandle;

                if (!isMetric)
                {
                    dlg.Flags |= PRINTFLAGS.PRINT_USEINCH;
                }

                PrintGraphicsDialogResult result;

                // Map PrinterSettings and PageSettings into a PRINTGRAPHICSDIALOG structure

                switch( m_pageSettings.Zoom )
                {
                    case PrintPlotZoomType.AdjustTo:
                        dlg.Flags |= PRINTFLAGS.PRINT_ADJUST_TO;
                        break;
                    case PrintPlotZoomType.FitTo:
                        dlg.Flags |= PRINTFLAGS.PRINT_FIT_TO;
                        break;
                    case PrintPlotZoomType.FitToSheet:
                        dlg.Flags |= PRINTFLAGS.PRINT_FIT_TO_SHEET;
                        break;
                    case PrintPlotZoomType.FitToSheetWidth:
                        dlg.Flags |= PRINTFLAGS.PRINT_FIT_TO_SHEET_WIDTH;
                        break;
                    default:
                        break;
                }

                if (printerSettings.Collate)
                {
                    dlg.Flags |= PRINTFLAGS.PRINT_COLLATE;
                }
                if (printerSettings.PrintToFile)
                {
                    dlg.Flags |= PRINTFLAGS.PRINT_TOFILE;
                }

                switch (printerSettings.PrintRange)
                {
                    case PrintRange.SomePages:
                        dlg.Flags |= PRINTFLAGS.PRINT_PAGERANGE;
                        break;
                    case PrintRange.CurrentPage:
                        dlg.Flags |= PRINTFLAGS.PRINT_CURRENTPAGE;
                        break;
                    default:
                        break;
                }

                // This sets the same zoom flag a second time. OR-ing the same bit twice has no
                // further effect.
                switch (m_pageSettings.Zoom)
                {
                    case PrintPlotZoomType.AdjustTo:
                        dlg.Flags |= PRINTFLAGS.PRINT_ADJUST_TO;
                        break;
                    case PrintPlotZoomType.FitTo:
                        dlg.Flags |= PRINTFLAGS.PRINT_FIT_TO;
                        break;
                    case PrintPlotZoomType.FitToSheet:
                        dlg.Flags |= PRINTFLAGS.PRINT_FIT_TO_SHEET;
                        break;
                    case PrintPlotZoomType.FitToSheetWidth:
                        dlg.Flags |= PRINTFLAGS.PRINT_FIT_TO_SHEET_WIDTH;
                        break;
                    default:
                        break;
                }

                dlg.nCopies = printerSettings.Copies;
                dlg.nPages = GetNumPages();

                dlg.scale = m_pageSettings.Scale;

                // The width and height are converted to inches or metric units according to
                // isMetric, and converted back after the dialog closes.
                dlg.width = PlotPageSettings.ToDialogUnit(m_pageSettings.Width, isMetric);
                dlg.height = PlotPageSettings.ToDialogUnit(m_pageSettings.Height, isMetric);

                // These native handles are global memory copies, and they are released in the
                // finally block whether or not the dialog succeeds.
                try
                {
                    dlg.hDevMode = printerSettings.GetHdevmode();
                    dlg.hDevNames = printerSettings.GetHdevnames();
                }
                catch (NotImplementedException)
                {
                    // Mono has no DEVMODE: the printer settings are kept as they are.
                }
                dlg.nPageRanges = m_nPageRanges;
                dlg.lpPageRanges = m_pageRanges;

                // Invoke the common dialog

                result = (PrintGraphicsDialogResult)NativeMethods.PrintGraphicsDialog(ref dlg);

                if (PrintGraphicsDialogResult.OK == result || PrintGraphicsDialogResult.APPLY == result)
                {
                    // Map the PRINTERINFO structure back to PrinterSettings & PageSettings

                    if (IntPtr.Zero != dlg.hDevMode)
                    {
                        printerSettings.SetHdevmode(dlg.hDevMode);
                        printerSettings.SetHdevnames(dlg.hDevNames);
                    }

                    // Only one zoom mode is taken back, checked in this order of priority. If no
                    // flag is set, the previous zoom is kept.
                    if ((PRINTFLAGS.PRINT_ADJUST_TO & dlg.Flags) != 0)
                    {
                        m_pageSettings.Zoom = PrintPlotZoomType.AdjustTo;
                    }
                    else if ((PRINTFLAGS.PRINT_FIT_TO & dlg.Flags) != 0)
                    {
                        m_pageSettings.Zoom = PrintPlotZoomType.FitTo;
                    }
                    else if ((PRINTFLAGS.PRINT_FIT_TO_SHEET & dlg.Flags) != 0)
                    {
                        m_pageSettings.Zoom = PrintPlotZoomType.FitToSheet;
                    }
                    else if ((PRINTFLAGS.PRINT_FIT_TO_SHEET_WIDTH & dlg.Flags) != 0)
                    {
                        m_pageSettings.Zoom = PrintPlotZoomType.FitToSheetWidth;
                    }

                    if ((PRINTFLAGS.PRINT_CURRENTPAGE & dlg.Flags) != 0)
                    {
                        printerSettings.PrintRange = PrintRange.CurrentPage;
                    }
                    else if ((PRINTFLAGS.PRINT_PAGERANGE & dlg.Flags) != 0)
                    {
                        printerSettings.PrintRange = PrintRange.SomePages;
                        m_nPageRanges = dlg.nPageRanges;
                        m_pageRanges = dlg.lpPageRanges;
                    }
                    else
                    {
                        printerSettings.PrintRange = PrintRange.AllPages;
                    }

                    m_pageSettings.Scale = dlg.scale;

                    // Windows always returns an integer for the paper size
                    m_pageSettings.Width = PlotPageSettings.FromDialogUnit(dlg.width, isMetric);
                    m_pageSettings.Height = PlotPageSettings.FromDialogUnit(dlg.height, isMetric);
                }

                // Passes the value through a name round-trip. This throws if the native code
                // returns a value with no name in the enum.
                return (PrintGraphicsDialogResult)Enum.Parse(typeof(PrintGraphicsDialogResult), result.ToString());
            }
            finally
            {
                if (IntPtr.Zero != dlg.hDevMode)
                {
                    Marshal.FreeHGlobal(dlg.hDevMode);
                }
                if (IntPtr.Zero != dlg.hDevNames)
                {
                    Marshal.FreeHGlobal(dlg.hDevNames);
                }
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            RectangleF marginBounds = (RectangleF)e.MarginBounds;

            // if not preview, we need to take margin into account since MarginBounds
            // is already adjusted by the driver
            if (!m_preview )
            {
                // Shifts the printable area by the printer's unprintable offset, so the margins
                // are measured from the paper edge. Preview has no such offset.
                marginBounds = GetRealMarginBounds(marginBounds, e.Graphics);
            }

            DrawPage(e.Graphics, e.PageBounds, marginBounds);

            // Only one page is ever printed per job.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Graphics.MarginBounds is already adjusted by driven to represent the
        /// real margin. Use this method to get the real margin
        /// </summary>
        /// <param name="marginBounds"></param>
        /// <param name="g"></param>
        /// <returns></returns>
        public static RectangleF GetRealMarginBounds(RectangleF marginBounds, Graphics g )
        {
            IntPtr hdc = g.GetHdc();
            float physOffsetX;
            float physOffsetY;

            try
            {
                physOffsetX = GetDeviceCaps( hdc, DeviceCapsIndex.PhysicalOffsetX );
                physOffsetY = GetDeviceCaps( hdc, DeviceCapsIndex.PhysicalOffsetY );
            }
            catch( EntryPointNotFoundException )
            {
                // Mono maps gdi32 to libgdiplus, which has no device caps: no unprintable offset is known.
                physOffsetX = physOffsetY = 0;
            }
            finally
            {
                g.ReleaseHdc( hdc );
            }
            // The offsets are in device pixels. For example, 50 px at 600 dpi moves the area by
            // 50*100/600, which is about 8.3 hundredths of an inch.
            marginBounds.Offset(-physOffsetX * 100/ g.DpiX, -physOffsetY * 100 / g.DpiY );
            return marginBounds;
        }

        /// <summary>
        /// Do the page drawing. This implementation calculates the supported print
        /// view options like "scale", "adjust-to", "fit-to-sheet", "fit-to-sheet-width".
        /// User of this will call the PrintPageTo() abstract method to do the actual
        /// drawing to the calculated bounds
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pageBounds"></param>
        /// <param name="marginBounds"></param>
        protected void DrawPage(Graphics g, Rectangle pageBounds, RectangleF marginBounds)
        {
            RectangleF graphicsBounds = marginBounds;
            switch (m_pageSettings.Zoom)
            {
                case PrintPlotZoomType.AdjustTo:
                    {
                        RectangleF r = DrawingRectangle;
                        // The adjust-to mode scales the on-screen plot size, so a 400-wide plot at
                        // scale 0.5 becomes 200 wide.
                        graphicsBounds = new RectangleF(marginBounds.Left, marginBounds.Top, r.Width * m_pageSettings.Scale, r.Height * m_pageSettings.Scale);
                    }
                    break;
                case PrintPlotZoomType.FitTo:
                        // The width and height are given in inches, while print units are
                        // hundredths of an inch. For example, 4 inches becomes 400.
                        graphicsBounds = new RectangleF(marginBounds.Left, marginBounds.Top, m_pageSettings.Width * 100, m_pageSettings.Height * 100);
                    break;
                case PrintPlotZoomType.FitToSheet:
                    graphicsBounds = marginBounds;
                    break;
                case PrintPlotZoomType.FitToSheetWidth:
                    {
                        Rectangle r = DrawingRectangle;
                        // The plot is scaled to the full margin width and keeps its aspect ratio.
                        // A zero-width drawing rectangle would give a height that is not a number.
                        graphicsBounds = new RectangleF(marginBounds.Left, marginBounds.Top, marginBounds.Width, r.Height * marginBounds.Width / r.Width);
                    }
                    break;
                default:
                    break;
            }

            PrintPageTo(g, pageBounds, marginBounds, graphicsBounds);
        }

        /// <summary>
        /// Derived class should implement this to paint the document using
        /// the given graphics, page bounds, margin bound and graphics bounds
        /// </summary>
        /// <param name="g">The graphics to use for drawing document</param>
        /// <param name="pageBounds">The total page bound</param>
        /// <param name="marginBounds">The margin bound. This does not overlap</param>
        /// <param name="graphicsBounds">The actual graphics bound. This can overlap with margin bounds</param>
        protected abstract void PrintPageTo(Graphics g, Rectangle pageBounds, RectangleF marginBounds, RectangleF graphicsBounds);
        
        /// <summary>
        /// Parent window handle to be used by print dialog
        /// </summary>
        protected abstract IntPtr ParentWindowHandle { get; }

        /// <summary>
        /// Drawing rectangle to be printed
        /// </summary>
        protected abstract Rectangle DrawingRectangle { get; }

        /// <summary>
        /// Utility method to round a rectangle
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        protected static Rectangle Round(RectangleF rect)
        {
            return new Rectangle(
                (int)Math.Round(rect.Left),
                (int)Math.Round(rect.Top),
                (int)Math.Round(rect.Width),
                (int)Math.Round(rect.Height));
        }

        private enum DeviceCapsIndex
        {
            /// <summary>
            /// These are the GDI device-capability indexes for the printer's physical offsets.
            /// </summary>
            PhysicalOffsetX = 112,
            PhysicalOffsetY = 113
        }

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, DeviceCapsIndex index);
        
    }
}
