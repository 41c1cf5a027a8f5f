namespace EvteRio.Windows.iGridLib.Printing
{
    internal partial class iGPrintPreviewDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iGPrintPreviewDialog));
            this.fImageList = new System.Windows.Forms.ImageList(this.components);
            this.fToolStrip = new System.Windows.Forms.ToolStrip();
            this.fToolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.fToolStripButtonPrintDialog = new System.Windows.Forms.ToolStripButton();
            this.fToolStripButtonPageSetup = new System.Windows.Forms.ToolStripButton();
            this.fToolStripSeparatorZoom = new System.Windows.Forms.ToolStripSeparator();
            this.fToolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.fToolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.fToolStripDropDownButtonZoom = new System.Windows.Forms.ToolStripDropDownButton();
            this.fContextMenuStripZoom = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fToolStripMenuItemZoomAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.fToolStripMenuItemZoom500 = new System.Windows.Forms.ToolStripMenuItem();
            this.fToolStripMenuItemZoom200 = new System.Windows.Forms.ToolStripMenuItem();
            this.fToolStripMenuItemZoom150 = new System.Windows.Forms.ToolStripMenuItem();
            this.fToolStripMenuItemZoom100 = new System.Windows.Forms.ToolStripMenuItem();
            this.fToolStripMenuItemZoom75 = new System.Windows.Forms.ToolStripMenuItem();
            this.fToolStripMenuItemZoom50 = new System.Windows.Forms.ToolStripMenuItem();
            this.fToolStripMenuItemZoom25 = new System.Windows.Forms.ToolStripMenuItem();
            this.fToolStripSeparatorViewPages = new System.Windows.Forms.ToolStripSeparator();
            this.fToolStripButtonViewPages1 = new System.Windows.Forms.ToolStripButton();
            this.fToolStripButtonViewPages2 = new System.Windows.Forms.ToolStripButton();
            this.fToolStripButtonViewPages3 = new System.Windows.Forms.ToolStripButton();
            this.fToolStripButtonViewPages4 = new System.Windows.Forms.ToolStripButton();
            this.fToolStripButtonViewPages6 = new System.Windows.Forms.ToolStripButton();
            this.fToolStripSeparatorNavigation = new System.Windows.Forms.ToolStripSeparator();
            this.fToolStripButtonPageFirst = new System.Windows.Forms.ToolStripButton();
            this.fToolStripButtonPagePrevious = new System.Windows.Forms.ToolStripButton();
            this.fToolStripLabelPage = new System.Windows.Forms.ToolStripLabel();
            this.fToolStripTextBoxCurrentPage = new System.Windows.Forms.ToolStripTextBox();
            this.fToolStripLabelOfPages = new System.Windows.Forms.ToolStripLabel();
            this.fToolStripButtonPageNext = new System.Windows.Forms.ToolStripButton();
            this.fToolStripButtonPageLast = new System.Windows.Forms.ToolStripButton();
            this.fPrintPreviewControl = new EvteRio.Windows.iGridLib.Printing.iGPrintPreviewControl();
            this.fToolStrip.SuspendLayout();
            this.fContextMenuStripZoom.SuspendLayout();
            this.SuspendLayout();
            // 
            // fImageList
            // 
            this.fImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("fImageList.ImageStream")));
            this.fImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.fImageList.Images.SetKeyName(0, "Print");
            this.fImageList.Images.SetKeyName(1, "PrintDialog");
            this.fImageList.Images.SetKeyName(2, "PageSetup");
            this.fImageList.Images.SetKeyName(3, "ZoomOut");
            this.fImageList.Images.SetKeyName(4, "ZoomIn");
            this.fImageList.Images.SetKeyName(5, "Zoom");
            this.fImageList.Images.SetKeyName(6, "ViewPages1");
            this.fImageList.Images.SetKeyName(7, "ViewPages2");
            this.fImageList.Images.SetKeyName(8, "ViewPages3");
            this.fImageList.Images.SetKeyName(9, "ViewPages4");
            this.fImageList.Images.SetKeyName(10, "ViewPages6");
            // 
            // fToolStrip
            // 
            this.fToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.fToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fToolStripButtonPrint,
            this.fToolStripButtonPrintDialog,
            this.fToolStripButtonPageSetup,
            this.fToolStripSeparatorZoom,
            this.fToolStripButtonZoomIn,
            this.fToolStripButtonZoomOut,
            this.fToolStripDropDownButtonZoom,
            this.fToolStripSeparatorViewPages,
            this.fToolStripButtonViewPages1,
            this.fToolStripButtonViewPages2,
            this.fToolStripButtonViewPages3,
            this.fToolStripButtonViewPages4,
            this.fToolStripButtonViewPages6,
            this.fToolStripSeparatorNavigation,
            this.fToolStripButtonPageFirst,
            this.fToolStripButtonPagePrevious,
            this.fToolStripLabelPage,
            this.fToolStripTextBoxCurrentPage,
            this.fToolStripLabelOfPages,
            this.fToolStripButtonPageNext,
            this.fToolStripButtonPageLast});
            this.fToolStrip.Location = new System.Drawing.Point(0, 0);
            this.fToolStrip.Name = "fToolStrip";
            this.fToolStrip.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.fToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.fToolStrip.Size = new System.Drawing.Size(592, 25);
            this.fToolStrip.TabIndex = 1;
            this.fToolStrip.Text = "toolStrip1";
            // 
            // fToolStripButtonPrint
            // 
            this.fToolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonPrint.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonPrint.Image")));
            this.fToolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonPrint.Name = "fToolStripButtonPrint";
            this.fToolStripButtonPrint.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonPrint.Text = "toolStripButton1";
            this.fToolStripButtonPrint.ToolTipText = "Print";
            this.fToolStripButtonPrint.Click += new System.EventHandler(this.fToolStripButtonPrint_Click);
            // 
            // fToolStripButtonPrintDialog
            // 
            this.fToolStripButtonPrintDialog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonPrintDialog.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonPrintDialog.Image")));
            this.fToolStripButtonPrintDialog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonPrintDialog.Name = "fToolStripButtonPrintDialog";
            this.fToolStripButtonPrintDialog.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonPrintDialog.Text = "fToolStripButtonPrintDialog";
            this.fToolStripButtonPrintDialog.ToolTipText = "Print...";
            this.fToolStripButtonPrintDialog.Click += new System.EventHandler(this.fToolStripButtonPrintDialog_Click);
            // 
            // fToolStripButtonPageSetup
            // 
            this.fToolStripButtonPageSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonPageSetup.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonPageSetup.Image")));
            this.fToolStripButtonPageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonPageSetup.Name = "fToolStripButtonPageSetup";
            this.fToolStripButtonPageSetup.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonPageSetup.Text = "fToolStripButtonPageSetup";
            this.fToolStripButtonPageSetup.ToolTipText = "Page setup...";
            this.fToolStripButtonPageSetup.Click += new System.EventHandler(this.fToolStripButtonPageSetup_Click);
            // 
            // fToolStripSeparatorZoom
            // 
            this.fToolStripSeparatorZoom.Name = "fToolStripSeparatorZoom";
            this.fToolStripSeparatorZoom.Size = new System.Drawing.Size(6, 23);
            // 
            // fToolStripButtonZoomIn
            // 
            this.fToolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonZoomIn.Image")));
            this.fToolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonZoomIn.Name = "fToolStripButtonZoomIn";
            this.fToolStripButtonZoomIn.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonZoomIn.Text = "Zoom in";
            this.fToolStripButtonZoomIn.Click += new System.EventHandler(this.fToolStripButtonZoomIn_Click);
            // 
            // fToolStripButtonZoomOut
            // 
            this.fToolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonZoomOut.Image")));
            this.fToolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonZoomOut.Name = "fToolStripButtonZoomOut";
            this.fToolStripButtonZoomOut.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonZoomOut.Text = "Zoom out";
            this.fToolStripButtonZoomOut.Click += new System.EventHandler(this.fToolStripButtonZoomOut_Click);
            // 
            // fToolStripDropDownButtonZoom
            // 
            this.fToolStripDropDownButtonZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripDropDownButtonZoom.DropDown = this.fContextMenuStripZoom;
            this.fToolStripDropDownButtonZoom.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripDropDownButtonZoom.Image")));
            this.fToolStripDropDownButtonZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripDropDownButtonZoom.Name = "fToolStripDropDownButtonZoom";
            this.fToolStripDropDownButtonZoom.Size = new System.Drawing.Size(29, 22);
            this.fToolStripDropDownButtonZoom.Text = "fToolStripDropDownButtonZoom";
            this.fToolStripDropDownButtonZoom.ToolTipText = "Zoom";
            // 
            // fContextMenuStripZoom
            // 
            this.fContextMenuStripZoom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fToolStripMenuItemZoomAuto,
            this.fToolStripMenuItemZoom500,
            this.fToolStripMenuItemZoom200,
            this.fToolStripMenuItemZoom150,
            this.fToolStripMenuItemZoom100,
            this.fToolStripMenuItemZoom75,
            this.fToolStripMenuItemZoom50,
            this.fToolStripMenuItemZoom25});
            this.fContextMenuStripZoom.Name = "fContextMenuStripZoom";
            this.fContextMenuStripZoom.OwnerItem = this.fToolStripDropDownButtonZoom;
            this.fContextMenuStripZoom.Size = new System.Drawing.Size(103, 180);
            // 
            // fToolStripMenuItemZoomAuto
            // 
            this.fToolStripMenuItemZoomAuto.Name = "fToolStripMenuItemZoomAuto";
            this.fToolStripMenuItemZoomAuto.Size = new System.Drawing.Size(102, 22);
            this.fToolStripMenuItemZoomAuto.Text = "Auto";
            this.fToolStripMenuItemZoomAuto.Click += new System.EventHandler(this.fToolStripMenuItemZoom_Click);
            // 
            // fToolStripMenuItemZoom500
            // 
            this.fToolStripMenuItemZoom500.Name = "fToolStripMenuItemZoom500";
            this.fToolStripMenuItemZoom500.Size = new System.Drawing.Size(102, 22);
            this.fToolStripMenuItemZoom500.Text = "500%";
            this.fToolStripMenuItemZoom500.Click += new System.EventHandler(this.fToolStripMenuItemZoom_Click);
            // 
            // fToolStripMenuItemZoom200
            // 
            this.fToolStripMenuItemZoom200.Name = "fToolStripMenuItemZoom200";
            this.fToolStripMenuItemZoom200.Size = new System.Drawing.Size(102, 22);
            this.fToolStripMenuItemZoom200.Text = "200%";
            this.fToolStripMenuItemZoom200.Click += new System.EventHandler(this.fToolStripMenuItemZoom_Click);
            // 
            // fToolStripMenuItemZoom150
            // 
            this.fToolStripMenuItemZoom150.Name = "fToolStripMenuItemZoom150";
            this.fToolStripMenuItemZoom150.Size = new System.Drawing.Size(102, 22);
            this.fToolStripMenuItemZoom150.Text = "150%";
            this.fToolStripMenuItemZoom150.Click += new System.EventHandler(this.fToolStripMenuItemZoom_Click);
            // 
            // fToolStripMenuItemZoom100
            // 
            this.fToolStripMenuItemZoom100.Name = "fToolStripMenuItemZoom100";
            this.fToolStripMenuItemZoom100.Size = new System.Drawing.Size(102, 22);
            this.fToolStripMenuItemZoom100.Text = "100%";
            this.fToolStripMenuItemZoom100.Click += new System.EventHandler(this.fToolStripMenuItemZoom_Click);
            // 
            // fToolStripMenuItemZoom75
            // 
            this.fToolStripMenuItemZoom75.Name = "fToolStripMenuItemZoom75";
            this.fToolStripMenuItemZoom75.Size = new System.Drawing.Size(102, 22);
            this.fToolStripMenuItemZoom75.Text = "75%";
            this.fToolStripMenuItemZoom75.Click += new System.EventHandler(this.fToolStripMenuItemZoom_Click);
            // 
            // fToolStripMenuItemZoom50
            // 
            this.fToolStripMenuItemZoom50.Name = "fToolStripMenuItemZoom50";
            this.fToolStripMenuItemZoom50.Size = new System.Drawing.Size(102, 22);
            this.fToolStripMenuItemZoom50.Text = "50%";
            this.fToolStripMenuItemZoom50.Click += new System.EventHandler(this.fToolStripMenuItemZoom_Click);
            // 
            // fToolStripMenuItemZoom25
            // 
            this.fToolStripMenuItemZoom25.Name = "fToolStripMenuItemZoom25";
            this.fToolStripMenuItemZoom25.Size = new System.Drawing.Size(102, 22);
            this.fToolStripMenuItemZoom25.Text = "25%";
            this.fToolStripMenuItemZoom25.Click += new System.EventHandler(this.fToolStripMenuItemZoom_Click);
            // 
            // fToolStripSeparatorViewPages
            // 
            this.fToolStripSeparatorViewPages.Name = "fToolStripSeparatorViewPages";
            this.fToolStripSeparatorViewPages.Size = new System.Drawing.Size(6, 23);
            // 
            // fToolStripButtonViewPages1
            // 
            this.fToolStripButtonViewPages1.Checked = true;
            this.fToolStripButtonViewPages1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fToolStripButtonViewPages1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonViewPages1.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonViewPages1.Image")));
            this.fToolStripButtonViewPages1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonViewPages1.Name = "fToolStripButtonViewPages1";
            this.fToolStripButtonViewPages1.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonViewPages1.Text = "fToolStripButtonViewPages1";
            this.fToolStripButtonViewPages1.ToolTipText = "One page";
            this.fToolStripButtonViewPages1.Click += new System.EventHandler(this.fToolStripButtonViewPages1_Click);
            // 
            // fToolStripButtonViewPages2
            // 
            this.fToolStripButtonViewPages2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonViewPages2.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonViewPages2.Image")));
            this.fToolStripButtonViewPages2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonViewPages2.Name = "fToolStripButtonViewPages2";
            this.fToolStripButtonViewPages2.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonViewPages2.Text = "fToolStripButtonViewPages2";
            this.fToolStripButtonViewPages2.ToolTipText = "Two pages";
            this.fToolStripButtonViewPages2.Click += new System.EventHandler(this.fToolStripButtonViewPages2_Click);
            // 
            // fToolStripButtonViewPages3
            // 
            this.fToolStripButtonViewPages3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonViewPages3.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonViewPages3.Image")));
            this.fToolStripButtonViewPages3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonViewPages3.Name = "fToolStripButtonViewPages3";
            this.fToolStripButtonViewPages3.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonViewPages3.Text = "fToolStripButtonViewPages3";
            this.fToolStripButtonViewPages3.ToolTipText = "Three pages";
            this.fToolStripButtonViewPages3.Click += new System.EventHandler(this.fToolStripButtonViewPages3_Click);
            // 
            // fToolStripButtonViewPages4
            // 
            this.fToolStripButtonViewPages4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonViewPages4.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonViewPages4.Image")));
            this.fToolStripButtonViewPages4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonViewPages4.Name = "fToolStripButtonViewPages4";
            this.fToolStripButtonViewPages4.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonViewPages4.Text = "fToolStripButtonViewPages4";
            this.fToolStripButtonViewPages4.ToolTipText = "Four pages";
            this.fToolStripButtonViewPages4.Click += new System.EventHandler(this.fToolStripButtonViewPages4_Click);
            // 
            // fToolStripButtonViewPages6
            // 
            this.fToolStripButtonViewPages6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonViewPages6.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonViewPages6.Image")));
            this.fToolStripButtonViewPages6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonViewPages6.Name = "fToolStripButtonViewPages6";
            this.fToolStripButtonViewPages6.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonViewPages6.Text = "fToolStripButtonViewPages6";
            this.fToolStripButtonViewPages6.ToolTipText = "Six pages";
            this.fToolStripButtonViewPages6.Click += new System.EventHandler(this.fToolStripButtonViewPages6_Click);
            // 
            // fToolStripSeparatorNavigation
            // 
            this.fToolStripSeparatorNavigation.Name = "fToolStripSeparatorNavigation";
            this.fToolStripSeparatorNavigation.Size = new System.Drawing.Size(6, 23);
            // 
            // fToolStripButtonPageFirst
            // 
            this.fToolStripButtonPageFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonPageFirst.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonPageFirst.Image")));
            this.fToolStripButtonPageFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonPageFirst.Name = "fToolStripButtonPageFirst";
            this.fToolStripButtonPageFirst.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonPageFirst.Text = "toolStripButton1";
            this.fToolStripButtonPageFirst.ToolTipText = "First page";
            this.fToolStripButtonPageFirst.Click += new System.EventHandler(this.fToolStripButtonPageFirst_Click);
            // 
            // fToolStripButtonPagePrevious
            // 
            this.fToolStripButtonPagePrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonPagePrevious.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonPagePrevious.Image")));
            this.fToolStripButtonPagePrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonPagePrevious.Name = "fToolStripButtonPagePrevious";
            this.fToolStripButtonPagePrevious.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonPagePrevious.Text = "toolStripButton1";
            this.fToolStripButtonPagePrevious.ToolTipText = "Previous page";
            this.fToolStripButtonPagePrevious.Click += new System.EventHandler(this.fToolStripButtonPagePrevious_Click);
            // 
            // fToolStripLabelPage
            // 
            this.fToolStripLabelPage.Name = "fToolStripLabelPage";
            this.fToolStripLabelPage.Size = new System.Drawing.Size(33, 20);
            this.fToolStripLabelPage.Text = "Page";
            // 
            // fToolStripTextBoxCurrentPage
            // 
            this.fToolStripTextBoxCurrentPage.Name = "fToolStripTextBoxCurrentPage";
            this.fToolStripTextBoxCurrentPage.Size = new System.Drawing.Size(40, 23);
            this.fToolStripTextBoxCurrentPage.Text = "1";
            this.fToolStripTextBoxCurrentPage.ToolTipText = "Current page";
            this.fToolStripTextBoxCurrentPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fToolStripTextBoxCurrentPage_KeyPress);
            // 
            // fToolStripLabelOfPages
            // 
            this.fToolStripLabelOfPages.Name = "fToolStripLabelOfPages";
            this.fToolStripLabelOfPages.Size = new System.Drawing.Size(18, 20);
            this.fToolStripLabelOfPages.Text = "of";
            // 
            // fToolStripButtonPageNext
            // 
            this.fToolStripButtonPageNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonPageNext.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonPageNext.Image")));
            this.fToolStripButtonPageNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonPageNext.Name = "fToolStripButtonPageNext";
            this.fToolStripButtonPageNext.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonPageNext.Text = "toolStripButton1";
            this.fToolStripButtonPageNext.ToolTipText = "Next page";
            this.fToolStripButtonPageNext.Click += new System.EventHandler(this.fToolStripButtonPageNext_Click);
            // 
            // fToolStripButtonPageLast
            // 
            this.fToolStripButtonPageLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fToolStripButtonPageLast.Image = ((System.Drawing.Image)(resources.GetObject("fToolStripButtonPageLast.Image")));
            this.fToolStripButtonPageLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fToolStripButtonPageLast.Name = "fToolStripButtonPageLast";
            this.fToolStripButtonPageLast.Size = new System.Drawing.Size(23, 20);
            this.fToolStripButtonPageLast.Text = "toolStripButton1";
            this.fToolStripButtonPageLast.ToolTipText = "Last page";
            this.fToolStripButtonPageLast.Click += new System.EventHandler(this.fToolStripButtonPageLast_Click);
            // 
            // fPrintPreviewControl
            // 
            this.fPrintPreviewControl.AutoZoom = false;
            this.fPrintPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fPrintPreviewControl.Location = new System.Drawing.Point(0, 25);
            this.fPrintPreviewControl.Name = "fPrintPreviewControl";
            this.fPrintPreviewControl.Size = new System.Drawing.Size(592, 428);
            this.fPrintPreviewControl.TabIndex = 0;
            this.fPrintPreviewControl.ZoomIn += new System.EventHandler(this.fPrintPreviewControl_ZoomIn);
            this.fPrintPreviewControl.ZoomOut += new System.EventHandler(this.fPrintPreviewControl_ZoomOut);
            this.fPrintPreviewControl.Paint += new System.Windows.Forms.PaintEventHandler(this.fPrintPreviewControl_Paint);
            // 
            // iGPrintPreviewDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(592, 453);
            this.Controls.Add(this.fPrintPreviewControl);
            this.Controls.Add(this.fToolStrip);
            this.Name = "iGPrintPreviewDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Print Preview";
            this.fToolStrip.ResumeLayout(false);
            this.fToolStrip.PerformLayout();
            this.fContextMenuStripZoom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private iGPrintPreviewControl fPrintPreviewControl;
        private System.Windows.Forms.ImageList fImageList;
        private System.Windows.Forms.ToolStrip fToolStrip;
        private System.Windows.Forms.ToolStripButton fToolStripButtonPrint;
        private System.Windows.Forms.ToolStripButton fToolStripButtonPrintDialog;
        private System.Windows.Forms.ToolStripButton fToolStripButtonPageSetup;
        private System.Windows.Forms.ToolStripSeparator fToolStripSeparatorZoom;
        private System.Windows.Forms.ToolStripButton fToolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripButton fToolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripDropDownButton fToolStripDropDownButtonZoom;
        private System.Windows.Forms.ToolStripSeparator fToolStripSeparatorViewPages;
        private System.Windows.Forms.ToolStripButton fToolStripButtonViewPages1;
        private System.Windows.Forms.ToolStripButton fToolStripButtonViewPages2;
        private System.Windows.Forms.ToolStripButton fToolStripButtonViewPages3;
        private System.Windows.Forms.ToolStripButton fToolStripButtonViewPages4;
        private System.Windows.Forms.ToolStripButton fToolStripButtonViewPages6;
        private System.Windows.Forms.ContextMenuStrip fContextMenuStripZoom;
        private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItemZoomAuto;
        private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItemZoom500;
        private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItemZoom200;
        private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItemZoom100;
        private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItemZoom150;
        private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItemZoom75;
        private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItemZoom50;
        private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItemZoom25;
        private System.Windows.Forms.ToolStripSeparator fToolStripSeparatorNavigation;
        private System.Windows.Forms.ToolStripLabel fToolStripLabelPage;
        private System.Windows.Forms.ToolStripTextBox fToolStripTextBoxCurrentPage;
        private System.Windows.Forms.ToolStripLabel fToolStripLabelOfPages;
        private System.Windows.Forms.ToolStripButton fToolStripButtonPageFirst;
        private System.Windows.Forms.ToolStripButton fToolStripButtonPagePrevious;
        private System.Windows.Forms.ToolStripButton fToolStripButtonPageNext;
        private System.Windows.Forms.ToolStripButton fToolStripButtonPageLast;

    }
}
