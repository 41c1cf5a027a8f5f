namespace CoreDA
{
    internal partial class FormPctRptOpt
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelSortBy;
        private System.Windows.Forms.ComboBox comboBoxStyle;
        private System.Windows.Forms.GroupBox groupBoxDestination;
        private System.Windows.Forms.CheckBox checkBoxFile;
        private System.Windows.Forms.CheckBox checkBoxPrinter;
        private System.Windows.Forms.CheckBox checkBoxScreen;
        private System.Windows.Forms.TextBox textBoxReportFileName;
        private System.Windows.Forms.Label labelIntegrationParameterFile;
        private System.Windows.Forms.TextBox textBoxIntegrationFileName;
        private System.Windows.Forms.Button buttonSelectFile;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelSortBy = new System.Windows.Forms.Label();
            this.comboBoxStyle = new System.Windows.Forms.ComboBox();
            this.groupBoxDestination = new System.Windows.Forms.GroupBox();
            this.textBoxReportFileName = new System.Windows.Forms.TextBox();
            this.checkBoxFile = new System.Windows.Forms.CheckBox();
            this.checkBoxPrinter = new System.Windows.Forms.CheckBox();
            this.checkBoxScreen = new System.Windows.Forms.CheckBox();
            this.labelIntegrationParameterFile = new System.Windows.Forms.Label();
            this.textBoxIntegrationFileName = new System.Windows.Forms.TextBox();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxDestination.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSortBy
            // 
            this.labelSortBy.AutoSize = true;
            this.labelSortBy.Location = new System.Drawing.Point(75, 28);
            this.labelSortBy.Name = "labelSortBy";
            this.labelSortBy.Size = new System.Drawing.Size(40, 13);
            this.labelSortBy.TabIndex = 0;
            this.labelSortBy.Text = "Sort by";
            // 
            // comboBoxStyle
            // 
            this.comboBoxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStyle.FormattingEnabled = true;
            this.comboBoxStyle.Items.AddRange(new object[] {
            "Signal",
            "Retention Time"});
            this.comboBoxStyle.Location = new System.Drawing.Point(146, 25);
            this.comboBoxStyle.Name = "comboBoxStyle";
            this.comboBoxStyle.Size = new System.Drawing.Size(210, 21);
            this.comboBoxStyle.TabIndex = 1;
            // 
            // groupBoxDestination
            // 
            this.groupBoxDestination.Controls.Add(this.textBoxReportFileName);
            this.groupBoxDestination.Controls.Add(this.checkBoxFile);
            this.groupBoxDestination.Controls.Add(this.checkBoxPrinter);
            this.groupBoxDestination.Controls.Add(this.checkBoxScreen);
            this.groupBoxDestination.Location = new System.Drawing.Point(12, 62);
            this.groupBoxDestination.Name = "groupBoxDestination";
            this.groupBoxDestination.Size = new System.Drawing.Size(407, 100);
            this.groupBoxDestination.TabIndex = 2;
            this.groupBoxDestination.TabStop = false;
            this.groupBoxDestination.Text = "Destination";
            // 
            // textBoxReportFileName
            // 
            this.textBoxReportFileName.Location = new System.Drawing.Point(86, 74);
            this.textBoxReportFileName.Name = "textBoxReportFileName";
            this.textBoxReportFileName.Size = new System.Drawing.Size(315, 20);
            this.textBoxReportFileName.TabIndex = 3;
            // 
            // checkBoxFile
            // 
            this.checkBoxFile.AutoSize = true;
            this.checkBoxFile.Location = new System.Drawing.Point(16, 76);
            this.checkBoxFile.Name = "checkBoxFile";
            this.checkBoxFile.Size = new System.Drawing.Size(42, 17);
            this.checkBoxFile.TabIndex = 2;
            this.checkBoxFile.Text = "&File";
            this.checkBoxFile.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrinter
            // 
            this.checkBoxPrinter.AutoSize = true;
            this.checkBoxPrinter.Location = new System.Drawing.Point(16, 48);
            this.checkBoxPrinter.Name = "checkBoxPrinter";
            this.checkBoxPrinter.Size = new System.Drawing.Size(56, 17);
            this.checkBoxPrinter.TabIndex = 1;
            this.checkBoxPrinter.Text = "&Printer";
            this.checkBoxPrinter.UseVisualStyleBackColor = true;
            // 
            // checkBoxScreen
            // 
            this.checkBoxScreen.AutoSize = true;
            this.checkBoxScreen.Location = new System.Drawing.Point(16, 20);
            this.checkBoxScreen.Name = "checkBoxScreen";
            this.checkBoxScreen.Size = new System.Drawing.Size(60, 17);
            this.checkBoxScreen.TabIndex = 0;
            this.checkBoxScreen.Text = "Sc&reen";
            this.checkBoxScreen.UseVisualStyleBackColor = true;
            // 
            // labelIntegrationParameterFile
            // 
            this.labelIntegrationParameterFile.AutoSize = true;
            this.labelIntegrationParameterFile.Location = new System.Drawing.Point(9, 180);
            this.labelIntegrationParameterFile.Name = "labelIntegrationParameterFile";
            this.labelIntegrationParameterFile.Size = new System.Drawing.Size(130, 13);
            this.labelIntegrationParameterFile.TabIndex = 3;
            this.labelIntegrationParameterFile.Text = "&Integration Parameter File:";
            // 
            // textBoxIntegrationFileName
            // 
            this.textBoxIntegrationFileName.Location = new System.Drawing.Point(158, 177);
            this.textBoxIntegrationFileName.Name = "textBoxIntegrationFileName";
            this.textBoxIntegrationFileName.Size = new System.Drawing.Size(185, 20);
            this.textBoxIntegrationFileName.TabIndex = 4;
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Location = new System.Drawing.Point(349, 175);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectFile.TabIndex = 5;
            this.buttonSelectFile.Text = "Browse...";
            this.buttonSelectFile.UseVisualStyleBackColor = true;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(78, 217);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(190, 217);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(301, 217);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // FormPctRptOpt
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(431, 266);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.textBoxIntegrationFileName);
            this.Controls.Add(this.labelIntegrationParameterFile);
            this.Controls.Add(this.groupBoxDestination);
            this.Controls.Add(this.comboBoxStyle);
            this.Controls.Add(this.labelSortBy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPctRptOpt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Percent Report Options";
            this.Load += new System.EventHandler(this.FormPctRptOpt_Load);
            this.groupBoxDestination.ResumeLayout(false);
            this.groupBoxDestination.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
