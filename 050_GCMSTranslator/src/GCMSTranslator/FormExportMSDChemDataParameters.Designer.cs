using System;

namespace GCMSTranslator
{
    partial class FormExportMSDChemDataParameters
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportMSDChemDataParameters));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonBrowseInputFolder = new System.Windows.Forms.Button();
            this.textBoxInputFolder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxInPlaceTranslation = new System.Windows.Forms.CheckBox();
            this.labelOutputFolder = new System.Windows.Forms.Label();
            this.textBoxOutputFolder = new System.Windows.Forms.TextBox();
            this.buttonBrowseOutput = new System.Windows.Forms.Button();
            this.dataGridViewStatusReport = new System.Windows.Forms.DataGridView();
            this.ColumnSuccess = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnDataFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStripExportMSDDataFile = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelExportMSDDataVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatusReport)).BeginInit();
            this.statusStripExportMSDDataFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonBrowseInputFolder
            // 
            resources.ApplyResources(this.buttonBrowseInputFolder, "buttonBrowseInputFolder");
            this.buttonBrowseInputFolder.Name = "buttonBrowseInputFolder";
            this.buttonBrowseInputFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseInputFolder.Click += new System.EventHandler(this.buttonBrowseInputFolder_Click);
            // 
            // textBoxInputFolder
            // 
            resources.ApplyResources(this.textBoxInputFolder, "textBoxInputFolder");
            this.textBoxInputFolder.Name = "textBoxInputFolder";
            this.textBoxInputFolder.Leave += new System.EventHandler(this.textBoxInputFolder_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBoxInPlaceTranslation
            // 
            resources.ApplyResources(this.checkBoxInPlaceTranslation, "checkBoxInPlaceTranslation");
            this.checkBoxInPlaceTranslation.Name = "checkBoxInPlaceTranslation";
            this.checkBoxInPlaceTranslation.UseVisualStyleBackColor = true;
            this.checkBoxInPlaceTranslation.CheckedChanged += new System.EventHandler(this.checkBoxInPlaceTranslation_CheckedChanged);
            // 
            // labelOutputFolder
            // 
            resources.ApplyResources(this.labelOutputFolder, "labelOutputFolder");
            this.labelOutputFolder.Name = "labelOutputFolder";
            // 
            // textBoxOutputFolder
            // 
            resources.ApplyResources(this.textBoxOutputFolder, "textBoxOutputFolder");
            this.textBoxOutputFolder.Name = "textBoxOutputFolder";
            // 
            // buttonBrowseOutput
            // 
            resources.ApplyResources(this.buttonBrowseOutput, "buttonBrowseOutput");
            this.buttonBrowseOutput.Name = "buttonBrowseOutput";
            this.buttonBrowseOutput.UseVisualStyleBackColor = true;
            this.buttonBrowseOutput.Click += new System.EventHandler(this.buttonBrowseOutput_Click);
            // 
            // dataGridViewStatusReport
            // 
            this.dataGridViewStatusReport.AllowUserToAddRows = false;
            this.dataGridViewStatusReport.AllowUserToDeleteRows = false;
            this.dataGridViewStatusReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStatusReport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSuccess,
            this.ColumnDataFileName,
            this.ColumnComment});
            resources.ApplyResources(this.dataGridViewStatusReport, "dataGridViewStatusReport");
            this.dataGridViewStatusReport.Name = "dataGridViewStatusReport";
            this.dataGridViewStatusReport.ReadOnly = true;
            this.dataGridViewStatusReport.RowHeadersVisible = false;
            // 
            // ColumnSuccess
            // 
            resources.ApplyResources(this.ColumnSuccess, "ColumnSuccess");
            this.ColumnSuccess.Name = "ColumnSuccess";
            this.ColumnSuccess.ReadOnly = true;
            // 
            // ColumnDataFileName
            // 
            resources.ApplyResources(this.ColumnDataFileName, "ColumnDataFileName");
            this.ColumnDataFileName.Name = "ColumnDataFileName";
            this.ColumnDataFileName.ReadOnly = true;
            // 
            // ColumnComment
            // 
            resources.ApplyResources(this.ColumnComment, "ColumnComment");
            this.ColumnComment.Name = "ColumnComment";
            this.ColumnComment.ReadOnly = true;
            // 
            // statusStripExportMSDDataFile
            // 
            this.statusStripExportMSDDataFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelExportMSDDataVersion,
            this.toolStripStatusLabelMessage});
            resources.ApplyResources(this.statusStripExportMSDDataFile, "statusStripExportMSDDataFile");
            this.statusStripExportMSDDataFile.Name = "statusStripExportMSDDataFile";
            // 
            // toolStripStatusLabelExportMSDDataVersion
            // 
            this.toolStripStatusLabelExportMSDDataVersion.Name = "toolStripStatusLabelExportMSDDataVersion";
            resources.ApplyResources(this.toolStripStatusLabelExportMSDDataVersion, "toolStripStatusLabelExportMSDDataVersion");
            // 
            // toolStripStatusLabelMessage
            // 
            this.toolStripStatusLabelMessage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabelMessage.Name = "toolStripStatusLabelMessage";
            resources.ApplyResources(this.toolStripStatusLabelMessage, "toolStripStatusLabelMessage");
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormExportMSDChemDataParameters
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.statusStripExportMSDDataFile);
            this.Controls.Add(this.dataGridViewStatusReport);
            this.Controls.Add(this.buttonBrowseOutput);
            this.Controls.Add(this.textBoxOutputFolder);
            this.Controls.Add(this.labelOutputFolder);
            this.Controls.Add(this.checkBoxInPlaceTranslation);
            this.Controls.Add(this.buttonBrowseInputFolder);
            this.Controls.Add(this.textBoxInputFolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExportMSDChemDataParameters";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FormExportParameters_HelpButtonClicked);
            this.Load += new System.EventHandler(this.FormExportParameters_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatusReport)).EndInit();
            this.statusStripExportMSDDataFile.ResumeLayout(false);
            this.statusStripExportMSDDataFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonBrowseInputFolder;
        private System.Windows.Forms.TextBox textBoxInputFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxInPlaceTranslation;
        private System.Windows.Forms.Label labelOutputFolder;
        private System.Windows.Forms.TextBox textBoxOutputFolder;
        private System.Windows.Forms.Button buttonBrowseOutput;
        private System.Windows.Forms.DataGridView dataGridViewStatusReport;
        private System.Windows.Forms.StatusStrip statusStripExportMSDDataFile;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMessage;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnSuccess;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDataFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnComment;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelExportMSDDataVersion;
        private System.Windows.Forms.Button buttonClose;
    }
}
