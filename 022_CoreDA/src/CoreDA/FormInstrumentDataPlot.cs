/*
 * Shows a chromatogram or mass spectrum object in a single-pane plot and turns double-clicks on it
 * into command-processor commands. The constructor stores the window number, caption, object and
 * command processor, and Load then sets the caption, draws the data and attaches a double-click
 * handler picked by the object's type. FormClosed detaches that handler using the same type test.
 * On a chromatogram a double-click asks for a spectrum at the clicked time and draws it; on a
 * spectrum a left double-click reports the clicked coordinates and a right one runs a search and
 * tabulates it. UpdatePlot, UpdateBounds and Kill move themselves onto the form's thread with
 * Invoke before acting.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.MSDChem;
using DORMEREX;


namespace CoreDA
{
    partial class FormInstrumentDataPlot : Form
    {
        /// <summary>
        /// The runtime type of this object decides both the drawing routine and the double-click
        /// handler; an object that is neither OBJ_MS nor OBJ_CHROMATOGRAM is not drawn and gets no
        /// handler.
        /// </summary>
        OBJ_BASECLASS objectToDraw;
        string caption;
        CommandProcessor cp;

        /// <summary>
        /// Set once by the constructor; the private setter keeps callers from renumbering a window.
        /// </summary>
        internal int WindowNumber { get; private set; }

        /// <summary>
        /// The fields are stored before InitializeComponent; Load, which reads them, runs only when
        /// the form is first shown.
        /// </summary>
        internal FormInstrumentDataPlot(int i32WindowNumber, string caption, OBJ_BASECLASS objectToDraw, CommandProcessor cp)
        {
            this.WindowNumber = i32WindowNumber;
            this.caption = caption;
            this.objectToDraw = objectToDraw;
            this.cp = cp;
            InitializeComponent();
        }

        private void FormInstrumentDataPlot_Load(object sender, EventArgs e)
        {
            this.Text = caption;
            this.DrawData();

            // FormClosed repeats this exact type test, so it removes the same handler that was
            // added here.
            if (objectToDraw is OBJ_MS)
            {
                this.m_PlotInstrumentData.MouseDoubleClick += PlotControl_MassSpectrum_OnMouseDoubleClick;
            }
            else if (objectToDraw is OBJ_CHROMATOGRAM)
            {
                this.m_PlotInstrumentData.MouseDoubleClick += PlotControl_Chromatogram_OnMouseDoubleClick;
            }

            // The plot is drawn before the form becomes visible, so the first paint already has
            // data and axis ranges.
            this.Visible = true;                       
        }

        private void PlotControl_Chromatogram_OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The designer sets one row and one column per page, so pane [0, 0] is the only pane
            // and the one DrawData filled.
            Pane pane = (sender as PlotControl).Panes[0, 0];
        
            Point ptPlot = new Point(e.X, e.Y);
            double dblFoundTimeValue = 0;
            double dblFoundCurrentValue = 0;
            
            // Converts the pixel position into data units; the X value is the retention time used
            // in the command, and the Y value is not used.
            pane.PointToData(ptPlot, out dblFoundTimeValue, out dblFoundCurrentValue);
            
            // this does a Spectrum at the point specified by the user
            string theStr = String.Format(System.Globalization.CultureInfo.InvariantCulture, "SPECTRUM {0}, X",dblFoundTimeValue);
            // String.Format uses the invariant culture, so the decimal separator in the time is a
            // period whatever the user's locale.
            cp.PerformCmd(theStr);
            // we're going to draw the spectrum we just created
            theStr = String.Format("DRAW 1, X");
            // The spectrum command runs first so that DRAW has the new spectrum to draw.
            cp.PerformCmd(theStr);
            
        }      
        
        private void PlotControl_MassSpectrum_OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only left and right double-clicks do anything; other buttons fall through both
            // branches.
            Pane pane = (sender as PlotControl).Panes[0, 0];          
            
            if (MouseButtons.Left == e.Button)
            {
                Point ptPlot = new Point(e.X, e.Y);
                double dblFoundXValue = 0;
                double dblFoundYValue = 0;
                pane.PointToData(ptPlot, out dblFoundXValue, out dblFoundYValue);
                // Formatted with the current culture, unlike the chromatogram command string.
                MessageBox.Show(string.Format("X is {0}, Y is {1}", dblFoundXValue, dblFoundYValue));
            }
            else if (MouseButtons.Right == e.Button)
            {
                // The search must run before TABULATE so that there are results to tabulate.
                string theStr = String.Format("PBMSEARCH ,X");
                cp.PerformCmd(theStr);
                theStr = String.Format("TABULATE RESULTS ,, X");
                cp.PerformCmd(theStr);
            }

        }
        
        /// <summary>
        /// This method draws the required plot objects
        /// </summary>
        private void DrawData()
        {
            // Call the appropriate routine depending on the data we have

            if (this.objectToDraw is OBJ_CHROMATOGRAM)
            {
                // The cast follows an is test, so it never yields null here.
                this.DrawChromatogramObject(this.objectToDraw as OBJ_CHROMATOGRAM);
            }
            else if (this.objectToDraw is OBJ_MS)
            {
                this.DrawMassSpectrumObject(this.objectToDraw as OBJ_MS);
            }
        }

        /// <summary>
        /// Puts the points of every spectrum in pMassSpectra into one plot-data object made before
        /// the loop. The axis limits are overwritten on each pass, so the last spectrum's ranges
        /// win: spectra spanning 50–300 and 40–500 are both plotted, but the X axis ends up at
        /// 40–500.
        /// </summary>
        private void DrawMassSpectrumObject(OBJ_MS objMassSpectrum)
        {
            int nTotalProcessedSpectra;
            int i;
            int j;
            MassSpectrum pMS;
            long lpntsPerSpectrumNumber;
            double xVal, yVal, minVal, maxVal;

            nTotalProcessedSpectra = objMassSpectrum.pMassSpectra.Count;

            Pane thePane = this.m_PlotInstrumentData.Panes[0, 0];

            thePane.Title.Text = "mass spectrum";
            DORMEREX.CoreDA.MassSpectrumPlotData msPlotData = new DORMEREX.CoreDA.MassSpectrumPlotData();
            for (i = 0; i < nTotalProcessedSpectra; i++)
            {
                pMS = objMassSpectrum.pMassSpectra[i] as MassSpectrum;

                DORMEREX.CoreDA.MassSpectrumPlotData thisMSPlotData = new DORMEREX.CoreDA.MassSpectrumPlotData();
                DORMEREX.CoreDA.MassSpectrumPlotPeakData thisMSpeakPlotData = new DORMEREX.CoreDA.MassSpectrumPlotPeakData();

                // GetSize gives the point count, and the inner loop reads each point's X and Y by
                // index.
                lpntsPerSpectrumNumber = pMS.GetSize();

                for (j = 0; j < lpntsPerSpectrumNumber; j++)
                {
                    
                    pMS.GetXData(j, out xVal);
                                     
                    pMS.GetYData(j, out yVal);

                    msPlotData.AddPoint(xVal, yVal);
                }
                
                pMS.GetAbscissaRange(out minVal, out maxVal);
                thePane.AxisX.MinValue = minVal;
                thePane.AxisX.MaxValue = maxVal;

                pMS.GetOrdinateRange(out minVal, out maxVal);
                thePane.AxisY.MinValue = minVal;
                thePane.AxisY.MaxValue = maxVal;

                // The same accumulated object is assigned on every pass; Invalidate requests a
                // repaint showing the points added so far.
                thePane.PlotData = msPlotData;
                thePane.Invalidate();
            }
        }

        /// <summary>
        /// Uses the same accumulation as the mass spectrum routine, but the X axis comes from the
        /// chromatogram's time range.
        /// </summary>
        private void DrawChromatogramObject(OBJ_CHROMATOGRAM objChromatogram)
        {
            int nTotalProcessedSpectra;
            int i;
            int j;
            Chromatogram pChrom;
            long lpntsPerSpectrumNumber;
            double xVal, yVal, minVal, maxVal;

            nTotalProcessedSpectra = objChromatogram.pChromatograms.Count;

            Pane thePane = this.m_PlotInstrumentData.Panes[0, 0];

            thePane.Title.Text = "chromatogram";

            DORMEREX.CoreDA.ChromatogramPlotData chrmPlotData = new DORMEREX.CoreDA.ChromatogramPlotData();

            for (i = 0; i < nTotalProcessedSpectra; i++)
            {
                pChrom = objChromatogram.pChromatograms[i] as Chromatogram;

                lpntsPerSpectrumNumber = pChrom.GetSize();

                for (j = 0; j < lpntsPerSpectrumNumber; j++)
                {
                    pChrom.GetXData(j, out xVal);
                 
                    pChrom.GetYData(j, out yVal);

                    chrmPlotData.AddPoint(xVal, yVal);
                }

                // For chromatograms the X axis is the time range, so the last chromatogram in the
                // list sets it.
                pChrom.GetTimeRange(out minVal, out maxVal);
                thePane.AxisX.MinValue = minVal;
                thePane.AxisX.MaxValue = maxVal;
                
                pChrom.GetOrdinateRange(out minVal, out maxVal);
                thePane.AxisY.MinValue = minVal;
                thePane.AxisY.MaxValue = maxVal;

                thePane.PlotData = chrmPlotData;
                thePane.Invalidate();
            }
        }

        /// <summary>
        /// This is the delegate that calls UpdateBounds from another thread.
        /// It sets up a stuffs the arguments onto the stack.
        /// </summary>
        /// <param name="rectBounds">The dimensions to use in the update</param>
        private delegate void UpdateInstrumentDataPlotBoundsDelegate(Rectangle rectBounds);

        /// <summary>
        /// This is the delegate that calls UpdatePlot from another thread.
        /// It sets up a stuffs the arguments onto the stack.
        /// </summary>
        private delegate void UpdateInstrumentDataPlotDelegate();

        /// <summary>
        /// This method updates the plot and ensures we invoke from the
        /// correct thread (the forms thread).
        /// </summary>
        internal void UpdatePlot()
        {
            // Invoke is synchronous and calls this method again on the form's thread, where the
            // else branch runs.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateInstrumentDataPlotDelegate(this.UpdatePlot));
            }
            else
            {
                // Passing true also invalidates child controls, so the plot repaints too; Update
                // paints immediately instead of waiting for the message loop.
                this.Invalidate(null, true);
                this.Update();
            }
        }

        /// <summary>
        /// This method updates the bounds and ensures we invoke from the
        /// correct thread (the forms thread).
        /// </summary>
        /// <param name="rectBounds"></param>
        internal void UpdateBounds(Rectangle rectBounds)
        {
            if (this.InvokeRequired)
            {
                // The rectangle is boxed into the argument array because Invoke takes its
                // parameters as objects.
                this.Invoke(new UpdateInstrumentDataPlotBoundsDelegate(this.UpdateBounds),
                    new object[]{rectBounds});
            }
            else
            {
                //We need to update the bounds
                this.Bounds = rectBounds;
            }
        }        

        /// <summary>
        /// Closing on the form's thread raises FormClosed, which detaches the double-click handler.
        /// </summary>
        internal void Kill()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateInstrumentDataPlotDelegate(this.Kill));
            }
            else
            {
                this.Close();
            }
        }

        internal void vw_getlrect(Rectangle rect, out DORMEREX.CoreDA.I64RECT lrect, out int objn)
        {
            lrect = new DORMEREX.CoreDA.I64RECT();

            objn = 0;
        }

        internal void Clip(string strMetaFileName, bool bUseOldFormat)
        {

        }

        internal void Print(int x, int y, int length, int height)
        {

        }

        internal void GetDataExtents(int objNum, string plotAnnotation, out long x, out long y)
        {
            x = 0;
            y = 0;
        }

        /// <summary>
        /// Removes the handler chosen in Load by the same type test, so the plot control no longer
        /// calls into a closed form.
        /// </summary>
        private void FormInstrumentDataPlot_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (objectToDraw is OBJ_MS)
            {
                this.m_PlotInstrumentData.MouseDoubleClick -= PlotControl_MassSpectrum_OnMouseDoubleClick;
            }
            else if (objectToDraw is OBJ_CHROMATOGRAM)
            {
                this.m_PlotInstrumentData.MouseDoubleClick -= PlotControl_Chromatogram_OnMouseDoubleClick;
            }
        }
    }  //  partial class FormInstrumentDataPlot
}
