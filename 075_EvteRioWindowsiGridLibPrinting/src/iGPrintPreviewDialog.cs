/*
 * Shows a PrintDocument in an iGPrintPreviewControl, with a toolbar for printing, page setup,
 * zoom, multi-page layouts and page navigation. The document is attached to the preview late: a
 * paint with no document starts a one-shot timer, and that timer attaches the document and hooks
 * PrintPage and EndPrint, so rendering the preview counts the pages. When rendering ends, the "of
 * N" label is filled in and the view moves to page 1. The zoom state lives only in the check marks
 * of the zoom menu items, whose order (Auto, then 500% down to 25%) serves as the zoom scale. Page
 * setup clears the document, so the next paint attaches it again and the pages are counted afresh.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;

namespace EvteRio.Windows.iGridLib.Printing
{
    internal partial class iGPrintPreviewDialog : Form
    {
        /// <summary>
        /// One reusable timer that shows the print dialog after the toolbar click has returned. It
        /// is stopped on its own tick and disposed when the form closes.
        /// </summary>
        private System.Windows.Forms.Timer fTimerShowPrintDialog = new System.Windows.Forms.Timer();
        private PrintDocument fDocument;
        private CalcPageCountDelegate fCalcPageCount;
        /// <summary>
        /// Number of pages counted during the last preview render and fixed at EndPrint. It is the
        /// upper bound for page navigation and the total shown in the "of N" label.
        /// </summary>
        private int fPrintedPageCount;
        private iGUIStrings fUIStrings;

        public iGPrintPreviewDialog(PrintDocument document, CalcPageCountDelegate calcPageCount,
            iGPrintPreviewSettings printPreviewSettings, iGUIStrings uiStrings)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            if (calcPageCount == null)
                throw new ArgumentNullException("calcPageCount");
            if (printPreviewSettings == null)
                throw new ArgumentNullException("printPreviewSettings");

            fDocument = document;
            fCalcPageCount = calcPageCount;
            fUIStrings = uiStrings;

            // A 1 ms interval makes the tick fire on a later pass of the message loop, after the
            // click handler has finished.
            fTimerShowPrintDialog.Interval = 1;
            fTimerShowPrintDialog.Tick += new EventHandler(fTimerShowPrintDialog_Tick);

            // Must run before any designer field is used below, because those fields are null
            // until it creates them.
            InitializeComponent();
            this.Icon = new Icon(this.GetType(), "Resources.PrintPreviewIcon.ico");

            this.WindowState = printPreviewSettings.WindowState;

            // Only the matching item is checked, since the designer leaves every item unchecked.
            // For any other value nothing is checked, AdjustZoomBySelectedMenuItem changes
            // nothing, and AutoZoom keeps the designer value of false.
            switch (printPreviewSettings.Zoom)
            {
                case iGPrintPreviewZoom.Auto:
                    fToolStripMenuItemZoomAuto.Checked = true;
                    break;
                case iGPrintPreviewZoom.Percent500:
                    fToolStripMenuItemZoom500.Checked = true;
                    break;
                case iGPrintPreviewZoom.Percent200:
                    fToolStripMenuItemZoom200.Checked = true;
                    break;
                case iGPrintPreviewZoom.Percent150:
                    fToolStripMenuItemZoom150.Checked = true;
                    break;
                case iGPrintPreviewZoom.Percent100:
                    fToolStripMenuItemZoom100.Checked = true;
                    break;
                case iGPrintPreviewZoom.Percent75:
                    fToolStripMenuItemZoom75.Checked = true;
                    break;
                case iGPrintPreviewZoom.Percent50:
                    fToolStripMenuItemZoom50.Checked = true;
                    break;
                case iGPrintPreviewZoom.Percent25:
                    fToolStripMenuItemZoom25.Checked = true;
                    break;
            }

            AdjustZoomBySelectedMenuItem();
            AdjustZoomInOutButtons();

            iGUIStringsPrintPreview uiStringsPrintPreview = fUIStrings.PrintPreview;

            this.Text = uiStringsPrintPreview.Caption;
            fToolStripButtonPrint.ToolTipText = uiStringsPrintPreview.PrintButtonTip;
            fToolStripButtonPrintDialog.ToolTipText = uiStringsPrintPreview.PrintDialogButtonTip;
            fToolStripButtonPageSetup.ToolTipText = uiStringsPrintPreview.PageSetupButtonTip;
            fToolStripButtonZoomIn.ToolTipText = uiStringsPrintPreview.ZoomInButtonTip;
            fToolStripButtonZoomOut.ToolTipText = uiStringsPrintPreview.ZoomOutButtonTip;
            fToolStripDropDownButtonZoom.ToolTipText = uiStringsPrintPreview.ZoomDropDownButtonTip;
            fToolStripMenuItemZoomAuto.Text = uiStringsPrintPreview.ZoomAutoMenuItemText;
            fToolStripButtonViewPages1.ToolTipText = uiStringsPrintPreview.ViewPages1ButtonTip;
            fToolStripButtonViewPages2.ToolTipText = uiStringsPrintPreview.ViewPages2ButtonTip;
            fToolStripButtonViewPages3.ToolTipText = uiStringsPrintPreview.ViewPages3ButtonTip;
            fToolStripButtonViewPages4.ToolTipText = uiStringsPrintPreview.ViewPages4ButtonTip;
            fToolStripButtonViewPages6.ToolTipText = uiStringsPrintPreview.ViewPages6ButtonTip;
            fToolStripButtonPageFirst.ToolTipText = uiStringsPrintPreview.FirstPageButtonTip;
            fToolStripButtonPagePrevious.ToolTipText = uiStringsPrintPreview.PreviousPageButtonTip;
            fToolStripButtonPageNext.ToolTipText = uiStringsPrintPreview.NextPageButtonTip;
            fToolStripButtonPageLast.ToolTipText = uiStringsPrintPreview.LastPageButtonTip;
            fToolStripLabelPage.Text = uiStringsPrintPreview.PageLabelText;
            fToolStripTextBoxCurrentPage.ToolTipText = uiStringsPrintPreview.CurrentPageTextBoxTip;
            fToolStripLabelOfPages.Text = uiStringsPrintPreview.OfPagesLabelText;

            // Swaps in the nested renderer, which draws square edges and no border.
            fToolStrip.Renderer = new ToolStripRenderer();

            this.FormClosed += new FormClosedEventHandler(iGPrintPreviewDialog_FormClosed);
        }

        private void iGPrintPreviewDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            fTimerShowPrintDialog.Dispose();
        }

        /// <summary>
        /// Runs on the deferred timer. The null check keeps a second queued timer from attaching
        /// the PrintPage/EndPrint handlers twice when several paints happened before the first
        /// tick; every timer is disposed on its one tick.
        /// </summary>
        private void myTimer_Tick(object sender, EventArgs e)
        {
            if (fPrintPreviewControl.Document == null)
            {
                // Reset before rendering, because PrintPage adds one for each page the preview
                // control generates.
                fPrintedPageCount = 0;
                fDocument.PrintPage += new PrintPageEventHandler(fDocument_PrintPage);
                fDocument.EndPrint += new PrintEventHandler(fDocument_EndPrint);
                // Assigning the document and invalidating the preview makes the control generate
                // its pages, which raises PrintPage once per page and then EndPrint.
                fPrintPreviewControl.Document = fDocument;
                fPrintPreviewControl.InvalidatePreview();
            }
            (sender as System.Windows.Forms.Timer).Dispose();
        }

        private void fPrintPreviewControl_Paint(object sender, PaintEventArgs e)
        {
            // A paint with no document happens at first show and after page setup clears the
            // document. Each such paint queues its own timer, and myTimer_Tick acts only on the
            // first one to fire.
            if (fPrintPreviewControl.Document == null)
            {
                System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
                myTimer.Interval = 1;
                myTimer.Tick += new EventHandler(myTimer_Tick);
                myTimer.Start();
            }
        }

        private void fDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            fPrintedPageCount++;
        }

        private void fDocument_EndPrint(object sender, PrintEventArgs e)
        {
            // Example: a label text of "of" and 5 counted pages gives "of 5".
            fToolStripLabelOfPages.Text = fUIStrings.PrintPreview.OfPagesLabelText + " " + fPrintedPageCount.ToString();
            NavigateToPage(1);

            // The handlers are removed so that printing to a printer later does not change the
            // count or reset navigation. myTimer_Tick attaches them again after page setup.
            fDocument.EndPrint -= new PrintEventHandler(fDocument_EndPrint);
            fDocument.PrintPage -= new PrintPageEventHandler(fDocument_PrintPage);
        }

        private void fToolStripTextBoxCurrentPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the typed page. Empty text goes to page 1, and other values are
            // clamped to 1..fPrintedPageCount; with 5 pages, typing 9 goes to page 5.
            if (e.KeyChar == (char)13)
            {
                int newPage;

                if (string.IsNullOrEmpty(fToolStripTextBoxCurrentPage.Text))
                {
                    newPage = 1;
                }
                else
                {
                    newPage = CurrentPageNo();
                    if (newPage < 1)
                        newPage = 1;
                    else if (newPage > fPrintedPageCount)
                        newPage = fPrintedPageCount;
                }

                NavigateToPage(newPage);
            }
            else
            {
                // Any other key passes only if it is a digit or Backspace. Setting Handled drops
                // the character.
                e.Handled = !Char.IsDigit(e.KeyChar) && (e.KeyChar != (char)Keys.Back);
            }
        }

        /// <summary>
        /// First and Previous are disabled on page 1, and Next and Last on the last counted page.
        /// With a single page, all four are disabled.
        /// </summary>
        private void AdjustPageNavigationButtons()
        {
            int currentPageNo = CurrentPageNo();

            fToolStripButtonPageFirst.Enabled =
            fToolStripButtonPagePrevious.Enabled =
            (currentPageNo != 1);

            fToolStripButtonPageLast.Enabled =
            fToolStripButtonPageNext.Enabled =
            (currentPageNo != fPrintedPageCount);
        }

        /// <summary>
        /// Nothing is clamped here, so the Previous and Next handlers depend on these buttons being
        /// disabled at either end. StartPage is zero-based, so page 3 becomes 2.
        /// </summary>
        private void NavigateToPage(int pageToGo)
        {
            fToolStripTextBoxCurrentPage.Text = pageToGo.ToString();
            AdjustPageNavigationButtons();
            fPrintPreviewControl.StartPage = pageToGo - 1;
        }

        private int CurrentPageNo()
        {
            int pageNo;
            // Text that does not parse, including a number too large for an int, counts as page 1.
            return Int32.TryParse(fToolStripTextBoxCurrentPage.Text, out pageNo) ? pageNo : 1;
        }

        /// <summary>
        /// Shared by all eight menu items. Unchecking the others first leaves exactly one item
        /// checked.
        /// </summary>
        private void fToolStripMenuItemZoom_Click(object sender, EventArgs e)
        {
            UncheckAllZoomMenuItems();
            (sender as ToolStripMenuItem).Checked = true;
            AdjustZoomBySelectedMenuItem();
            AdjustZoomInOutButtons();
        }

        /// <summary>
        /// Auto jumps to 100%. Otherwise the check moves one item down the menu to the next smaller
        /// percentage; for example, 150% at index 3 becomes 100% at index 4. At 25%, the last item,
        /// nothing changes.
        /// </summary>
        private void ZoomOut()
        {
            if (fToolStripMenuItemZoomAuto.Checked)
            {
                UncheckAllZoomMenuItems();
                fToolStripMenuItemZoom100.Checked = true;
            }
            else
            {
                int checkedZoomItemIndex = GetCheckedZoomMenuItemIndex();
                // With nothing checked, 100% is simply checked, because there is no other check to
                // clear.
                if (checkedZoomItemIndex < 0)
                    fToolStripMenuItemZoom100.Checked = true;
                else if (checkedZoomItemIndex < (fContextMenuStripZoom.Items.Count - 1))
                {
                    UncheckAllZoomMenuItems();
                    ((ToolStripMenuItem)fContextMenuStripZoom.Items[checkedZoomItemIndex + 1]).Checked = true;
                }
            }

            AdjustZoomBySelectedMenuItem();
            AdjustZoomInOutButtons();
        }

        /// <summary>
        /// The mirror of ZoomOut: the check moves one item up the menu. It stops at index 1 (500%),
        /// so it never reaches Auto at index 0.
        /// </summary>
        private void ZoomIn()
        {
            if (fToolStripMenuItemZoomAuto.Checked)
            {
                UncheckAllZoomMenuItems();
                fToolStripMenuItemZoom100.Checked = true;
            }
            else
            {
                int checkedZoomItemIndex = GetCheckedZoomMenuItemIndex();
                if (checkedZoomItemIndex < 0)
                    fToolStripMenuItemZoom100.Checked = true;
                else if (checkedZoomItemIndex > 1)
                {
                    UncheckAllZoomMenuItems();
                    ((ToolStripMenuItem)fContextMenuStripZoom.Items[checkedZoomItemIndex - 1]).Checked = true;
                }
            }

            AdjustZoomBySelectedMenuItem();
            AdjustZoomInOutButtons();
        }

        /// <summary>
        /// Index 0 is Auto, 1 is 500%, and so on down to 7 for 25%. Returns -1 when nothing is
        /// checked.
        /// </summary>
        private int GetCheckedZoomMenuItemIndex()
        {
            for (int i = 0; i < fContextMenuStripZoom.Items.Count; ++i)
            {
                if (((ToolStripMenuItem)fContextMenuStripZoom.Items[i]).Checked)
                    return i;
            }
            return -1;
        }

        private void UncheckAllZoomMenuItems()
        {
            // The cast in the foreach requires the zoom menu to hold only ToolStripMenuItem
            // entries.
            foreach (ToolStripMenuItem item in fContextMenuStripZoom.Items)
            {
                item.Checked = false;
            }
        }

        private void AdjustZoomBySelectedMenuItem()
        {
            // A Zoom of 1 is 100%, so 0.75 is 75%. If no item is checked, the control's zoom is
            // left as it was.
            if (fToolStripMenuItemZoomAuto.Checked)
                fPrintPreviewControl.AutoZoom = true;
            else if (fToolStripMenuItemZoom500.Checked)
                fPrintPreviewControl.Zoom = 5;
            else if (fToolStripMenuItemZoom200.Checked)
                fPrintPreviewControl.Zoom = 2;
            else if (fToolStripMenuItemZoom150.Checked)
                fPrintPreviewControl.Zoom = 1.5;
            else if (fToolStripMenuItemZoom100.Checked)
                fPrintPreviewControl.Zoom = 1;
            else if (fToolStripMenuItemZoom75.Checked)
                fPrintPreviewControl.Zoom = 0.75;
            else if (fToolStripMenuItemZoom50.Checked)
                fPrintPreviewControl.Zoom = 0.5;
            else if (fToolStripMenuItemZoom25.Checked)
                fPrintPreviewControl.Zoom = 0.25;
        }

        private void AdjustZoomInOutButtons()
        {
            // Zoom in is disabled at 500% and zoom out at 25%. With Auto (index 0) or no check
            // (-1), both stay enabled.
            int currentCheckedIndex = GetCheckedZoomMenuItemIndex();
            fToolStripButtonZoomIn.Enabled = currentCheckedIndex != 1;
            fToolStripButtonZoomOut.Enabled = currentCheckedIndex != (fContextMenuStripZoom.Items.Count - 1);
        }

        /// <summary>
        /// Sends the control's zoom events through the same stepping logic as the toolbar buttons,
        /// so menu checks and button states stay in step.
        /// </summary>
        private void fPrintPreviewControl_ZoomIn(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void fPrintPreviewControl_ZoomOut(object sender, EventArgs e)
        {
            ZoomOut();
        }

        /// <summary>
        /// Keeps the five layout buttons mutually exclusive and sets the page grid: 2 pages is 1x2,
        /// 4 is 2x2 and 6 is 2x3. Any other count clears every check and leaves the grid as it was.
        /// </summary>
        private void ViewPages(int pageCount)
        {
            fToolStripButtonViewPages1.Checked = pageCount == 1;
            fToolStripButtonViewPages2.Checked = pageCount == 2;
            fToolStripButtonViewPages3.Checked = pageCount == 3;
            fToolStripButtonViewPages4.Checked = pageCount == 4;
            fToolStripButtonViewPages6.Checked = pageCount == 6;
            switch (pageCount)
            {
                case 1:
                    fPrintPreviewControl.Rows = 1;
                    fPrintPreviewControl.Columns = 1;
                    break;
                case 2:
                    fPrintPreviewControl.Rows = 1;
                    fPrintPreviewControl.Columns = 2;
                    break;
                case 3:
                    fPrintPreviewControl.Rows = 1;
                    fPrintPreviewControl.Columns = 3;
                    break;
                case 4:
                    fPrintPreviewControl.Rows = 2;
                    fPrintPreviewControl.Columns = 2;
                    break;
                case 6:
                    fPrintPreviewControl.Rows = 2;
                    fPrintPreviewControl.Columns = 3;
                    break;
            }
        }

        private void fToolStripButtonPrint_Click(object sender, EventArgs e)
        {
            // The Print button always prints every page. The range chosen in the print dialog is
            // saved first and restored in finally, even if Print throws.
            PrintRange pr = fDocument.PrinterSettings.PrintRange;
            fDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
            try
            {
                fDocument.Print();
            }
            finally
            {
                fDocument.PrinterSettings.PrintRange = pr;
            }
        }

        private void fToolStripButtonPrintDialog_Click(object sender, EventArgs e)
        {
            // Timer handles WinForms issue where the top-level window (the printpreview window) doesn’t redraw unless move the dialog around
            fTimerShowPrintDialog.Start();
        }

        private void fTimerShowPrintDialog_Tick(object sender, EventArgs e)
        {
            fTimerShowPrintDialog.Stop();

            // The dialog edits the document's own printer settings. With AllowSomePages, the user
            // can choose a page range, and Print uses that range.
            PrintDialog pd = new PrintDialog();
            pd.Document = fDocument;
            pd.UseEXDialog = true;
            pd.AllowSomePages = true;

            if (pd.ShowDialog() == DialogResult.OK)
                fDocument.Print();
        }

        private void fToolStripButtonPageSetup_Click(object sender, EventArgs e)
        {
            DialogResult pageSetup;
            // Page setup reopens as long as the user accepts margins outside the printable area
            // and then answers No to the warning. Yes keeps those margins, while Cancel leaves
            // without re-paginating even though setup returned OK.
            while (true)
            {
                pageSetup = iGPrintManager.PageSetup(fDocument);
                if ((pageSetup != DialogResult.OK) ||
                    iGPrintManager.GetIsDocInPrintableArea(fDocument))
                {
                    break;
                }
                else
                {
                    DialogResult res = MessageBox.Show(this,
                        fUIStrings.Warnings.PageMarginsOutOfPrintableArea,
                        fUIStrings.Warnings.Caption,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Warning);
                    if (res == DialogResult.Yes)
                        break;
                    else if (res == DialogResult.Cancel)
                        return;
                }
            }

            if (pageSetup == DialogResult.OK)
            {
                // Clearing the document makes the next paint attach it again. That recounts the
                // pages, refills the "of N" label and returns to page 1.
                fPrintPreviewControl.Document = null;
                // The page count from the delegate sets the document's print ranges, while
                // navigation uses the count made during rendering.
                int newPageCount = fCalcPageCount();
                iGPrintManager.SetupPrintRanges(fDocument, newPageCount);
                fPrintPreviewControl.Invalidate();
            }
        }

        private void fToolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        private void fToolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void fToolStripButtonViewPages1_Click(object sender, EventArgs e)
        {
            ViewPages(1);
        }

        private void fToolStripButtonViewPages2_Click(object sender, EventArgs e)
        {
            ViewPages(2);
        }

        private void fToolStripButtonViewPages3_Click(object sender, EventArgs e)
        {
            ViewPages(3);
        }

        private void fToolStripButtonViewPages4_Click(object sender, EventArgs e)
        {
            ViewPages(4);
        }

        private void fToolStripButtonViewPages6_Click(object sender, EventArgs e)
        {
            ViewPages(6);
        }

        private void fToolStripButtonPageFirst_Click(object sender, EventArgs e)
        {
            NavigateToPage(1);
        }

        private void fToolStripButtonPagePrevious_Click(object sender, EventArgs e)
        {
            // Stays at 1 or above only because Previous is disabled on page 1.
            NavigateToPage(CurrentPageNo() - 1);
        }

        private void fToolStripButtonPageNext_Click(object sender, EventArgs e)
        {
            NavigateToPage(CurrentPageNo() + 1);
        }

        private void fToolStripButtonPageLast_Click(object sender, EventArgs e)
        {
            // The last page is the number of pages counted in the last render.
            NavigateToPage(fPrintedPageCount);
        }

        /// <summary>
        /// A professional renderer with square corners that draws no toolbar border.
        /// </summary>
        private class ToolStripRenderer : ToolStripProfessionalRenderer
        {
            public ToolStripRenderer()
                : base()
            {
                this.RoundedEdges = false;
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                // no border is drawn
                return;
            }
        }
    }
}
