namespace CoreDA
{
    internal partial class FormGenieParametersBasic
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

        private void InitializeComponent()
        {
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.labelInitialThreshold = new System.Windows.Forms.Label();
            this.labelInitialPeakWidth = new System.Windows.Forms.Label();
            this.labelInitialAreaReject = new System.Windows.Forms.Label();
            this.textBoxInitialThreshold = new System.Windows.Forms.TextBox();
            this.textBoxInitialAreaReject = new System.Windows.Forms.TextBox();
            this.textBoxInitialPeakWidth = new System.Windows.Forms.TextBox();
            this.checkBoxShoulders = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(42, 283);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonLoad.TabIndex = 0;
            this.buttonLoad.Text = "&Load...";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(134, 283);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "&Save...";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(226, 283);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(318, 283);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(410, 283);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 4;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // labelInitialThreshold
            // 
            this.labelInitialThreshold.AutoSize = true;
            this.labelInitialThreshold.Location = new System.Drawing.Point(42, 49);
            this.labelInitialThreshold.Name = "labelInitialThreshold";
            this.labelInitialThreshold.Size = new System.Drawing.Size(81, 13);
            this.labelInitialThreshold.TabIndex = 5;
            this.labelInitialThreshold.Text = "Initial &Threshold";
            // 
            // labelInitialPeakWidth
            // 
            this.labelInitialPeakWidth.AutoSize = true;
            this.labelInitialPeakWidth.Location = new System.Drawing.Point(42, 96);
            this.labelInitialPeakWidth.Name = "labelInitialPeakWidth";
            this.labelInitialPeakWidth.Size = new System.Drawing.Size(90, 13);
            this.labelInitialPeakWidth.TabIndex = 6;
            this.labelInitialPeakWidth.Text = "Initial &Peak Width";
            // 
            // labelInitialAreaReject
            // 
            this.labelInitialAreaReject.AutoSize = true;
            this.labelInitialAreaReject.Location = new System.Drawing.Point(42, 143);
            this.labelInitialAreaReject.Name = "labelInitialAreaReject";
            this.labelInitialAreaReject.Size = new System.Drawing.Size(90, 13);
            this.labelInitialAreaReject.TabIndex = 7;
            this.labelInitialAreaReject.Text = "Initial &Area Reject";
            // 
            // textBoxInitialThreshold
            // 
            this.textBoxInitialThreshold.Location = new System.Drawing.Point(217, 46);
            this.textBoxInitialThreshold.Name = "textBoxInitialThreshold";
            this.textBoxInitialThreshold.Size = new System.Drawing.Size(250, 20);
            this.textBoxInitialThreshold.TabIndex = 8;
            this.textBoxInitialThreshold.TextChanged += new System.EventHandler(this.OnChangeToTextBox);
            this.textBoxInitialThreshold.Leave += new System.EventHandler(this.textBoxInitialThreshold_Leave);
            // 
            // textBoxInitialAreaReject
            // 
            this.textBoxInitialAreaReject.Location = new System.Drawing.Point(217, 140);
            this.textBoxInitialAreaReject.Name = "textBoxInitialAreaReject";
            this.textBoxInitialAreaReject.Size = new System.Drawing.Size(250, 20);
            this.textBoxInitialAreaReject.TabIndex = 9;
            this.textBoxInitialAreaReject.TextChanged += new System.EventHandler(this.OnChangeToTextBox);
            this.textBoxInitialAreaReject.Leave += new System.EventHandler(this.textBoxInitialAreaReject_Leave);
            // 
            // textBoxInitialPeakWidth
            // 
            this.textBoxInitialPeakWidth.Location = new System.Drawing.Point(217, 93);
            this.textBoxInitialPeakWidth.Name = "textBoxInitialPeakWidth";
            this.textBoxInitialPeakWidth.Size = new System.Drawing.Size(250, 20);
            this.textBoxInitialPeakWidth.TabIndex = 10;
            this.textBoxInitialPeakWidth.TextChanged += new System.EventHandler(this.OnChangeToTextBox);
            this.textBoxInitialPeakWidth.Leave += new System.EventHandler(this.textBoxInitialPeakWidth_Leave);
            // 
            // checkBoxShoulders
            // 
            this.checkBoxShoulders.AutoSize = true;
            this.checkBoxShoulders.Location = new System.Drawing.Point(98, 195);
            this.checkBoxShoulders.Name = "checkBoxShoulders";
            this.checkBoxShoulders.Size = new System.Drawing.Size(153, 17);
            this.checkBoxShoulders.TabIndex = 11;
            this.checkBoxShoulders.Text = "Enable Shoulder &Detection";
            this.checkBoxShoulders.UseVisualStyleBackColor = true;
            this.checkBoxShoulders.CheckedChanged += new System.EventHandler(this.checkBoxShoulders_CheckedChanged);
            // 
            // FormGenieParametersBasic
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(526, 321);
            this.Controls.Add(this.checkBoxShoulders);
            this.Controls.Add(this.textBoxInitialPeakWidth);
            this.Controls.Add(this.textBoxInitialAreaReject);
            this.Controls.Add(this.textBoxInitialThreshold);
            this.Controls.Add(this.labelInitialAreaReject);
            this.Controls.Add(this.labelInitialPeakWidth);
            this.Controls.Add(this.labelInitialThreshold);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonLoad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGenieParametersBasic";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Integration Parameters";
            this.Load += new System.EventHandler(this.FormGenieParametersBasic_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Label labelInitialThreshold;
        private System.Windows.Forms.Label labelInitialPeakWidth;
        private System.Windows.Forms.Label labelInitialAreaReject;
        private System.Windows.Forms.TextBox textBoxInitialThreshold;
        private System.Windows.Forms.TextBox textBoxInitialAreaReject;
        private System.Windows.Forms.TextBox textBoxInitialPeakWidth;
        private System.Windows.Forms.CheckBox checkBoxShoulders;
    }
}
