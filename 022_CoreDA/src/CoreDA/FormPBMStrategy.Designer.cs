namespace CoreDA
{
    public partial class FormPBMStrategy
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBoxRemoveDuplicateCAS;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.CheckBox checkBoxCrossCorrelation;
        private System.Windows.Forms.CheckBox checkBoxTilting;
        private System.Windows.Forms.Label labelUPlusA;
        private System.Windows.Forms.Label labelFlagThreshold;
        private System.Windows.Forms.Label labelMinEstPurity;
        private System.Windows.Forms.Label labeLowReportMW;
        private System.Windows.Forms.Label labelHighReportMW;
        private System.Windows.Forms.Label labelMaxHitsListed;
        private System.Windows.Forms.Label labelPercentFlagThreshold;
        private System.Windows.Forms.Label labelPercentMinEstPurity;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxHitsListed;
        private System.Windows.Forms.NumericUpDown numericUpDownThreshold;
        private System.Windows.Forms.NumericUpDown numericUpDownBasePeakPurity;
        private System.Windows.Forms.NumericUpDown numericUpDownUPlusA;
        private System.Windows.Forms.NumericUpDown numericUpDownLowReportMW;
        private System.Windows.Forms.NumericUpDown numericUpDownHighReportMW;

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
            this.checkBoxRemoveDuplicateCAS = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.checkBoxCrossCorrelation = new System.Windows.Forms.CheckBox();
            this.checkBoxTilting = new System.Windows.Forms.CheckBox();
            this.labelUPlusA = new System.Windows.Forms.Label();
            this.labelFlagThreshold = new System.Windows.Forms.Label();
            this.labelMinEstPurity = new System.Windows.Forms.Label();
            this.labeLowReportMW = new System.Windows.Forms.Label();
            this.labelHighReportMW = new System.Windows.Forms.Label();
            this.labelMaxHitsListed = new System.Windows.Forms.Label();
            this.labelPercentFlagThreshold = new System.Windows.Forms.Label();
            this.labelPercentMinEstPurity = new System.Windows.Forms.Label();
            this.numericUpDownMaxHitsListed = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownThreshold = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBasePeakPurity = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownUPlusA = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLowReportMW = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHighReportMW = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxHitsListed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBasePeakPurity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUPlusA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowReportMW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHighReportMW)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxRemoveDuplicateCAS
            // 
            this.checkBoxRemoveDuplicateCAS.AutoSize = true;
            this.checkBoxRemoveDuplicateCAS.Location = new System.Drawing.Point(63, 267);
            this.checkBoxRemoveDuplicateCAS.Name = "checkBoxRemoveDuplicateCAS";
            this.checkBoxRemoveDuplicateCAS.Size = new System.Drawing.Size(179, 17);
            this.checkBoxRemoveDuplicateCAS.TabIndex = 0;
            this.checkBoxRemoveDuplicateCAS.Text = "&Remove duplicate CAS numbers";
            this.checkBoxRemoveDuplicateCAS.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(64, 316);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(180, 316);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(296, 316);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 3;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // checkBoxCrossCorrelation
            // 
            this.checkBoxCrossCorrelation.AutoSize = true;
            this.checkBoxCrossCorrelation.Location = new System.Drawing.Point(63, 239);
            this.checkBoxCrossCorrelation.Name = "checkBoxCrossCorrelation";
            this.checkBoxCrossCorrelation.Size = new System.Drawing.Size(124, 17);
            this.checkBoxCrossCorrelation.TabIndex = 4;
            this.checkBoxCrossCorrelation.Text = "&Cross-correlation sort";
            this.checkBoxCrossCorrelation.UseVisualStyleBackColor = true;
            // 
            // checkBoxTilting
            // 
            this.checkBoxTilting.AutoSize = true;
            this.checkBoxTilting.Location = new System.Drawing.Point(63, 211);
            this.checkBoxTilting.Name = "checkBoxTilting";
            this.checkBoxTilting.Size = new System.Drawing.Size(54, 17);
            this.checkBoxTilting.TabIndex = 5;
            this.checkBoxTilting.Text = "&Tilting";
            this.checkBoxTilting.UseVisualStyleBackColor = true;
            // 
            // labelUPlusA
            // 
            this.labelUPlusA.AutoSize = true;
            this.labelUPlusA.Location = new System.Drawing.Point(145, 28);
            this.labelUPlusA.Name = "labelUPlusA";
            this.labelUPlusA.Size = new System.Drawing.Size(37, 13);
            this.labelUPlusA.TabIndex = 6;
            this.labelUPlusA.Text = "&U + A:";
            // 
            // labelFlagThreshold
            // 
            this.labelFlagThreshold.AutoSize = true;
            this.labelFlagThreshold.Location = new System.Drawing.Point(99, 52);
            this.labelFlagThreshold.Name = "labelFlagThreshold";
            this.labelFlagThreshold.Size = new System.Drawing.Size(83, 13);
            this.labelFlagThreshold.TabIndex = 7;
            this.labelFlagThreshold.Text = "&Flag Threshold: ";
            // 
            // labelMinEstPurity
            // 
            this.labelMinEstPurity.AutoSize = true;
            this.labelMinEstPurity.Location = new System.Drawing.Point(108, 76);
            this.labelMinEstPurity.Name = "labelMinEstPurity";
            this.labelMinEstPurity.Size = new System.Drawing.Size(74, 13);
            this.labelMinEstPurity.TabIndex = 8;
            this.labelMinEstPurity.Text = "Min Est &Purity:";
            // 
            // labeLowReportMW
            // 
            this.labeLowReportMW.AutoSize = true;
            this.labeLowReportMW.Location = new System.Drawing.Point(99, 100);
            this.labeLowReportMW.Name = "labeLowReportMW";
            this.labeLowReportMW.Size = new System.Drawing.Size(83, 13);
            this.labeLowReportMW.TabIndex = 9;
            this.labeLowReportMW.Text = "&Low report MW:";
            // 
            // labelHighReportMW
            // 
            this.labelHighReportMW.AutoSize = true;
            this.labelHighReportMW.Location = new System.Drawing.Point(97, 124);
            this.labelHighReportMW.Name = "labelHighReportMW";
            this.labelHighReportMW.Size = new System.Drawing.Size(85, 13);
            this.labelHighReportMW.TabIndex = 10;
            this.labelHighReportMW.Text = "H&igh report MW:";
            // 
            // labelMaxHitsListed
            // 
            this.labelMaxHitsListed.AutoSize = true;
            this.labelMaxHitsListed.Location = new System.Drawing.Point(106, 148);
            this.labelMaxHitsListed.Name = "label6";
            this.labelMaxHitsListed.Size = new System.Drawing.Size(76, 13);
            this.labelMaxHitsListed.TabIndex = 11;
            this.labelMaxHitsListed.Text = "&Max hits listed:";
            // 
            // labelPercentFlagThreshold
            // 
            this.labelPercentFlagThreshold.AutoSize = true;
            this.labelPercentFlagThreshold.Location = new System.Drawing.Point(344, 52);
            this.labelPercentFlagThreshold.Name = "labelPercentFlagThreshold";
            this.labelPercentFlagThreshold.Size = new System.Drawing.Size(15, 13);
            this.labelPercentFlagThreshold.TabIndex = 18;
            this.labelPercentFlagThreshold.Text = "%";
            // 
            // labelPercentMinEstPurity
            // 
            this.labelPercentMinEstPurity.AutoSize = true;
            this.labelPercentMinEstPurity.Location = new System.Drawing.Point(344, 76);
            this.labelPercentMinEstPurity.Name = "labelPercentMinEstPurity";
            this.labelPercentMinEstPurity.Size = new System.Drawing.Size(15, 13);
            this.labelPercentMinEstPurity.TabIndex = 19;
            this.labelPercentMinEstPurity.Text = "%";
            // 
            // numericUpDownMaxHitsListed
            // 
            this.numericUpDownMaxHitsListed.Location = new System.Drawing.Point(239, 146);
            this.numericUpDownMaxHitsListed.Maximum = new decimal(20);
            this.numericUpDownMaxHitsListed.Minimum = new decimal(1);
            this.numericUpDownMaxHitsListed.Name = "numericUpDownMaxHitsListed";
            this.numericUpDownMaxHitsListed.Size = new System.Drawing.Size(99, 20);
            this.numericUpDownMaxHitsListed.TabIndex = 20;
            this.numericUpDownMaxHitsListed.Value = new decimal(1);
            // 
            // numericUpDownThreshold
            // 
            this.numericUpDownThreshold.Location = new System.Drawing.Point(238, 50);
            this.numericUpDownThreshold.Maximum = new decimal(99);
            this.numericUpDownThreshold.Minimum = new decimal(1);
            this.numericUpDownThreshold.Name = "numericUpDownThreshold";
            this.numericUpDownThreshold.Size = new System.Drawing.Size(99, 20);
            this.numericUpDownThreshold.TabIndex = 21;
            this.numericUpDownThreshold.Value = new decimal(1);
            // 
            // numericUpDownBasePeakPurity
            // 
            this.numericUpDownBasePeakPurity.Location = new System.Drawing.Point(238, 74);
            this.numericUpDownBasePeakPurity.Maximum = new decimal(80);
            this.numericUpDownBasePeakPurity.Minimum = new decimal(20);
            this.numericUpDownBasePeakPurity.Name = "numericUpDownBasePeakPurity";
            this.numericUpDownBasePeakPurity.Size = new System.Drawing.Size(99, 20);
            this.numericUpDownBasePeakPurity.TabIndex = 22;
            this.numericUpDownBasePeakPurity.Value = new decimal(20);
            // 
            // numericUpDownUPlusA
            // 
            this.numericUpDownUPlusA.Location = new System.Drawing.Point(239, 26);
            this.numericUpDownUPlusA.Maximum = new decimal(9);
            this.numericUpDownUPlusA.Minimum = new decimal(1);
            this.numericUpDownUPlusA.Name = "numericUpDownUPlusA";
            this.numericUpDownUPlusA.Size = new System.Drawing.Size(99, 20);
            this.numericUpDownUPlusA.TabIndex = 23;
            this.numericUpDownUPlusA.Value = new decimal(1);
            // 
            // numericUpDownLowReportMW
            // 
            this.numericUpDownLowReportMW.Location = new System.Drawing.Point(238, 98);
            this.numericUpDownLowReportMW.Maximum = new decimal(9999);
            this.numericUpDownLowReportMW.Name = "numericUpDownLowReportMW";
            this.numericUpDownLowReportMW.Size = new System.Drawing.Size(99, 20);
            this.numericUpDownLowReportMW.TabIndex = 24;
            // 
            // numericUpDownHighReportMW
            // 
            this.numericUpDownHighReportMW.Location = new System.Drawing.Point(238, 122);
            this.numericUpDownHighReportMW.Maximum = new decimal(9999);
            this.numericUpDownHighReportMW.Name = "numericUpDownHighReportMW";
            this.numericUpDownHighReportMW.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownHighReportMW.TabIndex = 25;
            // 
            // FormPBMStrategy
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(435, 361);
            this.Controls.Add(this.numericUpDownHighReportMW);
            this.Controls.Add(this.numericUpDownLowReportMW);
            this.Controls.Add(this.numericUpDownUPlusA);
            this.Controls.Add(this.numericUpDownBasePeakPurity);
            this.Controls.Add(this.numericUpDownThreshold);
            this.Controls.Add(this.numericUpDownMaxHitsListed);
            this.Controls.Add(this.labelPercentMinEstPurity);
            this.Controls.Add(this.labelPercentFlagThreshold);
            this.Controls.Add(this.labelMaxHitsListed);
            this.Controls.Add(this.labelHighReportMW);
            this.Controls.Add(this.labeLowReportMW);
            this.Controls.Add(this.labelMinEstPurity);
            this.Controls.Add(this.labelFlagThreshold);
            this.Controls.Add(this.labelUPlusA);
            this.Controls.Add(this.checkBoxTilting);
            this.Controls.Add(this.checkBoxCrossCorrelation);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxRemoveDuplicateCAS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPBMStrategy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search Strategy";
            this.Load += new System.EventHandler(this.FormPBMStrategy_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxHitsListed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBasePeakPurity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUPlusA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowReportMW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHighReportMW)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
