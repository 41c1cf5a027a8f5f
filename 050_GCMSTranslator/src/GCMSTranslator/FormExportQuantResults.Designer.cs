namespace GCMSTranslator
{
    partial class FormExportQuantResults
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportQuantResults));
            this.textBoxOutputFilePathName = new System.Windows.Forms.TextBox();
            this.labelOutputFileName = new System.Windows.Forms.Label();
            this.buttonTranslate = new System.Windows.Forms.Button();
            this.textBoxInputFilePathName = new System.Windows.Forms.TextBox();
            this.labelInputFileName = new System.Windows.Forms.Label();
            this.statusStripExportQuantResults = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelTranslateQuantResVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStripExportQuantResultsOptions = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemQuantResultsOptionsIntegrator = new System.Windows.Forms.ToolStripMenuItem();
            this.forceAgileIntegratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripExportQuantResults.SuspendLayout();
            this.menuStripExportQuantResultsOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxOutputFilePathName
            // 
            resources.ApplyResources(this.textBoxOutputFilePathName, "textBoxOutputFilePathName");
            this.textBoxOutputFilePathName.Name = "textBoxOutputFilePathName";
            // 
            // labelOutputFileName
            // 
            resources.ApplyResources(this.labelOutputFileName, "labelOutputFileName");
            this.labelOutputFileName.Name = "labelOutputFileName";
            // 
            // buttonTranslate
            // 
            resources.ApplyResources(this.buttonTranslate, "buttonTranslate");
            this.buttonTranslate.Name = "buttonTranslate";
            this.buttonTranslate.UseVisualStyleBackColor = true;
            this.buttonTranslate.Click += new System.EventHandler(this.buttonTranslate_Click);
            // 
            // textBoxInputFilePathName
            // 
            resources.ApplyResources(this.textBoxInputFilePathName, "textBoxInputFilePathName");
            this.textBoxInputFilePathName.Name = "textBoxInputFilePathName";
            // 
            // labelInputFileName
            // 
            resources.ApplyResources(this.labelInputFileName, "labelInputFileName");
            this.labelInputFileName.Name = "labelInputFileName";
            // 
            // statusStripExportQuantResults
            // 
            this.statusStripExportQuantResults.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelTranslateQuantResVersion});
            resources.ApplyResources(this.statusStripExportQuantResults, "statusStripExportQuantResults");
            this.statusStripExportQuantResults.Name = "statusStripExportQuantResults";
            // 
            // toolStripStatusLabelTranslateQuantResVersion
            // 
            this.toolStripStatusLabelTranslateQuantResVersion.Name = "toolStripStatusLabelTranslateQuantResVersion";
            resources.ApplyResources(this.toolStripStatusLabelTranslateQuantResVersion, "toolStripStatusLabelTranslateQuantResVersion");
            // 
            // menuStripExportQuantResultsOptions
            // 
            this.menuStripExportQuantResultsOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemQuantResultsOptionsIntegrator});
            resources.ApplyResources(this.menuStripExportQuantResultsOptions, "menuStripExportQuantResultsOptions");
            this.menuStripExportQuantResultsOptions.Name = "menuStripExportQuantResultsOptions";
            // 
            // toolStripMenuItemQuantResultsOptionsIntegrator
            // 
            this.toolStripMenuItemQuantResultsOptionsIntegrator.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forceAgileIntegratorToolStripMenuItem});
            this.toolStripMenuItemQuantResultsOptionsIntegrator.Name = "toolStripMenuItemQuantResultsOptionsIntegrator";
            resources.ApplyResources(this.toolStripMenuItemQuantResultsOptionsIntegrator, "toolStripMenuItemQuantResultsOptionsIntegrator");
            // 
            // forceAgileIntegratorToolStripMenuItem
            // 
            this.forceAgileIntegratorToolStripMenuItem.Checked = true;
            this.forceAgileIntegratorToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.forceAgileIntegratorToolStripMenuItem.Name = "forceAgileIntegratorToolStripMenuItem";
            resources.ApplyResources(this.forceAgileIntegratorToolStripMenuItem, "forceAgileIntegratorToolStripMenuItem");
            this.forceAgileIntegratorToolStripMenuItem.Click += new System.EventHandler(this.forceAgileIntegratorToolStripMenuItem_Click);
            // 
            // FormExportQuantResults
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStripExportQuantResults);
            this.Controls.Add(this.menuStripExportQuantResultsOptions);
            this.Controls.Add(this.textBoxOutputFilePathName);
            this.Controls.Add(this.labelOutputFileName);
            this.Controls.Add(this.buttonTranslate);
            this.Controls.Add(this.textBoxInputFilePathName);
            this.Controls.Add(this.labelInputFileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStripExportQuantResultsOptions;
            this.Name = "FormExportQuantResults";
            this.Load += new System.EventHandler(this.FormExportQuantResults_Load);
            this.statusStripExportQuantResults.ResumeLayout(false);
            this.statusStripExportQuantResults.PerformLayout();
            this.menuStripExportQuantResultsOptions.ResumeLayout(false);
            this.menuStripExportQuantResultsOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxOutputFilePathName;
        private System.Windows.Forms.Label labelOutputFileName;
        private System.Windows.Forms.Button buttonTranslate;
        private System.Windows.Forms.TextBox textBoxInputFilePathName;
        private System.Windows.Forms.Label labelInputFileName;
        private System.Windows.Forms.StatusStrip statusStripExportQuantResults;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelTranslateQuantResVersion;
        private System.Windows.Forms.MenuStrip menuStripExportQuantResultsOptions;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemQuantResultsOptionsIntegrator;
        private System.Windows.Forms.ToolStripMenuItem forceAgileIntegratorToolStripMenuItem;
    }
}
