namespace CoreDA
{
	internal partial class FormSetRTEINTParameters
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
			if (disposing && (components != null))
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
            this.labelDataPointSampling = new System.Windows.Forms.Label();
            this.checkBoxSmoothing = new System.Windows.Forms.CheckBox();
            this.labelDetectionFilter = new System.Windows.Forms.Label();
            this.labelStartThreshold = new System.Windows.Forms.Label();
            this.labelStopThreshold = new System.Windows.Forms.Label();
            this.groupBoxDetector = new System.Windows.Forms.GroupBox();
            this.numericUpDownStopThreshold = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownStartThreshold = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownFilteringPoints = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownDataPointSampling = new System.Windows.Forms.NumericUpDown();
            this.groupBoxOutput = new System.Windows.Forms.GroupBox();
            this.numericUpDownMaximumNumberOfPeaks = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinimumPeakArea = new System.Windows.Forms.NumericUpDown();
            this.comboBoxPeakLocation = new System.Windows.Forms.ComboBox();
            this.labelMaximumNumberOfPeaks = new System.Windows.Forms.Label();
            this.labelPeakLocation = new System.Windows.Forms.Label();
            this.radioButtonAreaCounts = new System.Windows.Forms.RadioButton();
            this.radioButtonPercentOfLargestPeak = new System.Windows.Forms.RadioButton();
            this.labelMinimumPeakArea = new System.Windows.Forms.Label();
            this.groupBoxBaselineAllocation = new System.Windows.Forms.GroupBox();
            this.numericUpDownEdgePercentage = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBaselineResetPoints = new System.Windows.Forms.NumericUpDown();
            this.comboBoxBaselinePreference = new System.Windows.Forms.ComboBox();
            this.labelBaselinePreference = new System.Windows.Forms.Label();
            this.labelIfLeadingOrTrailingEdge = new System.Windows.Forms.Label();
            this.labelBaselineReset = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxDetector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFilteringPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDataPointSampling)).BeginInit();
            this.groupBoxOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumNumberOfPeaks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumPeakArea)).BeginInit();
            this.groupBoxBaselineAllocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEdgePercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBaselineResetPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDataPointSampling
            // 
            this.labelDataPointSampling.AutoSize = true;
            this.labelDataPointSampling.Location = new System.Drawing.Point(23, 37);
            this.labelDataPointSampling.Name = "labelDataPointSampling";
            this.labelDataPointSampling.Size = new System.Drawing.Size(100, 13);
            this.labelDataPointSampling.TabIndex = 0;
            this.labelDataPointSampling.Text = "Data point sampling";
            // 
            // checkBoxSmoothing
            // 
            this.checkBoxSmoothing.AutoSize = true;
            this.checkBoxSmoothing.Location = new System.Drawing.Point(57, 70);
            this.checkBoxSmoothing.Name = "checkBoxSmoothing";
            this.checkBoxSmoothing.Size = new System.Drawing.Size(76, 17);
            this.checkBoxSmoothing.TabIndex = 2;
            this.checkBoxSmoothing.Text = "Smoothing";
            // 
            // labelDetectionFilter
            // 
            this.labelDetectionFilter.AutoSize = true;
            this.labelDetectionFilter.Location = new System.Drawing.Point(23, 110);
            this.labelDetectionFilter.Name = "labelDetectionFilter";
            this.labelDetectionFilter.Size = new System.Drawing.Size(124, 13);
            this.labelDetectionFilter.TabIndex = 3;
            this.labelDetectionFilter.Text = "Detection Filtering Points";
            // 
            // labelStartThreshold
            // 
            this.labelStartThreshold.AutoSize = true;
            this.labelStartThreshold.Location = new System.Drawing.Point(23, 146);
            this.labelStartThreshold.Name = "labelStartThreshold";
            this.labelStartThreshold.Size = new System.Drawing.Size(75, 13);
            this.labelStartThreshold.TabIndex = 4;
            this.labelStartThreshold.Text = "Start threshold";
            // 
            // labelStopThreshold
            // 
            this.labelStopThreshold.AutoSize = true;
            this.labelStopThreshold.Location = new System.Drawing.Point(23, 185);
            this.labelStopThreshold.Name = "labelStopThreshold";
            this.labelStopThreshold.Size = new System.Drawing.Size(75, 13);
            this.labelStopThreshold.TabIndex = 5;
            this.labelStopThreshold.Text = "Stop threshold";
            // 
            // groupBoxDetector
            // 
            this.groupBoxDetector.Controls.Add(this.numericUpDownStopThreshold);
            this.groupBoxDetector.Controls.Add(this.numericUpDownStartThreshold);
            this.groupBoxDetector.Controls.Add(this.numericUpDownFilteringPoints);
            this.groupBoxDetector.Controls.Add(this.numericUpDownDataPointSampling);
            this.groupBoxDetector.Controls.Add(this.labelDataPointSampling);
            this.groupBoxDetector.Controls.Add(this.labelStopThreshold);
            this.groupBoxDetector.Controls.Add(this.checkBoxSmoothing);
            this.groupBoxDetector.Controls.Add(this.labelDetectionFilter);
            this.groupBoxDetector.Controls.Add(this.labelStartThreshold);
            this.groupBoxDetector.Location = new System.Drawing.Point(29, 24);
            this.groupBoxDetector.Name = "groupBoxDetector";
            this.groupBoxDetector.Size = new System.Drawing.Size(299, 222);
            this.groupBoxDetector.TabIndex = 8;
            this.groupBoxDetector.TabStop = false;
            this.groupBoxDetector.Text = "Detector";
            // 
            // numericUpDownStopThreshold
            // 
            this.numericUpDownStopThreshold.DecimalPlaces = 2;
            this.numericUpDownStopThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownStopThreshold.Location = new System.Drawing.Point(181, 183);
            this.numericUpDownStopThreshold.Name = "numericUpDownStopThreshold";
            this.numericUpDownStopThreshold.Size = new System.Drawing.Size(101, 20);
            this.numericUpDownStopThreshold.TabIndex = 12;
            // 
            // numericUpDownStartThreshold
            // 
            this.numericUpDownStartThreshold.DecimalPlaces = 2;
            this.numericUpDownStartThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownStartThreshold.Location = new System.Drawing.Point(181, 144);
            this.numericUpDownStartThreshold.Name = "numericUpDownStartThreshold";
            this.numericUpDownStartThreshold.Size = new System.Drawing.Size(101, 20);
            this.numericUpDownStartThreshold.TabIndex = 11;
            // 
            // numericUpDownFilteringPoints
            // 
            this.numericUpDownFilteringPoints.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownFilteringPoints.Location = new System.Drawing.Point(181, 108);
            this.numericUpDownFilteringPoints.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numericUpDownFilteringPoints.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownFilteringPoints.Name = "numericUpDownFilteringPoints";
            this.numericUpDownFilteringPoints.Size = new System.Drawing.Size(101, 20);
            this.numericUpDownFilteringPoints.TabIndex = 10;
            this.numericUpDownFilteringPoints.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownFilteringPoints.Leave += new System.EventHandler(this.numericUpDownFilteringPoints_Leave);
            // 
            // numericUpDownDataPointSampling
            // 
            this.numericUpDownDataPointSampling.Location = new System.Drawing.Point(181, 31);
            this.numericUpDownDataPointSampling.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numericUpDownDataPointSampling.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDataPointSampling.Name = "numericUpDownDataPointSampling";
            this.numericUpDownDataPointSampling.Size = new System.Drawing.Size(101, 20);
            this.numericUpDownDataPointSampling.TabIndex = 9;
            this.numericUpDownDataPointSampling.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBoxOutput
            // 
            this.groupBoxOutput.Controls.Add(this.numericUpDownMaximumNumberOfPeaks);
            this.groupBoxOutput.Controls.Add(this.numericUpDownMinimumPeakArea);
            this.groupBoxOutput.Controls.Add(this.comboBoxPeakLocation);
            this.groupBoxOutput.Controls.Add(this.labelMaximumNumberOfPeaks);
            this.groupBoxOutput.Controls.Add(this.labelPeakLocation);
            this.groupBoxOutput.Controls.Add(this.radioButtonAreaCounts);
            this.groupBoxOutput.Controls.Add(this.radioButtonPercentOfLargestPeak);
            this.groupBoxOutput.Controls.Add(this.labelMinimumPeakArea);
            this.groupBoxOutput.Location = new System.Drawing.Point(355, 24);
            this.groupBoxOutput.Name = "groupBoxOutput";
            this.groupBoxOutput.Size = new System.Drawing.Size(386, 222);
            this.groupBoxOutput.TabIndex = 9;
            this.groupBoxOutput.TabStop = false;
            this.groupBoxOutput.Text = "Output";
            // 
            // numericUpDownMaximumNumberOfPeaks
            // 
            this.numericUpDownMaximumNumberOfPeaks.Location = new System.Drawing.Point(257, 183);
            this.numericUpDownMaximumNumberOfPeaks.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDownMaximumNumberOfPeaks.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaximumNumberOfPeaks.Name = "numericUpDownMaximumNumberOfPeaks";
            this.numericUpDownMaximumNumberOfPeaks.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownMaximumNumberOfPeaks.TabIndex = 9;
            this.numericUpDownMaximumNumberOfPeaks.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownMinimumPeakArea
            // 
            this.numericUpDownMinimumPeakArea.DecimalPlaces = 1;
            this.numericUpDownMinimumPeakArea.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMinimumPeakArea.Location = new System.Drawing.Point(257, 31);
            this.numericUpDownMinimumPeakArea.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownMinimumPeakArea.Name = "numericUpDownMinimumPeakArea";
            this.numericUpDownMinimumPeakArea.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownMinimumPeakArea.TabIndex = 8;
            // 
            // comboBoxPeakLocation
            // 
            this.comboBoxPeakLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPeakLocation.FormattingEnabled = true;
            this.comboBoxPeakLocation.Items.AddRange(new object[] {
            "Top",
            "Centroid"});
            this.comboBoxPeakLocation.Location = new System.Drawing.Point(256, 137);
            this.comboBoxPeakLocation.Name = "comboBoxPeakLocation";
            this.comboBoxPeakLocation.Size = new System.Drawing.Size(121, 21);
            this.comboBoxPeakLocation.TabIndex = 7;
            // 
            // labelMaximumNumberOfPeaks
            // 
            this.labelMaximumNumberOfPeaks.AutoSize = true;
            this.labelMaximumNumberOfPeaks.Location = new System.Drawing.Point(24, 185);
            this.labelMaximumNumberOfPeaks.Name = "labelMaximumNumberOfPeaks";
            this.labelMaximumNumberOfPeaks.Size = new System.Drawing.Size(133, 13);
            this.labelMaximumNumberOfPeaks.TabIndex = 6;
            this.labelMaximumNumberOfPeaks.Text = "Maximum number of peaks";
            // 
            // labelPeakLocation
            // 
            this.labelPeakLocation.AutoSize = true;
            this.labelPeakLocation.Location = new System.Drawing.Point(24, 146);
            this.labelPeakLocation.Name = "labelPeakLocation";
            this.labelPeakLocation.Size = new System.Drawing.Size(76, 13);
            this.labelPeakLocation.TabIndex = 4;
            this.labelPeakLocation.Text = "&Peak Location";
            // 
            // radioButtonAreaCounts
            // 
            this.radioButtonAreaCounts.AutoSize = true;
            this.radioButtonAreaCounts.Location = new System.Drawing.Point(73, 97);
            this.radioButtonAreaCounts.Name = "radioButtonAreaCounts";
            this.radioButtonAreaCounts.Size = new System.Drawing.Size(82, 17);
            this.radioButtonAreaCounts.TabIndex = 3;
            this.radioButtonAreaCounts.Text = "Area counts";
            // 
            // radioButtonPercentOfLargestPeak
            // 
            this.radioButtonPercentOfLargestPeak.AutoSize = true;
            this.radioButtonPercentOfLargestPeak.Location = new System.Drawing.Point(73, 70);
            this.radioButtonPercentOfLargestPeak.Name = "radioButtonPercentOfLargestPeak";
            this.radioButtonPercentOfLargestPeak.Size = new System.Drawing.Size(107, 17);
            this.radioButtonPercentOfLargestPeak.TabIndex = 2;
            this.radioButtonPercentOfLargestPeak.Text = "% of largest Peak";
            this.radioButtonPercentOfLargestPeak.CheckedChanged += new System.EventHandler(this.radioButtonPercentOfLargestPeak_CheckedChanged);
            // 
            // labelMinimumPeakArea
            // 
            this.labelMinimumPeakArea.AutoSize = true;
            this.labelMinimumPeakArea.Location = new System.Drawing.Point(24, 37);
            this.labelMinimumPeakArea.Name = "labelMinimumPeakArea";
            this.labelMinimumPeakArea.Size = new System.Drawing.Size(99, 13);
            this.labelMinimumPeakArea.TabIndex = 0;
            this.labelMinimumPeakArea.Text = "Minimum peak area";
            // 
            // groupBoxBaselineAllocation
            // 
            this.groupBoxBaselineAllocation.Controls.Add(this.numericUpDownEdgePercentage);
            this.groupBoxBaselineAllocation.Controls.Add(this.numericUpDownBaselineResetPoints);
            this.groupBoxBaselineAllocation.Controls.Add(this.comboBoxBaselinePreference);
            this.groupBoxBaselineAllocation.Controls.Add(this.labelBaselinePreference);
            this.groupBoxBaselineAllocation.Controls.Add(this.labelIfLeadingOrTrailingEdge);
            this.groupBoxBaselineAllocation.Controls.Add(this.labelBaselineReset);
            this.groupBoxBaselineAllocation.Location = new System.Drawing.Point(29, 264);
            this.groupBoxBaselineAllocation.Name = "groupBoxBaselineAllocation";
            this.groupBoxBaselineAllocation.Size = new System.Drawing.Size(712, 124);
            this.groupBoxBaselineAllocation.TabIndex = 10;
            this.groupBoxBaselineAllocation.TabStop = false;
            this.groupBoxBaselineAllocation.Text = "Baseline Allocation";
            // 
            // numericUpDownEdgePercentage
            // 
            this.numericUpDownEdgePercentage.DecimalPlaces = 1;
            this.numericUpDownEdgePercentage.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownEdgePercentage.Location = new System.Drawing.Point(181, 78);
            this.numericUpDownEdgePercentage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownEdgePercentage.Name = "numericUpDownEdgePercentage";
            this.numericUpDownEdgePercentage.Size = new System.Drawing.Size(101, 20);
            this.numericUpDownEdgePercentage.TabIndex = 7;
            this.numericUpDownEdgePercentage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownBaselineResetPoints
            // 
            this.numericUpDownBaselineResetPoints.Location = new System.Drawing.Point(181, 31);
            this.numericUpDownBaselineResetPoints.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDownBaselineResetPoints.Name = "numericUpDownBaselineResetPoints";
            this.numericUpDownBaselineResetPoints.Size = new System.Drawing.Size(101, 20);
            this.numericUpDownBaselineResetPoints.TabIndex = 6;
            // 
            // comboBoxBaselinePreference
            // 
            this.comboBoxBaselinePreference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaselinePreference.FormattingEnabled = true;
            this.comboBoxBaselinePreference.Items.AddRange(new object[] {
            "Baseline drop else tangent",
            "Tangent else baseline drop"});
            this.comboBoxBaselinePreference.Location = new System.Drawing.Point(351, 77);
            this.comboBoxBaselinePreference.Name = "comboBoxBaselinePreference";
            this.comboBoxBaselinePreference.Size = new System.Drawing.Size(352, 21);
            this.comboBoxBaselinePreference.TabIndex = 5;
            // 
            // labelBaselinePreference
            // 
            this.labelBaselinePreference.AutoSize = true;
            this.labelBaselinePreference.Location = new System.Drawing.Point(350, 58);
            this.labelBaselinePreference.Name = "labelBaselinePreference";
            this.labelBaselinePreference.Size = new System.Drawing.Size(101, 13);
            this.labelBaselinePreference.TabIndex = 4;
            this.labelBaselinePreference.Text = "Baseline preference";
            // 
            // labelIfLeadingOrTrailingEdge
            // 
            this.labelIfLeadingOrTrailingEdge.AutoSize = true;
            this.labelIfLeadingOrTrailingEdge.Location = new System.Drawing.Point(23, 80);
            this.labelIfLeadingOrTrailingEdge.Name = "labelIfLeadingOrTrailingEdge";
            this.labelIfLeadingOrTrailingEdge.Size = new System.Drawing.Size(131, 13);
            this.labelIfLeadingOrTrailingEdge.TabIndex = 2;
            this.labelIfLeadingOrTrailingEdge.Text = "If leading or trailing edge <";
            // 
            // labelBaselineReset
            // 
            this.labelBaselineReset.AutoSize = true;
            this.labelBaselineReset.Location = new System.Drawing.Point(23, 33);
            this.labelBaselineReset.Name = "labelBaselineReset";
            this.labelBaselineReset.Size = new System.Drawing.Size(129, 13);
            this.labelBaselineReset.TabIndex = 0;
            this.labelBaselineReset.Text = "Baseline reset (# points) >";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(169, 408);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(347, 408);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(525, 408);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 13;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // FormSetRTEINTParameters
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(769, 443);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxBaselineAllocation);
            this.Controls.Add(this.groupBoxOutput);
            this.Controls.Add(this.groupBoxDetector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetRTEINTParameters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RTE Integrator Parameters";
            this.Load += new System.EventHandler(this.SetRTEINTParameters_Load);
            this.groupBoxDetector.ResumeLayout(false);
            this.groupBoxDetector.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFilteringPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDataPointSampling)).EndInit();
            this.groupBoxOutput.ResumeLayout(false);
            this.groupBoxOutput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximumNumberOfPeaks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumPeakArea)).EndInit();
            this.groupBoxBaselineAllocation.ResumeLayout(false);
            this.groupBoxBaselineAllocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEdgePercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBaselineResetPoints)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.Label labelDataPointSampling;
        private System.Windows.Forms.CheckBox checkBoxSmoothing;
        private System.Windows.Forms.Label labelDetectionFilter;
        private System.Windows.Forms.Label labelStartThreshold;
        private System.Windows.Forms.Label labelStopThreshold;
        private System.Windows.Forms.GroupBox groupBoxDetector;
        private System.Windows.Forms.GroupBox groupBoxOutput;
        private System.Windows.Forms.Label labelMinimumPeakArea;
        private System.Windows.Forms.RadioButton radioButtonPercentOfLargestPeak;
        private System.Windows.Forms.RadioButton radioButtonAreaCounts;
        private System.Windows.Forms.Label labelMaximumNumberOfPeaks;
        private System.Windows.Forms.Label labelPeakLocation;
        private System.Windows.Forms.ComboBox comboBoxPeakLocation;
        private System.Windows.Forms.GroupBox groupBoxBaselineAllocation;
        private System.Windows.Forms.Label labelBaselineReset;
        private System.Windows.Forms.Label labelIfLeadingOrTrailingEdge;
        private System.Windows.Forms.ComboBox comboBoxBaselinePreference;
        private System.Windows.Forms.Label labelBaselinePreference;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.NumericUpDown numericUpDownDataPointSampling;
        private System.Windows.Forms.NumericUpDown numericUpDownFilteringPoints;
        private System.Windows.Forms.NumericUpDown numericUpDownStopThreshold;
        private System.Windows.Forms.NumericUpDown numericUpDownStartThreshold;
        private System.Windows.Forms.NumericUpDown numericUpDownMinimumPeakArea;
        private System.Windows.Forms.NumericUpDown numericUpDownMaximumNumberOfPeaks;
        private System.Windows.Forms.NumericUpDown numericUpDownBaselineResetPoints;
        private System.Windows.Forms.NumericUpDown numericUpDownEdgePercentage;
        private System.Windows.Forms.Button buttonHelp;

        private const int RTEINT_HELP = 3318; // Help topic for the RTE integrator parameters form
        private Agilent.MassSpectrometry.DataAnalysis.PSetChromPeakFilter m_cpf;
        private Agilent.MassSpectrometry.DataAnalysis.PSetRTEIntegrator m_rtei;
        private string strHelpPathName;

        internal bool m_bIsModeless;

    }  // End of FormSetRTEINTParameters Form Definition
}// End of ns
